/*
 * Builds a list-row DataTemplate whose cells bind to an item's icon, title, subtitle, status and
 * link. Each row is an outer two-row grid: a three-column content grid on top and a separator line
 * below. The content grid holds a bound Font Awesome icon tile, a stack of title, subtitle and a
 * converter-built status view, and a vertical ellipsis. Tapping the ellipsis builds a bottom sheet
 * with open, edit and remove entries. Every user action, including clicks raised by the status
 * converter, is forwarded through OnTapped as an event-args object.
 */
using QuaroRix.Converters;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using HtmlAgilityPack;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System;
using System.Collections.Concurrent;
using System.IO;
using static QuaroRix.LayoutSettings;

namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {
		public DataTemplate JalravoStartTemplate()
        {
            // DataTemplate
            return new DataTemplate(() =>
            {
                // Outer grid with one star column; row 0 takes the content grid and row 1 the
                // separator, and both rows size to their content.
                var dataTempCont = new Grid()
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    Padding = 0,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };

				// The ellipsis label is created first because its enlarged font size sets the
				// width of the third column. For example, a base size of 16 becomes 24 after the
				// 1.5 factor.
				FontAwesomeIconTextLabel hintAdornerIndication = getFontAwesomeIconsLabel(IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);
				hintAdornerIndication.FontSize = hintAdornerIndication.FontSize * 1.5;
				// The third column is the font size times 1.1 plus twice the right spacing,
				// truncated to int. With font 24 and spacing 10 that is 26.4 + 20 = 46.4, giving
				// 46. Padding is set on the left, top and bottom only.
				var dataTemplateContainer = new Grid
				{
					RowSpacing = 0,
					Padding = new Thickness(getLayoutWidth(LayoutWidth.ContentSpacingLeft), getLayoutHeight(LayoutHeight.FeedSpacing16), 0, getLayoutHeight(LayoutHeight.FeedSpacing16)),
					ColumnDefinitions = {
						new ColumnDefinition { Width = new GridLength((int)getLayoutWidth(LayoutWidth.ListImage)) },
						new ColumnDefinition { Width = GridLength.Star },
						new ColumnDefinition { Width = new GridLength((int)(hintAdornerIndication.FontSize * 1.1 + (2 * getLayoutWidth(LayoutWidth.ContentSpacingRight)))) }
					},
					RowDefinitions = {
						new RowDefinition { Height = GridLength.Auto }
					},
					ColumnSpacing = getLayoutHeight(LayoutHeight.FeedSpacing12)
				};
				dataTemplateContainer.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

				var pictureBorder = new SelveRo();
				var roundPicture = new RoundRectangleCachedImage(new CachedImageFF());
				var labelTitle = getLayoutLabel(LabelLayout.LabelHeaderBaseTemplate);
				VerticalStackLayout labelStack = new VerticalStackLayout { Spacing = getLayoutWidth(LayoutWidth.Spacing), VerticalOptions = LayoutOptions.Center };
				// Width left for the middle column: the current container width minus the
				// horizontal padding, the fixed image and ellipsis columns, and the two gaps
				// between three columns. Giving it to the stack as WidthRequest gives the
				// word-wrapped labels a definite width to wrap against.
				double contentDim = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - dataTemplateContainer.Padding.HorizontalThickness - dataTemplateContainer.ColumnDefinitions[0].Width.Value - dataTemplateContainer.ColumnDefinitions[2].Width.Value - dataTemplateContainer.ColumnSpacing - dataTemplateContainer.ColumnSpacing;
				labelStack.WidthRequest = contentDim;
				FontAwesomeIconTextLabel jalravoImg = null;

				// Square tile whose side is the converter's PreferedWidth, matching the icon label
				// and the border below.
				var pictureBorderGrid = new AbsoluteLayout { WidthRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth, HeightRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth };

				jalravoImg = getFontAwesomeIconsLabel(IconTextLabelLayout.IconTextLabelFontAwesomeSolidListIcon);
				jalravoImg.WidthRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth;
				jalravoImg.HeightRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth;
				jalravoImg.VerticalOptions = LayoutOptions.Center;
				jalravoImg.HorizontalOptions = LayoutOptions.Center;
				jalravoImg.HorizontalTextAlignment = TextAlignment.Center;
				jalravoImg.VerticalTextAlignment = TextAlignment.Center;
				// The glyph size is 40 percent of the tile width, truncated. A width of 60 gives a
				// font size of 24.
				jalravoImg.FontSize = (int)(imageSrcConverterBasicFotoNoCenter.PreferedWidth * 0.4);
				jalravoImg.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
				// With PositionProportional, the .5/.5 position centers the label, and -1 width
				// and height let it take its own measured size.
				AbsoluteLayout.SetLayoutBounds(jalravoImg, new Rect(.5, .5, -1, -1));
				AbsoluteLayout.SetLayoutFlags(jalravoImg, AbsoluteLayoutFlags.PositionProportional);
				jalravoImg.SetBinding(Label.TextProperty, new Binding("FontChar", BindingMode.OneWay));
				// The label and its border both hide when HasFontAwesomeIcon is false. Column 0
				// keeps its fixed width, so the text column does not shift.
				jalravoImg.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasFontAwesomeIcon", BindingMode.OneWay));
				jalravoImg.SetBinding(VisualElement.BackgroundColorProperty, new Binding("FontBackgroundColor", BindingMode.OneWay));
				pictureBorderGrid.Children.Add(jalravoImg);

				// The corner radius is 8 scaled by the shared reduce factor, so it shrinks along
				// with the other layout dimensions.
				pictureBorder.Radius = new CornerRadius(8 * LayoutDimensions.Instance.reduzeFaktor);
				pictureBorder.Padding = getLayoutHeight(LayoutHeight.FeedSpacing8);
				pictureBorder.Content = pictureBorderGrid;
				pictureBorder.WidthRequest = pictureBorder.HeightRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth;
				pictureBorder.VerticalOptions = pictureBorder.HorizontalOptions = LayoutOptions.FillAndExpand;
				pictureBorder.SetBinding(VisualElement.IsVisibleProperty, "HasFontAwesomeIcon");

				dataTemplateContainer.Add(pictureBorder, 0);
				labelTitle.LineBreakMode = LineBreakMode.WordWrap;
				labelTitle.SetBinding(Label.TextProperty, "Title");

				labelStack.Children.Add(labelTitle);

				var labelSubTitle = getLayoutLabel(LabelLayout.LabelSubTitleBaseTemplate);
				labelSubTitle.LineBreakMode = LineBreakMode.WordWrap;
				labelSubTitle.SetBinding(Label.TextProperty, "SubTitle");
				labelSubTitle.SetBinding(VisualElement.IsVisibleProperty, "SubTitleVisible");
				labelStack.Children.Add(labelSubTitle);

				var statusConverter = new JalravoStatusConverter();
				var labelStatusCont = new ContentView();
				labelStatusCont.HorizontalOptions = LayoutOptions.Start;

				// Each row builds its own converter, so this subscription is per row. The
				// converter's sender and args pass to OnTapped unchanged.
				statusConverter.Clicked += (s, e) => OnTapped(s, e);

				// Binding "." hands the whole row context to JalravoStatusConverter, whose result
				// becomes the ContentView's content. The status view is rebuilt whenever the
				// context changes.
				labelStatusCont.SetBinding(ContentView.ContentProperty, new Binding(".", BindingMode.OneWay, statusConverter));
				labelStack.Children.Add(labelStatusCont);
				dataTemplateContainer.Add(labelStack, 1);

				hintAdornerIndication.Text = FontAwesome.FAEllipsisV;
				hintAdornerIndication.Padding = new Thickness(getLayoutWidth(LayoutWidth.ContentSpacingRight), 0);

				hintAdornerIndication.VerticalTextAlignment = TextAlignment.Center;
				hintAdornerIndication.HorizontalTextAlignment = TextAlignment.Center;
				// The two resource texts are joined with no separator to form the screen-reader
				// description.
				SemanticProperties.SetDescription(hintAdornerIndication, AppResourceTexts.lblMehr + AppResourceTexts.lblSchaltfläche);

				var hintTapG = new TapGestureRecognizer();
				// The command parameter is bound to the row context, so the Tapped handler
				// receives the row's item in e.Parameter.
				hintTapG.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", BindingMode.OneWay));
				hintTapG.Tapped += (s, e) =>
				{
					jalravoItem jalravoItem = null;

					// Only an exact jalravoItem is accepted. Any other parameter, or a subclass,
					// leaves the item null, and the handlers below then pass null or dereference
					// it.
					if (e.Parameter != null && e.Parameter.GetType() == typeof(jalravoItem))
						jalravoItem = (jalravoItem)e.Parameter;

					// The sheet content is rebuilt on every tap, and each entry's handler captures
					// that tap's item.
					var infoCont = new VerticalStackLayout { Spacing = getLayoutHeight(LayoutHeight.ButtonSpacing) };

					// Starten
					var startJalravo = new TorreviaIconListItem(FontAwesome.FAExternalLink, AppResourceTexts.btnOeffnen, IconTextLabelLayout.None, false);
					startJalravo.Tapped += async (s, e) =>
					{
						// Case-insensitive "http" also matches "https", and such links are raised
						// as a Web action. Any other value is raised as an ItemTappedEventArgs
						// with the item as both group and item and index 0.
						if (jalravoItem.ObjektlinkUrl != null && jalravoItem.ObjektlinkUrl.ToLower().StartsWith("http")) {
							// When this handler runs off the main thread it returns early, and
							// nothing opens at all.
							if (!MainThread.IsMainThread)
								return;

							OnTapped(this, new ActionLoadEventArgs { TypeOfAction = ActionType.Web, ActionValue = jalravoItem.ObjektlinkUrl });
						}
						else
							OnTapped(this, new ItemTappedEventArgs(jalravoItem, jalravoItem, 0));
					};
					infoCont.Children.Add(startJalravo);

					// Bearbeiten
					var editJalravo = new TorreviaIconListItem(FontAwesome.FAPen, AppResourceTexts.txtEdit, IconTextLabelLayout.None, false);
					// Edit and remove only raise an action carrying the item. Any change or
					// deletion is left to OnTapped's subscribers.
					editJalravo.Tapped += (s, e) => OnTapped(this, new ActionLoadEventArgs { TypeOfAction = ActionType.ModifyJalravoItem, ActionValue = jalravoItem });
					infoCont.Children.Add(editJalravo);

					// Entfernen
					var removeJalravo = new TorreviaIconListItem(FontAwesome.FATrashXmark, AppResourceTexts.lblJalravoLoeschen, IconTextLabelLayout.None, false, "ColorError");
					removeJalravo.Tapped += (s, e) => OnTapped(this, new ActionLoadEventArgs { TypeOfAction = ActionType.DelJalravoItem, ActionValue = jalravoItem });
					infoCont.Children.Add(removeJalravo);

					// The finished entries are raised as a bottom-sheet request with padding
					// disabled, and OnTapped's subscribers are the ones that show it.
					OnTapped(this, new LoadBottomInfoSheetEventArgs { DisablePadding = true, Content = infoCont });
				};

				hintAdornerIndication.GestureRecognizers.Add(hintTapG);
				dataTemplateContainer.Add(hintAdornerIndication, 2);

				dataTempCont.Add(dataTemplateContainer, 0, 0);

				// The separator fills row 1 beneath the content grid.
				var lineColor = getLayoutLineColorGrays();
				dataTempCont.Add(lineColor, 0, 1);

                return dataTempCont;
            });
        }

	}
}
