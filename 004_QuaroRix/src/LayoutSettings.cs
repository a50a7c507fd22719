using System.Collections.Generic;
using QuaroRix.Data;

namespace QuaroRix
{
    /// <summary>
    /// The app's layout measures and the ready-styled labels, icons, spans and lines built from
    /// them. Sizes are design units scaled by LayoutDimensions.Instance.reduzeFaktor (the state of
    /// the layout, such as widths and orientation, lives on LayoutDimensions.Instance); colours
    /// and fonts are bound to ThemeColor and ThemeFont, so they follow a theme change.
    /// </summary>
    public static partial class LayoutSettings
    {
        public enum LayoutHeight { FeedSpacing, FeedSpacing8, FeedSpacing12, FeedSpacing16, Spacing3, Spacing4, DetailSpacingTop, DetailSpacingBot, ButtonSpacing, ButtonSpacingInnerTopBottom, TopBar, BotBar, TopBottomBar, TopBottomBarByOrientation, ListImage, ListItem, FeedToast }

        public enum LayoutWidth { ContentSpacingLeft, ContentSpacingRight, Spacing, ListImage, ListImageWithSpaceing }

        public enum LayoutColor { ColorWhite, ColorBlack, ColorSubTitle, ColorNavBarInaktiv, ColorAction, ColorDetailText, ColorDetailTextHeader, ColorMainMenuHeader, ColorDetailBackgroundTitle, ColorListHeader, ColorListBody, Primary300, Primary500, TalberexWeltColor }

        public static double getLayoutHeight(LayoutHeight layoutHeight)
        {
            double height = layoutHeight switch
            {
                LayoutHeight.Spacing3 => 3,
                LayoutHeight.Spacing4 => 4,
                LayoutHeight.FeedSpacing8 => 8,
                LayoutHeight.ButtonSpacing => 8,
                LayoutHeight.FeedSpacing12 => 12,
                LayoutHeight.ButtonSpacingInnerTopBottom => 12,
                LayoutHeight.FeedSpacing16 => 16,
                LayoutHeight.FeedSpacing => 20,
                LayoutHeight.DetailSpacingTop => 24,
                LayoutHeight.DetailSpacingBot => 24,
                LayoutHeight.FeedToast => 48,
                LayoutHeight.TopBar => 56,
                LayoutHeight.TopBottomBar => 56,
                // In landscape the bars sit beside the content and take no height.
                LayoutHeight.TopBottomBarByOrientation => LayoutDimensions.Instance.isLandscape ? 0 : 56,
                LayoutHeight.BotBar => 64,
                LayoutHeight.ListImage => 64,
                LayoutHeight.ListItem => 72,
                _ => 0,
            };
            return height * LayoutDimensions.Instance.reduzeFaktor;
        }

        public static double getLayoutWidth(LayoutWidth layoutWidth)
        {
            double width = layoutWidth switch
            {
                LayoutWidth.Spacing => 8,
                LayoutWidth.ContentSpacingLeft => 16,
                LayoutWidth.ContentSpacingRight => 16,
                LayoutWidth.ListImage => 64,
                LayoutWidth.ListImageWithSpaceing => 64 + 16,
                _ => 0,
            };
            return width * LayoutDimensions.Instance.reduzeFaktor;
        }

        /// <summary>The light theme's value of a base colour.</summary>
        public static Color getLayoutColor(LayoutColor layoutColor)
        {
            return Color.FromArgb(layoutColor switch
            {
                LayoutColor.ColorWhite => "FFFFFF",
                LayoutColor.ColorBlack => "0A0A0A",
                LayoutColor.ColorSubTitle => "464646",
                LayoutColor.ColorNavBarInaktiv => "9B9B9B",
                LayoutColor.ColorAction => "CB0037",
                LayoutColor.ColorDetailText => "3C3C3C",
                LayoutColor.ColorDetailTextHeader => "0A0A0A",
                LayoutColor.ColorMainMenuHeader => "0A0A0A",
                LayoutColor.ColorDetailBackgroundTitle => "F3F3F3",
                LayoutColor.ColorListHeader => "0A0A0A",
                LayoutColor.ColorListBody => "757575",
                LayoutColor.Primary300 => "FBFBFB",
                LayoutColor.Primary500 => "E4E4E4",
                LayoutColor.TalberexWeltColor => "0076D1",
                _ => "000000",
            });
        }

        /// <summary>Factor of every font size: the layout's reduzeFaktor unless left out.</summary>
        public static double getFontScaling(bool withReduzeFaktor = true)
        {
            return withReduzeFaktor ? LayoutDimensions.Instance.reduzeFaktor : 1;
        }

        /// <summary>The largest width and height a view may take: the current container, scaled.</summary>
        public static (int, int) getViewMaxWidthHeight()
        {
            return ((int)LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor, (int)LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor);
        }

        /// <summary>A one-unit separator line in the colour of subtitles.</summary>
        public static BoxView getLayoutLine()
        {
            BoxView line = new BoxView { HeightRequest = 1, HorizontalOptions = LayoutOptions.Fill };
            line.SetBinding(BoxView.ColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorSubTitle)));
            return line;
        }

        /// <summary>A one-unit separator line in the light grey of list borders.</summary>
        public static BoxView getLayoutLineColorGrays()
        {
            BoxView line = new BoxView { HeightRequest = 1, HorizontalOptions = LayoutOptions.Fill };
            line.SetBinding(BoxView.ColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorGrays200)));
            return line;
        }

        /// <summary>The grey separator line inside a stack, for layouts that take a stack.</summary>
        public static StackLayout getLayoutLineStackColorGrays()
        {
            StackLayout stack = new StackLayout { HorizontalOptions = LayoutOptions.Fill, Spacing = 0 };
            stack.Children.Add(getLayoutLineColorGrays());
            return stack;
        }

        /// <summary>A filled button in the action colour.</summary>
        public static Button getLayoutButton()
        {
            Button button = new Button
            {
                CornerRadius = (int)getLayoutHeight(LayoutHeight.FeedSpacing8),
                Padding = new Thickness(getLayoutWidth(LayoutWidth.ContentSpacingLeft), getLayoutHeight(LayoutHeight.ButtonSpacingInnerTopBottom)),
                FontSize = 14 * getFontScaling() * LayoutDimensions.Instance.fontSkaleFaktor,
            };
            button.SetBinding(Button.FontFamilyProperty, ThemeFont.Instance.GetBinding(nameof(ThemeFont.Bold)));
            button.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorAction)));
            button.SetBinding(Button.TextColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorTextAction)));
            return button;
        }
    }
}
