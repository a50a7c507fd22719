/*
 * Builds a list-row DataTemplate. Each cell it creates is a two-row outer grid: a three-column
 * content row on top (rounded image, a stack of bound text labels, a chevron glyph) and a gray
 * separator line below. The image and labels bind to the cell's item through the paths Image,
 * HasImage, Title, SubTitle, FormattedStatus and GemeindeName, plus their visibility flags. The
 * text stack's width is derived from the app container width and the fixed column sizes. It is
 * recomputed whenever the image's visibility changes. The three flags control separator insets,
 * tap forwarding to OnTapped and an accessibility hint.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using QuaroRix.BelraZo;

namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {
        public Microsoft.Maui.Controls.DataTemplate BasicTemplate(bool canTapped = false, bool usePadding = true, bool isLinkAccesibilty = false)
        {
            // The factory runs once per realized cell, so every control and the lambdas below
            // capture per-cell instances rather than shared state.
            return new DataTemplate(() =>
            {
                Grid outerGridTemplate = new Grid(){ RowSpacing=0,ColumnSpacing=0,Padding=0,

                    ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } },
                    RowDefinitions = { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } } };

                // The icon label is created before the content grid because its FontSize sizes
                // column 2. For example, a font size of 16.7 is truncated to 16, and 16 × 1.1
                // gives a width of 17.6.
                var iconLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);

                var itemRowContent = new Grid() {
                    RowSpacing = 0, 
                    Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
                    ColumnDefinitions = {
                        new ColumnDefinition { Width = (double)(int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) },//0 Image
                        new ColumnDefinition { Width = GridLength.Star },//1 Label stack
                        new ColumnDefinition { Width = (int)iconLabel.FontSize *1.1 },//2 Image Chevron Arrow
                    }, RowDefinitions = {
                        new RowDefinition { Height = GridLength.Auto },
                    },
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                };
                itemRowContent.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                {
                    CachedImageFF cachedImageControl = new(false, true);

                    RoundRectangleCachedImage roundImg = new RoundRectangleCachedImage(cachedImageControl);

                    VerticalStackLayout titleStack = new VerticalStackLayout { Spacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing), VerticalOptions = LayoutOptions.Center };
                    // This reads the container width once, when the cell is built. For example,
                    // with a width of 400, padding of 16 on each side, a 60 image column, a 17.6
                    // chevron column and 12 spacing, the result is 400 − 32 − 60 − 17.6 − 24 =
                    // 266.4.
                    titleStack.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor
                        - itemRowContent.Padding.HorizontalThickness
                        - itemRowContent.ColumnDefinitions[0].Width.Value - itemRowContent.ColumnDefinitions[2].Width.Value - (double)itemRowContent.ColumnSpacing - (double)itemRowContent.ColumnSpacing; //Spalten Abstände

                    // This listens only for IsVisible changes on the rounded image, which the
                    // HasImage binding drives.
                    roundImg.PropertyChanged += (s, e) => {
                        if (e.PropertyName == RoundRectangleCachedImage.IsVisibleProperty.PropertyName)
                        {
                            if (!roundImg.IsVisible)
                            {
                                // Collapsing column 0 still leaves the column gap between columns
                                // 0 and 1. The stack therefore gains the image width plus one
                                // spacing, and the negative left margin pulls it into that empty
                                // gap.
                                itemRowContent.ColumnDefinitions[0].Width = 0;
                                // This adds to the current WidthRequest instead of recomputing it.
                                // The result is only correct if it starts from the value set at
                                // creation or in the visible branch.
                                titleStack.WidthRequest += (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) + (double)itemRowContent.ColumnSpacing;
                                titleStack.Margin = new Thickness(-itemRowContent.ColumnSpacing, 0, 0, 0);
                            }
                            else
                            {
                                itemRowContent.ColumnDefinitions[0].Width = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage);
                                // This restores the column and rebuilds the width from scratch
                                // with the same formula as at creation, so it resets anything the
                                // hidden branch added.
                                titleStack.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor
                        - itemRowContent.Padding.HorizontalThickness
                        - itemRowContent.ColumnDefinitions[0].Width.Value - itemRowContent.ColumnDefinitions[2].Width.Value - (double)itemRowContent.ColumnSpacing - (double)itemRowContent.ColumnSpacing; //Spalten Abstände
                                titleStack.Margin = 0;
                            }
                        }
                    };

                    cachedImageControl .Aspect =  Aspect.AspectFit;
                    // The size comes from the same converter that turns the Image path into the
                    // cache source, so the requested size matches what the converter prepares.
                    cachedImageControl.WidthRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth;
                    cachedImageControl.HeightRequest = imageSrcConverterBasicFotoNoCenter.PreferedHeight;
                    cachedImageControl.SetBinding(CachedImageFF.CacheUrlSource, path: "Image", mode: BindingMode.OneWay, converter: imageSrcConverterBasicFotoNoCenter);
                    roundImg.SetBinding(RoundRectangleCachedImage.IsVisibleProperty, path: "HasImage");
                    roundImg.VerticalOptions = LayoutOptions.Center;
                    roundImg.HorizontalOptions = LayoutOptions.Center; 
                    // The image is removed from the accessibility tree, so screen readers skip it
                    // and read only the text stack.
                    AutomationProperties.SetIsInAccessibleTree(roundImg, false);
                    itemRowContent.Add(roundImg, 0, 0);

                    #region Title Stack
                    TextLabel titleLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderBaseTemplate, null, false);
                    titleLabel.LineBreakMode = LineBreakMode.TailTruncation;
                    // The title wraps to at most two lines, and any further text is cut off with a
                    // trailing ellipsis.
                    titleLabel.MaxLines = 2;
                    titleLabel.SetBinding(Label.TextProperty, path: "Title");
                    titleStack.Children.Add(titleLabel);

                    TextLabel subTitleLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate, null, false);
                    subTitleLabel.MaxLines = 1;
                    subTitleLabel.LineBreakMode = LineBreakMode.TailTruncation;
                    subTitleLabel.SetBinding(Label.TextProperty, path: "SubTitle");
                    subTitleLabel.SetBinding(Label.IsVisibleProperty, path: "SubTitleVisible");
                    titleStack.Children.Add(subTitleLabel);

                    TextLabel statusLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate, null, false);
                    statusLabel.MaxLines = 3;
                    statusLabel.VerticalTextAlignment = TextAlignment.Center;
                    statusLabel.VerticalOptions = LayoutOptions.Center;
                    statusLabel.LineBreakMode = LineBreakMode.TailTruncation;
                    // The status binds FormattedText rather than Text, so the bound value can
                    // carry styled spans. It shows up to three lines.
                    statusLabel.SetBinding(Label.FormattedTextProperty, path: "FormattedStatus");
                    statusLabel.SetBinding(Label.IsVisibleProperty, path: "FormattedStatusVisible");
                    titleStack.Children.Add(statusLabel);

                    TextLabel gemeindeLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItemItalic, null, false);
                    // This also binds FormattedText, and a separate flag controls its visibility
                    // so the row can collapse when the value is absent.
                    gemeindeLabel.SetBinding(Label.FormattedTextProperty, path: "GemeindeName");
                    gemeindeLabel.SetBinding(Label.IsVisibleProperty, path: "GemeindeNameVisible");
                    titleStack.Children.Add(gemeindeLabel);
                    #endregion
                    itemRowContent.Add(titleStack, 1, 0);
                }

                // The chevron is end-aligned both as a view and as text, so it sits flush right in
                // its narrow column.
                iconLabel.Text = FontAwesome.FAChevronRight;
                iconLabel.VerticalOptions = LayoutOptions.Center;
                iconLabel.HorizontalOptions = LayoutOptions.End;
                iconLabel.VerticalTextAlignment = TextAlignment.Center;
                iconLabel.HorizontalTextAlignment = TextAlignment.End;
                AutomationProperties.SetIsInAccessibleTree(iconLabel, false);
                itemRowContent.Add(iconLabel, 2, 0);

                outerGridTemplate.Add(itemRowContent, 0, 0);
                var boxLine = LayoutSettings.getLayoutLineColorGrays();

                // With usePadding, the separator gets the same left and right insets as the
                // content row; otherwise it spans the full cell width.
                if (usePadding)
                {
                    boxLine.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);
                }
                boxLine.HorizontalOptions = LayoutOptions.FillAndExpand;

                outerGridTemplate.Add(boxLine,0, 1);

                if (canTapped)
                {
                    var tapGestureRecognizer = new TapGestureRecognizer();
                    // Binding to "." makes the parameter the whole item of the cell, which arrives
                    // as e.Parameter in Tapped.
                    tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, path: ".");
                    tapGestureRecognizer.Tapped += (s, e) =>
                    {
                        // The item is passed as both group and item with index 0, so OnTapped
                        // receives 0 as the index wherever the row sits in the list.
                        Microsoft.Maui.Controls.ItemTappedEventArgs it = new ItemTappedEventArgs(e.Parameter, e.Parameter, 0);
                        OnTapped(s, it);
                    };

                    outerGridTemplate.GestureRecognizers.Add(tapGestureRecognizer);
                }

                if (isLinkAccesibilty)
                {
                    // The hint text comes from app resources and is attached to the whole outer
                    // grid, so assistive technologies announce it for the entire row.
                    SemanticProperties.SetHint(outerGridTemplate, Texts.AppResourceTexts.txtExternerLink);
                }

                return outerGridTemplate;
            });
        }
    }

}
