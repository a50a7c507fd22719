/*
 * Builds the kiosk's weather screensaver from a kioskItem's KioskWetter entries, sized from the
 * current Width and Height of the AbsoluteLayout passed in. The entries are split into today's
 * rows (matched by weekday name), the single current row flagged IsNow, and the rows for other
 * days. One of two arrangements is built: two equal columns side by side, or a top half stacked
 * over a lower list. Each arrangement has the same picture panel (background image, recolored
 * logo, animation, city, condition, temperatures, time and date badges) and a list of forecast
 * rows from GetPancakeWeatherGrid followed by a right-aligned credit line.
 */
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using FFImageLoading.Maui;
using Microsoft.Maui.Layouts;
using Plugin.NFC;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using QuaroRix.Sql;
using Microsoft.Maui.Media;
using System.Net.Http.Headers;
using System.Linq;
using Environment = System.Environment;
using System.Text.Json;
using Newtonsoft.Json;
using Syncfusion.Maui.ProgressBar;

namespace QuaroRix.Views;

public partial class kioskView : ViewContainer
{
    /// <summary>
    /// Reads al.Width and al.Height once, at build time. If al has not been laid out yet, these are
    /// 0 or negative, so every size derived from them collapses and the font-scaling blocks keep
    /// their default size.
    /// </summary>
    private StackLayout GetWeatherScreensaver(kioskItem kItem, AbsoluteLayout al) {
        var content = new StackLayout();

        var wList = kItem.KioskWetter;
        // Today is found by comparing Dayname with DateTime.Now formatted as "dddd", which uses
        // the current culture's weekday name. Dayname must therefore be stored in that same
        // language, or this list is empty.
        var wCurrent = wList.Where(w => w.Dayname == DateTime.Now.ToString("dddd")).ToList();
        // Single throws unless exactly one of today's rows has IsNow set, so the data must always
        // mark one current entry.
        var weatherNow = wCurrent.Single(s => s.IsNow == true);
        // Keeps the source order of all rows whose weekday differs from the current one. The fixed
        // indexes used further down depend on that order.
        var weatherNext = wList.Where(w => w.Dayname != weatherNow.Dayname).ToList();

        var halfHeight = al.Height / 2 ;
        var halfWidth = al.Width / 2;
        
        string tbiLogoUrl = "https://images.example/system/web/GetImage.ashx?fileid=898033&mode=o";

        // Takes the first branch when isKioskLandscape equals (layouttypid == 7600). For example,
        // a landscape kiosk with layout 7600 gets the side-by-side grid, and so does a portrait
        // kiosk with any other layout. The two remaining combinations get the stacked layout.
        if (LayoutDimensions.Instance.isKioskLandscape && currentTimeline.layouttypid == 7600|| !LayoutDimensions.Instance.isKioskLandscape && currentTimeline.layouttypid != 7600)
        {
            //KioskLayoutLandscape
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(),
                    new ColumnDefinition()
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                },
                ColumnSpacing = 1,
                BackgroundColor = Colors.White,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var sl = new StackLayout { BackgroundColor = Colors.White, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand};

            // Copies al's requested height rather than its measured height, so the left column
            // follows whatever HeightRequest the caller set on al.
            sl.HeightRequest = al.HeightRequest;

            var weatherInfoLayout = new AbsoluteLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };

            // These bounds only take effect if weatherInfoLayout is placed inside an
            // AbsoluteLayout. Here it is added to a StackLayout, which uses its Fill options
            // instead.
            AbsoluteLayout.SetLayoutBounds(weatherInfoLayout, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(weatherInfoLayout, AbsoluteLayoutFlags.All);

            // Proportional bounds (0,0,1,1) with AspectFill stretch the remote image over the
            // whole panel, cropping it rather than letting it bars.
            var bg = new CachedImageFF
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = tbiLogoUrl
            };

