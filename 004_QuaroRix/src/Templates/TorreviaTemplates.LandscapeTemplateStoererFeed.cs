/*
 * Builds a DataTemplate for a landscape feed card: an image fills a rounded border, a
 * semi-transparent primary-colored overlay covers it, and on top sit a category icon and name, a
 * title, a subtitle and a fixed label with a chevron, with a gray line stack below the card. The
 * card is wrapped in an SfShimmer that is active while the item's IsBusy is true. That shimmer
 * sits inside a padded VerticalStackLayout, which is handed to AddSizeRefresher and carries a tap
 * recognizer. Taps are forwarded to OnTapped with the bound item. Every binding path is read from
 * the list item's BindingContext.
 */
using QuaroRix.Converters;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Shimmer;
using static QuaroRix.FontAwesome;
using Grid = Microsoft.Maui.Controls.Grid;
using TextAlignment = Microsoft.Maui.TextAlignment;

namespace QuaroRix.Templates;

/// <summary>
/// Some pre configured datatemplates
/// </summary>
public partial class TorreviaTemplates
{
    /// <summary>
    /// Simple Vertical list template with CachedImageFF inside a frame
    /// 
    /// Model inside ListView should be a BaseContenItem
    /// </summary>
    /// <param name="useBorderOnImage"></param>
    /// <returns></returns>
    public DataTemplate LandscapeTemplateStoererFeed(bool useBorderOnImage = false)
    {
        // The factory lambda runs each time the template is realized, so every view, binding and
        // event handler below is created fresh for each cell.
        return new DataTemplate(() =>
        {
            // Two auto-height rows: row 0 holds the bordered card and row 1 holds the gray line
            // stack.
            Grid parentGrid = new Grid
            {
                RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                ColumnSpacing = 0
            };
            // Binding to ThemeColor.Instance rather than assigning a Color lets the background
            // follow that instance's ColorWhite value.
            parentGrid.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

            parentGrid.ColumnDefinitions =
            [
                new ColumnDefinition { Width = GridLength.Star }
            ];
            parentGrid.RowDefinitions =
            [
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto }
            ];
            // AspectFill crops the image so it covers the requested size, which comes from the
            // same converter later used for the image URL binding.
            CachedImageFF imageSrc = new CachedImageFF();
            imageSrc.Aspect = Aspect.AspectFill;
            imageSrc.WidthRequest = imageSrcConverterFullLandscape.PreferedWidth;
            imageSrc.HeightRequest = imageSrcConverterFullLandscape.PreferedHeight;

            SelveRo border = new SelveRo
            {
                Padding = 0
            };
            // The stroke binding is only set when useBorderOnImage is true, so with the default
            // false the border gets thickness 0 and no stroke.
            border.Thickness = useBorderOnImage ? 1 : 0;

            if (useBorderOnImage)
            {
                border.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
            }

            // The corner radius scales with reduzeFaktor, for example a factor of 0.8 gives 14 *
            // 0.8 = 11.2.
            border.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;

            // Children added without row or column share cell 0,0 and stack in insertion order:
            // image at the bottom, then the overlay, then the text grid on top.
            Grid grid = new Grid
            {
                Padding = 0,
                Margin = 0
            };

            grid.Children.Add(imageSrc);

            AbsoluteLayout overlay = new AbsoluteLayout();
            AbsoluteLayout.SetLayoutBounds(overlay, new Microsoft.Maui.Graphics.Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(overlay, AbsoluteLayoutFlags.All);
            overlay.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
            // An opacity of 0.8 lets about a fifth of the image show through the primary-colored
            // overlay.
            overlay.Opacity = 0.8;

            grid.Children.Add(overlay);

            // Left, top and right padding all use ContentSpacingLeft, and the bottom is 1.5 times
            // that value truncated to int; for example, 15 gives 22.5 and then 22.
            Grid grid2 = new Grid
            {
                RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                ColumnSpacing = 0,
                Padding = new Thickness(
                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                    (int)(1.5 * LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft))
                )
            }; ;
            grid2.ColumnDefinitions =
            [
                new ColumnDefinition { Width = GridLength.Star }
            ];
            // Three auto rows hold the category, title and subtitle. The star row takes the
            // remaining height, so the End-aligned button container lands at the bottom of the
            // card.
            grid2.RowDefinitions =
            [
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Star }
            ];


            // The category row has two auto columns, with the icon in column 0 and the category
            // name in column 1.
            Grid kachelNameContainer = new Grid();
            kachelNameContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            kachelNameContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            kachelNameContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            kachelNameContainer.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacing);



