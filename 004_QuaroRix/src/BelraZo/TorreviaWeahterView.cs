/*
 * Builds a weather forecast view: a row of tappable day headers above a detail area that shows one
 * column per forecast entry of the chosen date. The constructor picks header entries from the flat
 * item list and wires each header's tap handler. A tap recolors all headers and rebuilds the
 * detail area through GetWeatherDay, which lays out one GetWeatherElement column per entry. Every
 * tap handler shares the same header label and box lists, so a tap can reset all headers before
 * highlighting its own.
 */
using QuaroRix.Sql;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Color = Microsoft.Maui.Graphics.Color;

namespace QuaroRix.BelraZo;

public class TorreviaWeahterView : ContentView
{
    private FontAwesomeIconTextLabel imgArrow;
    private Grid gHeader;
    bool useMargin = false;

    /// <summary>
    /// Takes the flat forecast list. Entries are later matched to a header only by equal Datum
    /// strings, so their order matters only when picking the headers.
    /// </summary>
    public TorreviaWeahterView(List<wetterItem> items)
    {
        // Keeps the entries at indexes 0, 4, 8 and so on as headers. With 10 entries that gives
        // three headers, taken from entries 0, 4 and 8, and each header stands for its entry's
        // Datum.
        var _itemIndex = 0;

        List<wetterItem> days = [];

        foreach (var item in items)
        {
            if (_itemIndex % 4 == 0)
                days.Add(item);

            _itemIndex++;
        }

        VerticalStackLayout layout = new();

        // Detail area below the headers. It is first filled after the loop and is emptied and
        // refilled on every tap.
        VerticalStackLayout slSelectedDays = new();

        Grid grid = new()
        {
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };

        // Every header's tap handler captures these lists. Taps can only happen after the
        // constructor finishes, so by then the lists hold every header's label and box.
        List<TextLabel> lblDays = [];
        List<TextLabel> lblDates = [];
        List<BoxView> boxViews = [];

        foreach (var day in days)
        {
            var slDay = new StackLayout()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            TextLabel lblday = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailWeahterDay);
            lblday.Text = day.Dayname;

            // Cuts the day name to its first two characters; names of two characters or fewer stay
            // as they are.
            if (lblday.Text.Length > 2)
                lblday.Text = lblday.Text[..2];

            lblday.HorizontalTextAlignment = TextAlignment.Start;
            lblday.VerticalTextAlignment = TextAlignment.Center;
            lblDays.Add(lblday);

            TextLabel lbldatum = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeatherDateTitle);
            lbldatum.Text = day.Datum;
            lbldatum.HorizontalTextAlignment = TextAlignment.Start;
            lbldatum.VerticalTextAlignment = TextAlignment.Center;
            lblDates.Add(lbldatum);

            var boxViewWeahter = new BoxView();
            boxViewWeahter.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
            boxViewWeahter.HorizontalOptions = LayoutOptions.Fill;
            boxViewWeahter.VerticalOptions = LayoutOptions.Start;
            // The underline height scales with LayoutDimensions.Instance.reduzeFaktor; a factor of
            // 1.5 gives 3 units.
            boxViewWeahter.HeightRequest = 2 * LayoutDimensions.Instance.reduzeFaktor;
            boxViews.Add(boxViewWeahter);

            slDay.Children.Add(lblday);
            slDay.Children.Add(lbldatum);
            slDay.Add(boxViewWeahter);


