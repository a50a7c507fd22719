/*
 * Builds a MAUI DataTemplate for a square feed card and returns it. Each time the template creates
 * a view, it builds a grid with four stacked rows: a header with a logo or letter badge, the
 * publisher name and date, and action icons; a teaser image, optionally overlaid by a date badge;
 * the title, preview text and an optional category row with bookmark and share buttons; and a
 * divider line. The boolean parameters decide which parts are built, and their values stay fixed
 * for every card the template produces. All text and visibility come from bindings on the bound
 * item. Every tap recognizer binds its CommandParameter to ".", so the bound item reaches
 * GetFeedReminderBottomSheet, GetListBottomSheet, BookmarkItem, ShareUrl or OnTapped.
 */
using Microsoft.Maui.Layouts;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Templates;

/// <summary>
/// Template für Cards im Carousel
/// </summary>
public partial class TorreviaTemplates
{
	/// <summary>
	/// useBorderOnImage gives the teaser card a border width of 1 instead of 0. showMerken and
	/// showTeilen only set the visibility of the two buttons, so they have no effect unless
	/// showKategories is true. canFilterByFilterObj puts the view from GetKategorieNameFilter in
	/// place of the plain category label.
	/// </summary>
	public DataTemplate SquareTemplate(bool useBorderOnImage = false, bool canTapped = false, bool showKategories = false, bool showDate = false, bool showMerken = true, bool showTeilen = true, bool canFilterByFilterObj = false)
    {
        // 1. Main grid
        DataTemplate dt = new DataTemplate(() =>
        {
            // The lambda runs once for every view the template creates, so each card gets its own
            // controls, gestures and handlers.
            var mainMain = new Grid
            {
                RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                ColumnSpacing = 0,
            };
			// Bound to ThemeColor rather than set to a fixed colour, so the background follows
			// later theme changes.
			mainMain.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
			// Left and right padding use content spacing, while top and bottom use the feed
			// spacing also used for RowSpacing.
			mainMain.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing));
			mainMain.ColumnDefinitions = new ColumnDefinitionCollection
			{
				new ColumnDefinition{Width = GridLength.Star }
			};
			// Row 0 is the header, row 1 the teaser image, row 2 the text stack and row 3 the
			// divider, matching the Add calls further down.
			mainMain.RowDefinitions = new RowDefinitionCollection
			{
				new RowDefinition {Height = GridLength.Auto},
				new RowDefinition {Height = GridLength.Auto},
				new RowDefinition {Height = GridLength.Auto},
				new RowDefinition {Height = GridLength.Auto}
            };


            // 2. First line: Logo + date + actions
            var mainGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
            };
			// Column 0 holds the logo or letter badge. The star column 1 gives the name and date
			// stack all remaining width. Columns 2 and 3 hold the reminder and more icons.
			mainGrid.ColumnDefinitions = new ColumnDefinitionCollection
			{
				new ColumnDefinition {Width = GridLength.Auto},
                new ColumnDefinition {Width = GridLength.Star },
                new ColumnDefinition {Width = GridLength.Auto},
				new ColumnDefinition {Width = GridLength.Auto}
			};
			mainGrid.RowDefinitions = new RowDefinitionCollection
			{
				new RowDefinition {Height = GridLength.Auto}
			};

			// 1.1 Logo
			CachedImageFF logoImage = new CachedImageFF
			{
				Aspect = Aspect.AspectFill,
                WidthRequest = imageSrcConverterFeedLogo.PreferedWidth,
			};
            // The height is copied from the width, so the logo is always square.
            logoImage.HeightRequest = logoImage.WidthRequest;
            // Corner radius 4 is scaled by reduzeFaktor, the same scaling used for the letter
            // badge below.
            RoundRectangleCachedImage logoImageCard = new RoundRectangleCachedImage(logoImage, 4 * LayoutDimensions.Instance.reduzeFaktor, false);
            // A OneTime binding reads PLogo when the binding context is set, not on later property
            // changes.
            logoImage.SetBinding(CachedImageFF.CacheUrlSource, "PLogo", mode: BindingMode.OneTime, converter: imageSrcConverterFeedLogo);
            logoImageCard.Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
			logoImageCard.SetBinding(RoundRectangleCachedImage.IsVisibleProperty, "HasPLogo", mode: BindingMode.OneTime);

