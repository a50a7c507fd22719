/*
 * Builds a landscape kiosk screen with a horizontal strip of worlds, a grouped and collapsible
 * tile menu, and a bottom search bar whose text is matched against local tiles and sent to the
 * server. LoadData receives a connection and the menu groups, builds world items and group items
 * on a background task, then swaps them into ItemsWorlds and ItemsMenu on the main thread; the
 * collection views are bound to those collections. Typing sets a countdown that a one-second
 * dispatcher timer consumes, and the timer runs only while the search input has focus; the
 * countdown starts one background search whose merged results replace ItemsSuche. The two
 * CollectionChanged handlers leave exactly one of the menu list, the result list or the no-entries
 * panel visible. Item taps and selections lead to OnSwitchContent, mostly through DoSwitchContent,
 * while group expand state is kept as a ';'-separated user setting shared by LoadData and the
 * group header taps.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui.Dispatching;
using Plugin.NFC;

namespace QuaroRix.Views;

/// <summary>
/// A ViewContainer whose whole visual tree is built in code in the constructor. Public members let
/// the host load data through LoadData, rebuild templates through ReloadLayout and reach the lists
/// directly.
/// </summary>
public class KioskLandscapeErkundenStartView : ViewContainer
{
    /// <summary>
    /// Root absolute layout; proportional bounds stretch slHeaderAndList over its whole area.
    /// </summary>
    protected Microsoft.Maui.Controls.AbsoluteLayout alRootLayout;
    /// <summary>
    /// Vertical stack holding, from top to bottom, the spinner, menu list, result list, no-entries
    /// panel and bottom search bar. The order matters because a visible spinner pushes everything
    /// below it down.
    /// </summary>
    public Microsoft.Maui.Controls.StackLayout slHeaderAndList;
    TextLabel lblHeader;
    Microsoft.Maui.Controls.VerticalStackLayout slInhalt;
    /// <summary>
    /// Rounded container around slInhalt that forms the bottom search bar; its TranslationY is
    /// changed while a search runs.
    /// </summary>
    SelveRo botBorder;
    public TorreviaCollectionView collectionvSucheItems;
    public TorreviaCollectionView collectionViewList;

    /// <summary>
    /// Last positive size handled by OnSizeAllocated, so repeated calls with the same size skip the
    /// height calculation.
    /// </summary>
    double curWidth;
    double curHeight;

    TorreviaSearch suche;

    Microsoft.Maui.Controls.VerticalStackLayout slNoEntries;
    Microsoft.Maui.Controls.StackLayout slWorlds;
    TorreviaCollectionView collectionvItemsWorlds;
    /// <summary>
    /// One groupItemErkunden per group row: an optional world group first, then one group per menu
    /// group. It is the grouped source of collectionViewList.
    /// </summary>
    public RangeObservableCollection<groupItemErkunden> ItemsMenu= new RangeObservableCollection<groupItemErkunden>();
    /// <summary>
    /// Search results, made of tile matches and server hits, shown by collectionvSucheItems.
    /// </summary>
    public RangeObservableCollection<itemBase> ItemsSuche = new RangeObservableCollection<itemBase>();
    /// <summary>
    /// World entries shown in the horizontal strip that WorldTemplateHeaderItem creates.
    /// </summary>
    public RangeObservableCollection<itemBase> ItemsWorlds = new RangeObservableCollection<itemBase>();
    /// <summary>
    /// Working list that LoadData fills on a background task before it replaces ItemsMenu with it.
    /// </summary>
    private List<groupItemErkunden> menuItems = new List<groupItemErkunden>();

    /// <summary>
    /// Ticks once per second, and only between focus and unfocus of the search input.
    /// </summary>
    IDispatcherTimer timer;
    Task? taskSearch = null;
    /// <summary>
    /// Countdown in timer ticks: 0 means idle, 1 means check the text on the next tick, and
    /// Int32.MaxValue while a search runs, so the countdown cannot reach 0 again in practice.
    /// </summary>
    int textChangedTimeout;
    ActivityIndicator loading;
    Gem2GoHttpConnection connection;
    /// <summary>
    /// Onr values of expanded groups, each followed by ';', for example "3;7;". Null means no
    /// setting is saved yet.
    /// </summary>
    string expandedGroups;

    public KioskLandscapeErkundenStartView()
    {
        AutoSwitchVisibility = false;
        alRootLayout = new Microsoft.Maui.Controls.AbsoluteLayout();
        IsClippedToBounds = true;

        slHeaderAndList = new Microsoft.Maui.Controls.StackLayout();

        lblHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListHeader);

        slInhalt = new Microsoft.Maui.Controls.VerticalStackLayout()
        {
            Padding = new Microsoft.Maui.Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
            Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
        };
        // New collections are created here, and the handlers are attached to these instances,
        // which are the same ones the collection views bind to below.
        ItemsSuche = new RangeObservableCollection<itemBase>();
        ItemsMenu = new RangeObservableCollection<groupItemErkunden>();
        ItemsMenu.CollectionChanged += Items_CollectionChanged;
        ItemsSuche.CollectionChanged += ItemsSuche_CollectionChanged;

        // The menu list is grouped. Both the header template and the item template go through
        // ErkundenDataTemplateSelector, which receives a world variant and a menu-group variant
        // for each.
        collectionViewList = new TorreviaCollectionView()
        {
            IsGrouped = true,
            GroupHeaderTemplate = new ErkundenDataTemplateSelector()
            {
                WorldTemplateHeader = WorldTemplateHeader(),
                MenuGroupTemplate = MenuGroupHeaderTemplate(),
            },
            ItemTemplate = new ErkundenDataTemplateSelector()
            {
                WorldTemplateHeader = WorldTemplateHeaderItem(),
                MenuGroupTemplate = MenuItemTemplate()
            },
            ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical),
            ItemsSource = ItemsMenu,
            SelectionMode = SelectionMode.None,
            BackgroundColor = Colors.Transparent,
        };
        // SelectionMode is None and taps are handled by gesture recognizers inside the templates,
        // so this handler only clears any selection that still occurs.
        collectionViewList.SelectionChanged += (sender, e) =>
        {
            if (collectionViewList.SelectedItem != null)
            {
                collectionViewList.SelectedItem = null;
            }
        };

        collectionvSucheItems = new TorreviaCollectionView()
        {
            IsVisible = false,
            ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical),
            ItemsSource = ItemsSuche,
            BackgroundColor = Colors.Transparent,
        };
        // A selected search result is wrapped in an ItemTappedEventArgs so it takes the same path
        // in DoSwitchContent as tapped menu rows. Resetting SelectedItem lets the same result be
        // picked again, because SelectionChanged fires only when the selection changes.
        collectionvSucheItems.SelectionChanged += (sender, e) =>
        {
            if (collectionvSucheItems.SelectedItem != null)
            {
                Microsoft.Maui.Controls.ItemTappedEventArgs itemTappedEventArgs = new Microsoft.Maui.Controls.ItemTappedEventArgs(collectionvSucheItems.SelectedItem, collectionvSucheItems.SelectedItem, 0);
                DoSwitchContent(sender, itemTappedEventArgs);
                collectionvSucheItems.SelectedItem = null;
            }
        };
        var templates = new TorreviaTemplates();
        collectionvSucheItems.ItemTemplate = templates.SimpleTemplate(false, true);
        // Starting height taken from the app container; OnSizeAllocated later replaces it with the
        // height left above the search bar.
        collectionViewList.HeightRequest = collectionvSucheItems.HeightRequest = (int)LayoutDimensions.Instance.appContainerHeightCurrent;

        suche = new TorreviaSearch(AppResourceTexts.lblSuchePlaceholder);

        loading = new ActivityIndicator
        {
            IsRunning = false,
            IsVisible = false
        };
        loading.Color = ThemeColor.Instance.ColorBlack;
        // The spinner is 30 units tall, and the search bar is lifted by the same 30 units when the
        // spinner appears.
        loading.HeightRequest = 30;

        timer = Dispatcher.CreateTimer();
        timer.Interval = TimeSpan.FromSeconds(1);
        // Each tick lowers the countdown by one. For example, typing "Rat" sets it to 1; the next
        // tick brings it to 0, the trimmed text has 3 characters, so a search starts and the
        // countdown is parked at Int32.MaxValue. Typing "Ra" leaves the countdown unchanged, so an
        // idle 0 stays idle.
        timer.Tick += (s, e) =>
        {
            // Only small countdown values are logged, which keeps the parked Int32.MaxValue out of
            // the log.
            if (textChangedTimeout < 10)
            {
                Logger.Log($"Timeout: {textChangedTimeout}");
            }

            if (textChangedTimeout > 0)
            {
                textChangedTimeout--;
                String search = suche.input.Text != null ? suche.input.Text.Trim() : "";

                // Both conditions are required: the countdown must have just reached zero on this
                // tick and the text must be long enough. A shorter text uses up the countdown
                // without searching.
                if (textChangedTimeout == 0 && search.Length >= 3)
                {
                    // Parking the countdown stops later ticks from starting a second search while
                    // this one runs. A new TextChanged, or the stale-text check inside the task,
                    // sets it back to 1.
                    textChangedTimeout = Int32.MaxValue;
                    // The spinner becomes visible above the list and takes 30 units. Pulling the
                    // bottom search bar up by the same amount keeps it from being pushed down
                    // while the search runs.
                    botBorder.TranslationY = -30;
                    loading.IsVisible = true;
                    loading.IsRunning = true;

                    // The search runs as a task that is created unstarted and started at the end
                    // of this branch, so the tick handler returns at once.
                    taskSearch = new Task(() =>
                    {
                        try
                        {
                            List<jsonSuche> searchResult = null;
                            List<menuItem> searchedKacheln = null;

                            // Searchable tiles: in a bonus world only tiles with KachelId of at
                            // most 2 or exactly 7; otherwise all tiles except external links and
                            // the kommunalvapushes function. This list serves both the local match
                            // and the kachelids sent to the server.
                            List<menuItem> listMenuItems = Tools.instanceMenuItems.Where(w => Tools.IsBonusWorld ? (w.KachelId <= 2 || w.KachelId == 7) : ((w.KachelFunktion != Gem2GoHttpConnection.Gem2GoFunktion.externallink && !(w.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.kommunalvapushes)))).ToList();
                            // Local match: a tile matches when its SearchTerm or its Text contains
                            // the trimmed search, ignoring case. For example, "rat" matches a tile
                            // whose Text is "Rathaus".
                            searchedKacheln = listMenuItems.Where(x => (x.SearchTerm != null && x.SearchTerm.Contains(search, StringComparison.InvariantCultureIgnoreCase)) || x.Text.Contains(search, StringComparison.InvariantCultureIgnoreCase)).ToList();

                            // Server query with the search escaped for a URI, the comma-joined
                            // KachelIds (for example "1,2,7") and the current world as an int.
                            // .Result blocks this background task until the request completes.
                            searchResult = connection.getDataList<jsonSuche>("suche", new KeyValuePair<string, string>("search", Uri.EscapeDataString(search)),
                                new KeyValuePair<string, string>("kachelids", string.Join(",", listMenuItems.Select(s => s.KachelId))),
                                new KeyValuePair<string, string>("world", ((int)Tools.eWorlds).ToString())).Result;

                            // The input may have changed while the request ran. In that case the
                            // stale result is dropped and the countdown is set to 1 so the next
                            // tick searches the new text; finally still hides the spinner.
                            if (search != (suche.input.Text != null ? suche.input.Text.Trim() : ""))
                            {
                                // Suchparameter wurde geändert => neu starten
                                textChangedTimeout = 1;
                                return;
                            }

                            if (searchResult != null || searchedKacheln != null)
                            {
                                // ItemsSuche drives bound views, so the merged list is built and
                                // applied on the main thread.
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    // Ergebnis für den Suchbegriff anzeigen
                                    List<sucheItem> res = new List<sucheItem>();

                                    // Suchergebnisse über Kachelbezeichnungen
                                    if (searchedKacheln != null && searchedKacheln.Any())
                                    {
                                        // Tile matches are placed first. A tile is skipped when
                                        // res already holds an entry with the same KachelId and an
                                        // onrAsInt of 0 or less.
                                        foreach (menuItem searchedKachel in searchedKacheln)
                                        {
                                            if (!res.Any(a => a.KachelId == searchedKachel.KachelId && a.onrAsInt <= 0))
                                            {
                                                res.Add(new sucheItem()
                                                {
                                                    KachelId = searchedKachel.KachelId,
                                                    Bez = searchedKachel.Title,
                                                    SubTitle = searchedKachel.Title
                                                });
                                            }
                                        }
                                    }

                                    // Seversuche anhängen
                                    if (searchResult != null && searchResult.Any())
                                    {
                                        // muss sortiert werden, sonnst steht die Kachel nicht ganz oben (wether Services)
                                        foreach (var x in searchResult.OrderBy(x => x.bez.IndexOf(search, StringComparison.InvariantCultureIgnoreCase) < 0 ? int.MaxValue : x.bez.IndexOf(search, StringComparison.InvariantCultureIgnoreCase)))
                                        {
                                            // Server hits are ordered by where the search text
                                            // first occurs in bez, and hits without it go last
                                            // with int.MaxValue. For "bad", "Badesee" (index 0)
                                            // comes before "Freibad" (index 4), which comes before
                                            // an entry without "bad"; OrderBy is stable, so ties
                                            // keep the server order. Each hit becomes a sucheItem
                                            // through loadFromJson with the connection's Gnr.
                                            sucheItem si = new sucheItem();
                                            si.loadFromJson(connection.Gnr, true, x);

                                            // When a tile with the hit's KachelId exists, its
                                            // Title replaces the subtitle, so the result names the
                                            // tile it belongs to. Otherwise the subtitle set by
                                            // loadFromJson stays.
                                            menuItem? mi = Tools.instanceMenuItems.Where(m => m.KachelId == si.KachelId).FirstOrDefault();
                                            if (mi != null)
                                            {
                                                si.SubTitle = mi.Title;
                                            }

                                            res.Add(si);
                                        }
                                    }

                                    // Tracking runs as a fire-and-forget task so it does not delay
                                    // the list update. It records the search text and the number
                                    // of merged results.
                                    Task.Factory.StartNew(async () =>
                                    {
                                        Tools.piwikTracker.trackAction(null, null, null, search, res.Count);
                                    });

                                    if (!res.Any())
                                    {
                                        ItemsSuche.Clear();
                                    }
                                    // ReplaceRange swaps the whole result list.
                                    // ItemsSuche_CollectionChanged then chooses between the result
                                    // list and the no-entries panel.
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
                        catch (Exception e)
                        {
                            // On any error the result list is emptied; with text present,
                            // ItemsSuche_CollectionChanged then shows the no-entries panel.
                            Logger.Log(e.ToString());
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                ItemsSuche.Clear();
                            });
                        }
                        finally
                        {
                            // Runs on every exit path, including the stale-text return and errors,
                            // so the spinner is hidden and the lifted search bar is put back.
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                loading.IsVisible = false;
                                loading.IsRunning = false;
                                botBorder.TranslationY = 0;
                            });
                        }
                    });

                    taskSearch.Start();
                }
            }
        };

        // Focus starts the countdown at 1, so the first tick re-checks the text already in the
        // input; with 3 or more characters that repeats the search.
        suche.input.Focused += (s, e) =>
        {
            StartTimer();
        };

        // Losing focus stops the timer, so no search starts while the input is unfocused, even
        // with a pending countdown.
        suche.input.Unfocused += (s, e) =>
        {
            StopTimer();
        };

        // A text with at least 3 characters after trimming schedules a search for the next tick.
        // Texts of 1 or 2 characters leave the countdown as it is.
        suche.TextChanged += (s, e) =>
        {
            // Suche neu starten
            if (!string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                if (e.NewTextValue.Trim().Length >= 3)
                {
                    textChangedTimeout = 1;
                }
            }
            else
            {
                // For empty or whitespace text the results are cleared and the visibility is
                // recomputed. "" gives hasValue false, so only the menu list shows. "   " gives
                // hasValue true with no items, so the no-entries panel shows. The next tick uses
                // up the 1 without searching, since the trimmed length is 0.
                textChangedTimeout = 1;
                ItemsSuche.Clear();
                Boolean hasItems = ItemsSuche.Count > 0;
                Boolean hasValue = suche != null && !string.IsNullOrEmpty(suche.input.Text);

                // Suchergebnisse anzeigen
                collectionvSucheItems.IsVisible = hasValue && hasItems;
                slNoEntries.IsVisible = hasValue && !hasItems;
                collectionViewList.IsVisible = !collectionvSucheItems.IsVisible && !slNoEntries.IsVisible;
            }
        };

        suche.Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0);

        // Through a binding, the search area background follows the theme's navigation bar colour,
        // the same binding botBorder uses.
        slInhalt.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorNavigationBar)));
        slInhalt.Children.Add(suche);

        // Child order is screen order: spinner, menu list, result list, then the no-entries panel
        // and the search bar added below.
        slHeaderAndList.Children.Add(loading);
        slHeaderAndList.Children.Add(collectionViewList);
        slHeaderAndList.Children.Add(collectionvSucheItems);

        // Created here and hidden; only the visibility rules in the text and collection handlers
        // show it.
        slNoEntries = GetNoEntry();
        slNoEntries.IsVisible = false;

        slHeaderAndList.Children.Add(slNoEntries);

        // Only the two top corners are rounded, with a radius of 14 times reduzeFaktor.
        botBorder = new SelveRo()
        {
            Radius = new Microsoft.Maui.CornerRadius(14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor, 0, 0),
            Content = slInhalt
        };
        botBorder.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorNavigationBar)));

        slHeaderAndList.Children.Add(botBorder);

        alRootLayout.Children.Add(slHeaderAndList);
        // Bounds (0, 0, 1, 1) with AbsoluteLayoutFlags.All make the stack fill the whole absolute
        // layout.
        Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutBounds(slHeaderAndList, new Microsoft.Maui.Graphics.Rect(0, 0, 1, 1));
        Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutFlags(slHeaderAndList, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);

        Content = alRootLayout;
        Content.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
    }

    /// <summary>
    /// Stores the connection that later searches use, builds worlds and menu groups on a background
    /// task, then publishes them on the main thread and raises OnContentLoaded with loadSuccess
    /// true. It must run before any search, because the search task calls connection.
    /// </summary>
    public void LoadData(Gem2GoHttpConnection connection, List<menuGroup> menuGroups)
    {
        this.connection = connection;

        Task.Factory.StartNew(async () =>
        {
            // Worlds are appended in the fixed order of the checks below, each only when its Tools
            // flag is set, and the strip shows them in that order.
            menuItems = new List<groupItemErkunden>();

            List<worldItem> worldItems = new List<worldItem>();

            // Handyparken and MeinAmt worlds are added only while App.KioskGnr is 0. For
            // Handyparken, a matching tile supplies its FontChar when one is set, and the name
            // always comes from Tools.
            if (Tools.HasHandyparkenWorld && App.KioskGnr == 0)
            {
                var kachel = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.telteviahandyparken);
                if (kachel != null)
                {
                    worldItems.Add(new worldItem() { FontChar = String.IsNullOrEmpty(kachel.FontChar) ? FontAwesome.FAIdCard : kachel.FontChar, Text = Tools.HandyparkenWorldName, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.telteviahandyparken });
                }
                else
                {
                    worldItems.Add(new worldItem() { FontChar = FontAwesome.FAParking, Text = Tools.HandyparkenWorldName, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.telteviahandyparken });
                }
            }

            if (Tools.HasMeinAmtWorld && App.KioskGnr == 0)
            {
                worldItems.Add(new worldItem() { IconImage = "meinamt.png", Text = Tools.MeinAmtWorldName, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.meinamt });
            }

            // For the bonus, Telsarix, Talberex, GemCard and Jalravo worlds, a matching tile
            // supplies the icon (if set) and the Text. Without such a tile, a default glyph and
            // the Tools world name are used.
            if (Tools.HasBonusWorld)
            {
                var kachel = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.bonuswelt);
                if (kachel != null)
                {
                    worldItems.Add(new worldItem() { FontChar = String.IsNullOrEmpty(kachel.FontChar) ? FontAwesome.FAGift : kachel.FontChar, Text = kachel.Text, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.bonuswelt });
                }
                else
                {
                    worldItems.Add(new worldItem() { FontChar = FontAwesome.FAGift, Text = Tools.BonusWorldName, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.bonuswelt });
                }
            }

            if (Tools.HasVereinsmanager)
            {
                // The Verein world is found through a gslist tile with GelbeseiteTypId 8. It
                // always opens the vereinsmanager function and always uses Tools.VereinWorldName.
                var kachel = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.gslist && a.GelbeseiteTypId == 8);
                if (kachel != null)
                {
                    worldItems.Add(new worldItem() { FontChar = String.IsNullOrEmpty(kachel.FontChar) ? FontAwesome.FAFutbol : kachel.FontChar, Text = Tools.VereinWorldName, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.vereinsmanager });
                }
                else
                {
                    worldItems.Add(new worldItem() { FontChar = FontAwesome.FAFutbol, Text = Tools.VereinWorldName, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.vereinsmanager });
                }
            }

            if (Tools.HasTelsarixWorld)
            {
                var kachel = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.asutwelt);
                if (kachel != null)
                {
                    worldItems.Add(new worldItem() { FontChar = String.IsNullOrEmpty(kachel.FontChar) ? FontAwesome.FAKey : kachel.FontChar, Text = kachel.Text, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.asutwelt });
                }
                else
                {
                    worldItems.Add(new worldItem() { FontChar = FontAwesome.FAKey, Text = Tools.TelsarixWorldName, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.asutwelt });
                }
            }

            if (Tools.HasTalberexWorld)
            {
                var kachel = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.talberexwelt);
                if (kachel != null)
                {
                    worldItems.Add(new worldItem() { FontChar = String.IsNullOrEmpty(kachel.FontChar) ? FontAwesome.FARecycle : kachel.FontChar, Text = kachel.Text, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.talberexwelt });
                }
                else
                {
                    worldItems.Add(new worldItem() { FontChar = FontAwesome.FARecycle, Text = Tools.TalberexWorldName, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.talberexwelt });
                }
            }

            if (Tools.HasGemCardWorld)
            {
                var kachel = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.gemcardwelt);
                if (kachel != null)
                {
                    worldItems.Add(new worldItem() { FontChar = String.IsNullOrEmpty(kachel.FontChar) ? FontAwesome.FAIdCard : kachel.FontChar, Text = kachel.Text, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gemcardwelt });
                }
                else
                {
                    worldItems.Add(new worldItem() { FontChar = FontAwesome.FAIdCard, Text = Tools.GemCardWorldName, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gemcardwelt });
                }
            }

            if (Tools.HasJalravoWorld)
            {
                var kachel = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.jalravowelt);
                if (kachel != null)
                {
                    worldItems.Add(new worldItem() { FontChar = String.IsNullOrEmpty(kachel.FontChar) ? FontAwesome.FATrashCan : kachel.FontChar, Text = kachel.Text, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.jalravowelt });
                }
                else
                {
                    worldItems.Add(new worldItem() { FontChar = FontAwesome.FATrashCan, Text = Tools.JalravoWorldName, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.jalravowelt });
                }
            }

            if (App.KioskGnr == 0)
            {
                // Teltevia appears only in the mobile app: when it is not disabled and no kiosk is
                // set, or when it is disabled in the config but the user setting ShowTeltevia is
                // on (default true).
                if ((!Tools.instanceConfig.DisableTeltevia && App.KioskGnr == 0) ||
                    (Tools.instanceConfig.DisableTeltevia && SqlDatabase.getSetting<Boolean>(connection.Gnr, userSetting.SettingType.ShowTeltevia, true)))
                {
                    worldItems.Add(new worldItem() { IconImage = "teltevia.png", Text = Tools.TelteviaWorldName, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.teltevia });
                }
            }

            // With at least one world, a leading group holding one empty worldItem is added. That
            // item only gives the group a row; the strip built by WorldTemplateHeaderItem reads
            // ItemsWorlds, not this item.
            if (worldItems.Any())
            {
                // Weltenuebersicht
                groupItemErkunden menugroupitems = new groupItemErkunden(null, null, false, true);
                menugroupitems.Add(new worldItem());
                menuItems.Add(menugroupitems);
            }

            // Each menu group receives the tiles whose GroupId equals its onrAsInt, sorted by
            // Position.
            if (menuGroups != null && menuGroups.Any())
            {
                // Menuecontainer
                expandedGroups = SqlDatabase.getSetting<String>(Tools.instanceConfig.Gnr, userSetting.SettingType.GroupMenuExpanders, null);
                Int32 groupNumber = 0;
                foreach (var item in menuGroups)
                {
                    // Without a saved setting only the first group (groupNumber 0) starts open.
                    // Otherwise a group is open when its onr followed by ';' occurs in the string,
                    // so "4;9;" opens groups 4 and 9.
                    groupItemErkunden menugroupitems = new groupItemErkunden(item,
                        Tools.instanceMenuItems.Where(w => w.GroupId == item.onrAsInt).OrderBy(o => o.Position).ToList(), expandedGroups == null ? groupNumber == 0 : expandedGroups.Contains(item.onr + ";"));
                    menuItems.Add(menugroupitems);
                    groupNumber++;
                }
            }

            // Read again so the header taps, which start from this field, extend the stored value
            // even when there were no menu groups.
            expandedGroups = SqlDatabase.getSetting<String>(Tools.instanceConfig.Gnr, userSetting.SettingType.GroupMenuExpanders, null);

            // Clearing the text before replacing ItemsMenu makes hasValue false, so
            // Items_CollectionChanged shows the menu list rather than the results.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                suche.input.Text = "";
                ItemsSuche.Clear();
                ItemsWorlds.ReplaceRange(worldItems);
                ItemsMenu.ReplaceRange(menuItems);

                OnContentLoaded(new ContentLoadedEventArgs()
                {
                    loadSuccess = true,
                    connection = connection
                });
            });
        });
    }

    /// <summary>
    /// Sizes the menu list, result list and no-entries panel to the height left above the search
    /// bar. For example, a height of 800 with a 120-unit search bar gives 680. It runs only for a
    /// new size that is positive in both dimensions.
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
                    collectionViewList.HeightRequest = collectionvSucheItems.HeightRequest = (int)(height - slInhalt.Height);
                    slNoEntries.HeightRequest = collectionViewList.HeightRequest;
                }
                else
                {
                    // Until the search bar has been measured, its Height is not positive. A
                    // background loop therefore polls every 50 ms, then applies the same
                    // subtraction on the main thread using the height captured from this call.
                    Task.Factory.StartNew(async () =>
                    {
                        while (slInhalt.Height <= 0)
                        {
                            await Task.Delay(50);
                        }
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            collectionViewList.HeightRequest = collectionvSucheItems.HeightRequest = (int)(height - slInhalt.Height);
                            slNoEntries.HeightRequest = collectionViewList.HeightRequest;
                        });
                    });
                }

                IsClippedToBounds = true;
            }
        }
    }

    /// <summary>
    /// Turns a tapped item into a navigation request; search result selections and menu row taps
    /// come through here. Only ItemTappedEventArgs are handled, and the item's exact runtime type
    /// picks the branch, so other types cause no action.
    /// </summary>
    protected virtual void DoSwitchContent(object sender, EventArgs e)
    {
        if (e is Microsoft.Maui.Controls.ItemTappedEventArgs)
        {
            // search result
            Object item = ((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item;
            if (item.GetType() == typeof(sucheItem))
            {
                sucheItem selectedItem = (sucheItem)item;
                // The tile with the result's KachelId is looked up first. It supplies the header
                // and is the fallback target.
                menuItem? swData = Tools.instanceMenuItems.Where(w => w.KachelId.Equals(selectedItem.KachelId)).FirstOrDefault();

                // A result with a Link opens through start parameters parsed from the link with a
                // fixed scheme prefix, and onr and onrgnr are copied as strings from the parsed
                // numbers. Without a Link the tile's function opens; with neither a Link nor a
                // tile, nothing happens.
                if (!String.IsNullOrEmpty(selectedItem.Link))
                {
                    App.AppStartParameter oParam = Tools.GetStartParameter("gem2go://" + selectedItem.Link);
                    oParam.onr = oParam.Onr.ToString();
                    oParam.onrgnr = oParam.OnrGnr.ToString();

                    OnSwitchContent(this,
                        new LoadContentEventArgs(LoadContentEventArgs.SwitchTarget.GenericView, oParam)
                        {
                            Header = swData != null ? swData.Text : AppResourceTexts.appTitle,
                        });
                }
                else if (swData != null)
                {
                    OnSwitchContent(this,
                        new LoadContentEventArgs()
                        {
                            Target = LoadContentEventArgs.SwitchTarget.GenericView,
                            TargetFunktion = swData.KachelFunktion,
                            SourceItemData = swData,
                            Header = swData.Text
                        });
                }
            }
            else if (item.GetType() == typeof(menuGroup))
            {
                // menu expander
                menuGroup selectedItem = (menuGroup)item;
                // A menuGroup opens the menulist function with the group as source data and
                // without the busy loader.
                OnSwitchContent(sender,
                    new LoadContentEventArgs()
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.menulist,
                        SourceItemData = selectedItem,
                        HideBusyLoader = true
                    });
            }
            else if (item.GetType() == typeof(menuItem))
            {
                // menu container
                menuItem selectedItem = (menuItem)item;
                // A menuItem opens its own KachelFunktion; unlike the search and world paths, no
                // header is set.
                OnSwitchContent(sender,
                    new LoadContentEventArgs()
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = selectedItem.KachelFunktion,
                        SourceItemData = selectedItem
                    });
            }
        }
    }

    /// <summary>
    /// Runs on every ItemsMenu change. Results show only with text and entries, the no-entries
    /// panel only with text and no entries, and the menu list otherwise. The count tested here is
    /// that of ItemsMenu.
    /// </summary>
    void Items_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        Boolean hasItems = ((RangeObservableCollection<groupItemErkunden>)sender).Count > 0;
        Boolean hasValue = suche != null && !string.IsNullOrEmpty(suche.input.Text);

        // Suchergebnisse anzeigen
        collectionvSucheItems.IsVisible = hasValue && hasItems;
        slNoEntries.IsVisible = hasValue && !hasItems;
        collectionViewList.IsVisible = !collectionvSucheItems.IsVisible && !slNoEntries.IsVisible;
    }

    /// <summary>
    /// Same rule for ItemsSuche changes. Text "Rat" with 0 results shows the no-entries panel, with
    /// 5 results the result list, and an empty text the menu list whatever the count.
    /// </summary>
    void ItemsSuche_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        Boolean hasItems = ((RangeObservableCollection<itemBase>)sender).Count > 0;
        Boolean hasValue = suche != null && !string.IsNullOrEmpty(suche.input.Text);

        // Suchergebnisse anzeigen
        collectionvSucheItems.IsVisible = hasValue && hasItems;
        slNoEntries.IsVisible = hasValue && !hasItems;
        collectionViewList.IsVisible = !collectionvSucheItems.IsVisible && !slNoEntries.IsVisible;
    }

    /// <summary>
    /// Builds the panel shown when text is present but the result list is empty: a centred heading,
    /// a hint text and an animation below them.
    /// </summary>
    private Microsoft.Maui.Controls.VerticalStackLayout GetNoEntry()
    {
        Microsoft.Maui.Controls.VerticalStackLayout slRoot = new Microsoft.Maui.Controls.VerticalStackLayout()
        {
            Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0),
        };

        TextLabel lblOhNein = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton);
        lblOhNein.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
        lblOhNein.Text = AppResourceTexts.lblOhNein;
        lblOhNein.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorHeadingsDark)));
        slRoot.Children.Add(lblOhNein);

        TextLabel lblvgStatusText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.Label12);
        lblvgStatusText.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
        lblvgStatusText.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBody1Dark)));
        lblvgStatusText.Text = AppResourceTexts.lblNoEntriesSearch;
        slRoot.Children.Add(lblvgStatusText);

        Lottie animation = new Lottie(Lottie.UpsSeite);
        animation.RepeatCount = -1;
        // The animation width is the container width minus the panel's side padding. Its height is
        // the container height / 2.5 in landscape, otherwise width / 1.5; for example, a width of
        // 600 with padding 16 + 16 gives 568 wide and about 378.7 high in portrait.
        animation.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - slRoot.Padding.HorizontalThickness;
        animation.HeightRequest = LayoutDimensions.Instance.isLandscape ? LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2.5 : animation.WidthRequest / 1.5;
        animation.IsAnimationEnabled = true;
        slRoot.Children.Add(animation);

        return slRoot;
    }

    /// <summary>
    /// Guarded by IsRunning, so focusing again does not reset a running countdown. Setting it to 1
    /// makes the first tick check the current text.
    /// </summary>
    private void StartTimer()
    {
        if (timer != null && !timer.IsRunning)
        {
            textChangedTimeout = 1;
            timer.Start();
        }
    }

    /// <summary>
    /// Stopping leaves the countdown at 1, but no tick occurs until StartTimer runs again and sets
    /// it anew.
    /// </summary>
    private void StopTimer()
    {
        if (timer != null && timer.IsRunning)
        {
            textChangedTimeout = 1;
            timer.Stop();
        }
    }

    /// <summary>
    /// A non-blank search text consumes the back press: the text is cleared, the timer stopped and
    /// true returned. Only a blank text lets the base class handle the press.
    /// </summary>
    public override Boolean OnBackButtonPressed()
    {
        if (!string.IsNullOrWhiteSpace(suche.input.Text))
        {
            suche.input.Text = "";
            StopTimer();
            return true;
        }
        else
        {
            return base.OnBackButtonPressed();
        }
    }

    /// <summary>
    /// The world group's header is an empty StackLayout, so the world row shows no visible header.
    /// </summary>
    private DataTemplate WorldTemplateHeader()
    {
        return new DataTemplate(() =>
        {
            return new Microsoft.Maui.Controls.StackLayout();
        });
    }

    /// <summary>
    /// The strip is built once and cached in slWorlds, and every later template call returns that
    /// same instance, so all world rows share one view. ReloadLayout clears the cache to force a
    /// rebuild.
    /// </summary>
    private DataTemplate WorldTemplateHeaderItem()
    {
        return new DataTemplate(() =>
        {
            if (slWorlds == null)
            {
                slWorlds = new Microsoft.Maui.Controls.StackLayout()
                {
                    Padding = new Microsoft.Maui.Thickness(
                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 2,
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) / 2,
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16))
                };

                collectionvItemsWorlds = new TorreviaCollectionView
                {
                    ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal),
                    WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - slWorlds.Padding.HorizontalThickness,
                    ItemSizingStrategy = Microsoft.Maui.Controls.ItemSizingStrategy.MeasureAllItems,
                    ItemsUpdatingScrollMode = Microsoft.Maui.Controls.ItemsUpdatingScrollMode.KeepScrollOffset,
                    ItemsSource = ItemsWorlds,
                    ItemTemplate = WorldsTemplate(),
                    BackgroundColor = Colors.Transparent,
                };
                // On iOS the horizontal list gets an explicit height: icon font size × 3.5, plus
                // twice the action-label font size, plus Spacing4. For example, 20, 14 and 4 give
                // 70 + 28 + 4 = 102.
                if (Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.iOS) //bei der Mocrosoft Bibliothek hat die Scrollview im Stacklayout bei der App nicht gefunzt
                {
                    collectionvItemsWorlds.HeightRequest = (int)(LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction).FontSize * 3.5 + 2 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionText).FontSize + LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4));
                }
                // Selecting a world opens its KachelFunktion with the world's Text as the header.
                // The selection is then reset so the same world can be chosen again.
                collectionvItemsWorlds.SelectionChanged += (sender, e) =>
                {
                    if (collectionvItemsWorlds.SelectedItem != null)
                    {
                        worldItem item = (worldItem)collectionvItemsWorlds.SelectedItem;

                        OnSwitchContent(this,
                            new LoadContentEventArgs()
                            {
                                Target = LoadContentEventArgs.SwitchTarget.GenericView,
                                TargetFunktion = item.KachelFunktion,
                                SourceItemData = item,
                                Header = item.Text
                            });

                        collectionvItemsWorlds.SelectedItem = null;
                    }
                };

                slWorlds.Children.Add(collectionvItemsWorlds);
            }

            return slWorlds;
        });
    }

    /// <summary>
    /// Each world cell is a rounded square 2.5 times the icon font size, holding either a glyph or
    /// an image, with a label below it capped at 6 times that font size in width. The bound item's
    /// HasFontAwesomeIcon and HasIconImage decide which icon shows.
    /// </summary>
    private DataTemplate WorldsTemplate()
    {
        return new DataTemplate(() =>
        {
            FontAwesomeIconTextLabel imgFont = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction);

            Microsoft.Maui.Controls.Grid grid = new Microsoft.Maui.Controls.Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
                RowDefinitions = { new Microsoft.Maui.Controls.RowDefinition { Height = Microsoft.Maui.GridLength.Auto }, new Microsoft.Maui.Controls.RowDefinition { Height = Microsoft.Maui.GridLength.Auto }, },
                ColumnDefinitions = { new Microsoft.Maui.Controls.ColumnDefinition { Width = Microsoft.Maui.GridLength.Auto } }
            };

            grid.ColumnSpacing = 0;
            grid.RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4);

            SelveRo border = new SelveRo()
            {
                WidthRequest = imgFont.FontSize * 2.5,
                HeightRequest = imgFont.FontSize * 2.5,
                Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand,
                HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand
            };
            border.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary300)));

            Microsoft.Maui.Controls.AbsoluteLayout aslIcons = new Microsoft.Maui.Controls.AbsoluteLayout()
            {
                WidthRequest = imgFont.FontSize,
                HeightRequest = imgFont.FontSize
            };

            imgFont.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "FontChar", Microsoft.Maui.Controls.BindingMode.OneTime);
            imgFont.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasFontAwesomeIcon", Microsoft.Maui.Controls.BindingMode.OneTime);
            imgFont.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
            imgFont.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
            imgFont.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            imgFont.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;

            // Both icon variants sit centred at (0.5, 0.5) at auto size in the same absolute
            // layout, so whichever is visible lands in the middle of the square.
            Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutBounds(imgFont, new Microsoft.Maui.Graphics.Rect(0.5, 0.5, Microsoft.Maui.Controls.AbsoluteLayout.AutoSize, Microsoft.Maui.Controls.AbsoluteLayout.AutoSize));
            Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutFlags(imgFont, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);
            aslIcons.Children.Add(imgFont);

            CachedImageFF bildProfil = new CachedImageFF();

            bildProfil.WidthRequest = imgFont.FontSize;
            bildProfil.HeightRequest = imgFont.FontSize;
            bildProfil.Aspect = Microsoft.Maui.Aspect.AspectFit;
            bildProfil.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
            bildProfil.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;

            Microsoft.Maui.Controls.FileImageSource source = new Microsoft.Maui.Controls.FileImageSource();
            bildProfil.Source = source;
            source.SetBinding(Microsoft.Maui.Controls.FileImageSource.FileProperty, "IconImage");
            bildProfil.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasIconImage");

            Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutBounds(bildProfil, new Microsoft.Maui.Graphics.Rect(0.5, 0.5, Microsoft.Maui.Controls.AbsoluteLayout.AutoSize, Microsoft.Maui.Controls.AbsoluteLayout.AutoSize));
            Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutFlags(bildProfil, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);
            aslIcons.Children.Add(bildProfil);

            border.Content = aslIcons;
            grid.Add(border, 0, 0);

            TextLabel lblText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionText);

            // The icon's accessible text follows the label: each change of Text sets AltText to
            // the label text plus the button word. The handler is attached before the binding, so
            // the first bound value is caught too.
            lblText.PropertyChanged += (sender, ev) =>
            {
                if (ev.PropertyName == Microsoft.Maui.Controls.Label.TextProperty.PropertyName)
                {
                    imgFont.AltText = lblText.Text + " " + AppResourceTexts.lblSchaltfläche;
                }
            };

            // With a OneTime binding, the label takes Title once, when the cell receives its item.
            lblText.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Title", Microsoft.Maui.Controls.BindingMode.OneTime);

            lblText.MaximumWidthRequest = imgFont.FontSize * 6;
            grid.Add(lblText, 0, 1);

            return grid;
        });
    }

    /// <summary>
    /// A group header row has an icon bound to Image, a name bound to Name (at most 2 lines) and an
    /// arrow bound to Arrow, in three columns whose side columns are 1.5 times the icon font size
    /// wide. A line below binds its opacity to Opacity, and all three parts are hidden from the
    /// accessibility tree.
    /// </summary>
    protected DataTemplate MenuGroupHeaderTemplate()
    {
        return new DataTemplate(() =>
        {
            Microsoft.Maui.Controls.VerticalStackLayout slRoot = new Microsoft.Maui.Controls.VerticalStackLayout();
            FontAwesomeIconTextLabel filterIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomInfoFilter);
            TextLabel lblHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelExpanderHeaderBold);

            Microsoft.Maui.Controls.Grid grdHeader = new Microsoft.Maui.Controls.Grid()
            {
                ColumnDefinitions = { new Microsoft.Maui.Controls.ColumnDefinition { Width = filterIcon.FontSize * 1.5 }, new Microsoft.Maui.Controls.ColumnDefinition { Width = Microsoft.Maui.GridLength.Star }, new Microsoft.Maui.Controls.ColumnDefinition { Width = filterIcon.FontSize * 1.5 } },
                RowDefinitions = { new Microsoft.Maui.Controls.RowDefinition { Height = Microsoft.Maui.GridLength.Auto } },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16))
            };

            filterIcon.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Image");
            filterIcon.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            filterIcon.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            Microsoft.Maui.Controls.AutomationProperties.SetIsInAccessibleTree(filterIcon, false);

            grdHeader.Add(filterIcon, 0, 0);

            lblHeader.MaxLines = 2;
            lblHeader.LineBreakMode = Microsoft.Maui.LineBreakMode.TailTruncation;
            lblHeader.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
            lblHeader.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            lblHeader.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Start;
            lblHeader.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Start;
            lblHeader.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Name");
            Microsoft.Maui.Controls.AutomationProperties.SetIsInAccessibleTree(lblHeader, false);

            grdHeader.Add(lblHeader, 1, 0);

            FontAwesomeIconTextLabel pfeil = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidDetailIconItemArrow);
            pfeil.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Arrow");
            pfeil.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
            pfeil.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            pfeil.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.End;
            pfeil.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.End;
            Microsoft.Maui.Controls.AutomationProperties.SetIsInAccessibleTree(pfeil, false);

            grdHeader.Add(pfeil, 2, 0);

            slRoot.Children.Add(grdHeader);

            Microsoft.Maui.Controls.BoxView line = LayoutSettings.getLayoutLine();
            line.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));
            line.SetBinding(Microsoft.Maui.Controls.VisualElement.OpacityProperty, "Opacity");
            line.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand;
            slRoot.Children.Add(line);

            Microsoft.Maui.Controls.TapGestureRecognizer tgr = new Microsoft.Maui.Controls.TapGestureRecognizer();
            // The whole group item is bound as the command parameter, so the tap handler receives
            // the groupItemErkunden.
            tgr.SetBinding(Microsoft.Maui.Controls.TapGestureRecognizer.CommandParameterProperty, ".");
            // A tap toggles the group and updates the list of open groups. For example, expanding
            // group 8 turns "3;" into "3;8;", and collapsing 3 then leaves "8;". An entry that is
            // already present is not added again, so repeated taps do not duplicate it.
            tgr.Tapped += (s, e) =>
            {
                groupItemErkunden itemTapped = (groupItemErkunden)e.Parameter;
                itemTapped.IsExpanded = !itemTapped.IsExpanded;

                if (expandedGroups == null)
                {
                    expandedGroups = "";
                }

                if (!itemTapped.IsExpanded)
                {
                    expandedGroups = expandedGroups.Replace(itemTapped.Group.onr + ";", "");
                }
                else if (!expandedGroups.Contains(itemTapped.Group.onr + ";"))
                {
                    expandedGroups = expandedGroups + itemTapped.Group.onr + ";";
                }

                // Written to the user setting on every tap, and LoadData reads it back to restore
                // the open groups.
                SqlDatabase.setSetting<String>(Tools.instanceConfig.Gnr, userSetting.SettingType.GroupMenuExpanders, expandedGroups);
            };
            slRoot.GestureRecognizers.Add(tgr);

            return slRoot;
        });
    }
    /// <summary>
    /// A menu row has a 2-unit vertical line on the left whose margin binds to BoxMargin, a top
    /// separator shown when NotFirstItem is true, and a bottom line shown when LastItem is true.
    /// The title with a right chevron forms the tappable area.
    /// </summary>
    protected DataTemplate MenuItemTemplate()
    {
        return new DataTemplate(() =>
        {
            Microsoft.Maui.Controls.VerticalStackLayout slRootRoot = new Microsoft.Maui.Controls.VerticalStackLayout();

            Microsoft.Maui.Controls.VerticalStackLayout slRoot = new Microsoft.Maui.Controls.VerticalStackLayout();

            Microsoft.Maui.Controls.Grid grdOuter = new Microsoft.Maui.Controls.Grid() { ColumnDefinitions = { new Microsoft.Maui.Controls.ColumnDefinition { Width = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelMenu).FontSize * 1.5 }, new Microsoft.Maui.Controls.ColumnDefinition { Width = Microsoft.Maui.GridLength.Star } }, Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0, 0, 0), ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) };

            Microsoft.Maui.Controls.VerticalStackLayout stackLayoutInner = new Microsoft.Maui.Controls.VerticalStackLayout();

            Microsoft.Maui.Controls.Grid grdMenuItem = new Microsoft.Maui.Controls.Grid()
            {
                ColumnDefinitions = { new Microsoft.Maui.Controls.ColumnDefinition { Width = Microsoft.Maui.GridLength.Star }, new Microsoft.Maui.Controls.ColumnDefinition { Width = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow).FontSize * 1.1 } },
                RowDefinitions = { new Microsoft.Maui.Controls.RowDefinition { Height = Microsoft.Maui.GridLength.Auto } },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                Padding = new Microsoft.Maui.Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0)
            };

            TextLabel lblKachelText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBottomSheetFullscreen);
            lblKachelText.Padding = new Microsoft.Maui.Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));

            lblKachelText.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Title");
            lblKachelText.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;

            grdMenuItem.Add(lblKachelText, 0, 0);


            FontAwesomeIconTextLabel imgPfeil = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);

            imgPfeil.Text = FontAwesome.FAChevronRight;

            imgPfeil.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
            imgPfeil.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.End;
            imgPfeil.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            imgPfeil.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.End;
            Microsoft.Maui.Controls.AutomationProperties.SetIsInAccessibleTree(imgPfeil, false);

            grdMenuItem.Add(imgPfeil, 1, 0);

            Microsoft.Maui.Controls.StackLayout stackMiddle = new Microsoft.Maui.Controls.StackLayout()
            {
                HeightRequest = 1,
                VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center,
                HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand
            };
            stackMiddle.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));
            stackMiddle.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "NotFirstItem");
            slRoot.Children.Add(stackMiddle);

            Microsoft.Maui.Controls.TapGestureRecognizer tgrMenu = new Microsoft.Maui.Controls.TapGestureRecognizer();
            tgrMenu.SetBinding(Microsoft.Maui.Controls.TapGestureRecognizer.CommandParameterProperty, ".");
            // The tapped row is wrapped as an ItemTappedEventArgs, so DoSwitchContent handles it
            // through its menuItem branch.
            tgrMenu.Tapped += (s, e) =>
            {
                menuItem itemTapped = (menuItem)e.Parameter;
                Microsoft.Maui.Controls.ItemTappedEventArgs targs = new Microsoft.Maui.Controls.ItemTappedEventArgs(itemTapped, itemTapped, 0);
                DoSwitchContent(s, targs);
            };
            grdMenuItem.GestureRecognizers.Add(tgrMenu);

            slRoot.Children.Add(grdMenuItem);

            stackLayoutInner.Children.Add(slRoot);

            Microsoft.Maui.Controls.StackLayout stackIndent = new Microsoft.Maui.Controls.StackLayout()
            {
                WidthRequest = 2,
                VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand,
                HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Center
            };
            stackIndent.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));
            stackIndent.SetBinding(Microsoft.Maui.Controls.View.MarginProperty, "BoxMargin");

            grdOuter.Add(stackIndent, 0, 0);

            grdOuter.Add(stackLayoutInner, 1, 0);
            slRootRoot.Children.Add(grdOuter);

            Microsoft.Maui.Controls.StackLayout stackBottom = new Microsoft.Maui.Controls.StackLayout()
            {
                HeightRequest = 1,
                VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center,
                HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand
            };
            stackBottom.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));
            stackBottom.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "LastItem");
            slRootRoot.Children.Add(stackBottom);

            return slRootRoot;
        });
    }


    /// <summary>
    /// Builds a top bar with three columns of 20 %, 60 % and 20 % of the side container width and
    /// the centred title in the middle one. When App.KioskGnr is above 0, a gear in the right
    /// column opens the settings function.
    /// </summary>
    QuaroRix.BelraZo.SelveRo TopContent()
    {
        Microsoft.Maui.Controls.Grid gridInstance = new Microsoft.Maui.Controls.Grid
        {
            ColumnDefinitions = { new Microsoft.Maui.Controls.ColumnDefinition { Width = LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor * 0.2 }, new Microsoft.Maui.Controls.ColumnDefinition { Width = LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor * 0.6 }, new Microsoft.Maui.Controls.ColumnDefinition { Width = LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor * 0.2 } },
            RowDefinitions = { new Microsoft.Maui.Controls.RowDefinition { Height = Microsoft.Maui.GridLength.Star } },
            Padding = new Microsoft.Maui.Thickness(0, 0, 0, 0),
            VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand,
            HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand
        };
        Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutBounds(gridInstance, new Microsoft.Maui.Graphics.Rect(0, 0, 1, 1));
        Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutFlags(gridInstance, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);
        TextLabel lblInstance = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader);
        lblInstance.AutoSizeLengthDependent = true;
        lblInstance.Text = AppResourceTexts.lblErkunden;
        lblInstance.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;
        lblInstance.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
        lblInstance.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
        lblInstance.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;

        gridInstance.Add(lblInstance, 1, 0);

        if (App.KioskGnr > 0)
        {
            Microsoft.Maui.Controls.TapGestureRecognizer tgrSettings = new Microsoft.Maui.Controls.TapGestureRecognizer();
            tgrSettings.Tapped += (s, e) =>
            {
                OnSwitchContent(s, new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    SourceItemData = new menuItem(),
                    TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.settings
                });
            };

            FontAwesomeIconTextLabel fontSettings = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularAction);

            fontSettings.Text = FontAwesome.FAGearComplex;
            fontSettings.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.End;
            fontSettings.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;

            fontSettings.Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);
            // When the right column is narrower than the gear plus its side padding, the padding
            // is reduced to centre the glyph. For example, a 41-unit column and a font size of 24
            // give (41 − 24) / 2 = 8.5, truncated to 8 on each side.
            if (gridInstance.ColumnDefinitions[2].Width.Value < fontSettings.Padding.HorizontalThickness + fontSettings.FontSize)
            {
                Int32 padding = (Int32)((gridInstance.ColumnDefinitions[2].Width.Value - fontSettings.FontSize) / 2);
                if (padding > 0)
                {
                    fontSettings.Padding = new Microsoft.Maui.Thickness(padding, 0, padding, 0);
                }
                else
                {
                    fontSettings.FontSize = fontSettings.FontSize - (gridInstance.ColumnDefinitions[2].Width.Value - fontSettings.Padding.HorizontalThickness);
                }
            }
            fontSettings.GestureRecognizers.Add(tgrSettings);
            // Screen readers read the settings text followed by the button word as the gear's
            // description.
            Microsoft.Maui.Controls.SemanticProperties.SetDescription(fontSettings, AppResourceTexts.spropensettings + AppResourceTexts.lblSchaltfläche);
            gridInstance.Add(fontSettings, 2, 0);
        }
        // The bar's requested and minimum heights are both the TopBar layout height.
        Microsoft.Maui.Controls.AbsoluteLayout newLayout = new Microsoft.Maui.Controls.AbsoluteLayout()
        {
            VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand,
            HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar),
            MinimumHeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar)
        };

        newLayout.Children.Add(gridInstance);

        SelveRo topcontentBorder = new SelveRo()
        {
            Radius = new Microsoft.Maui.CornerRadius(0, 0, 14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor),
            Content = newLayout
        };
        topcontentBorder.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
        return topcontentBorder;
    }

    /// <summary>
    /// On the main thread, recreates the search result template and drops the cached world strip,
    /// so the next world row builds a new strip from the layout values current at that time.
    /// </summary>
    public void ReloadLayout()
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            TorreviaTemplates templates = new TorreviaTemplates();
            collectionvSucheItems.ItemTemplate = templates.SimpleTemplate(false, true);
            slWorlds = null;
        });
    }
}
