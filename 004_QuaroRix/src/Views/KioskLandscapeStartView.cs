/*
 * Builds the landscape kiosk start screen: a full-size DevExpress list whose rows are a header
 * picture with a weather badge and a quick-link strip, with a top bar holding the municipality
 * dropdown laid over it. As the list scrolls, the top bar turns white, hides or slides away.
 * LoadData fills StartseiteItems on a background task and sends both the quick-link rebuild and
 * the list replacement to the main thread, so the constructor must have run and a connection must
 * be passed before quick links are read. Taps from the list, the quick-link strip and the shared
 * templates all go through DoSwitchContent, which either rewrites stored quick links or raises
 * OnSwitchContent for navigation. The scroll handler, CanGoBack and ReloadLayout share the scroll
 * state, the top bar and one reused quick-link collection view, and ReloadLayout resets all three
 * after a layout change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace QuaroRix.Views
{
    /// <summary>
    /// Kiosk start view that keeps the layout state for the scroll-driven top bar and the two
    /// quick-link lists, and reports navigation through OnSwitchContent and loading through
    /// OnContentLoaded.
    /// </summary>
    public class KioskLandscapeStartView : ViewContainer
    {
        /// <summary>
        /// Set by LoadData. InitQuickLinks, AddQuickLink and the reorder save handler read
        /// connection.Gnr from it, so none of them may run before LoadData.
        /// </summary>
        Gem2GoHttpConnection connection;
        /// <summary>
        /// Main vertical list, bound once to StartseiteItems. The scroll handler keeps its
        /// scrollPositionY up to date and CanGoBack reads it.
        /// </summary>
        public TorreviaDXCollectionView collectionViewList;
        /// <summary>
        /// Image size presets derived from the side container width. ReloadLayout recreates them
        /// with the same formulas.
        /// </summary>
        protected Converters.ImageSourceValueConverter imageSrcConverterFull;
        /// <summary>
        /// The header picture template reads this on every row it creates, and its PreferedHeight
        /// also fixes the three scroll thresholds.
        /// </summary>
        protected Converters.ImageSourceValueConverter imageSrcConverterFullStartseiteBild;
        protected Converters.ImageSourceValueConverter imageSrcConverterLogo;
        protected Converters.ImageSourceValueConverter imageSrcConverterList;

        /// <summary>
        /// Root overlay holding both the top bar and the list; the bar is drawn above the list
        /// because of its ZIndex.
        /// </summary>
        protected Microsoft.Maui.Controls.AbsoluteLayout alRootLayout;
        public Microsoft.Maui.Controls.AbsoluteLayout alTopBar;

        /// <summary>
        /// Frame and shadow of the top bar. The scroll handler switches them between transparent
        /// with no shadow and white with a shadow opacity of 0.2.
        /// </summary>
        private SelveRo topBorder;
        private Microsoft.Maui.Controls.Shadow topBorderShadow;
        public Microsoft.Maui.Controls.StackLayout slHeaderAndList;
        StackLayout slBeforeList, slList;
        TextLabel lblHeader;
        TorreviaGemeindeDropdown gemeindeDropdown;
        SelveRo barriereFreiheitsBorder;
        SelveRo copilotBorder;
        IconImage barrierefreiheitsButtonImage;
        IDispatcherTimer timer;
        IconImage imgBarrierefreiheit;
        IconImage imgCopilot;

        private IDispatcherTimer timerBarriereFreiheit;
        private IDispatcherTimer timerCopilot;

        /// <summary>
        /// Last non-zero size applied in OnSizeAllocated, kept so repeated allocations of the same
        /// size are skipped.
        /// </summary>
        double curWidth = 0;
        double curHeight = 0;
        /// <summary>
        /// Scroll thresholds derived from the header picture height H and the top bar height T:
        /// transparentRegion = H - 2T and transparentRegionWetter = H - (T - 2). With H = 561 and T
        /// = 60 they are 441 and 503. While scrolling down, the bar stays clear up to 441, is white
        /// between 441 and 503, and starts sliding away beyond 503.
        /// </summary>
        double transparentRegion;
        double transparentRegionFull;
        double transparentRegionWetter;

        /// <summary>
        /// Backing collection of the main list; its CollectionChanged handler hides the list while
        /// it is empty.
        /// </summary>
        public RangeObservableCollection<itemBase> StartseiteItems { get; set; }
        /// <summary>
        /// Working copy shown in the reorder sheet; positions are renumbered from 1 after each
        /// drag.
        /// </summary>
        public RangeObservableCollection<quicklinkItem> QuicklinksSortItems { get; set; }
        /// <summary>
        /// Quick links shown on the start page. InitQuickLinks and the reorder save handler each
        /// replace it as a whole.
        /// </summary>
        public RangeObservableCollection<menuItem> QuicklinksStartSeiteItems { get; set; }
        /// <summary>
        /// Staging list filled on a background task in LoadData before it is copied into
        /// StartseiteItems on the main thread.
        /// </summary>
        List<itemBase> startseitenItems = new List<itemBase> { };
        /// <summary>
        /// Upper bound InitQuickLinks uses for the links displayed; the stored list itself is
        /// written with at most four entries.
        /// </summary>
        private int maxQuicklinks = 6;
        /// <summary>
        /// One instance shared by every row the quick-link template creates. It is moved from its
        /// old parent to the new one, and ReloadLayout discards it so that it is recreated at the
        /// new width.
        /// </summary>
        private TorreviaCollectionView collectionViewQuickLinksStart;
        private groupItemStartseite groupQuickLinks;
        /// <summary>
        /// Last list read from the database for connection.Gnr, also reused as scratch space while
        /// stored quick links are rewritten.
        /// </summary>
        private List<quicklinkItem> storedQuicklinks;
        /// <summary>
        /// Menu items currently displayed as quick links, in display order; it also seeds the
        /// reorder sheet.
        /// </summary>
        private List<menuItem> topQuickLinks = new List<menuItem> { };
        /// <summary>
        /// Shared row templates; their Clicked event is routed into the same navigation paths as
        /// taps on list rows.
        /// </summary>
        private Templates.TorreviaTemplates templates;

        public KioskLandscapeStartView()
        {
            alRootLayout = new Microsoft.Maui.Controls.AbsoluteLayout();

            this.IsClippedToBounds = true;

            // Width is the container width minus the left and right content spacing, and height is
            // 0.583 of that. Example: 1000 with 20 on each side gives 960 x (int)(960 * 0.583) =
            // 559.
            imageSrcConverterFull = new Converters.ImageSourceValueConverter { PreferedWidth = (int)(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)), UseCentering = false, UsePredefined = true };
            imageSrcConverterFull.PreferedHeight = (int)(imageSrcConverterFull.PreferedWidth * 0.583);
            // The header picture spans the whole container width, rounded up, at a 1.78 aspect
            // ratio: width 1000 gives height (int)(1000 / 1.78) = 561.
            imageSrcConverterFullStartseiteBild = new Converters.ImageSourceValueConverter { PreferedWidth = (int)Math.Ceiling(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor), UseCentering = false, UsePredefined = true };
            imageSrcConverterFullStartseiteBild.PreferedHeight = (int)(imageSrcConverterFullStartseiteBild.PreferedWidth / 1.78);
            // The logo box is a square of twice the font size of the news label style, e.g. 2 x 16
            // = 32.
            imageSrcConverterLogo = new Converters.ImageSourceValueConverter { PreferedWidth = (int)(2 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize), PreferedHeight = (int)(2 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize), UseCentering = false };
            // List thumbnails are squares of 7 % of the container width, e.g. 70 for a width of
            // 1000.
            imageSrcConverterList = new Converters.ImageSourceValueConverter { PreferedWidth = (int)(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor * 0.07), PreferedHeight = (int)(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor * 0.07), UseCentering = false };

            StartseiteItems = new RangeObservableCollection<itemBase>();
            // Hooked before any items arrive, so the list's visibility follows the item count from
            // the first replacement onward.
            StartseiteItems.CollectionChanged += Items_CollectionChanged;
            QuicklinksSortItems = new RangeObservableCollection<quicklinkItem>();
            QuicklinksStartSeiteItems = new RangeObservableCollection<menuItem> { };
            templates = new Templates.TorreviaTemplates();
            // Row taps carry ItemTappedEventArgs (checked by exact type) and go through
            // DoSwitchContent, which handles quick links and item types. Any other arguments are
            // passed straight through as navigation requests.
            templates.Clicked += (s, e) =>
            {
                if (e != null && e.GetType() == typeof(ItemTappedEventArgs))
                    DoSwitchContent(s, e);
                else
                    OnSwitchContent(s, e);
            };

            collectionViewList = new TorreviaDXCollectionView();
            collectionViewList.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
            collectionViewList.ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems;
            // KeepScrollOffset keeps the current position when LoadData replaces the items.
            collectionViewList.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset;
            collectionViewList.BackgroundColor = Colors.Transparent;
            if (DeviceInfo.Platform == DevicePlatform.iOS)
                collectionViewList.SetBinding(DevExpress.Maui.CollectionView.DXCollectionView.IndicatorColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
            // OneTime is enough because the collection instance never changes; later content
            // arrives through the collection itself.
            collectionViewList.SetBinding(DevExpress.Maui.CollectionView.DXCollectionView.ItemsSourceProperty, new Binding { Source = StartseiteItems, Mode = BindingMode.OneTime });
            // Selection acts as a tap. Non-group rows are forwarded as ItemTappedEventArgs and
            // group headers are ignored. The selection is then cleared so the same row can fire
            // again. Clearing raises this handler once more with no selected item, which the null
            // check skips.
            collectionViewList.SelectionChanged += (object sender, DevExpress.Maui.CollectionView.CollectionViewSelectionChangedEventArgs e) =>
            {
                if (collectionViewList.SelectedItem != null)
                {
                    if (collectionViewList.SelectedItem.GetType() != typeof(groupItemStartseite))
                    {
                        ItemTappedEventArgs eItem = new ItemTappedEventArgs(collectionViewList.SelectedItem, collectionViewList.SelectedItem, 0);
                        DoSwitchContent(sender, eItem);
                    }
                    collectionViewList.SelectedItem = null;
                }
            };

            // Needs collectionViewList and templates to exist. The templates read connection only
            // when a row is created, and rows appear only after LoadData has set it, because
            // StartseiteItems stays empty until then.
            ResetTemplate();

            slHeaderAndList = new Microsoft.Maui.Controls.StackLayout();

            lblHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListHeader);

            // The shadow starts invisible; the scroll handler raises its opacity to 0.2 once the
            // bar turns white.
            topBorderShadow = new Microsoft.Maui.Controls.Shadow
            {
                Radius = (float)(14 * LayoutDimensions.Instance.reduzeFaktor),
                Opacity = 0,
                Offset = new Microsoft.Maui.Graphics.Point(0, 1)
            };
            topBorderShadow.SetBinding(Microsoft.Maui.Controls.Shadow.BrushProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));

            topBorder = new SelveRo
            {
                BackgroundColor = Colors.Transparent,
                Shadow = topBorderShadow
            };
            topBorder.Thickness = 0;
            topBorder.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
            // Only the bottom corners are rounded, matching the header picture below the bar.
            topBorder.Radius = new Microsoft.Maui.CornerRadius(0, 0, 14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor);
            // ZIndex 1000 draws the bar above the list, which fills the same root layout.
            alTopBar = new Microsoft.Maui.Controls.AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                ZIndex = 1000
            };

            // Full container width; ReloadLayout reapplies the same width and height formulas.
            alTopBar.WidthRequest = alTopBar.MinimumWidthRequest = LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor;

            alTopBar.HeightRequest = alTopBar.MinimumHeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar);

            // The thresholds depend on the top bar height, so they can only be computed after
            // HeightRequest is set above.
            transparentRegion = imageSrcConverterFullStartseiteBild.PreferedHeight - 2 * alTopBar.HeightRequest;
            transparentRegionFull = imageSrcConverterFullStartseiteBild.PreferedHeight;
            transparentRegionWetter = imageSrcConverterFullStartseiteBild.PreferedHeight - (alTopBar.HeightRequest - 2);
            // TopContent also creates gemeindeDropdown, which LoadData uses.
            topBorder.Content = TopContent();

            Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutBounds(topBorder, new Microsoft.Maui.Graphics.Rect(0, 0, 1, 1));
            Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutFlags(topBorder, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);
            alTopBar.Children.Add(topBorder);

            slBeforeList = new Microsoft.Maui.Controls.StackLayout();

            slList = new Microsoft.Maui.Controls.StackLayout
            {
                Spacing = 0
            };
            slList.VerticalOptions = LayoutOptions.FillAndExpand;
            // Initial size taken from the container dimensions; OnSizeAllocated replaces it with
            // the real allocation.
            collectionViewList.HeightRequest = (int)LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor;
            collectionViewList.WidthRequest = (int)LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor;
            collectionViewList.Scrolled += CollectionvItems_Scrolled1;

            slHeaderAndList.Children.Add(slBeforeList);
            slList.Children.Add(collectionViewList);
            slHeaderAndList.Children.Add(slList);

            // The list covers the whole root, so its content scrolls underneath the bar.
            Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutBounds(slHeaderAndList, new Microsoft.Maui.Graphics.Rect(0, 0, 1, 1));
            Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutFlags(slHeaderAndList, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);

            // A height of -1 is AbsoluteLayout.AutoSize, and only position and width are
            // proportional. The bar therefore sits at the top at full width with its own requested
            // height.
            Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutBounds(alTopBar, new Microsoft.Maui.Graphics.Rect(0, 0, 1, -1));
            Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutFlags(alTopBar, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);

            alRootLayout.Children.Add(alTopBar);
            alRootLayout.Children.Add(slHeaderAndList);

            this.Content = alRootLayout;
            Content.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
        }

        /// <summary>
        /// Converts the DevExpress scroll event into MAUI event arguments, passing the total offset
        /// as VerticalOffset, so one handler serves both list types.
        /// </summary>
        private void CollectionvItems_Scrolled1(object sender, DevExpress.Maui.CollectionView.DXCollectionViewScrolledEventArgs e)
        {
            CollectionView_Scrolled(sender, new ItemsViewScrolledEventArgs { VerticalOffset = e.Offset });
        }

        /// <summary>
        /// State carried between scroll events: the previous offset, the anchor offset at which the
        /// bar started sliding, and the number of consecutive upward events.
        /// </summary>
        double oldOffset = 0;
        double scrollDownOffset = 0;
        double scrollUpOffset = 0;
        int upcount = 0;
        /// <summary>
        /// Drives the top bar from the list offset. Scrolling down past transparentRegionWetter
        /// slides the bar up together with the content. Scrolling up acts only from the seventh
        /// consecutive upward event, then snaps the bar back and chooses transparent or white
        /// against transparentRegion. Trace: upcount rises 0, 1 ... 6 over six upward events, and
        /// upcount &gt; 5 first holds on the seventh. An unchanged offset is handled as scrolling
        /// down.
        /// </summary>
        void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            double offs = 0;

            offs = e.VerticalOffset;

            // Stored for CanGoBack, which treats a non-zero value as a reason to scroll to the top
            // instead of going back.
            collectionViewList.scrollPositionY = offs;

            if (oldOffset > offs)
            {
                // scrolled up
                if (upcount > 5)
                {
                    upcount++;
                    if (offs < transparentRegion)
                    {
                        topBorder.BackgroundColor = Colors.Transparent;
                        topBorderShadow.Opacity = 0f;
                        alTopBar.TranslationY = 0;
                        // In kiosk mode the bar is hidden in the white zone while scrolling down,
                        // and shown again once the list is back in the transparent zone.
                        if (App.KioskGnr > 0)
                            alTopBar.IsVisible = true;
                    }
                    else
                    {
                        topBorder.BackgroundColor = ThemeColor.Instance.ColorWhite;
                        topBorderShadow.Opacity = 0.2f;
                        alTopBar.TranslationY = 0;
                    }
                }
                else
                {
                    upcount++;
                }
                // Clearing the anchor makes the next downward pass beyond the threshold capture a
                // fresh one.
                scrollDownOffset = 0;
            }
            else
            {
                // Any downward or unchanged event breaks the run of upward events.
                upcount = 0;

                if (offs <= transparentRegionWetter)
                {
                    if (offs > transparentRegion)
                    {
                        topBorder.BackgroundColor = ThemeColor.Instance.ColorWhite;
                        topBorderShadow.Opacity = 0.2f;
                        if (App.KioskGnr > 0)
                            alTopBar.IsVisible = false;
                    }
                    else
                    {
                        topBorder.BackgroundColor = Colors.Transparent;
                        topBorderShadow.Opacity = 0f;
                    }
                }
                else
                {
                    // The anchor is captured once per downward pass as the offset plus the current
                    // translation. Example: a first event at 510 with translation 0 gives an
                    // anchor of 510; at 530 the bar moves to 510 - 530 = -20, leaving the screen
                    // at the same speed as the content.
                    if (scrollDownOffset == 0)
                        scrollDownOffset = (offs + alTopBar.TranslationY);

                    double atrans = -offs + scrollDownOffset;

                    alTopBar.TranslationY = atrans;
                }

                // scrolled down
                scrollUpOffset = 0;
            }

            oldOffset = offs;

            // In kiosk mode every scroll event counts as activity and resets the idle timeout.
            if (App.KioskGnr > 0)
            {
                OnSwitchContent(this, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.ResetIdleTimeout });
            }
        }


        /// <summary>
        /// Stores the connection for later database lookups, then builds the start page on a
        /// background task: the config object first, then the quick-link group. Collection updates
        /// and the loaded event are queued to the main thread in that order, so listeners see
        /// OnContentLoaded after the items have been replaced.
        /// </summary>
        public void LoadData(Gem2GoHttpConnection connection, bool reloadPageOnly)
        {
            this.connection = connection;
            this.templates.connection = connection;
            gemeindeDropdown.InitImageBindingContext();
            Task.Factory.StartNew(async () =>
            {
                // The staging list is rebuilt from scratch on each call, so repeated loads do not
                // accumulate entries.
                startseitenItems.Clear();

                startseitenItems.Add(Tools.instanceConfig);

                // QuickLinks
                groupQuickLinks = new groupItemStartseite(AppResourceTexts.txtQuicklinks, App.KioskGnr == 0 ? AppResourceTexts.txtEdit : "", Gem2GoHttpConnection.Gem2GoFunktion.menulist);
                // Quick links are built only when the menu items are available, because
                // InitQuickLinks looks every link up there.
                if (Tools.instanceMenuItems != null)
                {
                    // Queued to the main thread because it replaces a bound collection.
                    MainThread.BeginInvokeOnMainThread(InitQuickLinks);
                }
                startseitenItems.Add(groupQuickLinks);

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // An empty staging list would leave the bound list unchanged; the loaded event
                    // is raised either way.
                    if (startseitenItems != null && startseitenItems.Any())
                    {
                        StartseiteItems.ReplaceRange(startseitenItems);
                    }
                    OnContentLoaded(new ContentLoadedEventArgs { loadSuccess = true, connection = connection });
                });
            });
        }

        /// <summary>
        /// Applies only real size changes. Equal sizes and sizes with a zero dimension are ignored,
        /// and curWidth and curHeight keep the last applied size. So after 1000 x 800, an
        /// allocation of 0 x 800 is skipped, and a later 1000 x 800 is not applied again.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (curWidth != width || curHeight != height)
            {
                // the actual size of the view changed
                if (width > 0 && height > 0)
                {
                    curWidth = width;
                    curHeight = height;

                    // Width is rounded up so the list is never narrower than its allocation (799.4
                    // becomes 800); height is truncated.
                    collectionViewList.WidthRequest = (int)Math.Ceiling(width);
                    collectionViewList.HeightRequest = (int)height;

                    this.IsClippedToBounds = true;
                }
            }
        }

        /// <summary>
        /// Hides the list while the bound collection is empty and shows it once items arrive.
        /// </summary>
        void Items_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            collectionViewList.IsVisible = ((RangeObservableCollection<itemBase>)sender).Count > 0;
        }

        /// <summary>
        /// Turns a tapped item into a navigation request, matching types with exact GetType so
        /// subclasses fall through every branch. Calendar items open the calendar, while feed tiles
        /// and menu items use their KachelFunktion and header text. A feed tile that has a MenuItem
        /// is replaced by that menu item. Quick link items are added to the stored quick links
        /// instead of navigating, and items whose function stays undefined are ignored.
        /// </summary>
        protected virtual void DoSwitchContent(object sender, EventArgs e)
        {
            ItemTappedEventArgs eItem;
            string aHeader = "";

            if (e as ItemTappedEventArgs != null)
            {
                eItem = e as ItemTappedEventArgs;
                var item = eItem.Item;
                LoadContentEventArgs.SwitchTarget tg = LoadContentEventArgs.SwitchTarget.GenericView;
                Gem2GoHttpConnection.Gem2GoFunktion func = Gem2GoHttpConnection.Gem2GoFunktion.undefined;

                if (item.GetType() == typeof(kalenderItem))
                {
                    func = Gem2GoHttpConnection.Gem2GoFunktion.kalender;
                    tg = LoadContentEventArgs.SwitchTarget.GenericView;
                }
                else if (item.GetType() == typeof(feedItem))
                {
                    feedItem fItem = (feedItem)item;
                    func = fItem.KachelFunktion;
                    if (fItem.MenuItem != null)
                    {
                        item = fItem.MenuItem;
                        aHeader = fItem.MenuItem.Text;
                    }
                    // A Störer tile is recorded once per onrAsInt with the current UTC time.
                    // Bonuswelt and vereinsmanager tiles get an interval of 30, all others 0.
                    if (fItem.IsStörer)
                    {
                        if (Tools.savedStoererItems != null && !Tools.savedStoererItems.Any(a => a.StoererId == fItem.onrAsInt))
                        {
                            var saveItem = new stoererItem { Gnr = fItem.Gnr, StoererId = fItem.onrAsInt, Viewed = DateTime.UtcNow, Intervall = fItem.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.bonuswelt || fItem.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.vereinsmanager ? 30 : 0 };
                            SqlDatabase.stoererItemAdd(saveItem);
                            if (Tools.savedStoererItems == null)
                            {
                                Tools.savedStoererItems = new List<Sql.stoererItem>();
                            }
                            Tools.savedStoererItems.Add(saveItem);
                        }
                    }
                }
                else if (item.GetType() == typeof(menuItem))
                {
                    func = ((menuItem)item).KachelFunktion;
                    aHeader = ((menuItem)item).Text;
                }

                // Checked on the possibly replaced item, so a feed tile whose MenuItem was
                // substituted is judged by the menu item's type.
                if (item.GetType() == typeof(quicklinkItem))
                {
                    quicklinkItem quicklink = (quicklinkItem)item;
                    AddQuickLink(quicklink);
                }
                else if (func != Gem2GoHttpConnection.Gem2GoFunktion.undefined)
                {
                    // The same item is passed as both source data and sender, and tg stays
                    // GenericView in every branch.
                    OnSwitchContent(sender, new LoadContentEventArgs { Target = tg, TargetFunktion = func, SourceItemData = (itemBase)item, SenderItem = (itemBase)item, Header = aHeader });
                }
            }
        }

        /// <summary>
        /// Moves the given quick link to the front of the stored list and rewrites the stored rows.
        /// All rows for connection.Gnr are deleted first. The link is given position 0, or inserted
        /// with it, and the first four by position are written back as 1 to 4. Example: with stored
        /// A1 B2 C3 D4, adding E writes E1 A2 B3 C4 and D drops out; adding the existing C writes
        /// C1 A2 B3 D4.
        /// </summary>
        private void AddQuickLink(quicklinkItem quickLinkToAdd)
        {
            if (quickLinkToAdd != null)
            {
                storedQuicklinks = SqlDatabase.quicklinkObjektGetList(connection.Gnr);
                if (storedQuicklinks != null)
                {
                    foreach (quicklinkItem item in storedQuicklinks)
                        SqlDatabase.quicklinkObjektDel(item.KachelId, item.Gnr);
                }
                if (storedQuicklinks == null)
                    storedQuicklinks = new List<quicklinkItem> { };

                // A link that is already stored keeps its entry and only moves to position 0; a
                // new link is inserted at the front.
                if (storedQuicklinks.Any(a => a.KachelId == quickLinkToAdd.KachelId))
                    storedQuicklinks.FirstOrDefault(a => a.KachelId == quickLinkToAdd.KachelId).Position = 0;
                else
                {
                    quickLinkToAdd.Position = 0;
                    storedQuicklinks.Insert(0, quickLinkToAdd);
                }

                int i = 1;
                // OrderBy is stable, so entries with equal positions keep their list order.
                foreach (quicklinkItem item in storedQuicklinks.OrderBy(o => o.Position).Take(4))
                {
                    SqlDatabase.quicklinkObjektAdd(new quicklinkItem { KachelId = item.KachelId, Gnr = item.Gnr, Bezeichnung = item.Bezeichnung, Position = i });
                    storedQuicklinks.Add(item);
                    i++;
                }

                // Refreshes the displayed links from the rows just written.
                InitQuickLinks();
            }
        }

        /// <summary>
        /// Template for the header picture row: a full-width image at the 1.78 aspect ratio with
        /// rounded bottom corners, overlaid by a weather badge at the right edge. The badge starts
        /// at opacity 0 and fades in (250 ms when animations are enabled) once the temperature
        /// label gets non-empty text. Its visibility follows HasWetter, and a tap on it opens the
        /// weather view.
        /// </summary>
        private DataTemplate StartseiteHeaderBildTemplate()
        {
            DataTemplate template = new DataTemplate(() =>
            {
                // Size is read from the converter field each time a row is created, so rows built
                // after ReloadLayout use the new dimensions.
                AbsoluteLayout alt = new AbsoluteLayout { WidthRequest = imageSrcConverterFullStartseiteBild.PreferedWidth, HeightRequest = imageSrcConverterFullStartseiteBild.PreferedHeight };
                QuaroRix.BelraZo.CachedImageFF img = new QuaroRix.BelraZo.CachedImageFF(false, true, null);
                img.Aspect = Aspect.AspectFill;
                RoundRectangleCachedImage RoundImg = new RoundRectangleCachedImage(img, new Microsoft.Maui.CornerRadius(0, 0, 14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor), connection: connection);
                img.SetBinding(CachedImageFF.CacheUrlSource, "StartImage", BindingMode.OneTime, converter: this.imageSrcConverterFullStartseiteBild);
                // Keeps the screen reader description in line with the alt text whenever the
                // binding updates it.
                img.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == CachedImageFF.AltTextProperty.PropertyName)
                    {
                        Microsoft.Maui.Controls.AutomationProperties.SetIsInAccessibleTree(img, true);
                        Microsoft.Maui.Controls.SemanticProperties.SetDescription(img, img.AltText);
                    }
                };
                img.SetBinding(CachedImageFF.AltTextProperty, "ImgAlt", BindingMode.OneWay);
                Microsoft.Maui.Controls.AutomationProperties.SetIsInAccessibleTree(img, true);
                Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutBounds(RoundImg, new Microsoft.Maui.Graphics.Rect(0, 0, 1, 1));
                Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutFlags(RoundImg, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);
                alt.Children.Add(RoundImg);

                // The right margin is the content spacing plus one, which keeps the badge inside
                // the image edge.
                SelveRo borderWetter = new SelveRo { Opacity = 0, Radius = 8 * LayoutDimensions.Instance.reduzeFaktor, Thickness = 1, VerticalOptions = LayoutOptions.Center, Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)), Margin = new Thickness(0, 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) + 1, 0) };
                borderWetter.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
                borderWetter.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

                Microsoft.Maui.Controls.Grid grid = new Microsoft.Maui.Controls.Grid { ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Auto } }, RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = GridLength.Star } }, ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4) };
                TextLabel lblWetterIcon = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelGemeindeStartWetter);
                lblWetterIcon.CustomFont = TextLabel.FontStyle.FontAwesomeRegular;
                lblWetterIcon.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "WetterIcon");
                Microsoft.Maui.Controls.AutomationProperties.SetIsInAccessibleTree(lblWetterIcon, false);
                grid.Add(lblWetterIcon, 0, 0);
                TextLabel lblWetter = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelGemeindeStartWetter);
                lblWetter.PropertyChanged += (sender, ev) =>
                {
                    if (ev.PropertyName == Microsoft.Maui.Controls.Label.TextProperty.PropertyName)
                    {
                        if (!String.IsNullOrEmpty(lblWetter.Text))
                        {
                            if (App.IsAnimationEnabled())
                                borderWetter.FadeTo(1, 250);
                            else
                                borderWetter.Opacity = 1;
                        }
                    }
                };
                lblWetter.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "WetterTemp");
                Microsoft.Maui.Controls.AutomationProperties.SetIsInAccessibleTree(lblWetter, false);
                grid.Add(lblWetter, 1);
                borderWetter.Content = grid;
                // With X = 1 and Y = 0.96 proportional and automatic size, the badge sits against
                // the right edge near the bottom of the picture.
                Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutBounds(borderWetter, new Microsoft.Maui.Graphics.Rect(1, 0.96, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutFlags(borderWetter, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.YProportional | Microsoft.Maui.Layouts.AbsoluteLayoutFlags.XProportional);
                var wetterTapped = new TapGestureRecognizer();
                wetterTapped.Tapped += (s, e) =>
                {
                    OnSwitchContent(s, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.wetter });
                };
                borderWetter.GestureRecognizers.Add(wetterTapped);
                borderWetter.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasWetter");
                // Composed once when the row is created, from whatever text the temperature label
                // holds at that moment.
                SemanticProperties.SetDescription(borderWetter, $"{AppResourceTexts.lblAktuellesWetter}{lblWetter.Text}{AppResourceTexts.sprclicktoopen}");
                return alt;
            });
            return template;
        }

        /// <summary>
        /// Template for the quick-link row: a white grid with content padding, whose single column
        /// is fixed to the container width minus that padding, hosting the shared quick-link strip.
        /// </summary>
        private DataTemplate StartseiteHeaderTemplate(bool isKalender)
        {
            DataTemplate template = new DataTemplate(() =>
            {
                var grid = new Microsoft.Maui.Controls.Grid { RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), ColumnSpacing = 0, ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Star } }, RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = GridLength.Auto } } };
                grid.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
                grid.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                // Example: a width of 1000 with 20 padding on each side gives a 960 column; a
                // negative result is clamped to zero.
                double wSize2 = LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor - grid.Padding.HorizontalThickness;
                if (wSize2 < 0)
                    wSize2 = 0;
                grid.ColumnDefinitions[0].Width = (int)wSize2;
                StackLayout stacklayout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand };
                TextLabel lblNewsTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
                lblNewsTitle.LineBreakMode = LineBreakMode.TailTruncation;
                lblNewsTitle.MaxLines = 1;
                lblNewsTitle.HorizontalTextAlignment = TextAlignment.Start;
                lblNewsTitle.HorizontalOptions = LayoutOptions.FillAndExpand;
                lblNewsTitle.VerticalTextAlignment = TextAlignment.Start;
                lblNewsTitle.VerticalOptions = LayoutOptions.Start;
                lblNewsTitle.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Title");
                stacklayout.Children.Add(lblNewsTitle);
                TextLabel lblNewsLink = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListStartseiteLink);
                lblNewsLink.MaxLines = 1;
                lblNewsLink.LineBreakMode = LineBreakMode.TailTruncation;
                lblNewsLink.HorizontalTextAlignment = TextAlignment.End;
                lblNewsLink.HorizontalOptions = LayoutOptions.End;
                lblNewsLink.VerticalTextAlignment = TextAlignment.Start;
                lblNewsLink.VerticalOptions = LayoutOptions.Start;
                lblNewsLink.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "LinkName");
                stacklayout.Children.Add(lblNewsLink);

                // Outside kiosk mode, opens a bottom sheet for reordering quick links. The sort
                // list starts with the links currently displayed, numbered from 1, followed by
                // every other menu item not already present, so each KachelId appears only once.
                var itemClickTapTapped = new TapGestureRecognizer();
                itemClickTapTapped.Tapped += (s, e) =>
                {
                    if (App.KioskGnr == 0)
                    {
                        if (Tools.instanceMenuItems != null)
                        {
                            // Rebuilt on each opening so the sheet reflects the current quick
                            // links.
                            QuicklinksSortItems.Clear();
                            int position = 1;
                            foreach (menuItem menu in topQuickLinks)
                            {
                                QuicklinksSortItems.Add(new quicklinkItem { KachelId = menu.KachelId, Gnr = menu.Gnr, Bezeichnung = menu.Title, Position = position });
                                position++;
                            }
                            foreach (menuItem menu in Tools.instanceMenuItems)
                            {
                                var quicklink = new quicklinkItem { KachelId = menu.KachelId, Gnr = menu.Gnr, Bezeichnung = menu.Title, Position = position };
                                if (!QuicklinksSortItems.Any(a => a.KachelId == quicklink.KachelId))
                                {
                                    QuicklinksSortItems.Add(quicklink);
                                    position++;
                                }
                            }

                            var collectionvQuickLinks = new TorreviaCollectionView();
                            collectionvQuickLinks.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = QuicklinksSortItems, Mode = BindingMode.OneWay });
                            collectionvQuickLinks.CanReorderItems = true;
                            // After a drag the positions are renumbered in the new order; moving
                            // the third entry to the top again yields 1, 2, 3 from top to bottom.
                            collectionvQuickLinks.ReorderCompleted += (p, y) =>
                             {
                                 int pos = 1;
                                 QuicklinksSortItems.ToList().ForEach(f => f.Position = pos++);
                             };

                            collectionvQuickLinks.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
                            collectionvQuickLinks.ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems;
                            collectionvQuickLinks.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset;
                            collectionvQuickLinks.SelectionMode = SelectionMode.None;
                            collectionvQuickLinks.BackgroundColor = Colors.Transparent;
                            collectionvQuickLinks.ItemTemplate = this.templates.QuickLinkReorderTemplate();
                            var speichernButton = new TorreviaIconButton(AppResourceTexts.lblSpeichern);
                            // Save replaces the stored links for connection.Gnr with the first
                            // four entries of the sort list, keeping their positions. It then
                            // rebuilds the displayed quick links from the menu items with those
                            // KachelIds and raises an empty sheet event.
                            speichernButton.Tapped += (s, e) =>
                            {
                                storedQuicklinks = SqlDatabase.quicklinkObjektGetList(connection.Gnr);
                                if (storedQuicklinks != null)
                                {
                                    foreach (quicklinkItem item in storedQuicklinks)
                                        SqlDatabase.quicklinkObjektDel(item.KachelId, item.Gnr);
                                }
                                topQuickLinks.Clear();
                                if (storedQuicklinks == null)
                                    storedQuicklinks = new List<quicklinkItem> { };
                                // Emptied and refilled with exactly the saved entries.
                                storedQuicklinks.Clear();
                                foreach (quicklinkItem item in QuicklinksSortItems.Take(4))
                                {
                                    SqlDatabase.quicklinkObjektAdd(new quicklinkItem { KachelId = item.KachelId, Gnr = item.Gnr, Bezeichnung = item.Bezeichnung, Position = item.Position });
                                    storedQuicklinks.Add(item);
                                    topQuickLinks.Add(Tools.instanceMenuItems.FirstOrDefault(f => f.KachelId == item.KachelId));
                                }
                                QuicklinksStartSeiteItems.ReplaceRange(topQuickLinks);
                                OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs());
                            };

                            var grid = new Microsoft.Maui.Controls.Grid { ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Star } }, RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = GridLength.Star } } };
                            grid.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);
                            grid.Add(speichernButton, 0, 0);
                            // Footer height is 8 plus twice the button's inner vertical spacing
                            // plus its font size, e.g. 8 + 2 x 10 + 16 = 44.
                            grid.HeightRequest = 8 + 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom) + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize;

                            VerticalStackLayout slContent = new VerticalStackLayout();
                            slContent.Spacing = 6 * LayoutDimensions.Instance.reduzeFaktor;
                            TextLabel lblHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                            lblHeader.Text = AppResourceTexts.txtmaxFourQuicks;
                            lblHeader.MaxLines = 10;
                            lblHeader.LineBreakMode = LineBreakMode.TailTruncation;
                            lblHeader.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0);
                            lblHeader.HorizontalTextAlignment = TextAlignment.Center;
                            slContent.Children.Add(lblHeader);
                            // Provisional height of 65 % of the container, used until the real
                            // layout is known.
                            collectionvQuickLinks.HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor * 0.65;
                            // Polls every 25 ms until both the text and the stack have a laid-out
                            // height, then gives the list the rest of the stack on the main
                            // thread. Example: a stack of 800, a header of 60 and spacing 6 leave
                            // 734.
                            Task.Factory.StartNew(async () =>
                            {
                                while (lblHeader.Height <= 0 || slContent.Height <= 0)
                                    await Task.Delay(25);
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    collectionvQuickLinks.HeightRequest = (int)(slContent.Height - lblHeader.Height - slContent.Spacing);
                                });
                            });
                            slContent.Children.Add(collectionvQuickLinks);
                            OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs { DisableScrollView = true, Meldung = AppResourceTexts.txtQuicklinks, Content = slContent, BottomContent = grid });
                        }
                    }
                };
                lblNewsLink.GestureRecognizers.Add(itemClickTapTapped);

                VerticalStackLayout slBeforeList = new VerticalStackLayout();
                slBeforeList.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

                // The strip is created once and reused. On a later row it is first removed from
                // its old VerticalStackLayout, since a view can have only one parent.
                if (collectionViewQuickLinksStart == null)
                {
                    collectionViewQuickLinksStart = new TorreviaCollectionView(false);
                    collectionViewQuickLinksStart.WidthRequest = grid.ColumnDefinitions[0].Width.Value;
                    // The item template width is the column width less 3, clamped to zero.
                    double size = grid.ColumnDefinitions[0].Width.Value - 3;
                    collectionViewQuickLinksStart.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) };
                    collectionViewQuickLinksStart.ItemSizingStrategy = ItemSizingStrategy.MeasureFirstItem;
                    collectionViewQuickLinksStart.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset;
                    collectionViewQuickLinksStart.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = QuicklinksStartSeiteItems, Mode = BindingMode.OneWay });
                    collectionViewQuickLinksStart.BackgroundColor = Colors.Transparent;
                    collectionViewQuickLinksStart.SelectionChanged += (s, e) =>
                    {
                        // The selection is cleared before navigating; the nested SelectionChanged
                        // that follows, with no selected item, is skipped by the check.
                        if (collectionViewQuickLinksStart.SelectedItem != null)
                        {
                            ItemTappedEventArgs eItem = new ItemTappedEventArgs(collectionViewQuickLinksStart.SelectedItem, collectionViewQuickLinksStart.SelectedItem, 0);
                            collectionViewQuickLinksStart.SelectedItem = null;
                            DoSwitchContent(s, eItem);
                        }
                    };
                    collectionViewQuickLinksStart.ItemTemplate = templates.QuickLinksFeedTemplate(size > 0 ? size : 0, 0);
                }
                else if (collectionViewQuickLinksStart.Parent != null && collectionViewQuickLinksStart.Parent.GetType() == typeof(VerticalStackLayout))
                {
                    ((VerticalStackLayout)collectionViewQuickLinksStart.Parent).Children.Clear();
                }

                // On iOS the strip gets a fixed height for three rows plus one item spacing:
                // spacing 12, an icon font of 24 and a Spacing3 of 3 give 12 + 3 x (24 + 2 + 12) =
                // 126.
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    collectionViewQuickLinksStart.HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) + 3 * (LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeQuicklinkMainIcon).FontSize + 2 + 4 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3));
                    collectionViewQuickLinksStart.VerticalOptions = LayoutOptions.Center;
                }

                slBeforeList.Children.Add(collectionViewQuickLinksStart);

                grid.Add(slBeforeList, 0, 0);
                return grid;
            });
            return template;
        }

        /// <summary>
        /// Reports no extra bottom space for this view.
        /// </summary>
        public double GetBottomSpacerSize()
        {
            return 0;
        }

        /// <summary>
        /// Fetches the start page weather on a background task and writes it into the shared config
        /// object, whose WetterIcon and WetterTemp carry the names the header template binds. Only
        /// the first entry is used. The icon is kept when fontChar is empty, and the temperature is
        /// tempmaxc plus a degree sign (21 becomes "21°"). A null or empty result clears both
        /// values.
        /// </summary>
        private void LoadWetter(Gem2GoHttpConnection connection)
        {
            Task.Run(async () =>
            {
                var result = await connection.getDataList<jsonWetterInfo>("wetterstartseite").ConfigureAwait(false);
                if (result != null && result.Any())
                {
                    if (!String.IsNullOrEmpty(result[0].fontChar))
                    {
                        Tools.instanceConfig.WetterIcon = result[0].fontChar;
                    }
                    Tools.instanceConfig.WetterTemp = result[0].tempmaxc.ToString() + "°";
                }
                else
                {
                    Tools.instanceConfig.WetterIcon = "";
                    Tools.instanceConfig.WetterTemp = "";
                }
            });
        }

        /// <summary>
        /// Creates fresh row templates and assigns a new selector to the main list, so rows are
        /// rebuilt with the current sizes.
        /// </summary>
        public void ResetTemplate()
        {
            StartseiteDataTemplateSelector buttonTemplateSelector = new StartseiteDataTemplateSelector();
            buttonTemplateSelector.StartseiteHeaderTemplate = StartseiteHeaderBildTemplate();
            buttonTemplateSelector.QuickLinkTemplate = StartseiteHeaderTemplate(false);
            collectionViewList.ItemTemplate = buttonTemplateSelector;
        }

        /// <summary>
        /// Builds the displayed quick links, at most maxQuicklinks (6). Stored links for
        /// connection.Gnr come first, in position order, skipping any whose KachelId is no longer
        /// in the menu. Remaining slots are filled with menu items flagged IsQuickLink first, then
        /// ordered by QuickLinkReihung, without duplicates. i holds the next slot number, so two
        /// valid stored links leave i at 3 and four more are added. Tools.instanceMenuItems must
        /// not be null.
        /// </summary>
        private void InitQuickLinks()
        {
            topQuickLinks.Clear();
            storedQuicklinks = SqlDatabase.quicklinkObjektGetList(connection.Gnr);
            int i = 1;
            if (storedQuicklinks != null)
            {
                foreach (quicklinkItem item in storedQuicklinks.OrderBy(o => o.Position))
                {
                    menuItem menu = Tools.instanceMenuItems.FirstOrDefault(f => f.KachelId == item.KachelId);
                    if (menu != null && i <= maxQuicklinks)
                    {
                        topQuickLinks.Add(menu);
                        i++;
                    }
                }
            }

            // Filling is skipped when the stored links already take every slot.
            if (i <= maxQuicklinks)
            {
                foreach (menuItem menu in Tools.instanceMenuItems.OrderByDescending(o => o.IsQuickLink).ThenBy(t => t.QuickLinkReihung))
                {
                    if (i > maxQuicklinks)
                        break;
                    if (!topQuickLinks.Any(a => a.KachelId == menu.KachelId))
                    {
                        topQuickLinks.Add(menu);
                        i++;
                    }
                }
            }

            QuicklinksStartSeiteItems.ReplaceRange(topQuickLinks);
        }

        /// <summary>
        /// Removes everything stored locally for one municipality number. Push tags are deleted,
        /// and an empty tag list is sent through a new connection on a background task, with errors
        /// logged. The favourite entry, old and new tiles, configuration, street items, waste
        /// settings (house number setting reset to -1), quick links and bookmarks are deleted as
        /// well.
        /// </summary>
        private void ClearDataBaseForGemeinde(Sql.gemeindeFavorite item)
        {
            int selGnr = item.Gnr;

            var pushList = SqlDatabase.gemeindePushList(selGnr);
            Tools.SetFavorit(selGnr, true);
            List<menuItem> menuItemList;
            List<newMenuItem> newKachelList;
            gemeindeKonfig gemKonfig;
            List<pushStrassenSaveItem> gemeindeStrassenItems;
            List<userMuellSettings> usMuellSettings;
            List<quicklinkItem> quickLinkItems;
            List<bookmarkItem> bookmarkItems;


            if (pushList != null)
            {
                foreach (pushTags tags in pushList)
                {
                    SqlDatabase.gemeindePushTagDel(tags);
                }
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // A separate connection for the removed number and the current language;
                        // Result blocks the background thread until the call finishes.
                        Gem2GoHttpConnection connection = new Gem2GoHttpConnection(selGnr, (int)App.CurrentLanguage);
                        var result = connection.setPush(new List<pushTags>(), false, false, 0).Result;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log?.Invoke(ex.ToString());
                    }
                });
            }

            SqlDatabase.gemeindeFavoriteDelFavorite(item);

            menuItemList = SqlDatabase.gemeindeKachelGetList(selGnr);
            if (menuItemList != null)
            {
                foreach (menuItem menu in menuItemList)
                {
                    SqlDatabase.gemeindeKachelDel(menu);
                }
            }

            newKachelList = SqlDatabase.gemeindeKachelGetListNew(selGnr);
            if (newKachelList != null)
            {
                foreach (newMenuItem menu in newKachelList)
                {
                    SqlDatabase.gemeindeKachelDelNew(menu);
                }
            }

            gemKonfig = SqlDatabase.gemeindeKonfigGet(selGnr);
            if (gemKonfig != null)
            {
                SqlDatabase.gemeindeKonfigDel(gemKonfig);
            }

            gemeindeStrassenItems = SqlDatabase.gemeindeStrassenItemGet(selGnr);
            if (gemeindeStrassenItems != null)
            {
                foreach (pushStrassenSaveItem strItem in gemeindeStrassenItems)
                {
                    SqlDatabase.gemeindeStrassenItemDelete(strItem);
                }
            }

            SqlDatabase.setSetting(selGnr, userSetting.SettingType.MuellkalenderHnr, -1);
            usMuellSettings = SqlDatabase.gemeindeMuellSettingList(selGnr);
            if (usMuellSettings != null)
            {
                foreach (userMuellSettings item2 in usMuellSettings)
                {
                    SqlDatabase.gemeindeMuellSettingDel(item2);
                }
            }

            quickLinkItems = SqlDatabase.quicklinkObjektGetList(selGnr);
            if (quickLinkItems != null)
            {
                foreach (quicklinkItem item2 in quickLinkItems)
                    SqlDatabase.quicklinkObjektDel(item2.KachelId, item2.Gnr);
            }

            bookmarkItems = SqlDatabase.bookmarkObjektGetList(selGnr);
            if (bookmarkItems != null)
            {
                foreach (bookmarkItem item2 in bookmarkItems)
                    SqlDatabase.bookmarkObjektDel(item2.onr, item2.onrgnr, item2.Gnr);
            }
        }

        /// <summary>
        /// Handles the back action. When the list is scrolled, it scrolls to the top, resets the
        /// bar to its transparent, unshifted state and returns true so the back action is consumed;
        /// at the top it returns false. scrollPositionY is set to zero here rather than waiting for
        /// the next scroll event.
        /// </summary>
        public bool CanGoBack()
        {
            if (collectionViewList.scrollPositionY != 0)
            {
                collectionViewList.ScrollTo(0);
                collectionViewList.scrollPositionY = 0;
                topBorder.BackgroundColor = Colors.Transparent;
                topBorderShadow.Opacity = 0f;
                alTopBar.TranslationY = 0;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates the bar content: a three-column grid (auto, star, auto) with the municipality
        /// dropdown in the first column. It also replaces gemeindeDropdown, so LoadData works with
        /// the dropdown from the latest call.
        /// </summary>
        private Microsoft.Maui.Controls.Grid TopContent()
        {
            Microsoft.Maui.Controls.Grid topLayout;

            topLayout = new Microsoft.Maui.Controls.Grid
            {
                BackgroundColor = Colors.Transparent,
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0)
            };
            topLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            topLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            topLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            topLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            topLayout.VerticalOptions = LayoutOptions.FillAndExpand;
            topLayout.HorizontalOptions = LayoutOptions.FillAndExpand;

            Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutBounds(topLayout, new Microsoft.Maui.Graphics.Rect(0, 0, 1, 1));
            Microsoft.Maui.Controls.AbsoluteLayout.SetLayoutFlags(topLayout, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);

            gemeindeDropdown = new TorreviaGemeindeDropdown();
            gemeindeDropdown.VerticalOptions = LayoutOptions.Center;
            var gdTap = new TapGestureRecognizer();
            topLayout.Add(gemeindeDropdown, 0, 0);

            // Ten taps on the logo open the settings view. The counter lives in this call's
            // closure, so it restarts at zero after each rebuild and after each opening.
            ThemeColor.Instance.LogoStart = null;
            var start = ThemeColor.Instance.LogoWithBorder;
            int tapCount = 0;
            var gdTapTapped = new TapGestureRecognizer();
            gdTapTapped.Tapped += (s, e) =>
            {
                ++tapCount;
                if (tapCount == 10)
                {
                    tapCount = 0;
                    OnSwitchContent(s, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, SourceItemData = new menuItem(), TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.settings });
                }
            };
            start.GestureRecognizers.Add(gdTapTapped);

            return topLayout;
        }

        /// <summary>
        /// Applies a changed layout. In kiosk mode it updates the font size and the templates,
        /// resetting the list template only on the main thread. It recreates the image converters,
        /// resizes the top bar, rebuilds its content and resets the scroll appearance. In kiosk
        /// mode it also recomputes the thresholds. Finally it drops the shared quick-link strip and
        /// the two floating buttons so they are recreated.
        /// </summary>
        public void ReloadLayout()
        {
            if (App.KioskGnr > 0)
            {
                Tools.currentFav.CustomFontSize = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader).FontSize;
                this.templates.ResetTemplate();
                if (MainThread.IsMainThread)
                    ResetTemplate();
            }

            imageSrcConverterFull = new Converters.ImageSourceValueConverter { PreferedWidth = (int)(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)), UseCentering = false, UsePredefined = true };
            imageSrcConverterFull.PreferedHeight = (int)(imageSrcConverterFull.PreferedWidth * 0.583);
            imageSrcConverterFullStartseiteBild = new Converters.ImageSourceValueConverter { PreferedWidth = (int)Math.Ceiling(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor), UseCentering = false, UsePredefined = true };
            imageSrcConverterFullStartseiteBild.PreferedHeight = (int)(imageSrcConverterFullStartseiteBild.PreferedWidth / 1.78);
            imageSrcConverterLogo = new Converters.ImageSourceValueConverter { PreferedWidth = (int)(2 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize), PreferedHeight = (int)(2 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize), UseCentering = false };
            imageSrcConverterList = new Converters.ImageSourceValueConverter { PreferedWidth = (int)(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor * 0.07), PreferedHeight = (int)(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor * 0.07), UseCentering = false };
            if (alTopBar != null)
            {
                alTopBar.WidthRequest = alTopBar.MinimumWidthRequest = LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor;
                alTopBar.HeightRequest = alTopBar.MinimumHeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar);
                alTopBar.TranslationY = 0;
                topBorder.Content = TopContent();
                collectionViewList.scrollPositionY = 0;
                topBorder.BackgroundColor = Colors.Transparent;
                topBorderShadow.Opacity = 0f;
            }
            if (App.KioskGnr > 0)
            {
                // Same formulas as in the constructor, applied to the new picture and bar heights.
                transparentRegion = imageSrcConverterFullStartseiteBild.PreferedHeight - 2 * alTopBar.HeightRequest;
                transparentRegionFull = imageSrcConverterFullStartseiteBild.PreferedHeight;
                transparentRegionWetter = imageSrcConverterFullStartseiteBild.PreferedHeight - (alTopBar.HeightRequest - 2);
                if (App.KioskGnr > 0)
                {
                    alTopBar.IsVisible = true;
                }
            }

            // Detached and discarded only while it still sits in a VerticalStackLayout; the next
            // quick-link row then creates a new strip at the current width.
            if (collectionViewQuickLinksStart != null)
            {
                if (collectionViewQuickLinksStart.Parent != null && collectionViewQuickLinksStart.Parent.GetType() == typeof(VerticalStackLayout))
                {
                    ((VerticalStackLayout)collectionViewQuickLinksStart.Parent).Children.Clear();
                    collectionViewQuickLinksStart = null;
                }
            }

            // Taken off the root layout and cleared so the button is not left on screen from the
            // old layout.
            if (copilotBorder != null)
            {
                alRootLayout.Children.Remove(copilotBorder);
                copilotBorder = null;
            }

            if (barriereFreiheitsBorder != null)
            {
                alRootLayout.Children.Remove(barriereFreiheitsBorder);
                barriereFreiheitsBorder = null;
            }

            ThemeColor.Instance.LogoFeed = null;
        }

    }
}