			// 1.2 Letter
			TextLabel letterLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
            // The chained assignment centres the letter both vertically and horizontally.
            letterLabel.VerticalTextAlignment = letterLabel.HorizontalTextAlignment = TextAlignment.Center;
            letterLabel.SetBinding(Label.TextProperty, "PLetter", BindingMode.OneWay);
            SelveRo letterCard = new SelveRo()
            {
                Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0),
                Radius = 4 * LayoutDimensions.Instance.reduzeFaktor,
            };
            letterCard.SetBinding(SelveRo.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));
            // Both sides come from PreferedWidth plus 1, so a PreferedWidth of 40 gives a 41 by 41
            // badge.
            letterCard.WidthRequest = imageSrcConverterFeedLogo.PreferedWidth+1;
            letterCard.HeightRequest = logoImage.WidthRequest+1;
            letterCard.Content = letterLabel;
			letterCard.SetBinding(SelveRo.IsVisibleProperty, "HasPLetter", BindingMode.OneWay);


            // add 1st Logo
			mainGrid.Add(letterCard, 0, 0);
			mainGrid.Add(logoImageCard, 0, 0);

            // Centred vertically in column 1, this stack holds the name line and, below it, the
            // date row.
            VerticalStackLayout Pstack = new VerticalStackLayout()
            {
                VerticalOptions = LayoutOptions.Center,
			};
			// add 2nd P
			TextLabel pLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs);
            // The name is limited to one line and cut with an ellipsis at the end.
            pLabel.LineBreakMode = LineBreakMode.TailTruncation;
            pLabel.MaxLines = 1;
			pLabel.SetBinding(Label.TextProperty, "P", BindingMode.OneTime);
			// Uses SelveRo.IsVisibleProperty on a label; this works because IsVisible is
			// the same bindable property inherited from VisualElement.
			pLabel.SetBinding(SelveRo.IsVisibleProperty, "HasP", BindingMode.OneTime);

            Pstack.Children.Add(pLabel);

            // date
            Grid dateActionGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
            };
            // Two auto-width columns place the globe icon directly after the date text.
            dateActionGrid.ColumnDefinitions = new ColumnDefinitionCollection()
            {
                new ColumnDefinition {Width = GridLength.Auto},
                new ColumnDefinition {Width = GridLength.Auto}
            };
            dateActionGrid.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition {Height = GridLength.Auto}
            };
            dateActionGrid.VerticalOptions = LayoutOptions.Center;
            // 6.1 date
            var dateLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsDate);
            dateLabel.MaxLines = 1;
            dateLabel.VerticalOptions = LayoutOptions.Center;
            dateLabel.VerticalTextAlignment = TextAlignment.Center;
            dateLabel.SetBinding(Label.TextProperty, "FormattedDate", BindingMode.OneWay);
            dateActionGrid.Add(dateLabel, 0, 0);


			FontAwesomeIconTextLabel globeLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
			globeLabel.Text = FontAwesome.FAGlobeEurope;
			// The globe is 80 percent of the date font size, so a 15-point date gives a 12-point
			// icon.
			globeLabel.FontSize = dateLabel.FontSize * 0.8;
			globeLabel.VerticalOptions = LayoutOptions.Center;
			globeLabel.VerticalTextAlignment = TextAlignment.Center;
			dateActionGrid.Add(globeLabel, 1, 0);
            // The whole date and globe row collapses when HasFormattedDate is false.
            dateActionGrid.SetBinding(Grid.IsVisibleProperty, "HasFormattedDate", BindingMode.OneWay);
			Pstack.Children.Add(dateActionGrid);





			mainGrid.Add(Pstack, 1, 0);

			#region Aktionsbuttons


			// ReminderButton
			FontAwesomeIconTextLabel reminderLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
            reminderLabel.Text = FontAwesome.FABell;
            reminderLabel.VerticalTextAlignment = TextAlignment.Center;
            reminderLabel.HorizontalTextAlignment = TextAlignment.Center;
            reminderLabel.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
            reminderLabel.SetBinding(Label.IsVisibleProperty, "HasReminder", BindingMode.Default);
			SemanticProperties.SetDescription(reminderLabel, AppResourceTexts.lblReminder + AppResourceTexts.lblSchaltfläche);

            // When App.KioskGnr is not 0, the reminder label is still built and gets its
            // recognizer, but it is never added to the grid and so never shows.
            if (App.KioskGnr == 0) mainGrid.Add(reminderLabel, 2, 0);
            TapGestureRecognizer tapReminder = new TapGestureRecognizer();
            // Binding CommandParameter to "." makes e.Parameter in Tapped the item this card is
            // bound to.
            tapReminder.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
            tapReminder.Tapped += (s, e) =>
            {
                GetFeedReminderBottomSheet(e.Parameter);
            };
            reminderLabel.GestureRecognizers.Add(tapReminder);


			// open action
			//allLabel
			FontAwesomeIconTextLabel allLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
            allLabel.Text = FontAwesome.FAEllipsisV;
            allLabel.VerticalTextAlignment = TextAlignment.Center;
            allLabel.HorizontalTextAlignment = TextAlignment.Center;
            allLabel.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
			SemanticProperties.SetDescription(allLabel, AppResourceTexts.lblMehr + AppResourceTexts.lblSchaltfläche);
			mainGrid.Add(allLabel, 3, 0);
			TapGestureRecognizer tapAll = new TapGestureRecognizer();
            tapAll.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
            tapAll.Tapped += (s, e) =>
            {
                // The parameter is cast directly, so an item that is not an itemBase throws
                // InvalidCastException here.
                GetListBottomSheet((itemBase)e.Parameter);
            };
            allLabel.GestureRecognizers.Add(tapAll);
			#endregion
			mainMain.Add(mainGrid, 0, 0);


            // The title label is created here, but it is bound and added to the text stack only
            // after the image row is built.
            var titleLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
            titleLabel.LineBreakMode = LineBreakMode.TailTruncation;
            titleLabel.MaxLines = 2;
            titleLabel.LineHeight = 1.24;

            // 3rd line teaser image
            var teaserImageMainGrid = new Grid
            {
                Padding = 0,
                Margin = 0,
            };
			CachedImageFF teaserImage = new CachedImageFF
			{
				Aspect = Aspect.AspectFill,
				WidthRequest = imageSrcConverterFullSquare.PreferedWidth,
				HeightRequest = imageSrcConverterFullSquare.PreferedHeight
			};
            // Corner radius 14 is scaled by reduzeFaktor. connection is passed on, and the last
            // argument is the border width taken from useBorderOnImage.
            RoundRectangleCachedImage teaserImageCard = new RoundRectangleCachedImage(teaserImage, 14 * LayoutDimensions.Instance.reduzeFaktor, true, connection, useBorderOnImage ? 1 : 0);
            // The whole item is handed to the image as well as its URL, through ItemProperty.
            teaserImage.SetBinding(CachedImageFF.ItemProperty, ".", mode: BindingMode.Default);
            teaserImage.SetBinding(CachedImageFF.CacheUrlSource, "Image", BindingMode.OneTime, converter: imageSrcConverterFullSquare);
            // No mode is given, so the property's default binding mode applies to HasImage.
            teaserImageCard.SetBinding(RoundRectangleCachedImage.IsVisibleProperty, "HasImage");
            teaserImageMainGrid.Add(teaserImageCard);

			#region  icon bzw datum

			// The date badge is added to the same single-cell grid after the image card, so it
			// draws over the image's top-left corner.
			if (showDate)
			{

				AbsoluteLayout dateIconLayout = new AbsoluteLayout();
				SelveRo dateIconBorder = new SelveRo();
				dateIconBorder.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
				dateIconBorder.SetBinding(SelveRo.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
				// The badge is a square whose side is feedDateHeight.
				dateIconBorder.WidthRequest = dateIconBorder.HeightRequest = feedDateHeight;
				Grid innerGrid = new Grid();
				innerGrid.RowDefinitions = new RowDefinitionCollection
				{
					new RowDefinition {Height = GridLength.Auto},
					new RowDefinition {Height = GridLength.Auto}
				};
				innerGrid.VerticalOptions = LayoutOptions.Center;
				innerGrid.HorizontalOptions = LayoutOptions.Fill;

                // dateLabel
                TextLabel monthLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedMonth);
				monthLabel.SetBinding(Label.TextProperty, "StartMonth", BindingMode.OneWay);
				innerGrid.Add(monthLabel, 0, 0);

				TextLabel dayLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedDay);
				dayLabel.SetBinding(Label.TextProperty, "StartDay", BindingMode.OneWay);
				innerGrid.Add(dayLabel, 0, 1);

				// Font sizes follow the badge height: a height of 60 gives a month size of 15 and
				// a day size of 21.
				monthLabel.FontSize = dateIconBorder.HeightRequest * 0.25;
				dayLabel.FontSize = dateIconBorder.HeightRequest * 0.35;

				dateIconBorder.Content = innerGrid;
				// With PositionProportional, position 0,0 puts the badge at the top-left. The
				// width and height of -1 are AbsoluteLayout's auto-size value, so the badge keeps
				// its own requested size.
				AbsoluteLayout.SetLayoutBounds(dateIconBorder, new Rect(0, 0, -1, -1));
				AbsoluteLayout.SetLayoutFlags(dateIconBorder, AbsoluteLayoutFlags.PositionProportional);
				// Screen readers skip the badge, so the date is not read out as part of the image.
				AutomationProperties.SetIsInAccessibleTree(dateIconBorder, false);
				dateIconLayout.Add(dateIconBorder);



				// The margin moves the badge inward from the image's top-left edge by
				// FeedSpacing12 on both axes.
				dateIconLayout.Margin = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0, 0);
				dateIconLayout.SetBinding(AbsoluteLayout.IsVisibleProperty, "HasDate");


				teaserImageMainGrid.Add(dateIconLayout);

			}

			#endregion
			mainMain.Add(teaserImageMainGrid, 0, 1);
            // Heading level 3 lets screen readers move between cards by their titles.
            titleLabel.SetBinding(Label.TextProperty, "Title", BindingMode.OneTime);
            titleLabel.SemanticHeader = SemanticHeadingLevel.Level3;

			// description
			VerticalStackLayout itemStack = new VerticalStackLayout
			{
				Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing)
			};
			itemStack.Children.Add(titleLabel);
            var previewLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
            previewLabel.MaxLines = 2;
            previewLabel.LineHeight = 1.3;
            previewLabel.LineBreakMode = LineBreakMode.TailTruncation;
            previewLabel.SetBinding(Label.TextProperty, "VorschauText", BindingMode.OneTime);
            // The preview collapses when HasVorschauText is false, so the stack holds only the
            // title.
            previewLabel.SetBinding(Label.IsVisibleProperty, "HasVorschauText", BindingMode.OneTime);
            itemStack.Children.Add(previewLabel);

            #region  4st line

            if (showKategories)
            {
				Grid categoryGrid = new Grid
				{
					RowSpacing = 0,
					ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
				};
				// The star column gives the category all remaining width, and two auto columns
				// hold the bookmark and share buttons.
				categoryGrid.ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition {Width = GridLength.Star},
                    new ColumnDefinition {Width = GridLength.Auto},
					new ColumnDefinition {Width = GridLength.Auto}
                };
                categoryGrid.RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition {Height = GridLength.Auto}
                };
				// This label is created even when the filter view replaces it, because its
				// FontSize sets the size of both button labels below.
				TextLabel categoryLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
				if (canFilterByFilterObj)
                    categoryGrid.Add((IView)GetKategorieNameFilter(), 0, 0);
				else
                {
                    categoryLabel.SetBinding(Label.TextProperty, "KategorieText", mode: BindingMode.OneWay);
                    categoryGrid.Add(categoryLabel, 0, 0);
                }


				TorreviaIconButton merkenButton = new TorreviaIconButton(AppResourceTexts.spraddfavorit, FontAwesome.FABookmark, "ColorWhite", "ColorSecondary");
                SemanticProperties.SetDescription(merkenButton, AppResourceTexts.spraddfavorit);
                // Only visibility changes here; the button is still added and wired when
                // showMerken is false, unless the kiosk check below skips it.
                merkenButton.IsVisible = showMerken;
                merkenButton.buttonLabel.FontSize = categoryLabel.FontSize;
                // The icon's font family is bound to BookmarkedFont, so the bookmark state shows
                // through the font used for the same glyph.
                merkenButton.img.SetBinding(Label.FontFamilyProperty, "BookmarkedFont");
                merkenButton.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", mode: BindingMode.OneWay);
                merkenButton.Tapped += (s, e) =>
                {
                    var obj = e.Parameter;
                    // The is check accepts itemBase and any subclass. GetActionItem turns the item
                    // into a feedItem, which BookmarkItem receives together with the original
                    // item.
                    if (obj != null && obj is itemBase)
                    {
                        itemBase item = (itemBase)obj;
                        QuaroRix.Sql.feedItem feed = GetActionItem(item);
						BookmarkItem(feed, item);
                    }
                };
                // The accessibility hint is bound on the button's Content to BookmarkHint, so it
                // can change with the item's bookmark state.
                merkenButton.Content.SetBinding(SemanticProperties.HintProperty, "BookmarkHint");
				// As with the reminder, the bookmark and share buttons are only added to the grid
				// when App.KioskGnr is 0.
				if (App.KioskGnr == 0) categoryGrid.Add(merkenButton, 1, 0);
				TorreviaIconButton shareButton = new TorreviaIconButton(AppResourceTexts.lblTeilen, FontAwesome.FAArrowUpFromSquare, "ColorWhite", "ColorSecondary");
                SemanticProperties.SetDescription(shareButton, AppResourceTexts.lblTeilen + AppResourceTexts.lblSchaltfläche);
                shareButton.IsVisible = showTeilen;
                shareButton.buttonLabel.FontSize = categoryLabel.FontSize;
                shareButton.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", mode: BindingMode.OneWay);
                shareButton.Tapped += (s, e) =>
                {
                    var obj = e.Parameter;
                    // Unlike the bookmark handler, this compares the exact runtime type. Only a
                    // parameter whose type is exactly feedItem is shared; anything else does
                    // nothing.
                    if (obj != null && obj.GetType() == typeof(feedItem))
                    {
                        QuaroRix.Sql.feedItem feed = (QuaroRix.Sql.feedItem)obj;
                        ShareUrl(feed);
                    }
                };
				if (App.KioskGnr == 0) categoryGrid.Add(shareButton, 2, 0);
				itemStack.Children.Add(categoryGrid);
            }

			#endregion

			mainMain.Add(itemStack, 0, 2);
            // divider
            var lineColorGrays = LayoutSettings.getLayoutLineColorGrays();
			// The top margin of FeedSpacing separates the divider from the text stack above it.
			lineColorGrays.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 0);
			mainMain.Add(lineColorGrays, 0, 3);

            #region tapped

            // With canTapped, a tap anywhere on the card not taken by a child recognizer is
            // wrapped in ItemTappedEventArgs. The bound item is passed as both group and item,
            // with index 0, and the result goes to OnTapped.
            if (canTapped)
            {
                TapGestureRecognizer tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                tap.Tapped += (s, e) =>
                {
                    ItemTappedEventArgs sender = new ItemTappedEventArgs(e.Parameter, e.Parameter, 0);
                    OnTapped(s, sender);
                };
                mainMain.GestureRecognizers.Add(tap);
            }
            #endregion

            return mainMain;

        });
        // Nothing is built yet when the template is returned; views are only created when MAUI
        // realizes an item.
        return dt;
    }


}
