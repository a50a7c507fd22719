/*
 * Builds the profile screen: a rounded top bar with a centred title and an info icon, above one
 * vertical list that shows login and action-bar items, a tab row and the bookmarked feed items.
 * LoadData collects login state and bookmarks on a worker thread, then refills the bound
 * collections on the main thread. The DataTemplate selector that ResetTemplate wires up renders
 * those collections, and the tab row's selection handler swaps the list between bookmarks and the
 * IsStörer feed item. Taps on items go through DoSwitchContent, which maps each item type to a
 * target function and raises OnSwitchContent. AddRemoveItem keeps the list in step when a bookmark
 * changes, reloading through LoadData.
 */
using DevExpress.Maui.CollectionView;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics.Platform;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Layouts;
using System.Collections.Specialized;

namespace QuaroRix.Views;

public class ProfilStartView : ViewContainer
{
    /// <summary>
    /// Set only by LoadData. DoSwitchContent's action-bar fetch and AddRemoveItem read it, so
    /// LoadData must run before either of them.
    /// </summary>
    private Gem2GoHttpConnection connection;
    protected AbsoluteLayout alRootLayout;
    public VerticalStackLayout slTopBar;
    public AbsoluteLayout alTopBar;
    public StackLayout slHeaderAndList;
    private TextLabel lblHeader;
    public TorreviaDXCollectionView collectionViewList;
    /// <summary>
    /// Last size applied in OnSizeAllocated. It lets repeated calls with the same size skip the
    /// height recalculation.
    /// </summary>
    private double curWidth;
    private double curHeight;

    /// <summary>
    /// The Tools.instanceConfig.Gnr value that slBenefitsTemplate was built for. BenefitsTemplate
    /// rebuilds the cached view when the current value differs.
    /// </summary>
    private int benefitsGnr = 0;

    private Templates.TorreviaTemplates templates;

    /// <summary>
    /// Cached content for the tab-row template. The DataTemplate factory builds it once and
    /// afterwards returns this same instance.
    /// </summary>
    private StackLayout slTabFilter;
    /// <summary>
    /// Cached benefits and action-bar stacks. LoadData nulls both when fireContentLoaded is true,
    /// so their templates build fresh views on the next render.
    /// </summary>
    private StackLayout slBenefitsTemplate;
    private StackLayout slActionBarTemplate;

    private TorreviaCollectionView collectionvFilterItems;

    /// <summary>
    /// The two tab items, rebuilt by InitGroups on each load and copied into ProfilFilterItems.
    /// </summary>
    private List<groupTabItem> headerMenues;
    /// <summary>
    /// Null until the first LoadData finishes its background step. InitGroups and the tab handler
    /// call Any() on it, so they must not run before then.
    /// </summary>
    private List<feedItem> bookmarkedFeedItems;


    //những feeditem ở startseit (mỗi lần load dữ liệu thì load them 2 stack vào)
    private List<itemBase> startseitenItems = new List<itemBase>();

    /// <summary>
    /// The list's item source. The instance is never replaced, because the OneTime bindings only
    /// see changes made through ReplaceRange, Add and Remove.
    /// </summary>
    public RangeObservableCollection<itemBase> ProfilFeedItems = new RangeObservableCollection<itemBase>();
    public RangeObservableCollection<groupTabItem> ProfilFilterItems = new RangeObservableCollection<groupTabItem>();
    //stack có đăng nhập rồi, xuất hiện duy nhất ở startseit và profil
    public RangeObservableCollection<itemBase> ProfilLoggedInActionBarItems = new RangeObservableCollection<itemBase>();

    /// <summary>
    /// One shared instance, so Remove and equality checks always refer to the same object. It is
    /// shown when the benefits tab is active or when no bookmarks exist.
    /// </summary>
    private feedItem profilStoerer = new feedItem() { IsStörer = true };