            // Today's header starts highlighted. The match works only when Datum uses the same
            // form with a two-digit day and month that ToString("dd.MM.yyyy") produces. This
            // highlight does not depend on which date the detail area shows first.
            DateTime heute = DateTime.Now;
            if (heute.ToString("dd.MM.yyyy") == day.Datum)
            {
                lblday.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorSecondary)));
                lbldatum.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorSecondary)));
                boxViewWeahter.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorSecondary)));
            }

            // The header entry travels as CommandParameter and comes back as e.Parameter in the
            // Tapped handler, which is what the cast below relies on.
            TapGestureRecognizer tapGestureRecognizer = new()
            {
                CommandParameter = day
            };

            tapGestureRecognizer.Tapped += (s, e) =>
            {
                // Resets every header to the unselected colors first, so only the tapped header
                // stays highlighted after the three bindings below.
                foreach (var _lblDay in lblDays)
                    _lblDay.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));

                foreach (var _lbldatum in lblDates)
                    _lbldatum.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBody1Dark)));

                foreach (var _boxView in boxViews)
                    _boxView.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

                lblday.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorSecondary)));
                lbldatum.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorSecondary)));
                boxViewWeahter.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorSecondary)));

                wetterItem selectedItem = (wetterItem)e.Parameter;
                if (selectedItem is not null)
                {
                    // Collects all entries that share the tapped header's Datum, wherever they sit
                    // in the list, and replaces the detail area with a freshly built grid.
                    var selectedDays = items.Where(x => x.Datum == selectedItem.Datum).ToList();

                    slSelectedDays.Children.Clear();
                    slSelectedDays.Children.Add(GetWeatherDay(selectedDays));
                }
            };              
            
            slDay.GestureRecognizers.Add(tapGestureRecognizer);

            // Every header column gets the same 0.25 star weight, so the columns always split the
            // width equally: four headers get a quarter each, five get a fifth each.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) });
            grid.Add(slDay, grid.ColumnDefinitions.Count - 1, 0);
        }

        // The detail area initially shows all entries of the first header's date.
        var aSelectedItem = items.Where(x => x.Datum == days.FirstOrDefault().Datum).ToList();
        slSelectedDays.Children.Add(GetWeatherDay(aSelectedItem));
        layout.Children.Add(grid);
        layout.Children.Add(slSelectedDays);
        Content = layout;
    }

    /// <summary>
    /// Lays out one equal-width column per entry of a single date, each built by GetWeatherElement.
    /// </summary>
    private Grid GetWeatherDay(List<wetterItem> items) 
    {
        // Sets the top padding of the whole view, not of the returned grid. Every call assigns the
        // same value, so rebuilding on each tap does not add to it.
        Padding = new Thickness(0, 10, 0, 0);

        var grid = new Grid()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        foreach (var item in items)
        {
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) });
            grid.Add(GetWeatherElement(item), grid.ColumnDefinitions.Count - 1, 0);
        }

        return grid;
    }


    /// <summary>
    /// Builds one forecast column as a vertical stack inside a single-column grid. In order, it
    /// holds the daytime text, the weather glyph, the max/min temperature, the precipitation amount
    /// with a glyph, the wind speed and a rotated direction arrow.
    /// </summary>
    private Grid GetWeatherElement(wetterItem item)
    {
        var main = new Grid()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Star }
            }
        };

        #region Tageszeit
        var stackDayTimeLayout1 = new StackLayout()
        {
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.CenterAndExpand
        };

        // The daytime label sits in its own padded stack, nested inside the column stack that also
        // holds every section below.
        var stackDayTimeLayout = new StackLayout()
        {
            VerticalOptions = LayoutOptions.StartAndExpand,
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Padding = new Thickness(0, 15, 0, 0)
        };

        TextLabel lblDaytimetext = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailWeatherDaytime);
        lblDaytimetext.HorizontalTextAlignment = TextAlignment.Center;
        lblDaytimetext.VerticalTextAlignment = TextAlignment.Center;
        lblDaytimetext.Text = item.Daytimetext;

        stackDayTimeLayout.Children.Add(lblDaytimetext);
        stackDayTimeLayout1.Children.Add(stackDayTimeLayout);

        #endregion

        #region Wetter
        var stackWeatherLayout1 = new StackLayout()
        {
            VerticalOptions = LayoutOptions.StartAndExpand,
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Padding = new Thickness(0, 10, 0, 0)
        };

        TextLabel lblWetter = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelWeahterView);
        // The weather symbol is a FontAwesome glyph from item.FontChar, so its text means nothing
        // on its own; Wettername supplies both the AltText and the screen reader description.
        lblWetter.CustomFont = TextLabel.FontStyle.FontAwesomeRegular;
        lblWetter.Text = item.FontChar;
        lblWetter.AltText = item.Wettername;
        SemanticProperties.SetDescription(lblWetter, item.Wettername);
        lblWetter.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorDetailText)));
        lblWetter.HorizontalOptions = LayoutOptions.CenterAndExpand;
        lblWetter.VerticalOptions = LayoutOptions.CenterAndExpand;

        stackWeatherLayout1.Children.Add(lblWetter);
        stackDayTimeLayout1.Children.Add(stackWeatherLayout1);
        #endregion

        #region Tempnat

        var stackTempLayout = new StackLayout()
        {
            Spacing = 0,
            Orientation = StackOrientation.Horizontal,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Padding = new Thickness(0, 15, 0, 0)
        };

        TextLabel lbltemp = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
        lbltemp.HorizontalTextAlignment = TextAlignment.End;
        lbltemp.VerticalTextAlignment = TextAlignment.End;
        // Shows the maximum before the minimum, each followed by a degree sign and C. For example,
        // a maximum of 12 and a minimum of 4 give "12°C / 4°C".
        lbltemp.Text = $"{item.Tempmaxc}\u00B0C / {item.Tempminc}\u00B0C";

        stackTempLayout.Children.Add(lbltemp);
        stackDayTimeLayout1.Children.Add(stackTempLayout);
        #endregion

        #region Niederschlag

        // Two equal star columns put the amount in millimetres on the left and the glyph on the
        // right; the glyph's AltText carries Precipitationtext.
        var grid1 = new Grid()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star }
            },
            Padding = new Thickness(0, 10, 0, 0)
        };


        var stackLayout2 = new StackLayout()
        {
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            Padding = new Thickness(0, 10, 0, 0)
        };

        TextLabel lblNiederschlag = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewWeatherText);
        lblNiederschlag.HorizontalTextAlignment = TextAlignment.Center;
        lblNiederschlag.VerticalTextAlignment = TextAlignment.Center;
        lblNiederschlag.Text = $"{item.Precipitation}mm";

        stackLayout2.Children.Add(lblNiederschlag);
        grid1.Add(stackLayout2, 0, 0);

        var stackLayout3 = new StackLayout()
        {
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            Padding = new Thickness(0, 10, 0, 0)
        };

        TextLabel lblNiederschlagsOrt = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewWeatherText);
        lblNiederschlagsOrt.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
        lblNiederschlagsOrt.HorizontalTextAlignment = TextAlignment.Center;
        lblNiederschlagsOrt.VerticalTextAlignment = TextAlignment.Center;
        lblNiederschlagsOrt.Text = FontAwesome.FATint;
        lblNiederschlagsOrt.AltText = item.Precipitationtext;
        // Indents the glyph by half of the ContentSpacingLeft width; the direction arrow below
        // uses the same margin.
        lblNiederschlagsOrt.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 2, 0, 0, 0);

        stackLayout3.Children.Add(lblNiederschlagsOrt);
        grid1.Add(stackLayout3, 1, 0);


        stackDayTimeLayout1.Children.Add(grid1);

        #endregion

        #region Wind

        var stackWindLayout1 = new StackLayout()
        {
            VerticalOptions = LayoutOptions.StartAndExpand,
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Padding = new Thickness(0, 10, 0, 0)
        };

        TextLabel lblWind = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
        lblWind.HorizontalTextAlignment = TextAlignment.Start;
        lblWind.VerticalTextAlignment = TextAlignment.Start;
        // The newline puts the word Wind above the speed, so a Wind of 15 shows as "Wind" over "15
        // km/h".
        lblWind.Text = $"Wind\n{item.Wind} km/h";

        stackWindLayout1.Children.Add(lblWind);
        stackDayTimeLayout1.Children.Add(stackWindLayout1);
        #endregion

        #region Himmelsrichtung
        var stackDirectionLayout1 = new StackLayout()
        {
            VerticalOptions = LayoutOptions.StartAndExpand,
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Padding = new Thickness(0, 10, 0, 0)
        };

        var lblDirection = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
        lblDirection.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
        lblDirection.HorizontalTextAlignment = TextAlignment.End;
        lblDirection.VerticalTextAlignment = TextAlignment.Center;
        lblDirection.Text = FontAwesome.FALocationArrow;
        lblDirection.AltText = item.Winddirectionname;
        // Adds a fixed 135 degrees to the wind direction. The sum is not wrapped, so a direction
        // of 0 gives 135 while 270 gives 405.
        lblDirection.Rotation = item.Winddirection + 135;
        lblDirection.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 2, 0, 0, 0);

        // Shifts the rotation pivot for two bands. Rotations between 113 and 157 (directions
        // between -22 and 22) use AnchorY 0.4, and rotations between 293 and 337 (directions
        // between 158 and 202) use 0.6. For example, direction 180 gives rotation 315 and AnchorY
        // 0.6, while any rotation of 360 or more keeps the default anchor.
        if (lblDirection.Rotation > 113 && lblDirection.Rotation < 157)
            lblDirection.AnchorY = 0.4;
        else if (lblDirection.Rotation > 293 && lblDirection.Rotation < 337)
            lblDirection.AnchorY = 0.6;

        stackDirectionLayout1.Children.Add(lblDirection);
        stackDayTimeLayout1.Children.Add(stackDirectionLayout1);

        #endregion        

        // The single star column lets the stack fill the cell that GetWeatherDay gives it.
        main.Add(stackDayTimeLayout1);

        return main;
    }
}
