/*
 * Builds a landscape start screen entirely in code: a vertical DXCollectionView showing the shared
 * Tools.instanceConfig item, a quick-link group item and the chosen quick-link menu items, with a
 * top bar holding the municipality dropdown and logo laid over the top of that list. The
 * constructor builds layouts, converters and templates, and LoadData then fills the list on a
 * background task and hands the result to the main thread. LoadWetter later writes weather values
 * onto Tools.instanceConfig, which the header template binds to. Scroll events recolour, hide or
 * slide the top bar against thresholds derived from the header image height. Quick-link choices
 * are stored per municipality number through SqlDatabase and rewritten from bottom sheets;
 * navigation goes out through OnSwitchContent, OnGemeindeSwitch and OnContentLoaded.
 */
namespace QuaroRix.Views
{
    using DevExpress.Maui.CollectionView;
    using Gem2Go.Contracts.Extensions;
    using QuaroRix.Data;
    using QuaroRix.Events;
    using QuaroRix.Json;
    using QuaroRix.BelraZo;
    using QuaroRix.Sql;
    using QuaroRix.Templates;
    using QuaroRix.Texts;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Dispatching;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Threading.Tasks;
    using static DevExpress.Maui.CollectionView.DXCollectionView;

    public partial class LandscapeStartView : ViewContainer
    {
        #region Variablen

        /// <summary>
        /// Set by LoadData and read later for the municipality number (connection.Gnr) in every
        /// quick-link database call, so InitQuickLinks, AddQuickLink and the save button all need
        /// LoadData to have run first.
        /// </summary>
        Gem2GoHttpConnection connection;

        /// <summary>
        /// Each converter carries a preferred pixel size for images; they are built in the
        /// constructor and rebuilt with the same formulas in ReloadLayout after dimensions change.
        /// </summary>
        protected Converters.ImageSourceValueConverter imageSrcConverterFull;
        /// <summary>
        /// Sizes the full-width header image; its PreferedHeight is also the base of the three
        /// scroll thresholds computed in the constructor.
        /// </summary>
        protected Converters.ImageSourceValueConverter imageSrcConverterFullStartseiteBild;
        protected Converters.ImageSourceValueConverter imageSrcConverterLogo;
        protected Converters.ImageSourceValueConverter imageSrcConverterList;

        /// <summary>
        /// Observable list bound one-time to collectionViewList; the code here only clears, adds to
        /// or replaces ranges in it, because a new instance would not reach the OneTime binding.
        /// </summary>
        public Helpers.RangeObservableCollection<itemBase> StartseiteItems { get; set; }

        /// <summary>
        /// Upper bound on quick links shown and stored; InitQuickLinks, AddQuickLink and the save
        /// button in the edit sheet all cut their lists to this count.
        /// </summary>
        private int maxQuicklinks = 6;
        /// <summary>
        /// Working list for the quick-link edit sheet; positions in it are renumbered 1..n after
        /// reordering or moving an item up, and its first maxQuicklinks entries are what the save
        /// button writes.
        /// </summary>
        public Helpers.RangeObservableCollection<quicklinkItem> QuicklinksSortItems { get; set; }

        #endregion

        #region Layouts

        /// <summary>
        /// Root of the view: holds alTopBar above slHeaderAndList, so the bar overlays the top of
        /// the list.
        /// </summary>
        protected AbsoluteLayout alRootLayout;
        /// <summary>
        /// Top bar overlay; ZIndex 1000 keeps it above the list, and scrolling changes its
        /// TranslationY and, in kiosk mode, its visibility.
        /// </summary>
        public AbsoluteLayout alTopBar;

        /// <summary>
        /// Container of the dropdown and logo; its background switches between transparent and
        /// white while scrolling.
        /// </summary>
        SelveRo topBorder = null;
        /// <summary>
        /// Shadow of topBorder; opacity 0 while the bar sits over the header image and 0.2 once the
        /// list has scrolled past it.
        /// </summary>
        Shadow topBorderShadow = null;

        /// <summary>
        /// Main list; scrollPositionY on it mirrors the last reported offset so CanGoBack can tell
        /// whether the list is scrolled.
        /// </summary>
        public TorreviaDXCollectionView collectionViewList;

        public StackLayout slHeaderAndList = null;
        StackLayout slBeforeList = null;

        StackLayout slList = null;

        TextLabel lblHeader = null;

        /// <summary>
        /// Recreated by each TopContent call, so ReloadLayout swaps in a new instance; LoadData
        /// calls InitImageBindingContext on whichever one is current.
        /// </summary>
        TorreviaGemeindeDropdown gemeindeDropdown = null;
        SelveRo barriereFreiheitsBorder = null;
        SelveRo copilotBorder = null;

        IconImage barrierefreiheitsButtonImage = null;

        private IDispatcherTimer timer = null;

        IconImage imgBarrierefreiheit = null;
        IconImage imgCopilot = null;

        IDispatcherTimer timerBarriereFreiheit = null;
        IDispatcherTimer timerCopilot = null;

        /// <summary>
        /// Last positive size seen in OnSizeAllocated, used to skip repeated calls with an
        /// unchanged size.
        /// </summary>
        double curWidth = 0;
        double curHeight = 0;

        #endregion

        /// <summary>
        /// Scroll thresholds in list offset units. Below transparentRegion the bar is transparent;
        /// between it and transparentRegionWetter the bar is white with shadow; beyond
        /// transparentRegionWetter the bar slides up with the content.
        /// </summary>
        double transparentRegion = 0;
        double transparentRegionFull = 0;
        double transparentRegionWetter = 0;

        /// <summary>
        /// Group item placed after the config item in the list; rebuilt on each LoadData with the
        /// edit link text only outside kiosk mode.
        /// </summary>
        Sql.groupItemStartseite groupQuickLinks = null;
        /// <summary>
        /// Reorder list of the open quick-link edit sheet, kept so an item moved up can be scrolled
        /// into view; null until the sheet is first opened.
        /// </summary>
        TorreviaCollectionView collectionvQuickLinks = null;

        /// <summary>
        /// Plain backing list built off the main thread; the visible list is always this combined
        /// with topQuickLinks via Union.
        /// </summary>
        List<itemBase> startseitenItems = new List<itemBase>();
        /// <summary>
        /// Menu items currently shown as quick links, rebuilt by InitQuickLinks and by the save
        /// button of the edit sheet.
        /// </summary>
        List<menuItem> topQuickLinks = new List<menuItem>();

        /// <summary>
        /// Last quick-link rows read from the database for the current municipality; refreshed
        /// before every rewrite.
        /// </summary>
        List<quicklinkItem> storedQuicklinks = null;

        /// <summary>
        /// Shared template factory; its Clicked event feeds taps from item templates back into this
        /// view, and LoadData gives it the connection.
        /// </summary>
        TorreviaTemplates templates;

        /// <summary>
        /// Construction order matters: converters come first because transparent regions use the
        /// header image height, and alTopBar must exist before those regions are computed from its
        /// HeightRequest.
        /// </summary>
        public LandscapeStartView()
        {
            this.alRootLayout = new AbsoluteLayout();
            this.IsClippedToBounds = true;

            // Inner content width minus left and right spacing; with a width of 600 the height is
            // (int)(600 × 0.583) = 349.
            imageSrcConverterFull = new Converters.ImageSourceValueConverter()
            {
                PreferedWidth = (int)(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor -
                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)),
                UseCentering = false,
                UsePredefined = true,
            };
            imageSrcConverterFull.PreferedHeight = (int)(imageSrcConverterFull.PreferedWidth * 0.583);

            // Full container width rounded up; with 1000 the height becomes (int)(1000 / 1.78) =
            // 561.
            imageSrcConverterFullStartseiteBild = new Converters.ImageSourceValueConverter()
            {
                PreferedWidth = (int)(Math.Ceiling(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor)),
                UseCentering = false,
                UsePredefined = true,
            };

            imageSrcConverterFullStartseiteBild.PreferedHeight = (int)(imageSrcConverterFullStartseiteBild.PreferedWidth / 1.78);

            // Square logo of twice the LabelListNewsGs font size, e.g. 36 × 36 for an 18-point
            // font.
            imageSrcConverterLogo = new Converters.ImageSourceValueConverter()
            {
                PreferedWidth = (int)(LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize * 2),
                PreferedHeight = (int)(LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize * 2),
                UseCentering = false,
            };

