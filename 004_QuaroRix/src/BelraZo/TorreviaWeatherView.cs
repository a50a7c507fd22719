/*
 * Builds a German-language weather page from a flat list of forecast slots, with all the work done
 * in the constructor. Slots are grouped by their Datum strings. The first day's slots fill the
 * hero header, the summary row and the row of slot cards, and up to three later days get one
 * summary row each. ParseAndRoundWind turns a wind text into whole km/h or -1, and both summary
 * sections show -1 as a dash. GetWeatherIcon picks the header animation from keywords in the
 * weather name.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using QuaroRix.Helpers;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Controls.Shapes;

namespace QuaroRix.BelraZo;

public class TorreviaWeatherView : ContentView
{
    /// <summary>
    /// Expects items in chronological order and grouped by Datum. An empty list throws at days[0]
    /// below, and the whole view tree is built once, here, with no later refresh.
    /// </summary>
    public TorreviaWeatherView(List<wetterItem> items)
    {
        // Keeps the items at indices 0, 4, 8 and so on as one representative per day. For example,
        // 16 items give indices 0, 4, 8 and 12, so four entries in days. Only their Datum and
        // Dayname are read later, each day's values come from re-filtering items by Datum.
        int counter = 0;
        List<wetterItem> days = new List<wetterItem>();
        foreach (var item in items)
        {
            if (counter % 4 == 0) days.Add(item);
            counter++;
        }

        // The usable width is the container width less the left content spacing on both sides. The
        // same spacing is reused as the gap between slot cards.
        double pageWidth = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - 2 * LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft);
        double gap = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft);
        // Takes two outer paddings and three inner column gaps off the width before dividing by
        // four. With pageWidth 400 and gap 16 that is (400 - 32 - 48) / 4 = 80.
        double cellWidth = (pageWidth - 2 * gap - 3 * gap) / 4;

        double addToLeftSpacing = 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);
        // The icon font is half of the card width after the extra inner spacing is taken off. A
        // cellWidth of 80 with addToLeftSpacing 16 gives 32.
        double fontSize3Items = (cellWidth - addToLeftSpacing) * 0.50;
        // The header animation is drawn as a square one third of the page width wide.
        double bigHeaderWeatherItemWidth = pageWidth / 3;

        // Prefers the slot flagged IsNow. Otherwise it falls back to the first slot of the first
        // day, which always exists because days[0] was itself taken from items.
        wetterItem slotHeader = items.FirstOrDefault(w => w.IsNow) ?? items.First(w => w.Datum == days[0].Datum);
        // Datum must be exactly day.month.four-digit-year, otherwise ParseExact throws
        // FormatException. The result is reformatted as a two-digit day plus the German month
        // name.
        DateTime compareDate = DateTime.ParseExact(days[0].Datum, "dd.MM.yyyy", CultureInfo.InvariantCulture);
        string localDate = compareDate.ToString("dd MMMM", new CultureInfo("de-DE"));

        var weatherOut = new VerticalStackLayout
        {
            Spacing = 0, Padding = 0
        };

        var titleLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeatherDateHeader);
        titleLabel.Text = $"{days[0].Dayname}, {localDate}";

        var headerCell = new StackLayout
        {
            Children =
            {
                titleLabel
            }
        };

        weatherOut.Children.Add(headerCell);

        var grid1 = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Star }
            },
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Margin = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12))
        };

        // The header animation and the hero labels both describe slotHeader, so the big
        // temperature shows that slot's maximum, not a value for the whole day.
        grid1.Add(new Lottie(GetWeatherIcon(slotHeader.Wettername))
        {
            IsAnimationEnabled = true,
            RepeatCount = -1,
            HeightRequest = bigHeaderWeatherItemWidth,
            WidthRequest = bigHeaderWeatherItemWidth,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        }, 0, 0);

        var rightStack = new VerticalStackLayout
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };

        var tempLabel1 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeroTemp);
        tempLabel1.Text = $"{slotHeader.Tempmaxc}°";

        var descLabel1 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeroDesc);
        descLabel1.Text = slotHeader.Wettername;

        rightStack.Children.Add(tempLabel1);
        rightStack.Children.Add(descLabel1);

        grid1.Add(rightStack, 1, 0);

        weatherOut.Children.Add(grid1);

        var line1 = LayoutSettings.getLayoutLineColorGrays();
        line1.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));

        weatherOut.Children.Add(line1);

        var grid = new Grid
        {
            Padding = new Thickness(
                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)
            ),

            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star }
            }
        };

        var topMax = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSummaryBig);
        topMax.Text = $"{slotHeader.Tempmaxc}°";
        var topMaxSub = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSummarySmall);
        topMaxSub.Text = AppResourceTexts.txtWetterHoch;

        var colMax = new VerticalStackLayout { Children = { topMax, topMaxSub } };
        grid.Add(colMax, 0, 0);

        var topMin = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSummaryBig);
        topMin.Text = $"{slotHeader.Tempminc}°";
        var topMinSub = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSummarySmall);
        topMinSub.Text = AppResourceTexts.txtWetterNiedrig;

        var colMin = new VerticalStackLayout { Children = { topMin, topMinSub } };
        grid.Add(colMin, 1, 0);

        // A wind text with no leading number yields -1, and the label below then shows "-km/h"
        // instead of a value.
        int windAvg = ParseAndRoundWind(slotHeader.Wind);

        var topWind = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSummaryBig);
        topWind.Text = $"{(windAvg >= 0 ? (object)windAvg : "-"),0}km/h";
        var topWindSub = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSummarySmall);
        topWindSub.Text = AppResourceTexts.txtWetterWind;

        var colWind = new VerticalStackLayout { Children = { topWind, topWindSub } };
        grid.Add(colWind, 2, 0);

        var topRain = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSummaryBig);
        topRain.Text = $"{slotHeader.Precipitation}mm";
        var topRainSub = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSummarySmall);
        topRainSub.Text = AppResourceTexts.txtWetterNiederschlag;

        var colRain = new VerticalStackLayout { Children = { topRain, topRainSub } };
        grid.Add(colRain, 3, 0);

        weatherOut.Children.Add(grid);

        var line2 = LayoutSettings.getLayoutLineColorGrays();
        line2.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));

        weatherOut.Children.Add(line2);

        var titel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.Label34Black);
        titel.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12));
        titel.Text = AppResourceTexts.txtWetterToday;

        weatherOut.Children.Add(titel);

        // Four equal star columns, spaced by gap and padded by gap, reproduce the arithmetic used
        // for cellWidth, so the icon font fits the card.
        var timeCellGrid = new Grid
        {
            WidthRequest = pageWidth,
            ColumnSpacing = gap,
            Padding = new Thickness(gap, 0),
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) }
            }
        };

        // Keeps every slot of the first day in list order. Each one becomes a card in the next
        // column, starting at column 0.
        var selection = items.Where(i => i.Datum == days[0].Datum).ToList();

        int col = 0;
        foreach (var slot in selection)
        {
            // Only the two long daytime names are shortened. Any other Daytimetext is shown as it
            // stands.
            var isMorgen = slot.Daytimetext == "Vormittag" ? "Vorm." : (slot.Daytimetext == "Nachmittag" ? "Nachm." : slot.Daytimetext);

            var topLabel3 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeatherCard);
            topLabel3.Text = isMorgen;

            var weatherIcon3 = new FontAwesomeIconTextLabel
            {
                CustomFont = TextLabel.FontStyle.FontAwesomeRegular,
                Text = slot.FontChar,
                FontSize = fontSize3Items,
                SemanticDescription = slot.Wettername,
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8) / 4)
            };

            // Integer division truncates toward zero. A max of 21 and a min of 14 show 17°, and -3
            // with -6 shows -4°.
            int tempAvg = (slot.Tempmaxc + slot.Tempminc) / 2;
            var bottomLabel3 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeatherCard);
            bottomLabel3.Text = $"{tempAvg}°";

            var stack = new VerticalStackLayout
            {
                Children =
                {
                    topLabel3,
                    weatherIcon3,
                    bottomLabel3
                }
            };

            var border3 = new SelveRo
            {
                StrokeShape = new RoundRectangle { CornerRadius = 8 * LayoutDimensions.Instance.reduzeFaktor },
                Stroke = ThemeColor.Instance.ColorBlack,
                StrokeThickness = 1,
                Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                Background = Colors.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = stack
            };

            timeCellGrid.Add(border3, col++, 0);
        }

        weatherOut.Children.Add(timeCellGrid);

        var titel2 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.Label34Black);
        titel2.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8) / 2);
        titel2.Text = AppResourceTexts.txtWetterNaechsteTage;

        weatherOut.Children.Add(titel2);

        var line3 = LayoutSettings.getLayoutLineColorGrays();
        line3.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));

        weatherOut.Children.Add(line3);

        // Skips the first day, which is already shown above, and takes at most three later days.
        // Fewer are shown when the list covers fewer days.
        foreach (var day in days.Skip(1).Take(3).ToList())
        {
            // Every aggregate for the row is computed over this day's slots only. The list cannot
            // be empty, since the day itself came from items.
            var sub = items.Where(x => x.Datum == day.Datum).ToList();

            // The row shows the lowest minimum and the highest maximum over all slots of the day,
            // not values from a single slot.
            int tempMin = sub.Min(x => x.Tempminc);

            int tempMax = sub.Max(x => x.Tempmaxc);
            
            // Slots whose wind text cannot be read (-1) are left out, so they do not pull the
            // average down.
            var windList = sub.Select(slot => ParseAndRoundWind(slot.Wind)).Where(w => w >= 0);
            // The average is truncated by the cast. Winds of 12 and 15 give 13. When no slot had a
            // readable wind, -1 is used, which is shown as "-km/h".
            int wind = windList!= null && windList.Count() > 0 ? (int)windList.Average() : -1;
            
            // Precipitation values are whole numbers and are summed over the day, so the row shows
            // the day's total.
            int precipitation = sub.Sum(x => x.Precipitation);

            // Bei Niederschlag diesen anzeigen, ansonsten Wetter für den Nachmittag (würde von der Mehrheit der Nutzer so wahrgenommen werden)
            var wettest = sub.OrderByDescending(x => x.Precipitation).First();
            // OrderByDescending is stable, so ties keep list order. With precipitation 0, 2, 2, 0
            // the second slot's icon is used. The warmest-slot fallback is only reached when no
            // slot is named "Nachmittag".
            var worseIcon = wettest.Precipitation > 0 ? wettest : (sub.FirstOrDefault(x => x.Daytimetext == "Nachmittag") ?? sub.OrderByDescending(x => x.Tempmaxc).First());

            var grid2 = new Grid
            {
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)),
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                    
                }
            };

            // Shortens the day name to its first two characters, for example "Montag" to "Mo".
            // Names of two characters or fewer are kept whole.
            var daynameShort = day.Dayname.Length > 2 ? day.Dayname.Substring(0, 2) : day.Dayname;
            // In a .NET custom format the "/" is replaced by the current culture's date separator,
            // so a German culture shows day.month with a dot.
            var datumLocal = DateTime.ParseExact(day.Datum, "dd.MM.yyyy", CultureInfo.InvariantCulture).ToString("dd/MM");
            
            var dateLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeatherCellTop);
            dateLabel.Text = daynameShort;

            var datumLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeatherCellBottom);
            datumLabel.Text = datumLocal;

            var colDay = new VerticalStackLayout
            {
                Children =
                {
                    dateLabel,
                    datumLabel
                }
            };

            grid2.Add(colDay, 0, 0);

            // This icon shows the slot chosen above, while the temperatures, wind and rain in the
            // same row are whole-day aggregates.
            grid2.Add(new TextLabel
            {
                CustomFont = TextLabel.FontStyle.FontAwesomeRegular,
                Text = worseIcon.FontChar,
                HorizontalTextAlignment = TextAlignment.Center,
                TorreviaFontSize = 36,
                SemanticDescription = worseIcon.Wettername
            }, 1, 0);

            var gridHighLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeatherCellTop);
            gridHighLabel.Text = $"{tempMax}°";
            var gridHighLabelSub = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeatherCellBottom);
            gridHighLabelSub.Text = AppResourceTexts.txtWetterHoch;

            var colTempMax = new VerticalStackLayout { Children = { gridHighLabel, gridHighLabelSub } };
            grid2.Add(colTempMax, 2, 0);

            var gridLowLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeatherCellTop);
            gridLowLabel.Text = $"{tempMin}°";
            var gridLowLabelSub = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeatherCellBottom);
            gridLowLabelSub.Text = AppResourceTexts.txtWetterNiedrig;

            var colTempMin = new VerticalStackLayout { Children = { gridLowLabel, gridLowLabelSub } };
            grid2.Add(colTempMin, 3, 0);

            var gridWindLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeatherCellTop);
            gridWindLabel.Text = $"{(wind >= 0 ? (object)wind : "-"),0}km/h";
            var gridWindLabelSub = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeatherCellBottom);
            gridWindLabelSub.Text = AppResourceTexts.txtWetterWind;

            var colWindDay = new VerticalStackLayout
            {
                Children =
                {
                    gridWindLabel,
                    gridWindLabelSub
                }
            };

            grid2.Add(colWindDay, 4, 0);

            var gridPrecLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeatherCellTop);
            gridPrecLabel.Text = $"{precipitation}mm";
            var gridPrecLabelSub = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeatherCellBottom);
            gridPrecLabelSub.Text = AppResourceTexts.txtWetterNiederschlag;

            var colPrec = new VerticalStackLayout { Children = { gridPrecLabel, gridPrecLabelSub } };
            grid2.Add(colPrec, 5, 0);

            weatherOut.Children.Add(grid2);

            var line4 = LayoutSettings.getLayoutLineColorGrays();
            line4.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));

            weatherOut.Children.Add(line4);
        }

        Content = weatherOut;
    }

    /// <summary>
    /// Returns the leading number of a wind text rounded to whole units, or -1 when the text does
    /// not start with a digit, dot or comma. A null argument makes Regex.Match throw.
    /// </summary>
    public static int ParseAndRoundWind(string windWithDir)
    {
        // Captures only the leading run of digits, dots and commas, so a direction or unit after
        // it is ignored.
        var match = Regex.Match(windWithDir, @"^([\d\.,]+)");
        
        if (!match.Success)
        {
            return -1;
        }
        // Parses with the German culture, where the comma is the decimal separator. Because only
        // AllowDecimalPoint is set, a dot or a second comma in the captured text makes Parse throw
        // FormatException instead of returning -1. Math.Round rounds midpoints to even, so "12,6
        // km/h" gives 13 and "12,5" gives 12.
        return (int)Math.Round(double.Parse(match.Groups[1].Value, NumberStyles.AllowDecimalPoint, CultureInfo.GetCultureInfo("de-DE")));
    }

    /// <summary>
    /// Keywords are checked in this order with case-sensitive Contains, so the first match wins.
    /// "Schneeregen" gives the snow animation because Schnee is tested before Regen, and a name
    /// with none of the keywords falls back to the cloud animation.
    /// </summary>
    private string GetWeatherIcon(string weatherBez) => weatherBez.Contains("Schnee") ? Lottie.Snow_6634617 : weatherBez.Contains("Regen") || weatherBez.Contains("Nieseln") ? Lottie.Mild_Rain_6634615 : weatherBez.Contains("Gewitter") ? Lottie.Storm_6634620 : weatherBez.Contains("Wolkenlos") || weatherBez.Contains("Heiter") ? Lottie.Sun_6634624 : Lottie.Clouds_6634499;
}
