/*
 * Builds two MAUI data templates for list rows, and each template's factory lambda builds a new
 * visual tree for every row it creates. SimpleTemplate returns a two-row grid: a padded content
 * row holding an optional rounded image, a title and subtitle stack and a chevron, then a gray
 * separator line below it. When canTapped is set, SimpleTemplate forwards taps to OnTapped as
 * ItemTappedEventArgs. GemeindeListViewTemplate builds a similar row bound to Name and FavImage,
 * places it inside a SelveRo with Normal and Selected visual states, and keeps an accessibility
 * hint in step with the selection stroke. Both templates rely on imageSrcConverterBasicFoto for
 * image size and URL conversion.
 */
using QuaroRix.BelraZo;
using QuaroRix.Texts;

namespace QuaroRix.Templates;

public partial class TorreviaTemplates
{
    public DataTemplate SimpleTemplate(bool canTapped = false, bool usePadding = true)
    {
        var data = new DataTemplate(() =>
        {
            // The width is read once for each row created, so a row that already exists does not
            // recompute its text width when this value changes later.
            var width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;
            // Row 0 holds the content grid and row 1 holds the separator line.
            Grid dataTemplate = new Grid()
            { RowSpacing = 0, ColumnSpacing = 0, Padding = 0, ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } }, RowDefinitions = { new RowDefinition { Height = GridLength.Auto } , new RowDefinition { Height = GridLength.Auto } } };

            // The chevron label is created before the grid because its font size sets the third
            // column's width. Only FontSize is cast to int before the 1.1 multiply, so a size of
            // 16 gives a column of 17.6.
            var faChevronRight = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);

