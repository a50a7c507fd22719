/*
 * Builds a data template for one feed entry in a landscape layout. Each entry is a four-row Grid:
 * a header with a logo, source name, date and a "more" button; then a large rounded image; then
 * the title and preview text; then a separator line. Every control takes its content from bindings
 * to the item's properties, and many of those bindings are OneTime, so their values are read only
 * when the item is first bound. Tapping the ellipsis passes the bound item to GetListBottomSheet.
 */
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using System;

namespace QuaroRix.Templates;

public partial class TorreviaTemplates
{
    /// <summary>
    /// useBorderOnImage only affects the main image: true gives its wrapper a border width of 1,
    /// false gives 0.
    /// </summary>
    public DataTemplate LandscapeDocumentTemplate(bool useBorderOnImage = false)
    {
        // The factory lambda runs once for each cell that is created, so every item gets its own
        // controls and tap recognizer. The converters and connection are instance members, so all
        // cells share them.
        return new DataTemplate(() =>
        {
            // FeedSpacing sets the top and bottom padding and also the gap between rows, which
            // keeps the vertical rhythm of the feed uniform.
            var dataTemplate = new Grid
            {
                RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                ColumnSpacing = 0,
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing))
            };
            // The background is bound through ThemeColor rather than set as a fixed colour, so the
            // cell follows changes to the theme colour.
            dataTemplate.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));


            dataTemplate.ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Star } };

            // Row 0 holds the header, row 1 the image, row 2 the title and preview, and row 3 the
            // separator.
            dataTemplate.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
            };



            var g8 = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            // The logo and the menu take their natural width, and the star column in the middle
            // gives the text stack whatever width is left.
            g8.ColumnDefinitions = new ColumnDefinitionCollection
                    {
                     new ColumnDefinition { Width = GridLength.Auto },
                     new ColumnDefinition { Width = GridLength.Star },
                     new ColumnDefinition { Width = GridLength.Auto },
                    };
            g8.RowDefinitions = new RowDefinitionCollection
                   {
                    new RowDefinition { Height = GridLength.Auto }
                   };


            // Width and height both come from PreferedWidth, so the logo is square.
            var imgeLogo = new CachedImageFF
            {
                Aspect = Aspect.AspectFill,
                WidthRequest = imageSrcConverterFeedLogo.PreferedWidth,
                HeightRequest = imageSrcConverterFeedLogo.PreferedWidth
            };

            // A corner radius of 4 scaled by reduzeFaktor matches the radius of the letter badge
            // below, so both logo variants look alike.
            var imagelogoCircle = new RoundRectangleCachedImage(imgeLogo, 4 * LayoutDimensions.Instance.reduzeFaktor);
            imgeLogo.SetBinding(CachedImageFF.CacheUrlSource, "PLogo", BindingMode.OneTime, imageSrcConverterFeedLogo);

            imagelogoCircle.Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
            imagelogoCircle.SetBinding(View.IsVisibleProperty, "HasPLogo", BindingMode.OneTime);

            // für TextLabel ohne Http-Logo wird nur T angezeigt
            var labelLogo = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie, null, false);
            labelLogo.VerticalTextAlignment = TextAlignment.Center;
            labelLogo.HorizontalTextAlignment = TextAlignment.Center;
            labelLogo.SetBinding(Label.TextProperty, "PLetter", BindingMode.OneWay);
            // The letter badge is one unit larger than the image in each direction. With a
            // PreferedWidth of 40, the badge is 41 by 41, because HeightRequest reuses the image's
            // WidthRequest.
            SelveRo borderLogo = new SelveRo
            {
                Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0),
                Radius = 4 * LayoutDimensions.Instance.reduzeFaktor,
                WidthRequest = imageSrcConverterFeedLogo.PreferedWidth + 1,
                HeightRequest = imgeLogo.WidthRequest + 1,
                Content = labelLogo
            };

            borderLogo.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));

            // Unlike the OneTime logo binding, this binding is OneWay, so the badge can still
            // appear or hide if the item later reports a change to HasPLetter.
            borderLogo.SetBinding(View.IsVisibleProperty, "HasPLetter", BindingMode.OneWay);

            // The badge and the image share cell (0,0). The image is added second, so it is drawn
            // on top when both are visible.
            g8.Add(borderLogo, 0, 0);
            g8.Add(imagelogoCircle, 0, 0);


            VerticalStackLayout w6 = new VerticalStackLayout
            {
                VerticalOptions = LayoutOptions.Center
            };

            // The source name stays on one line and is cut with an ellipsis when the middle column
            // is too narrow.
            TextLabel l5 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs, null);
            l5.LineBreakMode = LineBreakMode.TailTruncation;
            l5.MaxLines = 1;
            l5.SetBinding(Label.TextProperty, "P", BindingMode.OneTime);
            l5.SetBinding(VisualElement.IsVisibleProperty, "HasP", BindingMode.OneTime);

            w6.Children.Add(l5);



            // The date and the globe icon sit side by side, separated by the Spacing4 gap.
            var g9 = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4)
            };
            g9.ColumnDefinitions = new ColumnDefinitionCollection
                    {
                     new ColumnDefinition { Width = GridLength.Auto },
                     new ColumnDefinition { Width = GridLength.Auto },
                    };
            g9.RowDefinitions = new RowDefinitionCollection
                   {
                    new RowDefinition { Height = GridLength.Auto }
                   };
            g9.VerticalOptions = LayoutOptions.Center;



            var dateTime = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsDate, null);
            dateTime.MaxLines = 1;
            dateTime.VerticalOptions = LayoutOptions.Center;
            dateTime.VerticalTextAlignment = TextAlignment.Center;
            dateTime.SetBinding(Label.TextProperty, "FormattedDate", BindingMode.OneWay);

            g9.Add(dateTime, 0, 0);

            var labelSlogan = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe, null);
            labelSlogan.Text = FontAwesome.FAGlobeEurope;
            // The icon is scaled from the date label's font. For example, a 15-point date gives a
            // 12-point globe.
            labelSlogan.FontSize = dateTime.FontSize * 0.8;
            labelSlogan.VerticalOptions = LayoutOptions.Center;
            labelSlogan.VerticalTextAlignment = TextAlignment.Center;
            g9.Add(labelSlogan, 1, 0);

            // The whole row is hidden when HasFormattedDate is false, so the globe never appears
            // without a date.
            g9.SetBinding(VisualElement.IsVisibleProperty, "HasFormattedDate", BindingMode.OneWay);
            w6.Children.Add(g9);

            g8.Add(w6, 1, 0);



            FontAwesomeIconTextLabel labelFilterImg7 = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction, null);
            labelFilterImg7.Text = FontAwesome.FAEllipsisV;
            labelFilterImg7.VerticalTextAlignment = TextAlignment.Center;
            labelFilterImg7.HorizontalTextAlignment = TextAlignment.Center;
            // The horizontal padding enlarges the tap area around the narrow ellipsis glyph.
            labelFilterImg7.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0,
                                                    LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
            // Screen readers announce the concatenation of the two resource strings.
            SemanticProperties.SetDescription(labelFilterImg7, Texts.AppResourceTexts.lblMehr + Texts.AppResourceTexts.lblSchaltfläche);

            TapGestureRecognizer tapGestureRecognizerGSFilter = new TapGestureRecognizer();
            // Binding the parameter to "." passes the cell's whole binding context, and the Tapped
            // handler reads it back from e.Parameter.
            tapGestureRecognizerGSFilter.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
            tapGestureRecognizerGSFilter.Tapped += delegate (System.Object? s, TappedEventArgs e)
            {
                // The item is cast to itemBase, and the bottom sheet is then built for that
                // specific entry.
                var itembase = (Sql.itemBase)e.Parameter;
                GetListBottomSheet(itembase);
            };
            labelFilterImg7.GestureRecognizers.Add(tapGestureRecognizerGSFilter);
            g8.Add(labelFilterImg7, 2, 0);


            dataTemplate.Add(g8, 0, 0);



            TextLabel l4 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews, null);
            l4.LineBreakMode = LineBreakMode.TailTruncation;
            l4.MaxLines = 2;
            l4.LineHeight = 1.24;


            // The landscape converter supplies both dimensions, so the image keeps that
            // converter's aspect rather than being square.
            CachedImageFF cimg2 = new CachedImageFF
            {
                Aspect = Aspect.AspectFill,
                WidthRequest = imageSrcConverterFullLandscapeDokument.PreferedWidth,
                HeightRequest = imageSrcConverterFullLandscapeDokument.PreferedHeight
            };
            // The corner radius is 14 scaled by reduzeFaktor. The final argument turns the
            // useBorderOnImage flag into a border width of 1 or 0.
            RoundRectangleCachedImage cimg = new RoundRectangleCachedImage(cimg2, 14 * LayoutDimensions.Instance.reduzeFaktor, true, connection, useBorderOnImage ? 1 : 0);
            cimg2.SetBinding(CachedImageFF.CacheUrlSource, "Image", BindingMode.OneTime, imageSrcConverterFullLandscapeDokument);

            // No mode is given here, so the view's default binding mode applies, unlike the
            // OneTime bindings on the other image properties.
            cimg.SetBinding(View.IsVisibleProperty, "HasImage");

            dataTemplate.Add(cimg, 0, 1);


            // Marking the title as a level-3 heading lets screen readers jump between entries.
            l4.SetBinding(Label.TextProperty, "Title", BindingMode.OneTime);
            l4.SemanticHeader = SemanticHeadingLevel.Level3;


            // Stacking the title and preview in one row keeps their gap at FeedSpacing,
            // independent of the outer row spacing.
            VerticalStackLayout vs1 = new VerticalStackLayout
            {
                Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing)
            };
            vs1.Children.Add(l4);


            // The preview is limited to two lines with slightly looser line height than the title
            // (1.3 against 1.24).
            TextLabel vorschauTextLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem, null);
            vorschauTextLabel.MaxLines = 2;

            vorschauTextLabel.LineHeight = 1.3;
            vorschauTextLabel.LineBreakMode = LineBreakMode.TailTruncation;

            vorschauTextLabel.SetBinding(Label.TextProperty, "VorschauText", BindingMode.OneTime);
            // When HasVorschauText is false, the stack holds only the title.
            vorschauTextLabel.SetBinding(View.IsVisibleProperty, "HasVorschauText", BindingMode.OneTime);

            vs1.Children.Add(vorschauTextLabel);

            dataTemplate.Add(vs1, 0, 2);


            // The top margin adds FeedSpacing above the divider, on top of the grid's row spacing.
            var line = LayoutSettings.getLayoutLineColorGrays();
            line.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 0);
            dataTemplate.Add(line, 0, 3);


            // The grid itself is returned as the root view of the cell.
            return dataTemplate;
        });
    }

}