            // Square list image at 7% of container width, e.g. 70 × 70 for a width of 1000.
            imageSrcConverterList = new Converters.ImageSourceValueConverter()
            {
                PreferedWidth = (int)(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor * 0.07),
                PreferedHeight = (int)(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor * 0.07),
                UseCentering = false,
            };


            this.StartseiteItems = new Helpers.RangeObservableCollection<itemBase>();
            // Hides the list while it is empty, which happens briefly between Clear and AddRange
            // in LoadData.
            this.StartseiteItems.CollectionChanged += Items_CollectionChanged;

            this.QuicklinksSortItems = new Helpers.RangeObservableCollection<quicklinkItem>();

            this.templates = new TorreviaTemplates();
            // Exactly ItemTappedEventArgs (not a subclass) means an item was tapped and is
            // resolved here; any other event argument is forwarded unchanged to the host through
            // OnSwitchContent.
            this.templates.Clicked += (s, e) =>
            {
                if (e != null && e.GetType() == typeof(ItemTappedEventArgs))
                {
                    DoSwitchContent(s, e);
                }
                else
                {
                    OnSwitchContent(s, e);
                }
            };

            collectionViewList = new TorreviaDXCollectionView();
            collectionViewList.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);

            // MeasureAllItems lets items of different kinds (image header, group row, quick-link
            // rows) keep their own heights.
            collectionViewList.ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems;
            collectionViewList.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset;

            collectionViewList.BackgroundColor = Colors.Transparent;

            // Only on iOS is the scroll indicator colour bound to the theme's black.
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                collectionViewList.SetBinding(DXCollectionView.IndicatorColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
            }

            // OneTime suffices because the collection instance is set once above and afterwards
            // only mutated.
            collectionViewList.SetBinding(DXCollectionView.ItemsSourceProperty, new Binding() { Source = StartseiteItems, Mode = BindingMode.OneTime });

            // Turns a selection into a tap. Group items are ignored so the quick-link header row
            // does not navigate. Resetting SelectedItem to null lets the same row be tapped again;
            // the null selection event this raises is caught by the first check.
            collectionViewList.SelectionChanged += (sender, e) =>
            {
                if (collectionViewList.SelectedItem != null)
                {
                    if (collectionViewList.SelectedItem.GetType() != typeof(Sql.groupItemStartseite))
                    {
                        // The selected object goes in as both item and group with index 0, so
                        // DoSwitchContent sees the same shape of event as a template tap.
                        ItemTappedEventArgs args = new ItemTappedEventArgs(collectionViewList.SelectedItem, collectionViewList.SelectedItem, 0);
                        DoSwitchContent(sender, args);
                    }

                    collectionViewList.SelectedItem = null;
                }
            };

            // Needs collectionViewList and the converters to already exist, since the templates
            // read them when items are created.
            ResetTemplate();


            this.slHeaderAndList = new StackLayout();