            Grid itemRowContent = new Grid()
            {
                RowSpacing = 0,
                Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                                         LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
                ColumnDefinitions = { new ColumnDefinition { Width = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) },new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = (int)faChevronRight.FontSize * 1.1} },
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
            };
            itemRowContent.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

            var eventImageFF = new CachedImageFF() { Aspect = Microsoft.Maui.Aspect.AspectFit, WidthRequest = imageSrcConverterBasicFoto.PreferedWidth, HeightRequest = imageSrcConverterBasicFoto.PreferedHeight };

            var imageRounded = new RoundRectangleCachedImage(eventImageFF, 8 * LayoutDimensions.Instance.reduzeFaktor);

            VerticalStackLayout titleStack = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing), VerticalOptions = LayoutOptions.Center };

            // The width is what remains of the row for the text column. For example, width 400,
            // padding 16+16, image column 60, chevron 17.6 and two spacings of 12 give
            // 400-32-60-17.6-24 = 266.4.
            titleStack.WidthRequest = width - itemRowContent.Padding.HorizontalThickness - itemRowContent.ColumnDefinitions[0].Width.Value - itemRowContent.ColumnDefinitions[2].Width.Value - itemRowContent.ColumnSpacing - itemRowContent.ColumnSpacing;

            // Keeps column 0 and the text width in step with the image's visibility, which the
            // HasImage binding below drives.
            imageRounded.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName)
                {
                    if (!imageRounded.IsVisible)
                    {
                        // With column 0 collapsed to 0, the grid still places one ColumnSpacing
                        // before column 1. The width grows by the image column plus that spacing,
                        // and a negative left margin pulls the stack over the gap.
                        itemRowContent.ColumnDefinitions[0].Width = 0;
                        titleStack.WidthRequest += (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) + itemRowContent.ColumnSpacing;
                        titleStack.Margin = new Thickness(-itemRowContent.ColumnSpacing, 0, 0, 0);
                    }
                    else
                    {
                        // The width is recomputed from scratch instead of subtracting the earlier
                        // increase, so repeated visibility toggles cannot drift it.
                        itemRowContent.ColumnDefinitions[0].Width = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage);
                        titleStack.WidthRequest = width - itemRowContent.Padding.HorizontalThickness - itemRowContent.ColumnDefinitions[0].Width.Value - itemRowContent.ColumnDefinitions[2].Width.Value - itemRowContent.ColumnSpacing - itemRowContent.ColumnSpacing;
                        titleStack.Margin = 0;

                    }
                }
            };

            // OneWay means the picture updates if the item's Image value changes after binding.
            eventImageFF.SetBinding(CachedImageFF.CacheUrlSource, "Image", BindingMode.OneWay, imageSrcConverterBasicFoto);
            imageRounded.SetBinding(VisualElement.IsVisibleProperty, "HasImage", BindingMode.Default);

            imageRounded.VerticalOptions = LayoutOptions.Center;
            imageRounded.HorizontalOptions = LayoutOptions.Center;
            // The image and, further down, the chevron are taken out of the accessibility tree, so
            // screen readers announce only the labels.
            AutomationProperties.SetIsInAccessibleTree(imageRounded, false);

            itemRowContent.Add(imageRounded, 0, 0);

            var lblTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderBaseTemplate);
            lblTitle.LineBreakMode = Microsoft.Maui.LineBreakMode.TailTruncation;
            // Titles are limited to two lines and cut at the end, and the subtitle below to one
            // line.
            lblTitle.MaxLines = 2;
            lblTitle.SetBinding(Label.TextProperty, "Title");

            titleStack.Children.Add(lblTitle);

            var lblSubTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate);
            lblSubTitle.MaxLines = 1;
            lblSubTitle.LineBreakMode = Microsoft.Maui.LineBreakMode.TailTruncation;
            lblSubTitle.SetBinding(Label.TextProperty, "SubTitle");
            // SubTitleVisible can hide the subtitle, and the stack then shows only the title.
            lblSubTitle.SetBinding(VisualElement.IsVisibleProperty, "SubTitleVisible");

            titleStack.Children.Add(lblSubTitle);

            itemRowContent.Add(titleStack, 1, 0);

            faChevronRight.Text = FontAwesome.FAChevronRight;
            faChevronRight.VerticalOptions = LayoutOptions.Center;
            faChevronRight.HorizontalOptions = LayoutOptions.End;
            faChevronRight.VerticalTextAlignment = TextAlignment.Center;
            faChevronRight.HorizontalTextAlignment = TextAlignment.End;
            AutomationProperties.SetIsInAccessibleTree(faChevronRight, false);

            itemRowContent.Add(faChevronRight, 2, 0);

            dataTemplate.Add(itemRowContent, 0, 0);

            var line = LayoutSettings.getLayoutLineColorGrays();
            // With usePadding set, the separator is inset to match the content padding; otherwise
            // it spans the full row.
            if (usePadding)
            {
                line.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);
            }

            dataTemplate.Add(line, 0, 1);
            if (canTapped)
            {
                var tappedGestureClick = new TapGestureRecognizer();

                // The "." path binds the whole row item, so e.Parameter in the handler is the
                // item's data object.
                tappedGestureClick.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                tappedGestureClick.Tapped += (s, e) =>
                {
                    // The item is passed both as the group and as the item, and the index is
                    // always 0, not the row's real position.
                    var eventArgs = new ItemTappedEventArgs(e.Parameter, e.Parameter, 0);
                    OnTapped(s, eventArgs);
                };

                // The recognizer sits on the outer grid, so a tap on the separator also counts as
                // a tap on the row.
                dataTemplate.GestureRecognizers.Add(tappedGestureClick);
            }
            return dataTemplate;
        });

        return data;
    }

    public DataTemplate GemeindeListViewTemplate()
    {
        var data = new DataTemplate(() =>
        {
            // Stroke thickness 2 and padding 3 frame the row. The stroke color itself comes only
            // from the visual states below.
            SelveRo border = new SelveRo();
            border.StrokeThickness = 2;
            border.Radius = 5;
            border.Padding = new Thickness(3, 3, 3, 3);

            // This brush is never attached to a view. Its color serves only as the reference when
            // the handler checks whether the current stroke is the Selected one.
            var brush = new SolidColorBrush(ThemeColor.Instance.ColorPrimary);

            // CommonStates, Normal and Selected are the standard state names that MAUI selection
            // switches between. The Selected state sets a primary stroke, and the Normal state
            // sets a white stroke.
            VisualStateGroup commonStateGroup = new VisualStateGroup() { Name = "CommonStates" };
            VisualState vsnormal = new VisualState { Name = "Normal" };

            VisualState vsSelected = new VisualState { Name = "Selected" };
            vsSelected.Setters.Add(new Setter { Property = Border.StrokeProperty, Value = ThemeColor.Instance.ColorPrimary});
            vsSelected.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = ThemeColor.Instance.ColorWhite});
            vsnormal.Setters.Add(new Setter { Property = Border.StrokeProperty, Value = ThemeColor.Instance.ColorWhite });

            commonStateGroup.States.Add(vsnormal);
            commonStateGroup.States.Add(vsSelected);

            VisualStateManager.GetVisualStateGroups(border).Add(commonStateGroup);
            // The hint starts as an empty string and not null, because the handler below skips any
            // update while the hint is null.
            SemanticProperties.SetHint(border, "");

            border.PropertyChanged += (s, e) =>
            {
                // When the stroke is the primary color, the hint becomes txtAusgewaehlt; otherwise
                // it becomes empty. It is written only when the value differs, so repeated stroke
                // changes do not reset the same hint.
                if (e.PropertyName == Border.StrokeProperty.PropertyName && border.Stroke is SolidColorBrush)
                {
                    var selected = brush.Color == (border.Stroke as SolidColorBrush).Color;
                    var hint = SemanticProperties.GetHint(border);
                    if (hint != null && hint != (selected ? AppResourceTexts.txtAusgewaehlt : "")) SemanticProperties.SetHint(border, selected ? AppResourceTexts.txtAusgewaehlt : "");
                }
            };

            Grid dataTemplate = new Grid()
            { RowSpacing = 0, ColumnSpacing = 0, Padding = 0, ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } }, RowDefinitions = { new RowDefinition { Height = GridLength.Auto } } };

            var faChevronRight = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);

            // The bottom padding is 0 because the separator in row 1 closes the row inside the
            // border. The horizontal padding is cut below the standard content spacing.
            Grid itemRowContent = new Grid()
            {
                RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft)-2-5, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                                         LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)-2-5, 0),
                ColumnDefinitions = { new ColumnDefinition { Width = imageSrcConverterBasicFoto.PreferedWidth }, new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = (int)faChevronRight.FontSize * 1.1 } },
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
            };
            itemRowContent.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

            var eventImageFF = new CachedImageFF() { Aspect = Microsoft.Maui.Aspect.AspectFit, WidthRequest = imageSrcConverterBasicFoto.PreferedWidth, HeightRequest = imageSrcConverterBasicFoto.PreferedHeight };
            var imageRounded = new RoundRectangleCachedImage(eventImageFF, 8 * LayoutDimensions.Instance.reduzeFaktor);

            VerticalStackLayout titleStack = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing), VerticalOptions = LayoutOptions.Center };

            // No visibility handler exists in this template, so column 0 keeps the full image
            // width and this text width stays fixed even when HasImage hides the image.
            titleStack.WidthRequest = (LayoutDimensions.Instance.appContainerWidthFromOrientation - 10) - itemRowContent.Padding.HorizontalThickness - itemRowContent.ColumnDefinitions[0].Width.Value - itemRowContent.ColumnDefinitions[2].Width.Value - itemRowContent.ColumnSpacing - itemRowContent.ColumnSpacing;

            // OneTime reads FavImage once when the binding context is set, so later changes to
            // FavImage do not update the picture.
            eventImageFF.SetBinding(CachedImageFF.CacheUrlSource, "FavImage", BindingMode.OneTime, imageSrcConverterBasicFoto);
            imageRounded.SetBinding(VisualElement.IsVisibleProperty, "HasImage", BindingMode.Default);

            imageRounded.VerticalOptions = LayoutOptions.Center;
            imageRounded.HorizontalOptions = LayoutOptions.Center;
            AutomationProperties.SetIsInAccessibleTree(imageRounded, false);

            itemRowContent.Add(imageRounded, 0, 0);

            var lblTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderBaseTemplate);
            lblTitle.LineBreakMode = Microsoft.Maui.LineBreakMode.TailTruncation;
            lblTitle.MaxLines = 2;
            // The title shows the item's Name rather than a Title property.
            lblTitle.SetBinding(Label.TextProperty, "Name");

            titleStack.Children.Add(lblTitle);

            var lblSubTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate);
            lblSubTitle.MaxLines = 1;
            lblSubTitle.LineBreakMode = Microsoft.Maui.LineBreakMode.TailTruncation;
            lblSubTitle.SetBinding(Label.TextProperty, "SubTitle");
            lblSubTitle.SetBinding(VisualElement.IsVisibleProperty, "SubTitleVisible");

            titleStack.Children.Add(lblSubTitle);
            itemRowContent.Add(titleStack, 1, 0);

            faChevronRight.Text = FontAwesome.FAChevronRight;
            faChevronRight.VerticalOptions = LayoutOptions.Center;
            faChevronRight.HorizontalOptions = LayoutOptions.End;
            faChevronRight.VerticalTextAlignment = TextAlignment.Center;
            faChevronRight.HorizontalTextAlignment = TextAlignment.End;
            AutomationProperties.SetIsInAccessibleTree(faChevronRight, false);

            itemRowContent.Add(faChevronRight, 2, 0);

            // Unlike in SimpleTemplate, the separator sits in row 1 of the content grid and spans
            // all three columns, so it stays inside the border and its padding.
            var box = LayoutSettings.getLayoutLineColorGrays();

            itemRowContent.Add(box, 0, 1);
            Grid.SetColumnSpan(box, 3);


            dataTemplate.Add(itemRowContent, 0, 0);
            border.Content = dataTemplate;

            // The background is bound to the theme's ColorWhite. The Selected state's setter also
            // sets white, so selection shows up only through the stroke.
            border.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

            return border;
        });

        return data;
    }

   
}
