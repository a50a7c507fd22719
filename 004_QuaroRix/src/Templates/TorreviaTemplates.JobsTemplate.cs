/*
 * Builds the MAUI DataTemplate for one job entry in a list, as a single-column card with five
 * stacked rows: a header (letter badge, short title and date, more-actions icon), the company, the
 * title with preview text, job type and salary, and a divider line. Every view binds by property
 * name to the card's binding context using IPositionForOverview member names, and most views bind
 * IsVisible to the matching Has flag so an empty field hides its views. Tapping the ellipsis icon
 * hands the whole bound item to GetListBottomSheet. Sizes, spacings, fonts and label styles all
 * come from the LayoutSettings helpers and ThemeColor.
 */
using System;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using static QuaroRix.LayoutSettings;

namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {
        /// <summary>
        /// The DataTemplate runs the factory lambda each time it creates content, so every card
        /// gets its own views, bindings and event handlers, and nothing is shared between cards
        /// except the layout helpers and ThemeColor.Instance.
        /// </summary>
        public Microsoft.Maui.Controls.DataTemplate JobsTemplate()
        {
            return new Microsoft.Maui.Controls.DataTemplate(() =>
            {
                var grid = new Microsoft.Maui.Controls.Grid()
                {
                    RowSpacing = getLayoutHeight(LayoutHeight.FeedSpacing),
                    ColumnSpacing = 0
                };
                // The background is bound through ThemeColor rather than set once, so the card
                // follows later theme changes that ThemeColor raises.
                grid.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorWhite)));
                // Horizontal padding uses the content spacing widths; vertical padding uses
                // FeedSpacing, the same value as the row spacing.
                grid.Padding = new Microsoft.Maui.Thickness(getLayoutWidth(LayoutWidth.ContentSpacingLeft),
                                   getLayoutHeight(LayoutHeight.FeedSpacing),
                                   getLayoutWidth(LayoutWidth.ContentSpacingRight),
                                   getLayoutHeight(LayoutHeight.FeedSpacing));
                grid.ColumnDefinitions = new Microsoft.Maui.Controls.ColumnDefinitionCollection
                {
                    new Microsoft.Maui.Controls.ColumnDefinition { Width = Microsoft.Maui.GridLength.Star },
                };

                // The five Auto rows are, in order: 0 header, 1 company, 2 title and preview, 3
                // job type and salary, 4 divider line.
                grid.RowDefinitions = new Microsoft.Maui.Controls.RowDefinitionCollection{
                    new Microsoft.Maui.Controls.RowDefinition{ Height = Microsoft.Maui.GridLength.Auto },
                    new Microsoft.Maui.Controls.RowDefinition{ Height = Microsoft.Maui.GridLength.Auto },
                    new Microsoft.Maui.Controls.RowDefinition{ Height = Microsoft.Maui.GridLength.Auto },
                    new Microsoft.Maui.Controls.RowDefinition{ Height = Microsoft.Maui.GridLength.Auto },
                    new Microsoft.Maui.Controls.RowDefinition{ Height = Microsoft.Maui.GridLength.Auto }
                };

                var gridHeader = new Microsoft.Maui.Controls.Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                };

                // Columns are badge (Auto), text (Star) and more icon (Auto); the Star middle
                // column takes only the width that is left, so a long title truncates instead of
                // pushing the icon off the card.
                gridHeader.ColumnDefinitions = new Microsoft.Maui.Controls.ColumnDefinitionCollection
                {
                    new Microsoft.Maui.Controls.ColumnDefinition { Width = Microsoft.Maui.GridLength.Auto },
                    new Microsoft.Maui.Controls.ColumnDefinition { Width = Microsoft.Maui.GridLength.Star },
                    new Microsoft.Maui.Controls.ColumnDefinition { Width = Microsoft.Maui.GridLength.Auto }
                };

                gridHeader.RowDefinitions = new Microsoft.Maui.Controls.RowDefinitionCollection{
                    new Microsoft.Maui.Controls.RowDefinition { Height = Microsoft.Maui.GridLength.Auto },
                };

                {
                    var lblLetter = getLayoutLabel(LabelLayout.LabelFeedKategorie);
                    lblLetter.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;
                    lblLetter.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
                    lblLetter.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, nameof(IPositionForOverview.PLetter));

                    // SelveRo wraps lblLetter in a square of PreferedWidth + 1 on both sides, with
                    // a corner radius of 4 scaled by reduzeFaktor (a factor of 0.5 gives a radius
                    // of 2). The right margin, taken from a height setting, separates the badge
                    // from the text column.
                    var roundRect = new SelveRo
                    {
                        Margin = new Microsoft.Maui.Thickness(0, 0, getLayoutHeight(LayoutHeight.FeedSpacing), 0),
                        Radius = (Microsoft.Maui.CornerRadius)(4 * LayoutDimensions.Instance.reduzeFaktor),
                        WidthRequest = (imageSrcConverterFeedLogo.PreferedWidth + 1),
                        HeightRequest = (imageSrcConverterFeedLogo.PreferedWidth + 1),
                        Content = lblLetter,
                    };
                    roundRect.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorGrays200)));
                    roundRect.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, nameof(IPositionForOverview.HasPLetter));

                    gridHeader.Add(roundRect, 0, 0);
                }

                {
                    var vStackLayoutHeader = new Microsoft.Maui.Controls.VerticalStackLayout
                    {
                        VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center
                    };

                    var lblJobTitle = getLayoutLabel(LabelLayout.LabelListNewsGs);
                    lblJobTitle.LineBreakMode = Microsoft.Maui.LineBreakMode.TailTruncation;
                    lblJobTitle.MaxLines = 1;

                    // OneTime bindings read P and HasP only once, when the binding context is set,
                    // so later change notifications from the item do not update this label. The
                    // date bindings below use the default mode and can follow changes.
                    lblJobTitle.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, nameof(IPositionForOverview.P), Microsoft.Maui.Controls.BindingMode.OneTime);
                    lblJobTitle.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, nameof(IPositionForOverview.HasP), Microsoft.Maui.Controls.BindingMode.OneTime);
                    vStackLayoutHeader.Children.Add(lblJobTitle);

                    var vorschaubildGrid = new Microsoft.Maui.Controls.Grid
                    {
                        RowSpacing = 0,
                        ColumnSpacing = getLayoutHeight(LayoutHeight.Spacing4),
                        ColumnDefinitions = new Microsoft.Maui.Controls.ColumnDefinitionCollection { new Microsoft.Maui.Controls.ColumnDefinition { Width = Microsoft.Maui.GridLength.Auto }, new Microsoft.Maui.Controls.ColumnDefinition { Width = Microsoft.Maui.GridLength.Auto } },
                        RowDefinitions = new Microsoft.Maui.Controls.RowDefinitionCollection { new Microsoft.Maui.Controls.RowDefinition { Height = Microsoft.Maui.GridLength.Auto } },
                        VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center
                    };

                    var lblDate = getLayoutLabel(LabelLayout.LabelListNewsDate);
                    lblDate.MaxLines = 1;
                    lblDate.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                    lblDate.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;
                    lblDate.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, nameof(IPositionForOverview.FormattedDate));
                    vorschaubildGrid.Add(lblDate, 0, 0);

                    var lblGlobe = getFontAwesomeIconsLabel(IconTextLabelLayout.FeedGlobe);
                    lblGlobe.Text = FontAwesome.FAGlobeEurope;
                    // The icon font is 80% of the date label's font as getLayoutLabel set it, so a
                    // 15-point date gives a 12-point globe. lblDate must therefore be configured
                    // before this line.
                    lblGlobe.FontSize = lblDate.FontSize * (0.8);
                    lblGlobe.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                    lblGlobe.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;
                    vorschaubildGrid.Add(lblGlobe, 1, 0);

                    vorschaubildGrid.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, nameof(IPositionForOverview.HasFormattedDate));

                    vStackLayoutHeader.Children.Add(vorschaubildGrid);

                    gridHeader.Add(vStackLayoutHeader, 1, 0);
                }
                { // MoreIcon
                    var lblMore = getFontAwesomeIconsLabel(IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
                    lblMore.Text = FontAwesome.FAEllipsisV;
                    lblMore.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;
                    lblMore.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
                    lblMore.Padding = new Microsoft.Maui.Thickness(getLayoutHeight(LayoutHeight.FeedSpacing), 0, getLayoutHeight(LayoutHeight.FeedSpacing), 0);

                    // The accessibility description joins the two resource strings directly, with
                    // no separator added here.
                    Microsoft.Maui.Controls.SemanticProperties.SetDescription(lblMore, AppResourceTexts.lblMehr + AppResourceTexts.lblSchaltfläche);

                    gridHeader.Add(lblMore, 2, 0);
                    var tapGestureRecognizer = new Microsoft.Maui.Controls.TapGestureRecognizer();
                    // The path "." binds CommandParameter to the binding context itself, so
                    // e.Parameter in the handler is the list item. The direct cast throws if the
                    // item is not an itemBase.
                    tapGestureRecognizer.SetBinding(Microsoft.Maui.Controls.TapGestureRecognizer.CommandParameterProperty, ".", Microsoft.Maui.Controls.BindingMode.OneTime);
                    tapGestureRecognizer.Tapped += (s, e) =>
                    {
                        GetListBottomSheet((QuaroRix.Sql.itemBase)e.Parameter);
                    };
                    lblMore.GestureRecognizers.Add(tapGestureRecognizer);
                }

                grid.Add(gridHeader, 0, 0);

                {
                    // HorizontalOptions Start keeps the company row at the width of its content
                    // instead of stretching it across the card.
                    var gridLocation = new Microsoft.Maui.Controls.Grid
                    {
                        ColumnSpacing = getLayoutHeight(LayoutHeight.FeedSpacing8),
                        RowSpacing = 0,
                        ColumnDefinitions = new Microsoft.Maui.Controls.ColumnDefinitionCollection{
                            new Microsoft.Maui.Controls.ColumnDefinition{ Width = Microsoft.Maui.GridLength.Auto },
                            new Microsoft.Maui.Controls.ColumnDefinition{ Width = Microsoft.Maui.GridLength.Star },
                        },
                        RowDefinitions = new Microsoft.Maui.Controls.RowDefinitionCollection { new Microsoft.Maui.Controls.RowDefinition { Height = Microsoft.Maui.GridLength.Auto } },
                        HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Start
                    };

                    var lblLocation = getLayoutLabel(LabelLayout.LabelListLocation);

                    var lblCompany = getFontAwesomeIconsLabel(IconTextLabelLayout.FeedGlobe);
                    lblCompany.Text = FontAwesome.FABuilding;
                    lblCompany.FontSize = lblLocation.FontSize * (0.8);
                    lblCompany.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                    lblCompany.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;

                    // The icon and the company name both depend on HasFirma, so they appear or
                    // disappear together.
                    lblCompany.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, nameof(IPositionForOverview.HasFirma));
                    gridLocation.Add(lblCompany, 0, 0);

                    lblLocation.MaxLines = 2;
                    lblLocation.LineBreakMode = Microsoft.Maui.LineBreakMode.TailTruncation;
                    lblLocation.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                    lblLocation.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;

                    lblLocation.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, nameof(IPositionForOverview.FirmenName));
                    lblLocation.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, nameof(IPositionForOverview.HasFirma));
                    gridLocation.Add(lblLocation, 1, 0);

                    grid.Add(gridLocation, 0, 1);

                }

                /// Vorschautext
                {
                    // The main title allows two lines before tail truncation, and is bound OneTime
                    // like the header title.
                    var lblJobTitle = getLayoutLabel(LabelLayout.LabelListItemNews);
                    lblJobTitle.LineBreakMode = Microsoft.Maui.LineBreakMode.TailTruncation;
                    lblJobTitle.MaxLines = 2;
                    lblJobTitle.LineHeight = 1.24;

                    lblJobTitle.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, nameof(IPositionForOverview.Title), Microsoft.Maui.Controls.BindingMode.OneTime);
                    // SemanticHeader Level3 lets screen readers treat the title as a heading when
                    // navigating the list.
                    lblJobTitle.SemanticHeader = Microsoft.Maui.SemanticHeadingLevel.Level3;

                    // FeedSpacing separates the title from the preview text; the preview is hidden
                    // when HasVorschauText is false.
                    var vStackLayout = new Microsoft.Maui.Controls.VerticalStackLayout { Spacing = getLayoutHeight(LayoutHeight.FeedSpacing) };
                    vStackLayout.Children.Add(lblJobTitle);

                    var lblVote = getLayoutLabel(LabelLayout.LabelListSubItem);
                    lblVote.MaxLines = 2;
                    lblVote.LineHeight = 1.3;
                    lblVote.LineBreakMode = Microsoft.Maui.LineBreakMode.TailTruncation;
                    // The preview shows VorschauTextDecoded rather than raw text, limited to two
                    // lines at line height 1.3.
                    lblVote.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, nameof(IPositionForOverview.VorschauTextDecoded), Microsoft.Maui.Controls.BindingMode.OneTime);
                    lblVote.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, nameof(IPositionForOverview.HasVorschauText), Microsoft.Maui.Controls.BindingMode.OneTime);

                    vStackLayout.Children.Add(lblVote);

                    grid.Add(vStackLayout, 0, 2);
                }

                { // Salary and Type
                    // The columns hold, in order, the clock icon, the job type, the salary icon
                    // and the salary text.
                    var gridSalaryAndType = new Microsoft.Maui.Controls.Grid
                    {
                        ColumnSpacing = getLayoutHeight(LayoutHeight.FeedSpacing8),
                        RowSpacing = 0,
                        ColumnDefinitions = new Microsoft.Maui.Controls.ColumnDefinitionCollection{
                            new Microsoft.Maui.Controls.ColumnDefinition{ Width = Microsoft.Maui.GridLength.Auto },
                            new Microsoft.Maui.Controls.ColumnDefinition{ Width = Microsoft.Maui.GridLength.Auto },
                            new Microsoft.Maui.Controls.ColumnDefinition{ Width = Microsoft.Maui.GridLength.Auto },
                            new Microsoft.Maui.Controls.ColumnDefinition{ Width = Microsoft.Maui.GridLength.Star },
                        },
                        RowDefinitions = new Microsoft.Maui.Controls.RowDefinitionCollection { new Microsoft.Maui.Controls.RowDefinition { Height = Microsoft.Maui.GridLength.Auto } },
                        HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Start
                    };

                    // The salary label and icon are created before lblTyp because lblTyp's
                    // PropertyChanged handler below refers to both of them.
                    var lblSalary = getLayoutLabel(LabelLayout.LabelListLocation);
                    lblSalary.TranslationX = 0;
                    var imgSalary = getFontAwesomeIconsLabel(IconTextLabelLayout.FeedGlobe);
                    imgSalary.TranslationX = 0;

                    var lblTyp = getLayoutLabel(LabelLayout.LabelListLocation);
                    // When the job type is hidden, columns 0 and 1 have no visible content but the
                    // two column spacings before column 2 remain. Shifting the salary views left
                    // by 2 × FeedSpacing8 (FeedSpacing8 = 8 gives -16) closes that gap.
                    // TranslationX moves only the drawn position and does not change layout.
                    lblTyp.PropertyChanged += (s, e) =>
                    {
                        if (e.PropertyName == Microsoft.Maui.Controls.VisualElement.IsVisibleProperty.PropertyName)
                        {
                            if (lblTyp.IsVisible)
                            {
                                imgSalary.TranslationX = lblSalary.TranslationX = 0;
                            }
                            else
                            {
                                // The offset is set to the same value on the icon and the label,
                                // so they keep their spacing from each other.
                                imgSalary.TranslationX = lblSalary.TranslationX = -(2 * getLayoutHeight(LayoutHeight.FeedSpacing8));
                            }
                        }
                    }; 

                    var lblTypIcon = getFontAwesomeIconsLabel(IconTextLabelLayout.FeedGlobe);
                    lblTypIcon.Text = FontAwesome.FAClock;
                    // The clock icon is sized from the job type label's font, 80% of it, in the
                    // same way as the other row icons.
                    lblTypIcon.FontSize = lblTyp.FontSize * (0.8);
                    lblTypIcon.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                    lblTypIcon.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;

                    lblTypIcon.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, nameof(IPositionForOverview.HasJobArt));
                    gridSalaryAndType.Add(lblTypIcon, 0, 0);


                    lblTyp.MaxLines = 1;

                    // Right padding on the job type label adds FeedSpacing8 of space before the
                    // salary icon, on top of the column spacing.
                    lblTyp.Padding = new Microsoft.Maui.Thickness(0, 0, getLayoutHeight(LayoutHeight.FeedSpacing8), 0);
                    lblTyp.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                    lblTyp.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;

                    lblTyp.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, nameof(IPositionForOverview.JobArt));
                    lblTyp.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, nameof(IPositionForOverview.HasJobArt));
                    gridSalaryAndType.Add(lblTyp, 1, 0);

                    imgSalary.Text = FontAwesome.FASackDollar;
                    imgSalary.FontSize = lblSalary.FontSize * (0.8);
                    imgSalary.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                    imgSalary.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;

                    // The salary icon and salary text are both shown only when HasSalary is true.
                    imgSalary.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, nameof(IPositionForOverview.HasSalary));
                    gridSalaryAndType.Add(imgSalary, 2, 0);



                    lblSalary.MaxLines = 2;
                    lblSalary.LineBreakMode = Microsoft.Maui.LineBreakMode.TailTruncation;
                    lblSalary.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                    lblSalary.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;

                    // These bindings use the default mode, so salary text and visibility can
                    // update after the card is created.
                    lblSalary.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, nameof(IPositionForOverview.Salary));
                    lblSalary.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, nameof(IPositionForOverview.HasSalary));

                    gridSalaryAndType.Add(lblSalary, 3, 0);

                    grid.Add(gridSalaryAndType, 0, 3);
                }

                {
                    // The divider comes from getLayoutLineColorGrays; its top margin adds
                    // FeedSpacing above it, on top of the row spacing.
                    var lineBreak = getLayoutLineColorGrays();
                    lineBreak.Margin = new Microsoft.Maui.Thickness(0, getLayoutHeight(LayoutHeight.FeedSpacing), 0, 0);
                    grid.Add(lineBreak, 0, 4);
                }

                // The returned grid is the root of the card, and every child inherits its binding
                // context from it.
                return grid;
            });
        }
    }
}
