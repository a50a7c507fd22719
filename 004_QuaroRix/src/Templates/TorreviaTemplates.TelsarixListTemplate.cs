/*
 * Builds a MAUI DataTemplate for list rows. Each row is a two-row grid: a content grid with a
 * rounded image, a stack of bound text labels and a narrow third column, and a gray divider line
 * below it. The labels bind to Title, SubTitle, FormattedStatus and GemeindeName along with their
 * visibility flags, and the image binds through imageSrcConverterBasicFoto. With autoSize set, a
 * visibility handler collapses or restores the image column and resizes the text stack to match.
 * Tapping a row whose item is exactly a telsarixPermissionItem scans its SubTitle for a web link
 * first, then an e-mail address, and raises OnTapped with the matching action.
 */
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Newtonsoft.Json;
using System.Runtime;
using System.Text.RegularExpressions;

namespace QuaroRix.Templates
{
    /// <summary>
    /// Layout Templates für BelraZo
    /// </summary>
    public partial class TorreviaTemplates
    {
        #region Templates
        /// <summary>
        /// Returns a template whose factory builds a fresh control tree for each realized item.
        /// autoSize only decides whether the image-visibility handler gets attached.
        /// </summary>
        public DataTemplate TelsarixListTemplate(bool autoSize = false)
		{
			// The factory lambda runs once per created cell, so every cell gets its own controls
			// and its own closure over them.
			DataTemplate dt = new DataTemplate(() =>
			{

				// The outer grid has one star column. Row 0 holds the content and row 1 holds the
				// divider line.
				Grid itemBaseRow = new Grid
				{
					RowSpacing = 0,
					ColumnSpacing = 0,
					Padding = 0,
					ColumnDefinitions =
						{
							new ColumnDefinition { Width = GridLength.Star },							
						},
					RowDefinitions =
						{
							new RowDefinition { Height = GridLength.Auto },
							new RowDefinition { Height = GridLength.Auto }
						}

				};

                // Only this label's FontSize is used, to size the third column. The int cast
                // applies before the multiplication, so FontSize 17.6 gives 17 * 1.1 = 18.7.
                FontAwesomeIconTextLabel l = (FontAwesomeIconTextLabel)LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);

                // The columns are the fixed image width, the star column for text, and the
                // icon-derived width. Padding comes from the shared content and feed spacing
                // settings.
                Grid itemRowContent = new Grid
                {
                    RowSpacing = 0,
                    Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = (int)l.FontSize * 1.1 }
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto }						
                    }
                };
                // The grid has three columns and therefore two gaps, which is why the title stack
                // width subtracts ColumnSpacing twice.
                itemRowContent.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);

                // The background is bound to the theme's ColorWhite instead of set once, so it
                // follows theme changes.
                itemRowContent.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

                CachedImageFF imgTelsarix = new CachedImageFF(false, true, null, null);
                // The image is wrapped in a rounded rectangle whose corner radius of 8 is scaled
                // by reduzeFaktor.
                RoundRectangleCachedImage roundImg = new RoundRectangleCachedImage(imgTelsarix, new CornerRadius(8 * LayoutDimensions.Instance.reduzeFaktor), false, null, 0, false, null);

                TextLabel lblTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderBaseTemplate);

                // Both start out null. The autoSize handler checks gTitle before it reads imgInfo
                // or changes lblTitle's maximum width.
                Grid gTitle = null;
                FontAwesomeIconTextLabel imgInfo = null;


                // The stack gets an explicit width: container width minus horizontal padding, the
                // image column, the third column and two spacings. For example, 390 - 32 - 64 -
                // 18.7 - 24 = 251.3.
                VerticalStackLayout titleStack = new VerticalStackLayout
                {
                    Spacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing),
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - itemRowContent.Padding.HorizontalThickness - itemRowContent.ColumnDefinitions[0].Width.Value - itemRowContent.ColumnDefinitions[2].Width.Value - itemRowContent.ColumnSpacing - itemRowContent.ColumnSpacing
                };
     
                if (autoSize)
                {
                    roundImg.PropertyChanged += (s, e) =>
                    {
                        // Only IsVisible changes matter, because HasImage drives the image
                        // column's layout.
                        if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName)
                        {
                            if (!roundImg.IsVisible)
                            {
                                // The image column collapses to 0, and its width plus one spacing
                                // goes to the stack (251.3 + 64 + 12 = 327.3 in the example
                                // above).
                                itemRowContent.ColumnDefinitions[0].Width = 0;
                                titleStack.WidthRequest = titleStack.WidthRequest + (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) + itemRowContent.ColumnSpacing ;
                                if (gTitle != null)
                                {
                                    lblTitle.MaximumWidthRequest = titleStack.WidthRequest - (imgInfo.FontSize*1.1) - gTitle.ColumnSpacing ;
                                }
                                // The negative left margin pulls the stack over the spacing gap
                                // that remains before the star column.
                                titleStack.Margin = new Thickness(-itemRowContent.ColumnSpacing, 0, 0, 0);
                            }
                            else
                            {
                                itemRowContent.ColumnDefinitions[0].Width = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage);
                                // The width is recomputed from scratch instead of reversing the
                                // earlier addition, so repeated toggles can't build up drift.
                                titleStack.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - itemRowContent.Padding.HorizontalThickness - itemRowContent.ColumnDefinitions[0].Width.Value - itemRowContent.ColumnDefinitions[2].Width.Value - itemRowContent.ColumnSpacing - itemRowContent.ColumnSpacing;
                                if (gTitle != null)
                                {
                                    lblTitle.MaximumWidthRequest = titleStack.WidthRequest - (imgInfo.FontSize * 1.1) - gTitle.ColumnSpacing;
                                }
                                titleStack.Margin = 0;
                            }                      
                        }
                    };
                }

                imgTelsarix.Aspect = Aspect.AspectFit;
                // The image size follows the converter's preferred dimensions, and AspectFit keeps
                // the whole picture inside that box.
                imgTelsarix.WidthRequest = imageSrcConverterBasicFoto.PreferedWidth;
                imgTelsarix.HeightRequest = imageSrcConverterBasicFoto.PreferedHeight;

                // The item's Image value passes through the converter before it reaches the cached
                // image source, one way only.
                imgTelsarix.SetBinding(CachedImageFF.CacheUrlSource, nameof(itemBase.Image), BindingMode.OneWay, imageSrcConverterBasicFoto);
                // This binding is what fires the autoSize handler whenever an item with or without
                // an image is bound.
                roundImg.SetBinding(VisualElement.IsVisibleProperty, "HasImage");
                roundImg.VerticalOptions = LayoutOptions.Center;
                roundImg.HorizontalOptions = LayoutOptions.Center;
                // The image is kept out of the accessibility tree, so screen readers skip it.
                AutomationProperties.SetIsInAccessibleTree(roundImg, false);
                itemRowContent.Children.Add(roundImg);

                lblTitle.LineBreakMode = LineBreakMode.WordWrap;
                lblTitle.SetBinding(Label.TextProperty, nameof(itemBase.Title));
                titleStack.Children.Add(lblTitle);

                TextLabel lblSubTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate);
                lblSubTitle.LineBreakMode = LineBreakMode.WordWrap;
                lblSubTitle.SetBinding(Label.TextProperty, nameof(itemBase.SubTitle));
                // The subtitle is hidden whenever SubTitleVisible is false, even if SubTitle has
                // text.
                lblSubTitle.SetBinding(VisualElement.IsVisibleProperty, nameof(itemBase.SubTitleVisible));
                titleStack.Children.Add(lblSubTitle);

                TextLabel lblStatus = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate);
                // Status is formatted text, cut to at most three lines with a tail ellipsis.
                lblStatus.MaxLines = 3;
                lblStatus.VerticalTextAlignment = TextAlignment.Center;
                lblStatus.VerticalOptions = LayoutOptions.Center;
                lblStatus.LineBreakMode = LineBreakMode.TailTruncation;
                lblStatus.SetBinding(Label.FormattedTextProperty, nameof(itemBase.FormattedStatus));
                lblStatus.SetBinding(VisualElement.IsVisibleProperty, nameof(itemBase.FormattedStatusVisible));
                titleStack.Children.Add(lblStatus);

                TextLabel lblGemeindeName = (TextLabel)LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItemItalic);
                // GemeindeName is bound as FormattedText, so the bound value must be formatted
                // text and not a plain string.
                lblGemeindeName.SetBinding(Label.FormattedTextProperty, nameof(itemBase.GemeindeName));
                lblGemeindeName.SetBinding(VisualElement.IsVisibleProperty, nameof(itemBase.GemeindeNameVisible));
                titleStack.Children.Add(lblGemeindeName);

                // The text stack goes into the star column in row 0; the third column is left
                // empty.
                itemRowContent.Add(titleStack, 1, 0);

				// add rows
				itemBaseRow.Add(itemRowContent, 0, 0);
                // A gray divider fills row 1 beneath every item.
                itemBaseRow.Add(LayoutSettings.getLayoutLineColorGrays(), 0, 1);

                TapGestureRecognizer ufi = new TapGestureRecognizer();

                // Binding the parameter to "." passes the row's own binding context, the item, to
                // the Tapped handler.
                ufi.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                ufi.Tapped += (s, e) =>
                {
                    if (e.Parameter != null)
                    {
                        // An exact type check, so subclasses of telsarixPermissionItem are ignored.
                        if (e.Parameter.GetType() == typeof(telsarixPermissionItem))
                        {
                            // SubTitle is the only source scanned for links; if it is null or
                            // empty, the tap raises nothing.
                            if (!string.IsNullOrEmpty(((itemBase)e.Parameter).SubTitle))
                            {

                                var pattern = @"\b(?:https?://|www\.)[^ \f\n\r\t\v\]]+\b";
                                var regex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                                string input = ((itemBase)e.Parameter).SubTitle;

                                // Find all matches in the text
                                var matches = regex.Matches(input);

                                // Only the first web match is used, and web links take priority
                                // over mail addresses.
                                if (matches != null && matches.Count > 0)
                                {
                                    // The Count check above guarantees that FirstOrDefault returns
                                    // a match here and not null.
                                    string webLink = matches.FirstOrDefault().Value.ToString();
                                    OnTapped(this, new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = webLink });
                                }
                                else
                                {

                                    // Mail is the fallback. The domain must end in a dot followed
                                    // by 2 to 4 letters before a word boundary.
                                    Regex pattern2 = new Regex(@"\b[a-zA-Z0-9._%-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4}\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);

                                    var matches2 = pattern2.Matches(input);
                                    if (matches2 != null && matches2.Count > 0)
                                    {
                                        string mailAdress = matches2.FirstOrDefault().Value.ToString();
                                        // Unlike the Web action, which carries a plain string, the
                                        // Mail action carries a ContactData with only EMail set.
                                        OnTapped(this, new ActionLoadEventArgs() { TypeOfAction = ActionType.Mail, ActionValue = new ContactData() {EMail = mailAdress } });
                                    }
                                }
                            }
                        }
                    }
                };
                // The recognizer sits on the outer grid, so taps anywhere in the row, including
                // the divider, trigger it.
                itemBaseRow.GestureRecognizers.Add(ufi);
          

                // The outer grid becomes the cell's content; the binding context set on it reaches
                // all child bindings.
                return itemBaseRow;
			});
			return dt;
		} 
        #endregion
    }
}
