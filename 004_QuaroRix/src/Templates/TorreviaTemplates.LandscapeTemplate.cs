/*
 * Builds a reusable DataTemplate for one landscape feed card in the partial TorreviaTemplates
 * class. Each card is a four-row grid: a header with logo or letter badge, title, date and action
 * icons; then a full-width image with an optional date badge; then the title, a preview and an
 * optional category row with bookmark and share buttons; and finally a divider line. Every control
 * binds to the bound item's properties. The tap handlers take the item itself as their parameter
 * and pass it on to GetFeedReminderBottomSheet, GetListBottomSheet, BookmarkItem, ShareUrl or
 * OnTapped. The boolean parameters are read only while the controls are built, so they act as
 * per-template switches rather than per-item values.
 */
using Microsoft.Maui.Layouts;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Controls.Shapes;

namespace QuaroRix.Templates;

public partial class TorreviaTemplates
{
	/// <summary>
	/// Each flag is captured by the factory lambda and fixed for every card this template creates.
	/// showMerken and showTeilen only take effect when showKategories is true, because the bookmark
	/// and share buttons are built inside that branch. canFilterByFilterObj only matters under
	/// showKategories too.
	/// </summary>
	public DataTemplate LandscapeTemplate(bool useBorderOnImage = false, bool canTapped = false, bool showKategories = false, bool showDate = false, bool showMerken = true, bool showTeilen = true, bool canFilterByFilterObj = false)
	{
		// The factory runs once for each card the list realizes, so every card gets its own
		// controls and handlers. Bindings resolve against each card's BindingContext. OneTime
		// bindings take their value when the context is set and ignore later change notifications,
		// while OneWay and Default ones, such as PLetter, FormattedDate and HasReminder, follow
		// them.
		DataTemplate itemTemplate = new(() =>
		{
			// Two corner radii are used: the larger for the main image and date badge, the smaller
			// for the logo and letter badge. Both are scaled by reduzeFaktor where they are used.
			double cardcornerRadius = 14;
			double cardcornerRadiusSmall = 4;

			// The outer grid has a single star column and four auto rows: header at row 0, image
			// at row 1, texts at row 2 and divider at row 3.
			var grid = new Grid
			{
				Padding = new(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
				LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
				LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
				LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing)),
				ColumnDefinitions =
				{
					new ColumnDefinition{ Width = GridLength.Star }
				},
				RowDefinitions =
				{
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
				},
				RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
				ColumnSpacing = 0,
			};
			// The background comes from a theme binding, so it follows theme changes instead of
			// being fixed when the card is created.
			grid.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
			// The header columns hold the logo or letter badge (auto), the title block (star,
			// takes the remaining width), the bell (auto) and the more icon (auto).
			var headerGrid = new Grid()
			{
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Auto},
					new ColumnDefinition { Width = GridLength.Star},
					new ColumnDefinition { Width = GridLength.Auto},
					new ColumnDefinition { Width = GridLength.Auto},
				},
				RowDefinitions =
				{
					new RowDefinition { Height = GridLength.Auto},
				},
				RowSpacing = 0,
				ColumnSpacing = 0
			};

			// The logo is square: both sides use the logo converter's PreferedWidth.
			var cachedImage = new CachedImageFF()
			{
				Aspect = Aspect.AspectFill,
				WidthRequest = imageSrcConverterFeedLogo.PreferedWidth,
				HeightRequest = imageSrcConverterFeedLogo.PreferedWidth,	
			};