            this.lblHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListHeader);

            // Starts invisible; the scroll handler raises opacity to 0.2 once the list moves past
            // the header image.
            topBorderShadow = new Shadow()
            {
                Radius = (float)(14 * LayoutDimensions.Instance.reduzeFaktor),
                Opacity = 0,
                Offset = new Point(0, 1),
            };
            topBorderShadow.SetBinding(Shadow.BrushProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));


            this.topBorder = new SelveRo()
            {
                BackgroundColor = Colors.Transparent,
                Shadow = topBorderShadow,
                Thickness = 0
            };
            this.topBorder.SetBinding(SelveRo.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));

            // Rounds only the two bottom corners (CornerRadius order is top-left, top-right,
            // bottom-left, bottom-right), e.g. 14 units each when reduzeFaktor is 1.
            this.topBorder.Radius = new CornerRadius(0, 0, 14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor);


            // Fixed to the side container width and the TopBar height so its HeightRequest is
            // known before layout and can feed the thresholds below.
            this.alTopBar = new AbsoluteLayout() { VerticalOptions = LayoutOptions.FillAndExpand, WidthRequest = LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor, MinimumWidthRequest = LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor, HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar), MinimumHeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar), ZIndex = 1000 };

            // Example: header height 561 and bar height 60 give transparentRegion 561 − 120 = 441,
            // transparentRegionFull 561 and transparentRegionWetter 561 − 58 = 503.
            this.transparentRegion = imageSrcConverterFullStartseiteBild.PreferedHeight - (2 * this.alTopBar.HeightRequest);
            this.transparentRegionFull = imageSrcConverterFullStartseiteBild.PreferedHeight;
            this.transparentRegionWetter = imageSrcConverterFullStartseiteBild.PreferedHeight - (this.alTopBar.HeightRequest - 2);

            // TopContent also creates gemeindeDropdown, which LoadData relies on.
            this.topBorder.Content = TopContent();

            // Fills the whole bar, so the bar's height request alone decides the visible height.
            AbsoluteLayout.SetLayoutBounds(this.topBorder, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(this.topBorder, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);

            this.alTopBar.Children.Add(this.topBorder);

            // slBeforeList stays empty here but keeps its slot ahead of the list inside
            // slHeaderAndList.
            this.slBeforeList = new StackLayout();
            this.slList = new StackLayout() { Spacing = 0 };
            this.slList.VerticalOptions = LayoutOptions.FillAndExpand;

            // Initial size from layout dimensions; OnSizeAllocated replaces it with the real
            // allocated size.
            collectionViewList.HeightRequest = (int)LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor;
            collectionViewList.WidthRequest = (int)LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor;

            // DevExpress reports a single offset, so this handler adapts it to the shared scroll
            // logic below.
            collectionViewList.Scrolled += CollectionvItems_Scrolled1;

            slHeaderAndList.Children.Add(this.slBeforeList);
            slList.Children.Add(collectionViewList);

            this.slHeaderAndList.Children.Add(slList);


            // The list fills the whole root layout; the top bar lies on top of it instead of
            // pushing it down.
            AbsoluteLayout.SetLayoutBounds(this.slHeaderAndList, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(this.slHeaderAndList, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);


            // Width and position are proportional (full width at the top), while the height of −1
            // lets the bar size itself from its HeightRequest.
            AbsoluteLayout.SetLayoutBounds(this.alTopBar, new Rect(0, 0, 1, -1));
            AbsoluteLayout.SetLayoutFlags(this.alTopBar, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.XProportional | Microsoft.Maui.Layouts.AbsoluteLayoutFlags.YProportional | Microsoft.Maui.Layouts.AbsoluteLayoutFlags.WidthProportional);

            this.alRootLayout.Children.Add(this.alTopBar);
            this.alRootLayout.Children.Add(this.slHeaderAndList);

            // Background follows the theme's white through a binding, so theme changes recolour it
            // without rebuilding.
            this.Content = this.alRootLayout;

            this.Content.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

        }

        /// <summary>
        /// Wraps the DevExpress offset in an ItemsViewScrolledEventArgs so CollectionView_Scrolled
        /// only needs VerticalOffset.
        /// </summary>
        private void CollectionvItems_Scrolled1(object sender, DXCollectionViewScrolledEventArgs e)
        {
            CollectionView_Scrolled(sender, new ItemsViewScrolledEventArgs() { VerticalOffset = e.Offset });
        }

        /// <summary>
        /// Scroll state: oldOffset is the previous offset, scrollDownOffset anchors the slide-up of
        /// the bar, and upcount counts consecutive upward events.
        /// </summary>
        double oldOffset = 0;
        double scrollDownOffset = 0;
        double scrollUpOffset = 0;
        int upcount = 0;

        /// <summary>
        /// Decides top bar colour, shadow, position and kiosk visibility from the direction and
        /// depth of each scroll event. An equal offset counts as downward. Upward scrolling only
        /// acts once more than five consecutive upward events have arrived, which filters jitter.
        /// Downward scrolling past transparentRegionWetter moves the bar up one unit per unit
        /// scrolled.
        /// </summary>
        private void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            double currentOffset = 0;

            currentOffset = e.VerticalOffset;

            // Kept for CanGoBack, which treats any non-zero value as a scrolled list.
            collectionViewList.scrollPositionY = currentOffset;

            if (oldOffset > currentOffset)
            {
                // With upcount starting at 0, the first six upward events only count; the seventh
                // consecutive one is the first to bring the bar back.
                if (upcount > 5)
                {
                    upcount++;
                    // Back over the header image: transparent bar, no shadow, bar reset to its
                    // home position.
                    if (currentOffset < transparentRegion)
                    {
                        topBorder.BackgroundColor = Colors.Transparent;
                        topBorderShadow.Opacity = 0.0f;

                        this.alTopBar.TranslationY = 0;

                        // In kiosk mode the bar hidden while scrolling down reappears once the
                        // user scrolls back over the header image.
                        if (App.KioskGnr > 0)
                        {
                            this.alTopBar.IsVisible = true;
                        }
                    }
                    else
                    {
                        // Still past the header image: the bar returns to position 0 but stays
                        // white with its shadow.
                        topBorder.BackgroundColor = ThemeColor.Instance.ColorWhite;
                        topBorderShadow.Opacity = 0.2f;

                        this.alTopBar.TranslationY = 0;

                    }
                }
                else
                {
                    upcount++;
                }

                // Clearing the anchor makes the next slide-up start from wherever the bar is then.
                scrollDownOffset = 0;
            }
            else
            {
                // Any downward or equal event breaks the run of upward events.
                upcount = 0;
                if (currentOffset <= transparentRegionWetter)
                {
                    // Between transparentRegion and transparentRegionWetter the bar turns white
                    // with shadow; in kiosk mode it is hidden instead.
                    if (currentOffset > transparentRegion)
                    {
                        topBorder.BackgroundColor = ThemeColor.Instance.ColorWhite;
                        topBorderShadow.Opacity = 0.2f;

                        if (App.KioskGnr > 0)
                        {
                            this.alTopBar.IsVisible = false;
                        }
                    }
                    else
                    {
                        topBorder.BackgroundColor = Colors.Transparent;
                        topBorderShadow.Opacity = 0.0f;
                    }
                }
                else
                {
                    // Anchor taken once per downward run: offset plus current translation, so the
                    // bar starts moving from where it is. Example: first event at 510 with
                    // translation 0 sets the anchor to 510; at 540 the translation becomes −30.
                    if (scrollDownOffset == 0)
                    {
                        scrollDownOffset = currentOffset + this.alTopBar.TranslationY;
                    }

                    // Not clamped, so the bar keeps moving up as long as the list scrolls down.
                    double newTranslationY = -currentOffset + scrollDownOffset;
                    this.alTopBar.TranslationY = newTranslationY;
                }

                scrollUpOffset = 0;
            }

            oldOffset = currentOffset;

            // In kiosk mode every scroll event counts as activity and asks the host to reset its
            // idle timeout.
            if (App.KioskGnr > 0)
            {
                OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.ResetIdleTimeout });
            }
        }

        /// <summary>
        /// Must run after construction and whenever the municipality data changes. The item list is
        /// built on a background task, then the main thread clears the visible list, rebuilds the
        /// template selector, adds config, group and quick links, starts the weather fetch (not for
        /// Gem2GoSOLNOREN) and raises ContentLoaded with loadSuccess set to true.
        /// </summary>
        public void LoadData(Gem2GoHttpConnection connection, bool reloadPageOnly)
        {
            // The templates factory gets the same connection so its item templates can load data
            // and images for this municipality.
            this.connection = connection;
            this.templates.connection = connection;

            this.gemeindeDropdown.InitImageBindingContext();

            Task.Factory.StartNew(() =>
            {
                // Filled in a fixed order: the shared config item, then the quick-link group;
                // InitQuickLinks fills topQuickLinks separately.
                this.startseitenItems.Clear();
                this.startseitenItems.Add(Tools.instanceConfig);

                // The edit link text is empty in kiosk mode, so no edit label appears there; the
                // header template's tap handler also checks KioskGnr.
                this.groupQuickLinks = new Sql.groupItemStartseite(AppResourceTexts.txtQuicklinks, App.KioskGnr == 0 ? AppResourceTexts.txtEdit : "", Data.Gem2GoHttpConnection.Gem2GoFunktion.menulist);

                // Quick links come from menu items; without them topQuickLinks keeps whatever it
                // held before.
                if (Tools.instanceMenuItems != null)
                {
                    InitQuickLinks();
                }

                this.startseitenItems.Add(this.groupQuickLinks);

                // Changes to the bound collection and the template must happen on the UI thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Clearing first hides the list through Items_CollectionChanged until the new
                    // items arrive.
                    this.StartseiteItems.Clear();


                    ResetTemplate();


                    // Union keeps order (backing list first, then quick links) and drops
                    // duplicates by default equality, so a menu item never appears twice.
                    if (this.startseitenItems != null && this.startseitenItems.Any())
                        this.StartseiteItems.AddRange(this.startseitenItems.Union(topQuickLinks), NotifyCollectionChangedAction.Add);

                    if (App.ApplicationRunAs != App.AppRunAs.Gem2GoSOLNOREN)
                    {
                        LoadWetter(connection);
                    }

                    // Raised before the weather request completes; weather values arrive later
                    // through bindings on Tools.instanceConfig.
                    OnContentLoaded(new ContentLoadedEventArgs() { loadSuccess = true, connection = connection });
                });
            });
        }

        /// <summary>
        /// Ignores unchanged sizes and the zero sizes MAUI can report before layout, so the list is
        /// never shrunk to nothing. Width is rounded up and height truncated, e.g. 1023.4 × 700.8
        /// becomes 1024 × 700.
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

                    this.collectionViewList.WidthRequest = (int)Math.Ceiling(width);
                    this.collectionViewList.HeightRequest = (int)height;

                    this.IsClippedToBounds = true;
                }
            }
        }
        /// <summary>
        /// The sender is the bound StartseiteItems collection; the list is visible exactly while it
        /// holds items.
        /// </summary>
        private void Items_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            collectionViewList.IsVisible = ((Helpers.RangeObservableCollection<itemBase>)sender).Count > 0;
        }

        /// <summary>
        /// Maps a tapped item to a navigation target. Type checks compare exact runtime types, so
        /// subclasses of the listed types fall through. Quick-link items are handled locally and
        /// return early; for other types navigation is raised only when a function other than
        /// undefined was found.
        /// </summary>
        protected virtual void DoSwitchContent(object sender, EventArgs e)
        {
            if (e is ItemTappedEventArgs)
            {
                string header = "";

                object selItem = ((ItemTappedEventArgs)e).Item;

                // Every branch below keeps GenericView; only the function and header differ.
                LoadContentEventArgs.SwitchTarget selTarget = LoadContentEventArgs.SwitchTarget.GenericView;
                Data.Gem2GoHttpConnection.Gem2GoFunktion selFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.undefined;

                if (selItem.GetType() == typeof(kalenderItem))
                {
                    selFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.kalender;
                    selTarget = LoadContentEventArgs.SwitchTarget.GenericView;
                }
                else if (selItem.GetType() == typeof(feedItem))
                {
                    // A feed item linked to a menu item navigates as that menu item and uses its
                    // text as the header.
                    feedItem fItem = (feedItem)selItem;

                    selFunktion = fItem.KachelFunktion;

                    if (fItem.MenuItem != null)
                    {
                        selItem = fItem.MenuItem;

                        header = fItem.MenuItem.Text;
                    }

                    // A Störer feed item is recorded once per id so it is not counted again.
                    // Nothing is recorded while Tools.savedStoererItems is null.
                    if (fItem.IsStörer)
                    {
                        if (Tools.savedStoererItems != null)
                        {
                            var isExisting = Tools.savedStoererItems.Any(a => a.StoererId == fItem.onrAsInt);

                            if (!isExisting)
                            {
                                // The interval is 30 for bonuswelt and vereinsmanager tiles and 0
                                // otherwise; Viewed is stamped in UTC.
                                stoererItem strItem = new stoererItem()
                                {
                                    Gnr = fItem.Gnr,

                                    StoererId = fItem.onrAsInt,
                                    Viewed = DateTime.UtcNow,

                                    Intervall = fItem.KachelFunktion == Data.Gem2GoHttpConnection.Gem2GoFunktion.bonuswelt || fItem.KachelFunktion == Data.Gem2GoHttpConnection.Gem2GoFunktion.vereinsmanager ? 30 : 0
                                };

                                // Written to the database and to the in-memory cache so the next
                                // tap finds it through the Any check above.
                                SqlDatabase.stoererItemAdd(strItem);

                                if (Tools.savedStoererItems == null)
                                    Tools.savedStoererItems = new List<stoererItem>();

                                Tools.savedStoererItems.Add(strItem);
                            }
                        }
                    }
                }
                else if (selItem.GetType() == typeof(menuItem))
                {
                    selFunktion = ((menuItem)selItem).KachelFunktion;

                    header = ((menuItem)selItem).Text;
                }

                // Quick-link items come from the edit sheet and the feed templates; they change
                // stored order, not navigation.
                if (selItem.GetType() == typeof(quicklinkItem))
                {
                    // Moves the item to the front and renumbers positions 1..n. Example: moving
                    // the third of four items gives positions 1 to 4 in the order third, first,
                    // second, fourth.
                    if (sender != null && sender == "MoveQuicklinkItemUp")
                    {
                        quicklinkItem itm = (quicklinkItem)selItem;

                        QuicklinksSortItems.Remove(itm);
                        QuicklinksSortItems.Insert(0, itm);

                        for (int i = 0; i < QuicklinksSortItems.Count; i++)
                        {
                            QuicklinksSortItems[i].Position = i + 1;
                        }

                        // The scroll is dispatched to the main thread so the edit list shows the
                        // moved item at the top.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            if (collectionvQuickLinks != null)
                                collectionvQuickLinks.ScrollTo(index: 0, position: ScrollToPosition.MakeVisible, animate: true);
                        });
                    }
                    else
                    {
                        // Any other tap on a quick-link item puts it in front of the stored quick
                        // links.
                        quicklinkItem itm = (quicklinkItem)selItem;

                        AddQuickLink(itm);
                    }

                    return;
                }

                // Items not matched above, or feed items with an undefined function, produce no
                // navigation.
                if (selFunktion != Data.Gem2GoHttpConnection.Gem2GoFunktion.undefined)
                {
                    // The same object is passed as both source data and sender item; after the
                    // feed-item swap above it is the linked menu item.
                    OnSwitchContent(sender, new LoadContentEventArgs()
                    {
                        Target = selTarget,
                        TargetFunktion = selFunktion,
                        SourceItemData = (itemBase)selItem,
                        SenderItem = (itemBase)selItem,
                        Header = header
                    });
                }
            }
        }

        /// <summary>
        /// Makes the given item the first stored quick link for the current municipality and keeps
        /// at most maxQuicklinks rows. All stored rows are deleted and rewritten with positions
        /// starting at 1. Example: stored positions 1 to 6 plus a new item at 0 keeps the new one
        /// and the first five; an existing item set to 0 moves to the front and the rest keep their
        /// order.
        /// </summary>
        private void AddQuickLink(quicklinkItem quickLinkToAdd)
        {
            if (quickLinkToAdd != null)
            {
                // Rows are re-read from the database, so changes from the edit sheet are included.
                storedQuicklinks = SqlDatabase.quicklinkObjektGetList(connection.Gnr);

                if (storedQuicklinks != null)
                {
                    foreach (var item in storedQuicklinks)
                    {
                        SqlDatabase.quicklinkObjektDel(item.KachelId, item.Gnr);
                    }
                }

                // With no stored rows the new item becomes the only entry.
                if (storedQuicklinks == null)
                    storedQuicklinks = new List<quicklinkItem>();

                if (storedQuicklinks.Any(a => a.KachelId == quickLinkToAdd.KachelId))
                {
                    storedQuicklinks.FirstOrDefault(a => a.KachelId == quickLinkToAdd.KachelId).Position = 0;
                }
                else
                {
                    quickLinkToAdd.Position = 0;
                    storedQuicklinks.Insert(0, quickLinkToAdd);
                }

                int pos = 1;
                // OrderBy is stable, so items with equal positions keep their list order when the
                // top maxQuicklinks are written back.
                foreach (var item in storedQuicklinks.OrderBy(o => o.Position).Take(this.maxQuicklinks))
                {
                    SqlDatabase.quicklinkObjektAdd(new quicklinkItem() { KachelId = item.KachelId, Gnr = item.Gnr, Bezeichnung = item.Bezeichnung, Position = pos });
                    storedQuicklinks.Add(item);

                    pos++;
                }

                // Rebuilds topQuickLinks from the rows just written and refreshes the visible list.
                InitQuickLinks(true);
            }
        }

        #region Templates

        /// <summary>
        /// Template for the header image item: an absolute layout of the full-width header size
        /// containing a rounded image, with a language-switch or weather overlay depending on
        /// App.ApplicationRunAs.
        /// </summary>
        DataTemplate StartseiteHeaderBildTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new AbsoluteLayout();
                grid.WidthRequest = imageSrcConverterFullStartseiteBild.PreferedWidth;
                grid.HeightRequest = imageSrcConverterFullStartseiteBild.PreferedHeight;


                BelraZo.CachedImageFF img = new CachedImageFF()
                {
                    Aspect = Aspect.AspectFill
                };

                // Only the bottom corners are rounded, matching the top bar's bottom corners.
                RoundRectangleCachedImage imgStartseiteStartseiteRoundedRectImage = new RoundRectangleCachedImage(img, new CornerRadius(0, 0, 14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor), false, connection);

                // StartImage is converted to the full-width header size; OneTime because the image
                // of an item is not expected to change.
                img.SetBinding(CachedImageFF.CacheUrlSource, "StartImage", BindingMode.OneTime, this.imageSrcConverterFullStartseiteBild);

                // Whenever the alt text arrives through its binding, it becomes the image's screen
                // reader description.
                img.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == CachedImageFF.AltTextProperty.PropertyName)
                    {
                        AutomationProperties.SetIsInAccessibleTree(img, true);
                        SemanticProperties.SetDescription(img, img.AltText);
                    }
                };

                img.SetBinding(CachedImageFF.AltTextProperty, "ImgAlt", BindingMode.OneWay);
                AutomationProperties.SetIsInAccessibleTree(img, true);

                AbsoluteLayout.SetLayoutBounds(imgStartseiteStartseiteRoundedRectImage, new Rect(0, 0, 1, 1));
                AbsoluteLayout.SetLayoutFlags(imgStartseiteStartseiteRoundedRectImage, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);

                grid.Children.Add(imgStartseiteStartseiteRoundedRectImage);


                // Gem2GoSOLNOREN shows a language switch instead of the weather badge; LoadData
                // skips the weather fetch for the same mode.
                if (App.ApplicationRunAs == App.AppRunAs.Gem2GoSOLNOREN)
                {
                    grid.Children.Add(LanguageStartseiteLayout());
                }
                else
                {
                    grid.Children.Add(WeatherStartseiteLayout());
                }


                return grid;
            });
        }

        /// <summary>
        /// Weather badge placed at the right edge near the bottom of the header image. It starts
        /// fully transparent and only becomes visible once a temperature text arrives, fading in
        /// over 250 ms when animations are enabled. Its visibility follows HasWetter, and a tap
        /// asks the host for the wetter view.
        /// </summary>
        private SelveRo WeatherStartseiteLayout()
        {
            SelveRo borderWetter = new SelveRo();
            borderWetter.Opacity = 0.0;

            borderWetter.Radius = (8 * LayoutDimensions.Instance.reduzeFaktor);
            borderWetter.Thickness = 1;

            borderWetter.SetBinding(SelveRo.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));

            borderWetter.VerticalOptions = LayoutOptions.Center;
            borderWetter.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));

            borderWetter.SetBinding(SelveRo.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));


            // The right margin matches the content spacing plus one unit so the badge lines up
            // with the list content.
            borderWetter.Margin = new Thickness(0, 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) + 1, 0);

            Grid grid = new Grid()
            {
                ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition()
                        {
                            Width = GridLength.Auto
                        },

                        new ColumnDefinition()
                        {
                            Width = GridLength.Auto
                        },
                    },

                RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition()
                        {
                            Height = GridLength.Star
                        }
                    },

                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4)
            };

            // The icon label uses Font Awesome Regular, so WetterIcon is shown as a glyph; it is
            // kept out of the accessibility tree.
            TextLabel wb = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelGemeindeStartWetter);
            wb.CustomFont = TextLabel.FontStyle.FontAwesomeRegular;

            wb.SetBinding(Label.TextProperty, new Binding("WetterIcon", mode: BindingMode.Default));
            AutomationProperties.SetIsInAccessibleTree(wb, false);

            grid.Add(wb, 0, 0);


            TextLabel lblWetter = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelGemeindeStartWetter);

            // An empty temperature text never shows the badge; the fade runs each time the text
            // changes to a non-empty value.
            lblWetter.PropertyChanged += (sender, ev) =>
            {
                if (ev.PropertyName == Label.TextProperty.PropertyName)
                {
                    if (!string.IsNullOrEmpty(lblWetter.Text))
                    {
                        if (App.IsAnimationEnabled.Invoke())
                        {
                            borderWetter.FadeTo(1, 250, null);
                        }
                        else
                        {
                            borderWetter.Opacity = 1.0;
                        }
                    }
                }
            };

            lblWetter.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, new Binding("WetterTemp", mode: BindingMode.Default));
            AutomationProperties.SetIsInAccessibleTree(lblWetter, false);


            grid.Add(lblWetter, 1, 0);


            borderWetter.Content = grid;

            // X = 1 and Y = 0.96 with proportional flags place the badge at the right edge, 96%
            // down; −1 sizes let it take its content's size.
            AbsoluteLayout.SetLayoutBounds(borderWetter, new Rect(1, 0.96, -1, -1));
            AbsoluteLayout.SetLayoutFlags(borderWetter, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.XProportional | Microsoft.Maui.Layouts.AbsoluteLayoutFlags.YProportional);

            TapGestureRecognizer tapGestureRecognizerWetter = new TapGestureRecognizer();

            tapGestureRecognizerWetter.Tapped += (s, e) =>
            {
                OnSwitchContent(s, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.wetter });
            };

            borderWetter.GestureRecognizers.Add(tapGestureRecognizerWetter);

            borderWetter.SetBinding(SelveRo.IsVisibleProperty, new Binding("HasWetter", mode: BindingMode.Default));

            // Composed once when the layout is built, so later temperature changes do not update
            // this description.
            SemanticProperties.SetDescription(borderWetter, AppResourceTexts.lblAktuellesWetter + lblWetter.Text + AppResourceTexts.sprclicktoopen);

            return borderWetter;
        }

        /// <summary>
        /// Language badge at the same position as the weather badge. A tap opens a bottom sheet
        /// listing Deutsch and Italiano with the current language preselected, and selecting an
        /// entry closes the sheet and switches App.CurrentLanguage if it differs.
        /// </summary>
        private SelveRo LanguageStartseiteLayout()
        {
            SelveRo borderLangSwitch = new SelveRo()
            {
                Radius = (8 * LayoutDimensions.Instance.reduzeFaktor),
                Thickness = 1
            };

            borderLangSwitch.SetBinding(SelveRo.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));

            borderLangSwitch.VerticalOptions = LayoutOptions.Center;
            borderLangSwitch.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4), 0);

            borderLangSwitch.SetBinding(SelveRo.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));


            borderLangSwitch.Margin = new Thickness(0, 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) + 1, 0);

            var img = new BelraZo.CachedImageFF();

            img.Source = "langswitch.png";
            // The icon is half the top bar height, e.g. 30 × 30 for a 60-unit bar.
            img.WidthRequest = img.HeightRequest = (int)(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) / 2);

            borderLangSwitch.Content = img;

            AbsoluteLayout.SetLayoutBounds(borderLangSwitch, new Rect(1, 0.96, -1, -1));
            AbsoluteLayout.SetLayoutFlags(borderLangSwitch, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.XProportional | Microsoft.Maui.Layouts.AbsoluteLayoutFlags.YProportional);

            TapGestureRecognizer tapGestureRecognizerWetter = new TapGestureRecognizer();

            tapGestureRecognizerWetter.Tapped += (s, e) =>
            {
                var purpose = 0;
                bool found = false;
                // Language setting stored under municipality 0 with a default of −1 when none is
                // saved.
                var currentLang = SqlDatabase.getSetting<int>(0, userSetting.SettingType.Language, -1);

                List<Helpers.TorreviaFilterObj> Sprachen = new List<Helpers.TorreviaFilterObj>();

                Dictionary<string, double> data = new Dictionary<string, double>();


                data.Add("🇩🇪 Deutsch", 1);
                data.Add("🇮🇹 Italiano", 3);

                // purpose ends as the index of the current language. Example: stored value 3 skips
                // Deutsch (purpose 1) and matches Italiano, so index 1 is selected.
                foreach (var item in data)
                {
                    if (!found && item.Value != currentLang)
                    {
                        purpose = purpose + 1;
                    }
                    else
                    {
                        found = true;
                    }

                    Sprachen.Add(new Helpers.TorreviaFilterObj() { Value = item.Value, Text = item.Key });
                }

                // With no match (e.g. default −1, purpose reaching 2) the first entry, Deutsch, is
                // preselected.
                if (!found)
                    purpose = 0;

                Sprachen[purpose].IsSelected = true;

                TorreviaCollectionView filter = new TorreviaCollectionView() { ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) };

                filter.SetBinding(TorreviaCollectionView.ItemsSourceProperty, new Binding() { Source = Sprachen, Mode = BindingMode.TwoWay });

                filter.BackgroundColor = Colors.Transparent;
                filter.HorizontalOptions = LayoutOptions.Center;

                // Marks only the chosen entry, then clears the selection so the same entry can be
                // chosen again.
                filter.SelectionChanged += (m, n) =>
                    {
                        if (filter.SelectedItem != null)
                        {
                            Sprachen.ForEach(f => f.IsSelected = false);

                            var sel = (Helpers.TorreviaFilterObj)filter.SelectedItem;

                            ((Helpers.TorreviaFilterObj)filter.SelectedItem).IsSelected = true;
                            filter.SelectedItem = null;

                            OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs()); // Schließt BottomSheet

                            bool langChanged = false;
                            currentLang = sel.ValueAsInt;

                            App.Language lan;
                            // Enum.TryParse accepts any numeric string, so the parsed value is
                            // compared to App.CurrentLanguage before anything changes.
                            if (Enum.TryParse<App.Language>(currentLang.ToString(), out lan))
                            {
                                if (lan != App.CurrentLanguage)
                                {
                                    App.ChangeLanguage(lan);
                                    langChanged = true;
                                }
                            }

                            // The host is told to rebuild for the new language only when it
                            // actually changed.
                            if (langChanged)
                                OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.ChangeLanguage });
                        }
                    };

                TorreviaTemplates templates = new TorreviaTemplates();
                filter.ItemTemplate = templates.FilterTemplate();


                // The sheet gets its own TorreviaTemplates instance for the filter rows instead of
                // the shared one.
                OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs() { Meldung = AppResourceTexts.lblSprachenVerw, Content = filter });
            };

            borderLangSwitch.GestureRecognizers.Add(tapGestureRecognizerWetter);

            SemanticProperties.SetDescription(borderLangSwitch, AppResourceTexts.sprlangchange + " " + AppResourceTexts.lblSchaltfläche);

            return borderLangSwitch;
        }

        /// <summary>
        /// Template for the quick-link group row: a title on the left and a link label on the
        /// right. Outside kiosk mode, and once menu items are loaded, tapping the link opens a
        /// bottom sheet where quick links can be reordered and saved.
        /// </summary>
        DataTemplate StartseiteHeaderTemplate(bool isKalender)
        {
            return new DataTemplate(() =>
            {
                Grid grid = new Grid { RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), ColumnSpacing = 0 };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                grid.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));

                grid.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

                // Column width is pinned to the container width minus padding, clamped at zero.
                // Example: 1000 − (24 + 24) = 952.
                double width = LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor - grid.Padding.HorizontalThickness;

                if (width < 0)
                    width = 0;

                grid.ColumnDefinitions[0].Width = (int)width;

                StackLayout slContent = new StackLayout() { Orientation = StackOrientation.Horizontal };
                slContent.HorizontalOptions = LayoutOptions.FillAndExpand;

                TextLabel lblTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);

                lblTitle.LineBreakMode = LineBreakMode.TailTruncation;
                lblTitle.MaxLines = 1;
                lblTitle.HorizontalTextAlignment = TextAlignment.Start;
                lblTitle.HorizontalOptions = LayoutOptions.FillAndExpand;
                lblTitle.VerticalTextAlignment = TextAlignment.Start;
                lblTitle.VerticalOptions = LayoutOptions.Start;

                lblTitle.SetBinding(TextLabel.TextProperty, new Binding("Title", mode: BindingMode.Default));

                slContent.Children.Add(lblTitle);

                TextLabel lblLink = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListStartseiteLink);

                lblLink.MaxLines = 1;
                lblLink.LineBreakMode = LineBreakMode.TailTruncation;
                lblLink.HorizontalTextAlignment = TextAlignment.End;
                lblLink.HorizontalOptions = LayoutOptions.End;
                lblLink.VerticalTextAlignment = TextAlignment.Start;
                lblLink.VerticalOptions = LayoutOptions.Start;

                lblLink.SetBinding(TextLabel.TextProperty, new Binding("LinkName", mode: BindingMode.Default));

                slContent.Children.Add(lblLink);

                grid.Add(slContent, 0, 0);

                TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();

                tapGestureRecognizer.Tapped += (s, e) =>
                {
                    if (App.KioskGnr == 0)
                    {
                        if (Tools.instanceMenuItems != null)
                        {
                            // Edit list: current quick links first with positions 1..n, then every
                            // other menu item ordered by Text. Example: six current quick links
                            // get positions 1 to 6 and the first remaining item gets 7.
                            this.QuicklinksSortItems.Clear();

                            int pos = 1;
                            foreach (var item in topQuickLinks)
                            {
                                quicklinkItem act = new quicklinkItem() { KachelId = item.KachelId, Gnr = item.Gnr, Bezeichnung = item.Title, Position = pos };
                                this.QuicklinksSortItems.Add(act);

                                pos++;
                            }

                            foreach (var item in Tools.instanceMenuItems.OrderBy(o => o.Text))
                            {
                                quicklinkItem act = new quicklinkItem() { KachelId = item.KachelId, Gnr = item.Gnr, Bezeichnung = item.Title, Position = pos };

                                // Matching by KachelId skips menu items that are already quick
                                // links, so positions stay consecutive.
                                if (!this.QuicklinksSortItems.Any(a => a.KachelId == act.KachelId))
                                {
                                    this.QuicklinksSortItems.Add(act);
                                    pos++;
                                }
                            }


                            BelraZo.TorreviaIconButton btnSave = new BelraZo.TorreviaIconButton(AppResourceTexts.lblSpeichern);

                            // Save deletes all stored rows for the municipality, writes the first
                            // maxQuicklinks entries of the edit list with their current positions,
                            // rebuilds topQuickLinks from the menu items, replaces the visible
                            // quick links and closes the sheet.
                            btnSave.Tapped += (s, e) =>
                                {
                                    storedQuicklinks = SqlDatabase.quicklinkObjektGetList(connection.Gnr);

                                    if (storedQuicklinks != null)
                                    {
                                        foreach (var item in storedQuicklinks)
                                        {
                                            SqlDatabase.quicklinkObjektDel(item.KachelId, item.Gnr);
                                        }
                                    }

                                    topQuickLinks.Clear();

                                    if (storedQuicklinks == null)
                                        storedQuicklinks = new List<quicklinkItem>();

                                    storedQuicklinks.Clear();

                                    // Order follows QuicklinksSortItems, whose positions were
                                    // renumbered after each reorder or move-up.
                                    foreach (var item in this.QuicklinksSortItems.Take(maxQuicklinks))
                                    {
                                        SqlDatabase.quicklinkObjektAdd(new quicklinkItem() { KachelId = item.KachelId, Gnr = item.Gnr, Bezeichnung = item.Bezeichnung, Position = item.Position });
                                        storedQuicklinks.Add(item);
                                        topQuickLinks.Add(Tools.instanceMenuItems.FirstOrDefault(f => f.KachelId == item.KachelId));
                                    }

                                    if (startseitenItems != null && startseitenItems.Any())
                                        StartseiteItems.ReplaceRange(startseitenItems.Union(topQuickLinks));


                                    OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs()); // Schließt BottomSheet
                                };

                            Grid gridBtn = new Grid()
                            {
                                ColumnDefinitions = new ColumnDefinitionCollection()
                                    {
                                        new ColumnDefinition()
                                        {
                                            Width = GridLength.Star
                                        }
                                    },

                                RowDefinitions = new RowDefinitionCollection()
                                    {
                                        new RowDefinition()
                                        {
                                            Height = GridLength.Star
                                        }
                                    },

                                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                            };

                            gridBtn.Add(btnSave, 0, 0);

                            // Height is 8 plus twice the inner button spacing plus the button font
                            // size, e.g. 8 + 2 × 10 + 16 = 44.
                            gridBtn.HeightRequest = 8
                                + (2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom))
                                + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize;

                            VerticalStackLayout slContent = new VerticalStackLayout();
                            slContent.Spacing = 6 * LayoutDimensions.Instance.reduzeFaktor;


                            TextLabel lblHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                            lblHeader.Text = AppResourceTexts.txtmaxFourQuicks;
                            lblHeader.MaxLines = 10;
                            lblHeader.LineBreakMode = LineBreakMode.TailTruncation;
                            lblHeader.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0);
                            lblHeader.HorizontalTextAlignment = TextAlignment.Center;

                            slContent.Children.Add(lblHeader);

                            collectionvQuickLinks = new TorreviaCollectionView();

                            collectionvQuickLinks.SetBinding(TorreviaCollectionView.ItemsSourceProperty, new Binding() { Source = this.QuicklinksSortItems, Mode = BindingMode.OneWay });

                            collectionvQuickLinks.CanReorderItems = true;
                            // After a drag, positions are renumbered 1..n in the new list order so
                            // the save writes the visible order.
                            collectionvQuickLinks.ReorderCompleted += (t, u) =>
                                {
                                    int pos = 1;
                                    this.QuicklinksSortItems.ForEach(f =>
                                    {
                                        f.Position = pos++;
                                    });
                                };
                            collectionvQuickLinks.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
                            collectionvQuickLinks.ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems;
                            collectionvQuickLinks.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset;
                            collectionvQuickLinks.SelectionMode = SelectionMode.None;
                            collectionvQuickLinks.BackgroundColor = Colors.Transparent;

                            collectionvQuickLinks.ItemTemplate = this.templates.QuickLinkReorderTemplate();
                            // Provisional height of 65% of the container until the real space is
                            // known.
                            collectionvQuickLinks.HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor * 0.65;

                            // Polls every 25 ms until both the header label and the stack have
                            // been laid out, then gives the list the rest of the stack height.
                            // Example: stack 800, label 60, spacing 6 gives 734.
                            Task.Factory.StartNew(async () =>
                            {
                                while (lblHeader.Height <= 0 || slContent.Height <= 0)
                                {
                                    await Task.Delay(25);
                                }

                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    collectionvQuickLinks.HeightRequest = (int)(slContent.Height - lblHeader.Height - slContent.Spacing);
                                });
                            });

                            slContent.Children.Add(collectionvQuickLinks);

                            // Scrolling in the sheet is disabled because the reorder list scrolls
                            // by itself; the save button goes into the sheet's bottom area.
                            OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs() { DisableScrollView = true, Meldung = AppResourceTexts.txtQuicklinks, Content = slContent, BottomContent = gridBtn });
                        }
                    }
                };

                // Only the link label reacts to taps; the title stays inert.
                lblLink.GestureRecognizers.Add(tapGestureRecognizer);

                return grid;
            });
        }

        /// <summary>
        /// Always returns 0.
        /// </summary>
        public double GetBottomSpacerSize()
        {
            double retVal = 0;

            return retVal;
        }

        #endregion

        #region Wetter

        /// <summary>
        /// Fetches weather off the main thread and writes only to Tools.instanceConfig; the header
        /// template shows it through its WetterIcon and WetterTemp bindings.
        /// </summary>
        private void LoadWetter(Gem2GoHttpConnection connection)
        {
            Task.Run(async () =>
            {
                List<jsonWetterInfo> wetterList = await connection.getDataList<jsonWetterInfo>("wetterstartseite", null).ConfigureAwait(false);

                if (wetterList != null && wetterList.Any())
                {
                    // Only the first entry is used. An empty icon keeps the previous icon, while
                    // the temperature is always replaced, e.g. tempmaxc 21 gives "21°".
                    if (!string.IsNullOrEmpty(wetterList[0].fontChar))
                    {
                        Tools.instanceConfig.WetterIcon = wetterList[0].fontChar;
                    }

                    Tools.instanceConfig.WetterTemp = wetterList[0].tempmaxc.ToString() + "°";
                }
                else
                {
                    // A null or empty result clears both values, and an empty temperature keeps
                    // the badge from fading in.
                    Tools.instanceConfig.WetterIcon = "";
                    Tools.instanceConfig.WetterTemp = "";
                }
            });
        }

        #endregion

        /// <summary>
        /// Builds a new template selector holding the header image template, the group row template
        /// and the shared landscape quick-link template; which item gets which template is decided
        /// by the selector class.
        /// </summary>
        public void ResetTemplate()
        {
            StartseiteDataLandscapeTemplateSelector selector = new StartseiteDataLandscapeTemplateSelector();

            selector.StartseiteHeaderTemplate = StartseiteHeaderBildTemplate();

            selector.QuickLinkTemplate = StartseiteHeaderTemplate(false);

            selector.QuickLinkItemTemplate = this.templates.QuickLinksFeedTemplateLandscape();

            this.collectionViewList.ItemTemplate = selector;
        }

        /// <summary>
        /// Rebuilds topQuickLinks from stored rows (in Position order) that still match a menu
        /// item, then fills free slots up to maxQuicklinks from the menu items. Needs connection
        /// and Tools.instanceMenuItems to be set. With addedFromFeed the visible list is replaced
        /// right away; LoadData passes false and adds the items itself.
        /// </summary>
        public void InitQuickLinks(bool addedFromFeed = false)
        {
            topQuickLinks.Clear();

            storedQuicklinks = SqlDatabase.quicklinkObjektGetList(connection.Gnr);
            int actCount = 1;

            if (storedQuicklinks != null)
            {
                // actCount starts at 1, so at most maxQuicklinks items pass this check. Stored
                // rows whose KachelId has no menu item are skipped.
                foreach (var item in storedQuicklinks.OrderBy(o => o.Position))
                {
                    var menuItem = Tools.instanceMenuItems.FirstOrDefault(f => f.KachelId == item.KachelId);

                    if (menuItem != null && actCount <= maxQuicklinks)
                    {
                        topQuickLinks.Add(menuItem);
                        actCount++;
                    }
                }
            }

            if (actCount <= maxQuicklinks)
            {
                // Sorting descending on IsQuickLink puts flagged items first, then
                // QuickLinkReihung orders them. Example: two stored matches leave four slots for
                // this loop.
                foreach (var item in Tools.instanceMenuItems.OrderByDescending(o => o.IsQuickLink).ThenBy(t => t.QuickLinkReihung))
                {
                    if (actCount <= maxQuicklinks)
                    {
                        if (!topQuickLinks.Any(a => a.KachelId == item.KachelId))
                        {
                            topQuickLinks.Add(item);
                            actCount++;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            if (addedFromFeed)
            {
                if (startseitenItems != null && startseitenItems.Any())
                    this.StartseiteItems.ReplaceRange(startseitenItems.Union(topQuickLinks));
            }
        }
        /// <summary>
        /// Used by back handling: a scrolled list is brought to the top and the top bar reset,
        /// returning true so the back press is consumed; at the top it returns false.
        /// </summary>
        public bool CanGoBack()
        {
            if (collectionViewList.scrollPositionY != 0)
            {
                collectionViewList.ScrollTo(0);
                collectionViewList.scrollPositionY = 0;

                topBorder.BackgroundColor = Colors.Transparent;
                topBorderShadow.Opacity = 0.0f;

                this.alTopBar.TranslationY = 0;

                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Builds the top bar content: the municipality dropdown in the left auto column, the logo
        /// in the right auto column, and a star column between them that takes the remaining width.
        /// Outside kiosk mode, tapping the dropdown opens a sheet listing favourite municipalities
        /// with delete, select and add actions.
        /// </summary>
        private Grid TopContent()
        {
            Grid grid = new Grid()
            {
                BackgroundColor = Colors.Transparent,
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0,
                LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0)
            };

            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });

            grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Star });

            grid.VerticalOptions = LayoutOptions.FillAndExpand;
            grid.HorizontalOptions = LayoutOptions.FillAndExpand;

            AbsoluteLayout.SetLayoutBounds(grid, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(grid, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);

            // The field is replaced on each call, so the dropdown LoadData initialises is always
            // the one currently shown.
            gemeindeDropdown = new TorreviaGemeindeDropdown();

            gemeindeDropdown.VerticalOptions = LayoutOptions.Center;

            TapGestureRecognizer tappedEvent = new TapGestureRecognizer();

            tappedEvent.Tapped += (s, e) =>
            {
                TorreviaFavoritList favList = new TorreviaFavoritList();

                // Delete asks for confirmation first. Whether the deleted favourite was the
                // current one is checked before it is removed from the database, because
                // Tools.currentFav is compared by Gnr.
                favList.DeleteItem += (n, o) =>
                {
                    gemeindeFavorite delFav = (gemeindeFavorite)o.SelectedObject;

                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, string.Format(AppResourceTexts.txtdeleteGM, delFav.Name), App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, (sb, eb) =>
                    {
                        if (eb.ButtonClicked == App.MessageBoxButtons.Yes)
                        {
                            ClearDataBaseForGemeinde(delFav);

                            bool isCurrentFav = delFav.Gnr == Tools.currentFav.Gnr;

                            SqlDatabase.gemeindeFavoriteDelFavorite(delFav);

                            // The favourite list is re-read so the follow-up choice uses the
                            // remaining entries.
                            Tools.currentFavs = SqlDatabase.gemeindeFavoriteGetList();

                            if (isCurrentFav)
                            {
                                // When the current municipality was deleted, the first remaining
                                // favourite becomes current, gets LastUsed stamped in UTC and is
                                // persisted before the switch runs on a background task.
                                if (Tools.currentFavs != null && Tools.currentFavs.Any())
                                {
                                    ScrollUp();

                                    var newFav = Tools.currentFavs.FirstOrDefault();

                                    newFav.LastUsed = DateTime.UtcNow;

                                    Tools.ChangeCurrentFav(newFav);

                                    SqlDatabase.gemeindeFavoriteUpdate(newFav);

                                    Task.Factory.StartNew(() =>
                                    {
                                        OnGemeindeSwitch(Tools.currentFav.Gnr, false, new LoadBottomInfoSheetEventArgs());
                                    });
                                }
                                else
                                {
                                    // With no favourites left the sheet closes and, after 250 ms,
                                    // the host is sent to the intro on the main thread.
                                    OnSwitchContent(n, new LoadBottomInfoSheetEventArgs()); // Schließt BottomSheet

                                    Task.Factory.StartNew(async () =>
                                    {
                                        await Task.Delay(250);

                                        MainThread.BeginInvokeOnMainThread(() =>
                                        {
                                            OnSwitchContent(n, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.Intro });
                                        });
                                    });
                                }
                            }
                            else
                            {
                                OnSwitchContent(n, new LoadBottomInfoSheetEventArgs()); // Schließt BottomSheet
                            }
                        }
                    });
                };

                // Choosing another municipality makes it current, stamps and saves it, reloads the
                // favourite list and switches on a background task; choosing the current one only
                // closes the sheet.
                favList.SelectedItem += (t, u) =>
                {
                    gemeindeFavorite fav = (gemeindeFavorite)u.SelectedObject;

                    if (fav.Gnr != Tools.currentFav.Gnr)
                    {
                        ScrollUp();

                        fav.LastUsed = DateTime.UtcNow;

                        Tools.ChangeCurrentFav(fav);
                        SqlDatabase.gemeindeFavoriteUpdate(fav);

                        Tools.currentFavs = SqlDatabase.gemeindeFavoriteGetList();

                        Task.Factory.StartNew(() =>
                        {
                            OnGemeindeSwitch(Tools.currentFav.Gnr, false, new LoadBottomInfoSheetEventArgs());
                        });
                    }
                    else
                    {
                        OnSwitchContent(t, new LoadBottomInfoSheetEventArgs()); // Schließt BottomSheet
                    }
                };

                BelraZo.TorreviaIconButton btnHinzufügen = new BelraZo.TorreviaIconButton(AppResourceTexts.txtAddGM)
                {
                    Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)),
                };

                // The sheet is closed first, then the host is asked for the new-municipality
                // screen.
                btnHinzufügen.Tapped += (w, x) =>
                {
                    OnSwitchContent(w, new LoadBottomInfoSheetEventArgs()); // Schließt BottomSheet
                    OnSwitchContent(w, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.NewGemeinde });
                };

                Grid grid = new Grid()
                {
                    ColumnDefinitions = new ColumnDefinitionCollection()
                        {
                            new ColumnDefinition()
                            {
                                Width = GridLength.Star
                            }
                        },

                    RowDefinitions = new RowDefinitionCollection()
                        {
                            new RowDefinition()
                            {
                                Height = GridLength.Star
                            }
                        },

                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                };

                grid.Add(btnHinzufügen, 0, 0);

                // Same formula as the save button row in the quick-link sheet plus the button's
                // vertical padding.
                grid.HeightRequest = 8 + btnHinzufügen.Padding.VerticalThickness + (2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom)) + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize;

                VerticalStackLayout slContent = new VerticalStackLayout();
                slContent.Children.Add(favList);
                slContent.Children.Add(grid);

                OnSwitchContent(null, new LoadBottomInfoSheetEventArgs() { Meldung = "", Content = slContent, DisablePadding = true });
            };

            // In kiosk mode no tap handler is attached, so the favourite sheet cannot be opened.
            if (App.KioskGnr == 0)
            {
                gemeindeDropdown.GestureRecognizers.Add(tappedEvent);
            }

            grid.Add(gemeindeDropdown, 0, 0);


            ThemeColor.Instance.LogoStart = null;
            SelveRo logo = ThemeColor.Instance.LogoWithBorder;

            grid.Add(logo, 2, 0);

            return grid;
        }

        /// <summary>
        /// Removes locally stored data for one municipality number: push tags, the favourite entry,
        /// old and new tiles, configuration, streets, waste-calendar settings, quick links and
        /// bookmarks. The waste calendar house number setting is reset to −1.
        /// </summary>
        private void ClearDataBaseForGemeinde(gemeindeFavorite item)
        {
            int selGnr = item.Gnr;

            var push = SqlDatabase.gemeindePushList(selGnr);

            Tools.SetFavorit(selGnr, true);

            // Only when push tags were stored is the server sent an empty tag list, on a
            // background task with its own connection; failures are logged and do not stop the
            // local clean-up.
            if (push != null)
            {
                foreach (var t in push)
                {
                    SqlDatabase.gemeindePushTagDel(t);
                }

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        Gem2GoHttpConnection con = new Gem2GoHttpConnection(selGnr, (int)App.CurrentLanguage);
                        // Blocking on Result is confined to the background task; exceptions arrive
                        // wrapped and are caught by the catch below.
                        var result = con.setPush(new List<Sql.pushTags>(), false, false, 0).Result;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex.ToString());
                    }

                });

            }

            SqlDatabase.gemeindeFavoriteDelFavorite(item);

            // Both tile lists are fetched and deleted one row at a time.
            var kachelListe = SqlDatabase.gemeindeKachelGetList(selGnr);
            
            if (kachelListe != null)
            {
                foreach (var menu in kachelListe)
                {
                    SqlDatabase.gemeindeKachelDel(menu);
                }
            }
            
            var kachelListeNew = SqlDatabase.gemeindeKachelGetListNew(selGnr);
            
            if (kachelListeNew != null)
            {
                foreach (var newMenu in kachelListeNew)
                {
                    SqlDatabase.gemeindeKachelDelNew(newMenu);
                }
            }

            var gemKonfig = SqlDatabase.gemeindeKonfigGet(selGnr);
            if (gemKonfig != null)
            {
                SqlDatabase.gemeindeKonfigDel(gemKonfig);
            }

            var strItem = SqlDatabase.gemeindeStrassenItemGet(selGnr);
            
            if (strItem != null)
            {
                foreach (var itm in strItem)
                {
                    SqlDatabase.gemeindeStrassenItemDelete(itm);
                }
            }

            SqlDatabase.setSetting<int>(selGnr, userSetting.SettingType.MuellkalenderHnr, -1);

            var muellList = SqlDatabase.gemeindeMuellSettingList(selGnr);
            if (muellList != null)
            {
                foreach (var itemMuell in muellList)
                {
                    SqlDatabase.gemeindeMuellSettingDel(itemMuell);
                }
            }

            // Stored quick links of this municipality are removed so they are not reused if it is
            // added again.
            var quickLinkList = SqlDatabase.quicklinkObjektGetList(selGnr);
            if (quickLinkList != null)
            {
                foreach (var quLin in quickLinkList)
                {
                    SqlDatabase.quicklinkObjektDel(quLin.KachelId, quLin.Gnr);
                }
            }

            var bmList = SqlDatabase.bookmarkObjektGetList(selGnr);

            if (bmList != null)
            {
                foreach (var itm in bmList)
                {
                    SqlDatabase.bookmarkObjektDel(itm.onr, itm.onrgnr, itm.Gnr);
                }
            }
        }

        /// <summary>
        /// Re-applies layout after dimensions or font settings change: scrolls to top, resets
        /// shared templates, rebuilds all four converters with the constructor formulas, resizes
        /// the top bar, rebuilds its content (including a new dropdown) and resets its colour and
        /// shadow. Thresholds are recomputed only in kiosk mode; elsewhere they keep their
        /// constructor values.
        /// </summary>
        public void ReloadLayout()
        {
            // The current favourite's font size is refreshed from the instance header label
            // layout.
            Tools.currentFav.CustomFontSize = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader).FontSize;

            ScrollUp();

            #region GlobalDefinitions

            this.templates.ResetTemplate();
            #endregion

            #region Converter

            imageSrcConverterFull = new Converters.ImageSourceValueConverter()
            {
                PreferedWidth = (int)(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor -
                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)),
                UseCentering = false,
                UsePredefined = true,
            };
            imageSrcConverterFull.PreferedHeight = (int)(imageSrcConverterFull.PreferedWidth * 0.583);

            imageSrcConverterFullStartseiteBild = new Converters.ImageSourceValueConverter()
            {
                PreferedWidth = (int)(Math.Ceiling(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor)),
                UseCentering = false,
                UsePredefined = true,
            };

            imageSrcConverterFullStartseiteBild.PreferedHeight = (int)(imageSrcConverterFullStartseiteBild.PreferedWidth / 1.78);

            imageSrcConverterLogo = new Converters.ImageSourceValueConverter()
            {
                PreferedWidth = (int)(LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize * 2),
                PreferedHeight = (int)(LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize * 2),
                UseCentering = false,
            };

            imageSrcConverterList = new Converters.ImageSourceValueConverter()
            {
                PreferedWidth = (int)(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor * 0.07),
                PreferedHeight = (int)(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor * 0.07),
                UseCentering = false,
            };

            #endregion


            // Translation and scroll position are zeroed together with the list scroll done by
            // ScrollUp, so the bar and the list start in their home state.
            if (this.alTopBar != null)
            {
                this.alTopBar.WidthRequest = LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor;
                this.alTopBar.MinimumWidthRequest = LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor;
                this.alTopBar.HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar);
                this.alTopBar.MinimumHeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar);

                this.alTopBar.TranslationY = 0;

                topBorder.Content = TopContent();


                collectionViewList.scrollPositionY = 0;

                topBorder.BackgroundColor = Colors.Transparent;
                topBorderShadow.Opacity = 0.0f;
            }

            if (App.KioskGnr > 0)
            {
                this.transparentRegion = imageSrcConverterFullStartseiteBild.PreferedHeight - (2 * this.alTopBar.HeightRequest);
                this.transparentRegionFull = imageSrcConverterFullStartseiteBild.PreferedHeight;
                this.transparentRegionWetter = imageSrcConverterFullStartseiteBild.PreferedHeight - (this.alTopBar.HeightRequest - 2);

                if (App.KioskGnr > 0)
                {
                    this.alTopBar.IsVisible = true;
                }
            }

            // Any copilot or accessibility border present in the root layout is removed and its
            // field cleared.
            if (copilotBorder != null)
            {
                this.alRootLayout.Children.Remove(copilotBorder);
                copilotBorder = null;
            }

            if (barriereFreiheitsBorder != null)
            {
                this.alRootLayout.Children.Remove(barriereFreiheitsBorder);
                barriereFreiheitsBorder = null;
            }

            ThemeColor.Instance.LogoFeed = null;
        }

        /// <summary>
        /// Puts the list at the top and the top bar in its home state: transparent, without shadow,
        /// not shifted.
        /// </summary>
        private void ScrollUp()
        {
            collectionViewList.ScrollTo(0);
            collectionViewList.scrollPositionY = 0;

            topBorder.BackgroundColor = Colors.Transparent;
            topBorderShadow.Opacity = 0.0f;

            this.alTopBar.TranslationY = 0;
        }

        /// <summary>
        /// Runs the municipality switch again for the current favourite with a bottom info sheet
        /// argument.
        /// </summary>
        private void GemeindeHinzufügen()
        {
            OnGemeindeSwitch(Tools.currentFav.Gnr, false, new LoadBottomInfoSheetEventArgs());
        }
    }
}
