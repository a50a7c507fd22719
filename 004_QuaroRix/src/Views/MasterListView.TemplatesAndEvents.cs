/*
 * Builds and drives the map pin info panel, the list and calendar templates, the list's URL and
 * title helpers, the empty-state switching and the search sheet of the master list. ShowPinInfo
 * builds a header with two arrow labels and a one-item detail list the first time, and on later
 * calls only rebinds them to the chosen pin. The arrows cycle through the items that share the
 * chosen pin's coordinates. LoadListData stores the loader data that the title, URL and tap
 * methods read later, so it has to run before them. The collection-changed handlers switch the
 * list, calendar and empty-state views as item counts change, and ShowSearch filters the list as
 * the user types.
 */
using QuaroRix.Data;
using static QuaroRix.Data.Logger;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.ApplicationModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Syncfusion.Maui.Scheduler;
using System.Text;
using Plugin.NFC;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace QuaroRix.Views
{
    /// <summary>
    /// ContentPage mit einer Master-Liste. Dafür sind die Abstrakten Eigenschaften/Methoden zu befüllen.
    /// </summary>
    public abstract partial class MasterListView : ViewContainer
    {
        /// <summary>
        /// anzeigen der Detail info wenn auf der Map ein Pin gewählt wird
        /// </summary>
        /// <param name="ev"></param>
        public void ShowPinInfo( LoadContentEventArgs ev)
        {
            // A null SourceItemData leaves the panel unchanged.
            if (ev.SourceItemData != null)
            {
                // The panel is rebound only when another pin is chosen or the panel has not been
                // built yet, so tapping the pin that is already shown does nothing.
                if (ev.SourceItemData != selectedPin || !sPinInfo.Children.Any())
                {
                    selectedPin = ev.SourceItemData;
                    // The header label binds to Title and takes this BindingContext from sPinInfo,
                    // so setting it here updates the heading.
                    sPinInfo.BindingContext = selectedPin;

                    // On the first call pinInfoDetailInfo is still null; it is created further
                    // down together with its items source.
                    if (pinInfoDetailInfo != null)
                    {
                        // A fresh one-item collection is used so that the detail template shows
                        // only the chosen pin.
                        BindableLayout.SetItemsSource(pinInfoDetailInfo, new ObservableCollection<itemBase>(new List<itemBase>() { selectedPin }));
                    }

                    // Counts the items at exactly the same latitude and longitude as the chosen
                    // pin. For example, three items at one point give pinCount 3 and the arrows
                    // show; a lone item gives 1 and they hide.
                    int pinCount = Items.Where(w => w.Latitude == selectedPin.Latitude && w.Longitude == selectedPin.Longitude).Count();
                    // Both arrow labels are created in the same header block, so only the back
                    // label is tested before both are used.
                    if (imgBackPinInfo != null)
                    {
                        // With one pin the arrow gets empty text, leaves the accessibility tree
                        // and lets taps pass through; the next arrow gets the same treatment.
                        imgBackPinInfo.Text = pinCount > 1 ? FontAwesome.FAChevronLeft : "";
                        AutomationProperties.SetIsInAccessibleTree(imgBackPinInfo, pinCount > 1);
                        imgBackPinInfo.InputTransparent = pinCount <= 1;

                        imgNextPinInfo.Text = pinCount > 1 ? FontAwesome.FAChevronRight : "";
                        AutomationProperties.SetIsInAccessibleTree(imgNextPinInfo, pinCount > 1);
                        imgNextPinInfo.InputTransparent = pinCount <= 1;
                    }

                    // hinzufügen des Headers
                    if (sPinInfo.Children.Count == 0)
                    {
                        #region tapped event back image
                        // Pin zurück bewegen
                        var tapGestureRecognizerLeft = new TapGestureRecognizer();
                        // The handler builds the list of pins at the current location again on
                        // each tap, because it reads the selectedPin field, which changes as the
                        // user steps through pins.
                        tapGestureRecognizerLeft.Tapped += (s, e) =>
                        {
                            try
                            {
                                var pins = Items.Where(w => w.Latitude == selectedPin.Latitude && w.Longitude == selectedPin.Longitude).ToList();
                                if (pins.Count > 1)
                                {
                                    // The position of the shown pin within that list tells which
                                    // neighbour to show next.
                                    int idx = pins.IndexOf(selectedPin);

                                    // Stepping back wraps around: with three pins, index 0 goes to
                                    // index 2, and index 2 goes to index 1.
                                    if (idx == 0)
                                    {
                                        selectedPin = pins.LastOrDefault();
                                    }
                                    else
                                    {
                                        selectedPin = pins[idx - 1];
                                    }

                                    // Both the header and the detail list are rebound here,
                                    // without calling ShowPinInfo again.
                                    sPinInfo.BindingContext = selectedPin;
                                    BindableLayout.SetItemsSource(pinInfoDetailInfo, new ObservableCollection<itemBase>(new List<itemBase>() { selectedPin }));
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure is only logged, and the panel keeps showing the
                                // previous pin.
                                Log.Invoke("PinBackward: " + ex.ToString());
                            }
                        };
                        #endregion

                        #region tapped event next image
                        // Pin vor bewegen
                        var tapGestureRecognizerRight = new TapGestureRecognizer();
                        tapGestureRecognizerRight.Tapped += (s, e) =>
                        {
                            try
                            {
                                var pins = Items.Where(w => w.Latitude == selectedPin.Latitude && w.Longitude == selectedPin.Longitude).ToList();
                                if (pins.Count > 1)
                                {
                                    int idx = pins.IndexOf(selectedPin);

                                    // Stepping forward wraps around: with three pins, index 2 goes
                                    // back to index 0.
                                    if (idx == pins.Count - 1)
                                    {
                                        selectedPin = pins.FirstOrDefault();
                                    }
                                    else
                                    {
                                        selectedPin = pins[idx + 1];
                                    }

                                    // This rebinding matches the back handler, so header and
                                    // detail always show the same pin.
                                    sPinInfo.BindingContext = selectedPin;
                                    BindableLayout.SetItemsSource(pinInfoDetailInfo, new ObservableCollection<itemBase>(new List<itemBase>() { selectedPin }));
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Invoke("PinForward: " + ex.ToString());
                            }
                        };
                        #endregion

                        #region add layout
                        // Only the top corners are rounded, and the radius scales with
                        // reduzeFaktor.
                        var bPinInfoHeader = new SelveRo();
                        bPinInfoHeader.Radius = new CornerRadius(LayoutDimensions.Instance.reduzeFaktor * 14, LayoutDimensions.Instance.reduzeFaktor * 14, 0, 0);
                        // The background is bound to the theme colour rather than set once, so it
                        // follows theme changes.
                        bPinInfoHeader.SetBinding(SelveRo.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));

                        var slPinInfoHeader = new StackLayout { Orientation = StackOrientation.Horizontal };
                        slPinInfoHeader.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;
                        // Left and right padding come from the content spacing, and top and bottom
                        // padding come from the detail spacing.
                        slPinInfoHeader.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop),
                                                                LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop));

                        // linkes Image
                        imgBackPinInfo = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow, null);
                        imgBackPinInfo.SetBinding(FontAwesomeIconTextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
                        imgBackPinInfo.VerticalTextAlignment = TextAlignment.Center;
                        imgBackPinInfo.Padding = new Thickness(0, 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);
                        // The arrow text is set again when it is created, because the update block
                        // above only runs once the labels exist.
                        imgBackPinInfo.Text = pinCount > 1 ? FontAwesome.FAChevronLeft : "";
                        AutomationProperties.SetIsInAccessibleTree(imgBackPinInfo, pinCount > 1);
                        // The tap is handled on the label itself, since the arrow is drawn as an
                        // icon font glyph.
                        imgBackPinInfo.GestureRecognizers.Add(tapGestureRecognizerLeft);
                        slPinInfoHeader.Children.Add(imgBackPinInfo);

                        // Anzeige title
                        var lblPinInfoHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailStatus, null);
                        // The binding takes Title from the chosen pin, which comes through the
                        // inherited BindingContext.
                        lblPinInfoHeader.SetBinding(FontAwesomeIconTextLabel.TextProperty, "Title");
                        lblPinInfoHeader.VerticalTextAlignment = TextAlignment.Center;
                        lblPinInfoHeader.HorizontalTextAlignment = TextAlignment.Center;
                        // Long titles stay on one line and are cut at the end, so the arrows keep
                        // their place.
                        lblPinInfoHeader.MaxLines = 1;
                        lblPinInfoHeader.LineBreakMode = LineBreakMode.TailTruncation;
                        slPinInfoHeader.Children.Add(lblPinInfoHeader);

                        // rechstes Image
                        imgNextPinInfo = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow, null);
                        imgNextPinInfo.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, 0, 0);

                        // The first width estimate takes the container width, minus its padding,
                        // minus 1.5 times the arrow font size as a guess at the arrow width, minus
                        // both arrows' paddings. The next arrow's padding is set just above, so
                        // that line must stay before this one.
                        lblPinInfoHeader.WidthRequest = slPinInfoHeader.WidthRequest - slPinInfoHeader.Padding.HorizontalThickness - (1.5 * imgBackPinInfo.FontSize) - imgBackPinInfo.Padding.HorizontalThickness - imgNextPinInfo.Padding.HorizontalThickness;

                        // Once the next arrow has been measured, the title width is worked out
                        // again from twice its real width, which treats both arrows as the same
                        // width.
                        imgNextPinInfo.PropertyChanged += (s, e) =>
                        {
                           if(e.PropertyName == VisualElement.WidthProperty.PropertyName)
                           {
                                // This replaces the font-size guess above and runs on every width
                                // change of the next arrow.
                                lblPinInfoHeader.WidthRequest = slPinInfoHeader.WidthRequest - slPinInfoHeader.Padding.HorizontalThickness - (2 * imgNextPinInfo.Width);
                           }
                        };

                        imgNextPinInfo.SetBinding(FontAwesomeIconTextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
                        imgNextPinInfo.VerticalTextAlignment = TextAlignment.Center;
                        imgNextPinInfo.Text = pinCount > 1 ? FontAwesome.FAChevronRight : "";
                        AutomationProperties.SetIsInAccessibleTree(imgNextPinInfo, pinCount > 1);
                        imgNextPinInfo.GestureRecognizers.Add(tapGestureRecognizerRight);
                        slPinInfoHeader.Children.Add(imgNextPinInfo);

                        // The header goes into sPinInfo first so that it sits above the detail
                        // list added below.
                        bPinInfoHeader.Content = slPinInfoHeader;
                        sPinInfo.Children.Add(bPinInfoHeader);
                        #endregion

                        #region add list
                        // hinzufügen der normalen Liste
                        pinInfoDetailInfo = new VerticalStackLayout();
                        // Taps in the detail list go to DoSwitchContent, which only reacts to
                        // ItemTappedEventArgs.
                        var templates = new TorreviaTemplates();
                        templates.Clicked += DoSwitchContent;
                        // The detail list starts with only the chosen pin, as the later rebinds
                        // do.
                        BindableLayout.SetItemsSource(pinInfoDetailInfo, new ObservableCollection<itemBase>(new List<itemBase>() { selectedPin }));
                        BindableLayout.SetItemTemplate(pinInfoDetailInfo, templates.ListMapTemplate(true, true));
                        sPinInfo.Children.Add(pinInfoDetailInfo);
                        #endregion
                    }
                }
            }
        }

        public MasterListView.eListImageTyp EListImageTyp { get; set; }

        public virtual string getUrlParameter()
        {
            // The result stays empty when no loader data has been stored.
            string result = "";
            if (this._loaderData == null)
                return result;

            StringBuilder addUrlParameter = new StringBuilder();

            // Only positive ids and non-empty category ids are added, each as a parameter starting
            // with "&". For example, KachelId 12, GelbeSeiteTypId 0 and KatId "5" give
            // "&kid=12&cid=5".
            if (this._loaderData.KachelId > 0)
                addUrlParameter.AppendFormat("&kid={0}", this._loaderData.KachelId);

            if (this._loaderData.GelbeSeiteTypId > 0)
                addUrlParameter.AppendFormat("&tid={0}", this._loaderData.GelbeSeiteTypId);

            if (!String.IsNullOrEmpty(this._loaderData.KatId))
                addUrlParameter.AppendFormat("&cid={0}", this._loaderData.KatId);

            result = addUrlParameter.ToString();
            return result;
        }

        /// <summary>
        /// The default is true; subclasses override it to turn the subtitle off.
        /// </summary>
        protected virtual bool ListHasSubtitle()
        {
            return true;
        }

        public override string getTrackingTitle()
        {
            // Falls back to getPageTitle, which in turn falls back to the base title, when no
            // caption is stored.
            if (_loaderData == null || string.IsNullOrEmpty(_loaderData.Capiton))
            {
                return getPageTitle();
            }
            return this._loaderData.Capiton;
        }

        public override string getPageTitle()
        {
            // The stored caption wins over the base title whenever it is non-empty.
            if (_loaderData == null || string.IsNullOrEmpty(_loaderData.Capiton))
            {
                return base.getPageTitle();
            }
            return this._loaderData.Capiton;
        }

        /// <summary>
        /// Needs _loaderData to be set, because the caption is written into it without a null
        /// check.
        /// </summary>
        public override void SetPageTitle(string title)
        {
            if (lblHeader != null)
            {
                lblHeader.Text = title;
            }
            // Storing the title as the caption makes getPageTitle and getTrackingTitle return it
            // from now on.
            this._loaderData.Capiton = title;
            base.SetPageTitle(title);
        }

        public itemBase source { get; set; }

        /// <summary>
        /// Ladefunktion für die Liste
        /// </summary>
        /// <param name="connection">Http-Connection</param>
        /// <param name="data">Parameter zum Laden, wird unter /Data/ExtensionClasses/ChangeTargetExtension.cs zusammengestellt</param>
        public void LoadListData(Gem2GoHttpConnection connection, ListLoadingData data, bool isReload = false)
        {
            // The data is stored even when it is null, and the title, URL and tap methods read it
            // later.
            this._loaderData = data;

            // The header is only filled when it is still empty, so a title already set through
            // SetPageTitle is kept.
            if (this.lblHeader != null && data != null && string.IsNullOrEmpty(this.lblHeader.Text) && !string.IsNullOrEmpty(this.getPageTitle()))
            {
                this.lblHeader.Text = this.getPageTitle();
            }

            // Filters are cleared on every load, including reloads.
            if (filters != null && filters.Any())
            {
                filters.Clear();
            }

            // The screen loads its items off the UI thread, then the list is shown.
            DoLoad(connection, isReload, data);
        }

        /// <summary>
        /// Methode, die aufgerufen wird wenn un auf der Liste eine Zeile berührt wird
        /// </summary>
        protected virtual void DoSwitchContent(object sender, EventArgs e)
        {
            // Other event types are ignored, so the handler only reacts to row taps.
            if (e is Microsoft.Maui.Controls.ItemTappedEventArgs)
            {
                // Int32.MinValue marks a missing house number. An empty hnrId keeps MinValue, "42"
                // gives 42, and a text that does not parse gives 0, because TryParse sets its
                // output to zero when it fails.
                int hnr = Int32.MinValue;
                if (!string.IsNullOrEmpty(hnrId))
                {
                    Int32.TryParse(hnrId, out hnr);
                }

                // The event copies the tile and filter data from _loaderData, so a tap needs
                // LoadListData to have run first.
                OnSwitchContent(sender, new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = this.ItemTappedFunction(),
                    KachelPosition = this._loaderData.KachelPosition,
                    KachelId = this._loaderData.KachelId,
                    KachelGid = this._loaderData.KachelGuid,
                    SourceItemData = (itemBase)((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item,
                    HnrId = hnr,
                    ShowAdditionalFilter = _loaderData.ShowAdditionalFilter,
                    SenderItem = _loaderData.SenderItem
                });
            }
        }

        /// <summary>
        /// Header der Liste für den Listview
        /// </summary>
        protected virtual DataTemplate getHeaderTemplate()
        {
            // The factory runs once for each header the list creates, so each header gets its own
            // controls.
            return new DataTemplate(() =>
            {
                var label = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItem, null);
                label.SetBinding(FontAwesomeIconTextLabel.TextProperty, new Binding("Name"));
                label.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

                var header = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };
                header.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                // Left padding is half the content spacing; top and bottom padding are 5 units
                // scaled by reduzeFaktor.
                header.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 2,
                                                5 * LayoutDimensions.Instance.reduzeFaktor,
                                                LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                                                5 * LayoutDimensions.Instance.reduzeFaktor);

                header.ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition() };
                header.RowDefinitions = new RowDefinitionCollection { new RowDefinition() };

                var sl = new StackLayout();
                // EndAndExpand pushes the name label to the bottom of the header cell.
                sl.VerticalOptions = LayoutOptions.EndAndExpand;
                sl.SetBinding(StackLayout.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                sl.Children.Add(label);
                header.Add(sl, 0, 0);
                return header;
            });
        }

        /// <summary>
        /// bottom-spacer für den listview
        /// </summary>
        protected virtual DataTemplate GetFooterTemplate()
        {
            // A transparent spacer that keeps the last rows clear of whatever sits at the bottom
            // of the screen.
            return new DataTemplate(() =>
            {
                var footer = new StackLayout();

                footer.Spacing = 0;
                footer.BackgroundColor = Colors.Transparent;
                // Minimum and requested height are both set, so the spacer is not shrunk below
                // GetBottomSpacerSize.
                footer.MinimumHeightRequest = GetBottomSpacerSize();
                footer.HeightRequest = GetBottomSpacerSize();
                footer.VerticalOptions = LayoutOptions.FillAndExpand;
                footer.HorizontalOptions = LayoutOptions.FillAndExpand;
                return footer;
            });
        }

        /// <summary>
        /// The default row template; subclasses override it to change the row layout.
        /// </summary>
        protected virtual DataTemplate GetTemplate()
        {
            return templates.BasicListTemplate(true, false, false, true, true, true, true);
        }

        /// <summary>
        /// This one takes its header from the shared templates and is a separate method from
        /// getHeaderTemplate above.
        /// </summary>
        protected virtual DataTemplate GetHeaderTemplate()
        {
            return templates.GetMasterListViewHeaderTemplate();
        }

        #region Hilfsmethoden und Events
        /// <summary>
        /// Views added here sit in slBeforeList, ahead of the list.
        /// </summary>
        protected void addViewBeforeList(View view)
        {
            slBeforeList.Children.Add(view);
        }

        protected void RemoveViewBeforeList(View view)
        {
            slBeforeList.Children.Remove(view);
        }

        /// <summary>
        /// The view is appended to slList, after whatever that layout already holds.
        /// </summary>
        protected void addViewAfterList(View view)
        {
            slList.Children.Add(view);
        }

        private void GroupItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Runs only in grouped mode without DX grouping; Items_CollectionChanged covers the
            // other case, so the two handlers never both switch visibility.
            if (usedForGrouping && !isDXGrouping)
            {
                // The sender must be the grouped RangeObservableCollection for this cast to work.
                collectionViewList.IsVisible = ((RangeObservableCollection<groupItem>)sender).Count > 0;

                slNoEntries.IsVisible = !collectionViewList.IsVisible;
                if (scrollViewKalender != null)
                {
                    // When calendar appointments exist, the calendar shows or hides by their count
                    // rather than by the list.
                    scrollViewKalender.IsVisible = CalenderAppointments != null ? CalenderAppointments.Count > 0 : collectionViewList.IsVisible;
                }
                if (slNoEntriesKalender != null)
                {
                    slNoEntriesKalender.IsVisible = CalenderAppointments != null ? CalenderAppointments.Count <= 0 : !collectionViewList.IsVisible;
                    // This empty-state view always takes the opposite visibility of the calendar
                    // scroll view.
                    if (upsNoEntriesKalender != null && scrollViewKalender != null)
                        upsNoEntriesKalender.IsVisible = !scrollViewKalender.IsVisible;
                }
            }
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // This condition is the exact opposite of the grouped handler's, so only one of the
            // two acts for a given mode.
            if (!usedForGrouping || isDXGrouping)
            {
                collectionViewList.IsVisible = ((RangeObservableCollection<itemBase>)sender).Count > 0;

                slNoEntries.IsVisible = !collectionViewList.IsVisible;
                if (scrollViewKalender != null)
                {
                    // Without grouping, the calendar simply follows the list's visibility.
                    scrollViewKalender.IsVisible = collectionViewList.IsVisible;
                }
                if (slNoEntriesKalender != null)
                {
                    slNoEntriesKalender.IsVisible = !collectionViewList.IsVisible;
                    if (upsNoEntriesKalender != null && scrollViewKalender != null)
                        upsNoEntriesKalender.IsVisible = !scrollViewKalender.IsVisible;
                }
            }
        }

        private void ItemsKalender_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The day list and its empty-state label always show opposite visibility.
            collectionViewCalendar.IsVisible = ((RangeObservableCollection<itemBase>)sender).Count > 0;
            slNoEntriesKalender.IsVisible = !collectionViewCalendar.IsVisible;
            if (upsNoEntriesKalender != null && scrollViewKalender != null)
                upsNoEntriesKalender.IsVisible = !scrollViewKalender.IsVisible;
        }

        private void Calendar_SelectionChanged(object sender, SchedulerSelectionChangedEventArgs e)
        {
            // The update is posted to the main thread because ItemsKalender feeds a view that is
            // on screen.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Clearing first means a deselection, where NewValue is null, leaves the day list
                // empty.
                ItemsKalender.Clear();

                if (e.NewValue != null && e.NewValue.HasValue)
                {
                    if (e.NewValue != null && e.NewValue.HasValue)
                    {
                        // Matches on year, month and day only. An appointment at 18:30 matches a
                        // selection at midnight of the same day.
                        var n = Appointments.Where(w => w.ItemDate.Year == e.NewValue.Value.Year && w.ItemDate.Month == e.NewValue.Value.Month && w.ItemDate.Day == e.NewValue.Value.Day);
                        ItemsKalender.AddRange(n, NotifyCollectionChangedAction.Add);
                    }
                }
            });
        }
        #endregion

        /// <summary>
        /// When grouped, the groups are flattened into a new collection, so changes to the result
        /// do not reach the list. When not grouped, the list's own collection is returned.
        /// </summary>
        protected ObservableCollection<itemBase> CurrentListItems
        {
            get
            {
                if (collectionViewList.ItemsSource is ObservableCollection<groupItem>)
                {
                    return new ObservableCollection<itemBase>(((ObservableCollection<groupItem>)collectionViewList.ItemsSource).SelectMany(s => s.Select(a => a as itemBase)));
                }

                return (ObservableCollection<itemBase>)collectionViewList.ItemsSource;
            }
        }

        public override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        private void ShowSearch()
        {
            // The search bar and a looping animation are stacked into one layout that becomes the
            // sheet content.
            var slsearch = new VerticalStackLayout();

            var searchBar = new TorreviaSearch(AppResourceTexts.lblSuchePlaceholder, this.filteredText, null, true, false);
            // On each text change, the text is stored, the list is filtered, any pin info is
            // hidden, and the map is redrawn if it is showing.
            searchBar.TextChanged += (s, e) => {
                this.filteredText = e.NewTextValue;
                this.FilterList();
                this.HidePinInfo();
                if(slMap.IsVisible)
                {
                    SwitchToMap();
                }

                // The icon turns into the "search plus" glyph while a filter text is set, and back
                // to the plain search glyph when the text is empty.
                imgSearch.Text = string.IsNullOrEmpty(this.filteredText) ? FontAwesome.FASearch : FontAwesome.FASearchPlus;
            };
            // On submit, a sheet event with no message or content is raised.
            searchBar.Completed += (s, e) =>
            {
                OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs());
            };
            slsearch.Children.Add(searchBar);

            var lottieSearch = new Lottie(Lottie.Suchfunktion);
            lottieSearch.RepeatCount = -1;
            lottieSearch.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - this.slNoEntries.Padding.HorizontalThickness;
            // In landscape the height is the container height divided by 2.5. In portrait it is
            // the width divided by 1.5, so a width of 300 gives a height of 200.
            lottieSearch.HeightRequest = LayoutDimensions.Instance.isLandscape ? LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2.5 : lottieSearch.WidthRequest / 1.5;
            slsearch.Children.Add(lottieSearch);

            // The sheet carries the search heading as its message and the prepared layout as its
            // content.
            OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs()
            {
                Meldung = AppResourceTexts.lblSuche,
                Content = slsearch
            });
        }
    }
}