			// The logo image is shown only when HasPLogo is true. Its URL is bound OneTime, so a
			// card keeps the logo it received when its context was set.
			var imageLogo = new RoundRectangleCachedImage(cachedImage, new(cardcornerRadiusSmall * LayoutDimensions.Instance.reduzeFaktor), false);
			cachedImage.SetBinding(CachedImageFF.CacheUrlSource, path: "PLogo", mode: BindingMode.OneTime, converter: imageSrcConverterFeedLogo);
			imageLogo.Margin = new(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
			imageLogo.SetBinding(VisualElement.IsVisibleProperty, path: "HasPLogo", mode: BindingMode.OneTime);

			var imageLogoLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
			imageLogoLabel.VerticalTextAlignment = TextAlignment.Center;
			imageLogoLabel.HorizontalTextAlignment = TextAlignment.Center;
			imageLogoLabel.SetBinding(Label.TextProperty, path: "PLetter", mode: BindingMode.OneWay);

			// This badge shows the PLetter text on a gray theme background, with the same small
			// radius and right margin as the logo. It is the counterpart used when HasPLetter is
			// true.
			var imageLogoBorder = new SelveRo()
			{
				Margin = new(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0),
				Radius = new(cardcornerRadiusSmall * LayoutDimensions.Instance.reduzeFaktor),
			};
			imageLogoBorder.SetBinding(Border.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200")); ;

			// The badge is one unit larger than the logo on each side. The height is taken from
			// cachedImage.WidthRequest, which equals PreferedWidth.
			imageLogoBorder.WidthRequest = imageSrcConverterFeedLogo.PreferedWidth + 1;
			imageLogoBorder.HeightRequest = cachedImage.WidthRequest + 1;
			imageLogoBorder.Content = imageLogoLabel;
			imageLogoBorder.SetBinding(Border.IsVisibleProperty, path: "HasPLetter", mode: BindingMode.OneWay);

			// Both the badge and the logo go into cell 0,0 and overlap. Which one shows depends
			// only on the HasPLetter and HasPLogo bindings.
			headerGrid.Add(imageLogoBorder);

			headerGrid.Add(imageLogo);

			// The stack is centered vertically, so a one-line or two-line title block lines up
			// with the icons beside it.
			var vSLTitleLabels = new VerticalStackLayout
			{
				VerticalOptions = LayoutOptions.Center,
			};

			// The P line is kept to one truncated line and is hidden when HasP is false.
			var labelP = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs);
			labelP.LineBreakMode = LineBreakMode.TailTruncation;
			labelP.MaxLines = 1;
			labelP.SetBinding(Label.TextProperty, path: "P", mode: BindingMode.OneTime);
			labelP.SetBinding(VisualElement.IsVisibleProperty, path: "HasP", mode: BindingMode.OneTime);
			vSLTitleLabels.Children.Add(labelP);

			var labelDate = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsDate);
			labelDate.MaxLines = 1;
			labelDate.VerticalOptions = LayoutOptions.Center;
			labelDate.VerticalTextAlignment = TextAlignment.Center;
			labelDate.SetBinding(Label.TextProperty, path: "FormattedDate", mode: BindingMode.OneWay);
			
			var labelGlobe = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
			labelGlobe.Text = FontAwesome.FAGlobeEurope;
			// The globe icon is scaled to 80 percent of the date font, for example 12 for a date
			// font of 15.
			labelGlobe.FontSize = labelDate.FontSize * 0.8;
			labelGlobe.VerticalOptions = LayoutOptions.Center;
			labelGlobe.VerticalTextAlignment = TextAlignment.Center;