            // labelKat is created before the icon so the icon can copy its font size and both
            // render at the same height.
            TextLabel labelKat = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);

            FontAwesomeIconTextLabel fontAwesomeIconsLabel2 = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeIconButton);
            fontAwesomeIconsLabel2.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
            fontAwesomeIconsLabel2.FontSize = labelKat.FontSize;
            fontAwesomeIconsLabel2.HorizontalTextAlignment = TextAlignment.Start;
            fontAwesomeIconsLabel2.VerticalTextAlignment = TextAlignment.Center;
            fontAwesomeIconsLabel2.SetBinding(Label.TextProperty, "FontChar");

            // Add(view, 0) places the icon in column 0, row 0.
            kachelNameContainer.Add(fontAwesomeIconsLabel2, 0);


            labelKat.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
            labelKat.LineBreakMode = LineBreakMode.TailTruncation;
            labelKat.MaxLines = 1;
            labelKat.HorizontalTextAlignment = TextAlignment.Start;
            labelKat.VerticalTextAlignment = TextAlignment.Center;
            labelKat.SetBinding(Label.TextProperty, "KachelName");

            kachelNameContainer.Add(labelKat, 1, 0);



            // When HasKachelName is false, the icon and the name are hidden together.
            kachelNameContainer.SetBinding(VisualElement.IsVisibleProperty, "HasKachelName");

            grid2.Add(kachelNameContainer, 0, 0);

            // The title is limited to one line and truncated at the end.
            TextLabel label2 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);

            label2.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
            label2.LineBreakMode = LineBreakMode.TailTruncation;
            label2.MaxLines = 1;
            label2.LineHeight = 1.24;
            label2.SetBinding(Label.TextProperty, "Bezeichnung");



            grid2.Add(label2, 0, 1);

            TextLabel subtitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
            subtitle.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
            subtitle.MaxLines = 2;
            subtitle.LineHeight = 1.3;
            subtitle.LineBreakMode = LineBreakMode.TailTruncation;

            // The subtitle's text and visibility come from separate properties, SubTitle and
            // SubTitleVisible, and the text wraps to at most two lines before truncating.
            subtitle.SetBinding(Label.TextProperty, "SubTitle", BindingMode.OneWay);
            subtitle.SetBinding(VisualElement.IsVisibleProperty, "SubTitleVisible", BindingMode.OneWay);

            grid2.Add(subtitle, 0, 2);


            // A plain label and chevron icon styled like a button; it has no handler of its own,
            // so a tap on it reaches the recognizer on the outer container.
            Grid buttonContainer = new Grid();

            buttonContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            buttonContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            buttonContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            buttonContainer.VerticalOptions = LayoutOptions.End;
            buttonContainer.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacing);


            TextLabel labelButton = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
            labelButton.CustomFont = TextLabel.FontStyle.PoppinsRegular;
            labelButton.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
            labelButton.LineBreakMode = LineBreakMode.TailTruncation;
            labelButton.HorizontalTextAlignment = TextAlignment.Start;
            labelButton.VerticalTextAlignment = TextAlignment.Center;
            labelButton.MaxLines = 1;
            // This text is set once from the resource texts and is not bound to the item.
            labelButton.Text = AppResourceTexts.lblEntdecken;

            buttonContainer.Add(labelButton, 0);

            FontAwesomeIconTextLabel fontAwesomeIconsLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeIconButton);
            fontAwesomeIconsLabel.Text = FontAwesome.FAChevronRight;
            fontAwesomeIconsLabel.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
            // The chevron copies the label's font size so it lines up with the text.
            fontAwesomeIconsLabel.FontSize = labelButton.FontSize;
            fontAwesomeIconsLabel.HorizontalTextAlignment = TextAlignment.Start;
            fontAwesomeIconsLabel.VerticalTextAlignment = TextAlignment.Center;
            buttonContainer.Add(fontAwesomeIconsLabel, 1);


            grid2.Add(buttonContainer, 0, 3);

            grid.Children.Add(grid2);

            border.Content = grid;
            // The border gets the same requested size as the image, so the rounded clip matches
            // the picture.
            border.WidthRequest = imageSrcConverterFullLandscape.PreferedWidth;
            border.HeightRequest = imageSrcConverterFullLandscape.PreferedHeight;

            // The whole item goes to ItemProperty, while the image URL is taken from Image through
            // imageSrcConverterFullLandscape.
            imageSrc.SetBinding(CachedImageFF.ItemProperty, ".");
            imageSrc.SetBinding(CachedImageFF.CacheUrlSource, "Image", BindingMode.OneWay, imageSrcConverterFullLandscape);
            imageSrc.SetBinding(CachedImageFF.AltTextProperty, "ImgAlt", BindingMode.OneWay);

            parentGrid.Add(border, 0, 0);

            // The gray line stack sits under the card, separated from it by a FeedSpacing top
            // margin.
            StackLayout buttomStack = LayoutSettings.getLayoutLineStackColorGrays();
            buttomStack.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 0);
            parentGrid.Add(buttomStack, 0, 1);

            SfShimmer shimmer = new SfShimmer
            {
                VerticalOptions = LayoutOptions.Fill,
            };

            // While loading, the shimmer keeps at least the image's preferred height so the
            // placeholder has a visible size. When loading ends, -1 resets the minimum so the real
            // content sets the height.
            shimmer.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == SfShimmer.IsActiveProperty.PropertyName)
                {
                    if (shimmer.IsActive)
                    {
                        shimmer.MinimumHeightRequest = imageSrcConverterFullLandscape.PreferedHeight;
                    }
                    else
                    {
                        shimmer.MinimumHeightRequest = -1;
                    }
                }
            };
            // The minimum height is set once before the IsBusy binding first fires, so the initial
            // layout already reserves the image height.
            shimmer.MinimumHeightRequest = imageSrcConverterFullLandscape.PreferedHeight;

            // IsBusy drives IsActive, which raises PropertyChanged and runs the height handler
            // above.
            shimmer.SetBinding(SfShimmer.IsActiveProperty, "IsBusy", BindingMode.OneWay);
            shimmer.SetBinding(SfShimmer.FillProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
            shimmer.SetBinding(SfShimmer.WaveColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            shimmer.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            shimmer.Type = ShimmerType.Feed;

            shimmer.Content = parentGrid;

            VerticalStackLayout responsiveContainer = new VerticalStackLayout();

            // Left and right padding come from the content spacing widths, and top and bottom from
            // FeedSpacing, spacing consecutive cards apart.
            responsiveContainer.Padding = new Thickness(
                LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing)
            );

            AddSizeRefresher(responsiveContainer, imageSrc);

            // add tap support, HomeFeedPage questions must be tapable!
            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer
            {
            };
            // Binding CommandParameter to "." makes e.Parameter the item itself in the Tapped
            // handler.
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                // The item is passed as both the group and the item, and the index is always 0, so
                // handlers can rely only on the item.
                ItemTappedEventArgs args = new(e.Parameter, e.Parameter, 0);
                OnTapped(this, args);
            };

            // The recognizer sits on the outer container, so taps on its padding count as well as
            // taps on the card.
            responsiveContainer.GestureRecognizers.Add(tapGestureRecognizer);
            responsiveContainer.Children.Add(shimmer);

            return responsiveContainer;
        });
    }
}
