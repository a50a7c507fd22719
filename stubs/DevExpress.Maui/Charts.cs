// Stand-in of DevExpress.Maui.Charts: a pie/donut chart drawn with MAUI graphics from a data adapter.
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;

namespace DevExpress.Maui.Charts
{
    public class TextStyle
    {
        public Color Color { get; set; } = Colors.Black;
        public float Size { get; set; } = 12;
    }

    public enum PieSeriesLabelPosition { Inside, Outside, None }
    public enum LegendOrientation { TopToBottom, LeftToRight }
    public enum LegendVerticalPosition { TopOutside, Top, Center, Bottom, BottomOutside }
    public enum LegendHorizontalPosition { LeftOutside, Left, Center, Right, RightOutside }

    /// <summary>Reads label and value of each slice from the items of DataSource.</summary>
    public class PieSeriesDataAdapter
    {
        public object DataSource { get; set; }
        public string LabelDataMember { get; set; }
        public string ValueDataMember { get; set; }

        /// <summary>The slices in DataSource order.</summary>
        internal IList<(string Label, double Value)> GetPoints()
        {
            var points = new List<(string, double)>();
            if (DataSource is not IEnumerable items) return points;
            foreach (var item in items)
            {
                if (item == null) continue;
                var t = item.GetType();
                var label = LabelDataMember == null ? item.ToString() : t.GetProperty(LabelDataMember)?.GetValue(item)?.ToString();
                var raw = ValueDataMember == null ? null : t.GetProperty(ValueDataMember)?.GetValue(item);
                points.Add((label ?? string.Empty, raw == null ? 0 : Convert.ToDouble(raw, CultureInfo.InvariantCulture)));
            }
            return points;
        }
    }

    public class PieSeriesLabelStyle { public TextStyle TextStyle { get; set; } = new TextStyle(); }

    public class PieSeriesLabel
    {
        public PieSeriesLabelStyle Style { get; set; } = new PieSeriesLabelStyle();
        public PieSeriesLabelPosition Position { get; set; } = PieSeriesLabelPosition.Inside;
        public string TextPattern { get; set; } = "{V}";
        public double Indent { get; set; }
    }

    public class PieSeriesHintOptions { public string PointTextPattern { get; set; } = "{L}: {V}"; }

    public class PieHintStyle
    {
        public TextStyle TextStyle { get; set; } = new TextStyle();
        public Color BackgroundColor { get; set; } = Colors.Black;
    }

    public class PieHint
    {
        public bool Enabled { get; set; }
        public PieHintStyle Style { get; set; } = new PieHintStyle();
    }

    public class LegendStyle
    {
        public Color BackgroundColor { get; set; } = Colors.Transparent;
        public double BorderThickness { get; set; }
        public Color BorderColor { get; set; } = Colors.Transparent;
        public TextStyle TextStyle { get; set; } = new TextStyle();
    }

    public class Legend
    {
        public LegendStyle Style { get; set; } = new LegendStyle();
        public LegendOrientation Orientation { get; set; }
        public LegendVerticalPosition VerticalPosition { get; set; }
        public LegendHorizontalPosition HorizontalPosition { get; set; }
    }

    public class PieChartStyle
    {
        public Color BackgroundColor { get; set; } = Colors.Transparent;
        public Color[] Palette { get; set; }
    }

    public class PieSeries
    {
        public PieSeriesDataAdapter Data { get; set; }
        public PieSeriesLabel Label { get; set; }
        public PieSeriesHintOptions HintOptions { get; set; }

        /// <summary>Inner radius in percent of the outer one (0 for a full pie).</summary>
        internal virtual double HolePercent => 0;

        /// <summary>Fills a pattern: {L} label, {V} value, {VP} percent of the total.</summary>
        internal static string FormatPattern(string pattern, string label, double value, double total) =>
            (pattern ?? "{V}").Replace("{VP}", (total == 0 ? 0 : value * 100 / total).ToString("0.#", CultureInfo.CurrentCulture))
                .Replace("{V}", value.ToString("0.##", CultureInfo.CurrentCulture)).Replace("{L}", label);
    }

    public class DonutSeries : PieSeries
    {
        /// <summary>
        /// The hole is fixed at 60 percent here; the library's DonutSeries takes it from its
        /// HoleRadiusPercent property.
        /// </summary>
        internal override double HolePercent => 60;
    }

