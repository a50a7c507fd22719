/*
 * Builds an explore screen: a top bar with a settings icon, a search box, and a grouped list that
 * starts with a horizontal strip of feature worlds followed by collapsible menu groups. The
 * constructor builds the layout and a one-second dispatcher timer. LoadData fills the worlds and
 * groups on a background task and then publishes them to ItemsMenu on the main thread. Typing
 * three or more characters arms the timer countdown. The next tick matches local tiles and runs a
 * server search off the UI thread, then writes the merged hits into ItemsSuche. Both collections
 * raise change events that decide which of three views is visible: the menu list, the search
 * results, or the no-entries panel.
 */
using DevExpress.Maui.Core;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.BelraZo.TorreviaSearch;

namespace QuaroRix.Views
{
    /// <summary>
    /// Screen container for the explore tab. It keeps the menu and search collections, the
    /// countdown that drives the delayed search, and the templates that render worlds, group
    /// headers and menu items.
    /// </summary>
    public class ErkundenStartView : ViewContainer
    {
        /// <summary>
        /// Root layout that holds the header-and-list stack stretched over the full area
        /// (proportional bounds 0,0,1,1).
        /// </summary>
        protected AbsoluteLayout alRootLayout;

        /// <summary>
        /// Outer wrapper of the top bar. It carries the rounded header border and is the first
        /// child of slHeaderAndList.
        /// </summary>
        public VerticalStackLayout slTopBar;
        public AbsoluteLayout alTopBar;

        /// <summary>
        /// Vertical stack holding, in order, the top bar, the search area, the menu list, the
        /// search result list and the no-entries panel.
        /// </summary>
        public StackLayout slHeaderAndList;
        TextLabel lblHeader;

        /// <summary>
        /// Search area (search box plus loading spinner). Its measured height is subtracted from
        /// the page height to size both lists in OnSizeAllocated.
        /// </summary>
        private VerticalStackLayout slInhalt;

        /// <summary>
        /// Flat list of search hits bound to ItemsSuche. It starts hidden and is shown only by the
        /// collection-changed handlers.
        /// </summary>
        public TorreviaCollectionView collectionvSucheItems;

        /// <summary>
        /// Grouped list bound to ItemsMenu. Each group is a groupItemErkunden, either the world
        /// strip header or a menu group.
        /// </summary>
        public TorreviaCollectionView collectionViewList;
        /// <summary>
        /// Last size handled in OnSizeAllocated, so the height work runs only when the size
        /// actually changes.
        /// </summary>
        double curWidth;
        double curHeight;

        /// <summary>
        /// These initial instances are replaced in the constructor before any binding or handler is
        /// attached. Only the constructor's instances are bound, so these fields must not be
        /// reassigned after construction.
        /// </summary>
        public RangeObservableCollection<groupItemErkunden> ItemsMenu = new RangeObservableCollection<groupItemErkunden>();
        public RangeObservableCollection<itemBase> ItemsSuche = new RangeObservableCollection<itemBase>();

        /// <summary>
        /// Search box control; its input is read by the timer tick, the back button handler and the
        /// visibility handlers.
        /// </summary>
        private TorreviaSearch suche;
        VerticalStackLayout slNoEntries;

        /// <summary>
        /// World entries shown in the horizontal strip. LoadData clears and refills this same list
        /// instance, and the strip template binds to it directly.
        /// </summary>
        List<worldItem> worldItems = new List<worldItem>();

        IDispatcherTimer timer;
        /// <summary>
        /// Handle of the most recent background search; it is only started, never awaited.
        /// </summary>
        Task taskSearch;
        /// <summary>
        /// Countdown in timer ticks before a search runs. A value of 1 means "search on the next
        /// tick". Int32.MaxValue is set while a search is in flight, so the tick keeps decrementing
        /// it far from zero and no second search starts until text changes or focus resets it to 1.
        /// </summary>
        Int32 textChangedTimeout = 0;
        private ActivityIndicator loading;

        /// <summary>
        /// Connection handed to LoadData; the search task needs it for the server call and for Gnr
        /// when loading results.
        /// </summary>
        private Gem2GoHttpConnection connection;

        /// <summary>
        /// Groups built by LoadData on the background task, then added to ItemsMenu in one range
        /// call on the main thread.
        /// </summary>
        List<groupItemErkunden> menuItems = new List<groupItemErkunden>();
        /// <summary>
        /// Semicolon-terminated list of expanded group onr values, for example "3;7;", persisted
        /// per Gnr. Null means nothing was ever saved, which LoadData treats as "expand only the
        /// first group".
        /// </summary>
        string expandedGroups;

        private Grid topGrid;

        /// <summary>
        /// Builds the full view tree once, wires both collections to the visibility handlers, and
        /// sets up the search timer and search-box events. Data arrives later through LoadData.
        /// </summary>
        public ErkundenStartView()
        {
            // Visibility of the search list, the menu list and the no-entries panel is driven here
            // by the collection-changed handlers rather than by the container.
            AutoSwitchVisibility = false;

            //Layout
            alRootLayout = new AbsoluteLayout();
            IsClippedToBounds = true;

            //TopBar
            slHeaderAndList = new StackLayout();
            this.lblHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListHeader, null);