            AbsoluteLayout.SetLayoutBounds(bg, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(bg, AbsoluteLayoutFlags.All);

            // The replacement map given to SvgImageSource swaps every occurrence of the text
            // "#000000" in the SVG for the theme's logo color hex, so black parts of the logo take
            // the theme color.
            var dict = new Dictionary<string, string>();
            dict.Add("#000000",ThemeColor.Instance.GetLogoColor().ToHex());

            // The logo is square, at 12% of half the container width. For example, al.Width 1600
            // gives halfWidth 800 and a 96-unit logo.
            var tbiLogo = new CachedImageFF
            {
                Source = new SvgImageSource(ImageSource.FromFile("tbiLogoSvg.svg"), 0, 0, true, dict),
                WidthRequest = halfWidth * 0.12,
                HeightRequest = halfWidth * 0.12
            };

            // A size of -1 with PositionProportional means the logo keeps its requested size,
            // positioned 5% in from the top-left corner.
            AbsoluteLayout.SetLayoutBounds(tbiLogo, new Rect(0.05, 0.05, -1, -1));
            AbsoluteLayout.SetLayoutFlags(tbiLogo, AbsoluteLayoutFlags.PositionProportional);

            var weatherLayoutActual = new StackLayout()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 8,
            };

            // Centers the content stack in the panel at its natural size.
            AbsoluteLayout.SetLayoutBounds(weatherLayoutActual, new Rect(0.5, 0.5, -1, -1));
            AbsoluteLayout.SetLayoutFlags(weatherLayoutActual, AbsoluteLayoutFlags.PositionProportional);

            // RepeatCount -1 loops the animation without end. The animation source is chosen from
            // the current condition text.
            var illu = new Lottie(GetWeatherIcon(weatherNow.Wettername))
            {
                HeightRequest = halfWidth * 0.28,
                WidthRequest = halfWidth * 0.28,
                IsAnimationEnabled = true,
                RepeatCount = -1,
            };