    /// <summary>
    /// Shown only when the bookmarks tab is chosen and there are no bookmarked items.
    /// </summary>
    private noEntryItem noEntry = new noEntryItem() { Bezeichnung = AppResourceTexts.txtkeineGemerktenEintraegeVorhanden };
    public ProfilStartView()
    {
        // Visibility stays under this view's own control; Items_CollectionChanged toggles the list
        // instead.
        AutoSwitchVisibility = false;

        alRootLayout = new AbsoluteLayout();

        IsClippedToBounds = true;
        templates = new Templates.TorreviaTemplates();
        // Tap events whose args are exactly ItemTappedEventArgs go through DoSwitchContent, which
        // maps the item type to a target. Any other args, including subclasses and null, are
        // forwarded unchanged.
        templates.Clicked += (s, e) =>
        {
            if (e is not null && e.GetType() == typeof(ItemTappedEventArgs))
                DoSwitchContent(s, e);
            else
                OnSwitchContent(s, e);
        };

        slHeaderAndList = new StackLayout();

        lblHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListHeader);

        slTopBar = new VerticalStackLayout { Spacing = 0 };
        // Only the bottom two corners are rounded, both scaled by reduzeFaktor, so the bar is
        // square against the top edge.
        SelveRo topBarBorder = new SelveRo { Radius = new CornerRadius(0, 0, 14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor) };
        topBarBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

        alTopBar = new AbsoluteLayout()
        {
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        alTopBar.HeightRequest = alTopBar.MinimumHeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar);

