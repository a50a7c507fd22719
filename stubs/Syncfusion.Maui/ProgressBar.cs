// Stand-in of Syncfusion.Maui.ProgressBar: linear and circular progress bars drawn with MAUI graphics.
namespace Syncfusion.Maui.ProgressBar
{
    public abstract class ProgressBarBase : ContentView, IDrawable
    {
        /// <summary>
        /// Progress is always read on a fixed 0 to 100 scale here, while the Syncfusion bars map it
        /// between their Minimum and Maximum properties.
        /// </summary>
        public static readonly BindableProperty ProgressProperty =
            BindableProperty.Create(nameof(Progress), typeof(double), typeof(ProgressBarBase), 0d, propertyChanged: Redraw);
        public static readonly BindableProperty TrackFillProperty =
            BindableProperty.Create(nameof(TrackFill), typeof(Color), typeof(ProgressBarBase), Colors.LightGray, propertyChanged: Redraw);
        public static readonly BindableProperty ProgressFillProperty =
            BindableProperty.Create(nameof(ProgressFill), typeof(Color), typeof(ProgressBarBase), Colors.SteelBlue, propertyChanged: Redraw);

        protected readonly GraphicsView Surface = new GraphicsView();
        protected readonly Grid Root = new Grid();

        protected ProgressBarBase()
        {
            Surface.Drawable = this;
            Root.Children.Add(Surface);
            base.Content = Root;
        }

        public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }
        public Color TrackFill { get => (Color)GetValue(TrackFillProperty); set => SetValue(TrackFillProperty, value); }
        public Color ProgressFill { get => (Color)GetValue(ProgressFillProperty); set => SetValue(ProgressFillProperty, value); }

        /// <summary>Duration of the fill animation in ms; drawing here is immediate.</summary>
        public double AnimationDuration { get; set; } = 1500;

        /// <summary>Progress (0 to 100) as a part, 0 to 1.</summary>
        protected double Fraction => Math.Clamp(Progress / 100, 0, 1);

        static void Redraw(BindableObject b, object o, object n) => ((ProgressBarBase)b).Surface.Invalidate();

        public abstract void Draw(ICanvas canvas, RectF rect);
    }

    public class SfLinearProgressBar : ProgressBarBase
    {
        public override void Draw(ICanvas canvas, RectF rect)
        {
            canvas.FillColor = TrackFill ?? Colors.LightGray;
            canvas.FillRectangle(rect);
            canvas.FillColor = ProgressFill ?? Colors.SteelBlue;
            canvas.FillRectangle(rect.Left, rect.Top, (float)(rect.Width * Fraction), rect.Height);
        }
    }

    public class SfCircularProgressBar : ProgressBarBase
    {
        View content;

        /// <summary>Shown in the middle of the ring.</summary>
        public new View Content
        {
            get => content;
            set
            {
                if (content != null) Root.Children.Remove(content);
                content = value;
                if (content != null) Root.Children.Add(content);
            }
        }

        public override void Draw(ICanvas canvas, RectF rect)
        {
            float t = 8, size = Math.Min(rect.Width, rect.Height) - t;
            if (size <= 0) return;
            float x = rect.Center.X - size / 2, y = rect.Center.Y - size / 2;
            canvas.StrokeSize = t;
            canvas.StrokeColor = TrackFill ?? Colors.LightGray;
            canvas.DrawEllipse(x, y, size, size);
            if (Fraction > 0)
            {
                canvas.StrokeColor = ProgressFill ?? Colors.SteelBlue;
                canvas.DrawArc(x, y, size, size, 90, 90 - (float)(Fraction * 360), true, false);
            }
        }
    }
}