            var city = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);

            // Fonts in this branch scale with halfWidth: city 7%, condition and badges 4%. At
            // halfWidth 800, that is 56 and 32.
            city.FontSize = halfWidth * 0.07;
            city.Text = Tools.instanceConfig.MobileName;
            city.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.BonusweltColor)));

            var cond = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            cond.FontSize = halfWidth * 0.04;
            cond.Text = weatherNow.Wettername;
            cond.HorizontalTextAlignment = TextAlignment.Center;
            cond.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.BonusweltColor)));

            var dateLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
            dateLabel.Text = weatherNow.Datum;
            dateLabel.FontSize = halfWidth * 0.04;
            dateLabel.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.White)));

            var timeLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
            // The time label's text is not set directly. It comes from the binding on the path
            // Time, resolved against the BindingContext the label inherits. kioskSettings.Time
            // gets a short-time value only when it is still empty.
            if (String.IsNullOrEmpty(kioskSettings.Time))
            {
                kioskSettings.Time = DateTime.Now.ToString("t");
            }

            timeLabel.SetBinding(Label.TextProperty, "Time");
            timeLabel.FontSize = halfWidth * 0.04;
            timeLabel.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.White)));

            // The badge padding is derived from appContainerWidth, not from al, unlike the stacked
            // branch.
            var dateLayout = new SelveRo()
            {

                Radius = 10,
                Content = dateLabel,
                Padding = new Thickness(LayoutDimensions.Instance.appContainerWidth * 0.01)
            };
            dateLayout.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.BonusweltColor)));

            var timeLayout = new SelveRo()
            {
                Radius = 10,
                Content = timeLabel,
                Padding = new Thickness(LayoutDimensions.Instance.appContainerWidth * 0.01)

            };
            timeLayout.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.BonusweltColor)));

            // Both badges sit near the bottom (y 0.97). The time badge (x 0.65) is placed left of
            // the date badge (x 0.95).
            AbsoluteLayout.SetLayoutBounds(dateLayout, new Rect(0.95, 0.97, -1, -1));
            AbsoluteLayout.SetLayoutFlags(dateLayout, AbsoluteLayoutFlags.PositionProportional);

            AbsoluteLayout.SetLayoutBounds(timeLayout, new Rect(0.65, 0.97, -1, -1));
            AbsoluteLayout.SetLayoutFlags(timeLayout, AbsoluteLayoutFlags.PositionProportional);

            weatherLayoutActual.Children.Add(illu);
            weatherLayoutActual.Children.Add(city);
            weatherLayoutActual.Children.Add(cond);
            weatherLayoutActual.Children.Add(GetTemperaturLayout(weatherNow.Tempmaxc, weatherNow.Tempminc, halfWidth * 0.1));

            // Children are added back to front: background first, then the logo, the centered
            // content and the badges on top.
            weatherInfoLayout.Children.Add(bg);
            weatherInfoLayout.Children.Add(tbiLogo);
            weatherInfoLayout.Children.Add(weatherLayoutActual);
            weatherInfoLayout.Children.Add(timeLayout);
            weatherInfoLayout.Children.Add(dateLayout);

            var pancakeLayout = new StackLayout
            {
                BackgroundColor = Colors.White,
            };

            sl.Children.Add(weatherInfoLayout);

            var pancakeLayoutInner = new StackLayout
            {
                Padding = new Thickness(LayoutDimensions.Instance.appContainerHeight * 0.015),
                Spacing = 15,
            };

            // Default font size for the forecast rows and credit line, kept when al has no width
            // yet.
            var fontsizeNameNow = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold).FontSize;

            if (al.Width > 0)
            {
                var measuredText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold).FontSize;
                var oldWidth = App.CalculateTextWidth("Nachmittag", LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold).FontSize, "PoppinsSemiBold.ttf");
                // Scales the font so that the word "Nachmittag" fills 10% of al.Width, or 12% when
                // layouttypid is 7600. Example: base 16, oldWidth 80, al.Width 1000 and factor 0.1
                // give 16 × 100 / 80 = 20.
                fontsizeNameNow = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold).FontSize * ((((al.Width * (currentTimeline.layouttypid != 7600 ? 0.1 : 0.12)) )) / oldWidth);
            }
           
            // One row is added per entry of today, in source order, with no extra-info item, no
            // big item and no full list.
            foreach ( var i in wCurrent)
            {
                pancakeLayoutInner.Children.Add(GetPancakeWeatherGrid(i,fontsizeNameNow, false, al, null, null, false, null));
            }

            // Requires at least five rows for other days. Index 0 is the small item and index 4
            // the extra-info item, and a shorter list throws ArgumentOutOfRangeException. Index 8
            // is used only when more than eight rows exist; otherwise the big item stays null.
            var wItemsmall = weatherNext[0];
            kioskWetterItem wItembig = null;
            var wItemExtraInfo = weatherNext[4];
            if (weatherNext.Count > 8)
            {
                wItembig = weatherNext[8];
            }

            // The final row also receives the full KioskWetter list along with the small,
            // extra-info and big items.
            pancakeLayoutInner.Children.Add(GetPancakeWeatherGrid(wItemsmall, fontsizeNameNow, true, al, wItemExtraInfo, wItembig, false, wList));

            // Credit line, right-aligned, in the same scaled font as the rows. The right padding
            // is 2.5% of al.Width.
            var poweredBy = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);

            poweredBy.Text = " Powered by UBIMET GmbH";
            poweredBy.FontSize = fontsizeNameNow;
            poweredBy.Padding = new Thickness(0,0,al.Width * 0.025,0);
            poweredBy.HorizontalTextAlignment = TextAlignment.End;

            pancakeLayout.Children.Add(pancakeLayoutInner);
            pancakeLayout.Children.Add(poweredBy);

            // Places the picture panel in column 0 and the forecast list in column 1 of the single
            // row.
            grid.Add(sl, 0, 0);
            grid.Add(pancakeLayout, 1, 0);
            content.Children.Add(grid);

        }
        else { 
            // Stacked arrangement: a picture panel fixed at half of al's height, with the forecast
            // list below it.
            var rootLayout = new VerticalStackLayout { BackgroundColor = Colors.White, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };

            var weatherInfoLayout = new StackLayout { BackgroundColor = Colors.White, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };

            // Fixes the top panel at half of al.Height. Because it uses the measured height, a
            // not-yet-measured al gives this panel no usable height.
            weatherInfoLayout.HeightRequest = halfHeight;

            var fixLayout = new AbsoluteLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand};

            AbsoluteLayout.SetLayoutBounds(fixLayout, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(fixLayout, AbsoluteLayoutFlags.All);

            var bg = new CachedImageFF
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = tbiLogoUrl
            };

            AbsoluteLayout.SetLayoutBounds(bg, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(bg, AbsoluteLayoutFlags.All);
            var dict = new Dictionary<string,string>();
            dict.Add("#000000", ThemeColor.Instance.GetLogoColor().ToHex());

            // In this branch, sizes are based on halfHeight. The logo takes 18% of it, so
            // al.Height 1920 gives a 172.8-unit logo.
            var tbiLogo = new CachedImageFF
            {
                Source = new SvgImageSource(ImageSource.FromFile("tbiLogoSvg.svg"),0,0,true, dict),
                WidthRequest = halfHeight * 0.18,
                HeightRequest = halfHeight * 0.18
            };

            AbsoluteLayout.SetLayoutBounds(tbiLogo, new Rect(0.05, 0.05, -1, -1));
            AbsoluteLayout.SetLayoutFlags(tbiLogo, AbsoluteLayoutFlags.PositionProportional);

            var weatherLayoutActual = new StackLayout()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 8,
            };

            var illu = new Lottie(GetWeatherIcon(weatherNow.Wettername))
            {
                HeightRequest = halfHeight * 0.25,
                WidthRequest = halfHeight * 0.25,
                IsAnimationEnabled = true,
                RepeatCount = -1,
            };
            var city = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
            // City 8% and condition 5% of halfHeight, but the date and time fonts below still use
            // halfWidth at 5%.
            city.FontSize = halfHeight * 0.08;
            city.Text = Tools.instanceConfig.MobileName;
            city.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.BonusweltColor)));

            var cond = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            cond.FontSize = halfHeight * 0.05;
            cond.Text = weatherNow.Wettername;
            cond.HorizontalTextAlignment = TextAlignment.Center;
            cond.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.BonusweltColor)));

            var dateLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
            dateLabel.Text = weatherNow.Datum;
            dateLabel.FontSize = halfWidth * 0.05;
            dateLabel.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.White)));
            var timeLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
            if (String.IsNullOrEmpty(kioskSettings.Time))
            {
                kioskSettings.Time = DateTime.Now.ToString("t");
            }

            timeLabel.SetBinding(Label.TextProperty, "Time");
            timeLabel.FontSize = halfWidth * 0.05;
            timeLabel.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.White)));
            // The badge padding here is 1% of al.Height.
            var dateLayout = new SelveRo()
            {

                Radius = 10,
                Content = dateLabel,
                Padding = new Thickness(al.Height * 0.01)
            };
            dateLayout.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.BonusweltColor)));

            var timeLayout = new SelveRo()
            {
                Radius = 10,
                Content = timeLabel,
                Padding = new Thickness(al.Height * 0.01)

            };
            timeLayout.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.BonusweltColor)));

            weatherLayoutActual.Children.Add(illu);
            weatherLayoutActual.Children.Add(city);
            weatherLayoutActual.Children.Add(cond);
            // The temperature block is sized at 14% of halfHeight, compared with 10% of halfWidth
            // in the side-by-side branch.
            weatherLayoutActual.Children.Add(GetTemperaturLayout(weatherNow.Tempmaxc,weatherNow.Tempminc, halfHeight*0.14));

            AbsoluteLayout.SetLayoutBounds(weatherLayoutActual, new Rect(0.5, 0.5, -1, -1));
            AbsoluteLayout.SetLayoutFlags(weatherLayoutActual, AbsoluteLayoutFlags.PositionProportional);

            AbsoluteLayout.SetLayoutBounds(dateLayout, new Rect(0.95, 0.97, -1, -1));
            AbsoluteLayout.SetLayoutFlags(dateLayout, AbsoluteLayoutFlags.PositionProportional);

            // In this arrangement, the time badge sits at x 0.75, closer to the date badge than in
            // the side-by-side grid.
            AbsoluteLayout.SetLayoutBounds(timeLayout, new Rect(0.75, 0.97, -1, -1));
            AbsoluteLayout.SetLayoutFlags(timeLayout, AbsoluteLayoutFlags.PositionProportional);

            fixLayout.Children.Add(bg);
            fixLayout.Children.Add(tbiLogo);
            fixLayout.Children.Add(weatherLayoutActual);
            fixLayout.Children.Add(timeLayout);
            fixLayout.Children.Add(dateLayout);

            weatherInfoLayout.Children.Add(fixLayout);

            var pancakeLayout = new StackLayout();

            var pancakeLayoutInner = new StackLayout
            {
                Padding = new Thickness(al.Height * 0.015),
                Spacing = 19,
            };

            var fontsizeNameNow = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold).FontSize;

            // Same text-fitting rule as above, but against height. "Nachmittag" is scaled to span
            // 12% of al.Height, and the default size is kept while al.Height is 0 or less.
            if (al.Height > 0)
            {
                var oldWidth = App.CalculateTextWidth("Nachmittag", LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold).FontSize, "PoppinsSemiBold.ttf");
                fontsizeNameNow = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold).FontSize * ((((al.Height * (0.12)))) / oldWidth);
            }

            foreach (var i in wCurrent)
            {
                // Unlike the side-by-side branch, the kiosk's real landscape flag is passed
                // through, so the rows can differ on a landscape kiosk whose layout still lands in
                // this branch.
                pancakeLayoutInner.Children.Add(GetPancakeWeatherGrid(i,fontsizeNameNow, false, al, null, null, LayoutDimensions.Instance.isKioskLandscape, null));
            }

            // Same index rule as in the grid branch: at least five rows for other days are
            // required, and index 8 is optional.
            var wItemsmall = weatherNext[0];
            kioskWetterItem wItembig = null;
            var wItemExtraInfo = weatherNext[4];
            if (weatherNext.Count > 8)
            {
                wItembig = weatherNext[8];
            }

            pancakeLayoutInner.Children.Add(GetPancakeWeatherGrid(wItemsmall, fontsizeNameNow, true, al, wItemExtraInfo, wItembig, LayoutDimensions.Instance.isKioskLandscape, wList));

            var poweredBy = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);

            poweredBy.Text = " Powered by UBIMET GmbH";
            poweredBy.FontSize = fontsizeNameNow;
            // The credit padding here comes from appContainerWidth, whereas the grid branch uses
            // al.Width.
            poweredBy.Padding = new Thickness(0,0,LayoutDimensions.Instance.appContainerWidth*0.025,0);
            poweredBy.HorizontalTextAlignment = TextAlignment.End;

            pancakeLayout.Children.Add(pancakeLayoutInner);
            pancakeLayout.Children.Add(poweredBy);

            // The picture panel goes on top and the forecast list below, inside the vertical
            // stack.
            rootLayout.Children.Add(weatherInfoLayout);
            rootLayout.Children.Add(pancakeLayout);
            content.Children.Add(rootLayout);

        }
        // The wrapper StackLayout holds exactly one child: the grid or the vertical stack built
        // above.
        return content;
    }
}