			// The date and globe sit in two auto columns, so the globe follows directly after the
			// date text. The pair is hidden as a unit when HasFormattedDate is false.
			var dateAndGlobe = new Grid()
			{
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Auto},
					new ColumnDefinition { Width = GridLength.Auto},
				},
				RowDefinitions =
				{
					new RowDefinition { Height = GridLength.Auto},
				},
				RowSpacing = 0,
				ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
				VerticalOptions = LayoutOptions.Center,
			};
			dateAndGlobe.Add(labelDate, 0, 0);
			dateAndGlobe.Add(labelGlobe, 1, 0);
			dateAndGlobe.SetBinding(Grid.IsVisibleProperty, path: "HasFormattedDate", mode: BindingMode.OneWay);
			vSLTitleLabels.Children.Add(dateAndGlobe);

			headerGrid.Add(vSLTitleLabels, 1, 0);

			var rightActionBell = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
			rightActionBell.Text = FontAwesome.FABell;
			rightActionBell.VerticalTextAlignment = TextAlignment.Center;
			rightActionBell.HorizontalTextAlignment = TextAlignment.Center;
			rightActionBell.Padding = new(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
			rightActionBell.SetBinding(VisualElement.IsVisibleProperty, path: "HasReminder", mode: BindingMode.Default);
			SemanticProperties.SetDescription(rightActionBell, AppResourceTexts.lblReminder + AppResourceTexts.lblSchaltfläche);
			// The bell is only added to the header when App.KioskGnr is 0. Otherwise it is built
			// and given its gesture but never placed in the tree.
			if (App.KioskGnr == 0)
			{
				headerGrid.Add(rightActionBell, 2, 0);
			}

			var gestureBell = new TapGestureRecognizer();
			// Binding the command parameter to "." makes e.Parameter the card's bound item itself.
			gestureBell.SetBinding(TapGestureRecognizer.CommandParameterProperty, path: ".", BindingMode.OneWay);
			gestureBell.Tapped += (s, e) =>
			{
				GetFeedReminderBottomSheet(e.Parameter);
			};
			rightActionBell.GestureRecognizers.Add(gestureBell);

			var rightActionMore = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
			rightActionMore.Text = FontAwesome.FAEllipsisV;
			rightActionMore.VerticalTextAlignment = TextAlignment.Center;
			rightActionMore.HorizontalTextAlignment = TextAlignment.Center;
			rightActionMore.Padding = new(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
			SemanticProperties.SetDescription(rightActionMore, AppResourceTexts.lblMehr + AppResourceTexts.lblSchaltfläche);
			headerGrid.Add(rightActionMore, 3, 0);

			// The handler casts the parameter straight to itemBase before opening the list bottom
			// sheet.
			var gestureInfo = new TapGestureRecognizer();
			gestureInfo.SetBinding(TapGestureRecognizer.CommandParameterProperty, path: ".", BindingMode.OneWay);
			gestureInfo.Tapped += (s, e) =>
			{
				GetListBottomSheet((itemBase)e.Parameter);
			};
			rightActionMore.GestureRecognizers.Add(gestureInfo);

			// The header is placed in row 0 only after all of its children have been added.
			grid.Add(headerGrid, 0, 0);

			var labelTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
			labelTitle.LineBreakMode = LineBreakMode.TailTruncation;
			labelTitle.MaxLines = 2;
			labelTitle.LineHeight = 1.24;

			// This grid layers the image and the optional date badge in the same cell, so the
			// badge draws over the image's corner.
			var gridImageAndCorners = new Grid()
			{
				Padding = 0,
				Margin = 0,
			};

			var cachedImageFullWidth = new CachedImageFF()
			{
				Aspect = Aspect.AspectFill,
				WidthRequest = imageSrcConverterFullLandscape.PreferedWidth,
				HeightRequest = imageSrcConverterFullLandscape.PreferedHeight,
			};
			// The image control gets the whole item through ItemProperty, in addition to the URL
			// converted from Image on the next binding.
			cachedImageFullWidth.SetBinding(CachedImageFF.ItemProperty, path: ".", BindingMode.Default);

			// useBorderOnImage picks 1 instead of 0 for this constructor argument. The image hides
			// when HasImage is false, but the row stays in the grid.
			var image = new RoundRectangleCachedImage(cachedImageFullWidth, new(cardcornerRadius * LayoutDimensions.Instance.reduzeFaktor), true, connection, useBorderOnImage? 1 : 0, false);
			cachedImageFullWidth.SetBinding(CachedImageFF.CacheUrlSource, path: "Image", mode: BindingMode.OneTime, converter: imageSrcConverterFullLandscape);
			image.SetBinding(VisualElement.IsVisibleProperty, path: "HasImage", mode: BindingMode.Default);
			gridImageAndCorners.Add(image);

			// When showDate is false, no date badge is created at all, so HasDate, StartMonth and
			// StartDay are never bound.
			if (showDate)
			{
				var absoluteDateCorner = new AbsoluteLayout();

				var imageDate = new SelveRo()
				{
					Radius = new(cardcornerRadius * LayoutDimensions.Instance.reduzeFaktor),
				};
				imageDate.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

				// The badge is a square of feedDateHeight on each side.
				imageDate.WidthRequest = imageDate.HeightRequest = feedDateHeight;

				var gridDate = new Grid()
				{
					RowDefinitions =
					{
						new RowDefinition{Height = GridLength.Auto},
						new RowDefinition{Height = GridLength.Auto},
					},
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Fill,
				};
				var labelDayofStartMonth = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedMonth);
				labelDayofStartMonth.SetBinding(Label.TextProperty, path: "StartMonth", mode: BindingMode.OneWay);
				gridDate.Add(labelDayofStartMonth, 0, 0);
				var labelDayOfMonth = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedDay);
				labelDayOfMonth.SetBinding(Label.TextProperty, path: "StartDay", mode: BindingMode.OneWay);
				gridDate.Add(labelDayOfMonth, 0, 1);
				// Font sizes follow the badge height. With a feedDateHeight of 60, the month font
				// would be 15 and the day font 21.
				labelDayofStartMonth.FontSize = imageDate.HeightRequest * 0.25;
				labelDayOfMonth.FontSize = imageDate.HeightRequest * 0.35;

				imageDate.Content = gridDate;

				// Position 0,0 in proportional flags places the badge at the top-left. A width and
				// height of -1 let it size itself to its content. It is kept out of the
				// accessibility tree.
				AbsoluteLayout.SetLayoutBounds(imageDate, new Rect(0, 0, -1, -1));
				AbsoluteLayout.SetLayoutFlags(imageDate, AbsoluteLayoutFlags.PositionProportional);
				AutomationProperties.SetIsInAccessibleTree(imageDate, false);
				absoluteDateCorner.Add(imageDate);
				absoluteDateCorner.Margin = new(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0, 0);
				absoluteDateCorner.SetBinding(VisualElement.IsVisibleProperty, path: "HasDate", mode: BindingMode.Default);
				gridImageAndCorners.Add(absoluteDateCorner);
			}

			// The image row is added even when HasImage is false, so the row collapses only
			// through the image's own visibility.
			grid.Add(gridImageAndCorners, 0, 1);

			labelTitle.SetBinding(Label.TextProperty, path: "Title", mode: BindingMode.OneTime);
			labelTitle.SemanticHeader = SemanticHeadingLevel.Level3;

			//subTitelText
			var subTitelVSL = new VerticalStackLayout
			{
				Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
			};
			subTitelVSL.Children.Add(labelTitle);

			// The preview is capped at two truncated lines and hidden when HasVorschauText is
			// false.
			var labelvorschau = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
			labelvorschau.MaxLines = 2;
			labelvorschau.LineHeight = 1.3;
			labelvorschau.LineBreakMode = LineBreakMode.TailTruncation;
			labelvorschau.SetBinding(Label.TextProperty, path: "VorschauText", mode: BindingMode.OneTime);
			labelvorschau.SetBinding(VisualElement.IsVisibleProperty, path: "HasVorschauText", mode: BindingMode.OneTime);
			subTitelVSL.Children.Add(labelvorschau);

			if (showKategories)
			{
				var gridHeaderKategorie = new Grid()
				{
					ColumnDefinitions =
					{
						new ColumnDefinition { Width = GridLength.Star},
						new ColumnDefinition { Width = GridLength.Auto},
						new ColumnDefinition { Width = GridLength.Auto},
					},
					RowDefinitions =
					{
						new RowDefinition { Height = GridLength.Auto},
					},
					RowSpacing = 0,
					ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
				};

				var labelKat = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
				// With filtering on, GetKategorieNameFilter supplies the category cell. labelKat
				// is still created, because the button font sizes below copy its FontSize.
				if(canFilterByFilterObj)
				{
					gridHeaderKategorie.Add(GetKategorieNameFilter(), 0, 0);
				}
				else
				{
					labelKat.SetBinding(Label.TextProperty, path: "KategorieText", mode: BindingMode.OneWay);
					gridHeaderKategorie.Add(labelKat, 0, 0);
				}

				// The bookmark icon's font family is bound to BookmarkedFont, and the
				// accessibility hint to BookmarkHint. Visibility is set once from showMerken.
				var merken = new TorreviaIconButton(AppResourceTexts.spraddfavorit, FontAwesome.FABookmark);
				SemanticProperties.SetDescription(merken, AppResourceTexts.spraddfavorit);
				merken.IsVisible = showMerken;
				merken.buttonLabel.FontSize = labelKat.FontSize;
				merken.img.SetBinding(Label.FontFamilyProperty, path: "BookmarkedFont", mode: BindingMode.Default);
				merken.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, path: ".", BindingMode.OneWay);
				// Non-itemBase parameters are ignored. Otherwise the item is turned into a
				// feedItem by GetActionItem, and both objects are passed to BookmarkItem.
				merken.Tapped += (s, e) =>
				{
					var actionItem = e.Parameter;

					if (actionItem != null && actionItem is itemBase)
					{
						var currItem = (itemBase)actionItem;
						feedItem feedItem = GetActionItem(currItem);
						BookmarkItem(feedItem, currItem);
					}
				};
				merken.Content.SetBinding(SemanticProperties.HintProperty, "BookmarkHint");
				// As with the bell, the bookmark and share buttons are only placed when
				// App.KioskGnr is 0.
				if (App.KioskGnr == 0)
				{
					gridHeaderKategorie.Add(merken, 1, 0);
				}

				var teilen = new TorreviaIconButton(AppResourceTexts.lblTeilen, FontAwesome.FAArrowUpFromSquare);
				SemanticProperties.SetDescription(teilen, AppResourceTexts.lblTeilen + AppResourceTexts.lblSchaltfläche);
				teilen.IsVisible = showTeilen;
				teilen.buttonLabel.FontSize = labelKat.FontSize;
				teilen.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, path: ".", BindingMode.OneWay);
				// The share handler uses the same itemBase check and GetActionItem step, then
				// passes only the feedItem to ShareUrl.
				teilen.Tapped += (s, e) =>
				{
					var actionItem = e.Parameter;

					if (actionItem != null && actionItem is itemBase)
					{
						feedItem feedItem = GetActionItem((itemBase)actionItem);
						ShareUrl(feedItem);
					}
				};
				if (App.KioskGnr == 0)
				{
					gridHeaderKategorie.Add(teilen, 2, 0);
				}
				subTitelVSL.Children.Add(gridHeaderKategorie);
			}

			// The text stack goes into row 2 whether or not the category row was added.
			grid.Add(subTitelVSL, 0, 2);


			// The divider is pushed down from the texts by one FeedSpacing margin, on top of the
			// grid's row spacing.
			var line = LayoutSettings.getLayoutLineColorGrays();
			line.Margin = new(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 0);
			grid.Add(line, 0, 3);

			// The whole-card tap is attached only when canTapped is true.
			if (canTapped)
			{
				var gestureNews = new TapGestureRecognizer();
				gestureNews.SetBinding(TapGestureRecognizer.CommandParameterProperty, path: ".");
				gestureNews.Tapped += (s, e) =>
				{
					// The item is passed as both the group and the item, with index 0, so OnTapped
					// receives the same shape of arguments a list tap would give.
					var ev = new ItemTappedEventArgs(e.Parameter, e.Parameter , 0);
					OnTapped(s, ev);
				};
				grid.GestureRecognizers.Add(gestureNews);
			}

			// The outer grid is the root view of each realized card.
			return grid;
		});

		return itemTemplate;
	}


}
