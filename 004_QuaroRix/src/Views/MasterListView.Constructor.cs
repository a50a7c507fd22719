/*
 * Builds the complete view tree of an abstract list screen in its constructor. The tree holds a
 * rounded top bar with a back button, a one-line title, a hidden reminder icon and an optional
 * search icon. It adds an optional sort and filter row whose buttons open bottom sheets, and the
 * item list bound to Items. When the instance is one of the types in the grouping test, it also
 * adds a month picker and a hidden calendar pane. Kiosk landscape hides the top bar and moves the
 * filter row below the content. The filter controls in filters and btnShowResults are reused each
 * time a sheet opens, so they are detached from the previous sheet first.
 */
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using DevExpress.Maui.CollectionView;
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Maps;

using ItemTappedEventArgs = Microsoft.Maui.Controls.ItemTappedEventArgs;

using Location = Microsoft.Maui.Devices.Sensors.Location;
using Microsoft.Maui.Controls.Shapes;
using static QuaroRix.BelraZo.TorreviaFilterCombo;
using Microsoft.Maui.Layouts;
using ImageSourceValueConverter = QuaroRix.Converters.ImageSourceValueConverter;

namespace QuaroRix.Views
{
    public abstract partial class MasterListView : ViewContainer
	{
		// alle Elemente der Liste
		public List<itemBase> OriginalList = new List<itemBase>();
		/// <summary>
		/// Filter controls shown in the filter sheet in list order, each followed by a separator
		/// line. The reset handler only recognizes TorreviaFilterCombo, TorreviaPushSwitch and
		/// TorreviaFilterDate, by exact type.
		/// </summary>
		protected List<ContentView> filters = new List<ContentView>();
		protected string filteredText = "";

        /// <summary>
        /// hasSearch decides whether the search icon is built, and hasFilter whether the sort and
        /// filter row and the month picker exist. headerTitle is only applied when it is non-null.
        /// imageTyp is stored before anything else is built.
        /// </summary>
        public MasterListView(bool hasSearch = true, bool hasFilter = true, string? headerTitle = null, eListImageTyp imageTyp = eListImageTyp.Standard)
        {
			EListImageTyp = imageTyp;

			// Read first because the top bar height, the filter padding, the list height and the
			// empty-state margins below are all derived from it.
			topHeigth = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar);

			alRootLayout = new AbsoluteLayout();
			slBeforeList = new StackLayout();
			slAfterList = new StackLayout();

			IsClippedToBounds = true;

			// Converter for list thumbnails, sized to the ListImage layout width and height.
			imageSrcConverter = new ImageSourceValueConverter(){
                PreferedWidth = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage),
                PreferedHeight = (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ListImage),
            };