            slTopBar = new VerticalStackLayout { Spacing = 0 };
            SelveRo headerBorder = new SelveRo();
            // Only the bottom-left and bottom-right corners are rounded, each 14 scaled by
            // reduzeFaktor, so the header looks attached to the top edge.
            headerBorder.Radius = new CornerRadius(0, 0, 14*LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor);
            headerBorder.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
            alTopBar = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar),
                MinimumHeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar)
            };
            topGrid = new Grid() { Padding = new Thickness(0, 0,0,0) };
            // Three columns at 20%, 60% and 20% of the scaled container width, with the title in
            // the middle and settings at the right. For example, a width of 400 gives 80, 240 and
            // 80. OnSizeAllocated recomputes them.
            topGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.2 });
            topGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.6 });
            topGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.2 });
            topGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Star });
            topGrid.VerticalOptions = LayoutOptions.FillAndExpand;
            topGrid.HorizontalOptions = LayoutOptions.FillAndExpand;

            AbsoluteLayout.SetLayoutBounds(topGrid, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(topGrid, AbsoluteLayoutFlags.All);
            // This local label shadows the lblHeader field and is the one actually placed in the
            // top bar.
            TextLabel lblHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader, null);
            lblHeader.AutoSizeLengthDependent = true;
            lblHeader.Text = AppResourceTexts.lblErkunden;
            lblHeader.VerticalTextAlignment = TextAlignment.Center;
            lblHeader.HorizontalTextAlignment = TextAlignment.Center;
            lblHeader.HorizontalOptions = LayoutOptions.Center;
            lblHeader.VerticalOptions = LayoutOptions.Center;
            SemanticProperties.SetHeadingLevel(lblHeader, SemanticHeadingLevel.Level1);
            topGrid.Add(lblHeader, 1, 0);
            TapGestureRecognizer tapgrSettings = new TapGestureRecognizer();
            // Opens the settings view through the generic view switch with an empty menuItem as
            // source data.
            tapgrSettings.Tapped += (s, e) =>
            {
                OnSwitchContent(s, new LoadContentEventArgs
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    SourceItemData = new menuItem(),
                    TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.settings,
                });
            };
            FontAwesomeIconTextLabel slSettingsIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularAction, null);
            slSettingsIcon.Text = FontAwesome.FAGearComplex;
            slSettingsIcon.HorizontalOptions = LayoutOptions.End;
            slSettingsIcon.VerticalOptions = LayoutOptions.Center;
            // Horizontal padding enlarges the tap area of the gear icon to the content spacing on
            // both sides.
            slSettingsIcon.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);
            slSettingsIcon.GestureRecognizers.Add(tapgrSettings);
            Tools.FixFontawesomeHeight(slSettingsIcon);

            // Screen readers hear the settings description followed by the button suffix text.
            SemanticProperties.SetDescription(slSettingsIcon, AppResourceTexts.spropensettings + AppResourceTexts.lblSchaltfläche);
            topGrid.Add(slSettingsIcon, 2, 0);
            alTopBar.Children.Add(topGrid);
            headerBorder.Content = alTopBar;
            slTopBar.Children.Add(headerBorder);
            slHeaderAndList.Children.Add(slTopBar);

            slInhalt = new VerticalStackLayout { Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)), Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) };

            ItemsSuche = new RangeObservableCollection<itemBase>();
            ItemsMenu = new RangeObservableCollection<groupItemErkunden>();
            // Both handlers recompute the three-way visibility each time the menu or the search
            // results change.
            ItemsMenu.CollectionChanged += new NotifyCollectionChangedEventHandler(Items_CollectionChanged);
            ItemsSuche.CollectionChanged += new NotifyCollectionChangedEventHandler(ItemsSuche_CollectionChanged);

            suche = new TorreviaSearch(AppResourceTexts.lblSuchePlaceholder);
            collectionViewList = new TorreviaCollectionView();
            collectionViewList.IsGrouped = true;
            // The group header and item templates are each given both a world template and a
            // menu-group template, and ErkundenDataTemplateSelector chooses between them. LoadData
            // creates both selectors again after the data is built.
            collectionViewList.GroupHeaderTemplate = new ErkundenDataTemplateSelector
            {
                WorldTemplateHeader = WorldTemplateHeader(),
                MenuGroupTemplate = MenuGroupHeaderTemplate()
            };
            collectionViewList.ItemTemplate = new ErkundenDataTemplateSelector
            {
                WorldTemplateHeader = WorldTemplateHeaderItem(),
                MenuGroupTemplate = MenuItemTemplate()
            };
            collectionViewList.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
            // OneTime binding to the collection instance; later content changes reach the list
            // only through the collection's change notifications.
            collectionViewList.SetBinding(ItemsView.ItemsSourceProperty, new Binding() { Source = ItemsMenu, Mode = BindingMode.OneTime });
            collectionViewList.BackgroundColor = Colors.Transparent;
            // Clears any selection right away, so rows never stay highlighted; navigation comes
            // from the tap recognizers inside the templates.
            collectionViewList.SelectionChanged += (object sender, SelectionChangedEventArgs e) =>
            {
                if (collectionViewList.SelectedItem != null)
                {
                    collectionViewList.SelectedItem = null;
                }
            };

            collectionvSucheItems = new TorreviaCollectionView();
            collectionvSucheItems.IsVisible = false;
            collectionvSucheItems.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
            collectionvSucheItems.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = ItemsSuche, Mode = BindingMode.OneTime });
            collectionViewList.SelectionMode = Microsoft.Maui.Controls.SelectionMode.None;
            collectionvSucheItems.BackgroundColor = Colors.Transparent;
            collectionvSucheItems.SelectionChanged += (object sender, SelectionChangedEventArgs e) =>
            {
                // Setting SelectedItem back to null raises SelectionChanged again, and the null
                // check makes that second call do nothing.
                if (collectionvSucheItems.SelectedItem != null)
                {
                    // Unfocusing the box fires its Unfocused event, which stops the timer before
                    // navigation.
                    suche.SetUnfocus();
                    // Wraps the hit as ItemTappedEventArgs, so DoSwitchContent handles it the same
                    // way as a tapped menu row.
                    var item = new ItemTappedEventArgs(collectionvSucheItems.SelectedItem, collectionvSucheItems.SelectedItem, 0);
                    DoSwitchContent(sender, item);
                    collectionvSucheItems.SelectedItem = null;
                }
            };
            TorreviaTemplates torreviaTemplates = new TorreviaTemplates();

            collectionvSucheItems.ItemTemplate = torreviaTemplates.SimpleTemplate(false, true);

            // Provisional height until OnSizeAllocated measures real sizes: container height minus
            // four top-bar heights. For example, 800 − 4 × 60 = 560.
            collectionViewList.HeightRequest = collectionvSucheItems.HeightRequest = (int)(LayoutDimensions.Instance.appContainerHeightCurrent - 4 * alTopBar.HeightRequest);

            suche = new TorreviaSearch(AppResourceTexts.lblSuchePlaceholder);

            // Spinner shown only while a server search is running; both the success path and the
            // error path hide it again.
            loading = new ActivityIndicator()
            {
                IsRunning = false,
                IsVisible = false,
                Color = ThemeColor.Instance.ColorBlack,
                HeightRequest = 30
            };

            // Countdown timer for the delayed search. It ticks once a second while the search box
            // has focus (StartTimer and StopTimer).
            timer = Dispatcher.CreateTimer();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += (s, e) =>
            {
                // Logs small countdown values only; the in-flight value Int32.MaxValue is not
                // logged.
                if (textChangedTimeout < 10)
                {
                    Logger.Log($"Erkunden Timeout: {textChangedTimeout}");
                }
                // Trace: typing "bad" sets the timeout to 1; the next tick decrements it to 0, the
                // trimmed text has 3 characters, and the search starts. With "ba" the countdown
                // also reaches 0, but nothing runs.
                if (textChangedTimeout > 0)
                {
                    textChangedTimeout--;
                    var search = suche.input.Text != null ? suche.input.Text.Trim() : "";
                    if (textChangedTimeout == 0 && search.Length >= 3)
                    {
                        // Blocks further triggers while this search runs. It is reset to 1 by text
                        // changes, focus changes, or a detected stale result.
                        textChangedTimeout = Int32.MaxValue;
                        loading.IsVisible = true;
                        loading.IsRunning = true;
                        // Runs on a pool thread. UI objects are changed only inside the
                        // BeginInvokeOnMainThread callbacks below.
                        taskSearch = new Task(() =>
                        {
                            try
                            {
                                List<jsonSuche> searchResult = null;
                                // In a bonus world only tiles with KachelId 1, 2 or 7 or lower ids
                                // qualify, that is KachelId ≤ 2 or == 7. Otherwise every tile
                                // except the kommunalvapushes function qualifies. These ids are
                                // also sent to the server.
                                List<menuItem> searchedAllKacheln = Tools.instanceMenuItems.Where(w => Tools.IsBonusWorld ? w.KachelId <= 2 || w.KachelId == 7 : !(w.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.kommunalvapushes)).ToList();
                                // Local tile match: case-insensitive containment in the tile's
                                // SearchTerm (when set) or its Text.
                                List<menuItem> searchedKacheln = searchedAllKacheln.Where(x => (x.SearchTerm != null && x.SearchTerm.Contains(search, StringComparison.InvariantCultureIgnoreCase))
                                    || x.Text.Contains(search, StringComparison.InvariantCultureIgnoreCase)).ToList();
                                // The query text is URL-escaped and the tile ids are joined with
                                // commas, for example "1,2,7". .Result blocks this pool thread
                                // until the response arrives.
                                searchResult = this.connection.getDataList<jsonSuche>("suche", new KeyValuePair<string, string>("search", Uri.EscapeDataString(search)), new KeyValuePair<string, string>("kachelids", String.Join(",", searchedAllKacheln.Select(s => s.KachelId))), new KeyValuePair<string, string>("world", ((int)Tools.eWorlds).ToString())).Result;
                                // If the box text changed while the request was running, the
                                // result is dropped and the timeout is set to 1, so the next tick
                                // searches the new text.
                                if (search != (suche.input.Text != null ? suche.input.Text.Trim() : ""))
                                {
                                    textChangedTimeout = 1;
                                    return;
                                }
                                if (searchResult != null || searchedKacheln != null)
                                {
                                    // Builds the list on the main thread: local tile hits come
                                    // first, then server hits.
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        List<sucheItem> res = new List<sucheItem>();
                                        if (searchedKacheln != null && searchedKacheln.Any())
                                        {
                                            foreach (menuItem searchedKachel in searchedKacheln)
                                            {
                                                // Adds a local tile only if no entry with that
                                                // KachelId and onrAsInt ≤ 0 is already present, so
                                                // each tile appears at most once as a tile-level
                                                // hit.
                                                if (!res.Any(a => a.KachelId == searchedKachel.KachelId && a.onrAsInt <= 0))
                                                    res.Add(new sucheItem
                                                    {
                                                        KachelId = searchedKachel.KachelId,
                                                        Bez = searchedKachel.Title,
                                                        SubTitle = searchedKachel.Title
                                                    });
                                            }
                                        }
                                        if (searchResult != null && searchResult.Any())
                                        {
                                            // Server hits are ordered by where the query appears
                                            // in bez. For "bad", "Badesee" (index 0) comes before
                                            // "Freibad" (index 4), and titles without the text
                                            // sort last as int.MaxValue. OrderBy keeps the server
                                            // order for ties.
                                            foreach (var item in searchResult
                                            .OrderBy(x => { int index = x.bez.IndexOf(search, StringComparison.InvariantCultureIgnoreCase); return index >= 0 ? index : int.MaxValue; }))
                                            {
                                                sucheItem si = new sucheItem();
                                                // Fills the hit from its JSON using the connection's
                                                // Gnr. Its KachelId is then used to look up the
                                                // owning tile.
                                                si.loadFromJson(connection.Gnr, true, item);

                                                menuItem kachel = Tools.instanceMenuItems.Where(x => x.KachelId == si.KachelId).FirstOrDefault();
                                                if (kachel != null)
                                                {
                                                    // The subtitle shows the title of the tile the hit
                                                    // belongs to, when that tile is known.
                                                    si.SubTitle = kachel.Title;
                                                }
                                                res.Add(si);
                                            }
                                        }
                                        // Reports the query and the hit count to the tracker on a
                                        // separate task, so the UI callback does not wait for it.
                                        _ = Task.Run(async () =>
                                        {
                                            Tools.piwikTracker.trackAction(null, null, null, search, res.Count);
                                        });

                                        // For an empty result the explicit Clear raises a change
                                        // event, which runs ItemsSuche_CollectionChanged and shows
                                        // the no-entries panel.
                                        if (!res.Any())
                                        {
                                            ItemsSuche.Clear();
                                        }
                                        ItemsSuche.ReplaceRange(res);
                                        loading.IsVisible = false;
                                        loading.IsRunning = false;
                                    });
                                }
                                else
                                {
                                    Tools.piwikTracker.trackAction(null, null, null, search, 0);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(ex.ToString());
                                // On failure the results are cleared and the spinner hidden on the
                                // main thread. The countdown keeps its in-flight value until the
                                // text or focus changes.
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    dbg();
                                    loading.IsVisible = false;
                                    loading.IsRunning = false;
                                });

                            }

                        });
                        taskSearch.Start();
                    }
                }
            };

            // The timer runs only while the box has focus; both transitions reset the countdown to
            // 1.
            suche.input.Focused += (s, e) =>
            {
                StartTimer();
            };
            suche.input.Unfocused += (s, e) =>
            {
                StopTimer();
            };
            suche.TextChanged += (TextChange)((object s, TextChangedEventArgs e) =>
            {
                // Nonblank text of one or two characters leaves the countdown untouched, so
                // earlier results stay on screen until at least three characters are typed.
                if (!string.IsNullOrWhiteSpace(e.NewTextValue))
                {
                    if (e.NewTextValue.Trim().Length >= 3)
                    {
                        textChangedTimeout = 1;
                    }
                }
                else
                {
                    // Blank text clears the results and recomputes visibility directly. The next
                    // tick finds fewer than three characters and runs no search.
                    textChangedTimeout = 1;
                    ItemsSuche.Clear();

                    bool hasData = ItemsSuche.Count > 0;
                    bool isSearch = suche != null && !string.IsNullOrEmpty(suche.input.Text);
                    collectionvSucheItems.IsVisible = isSearch && hasData;
                    slNoEntries.IsVisible = isSearch && !hasData;
                    collectionViewList.IsVisible = !collectionvSucheItems.IsVisible && !slNoEntries.IsVisible;
                }
            });
            suche.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0);

            slInhalt.Children.Add(suche);
            slInhalt.Children.Add(loading);
            slHeaderAndList.Children.Add(slInhalt);
            slHeaderAndList.Children.Add(collectionViewList);
            slHeaderAndList.Children.Add(collectionvSucheItems);

            // Created after the lists, but before any collection can change: both change handlers
            // dereference slNoEntries.
            slNoEntries = GetNoEntry();
            slNoEntries.IsVisible = false;
            slHeaderAndList.Children.Add(slNoEntries);

            AbsoluteLayout.SetLayoutBounds(slHeaderAndList, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(slHeaderAndList, AbsoluteLayoutFlags.All);

            alRootLayout.Children.Add(slHeaderAndList);
            Content = alRootLayout;
            // The background follows the theme's white colour through a binding, so theme switches
            // apply without rebuilding the view.
            Content.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
        }

        /// <summary>
        /// Stores the connection, builds the world strip and menu groups on a background task, then
        /// on the main thread resets the search, fills ItemsMenu in one range call and raises
        /// ContentLoaded with success.
        /// </summary>
        public void LoadData(Gem2GoHttpConnection connection, List<menuGroup> menuGroups)
        {
            this.connection = connection;
            _ = Task.Factory.StartNew(async () =>
            {
                menuItems = new List<groupItemErkunden>();
                worldItems.Clear();

                // The worlds are added in a fixed order, which is the order of the horizontal
                // strip. Parking and the office world appear only outside kiosk mode (KioskGnr 0).
                if (Tools.HasHandyparkenWorld && App.KioskGnr == 0)
                {
                    menuItem handyparkenWorld = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoFunktion.telteviahandyparken);
                    if (handyparkenWorld != null)
                    {
                        // Uses the tile's icon when it has one, else a default icon. The caption
                        // always comes from HandyparkenWorldName, even when the tile is found.
                        worldItems.Add(new Sql.worldItem { FontChar = String.IsNullOrEmpty(handyparkenWorld.FontChar) ? FontAwesome.FAIdCard : handyparkenWorld.FontChar, Text = Tools.HandyparkenWorldName, KachelFunktion = Gem2GoFunktion.telteviahandyparken });
                    }
                    else
                    {
                        worldItems.Add(new Sql.worldItem { FontChar = FontAwesome.FAParking, Text = Tools.HandyparkenWorldName, KachelFunktion = Gem2GoFunktion.telteviahandyparken });
                    }
                }

                if (Tools.HasMeinAmtWorld && App.KioskGnr == 0)
                {
                    // This world shows a bundled image instead of a font icon.
                    worldItems.Add(new Sql.worldItem { IconImage = "meinamt.png", Text = Tools.MeinAmtWorldName, KachelFunktion = Gem2GoFunktion.meinamt });
                }

                if (Tools.HasBonusWorld)
                {
                    menuItem bonusWorld = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoFunktion.bonuswelt);
                    if (bonusWorld != null)
                    {
                        // When the tile exists, its own text becomes the caption. Otherwise the
                        // configured world name is used, with the same icon fallback.
                        worldItems.Add(new Sql.worldItem { FontChar = String.IsNullOrEmpty(bonusWorld.FontChar) ? FontAwesome.FAGift : bonusWorld.FontChar, Text = bonusWorld.Text, KachelFunktion = Gem2GoFunktion.bonuswelt });
                    }
                    else
                    {
                        worldItems.Add(new Sql.worldItem { FontChar = FontAwesome.FAGift, Text = Tools.BonusWorldName, KachelFunktion = Gem2GoFunktion.bonuswelt });
                    }
                }
                if (Tools.HasVereinsmanager)
                {
                    // The club world is found as a gslist tile with GelbeseiteTypId 8. Its caption
                    // is always VereinWorldName, and it opens the vereinsmanager function.
                    menuItem vereinswelt = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoFunktion.gslist && a.GelbeseiteTypId == 8);
                    if (vereinswelt != null)
                    {
                        worldItems.Add(new Sql.worldItem { FontChar = String.IsNullOrEmpty(vereinswelt.FontChar) ? FontAwesome.FAFutbol : vereinswelt.FontChar, Text = Tools.VereinWorldName, KachelFunktion = Gem2GoFunktion.vereinsmanager });
                    }
                    else
                    {
                        worldItems.Add(new Sql.worldItem { FontChar = FontAwesome.FAFutbol, Text = Tools.VereinWorldName, KachelFunktion = Gem2GoFunktion.vereinsmanager });
                    }
                }
                if (Tools.HasTelsarixWorld)
                {
                    menuItem telsarixWorld = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoFunktion.asutwelt);
                    if (telsarixWorld != null)
                    {
                        worldItems.Add(new Sql.worldItem { FontChar = String.IsNullOrEmpty(telsarixWorld.FontChar) ? FontAwesome.FAKey : telsarixWorld.FontChar, Text = telsarixWorld.Text, KachelFunktion = Gem2GoFunktion.asutwelt });
                    }
                    else
                    {
                        worldItems.Add(new Sql.worldItem { FontChar = FontAwesome.FAKey, Text = Tools.TelsarixWorldName, KachelFunktion = Gem2GoFunktion.asutwelt });
                    }
                }
                if (Tools.HasTalberexWorld)
                {
                    menuItem talberexWorld = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoFunktion.talberexwelt);
                    if (talberexWorld != null)
                    {
                        worldItems.Add(new Sql.worldItem { FontChar = String.IsNullOrEmpty(talberexWorld.FontChar) ? FontAwesome.FARecycle : talberexWorld.FontChar, Text = talberexWorld.Text, KachelFunktion = Gem2GoFunktion.talberexwelt });
                    }
                    else
                    {
                        worldItems.Add(new Sql.worldItem { FontChar = FontAwesome.FARecycle, Text = Tools.TalberexWorldName, KachelFunktion = Gem2GoFunktion.talberexwelt });
                    }
                }
                if (Tools.HasGemCardWorld)
                {
                    menuItem gemcardWorld = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoFunktion.gemcardwelt);
                    if (gemcardWorld != null)
                    {
                        worldItems.Add(new Sql.worldItem { FontChar = String.IsNullOrEmpty(gemcardWorld.FontChar) ? FontAwesome.FAIdCard : gemcardWorld.FontChar, Text = gemcardWorld.Text, KachelFunktion = Gem2GoFunktion.gemcardwelt });
                    }
                    else
                    {
                        worldItems.Add(new Sql.worldItem { FontChar = FontAwesome.FAIdCard, Text = Tools.GemCardWorldName, KachelFunktion = Gem2GoFunktion.gemcardwelt });
                    }
                }
                if (Tools.HasJalravoWorld)
                {
                    menuItem jalravoWorld = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoFunktion.jalravowelt);
                    if (jalravoWorld != null)
                    {
                        worldItems.Add(new Sql.worldItem { FontChar = String.IsNullOrEmpty(jalravoWorld.FontChar) ? FontAwesome.FATrashCan : jalravoWorld.FontChar, Text = jalravoWorld.Text, KachelFunktion = Gem2GoFunktion.jalravowelt });
                    }
                    else
                    {
                        worldItems.Add(new Sql.worldItem { FontChar = FontAwesome.FATrashCan, Text = Tools.JalravoWorldName, KachelFunktion = Gem2GoFunktion.jalravowelt });
                    }
                }

                // Teltevia appears only in the app, not on a kiosk. Without the disable flag it
                // appears outside kiosk mode. With the flag, it appears only if the per-Gnr
                // ShowTeltevia setting is true, which defaults to true.
                if (App.KioskGnr == 0 && ((!Tools.instanceConfig.DisableTeltevia && App.KioskGnr == 0) || (Tools.instanceConfig.DisableTeltevia && SqlDatabase.getSetting(connection.Gnr, userSetting.SettingType.ShowTeltevia, true))))
                {
                    worldItems.Add(new Sql.worldItem { IconImage = "teltevia.png", Text = Tools.TelteviaWorldName, KachelFunktion = Gem2GoFunktion.teltevia });
                }

                // A single header group with a null group and one placeholder worldItem gives the
                // list exactly one row for the whole strip; that row's template binds to
                // worldItems itself.
                if (worldItems.Any())
                {
                    var headerItem = new groupItemErkunden(null, null, false, true);
                    headerItem.Add(new worldItem());
                    menuItems.Add(headerItem);
                }

                if (menuGroups != null && menuGroups.Any())
                {
                    // Expansion state is read per configured Gnr. Null means never saved.
                    expandedGroups = SqlDatabase.getSetting(Tools.instanceConfig.Gnr, userSetting.SettingType.GroupMenuExpanders, (string)null);

                    Int32 i = 0;
                    foreach (menuGroup item in menuGroups)
                    {
                        // Each group takes the tiles whose GroupId equals the group's onrAsInt,
                        // sorted by Position. With no saved state only the first group (i == 0)
                        // starts expanded. Otherwise a group is expanded when "onr;" occurs in the
                        // saved string.
                        groupItemErkunden gi = new groupItemErkunden(item,
                            Tools.instanceMenuItems.Where(w => w.GroupId == item.onrAsInt).OrderBy(o => o.Position).ToList(),
                            expandedGroups == null ? (i == 0 ? true : false) : expandedGroups.Contains(item.onr + ";"),
                            false);
                        menuItems.Add(gi);
                        i++;
                    }
                }
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Clearing first fires the visibility handler and removes stale groups before
                    // the new ones are added.
                    ItemsMenu.Clear();

                    // New selectors are created after worldItems has been filled. The strip's
                    // BindableLayout is given a plain List, which sends no change notifications,
                    // so rows built from these templates read the current entries.
                    collectionViewList.GroupHeaderTemplate = new ErkundenDataTemplateSelector
                    {
                        WorldTemplateHeader = WorldTemplateHeader(),
                        MenuGroupTemplate = MenuGroupHeaderTemplate()
                    };

                    collectionViewList.ItemTemplate = new ErkundenDataTemplateSelector
                    {
                        WorldTemplateHeader = WorldTemplateHeaderItem(),
                        MenuGroupTemplate = MenuItemTemplate()
                    };

                    // Clearing the search text and results returns the screen to the menu view for
                    // the new data.
                    suche.input.Text = "";

                    ItemsSuche.Clear();

                    // One range add, so the list and the visibility handler react once rather than
                    // per group.
                    ItemsMenu.AddRange(menuItems, NotifyCollectionChangedAction.Add);

                    OnContentLoaded(new ContentLoadedEventArgs { loadSuccess = true, connection = connection });
                });
            });
        }

        /// <summary>
        /// Routes a tapped object to a view switch. It is chosen by exact runtime type (GetType
        /// equality, so subclasses fall through), and any other type or event args do nothing.
        /// </summary>
        protected virtual void DoSwitchContent(object sender, EventArgs e)
        {
            if (e is ItemTappedEventArgs tapped)
            {
                object selected = tapped.Item;
                if (selected.GetType() == typeof(sucheItem))
                {
                    sucheItem item = (sucheItem)selected;
                    menuItem kachel = Tools.instanceMenuItems.Where(w => w.KachelId.Equals(item.KachelId)).FirstOrDefault();
                    if (!string.IsNullOrEmpty(item.Link))
                    {
                        App.AppStartParameter startParameter = Tools.GetStartParameter("gem2go://" + item.Link);
                        startParameter.onr = startParameter.Onr.ToString();
                        startParameter.onrgnr = startParameter.OnrGnr.ToString();
                        OnSwitchContent(this, new LoadContentEventArgs(LoadContentEventArgs.SwitchTarget.GenericView, startParameter)
                        {
                            TargetFunktion = startParameter.Funktion,
                            Header = kachel != null ? kachel.Text : AppResourceTexts.appTitle
                        });
                        return;
                    }
                    // A hit without a link opens its tile directly. When neither a link nor a tile
                    // exists, nothing happens.
                    if (kachel != null)
                    {
                        OnSwitchContent(this, new LoadContentEventArgs
                        {
                            Target = LoadContentEventArgs.SwitchTarget.GenericView,
                            TargetFunktion = kachel.KachelFunktion,
                            SourceItemData = kachel,
                            Header = kachel.Text
                        });
                        return;
                    }
                }
                else if (selected.GetType() == typeof(menuGroup))
                {
                    menuGroup group = (menuGroup)selected;
                    // A group opens as a menu list, with the busy loader suppressed.
                    OnSwitchContent(sender, new LoadContentEventArgs
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.menulist,
                        SourceItemData = group,
                        HideBusyLoader = true
                    });
                }
                else if (selected.GetType() == typeof(menuItem))
                {
                    menuItem menu = (menuItem)selected;
                    OnSwitchContent(sender, new LoadContentEventArgs
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = menu.KachelFunktion,
                        SourceItemData = menu
                    });
                }
            }
        }

        /// <summary>
        /// Shows search results when there is search text and ItemsMenu is non-empty, the
        /// no-entries panel when there is search text and ItemsMenu is empty, and otherwise the
        /// menu list. With empty search text the menu list is always the visible one.
        /// </summary>
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            bool hasData = ((RangeObservableCollection<groupItemErkunden>)sender).Count > 0;
            bool isSearch = suche != null && !string.IsNullOrEmpty(suche.input.Text);
            collectionvSucheItems.IsVisible = isSearch && hasData;
            slNoEntries.IsVisible = isSearch && !hasData;
            collectionViewList.IsVisible = !collectionvSucheItems.IsVisible && !slNoEntries.IsVisible;
        }

        /// <summary>
        /// Same three-way rule, with the count of ItemsSuche as the data test. For example, text
        /// "xyz" with zero hits shows only the no-entries panel, and clearing the text brings back
        /// the menu list.
        /// </summary>
        private void ItemsSuche_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            bool hasData = ((RangeObservableCollection<itemBase>)sender).Count > 0;
            bool isSearch = suche != null && !string.IsNullOrEmpty(suche.input.Text);
            collectionvSucheItems.IsVisible = isSearch && hasData;
            slNoEntries.IsVisible = isSearch && !hasData;
            collectionViewList.IsVisible = !collectionvSucheItems.IsVisible && !slNoEntries.IsVisible;
        }

        /// <summary>
        /// Builds the empty-result panel: a heading, an explanatory text and a looping animation
        /// sized to the available width.
        /// </summary>
        VerticalStackLayout GetNoEntry()
        {
            VerticalStackLayout noEntryContainer = new VerticalStackLayout();
            noEntryContainer.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0);
            TextLabel entryHead = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton, null);
            entryHead.HorizontalTextAlignment = TextAlignment.Center;
            entryHead.Text = AppResourceTexts.lblOhNein;
            entryHead.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorHeadingsDark)));
            noEntryContainer.Children.Add(entryHead);
            TextLabel entryText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.Label12, null);
            entryText.HorizontalTextAlignment = TextAlignment.Center;
            entryText.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorBody1Dark)));
            entryText.Text = AppResourceTexts.lblNoEntriesSearch;
            noEntryContainer.Children.Add(entryText);
            Lottie lottieAnimationControler = new Lottie(Lottie.UpsSeite);

            // A RepeatCount of -1 repeats the animation without end.
            lottieAnimationControler.RepeatCount = -1;

            // Width is the scaled container width minus the panel's side padding. In portrait the
            // height is width / 1.5: for 360 wide with 16 padding per side, that gives 328 × about
            // 218.7. In landscape the height is the scaled container height / 2.5.
            lottieAnimationControler.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - noEntryContainer.Padding.HorizontalThickness;
            lottieAnimationControler.HeightRequest = LayoutDimensions.Instance.isLandscape ? LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2.5 : lottieAnimationControler.WidthRequest / 1.5;
            lottieAnimationControler.IsAnimationEnabled = true;
            noEntryContainer.Children.Add(lottieAnimationControler);
            return noEntryContainer;
        }

        /// <summary>
        /// Clears the search results; the search error path calls it on the main thread.
        /// </summary>
        void dbg()
        {
            ItemsSuche.Clear();
        }

        /// <summary>
        /// Starts the timer only if it is not already running, and arms a search on the first tick,
        /// so refocusing the box repeats the search for text that is already there.
        /// </summary>
        void StartTimer()
        {
            if (timer != null && !timer.IsRunning)
            {
                textChangedTimeout = 1;
                timer.Start();
            }
        }

        /// <summary>
        /// Stops the timer and leaves the countdown at 1, so the next StartTimer searches again
        /// immediately.
        /// </summary>
        void StopTimer()
        {
            if (timer != null && timer.IsRunning)
            {
                timer.Stop();
                textChangedTimeout = 1;
            }
        }

        /// <summary>
        /// Sizes both lists to the space left under the top bar and the search area, and rescales
        /// the top-bar columns. It runs only for a new, positive size.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (curWidth != width || curHeight != height)
            {
                if (width > 0 && height > 0)
                {
                    curWidth = width;
                    curHeight = height;
                    if (slInhalt.Height > 0)
                    {
                        // Example: height 800, top bar 60 and search area 90 give a list height of
                        // 650. Both lists share the same height request because only one of them
                        // is visible at a time.
                        collectionViewList.HeightRequest = collectionvSucheItems.HeightRequest = (int)(height - alTopBar.HeightRequest - slInhalt.Height);
                    }
                    else
                    {
                        // The search area is not measured yet, so a background loop polls every 50
                        // ms until it has a height. The captured height is then applied on the
                        // main thread.
                        _ = Task.Factory.StartNew(async () =>
                        {
                            while (slInhalt.Height <= 0)
                            {
                                await Task.Delay(50);
                                Console.WriteLine("Erkunden: Waiting for height");
                            }
                            MainThread.BeginInvokeOnMainThread(new Action(() =>
                            {
                                collectionViewList.HeightRequest = collectionvSucheItems.HeightRequest = (int)(height - alTopBar.HeightRequest - slInhalt.Height);
                            }));
                        });
                    }
                    topGrid.ColumnDefinitions[0].Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.2;
                    topGrid.ColumnDefinitions[1].Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.6;
                    topGrid.ColumnDefinitions[2].Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.2;

                    IsClippedToBounds = true;
                }
            }
        }

        /// <summary>
        /// When the search box has nonblank text, Back clears it and stops the timer instead of
        /// leaving the view. The cleared text then hides the results through TextChanged.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            if (!string.IsNullOrWhiteSpace(suche.input.Text))
            {
                suche.input.Text = "";
                StopTimer();
                return true;
            }
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Group header for the world group: an empty stack, so the strip appears without a
        /// heading.
        /// </summary>
        DataTemplate WorldTemplateHeader()
        {
            return new DataTemplate(() =>
            {
                StackLayout dtlHeader = new StackLayout();

                return dtlHeader;
            });
        }

        /// <summary>
        /// The single world row: a horizontally scrolling strip with hidden scroll bars. Its items
        /// come from worldItems through BindableLayout, rendered with WorldsTemplate.
        /// </summary>
        DataTemplate WorldTemplateHeaderItem()
        {
            return new DataTemplate(() =>
            {
                ScrollView scrWorlds = new ScrollView
                {
                    VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                    Orientation = ScrollOrientation.Horizontal
                };
                HorizontalStackLayout hslWorlds = new HorizontalStackLayout
                {
                    Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 2, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) / 2, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
                };
                BindableLayout.SetItemsSource(hslWorlds, worldItems);
                BindableLayout.SetItemTemplate(hslWorlds, WorldsTemplate());
                scrWorlds.Content = hslWorlds;

                return scrWorlds;
            });
        }

        /// <summary>
        /// One world entry: a rounded tile holding either a font icon or an image, with a caption
        /// below; tapping it opens the world's function.
        /// </summary>
        DataTemplate WorldsTemplate()
        {
            return new DataTemplate(() =>
            {
                FontAwesomeIconTextLabel imgFont = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);

                Grid grdMain = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                        0,
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
                    RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                    ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Auto }
                }
                };
                grdMain.ColumnSpacing = 0;
                grdMain.RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4);

                // The tile is 2.5 times the icon's font size on each side, with corners of 14
                // scaled by reduzeFaktor.
                SelveRo imageBorder = new SelveRo
                {
                    WidthRequest = imgFont.FontSize * 2.5,
                    HeightRequest = imgFont.FontSize * 2.5,
                    Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                    Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                imageBorder.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorPrimary300)));

                AbsoluteLayout imageBoarderContent = new AbsoluteLayout
                {
                    WidthRequest = imgFont.FontSize,
                    HeightRequest = imgFont.FontSize
                };

                // Both icon kinds are placed centred on the same spot, and the HasFontAwesomeIcon
                // and HasIconImage bindings decide which one is visible. Source = null binds to
                // the item's BindingContext.
                imgFont.SetBinding(Label.TextProperty, new Binding { Source = null, Path = nameof(worldItem.FontChar), Mode = BindingMode.OneTime });
                imgFont.SetBinding(IsVisibleProperty, new Binding { Source = null, Path = "HasFontAwesomeIcon", Mode = BindingMode.OneTime });
                imgFont.VerticalOptions = LayoutOptions.Center;
                imgFont.HorizontalOptions = LayoutOptions.Center;
                imgFont.HorizontalTextAlignment = TextAlignment.Center;
                imgFont.VerticalTextAlignment = TextAlignment.Center;
                AbsoluteLayout.SetLayoutBounds(imgFont, new Rect(0.5, 0.5, -1, -1));
                AbsoluteLayout.SetLayoutFlags(imgFont, AbsoluteLayoutFlags.PositionProportional);
                imageBoarderContent.Children.Add(imgFont);

                CachedImageFF cropContent = new CachedImageFF(false, true)
                {
                    WidthRequest = imgFont.FontSize,
                    HeightRequest = imgFont.FontSize,
                    Aspect = Aspect.AspectFit,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Source = new FileImageSource()
                };

                Binding SourceBinding = new Binding
                {
                    Source = null,
                    Path = nameof(worldItem.IconImage),
                    Mode = BindingMode.Default
                };

                cropContent.Source.SetBinding(FileImageSource.FileProperty, SourceBinding);
                cropContent.SetBinding(IsVisibleProperty, new Binding { Source = null, Path = "HasIconImage", Mode = BindingMode.Default });
                AbsoluteLayout.SetLayoutBounds(cropContent, new Rect(0.5, 0.5, -1, -1));
                AbsoluteLayout.SetLayoutFlags(cropContent, AbsoluteLayoutFlags.PositionProportional);
                imageBoarderContent.Children.Add(cropContent);

                imageBorder.Content = imageBoarderContent;

                grdMain.Add(imageBorder, 0, 0);
                TextLabel lblText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionText, null);
                // Copies the caption into the icon's alt text whenever the bound text arrives, so
                // screen readers announce the world name with the button suffix.
                lblText.PropertyChanged += (sender, ev) =>
                {
                    if (ev.PropertyName == Label.TextProperty.PropertyName)
                    {
                        imgFont.AltText = lblText.Text + " " + AppResourceTexts.lblSchaltfläche;
                    }
                };
                lblText.SetBinding(Label.TextProperty, new Binding { Source = null, Path = nameof(worldItem.Title), Mode = BindingMode.OneTime });
                lblText.MaximumWidthRequest = imgFont.FontSize * 6;

                grdMain.Add(lblText, 0, 1);

                TapGestureRecognizer tgrHeader = new TapGestureRecognizer();
                // The "." binding passes the world item itself as the tap parameter.
                tgrHeader.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                tgrHeader.Tapped += (s, e) =>
                {
                    // A null parameter (no binding context yet) makes the tap do nothing.
                    worldItem itm = (worldItem)e.Parameter;
                    if (itm != null)
                    {
                        OnSwitchContent(this, new LoadContentEventArgs
                        {
                            Target = LoadContentEventArgs.SwitchTarget.GenericView,
                            TargetFunktion = itm.KachelFunktion,
                            SourceItemData = itm,
                            Header = itm.Text
                        });
                    }
                };
                grdMain.GestureRecognizers.Add(tgrHeader);
                return grdMain;
            });
        }

        /// <summary>
        /// Header of a menu group: the group icon, the name (up to two lines, truncated at the end)
        /// and the expand arrow, with a separator line whose opacity is bound to the group.
        /// </summary>
        protected DataTemplate MenuGroupHeaderTemplate()
        {
            return new DataTemplate(() =>
            {
                VerticalStackLayout dtlHeader = new VerticalStackLayout();

                FontAwesomeIconTextLabel imageLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomInfoFilter, null);

                TextLabel lblheader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelExpanderHeaderBold, null);
                Grid grHeader = new Grid
                {
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = imageLabel.FontSize * 1.5 },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = imageLabel.FontSize * 1.5 }
                    },
                    RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                    Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
                };

                imageLabel.SetBinding(Label.TextProperty, new Binding { Source = null, Path = nameof(groupItemErkunden.Image), Mode = BindingMode.Default });
                imageLabel.VerticalTextAlignment = TextAlignment.Center;
                imageLabel.HorizontalTextAlignment = TextAlignment.Center;
                AutomationProperties.SetIsInAccessibleTree(imageLabel, false);
                grHeader.Add(imageLabel, 0, 0);

                lblheader.MaxLines = 2;
                lblheader.LineBreakMode = LineBreakMode.TailTruncation;
                lblheader.VerticalOptions = LayoutOptions.Center;
                lblheader.VerticalTextAlignment = TextAlignment.Center;
                lblheader.HorizontalOptions = LayoutOptions.Start;
                lblheader.HorizontalTextAlignment = TextAlignment.Start;
                lblheader.SetBinding(Label.TextProperty, new Binding { Source = null, Path = nameof(groupItemErkunden.Name), Mode = BindingMode.Default });
                SemanticProperties.SetHint(lblheader, AppResourceTexts.lblSchaltfläche);
                AutomationProperties.SetIsInAccessibleTree(lblheader, false);
                grHeader.Add(lblheader, 1, 0);

                FontAwesomeIconTextLabel imageSettingsLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidDetailIconItemArrow, null);
                imageSettingsLabel.SetBinding(Label.TextProperty, new Binding { Source = null, Path = nameof(groupItemErkunden.Arrow), Mode = BindingMode.Default });
                imageSettingsLabel.VerticalOptions = LayoutOptions.Center;
                imageSettingsLabel.VerticalTextAlignment = TextAlignment.Center;
                imageSettingsLabel.HorizontalOptions = LayoutOptions.End;
                imageSettingsLabel.HorizontalTextAlignment = TextAlignment.End;
                AutomationProperties.SetIsInAccessibleTree(imageSettingsLabel, false);
                grHeader.Add(imageSettingsLabel, 2, 0);
                dtlHeader.Children.Add(grHeader);
                BoxView lineMarginTop = LayoutSettings.getLayoutLine();
                lineMarginTop.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorGrays200)));
                // The line's opacity comes from the group's Opacity property, so the group model
                // controls whether the separator shows.
                lineMarginTop.SetBinding(OpacityProperty, new Binding { Source = null, Path = nameof(groupItemErkunden.Opacity), Mode = BindingMode.Default });
                lineMarginTop.HorizontalOptions = LayoutOptions.FillAndExpand;
                dtlHeader.Children.Add(lineMarginTop);

                TapGestureRecognizer tgrSettings = new TapGestureRecognizer();
                tgrSettings.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                // Toggles the group and keeps expandedGroups in step, then saves it per configured
                // Gnr. With "3;7;", collapsing group 7 gives "3;", and expanding group 9 gives
                // "3;9;". An already listed group is not appended twice.
                tgrSettings.Tapped += (s, e) =>
                {
                    groupItemErkunden item = (groupItemErkunden)e.Parameter;

                    item.IsExpanded = !item.IsExpanded;
                    if (this.expandedGroups == null)
                    {
                        this.expandedGroups = "";
                    }
                    if (!item.IsExpanded)
                    {
                        this.expandedGroups = this.expandedGroups.Replace(item.Group.onr + ";", "");
                        // After the first toggle the header becomes an accessible element, with a
                        // hint for the collapsed or expanded state.
                        AutomationProperties.SetIsInAccessibleTree(dtlHeader, true);
                        SemanticProperties.SetHint(dtlHeader, AppResourceTexts.txtEingeklappt);
                    }
                    else if (!this.expandedGroups.Contains(item.Group.onr + ";"))
                    {
                        this.expandedGroups += item.Group.onr + ";";
                        AutomationProperties.SetIsInAccessibleTree(dtlHeader, true);
                        SemanticProperties.SetHint(dtlHeader, AppResourceTexts.txtAusgeklappt);
                    }

                    SqlDatabase.setSetting(Tools.instanceConfig.Gnr, userSetting.SettingType.GroupMenuExpanders, this.expandedGroups);
                };
                dtlHeader.GestureRecognizers.Add(tgrSettings);

                return dtlHeader;
            });
        }

        /// <summary>
        /// Menu row: a vertical line in a narrow left column, and on the right the title with a
        /// chevron. Separators are shown by the item's NotFirstItem and LastItem flags.
        /// </summary>
        protected DataTemplate MenuItemTemplate()
        {
            return new DataTemplate(() =>
            {
                VerticalStackLayout main = new VerticalStackLayout();

                VerticalStackLayout innerMain = new VerticalStackLayout();
                Grid dtlItem = new Grid();

                FontAwesomeIconTextLabel ficon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelMenu, null);
                dtlItem.ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = ficon.FontSize * 1.5 },
                        new ColumnDefinition { Width = GridLength.Star }
                    };
                dtlItem.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0, 0, 0);
                dtlItem.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);

                //Arrow
                VerticalStackLayout grdArrow = new VerticalStackLayout();
                FontAwesomeIconTextLabel imageSettingsLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow, null);
                Grid grArrow = new Grid
                {
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = imageSettingsLabel.FontSize * 1.1 }
                    },
                    RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                    Padding = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0)
                };

                TextLabel lblheader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBottomSheetFullscreen, null);
                lblheader.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
                lblheader.SetBinding(Label.TextProperty, new Binding { Source = null, Path = nameof(menuItem.Title), Mode = BindingMode.Default });
                lblheader.VerticalTextAlignment = TextAlignment.Center;
                SemanticProperties.SetHint(lblheader, AppResourceTexts.lblSchaltfläche);
                grArrow.Add(lblheader, 0, 0);

                imageSettingsLabel.Text = FontAwesome.FAChevronRight;
                imageSettingsLabel.VerticalOptions = LayoutOptions.Center;
                imageSettingsLabel.HorizontalOptions = LayoutOptions.End;
                imageSettingsLabel.VerticalTextAlignment = TextAlignment.Center;
                imageSettingsLabel.HorizontalTextAlignment = TextAlignment.End;
                AutomationProperties.SetIsInAccessibleTree(imageSettingsLabel, false);
                grArrow.Add(imageSettingsLabel, 1, 0);
                StackLayout lineMarginTop = new StackLayout { HeightRequest = 1, VerticalOptions = LayoutOptions.Center };
                lineMarginTop.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorGrays200)));
                // The top separator appears only for rows after the first in a group, so two rows
                // never show a double line.
                lineMarginTop.SetBinding(IsVisibleProperty, new Binding { Source = null, Path = nameof(menuItem.NotFirstItem), Mode = BindingMode.Default });
                lineMarginTop.HorizontalOptions = LayoutOptions.FillAndExpand;
                grdArrow.Children.Add(lineMarginTop);
                TapGestureRecognizer tgrSettings = new TapGestureRecognizer();
                tgrSettings.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                // The tap is wrapped as ItemTappedEventArgs with the menuItem, so DoSwitchContent
                // takes its menuItem branch.
                tgrSettings.Tapped += (s, e) =>
                {
                    menuItem item = (menuItem)e.Parameter;
                    var selected = new ItemTappedEventArgs(item, item, 0);
                    DoSwitchContent(s, selected);
                };
                grArrow.GestureRecognizers.Add(tgrSettings);

                grdArrow.Children.Add(grArrow);
                innerMain.Children.Add(grdArrow);

                StackLayout line = new StackLayout { WidthRequest = 2, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.Center };
                line.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorGrays200)));
                line.SetBinding(MarginProperty, new Binding { Source = null, Path = nameof(menuItem.BoxMargin), Mode = BindingMode.Default });

                dtlItem.Add(line, 0, 0);
                dtlItem.Add(innerMain, 1, 0);

                main.Children.Add(dtlItem);

                StackLayout lineMarginBottom = new StackLayout { HeightRequest = 1, VerticalOptions = LayoutOptions.Center };
                lineMarginBottom.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorGrays200)));
                // The bottom separator appears only on the last row of a group and closes the
                // group visually.
                lineMarginBottom.SetBinding(IsVisibleProperty, new Binding { Source = null, Path = nameof(menuItem.LastItem), Mode = BindingMode.Default });
                lineMarginBottom.HorizontalOptions = LayoutOptions.FillAndExpand;
                main.Children.Add(lineMarginBottom);

                return main;
            });
        }
    }
}