        Grid gdTopBar = new Grid
        {
            Padding = new Thickness(0, 0, 0, 0)
        };
        // Three columns of 20/60/20 percent of the scaled container width. At a width of 400 they
        // are 80, 240 and 80; the title sits in the middle and the info icon on the right.
        gdTopBar.ColumnDefinitions.Add(new ColumnDefinition() { Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.2 });
        gdTopBar.ColumnDefinitions.Add(new ColumnDefinition() { Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.6 });
        gdTopBar.ColumnDefinitions.Add(new ColumnDefinition() { Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.2 });
        gdTopBar.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Star });
        gdTopBar.VerticalOptions = LayoutOptions.FillAndExpand;
        gdTopBar.HorizontalOptions = LayoutOptions.FillAndExpand;
        // Proportional bounds (0,0,1,1) with AbsoluteLayoutFlags.All make the grid fill the whole
        // top bar.
        AbsoluteLayout.SetLayoutBounds(gdTopBar, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(gdTopBar, AbsoluteLayoutFlags.All);

        lblHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader);
        lblHeader.AutoSizeLengthDependent = true;
        lblHeader.Text = AppResourceTexts.lblBotProfil;
        lblHeader.VerticalTextAlignment = TextAlignment.Center;
        lblHeader.HorizontalTextAlignment = TextAlignment.Center;
        lblHeader.HorizontalOptions = LayoutOptions.Center;
        lblHeader.VerticalOptions = LayoutOptions.Center;
        gdTopBar.Add(lblHeader, 1, 0);

        TapGestureRecognizer gestureBack = new TapGestureRecognizer();
        // Despite its name, this recognizer is attached to the info icon and opens the settings
        // function as a generic view.
        gestureBack.Tapped += (s, e) =>
        {
            OnSwitchContent(s, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, SourceItemData = new menuItem(), TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.settings });
        };

        FontAwesomeIconTextLabel faInfo = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBackButton);
        faInfo.Text = FontAwesome.FAInfoCircle;
        faInfo.HorizontalOptions = LayoutOptions.End;
        faInfo.VerticalOptions = LayoutOptions.Center;
        faInfo.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);
        faInfo.GestureRecognizers.Add(gestureBack);
        Tools.FixFontawesomeHeight(faInfo);
        SemanticProperties.SetDescription(faInfo, AppResourceTexts.lblAppEinstellung + AppResourceTexts.lblSchaltfläche);

        gdTopBar.Add(faInfo, 2, 0);

        alTopBar.Children.Add(gdTopBar);

        topBarBorder.Content = alTopBar;
        slTopBar.Children.Add(topBarBorder);
        slHeaderAndList.Children.Add(slTopBar);

        // Subscribed before any data arrives, so the first ReplaceRange already sets the list's
        // visibility.
        ProfilFeedItems.CollectionChanged += Items_CollectionChanged;

        // MeasureAllItems is used because the rows come from very different templates.
        // KeepScrollOffset keeps the position stable when ReplaceRange swaps the contents.
        collectionViewList = new TorreviaDXCollectionView()
        {
            ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical),
            ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems,
            ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset
        };
        collectionViewList.SetBinding(DevExpress.Maui.CollectionView.DXCollectionView.ItemsSourceProperty, new Binding
        {
            Source = ProfilFeedItems,
            Mode = BindingMode.OneTime
        });
        collectionViewList.SelectionMode = SelectionMode.None;
        collectionViewList.BackgroundColor = Colors.Transparent;
        // SelectionMode is None, yet selections are still handled here. Tab group rows are
        // ignored, and the selection is cleared afterwards so the same row can be tapped again.
        collectionViewList.SelectionChanged += (s, e) =>
        {
            if (collectionViewList.SelectedItem is not null)
            {
                if (collectionViewList.SelectedItem.GetType() != typeof(groupItemStartseite))
                {
                    // Wrapped in ItemTappedEventArgs so the tap takes the same type-mapping path
                    // as template clicks.
                    var args = new ItemTappedEventArgs(collectionViewList.SelectedItem, collectionViewList.SelectedItem, 0);
                    DoSwitchContent(s, args);
                }
                collectionViewList.SelectedItem = null;
            }
        };

        // Must follow the creation of collectionViewList, because it assigns the list's
        // ItemTemplate.
        ResetTemplate();

        slHeaderAndList.Children.Add(collectionViewList);

        AbsoluteLayout.SetLayoutBounds(slHeaderAndList, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(slHeaderAndList, AbsoluteLayoutFlags.All);
        alRootLayout.Children.Add(slHeaderAndList);

        Content = alRootLayout;

        Content.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
    }

    public void LoadData(Gem2GoHttpConnection connection, bool fireContentLoaded = true)
    {
        this.connection = connection;
        templates.connection = connection;

        // Runs the load off the UI thread. The header items are collected in a local list and
        // startseitenItems is cleared and refilled on the main thread, so items from an earlier
        // load never leak into this one. Everything that touches bound collections is marshalled
        // back through BeginInvokeOnMainThread below.
        Task.Factory.StartNew(async () =>
        {
            List<itemBase> loadedItems = new List<itemBase>();
            // Without a session there are no login rows and no bookmarks, so only the tab group
            // row reaches the list.
            if (String.IsNullOrEmpty(connection.SessionId))//không login
            {
                bookmarkedFeedItems = new List<feedItem>();
            }
            else
            {
                // The login entry is looked up by the connection's Gnr. Without a stored login,
                // the login and action-bar rows are left out, but bookmarks are still collected.
                userLoging userLogin = SqlDatabase.userLoginGet(connection.Gnr);
                if (userLogin != null)
                {
                    Tools.LoginItem.UserName = userLogin.UserName;
                    //load benutezer mới nhất
                    Tools.LoadBenutzer(connection);
                    loadedItems.Add(Tools.LoginItem);
                    loadedItems.Add(new ActionBarItem());
                }
                // Keeps only bookmarked items, leaving out entries whose Ot is "NOENTRY" and items
                // flagged as duplicates.
                bookmarkedFeedItems = Tools.feedItems.Where(a => a.IsBookmarked && a.Ot != "NOENTRY" && !a.IsDublicate).ToList();
            }

            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                {
                    startseitenItems.Clear();
                    startseitenItems.AddRange(loadedItems);
                    // Must run after the Clear and AddRange above and after bookmarkedFeedItems is
                    // set. It reads the bookmarks to choose the active tab and appends a menuItem
                    // to startseitenItems. Run before the Clear, that menuItem would be lost.
                    InitGroups();

                    if (fireContentLoaded)
                    {
                        slBenefitsTemplate = null;
                        slActionBarTemplate = null;
                    }

                    //load tab filters profil
                    ProfilFilterItems.ReplaceRange(headerMenues);

                    ProfilLoggedInActionBarItems.ReplaceRange(Tools.LoggedInActionButtons);

                    // Union puts the header rows first and the bookmarks after them, dropping any
                    // item that appears in both.
                    ProfilFeedItems.ReplaceRange(startseitenItems.Union(bookmarkedFeedItems));

                    // With no bookmarks, the IsStörer item fills the list in their place. This
                    // matches InitGroups, which makes the second tab active in that case.
                    if (!bookmarkedFeedItems.Any())
                    {
                        ProfilFeedItems.Add(profilStoerer);
                    }

                    // Reloads triggered by AddRemoveItem pass false. They refresh the lists
                    // without raising ContentLoaded and without resetting the cached template
                    // views.
                    if (fireContentLoaded)
                    {
                        OnContentLoaded(new ContentLoadedEventArgs()
                        {
                            connection = connection,
                            loadSuccess = true
                        });
                    }
                });
        });
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        // Only a real size change with positive dimensions is applied, so zero-size layout passes
        // are ignored.
        if (curWidth != width || curHeight != height)
        {
            if (width > 0 && height > 0)
            {
                curWidth = width;
                curHeight = height;

                // The list takes the remaining height below the top bar. For example, 800 minus a
                // 60 top bar gives a HeightRequest of 740.
                collectionViewList.HeightRequest = (int)(height - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar));

                IsClippedToBounds = true;
            }
        }
    }

    /// <summary>
    /// Maps the tapped item's exact type to a target function; subclasses fall through. Feed, menu
    /// and action-bar items carry their own KachelFunktion. Anything left as undefined raises no
    /// event.
    /// </summary>
    protected virtual void DoSwitchContent(object sender, EventArgs e)
    {
        if (e is ItemTappedEventArgs)
        {
            object item = ((ItemTappedEventArgs)e).Item;
            LoadContentEventArgs.SwitchTarget target = LoadContentEventArgs.SwitchTarget.GenericView;
            Gem2GoHttpConnection.Gem2GoFunktion funktion = Gem2GoHttpConnection.Gem2GoFunktion.undefined;

            if (item.GetType() == typeof(kalenderItem))
            {
                funktion = Gem2GoHttpConnection.Gem2GoFunktion.kalenderlist;
                target = LoadContentEventArgs.SwitchTarget.GenericView;
            }
            else if (item.GetType() == typeof(feedItem))
            {
                feedItem feedItem = ((feedItem)item);
                funktion = feedItem.KachelFunktion;

                // A feed item with an external link opens as an HTML view, and the link item
                // replaces the feed item as the data passed on.
                if (!String.IsNullOrEmpty(feedItem.ExternalLink))
                {
                    funktion = Gem2GoHttpConnection.Gem2GoFunktion.htmlView;
                    item = new htmlLinkItem { Url = feedItem.ExternalLink };
                }
            }
            else if (item.GetType() == typeof(menuItem))
            {
                funktion = ((menuItem)item).KachelFunktion;
            }
            //startseite action bar
            else if (item.GetType() == typeof(ActionBarItem))
            {
                ActionBarItem ab = (ActionBarItem)item;
                funktion = ab.KachelFunktion;
                if (ab.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.htmlView)
                {
                    //get meineseitenurl
                    Task.Factory.StartNew(async () =>
                    {
                        string meineSeiteUrl = Tools.instanceRootDomain + "meineseite/";
                        List<jsonHtmlLink> meineseiteUrlData = await connection.getDataList<jsonHtmlLink>("getmeineseiteurl");
                        if (meineseiteUrlData != null && meineseiteUrlData.Any() && !String.IsNullOrEmpty(meineseiteUrlData[0].url))
                        {
                            meineSeiteUrl = meineseiteUrlData[0].url;

                            MainThread.BeginInvokeOnMainThread(() =>
                                OnSwitchContent(this, new LoadContentEventArgs() { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.htmlView, Target = LoadContentEventArgs.SwitchTarget.GenericView, SourceItemData = new htmlLinkItem { Url = meineSeiteUrl, additionalHeader = "Meine Seite" } }));
                        }
                    });
                    return;
                }
                else if (ab.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.logout)
                {
                    // Logout is not immediate. It raises a bottom info sheet that stays open
                    // (AutoHide false), with Ja and Nein buttons laid out in two equal columns.
                    var loadConfirmLoginOutEvent = new LoadBottomInfoSheetEventArgs { Meldung = AppResourceTexts.lblHinweisLogoutConfirm, FAMeldungIcon = FontAwesome.FAExclamationCircle, AutoHide = false, EStatus = LoadBottomInfoSheetEventArgs.Status.Red };
                    StackLayout stackLayout = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                    Grid actionButtonGrid = new Grid { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                    actionButtonGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) });
                    actionButtonGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) });
                    actionButtonGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                    actionButtonGrid.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2;

                    BottomInfoSheetButton btn = new BottomInfoSheetButton(AppResourceTexts.lblJa, FontAwesome.FAChevronRight, "ColorWhite", true);
                    // Ja first raises an empty bottom-sheet event, then raises the Logout target.
                    btn.Tapped += (s, t) =>
                    {
                        OnSwitchContent(this, new LoadBottomInfoSheetEventArgs());
                        OnSwitchContent(this, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.Logout });
                    };
                    actionButtonGrid.Add(btn, 0, 0);

                    BottomInfoSheetButton btn2 = new BottomInfoSheetButton(AppResourceTexts.lblNein, FontAwesome.FAChevronRight, "ColorWhite", true);
                    // Nein only raises the empty bottom-sheet event, so no logout happens.
                    btn2.Tapped += (s, u) =>
                    {
                        OnSwitchContent(this, new LoadBottomInfoSheetEventArgs()); };
                    actionButtonGrid.Add(btn2, 1, 0);

                    stackLayout.Children.Add(actionButtonGrid);
                    loadConfirmLoginOutEvent.Content = stackLayout;

                    OnSwitchContent(this, loadConfirmLoginOutEvent);

                    return;
                }
            }

            // Kalender items reach this point with kalenderlist. The item is cast to itemBase for
            // SourceItemData.
            if (funktion != Gem2GoHttpConnection.Gem2GoFunktion.undefined)
                OnSwitchContent(sender, new LoadContentEventArgs { Target = target, TargetFunktion = funktion, SourceItemData = (itemBase)item });
        }

    }

    /// <summary>
    /// Hides the list whenever the bound collection becomes empty and shows it again as soon as it
    /// has items.
    /// </summary>
    private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        bool hasitems = ((RangeObservableCollection<itemBase>)sender).Count > 0;
        collectionViewList.IsVisible = hasitems;
    }

    private DataTemplate TabHeaderTemplate()
    {
        // The factory creates the tab row once. Every later render gets the same StackLayout,
        // bound OneTime to ProfilFilterItems.
        return new DataTemplate(() =>
        {
            if (slTabFilter == null)
            {
                slTabFilter = new StackLayout { Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)) };


                collectionvFilterItems = new TorreviaCollectionView()
                {
                    HorizontalOptions = LayoutOptions.Start,
                    ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal),
                    ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems,
                    ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset
                };
                collectionvFilterItems.SetBinding(ItemsView.ItemsSourceProperty, new Binding
                {
                    Source = ProfilFilterItems,
                    Mode = BindingMode.OneTime
                });
                // The row is as wide as the container minus its own horizontal padding. For
                // example, 400 minus 16+16 gives 368.
                collectionvFilterItems.WidthRequest = (int)(LayoutDimensions.Instance.appContainerWidth - slTabFilter.Padding.HorizontalThickness);

                collectionvFilterItems.BackgroundColor = Colors.Transparent;

                // Tapping a tab rebuilds ProfilFeedItems and recolours every tab so that only the
                // chosen one is on. The selection is cleared first so the same tab can fire again.
                collectionvFilterItems.SelectionChanged += (sender, e) =>
                {
                    if (collectionvFilterItems.SelectedItem is not null)
                    {
                        groupTabItem filterItem = null;
                        if (collectionvFilterItems.SelectedItem.GetType() == typeof(groupTabItem))
                        {
                            filterItem = (groupTabItem)collectionvFilterItems.SelectedItem;
                        }
                        collectionvFilterItems.SelectedItem = null;

                        if (filterItem != null)
                        {
                            var pageName = "Profil";

                            foreach (groupTabItem item in ProfilFilterItems)
                            {
                                if (item == filterItem)
                                {
                                    // The int.MinValue tab is the bookmarks tab from InitGroups.
                                    // It shows the header rows plus bookmarks, or noEntry when
                                    // there are none. The other tab shows the header rows plus the
                                    // IsStörer item.
                                    if (item.KachelId == int.MinValue)
                                    {
                                        ProfilFeedItems.ReplaceRange(startseitenItems.Union(bookmarkedFeedItems));

                                        if (!bookmarkedFeedItems.Any())
                                        {
                                            ProfilFeedItems.Add(noEntry);
                                        }
                                    }
                                    else
                                    {
                                        ProfilFeedItems.ReplaceRange(startseitenItems);
                                        ProfilFeedItems.Add(profilStoerer);
                                    }

                                    item.TextColor = ThemeColor.Instance.ColorSecondary;
                                    item.EnableColor = ThemeColor.Instance.ColorSecondary;
                                    item.IsOn = true;

                                    // Tracking runs off the UI thread. The view string is built
                                    // from the page name and the tab name, lowercased with spaces
                                    // removed. A tab named "My Tab" gives
                                    // "v1?view=profilstartseitemytab".
                                    Task.Factory.StartNew(() =>
                                    {
                                        Tools.piwikTracker.trackAction("v1?view=" + pageName.ToLower() + "startseite" + item.Name.ToLower().Replace(" ", ""), pageName + " Startseite / " + item.Name);
                                    });
                                }
                                else
                                {
                                    item.TextColor = ThemeColor.Instance.ColorBody1Dark;
                                    item.EnableColor = Colors.Transparent;
                                    item.IsOn = false;
                                }
                            }
                        }
                    }
                };

                collectionvFilterItems.ItemTemplate = templates.TabTemplate();

                // Only on iOS is the height fixed explicitly, to two label font sizes plus one
                // FeedSpacing12. Font 15 and spacing 12 give 42.
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    collectionvFilterItems.HeightRequest = (int)(2 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTabViewHeader).FontSize + LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12));
                }

                slTabFilter.Children.Add(collectionvFilterItems);
            }

            return slTabFilter;
        });
    }

    private DataTemplate BenefitsTemplate()
    {
        return new DataTemplate(() =>
        {
            // The view is rebuilt when it has been reset, or when the instance Gnr has changed
            // since it was last built.
            if (slBenefitsTemplate == null || benefitsGnr != Tools.instanceConfig.Gnr)
            {
                benefitsGnr = Tools.instanceConfig.Gnr;
                slBenefitsTemplate = new StackLayout { Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)) };
                TorreviaDXCollectionView benefitsCollectionView = new Tools().GetBenefitsCollectionView(templates);
                slBenefitsTemplate.Children.Add(benefitsCollectionView);
            }

            return slBenefitsTemplate;
        });
    }

    private DataTemplate LoggedInActionBarTemplate()
    {
        return new DataTemplate(() =>
        {
            // Rebuilt only after LoadData nulls the cache, so the action bar keeps its scroll
            // position between plain reloads.
            if (slActionBarTemplate == null)
            {
                slActionBarTemplate = new StackLayout { Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0) };

                TorreviaDXCollectionView actionBarCollectionView = new TorreviaDXCollectionView() { AllowCascadeUpdate = false, SelectionMode = SelectionMode.None, Orientation = LayoutOrientation.Horizontal, ItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) };
                actionBarCollectionView.SetBinding(DevExpress.Maui.CollectionView.DXCollectionView.ItemsSourceProperty, new Binding
                {
                    Source = ProfilLoggedInActionBarItems,
                    Mode = BindingMode.OneTime
                });
                actionBarCollectionView.IsScrollBarVisible = false;
                actionBarCollectionView.HorizontalOptions = LayoutOptions.Start;
                actionBarCollectionView.ItemSizingStrategy = ItemSizingStrategy.MeasureFirstItem;
                actionBarCollectionView.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset;
                actionBarCollectionView.WidthRequest = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight));
                // The height is one label font size plus three inner spacings, truncated, plus 1.
                // Font 14 and spacing 8 give 1 + 38 = 39. The same value sizes both the item
                // template and the view.
                int height = 1 + (int)(LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize + 3.0 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom));
                actionBarCollectionView.ItemTemplate = templates.LoggedInActionBarItemTemplate(height);
                actionBarCollectionView.HeightRequest = height;

                actionBarCollectionView.BackgroundColor = Colors.Transparent;

                slActionBarTemplate.Children.Add(actionBarCollectionView);
            }

            return slActionBarTemplate;
        });
    }

    private void InitGroups()
    {
        //groups for items on startseite
        headerMenues = new List<groupTabItem>();

        // Exactly one tab starts on: bookmarks when any exist, otherwise the second tab with
        // KachelId 1.
        bool hasProfil = bookmarkedFeedItems.Any();
        headerMenues.Add(new groupTabItem(AppResourceTexts.txtGemerkteBeitraege, null, int.MinValue, true) { TextColor = hasProfil ? ThemeColor.Instance.ColorSecondary : ThemeColor.Instance.ColorBody1Dark, EnableColor = hasProfil ? ThemeColor.Instance.ColorSecondary : Colors.Transparent, IsOn = hasProfil });

        headerMenues.Add(new groupTabItem(AppResourceTexts.txtDeineVorteile, null, 1, true) { TextColor = !hasProfil ? ThemeColor.Instance.ColorSecondary : ThemeColor.Instance.ColorBody1Dark, EnableColor = !hasProfil ? ThemeColor.Instance.ColorSecondary : Colors.Transparent, IsOn = !hasProfil });

        // Appended after the login and action-bar rows, so it always ends up last among the header
        // items.
        startseitenItems.Add(new menuItem());
    }

    private void ResetTemplate()
    {
        // Every template the list can show is assigned here. The tab, benefits and action-bar
        // templates return this view's cached stacks.
        StartseiteDataTemplateSelector templateSelector = new StartseiteDataTemplateSelector();
        templateSelector.LandscapeStoererTemplate = BenefitsTemplate();
        templateSelector.LoggedInActionBarItemTemplate = LoggedInActionBarTemplate();
        templateSelector.LandscapeTemplate = templates.LandscapeTemplateFeed(false, false);
        templateSelector.LandscapeTemplateNewsadoo = templates.LandscapeTemplateFeed(false, true);
        templateSelector.LandscapeWithDateTemplate = templates.LandscapeTemplateFeedWithDate(false);
        templateSelector.PortraitTemplate = templates.PortraitTemplateFeed(false, false);
        templateSelector.PortraitWithDateTemplate = templates.PortraitTemplateFeedWithDate(false);
        templateSelector.SquareTemplate = templates.SquareTemplateFeed(false, false);
        templateSelector.SquareWithDateTemplate = templates.SquareTemplateFeedWithDate(false);
        templateSelector.LandscapeDokumentTemplate = templates.LandscapeDokumentTemplateFeed(false);
        templateSelector.PortraitTemplateBorder = templates.PortraitTemplateFeed(true, false);
        templateSelector.LandscapeDokumentTemplateBorder = templates.LandscapeDokumentTemplateFeed(true);
        templateSelector.SquareTemplateWithBorder = templates.SquareTemplateFeed(true, false);
        templateSelector.LoginTemplate = templates.LoginTemplate();
        templateSelector.LoggedInTemplate = templates.LoggedInTemplate();
        templateSelector.NoEntryTemplate = templates.NoEntryTemplate();
        templateSelector.TabTemplate = TabHeaderTemplate();
        collectionViewList.ItemTemplate = templateSelector;
    }

    /// <summary>
    /// On removal, every cached feed item with matching onrAsInt and onrGnrAsInt is taken out of
    /// both lists. A full reload follows only when no bookmarks remain, so the empty-state row
    /// appears. Adding always reloads, without firing ContentLoaded.
    /// </summary>
    public void AddRemoveItem(bool add, itemBase itemData)
    {
        if (!add)
        {

            var alteFeedItems = Tools.feedItems.Where(w => w.onrAsInt == itemData.onrAsInt && w.onrGnrAsInt == itemData.onrGnrAsInt);
            if (alteFeedItems != null && alteFeedItems.Any())
            {

                foreach (var feedItem in alteFeedItems)
                {

                    // Remove returns false for items not in the collection, so feed items that
                    // were never shown do no harm here.
                    ProfilFeedItems.Remove(feedItem);
                    bookmarkedFeedItems.Remove(feedItem);
                }

                if (!bookmarkedFeedItems.Any())
                {
                    LoadData(connection, false);
                }
            }
        }
        else
        {
            LoadData(connection, false);
        }
    }
}