    /// <summary>Draws its series as pie/donut slices with labels and a legend below.</summary>
    public class PieChartView : GraphicsView, IDrawable
    {
        public PieChartView()
        {
            Drawable = this;
            Series.CollectionChanged += (s, e) => Invalidate();
        }

        public ObservableCollection<PieSeries> Series { get; } = new ObservableCollection<PieSeries>();
        /// <summary>
        /// Hint and each series' HintOptions are stored but never shown in this stub, while the
        /// library's chart shows a hint for a tapped slice when Hint.Enabled is set.
        /// </summary>
        public PieHint Hint { get; set; }
        /// <summary>
        /// Only the legend's text style is used: the stub always draws the legend as a column under
        /// the pie and ignores Orientation, both positions, border and background, which the
        /// library's legend applies.
        /// </summary>
        public Legend Legend { get; set; }
        public PieChartStyle ChartStyle { get; set; } = new PieChartStyle();

        public void Draw(ICanvas canvas, RectF rect)
        {
            canvas.FillColor = ChartStyle?.BackgroundColor ?? Colors.Transparent;
            canvas.FillRectangle(rect);
            var series = Series.FirstOrDefault();
            var points = series?.Data?.GetPoints() ?? new List<(string Label, double Value)>();
            if (points.Count == 0) return;
            double total = points.Sum(p => p.Value);
            var palette = ChartStyle?.Palette is { Length: > 0 } p ? p : new[] { Colors.SteelBlue, Colors.Orange, Colors.SeaGreen, Colors.IndianRed, Colors.MediumPurple };

            var legendStyle = Legend?.Style?.TextStyle ?? new TextStyle();
            float legendHeight = Legend == null ? 0 : points.Count * (legendStyle.Size + 6);
            var labelStyle = series.Label?.Style?.TextStyle ?? new TextStyle();
            float indent = series.Label?.Position == PieSeriesLabelPosition.Outside ? (float)series.Label.Indent + labelStyle.Size * 2 : 0;
            float radius = Math.Max(0, Math.Min(rect.Width, rect.Height - legendHeight) / 2 - indent);
            var center = new PointF(rect.Center.X, rect.Top + indent + radius);

            float start = 90;
            for (int i = 0; i < points.Count; i++)
            {
                float sweep = total == 0 ? 0 : (float)(points[i].Value / total * 360);
                var path = new PathF();
                path.MoveTo(center);
                path.AddArc(center.X - radius, center.Y - radius, center.X + radius, center.Y + radius, start, start - sweep, true);
                path.Close();
                canvas.FillColor = palette[i % palette.Length];
                canvas.FillPath(path);
                if (series.Label != null && series.Label.Position != PieSeriesLabelPosition.None && sweep > 0)
                {
                    double mid = (start - sweep / 2) * Math.PI / 180;
                    float r = series.Label.Position == PieSeriesLabelPosition.Outside ? radius + (float)series.Label.Indent : radius * 0.75f;
                    var at = new PointF(center.X + (float)(Math.Cos(mid) * r), center.Y - (float)(Math.Sin(mid) * r));
                    canvas.FontColor = labelStyle.Color;
                    canvas.FontSize = labelStyle.Size;
                    canvas.DrawString(PieSeries.FormatPattern(series.Label.TextPattern, points[i].Label, points[i].Value, total), at.X, at.Y, HorizontalAlignment.Center);
                }
                start -= sweep;
            }
            if (series.HolePercent > 0)
            {
                float hole = radius * (float)series.HolePercent / 100;
                canvas.FillColor = ChartStyle?.BackgroundColor ?? Colors.White;
                canvas.FillCircle(center, hole);
            }
            if (Legend != null)
            {
                float y = center.Y + radius + indent + 4;
                canvas.FontColor = legendStyle.Color;
                canvas.FontSize = legendStyle.Size;
                for (int i = 0; i < points.Count; i++, y += legendStyle.Size + 6)
                {
                    canvas.FillColor = palette[i % palette.Length];
                    canvas.FillRectangle(rect.Left + 4, y, legendStyle.Size, legendStyle.Size);
                    canvas.DrawString(points[i].Label, rect.Left + legendStyle.Size + 10, y + legendStyle.Size, HorizontalAlignment.Left);
                }
            }
        }
    }
}