            // Full-width converter: the container width minus the left and right content spacing.
            imageSrcConverterFull = new ImageSourceValueConverter(){
                PreferedWidth = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - (LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) + LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight))),
            };
            // Height is the width times 0.583, truncated to int. For example, a container of 400
            // with spacing 16 + 16 gives a width of 368 and a height of 214.
            imageSrcConverterFull.PreferedHeight = (int)(imageSrcConverterFull.PreferedWidth * 0.583);

            listSourceValueConverter = new ListSourceValueConverter();

            // Both collections and their change handlers are created before any binding. The
            // bindings below are OneTime, so each collection instance is captured once and must be
            // filled in place rather than replaced.
            Items = new RangeObservableCollection<itemBase>();
            GroupItems = new RangeObservableCollection<groupItem>();
            Items.CollectionChanged += Items_CollectionChanged;

            GroupItems.CollectionChanged += GroupItems_CollectionChanged;


			// collection view
			templates = new TorreviaTemplates();

			collectionViewList = new TorreviaDXCollectionView()
            {
                SelectionMode = SelectionMode.Single,
            };
            collectionViewList.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);

			// Uses `is`, so subclasses of these six types also count as grouped. This flag turns
			// on date grouping, the month picker, the calendar pane and the extra top-bar offset
			// for the empty-state animation.
			usedForGrouping = (this is kalenderListView || this is veranstaltungListView || this is eventmarktListView || this is kalenderTermineView
                                || this is amtlicherTerminListView || this is bildnachweisListView);

			if (usedForGrouping == true)
			{
                isDXGrouping = true;

                // Groups rows by the calendar day of ItemDate with the newest day first.
                // AllowFixedGroupHeaders keeps the current day header pinned while scrolling.
                this.collectionViewList.GroupDescription = new DevExpress.Maui.CollectionView.GroupDescription() { FieldName = "ItemDate", GroupInterval = DevExpress.Maui.Core.DataGroupInterval.Date, SortOrder = DevExpress.Maui.Core.DataSortOrder.Descending };
				this.collectionViewList.AllowFixedGroupHeaders = true;

                // The two branches bind ItemsSource identically; only the group description and
                // header template above differ.
                collectionViewList.SetBinding(DevExpress.Maui.CollectionView.DXCollectionView.ItemsSourceProperty, new Binding { Source = Items, Mode = BindingMode.OneTime });
                collectionViewList.GroupHeaderTemplate = GetHeaderTemplate();
			}
			else
			{
				collectionViewList.SetBinding(DevExpress.Maui.CollectionView.DXCollectionView.ItemsSourceProperty, new Binding { Source = Items, Mode = BindingMode.OneTime });
			}
			collectionViewList.AllowCascadeUpdate = false;
			collectionViewList.BackgroundColor = Colors.Transparent;

			// 19.01.2025: normale Colllectionview funktioniert nich so ganz gut, evtl. im Code anpassen
			collectionViewList.SelectionChanged += (sender, e) =>
			{
				// Turns a selection into a tap. The selected item is passed as both group and item
				// with index 0 to DoSwitchContent. Resetting SelectedItem to null allows the same
				// row to be chosen again and fires this handler once more, and the null check
				// ignores that second call.
				if (collectionViewList.SelectedItem != null)
				{
					ItemTappedEventArgs args = new ItemTappedEventArgs(collectionViewList.SelectedItem, collectionViewList.SelectedItem, 0);

					DoSwitchContent(sender, args);

					collectionViewList.SelectedItem = null;
				}
			};

			// The same template is used again for the calendar's item list, so list rows and
			// calendar rows look alike.
			collectionViewList.ItemTemplate = GetTemplate();

			slHeaderAndList = new StackLayout();
			slTopBar = new VerticalStackLayout()
			{
				Spacing = 0,
			};

			// Only the bottom corners are rounded, and the radius scales with reduzeFaktor. For
			// example, a factor of 0.8 gives a radius of 11.2.
			SelveRo borderTopBar = new SelveRo(){
                Radius = new CornerRadius(0, 0, 14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor),
            };
            borderTopBar.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));

            // The top bar is pinned to topHeigth through both HeightRequest and
            // MinimumHeightRequest.
            alTopBar = new AbsoluteLayout()
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HeightRequest = topHeigth,
				MinimumHeightRequest = topHeigth,
			};


            // add grid
            Grid gTopHeader = new Grid()
            {
                Padding = new Thickness(0, 0, 0, 0),
                ColumnDefinitions = {
                    new ColumnDefinition{ Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.2 },
                    new ColumnDefinition{ Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.6 },
                    new ColumnDefinition{ Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.2 }
                },
                RowDefinitions ={
                    new RowDefinition{ Height = GridLength.Star }
                },
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill
            };
            
            TapGestureRecognizer tapGestureBack = new TapGestureRecognizer();
            tapGestureBack.Tapped += (s, e) =>
            {
                // Back navigation is requested with a null argument, whichever element was tapped.
                OnGoBack(null);
            };


            // column 1
            imgBack = new IconImage(FontAwesome.FAChevronLeft, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBackButton, IconImage.TapImageType.BackButton)
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
            };

            imgBack.GestureRecognizers.Add(tapGestureBack);

			// The horizontal content spacing becomes padding, which widens the tappable area of
			// the back icon rather than moving it.
			imgBack.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0 , LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);
			// Screen readers get the two resource strings joined without any separator.
			SemanticProperties.SetDescription(imgBack, AppResourceTexts.lblZurueck + AppResourceTexts.lblSchaltfläche);

            // The header grid has three fixed columns of 20, 60 and 20 percent of the container
            // width. For example, a container of 400 gives columns of 80, 240 and 80.
            gTopHeader.Add(imgBack, 0, 0);


            // column 2
            gHeader = new Grid()
            {
                Padding = new Thickness(0, 0, 0, 0),
                ColumnDefinitions = {
                    new ColumnDefinition{ Width = GridLength.Star }
                },
                RowDefinitions = {
                    new RowDefinition{ Height = GridLength.Star }
                },
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };


			// show info (colleciton - maintenance)
			lblHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader);
			// The title color follows the theme through a binding, so it updates when the theme
			// changes.
			lblHeader.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorHeadingsDark)));

			// Heading level 1 marks the title as the screen's main heading for accessibility.
			SemanticProperties.SetHeadingLevel(lblHeader, SemanticHeadingLevel.Level1);
			lblHeader.AutoSizeLengthDependent = false;
			// The title is limited to one line and truncated at the end, so long titles cannot
			// push into the side columns.
			lblHeader.MaxLines = 1;
			lblHeader.LineBreakMode = LineBreakMode.TailTruncation;
			lblHeader.VerticalTextAlignment = TextAlignment.Center;
			lblHeader.HorizontalTextAlignment = TextAlignment.Center;
			lblHeader.HorizontalOptions = LayoutOptions.Center;
			lblHeader.VerticalOptions = LayoutOptions.Center;

            // 23.01.2025: header title
            if(headerTitle != null)
            {
                // Without a title argument, the text stays as getLayoutLabel returned it.
                lblHeader.Text = headerTitle;
            }

            gHeader.Add(lblHeader);
            // The title grid sits in the 60 percent middle column.
            gTopHeader.Add(gHeader, 1, 0);


            // column 3
            Grid gRightHeader = new Grid()
            {
                Padding = new Thickness(0, 0, 0, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) }, // Left column, filling the left half
                    new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) }  // Right column, filling the right half
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(0.5, GridUnitType.Star) } // Single row, filling half of the height
                },
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            
            
            // 25.09.2024: neues Icon oben rechts als Button mit Trick: opacity = 0 und user interaction auf false
            imgTopRightReminder = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularTopBar, null);
            // Only right padding is set, matching the search icon's inset.
            imgTopRightReminder.Padding = new Thickness(0, 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);
            imgTopRightReminder.Text = FontAwesome.FABell;
            // With zero opacity and InputTransparent, the icon keeps its half of the right column
            // occupied without being seen or catching taps, so taps pass through to whatever lies
            // beneath.
            imgTopRightReminder.Opacity = 0;
			imgTopRightReminder.InputTransparent = true;
			imgTopRightReminder.HorizontalOptions = LayoutOptions.Center;
            imgTopRightReminder.VerticalOptions = LayoutOptions.Center;

			// Like the back button, the description joins two resource strings without a
			// separator.
			SemanticProperties.SetDescription(imgTopRightReminder, AppResourceTexts.lblAppBenachrichtigung + AppResourceTexts.lblSchaltfläche);

			Tools.FixFontawesomeHeight(imgTopRightReminder);
            // The reminder takes the left half of the right column and the search icon the right
            // half.
            gRightHeader.Add(imgTopRightReminder, 0, 0);


            // column 4
            if (hasSearch == true)
			{
                // top title with button 3: search
                imgSearch = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularTopBar, null);
                // The search icon is built only when hasSearch is true; otherwise imgSearch is
                // never assigned here.
                imgSearch.Text = FontAwesome.FASearch;
				imgSearch.HorizontalOptions = LayoutOptions.End;
				imgSearch.VerticalOptions = LayoutOptions.Center;
				imgSearch.Padding = new Thickness(0, 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);

				SemanticProperties.SetDescription(imgSearch, AppResourceTexts.lblSuchen + AppResourceTexts.lblSchaltfläche);

				TapGestureRecognizer tapGestureSearch = new TapGestureRecognizer();
				tapGestureSearch.Tapped += (s, e) =>
				{
					// The search opens through ShowSearch, whose behavior is defined elsewhere.
					ShowSearch();
				};

				imgSearch.GestureRecognizers.Add(tapGestureSearch);

				Tools.FixFontawesomeHeight(imgSearch);
				// In kiosk landscape the search icon is created and wired up but never added to
				// the layout, so it is not shown.
				if(LayoutDimensions.Instance.isKioskLandscape == false)
				{
					gRightHeader.Add(imgSearch, 1, 0);
				}
            }

            // The right-hand grid fills the last 20 percent column.
            gTopHeader.Add(gRightHeader, 2, 0);

            // Proportional bounds of (0, 0, 1, 1) with the All flag make the header grid fill the
            // whole top bar.
            AbsoluteLayout.SetLayoutBounds(gTopHeader, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(gTopHeader, AbsoluteLayoutFlags.All);
            alTopBar.Children.Add(gTopHeader);

            
            

			// show filters
			if (hasFilter == true)
			{
				// Bottom padding is a fifth of the top bar height. For example, a topHeigth of 60
				// gives 12.
				gTopFilter = new Grid()
				{
					Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), topHeigth * 0.2),
					ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } },
					RowDefinitions = { new RowDefinition { Height = GridLength.Star } },
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					ColumnSpacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing)
				};

				// Two equal halves hold the sort button (left) and the filter button (right).
				gTopSubFilter = new Grid()
				{
					ColumnDefinitions = {
									new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) }, // Left column, filling the left half
									new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) }  // Right column, filling the right half
												},
					RowDefinitions = {
									new RowDefinition { Height = GridLength.Auto } // Single row
												},
					VerticalOptions = LayoutOptions.CenterAndExpand,    // Center the grid vertically
					HorizontalOptions = LayoutOptions.FillAndExpand,   // Fill the grid horizontally
					ColumnSpacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing)
				};

				// Each tap builds a new sort sheet.
				filterButtonSort = new TorreviaFilterButton(AppResourceTexts.lblSortieren, FontAwesome.FASortAlphaDown);
				filterButtonSort.Tapped += (s, e) =>
				{
					// The sheet receives the current sort, a flag set when any item has a Latitude
					// greater than 0, and a flag set only for ungrouped lists where any item has a
					// real ItemDate (not DateTime.MinValue). Both flags are computed from Items at
					// tap time.
					TorreviaSortFilter sortFilter = new TorreviaSortFilter(currentSortFilter, Items.Any(a => a.Latitude > 0), 
                                                                 usedForGrouping == false && Items.Any(a => a.ItemDate != DateTime.MinValue), true);
					sortFilter.Tapped += (g, i) =>
					{
                        // A choice only updates tempSortFilter and is applied later, when Anwenden
                        // calls SubmitSortFilter. Taps that deliver null are ignored.
                        if (i != null)
                            tempSortFilter = i.TypeOfAction;
                    };

					Grid gridBottomSheet = new Grid{
                        ColumnDefinitions =
                        {
                            new ColumnDefinition{ Width=GridLength.Auto},
                            new ColumnDefinition{ Width = GridLength.Star }
                        },
                        RowDefinitions =
                        {
                            new RowDefinition { Height = GridLength.Star }
                        },
                        ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                    };

					// 19.09.2025: abbrechen
					TapGestureRecognizer tapGestureReset = new TapGestureRecognizer();
                    tapGestureReset.Tapped += (m, n) =>
                    {
                        // The reset receives this sheet instance, so it can act on the controls
                        // that are showing.
                        ResetSortFilter(sortFilter);
                    };

					TextLabel headerTextReset = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton);
					headerTextReset.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorSecondary)));
					headerTextReset.Text = AppResourceTexts.lblZuruecksetzen;
					headerTextReset.GestureRecognizers.Add(tapGestureReset);



                    // rechts: Anwenden
                    TorreviaIconButton buttonApply = new TorreviaIconButton(AppResourceTexts.lblAnwenden);
					buttonApply.Tapped += (o, p) =>
					{
                        SubmitSortFilter();
					};

                    gridBottomSheet.Add(headerTextReset, 0, 0);
                    gridBottomSheet.Add(buttonApply, 1, 0);

                    // Bar height is 8 plus twice the inner button spacing plus the button font
                    // size. For example, a spacing of 10 and a font size of 16 give 44.
                    gridBottomSheet.HeightRequest = 8 + (2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom)) + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize;

                    // The sort sheet opens as a fullscreen bottom sheet. Its content is the sort
                    // list, and the Zurücksetzen and Anwenden row is pinned at the bottom.
                    OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs(){
                        Meldung = AppResourceTexts.lblSortieren,
                        Content = sortFilter,
                        BottomContent = gridBottomSheet
                    });
				};

				gTopSubFilter.Add(filterButtonSort, 0, 0);

				// The filter button gets an explicit screen reader description; the sort button
				// keeps whatever TorreviaFilterButton provides.
				filterButtonFilter = new TorreviaFilterButton(AppResourceTexts.lblFiltern, FontAwesome.FAFilter);

				SemanticProperties.SetDescription(filterButtonFilter, AppResourceTexts.lblFiltern + AppResourceTexts.lblSchaltfläche);

                filterButtonFilter.Tapped += (s, e) =>
				{
					// A fresh container is built on each opening, while the filter controls
					// themselves are reused.
					VerticalStackLayout dynamicView = new VerticalStackLayout();

					// Each control can have only one parent. A control still inside the container
					// from an earlier opening must leave it first, and clearing that old container
					// removes all its children at once.
					foreach (var item in filters)
					{
						// 13.06.2025: Container verlassen falls nötig
						if(item.Parent != null && item.Parent.GetType() == typeof(VerticalStackLayout))
							((VerticalStackLayout)item.Parent).Children.Clear();
						
						// The type test is exact, so subclasses of TorreviaPushSwitch get the full
						// padding of the else branch.
						if(item.GetType() == typeof(TorreviaPushSwitch))
						{
							// Push switches get half the vertical detail spacing. The int cast
							// truncates, so a spacing of 15 becomes 7.
							item.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop) / 2, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot) / 2);
						}
						else
						{
							// All other controls, including subclasses of TorreviaPushSwitch, get
							// the full detail spacing above and below.
							item.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));
						}

						dynamicView.Add(item);
						// A separator follows every filter, the last one included.
						dynamicView.Add(LayoutSettings.getLayoutLineColorGrays());
					}

                    // add animation laptop
                    Lottie lottieEmptyResult = new Lottie(Lottie.FilterFunktionen);
                    // A RepeatCount of -1 is set on both animations in this constructor.
                    lottieEmptyResult.RepeatCount = -1;
                    // The animation spans the content width between the left and right spacing.
                    lottieEmptyResult.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);
                    // In landscape the height is the container height divided by 2.5; otherwise it
                    // is the width divided by 1.5. For example, a width of 368 gives about 245.
                    lottieEmptyResult.HeightRequest = LayoutDimensions.Instance.isLandscape ? LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2.5 : lottieEmptyResult.WidthRequest / 1.5;
                    lottieEmptyResult.IsAnimationEnabled = true;

                    dynamicView.Add(lottieEmptyResult);

                    // (um)lagern
                    if(btnShowResults == null)
					{
						// The button is created only on the first opening, so exactly one Tapped
						// handler calling SubmitMultiFilter is ever attached to it.
						btnShowResults = new TorreviaIconButton(AppResourceTexts.lblTrefferAnzeigen);
						btnShowResults.Tapped += (m, n) =>
						{
							SubmitMultiFilter();
						};
					}

					// 13.06.2025: Container verlassen falls nötig
					if(btnShowResults.Parent != null && btnShowResults.Parent.GetType() == typeof(Grid))
						((Grid)btnShowResults.Parent).Children.Clear();

					// Called on every opening, after the button is sure to exist, so the button
					// text can be refreshed for the current state.
					UpdateTrefferAnzeigenLabel();

                    Grid slBottomFilter = new Grid{
                        ColumnDefinitions =
                        {
                            new ColumnDefinition{ Width=GridLength.Auto},
                            new ColumnDefinition{ Width = GridLength.Star }
                        },
                        RowDefinitions =
                        {
                            new RowDefinition { Height = GridLength.Star }
                        },
                        ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                    };

                    TapGestureRecognizer tapGestureReset = new TapGestureRecognizer();
                    tapGestureReset.Tapped += (m, n) =>
                    {
                        // Combos are set back to value 0 and dates to null. A push switch is
                        // turned on only when its selectedObj has ValueAsInt 0. Controls of any
                        // other exact type, including subclasses, are left untouched.
                        foreach (var item in filters)
                        {
                            if (item.GetType() == typeof(TorreviaFilterCombo))
                            {
                                ((TorreviaFilterCombo)item).SetSelectedValue(0);
                            }
                            else if (item.GetType() == typeof(TorreviaPushSwitch))
                            {
                                if(((TorreviaPushSwitch)item).selectedObj != null && ((TorreviaPushSwitch)item).selectedObj.ValueAsInt == 0)
                                {
                                    ((TorreviaPushSwitch)item).SetToggled(true);
                                }
                            }
                            else if (item.GetType() == typeof(TorreviaFilterDate))
                            {
                                ((TorreviaFilterDate)item).SetSelectedDate(null);
                            }
                        }

                        // After every control has been reset, ResetMultiFilter runs, so it sees
                        // the reset values.
                        ResetMultiFilter();
                    };

                    TextLabel headerText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton);
                    headerText.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorSecondary)));
                    headerText.Text = AppResourceTexts.lblZuruecksetzen;

                    headerText.GestureRecognizers.Add(tapGestureReset);

                    slBottomFilter.Add(headerText, 0, 0);
                    slBottomFilter.Add(btnShowResults, 1, 0);

                    // Same height formula as the sort sheet's bottom bar.
                    slBottomFilter.HeightRequest = 8 + (2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom)) + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize;

                    // The filter sheet uses its own event args type, unlike the fullscreen sort
                    // sheet.
                    OnSwitchContent(null, new LoadBottomFilterSheetEventArgs(){
                        Meldung = AppResourceTexts.lblFilter,
                        Content = dynamicView,
                        BottomContent = slBottomFilter
                    });
				};

				gTopSubFilter.Add(filterButtonFilter, 1, 0);

				gTopFilter.Add(gTopSubFilter, 0, 0);

				// Outside kiosk landscape the filter row sits above the list; in kiosk landscape
				// it goes into slAfterList below the content.
				if (LayoutDimensions.Instance.isKioskLandscape == false)
				{
					slBeforeList.Add(gTopFilter);
				}
				else
				{
					slAfterList.Add(gTopFilter);
				}


				if (usedForGrouping == true)
				{
					// neues feature: monat wechseln
					monthPicker = new TorreviaMonthPicker(12);
					monthPicker.HorizontalOptions = LayoutOptions.FillAndExpand;
					// A month change refilters the list and hides the pin info. If the map is
					// showing, SwitchToMap rebuilds it. slMap is only assigned near the end of the
					// constructor, which works because this handler runs after construction.
					monthPicker.SelectedDate += (s, e) =>
					{
						FilterList();

						HidePinInfo();
						if (slMap.IsVisible == true)
						{
							SwitchToMap();
						}
					};

					// The bottom padding is zero in kiosk landscape and a fifth of the top bar
					// height otherwise.
					monthPicker.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutDimensions.Instance.isKioskLandscape ? 0 : topHeigth * 0.2);

					if (LayoutDimensions.Instance.isKioskLandscape == false)
					{
                        slBeforeList.Add(monthPicker);
						// A separator line follows the picker only in the above-list placement.
						slBeforeList.Add(LayoutSettings.getLayoutLineColorGrays());
					}
					else
					{
						// Inserting at index 0 puts the picker before the filter row. The kiosk
						// border further down tests for exactly this index.
						slAfterList.Insert(0, monthPicker);
					}
				}
			}

            // The top bar is always built, but in kiosk landscape the stack holding it is hidden
            // and left empty.
            borderTopBar.Content = alTopBar;
            if (LayoutDimensions.Instance.isKioskLandscape == false)
            {
                slTopBar.Children.Add(borderTopBar);
            }
            else
            {
                slTopBar.IsVisible = false;
            }

			slList = new StackLayout()
			{
				Spacing = 0,
				VerticalOptions = LayoutOptions.FillAndExpand,
			};
			
			// The list takes the full container width and the container height minus the top bar.
			// For example, 800 minus 60 gives 740.
			collectionViewList.WidthRequest = Convert.ToInt32(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor);
			collectionViewList.HeightRequest = Convert.ToInt32(LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - topHeigth);
			slList.Children.Add(collectionViewList);


			// show no entry label/lottie
			slNoEntries = new TorreviaNoEntry(QuaroRix.Texts.AppResourceTexts.lblNoEntries);
			// Starts hidden; it sits in the same stack directly below the list.
			slNoEntries.IsVisible = false;
			slNoEntries.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), Convert.ToInt32(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop)), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0);
            
			// 18.01.2025: lottie für WITG view, null items und sonst setvisibility abhängig vom Lottie
			Lottie upsSeite = new Lottie(Lottie.UpsSeite);
            upsSeite.RepeatCount = -1;

            // The animation is as wide as the no-entries view inside its horizontal padding.
            upsSeite.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - slNoEntries.Padding.HorizontalThickness;
            upsSeite.HeightRequest = LayoutDimensions.Instance.isLandscape ? LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2.5 : upsSeite.WidthRequest / 1.5;

			// https://stackoverflow.com/a/66770818
			var marginUpsSeite = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2 - upsSeite.HeightRequest;
			// On grouped screens outside kiosk landscape the top bar height is also subtracted.
			// For example, with a height of 800, an animation of 245 and a topHeigth of 60: 400
			// minus 245 is 155, minus 60 is 95.
			if (LayoutDimensions.Instance.isKioskLandscape == false && usedForGrouping == true)
			{
				marginUpsSeite -= topHeigth;
			}

			// A margin of zero or less is skipped, so the animation then starts at the top.
			if (marginUpsSeite > 0)
			{
				upsSeite.Margin = new Thickness(0, marginUpsSeite, 0, 0);
			}

            slNoEntries.AddLottie(upsSeite);
            slList.Children.Add(slNoEntries);

            // Child order fixes the vertical layout: top bar, content before the list, the list,
            // then (when grouped) the calendar pane, the map and the content after the list.
            slHeaderAndList.Children.Add(slTopBar);
            slHeaderAndList.Children.Add(slBeforeList);
			slHeaderAndList.Children.Add(slList);

            if (usedForGrouping == true)
            {

                slKalenderView = new StackLayout(){
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0, 0, 0, 0),
                    IsVisible = false
                };

                // Calendar font size is the scaling times 20 times fontSkaleFaktor, truncated. For
                // example, 1.0 × 20 × 1.1 gives 22.
                int fontSizeScaled = (int)(LayoutSettings.getFontScaling(false) * 20 * LayoutDimensions.Instance.fontSkaleFaktor);
                scrollViewKalender = new TorreviaScrollView();

                // 04.09.2024: nur der Kalender als Ansicht oben
				calendar = new Syncfusion.Maui.Scheduler.SfScheduler()
				{
					AppointmentMapping = new Syncfusion.Maui.Scheduler.SchedulerAppointmentMapping()
					{
						Subject = "Title",
						StartTime = "ItemDate",
						EndTime = "ItemDate",
						Background = "Background",
					},
                    TimeZone = TimeZoneInfo.FindSystemTimeZoneById("Europe/Berlin")
				};
				// The calendar background follows the theme binding.
				calendar.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorGrays200)));
                
				// Shows a month grid with dot indicators instead of appointment text.
				calendar.View = Syncfusion.Maui.Scheduler.SchedulerView.Month;
				calendar.MonthView.AppointmentDisplayMode = Syncfusion.Maui.Scheduler.SchedulerMonthAppointmentDisplayMode.Indicator;
				// A header height of 0 hides the scheduler's own header. AllowViewNavigation is
				// also turned off further down, so the month picker drives month changes.
				calendar.HeaderView.Height = 0;
				calendar.MonthView.ViewHeaderSettings.DayFormat = "ddd";
				calendar.FirstDayOfWeek = DayOfWeek.Monday;

                Syncfusion.Maui.Scheduler.SchedulerTextStyle textDaysBold = new Syncfusion.Maui.Scheduler.SchedulerTextStyle();
                textDaysBold.FontSize = fontSizeScaled;
                textDaysBold.FontAutoScalingEnabled = false;
                textDaysBold.SetBinding(Syncfusion.Maui.Scheduler.SchedulerTextStyle.FontFamilyProperty, ThemeFont.Instance.GetBinding<ThemeFont>(nameof(ThemeFont.Instance.Bold)));
                textDaysBold.SetBinding(Syncfusion.Maui.Scheduler.SchedulerTextStyle.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorBodyDark)));

				// This stroke is assigned a color value, not bound, so it keeps the primary color
				// from the moment of construction.
				calendar.CellSelectionView.Stroke = ThemeColor.Instance.ColorPrimary;

                // 28.09.2024: border von nicht nutzbare view-entfernt
                calendar.CellBorderBrush = Colors.Transparent;
				// Weekday names use the bold font with the short "ddd" day format set above.
				calendar.MonthView.ViewHeaderSettings.DayTextStyle = textDaysBold;
                
				Syncfusion.Maui.Scheduler.SchedulerTextStyle textTodayBold = new Syncfusion.Maui.Scheduler.SchedulerTextStyle();
				textTodayBold.FontSize = fontSizeScaled;
				textTodayBold.FontAutoScalingEnabled = false;
                textTodayBold.SetBinding(Syncfusion.Maui.Scheduler.SchedulerTextStyle.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
                // Today's number is drawn in white, on the highlight brush bound to the primary
                // color.
                calendar.TodayTextStyle = textTodayBold;

				calendar.SetBinding(Syncfusion.Maui.Scheduler.SfScheduler.TodayHighlightBrushProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorPrimary)));
				calendar.AllowViewNavigation = false;
				// Days from the neighboring months are not shown in the grid.
				calendar.MonthView.ShowLeadingAndTrailingDates = false;

                Syncfusion.Maui.Scheduler.SchedulerTextStyle textLight = new Syncfusion.Maui.Scheduler.SchedulerTextStyle()
                {
                    FontSize = fontSizeScaled,
                    FontAutoScalingEnabled = false
                };
                textLight.SetBinding(Syncfusion.Maui.Scheduler.SchedulerTextStyle.FontFamilyProperty, ThemeFont.Instance.GetBinding<ThemeFont>(nameof(ThemeFont.Instance.Regular)));
                textLight.SetBinding(Syncfusion.Maui.Scheduler.SchedulerTextStyle.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorGrays500)));
                
                Syncfusion.Maui.Scheduler.SchedulerMonthCellStyle monthCellStyle = new Syncfusion.Maui.Scheduler.SchedulerMonthCellStyle()
				{
					TextStyle = textLight
				};
				// Ordinary day numbers use the regular font in the gray color.
				calendar.MonthView.CellStyle = monthCellStyle;
				// Every date is selectable.
				calendar.SelectableDayPredicate = date => true;

				Syncfusion.Maui.Scheduler.SchedulerTextStyle textDisabled = new Syncfusion.Maui.Scheduler.SchedulerTextStyle()
				{
					FontSize = fontSizeScaled,
					FontAutoScalingEnabled = false
				};
                textDisabled.SetBinding(Syncfusion.Maui.Scheduler.SchedulerTextStyle.FontFamilyProperty, ThemeFont.Instance.GetBinding<ThemeFont>(nameof(ThemeFont.Instance.Regular)));
                textDisabled.SetBinding(Syncfusion.Maui.Scheduler.SchedulerTextStyle.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorGrays500)));
				calendar.DisabledDateTextStyle = textDisabled;



				//28.09.2024: scrollview eventuelle Fehler beheben
				
				scrollViewKalender.HeightRequest = Convert.ToInt32(LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - 2 * topHeigth);

				calendar.MinimumHeightRequest = scrollViewKalender.HeightRequest / 2;


				sCalendar = new VerticalStackLayout()
				{
					Padding = new Thickness(0, 0, 0, 0)
				};
				sCalendar.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));



				// items for the calendar view
				Appointments = new RangeObservableCollection<itemBase>();
				CalenderAppointments = new RangeObservableCollection<itemBase>();
				calendar.AppointmentsSource = CalenderAppointments;
				
				calendar.SelectionChanged += Calendar_SelectionChanged;
				// Runs only when a month picker exists, which requires hasFilter. The display date
				// must be set and differ from the picker's current date; in that case the picker,
				// the list and the map are brought to the new month.
				calendar.ViewChanged += (s, e) =>
				{
					if (monthPicker != null)
					{
						var currentDate = calendar.DisplayDate;
						if (currentDate.Date != DateTime.MinValue)
						{
							if (calendar.DisplayDate.Date != monthPicker.currentDate)
							{
								monthPicker.SetStartDate(calendar.DisplayDate.Date);

								FilterList();

								HidePinInfo();
								if (slMap.IsVisible == true)
								{
									SwitchToMap();
								}
							}
						}
					}
				};

				sCalendar.Children.Add(calendar);

                // The items below the calendar use their own collection, ItemsKalender, with the
                // same row template and the same selection-to-tap handling as the main list.
                collectionViewCalendar = new TorreviaCollectionView();

                ItemsKalender = new RangeObservableCollection<itemBase>();
                ItemsKalender.CollectionChanged += ItemsKalender_CollectionChanged;

                collectionViewCalendar.ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical);
                // OneTime binding again, so ItemsKalender must be filled in place.
                collectionViewCalendar.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = ItemsKalender, Mode = BindingMode.OneTime });
                collectionViewCalendar.BackgroundColor = Colors.Transparent;
                // 19.01.2025: normale Colllectionview funktioniert nich so ganz gut, evtl. im Code anpassen
                collectionViewCalendar.SelectionChanged += (sender, e) =>
                {
                    if (collectionViewCalendar.SelectedItem != null)
                    {
                        ItemTappedEventArgs args = new ItemTappedEventArgs(collectionViewCalendar.SelectedItem, collectionViewCalendar.SelectedItem, 0);

                        DoSwitchContent(sender, args);

                        // Clearing the selection lets a row be chosen again; the null check
                        // ignores the resulting second event.
                        collectionViewCalendar.SelectedItem = null;
                    }
                };

                collectionViewCalendar.ItemTemplate = GetTemplate();

                collectionViewCalendar.WidthRequest = Convert.ToInt32(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor);
                collectionViewCalendar.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));

				// immer die items unter dem calendar anzeigen
                sCalendar.Children.Add(collectionViewCalendar);

                scrollViewKalender.Content = sCalendar;
				// The calendar and its item list scroll together inside one scroll view.
				slKalenderView.Children.Add(scrollViewKalender);

				// für keine items eine anzeige
				slNoEntriesKalender = new TorreviaNoEntry(QuaroRix.Texts.AppResourceTexts.lblNoEntries)
				{
					IsVisible = false,
					Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), Convert.ToInt32(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop)), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0)
				};
				// A separate empty-state view for the calendar pane, hidden until needed.
				slKalenderView.Children.Add(slNoEntriesKalender);

				// 18.01.2025: lottie für WITG view, null items und sonst setvisibility abhängig vom Lottie
				upsNoEntriesKalender = new Lottie(Lottie.UpsSeite);
				upsNoEntriesKalender.IsVisible = false;
				upsNoEntriesKalender.RepeatCount = -1;
				
				upsNoEntriesKalender.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - slNoEntriesKalender.Padding.HorizontalThickness;
				upsNoEntriesKalender.HeightRequest = LayoutDimensions.Instance.isLandscape ? LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2.5 : upsNoEntriesKalender.WidthRequest / 1.5;

				// https://stackoverflow.com/a/66770818
				var marginUpsNoEntriesKalender = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2 - upsNoEntriesKalender.HeightRequest;
				if (LayoutDimensions.Instance.isKioskLandscape == false && usedForGrouping == true)
				{
					marginUpsNoEntriesKalender -= topHeigth;
				}

				if (marginUpsNoEntriesKalender > 0)
				{
					upsNoEntriesKalender.Margin = new Thickness(0, marginUpsNoEntriesKalender, 0, 0);
				}

				// The animation starts hidden, unlike the list's, which inherits visibility from
				// its TorreviaNoEntry.
				slKalenderView.Children.Add(upsNoEntriesKalender);

                slHeaderAndList.Children.Add(slKalenderView);   
            }
            
            // Created empty and hidden. The month picker and calendar handlers check its IsVisible
            // to decide whether to rebuild the map.
            slMap = new StackLayout(){
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 0, 0, 0),
                IsVisible = false
            };

            slHeaderAndList.Children.Add(slMap);

			// 15.05.2025: nur im Kioskmodus: slAfter nach unten verschieben
			if (LayoutDimensions.Instance.isKioskLandscape == true && slAfterList.Children.Any())
			{
				SelveRo borderInfo = new SelveRo(){
					Radius = new CornerRadius(14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor, 0, 0),
				};

				// Top padding is added only when the month picker is not first. In kiosk landscape
				// the picker is always inserted at index 0 when it exists, so the padding appears
				// only on ungrouped screens.
				if(monthPicker == null || slAfterList.IndexOf(monthPicker) != 0)
				{
					borderInfo.Padding = new Thickness(0, topHeigth * 0.2, 0 , 0);
				}

                borderInfo.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorNavigationBar)));
				borderInfo.Content = slAfterList;
				slHeaderAndList.Children.Add(borderInfo);
			}
			else
			{
				slHeaderAndList.Children.Add(slAfterList);
			}

            AbsoluteLayout.SetLayoutBounds(slHeaderAndList, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(slHeaderAndList, AbsoluteLayoutFlags.All);
			// slHeaderAndList fills the root layout through proportional bounds. The root then
			// becomes the view's content, and its background follows the theme.
			alRootLayout.Children.Add(slHeaderAndList);
			Content = alRootLayout;
            Content.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
        }

	}
}
