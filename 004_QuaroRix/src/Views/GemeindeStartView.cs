/*
 * Builds the municipality start page and keeps its top bar in step with scrolling. The constructor
 * sizes four image converters from the current container width, binds `collectionViewList` once to
 * `StartseiteItems`, and stacks the top bar over the list inside `alRootLayout`. `LoadData` stores
 * the connection, adds or removes the top bar for the orientation, and hands the loading work to
 * `LoadDataInBackground` on a worker task. Pull-to-refresh calls `LoadData` again with the stored
 * connection, so `LoadData` must have run once with a connection first. `CollectionView_Scrolled`
 * shares offset fields across scroll events to fade, show or slide the top bar.
 */
using DevExpress.Maui.CollectionView;
using DevExpress.Maui.Core;
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using Microsoft.Maui.Controls;
using System.Diagnostics;
using QuaroRix.Helpers;
using DXCollectionView = DevExpress.Maui.CollectionView.DXCollectionView;
using ListView = Microsoft.Maui.Controls.ListView;
using ScrollToPosition = Microsoft.Maui.Controls.ScrollToPosition;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Graphics.Text;
using Microsoft.Maui.Layouts;
using ImageSourceValueConverter = QuaroRix.Converters.ImageSourceValueConverter;

namespace QuaroRix.Views
{
    public partial class GemeindeStartView : ViewContainer
    {
        /// <summary>
        /// Set by `LoadData` and reused by both refresh handlers, which pass it back into
        /// `LoadData`.
        /// </summary>
        Gem2GoHttpConnection connection;
        public RefreshView refreshView;
        protected AbsoluteLayout alRootLayout;
        public AbsoluteLayout alTopBar;
        private SelveRo topBorder;
        private Shadow topBorderShadow;

        private RangeObservableCollection<groupTabItem> feedFilterItems = [];
        private List<itemBase> startseitenItems = [];
        private List<feedItem> startseitenListItems = [];
        private List<menuItem> topQuickLinks = [];
        private footerItem footerItem = new footerItem() { Text = "Footer" };
        /// <summary>
        /// Starts true before any load has run.
        /// </summary>
        private bool isCacheLoading = true;

        private StackLayout slTabFilter;

        private TorreviaCollectionView collectionViewQuickLinksStart;

        private groupItemStartseite groupQuickLinks;

        private List<quicklinkItem> storedQuicklinks;

        private TorreviaTemplates templates;

        private VerticalStackLayout slMostImportant;

        public StackLayout slHeaderAndList;
        private StackLayout slBeforeList;
        private StackLayout slList;
        public TorreviaDXCollectionView collectionViewList;
        private TextLabel lblHeader;
        private TorreviaGemeindeDropdown gemeindeDropdown;
        private TorreviaCollectionView collectionvQuickLinks;

        private SelveRo copilotBorder;

        private IDispatcherTimer timer;
        protected ImageSourceValueConverter imageSrcConverterFull;
        protected ImageSourceValueConverter imageSrcConverterFullStartseiteBild;
        protected ImageSourceValueConverter imageSrcConverterLogo;
        protected ImageSourceValueConverter imageSrcConverterList;

        IconImage imgCopilot;
        private IDispatcherTimer? timerCopilot;

        private int currentGnr = 0;

        private List<jsonMuellkalenderStrassen> strassenListe;

        /// <summary>
        /// Mutated in place only; the list view is bound to this instance with a one-time binding.
        /// </summary>
        public RangeObservableCollection<itemBase> StartseiteItems { get; set; }
        public RangeObservableCollection<quicklinkItem> QuicklinksSortItems { get; set; }
        public RangeObservableCollection<menuItem> QuicklinksStartSeiteItems { get; set; }

        public GemeindeStartView()
        {
            #region HeaderLayout

            this.alRootLayout = new AbsoluteLayout();
            this.IsClippedToBounds = true;

            this.imageSrcConverterFull = new ImageSourceValueConverter
            {
                PreferedWidth = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)),
                UseCentering = false,
                UsePredefined = true
            };
            // Full-width image height is 0.583 of its width, e.g. width 340 gives (int)198.22 =
            // 198.
            this.imageSrcConverterFull.PreferedHeight = (int)(this.imageSrcConverterFull.PreferedWidth * 0.583);

            this.imageSrcConverterFullStartseiteBild = new ImageSourceValueConverter
            {
                PreferedWidth = (int)Math.Ceiling(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor),
                UseCentering = false,
                UsePredefined = true
            };
            // Header image uses a 1.78 aspect ratio over the whole container width, e.g. width 390
            // gives (int)219.1 = 219; this height also drives the scroll thresholds below.
            this.imageSrcConverterFullStartseiteBild.PreferedHeight = (int)(this.imageSrcConverterFullStartseiteBild.PreferedWidth / 1.78);

            this.imageSrcConverterLogo = new ImageSourceValueConverter
            {
                PreferedWidth = (int)(2f * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize),
                PreferedHeight = (int)(2f * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize),
                UseCentering = false,
            };

            this.imageSrcConverterList = new ImageSourceValueConverter
            {
                PreferedWidth = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.07),
                PreferedHeight = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.07),
                UseCentering = false,
            };
            this.StartseiteItems = new RangeObservableCollection<itemBase>();
            // Subscribed before any items are added, so every later change raises
            // `Items_CollectionChanged`.
            this.StartseiteItems.CollectionChanged += Items_CollectionChanged;

            this.QuicklinksSortItems = new RangeObservableCollection<quicklinkItem>();
            this.QuicklinksStartSeiteItems = new RangeObservableCollection<menuItem>();

            #region Template

            templates = new TorreviaTemplates();
            templates.Clicked += (s, e) =>
            {
                // Uses an exact type check, so only `ItemTappedEventArgs` itself goes to
                // `DoSwitchContent`; other argument types, or null, go to `OnSwitchContent`
                // instead.
                if (e != null && e.GetType() == typeof(ItemTappedEventArgs))
                {
                    // Any exception from `DoSwitchContent` is swallowed here, so a failed tap
                    // leaves the page unchanged.
                    try
                    {
                        DoSwitchContent(s, (ItemTappedEventArgs)e);
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                { 
                    OnSwitchContent(s, e); 
                }
            };

            collectionViewList = new TorreviaDXCollectionView();
            this.collectionViewList.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
            // Keeps the scroll offset while the items change during reloads, so the offset fields
            // in the scroll handler still match what is on screen.
            this.collectionViewList.ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems;
            this.collectionViewList.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset;
            this.collectionViewList.BackgroundColor = Colors.Transparent;
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // The indicator color is bound only on iOS.
                this.collectionViewList.SetBinding(DXCollectionView.IndicatorColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
            }

            this.collectionViewList.IsPullToRefreshEnabled = true;
            // Both pull-to-refresh paths force a network reload (fromCache false). The short delay
            // lets the refresh gesture finish before LoadData starts on the main thread.
            this.collectionViewList.PullToRefresh += (s, e) =>
            {
                Task.Factory.StartNew(async () =>
                {
                    await Task.Delay(25);
                    MainThread.BeginInvokeOnMainThread(() => LoadData(this.connection, false, true, null, null, true));
                });
            };
            // OneTime binds to this collection instance; replacing `StartseiteItems` with a new
            // collection would not reach the list, so reloads must change its contents.
            this.collectionViewList.SetBinding(DXCollectionView.ItemsSourceProperty, new Binding { Source = this.StartseiteItems, Mode = BindingMode.OneTime });
            this.collectionViewList.SelectionChanged += (sender, e) =>
            {
                // Clearing `SelectedItem` at the end fires this handler again, and this null check
                // ends that second call. Clearing it also lets the same item be tapped again.
                if (collectionViewList.SelectedItem != null)
                {
                    // Group headers are not opened; every other item is wrapped as a tap with
                    // index 0 and routed like a template click.
                    if (collectionViewList.SelectedItem.GetType() != typeof(groupItemStartseite))
                    {
                        var args = new ItemTappedEventArgs(collectionViewList.SelectedItem, collectionViewList.SelectedItem, 0);
                        this.DoSwitchContent(sender, args);
                    }
                    collectionViewList.SelectedItem = null;
                }
            };
            // Runs only after `collectionViewList` and its handlers exist.
            ResetTemplate();
            #endregion

            this.slHeaderAndList = new StackLayout();
            this.lblHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListHeader);

            // The shadow starts invisible; the scroll handler switches its opacity between 0 and
            // 0.2.
            this.topBorderShadow = new Shadow
            {
                Radius = (float)(14 * LayoutDimensions.Instance.reduzeFaktor),
                Opacity = 0f,
                Offset = new Point(0, 1)
            };
            this.topBorderShadow.SetBinding(Shadow.BrushProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));

            this.topBorder = new SelveRo { BackgroundColor = Colors.Transparent, Shadow = this.topBorderShadow };
            this.topBorder.Thickness = 0;
            this.topBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
            // Only the two bottom corners are rounded, scaled by `reduzeFaktor`.
            this.topBorder.Radius = new Microsoft.Maui.CornerRadius(0, 0, 14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor);

            this.alTopBar = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                ZIndex = 1000
            };
            // The top bar's size is fixed from the layout settings, and its height feeds the
            // scroll thresholds computed next.
            this.alTopBar.WidthRequest = this.alTopBar.MinimumWidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;
            this.alTopBar.HeightRequest = this.alTopBar.MinimumHeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar);

            // Scroll thresholds in list offset units. With a header image height of 219 and a bar
            // height of 50, `transparentRegion` is 219 - 100 = 119 and `transparentRegionWetter`
            // is 219 - 48 = 171.
            this.transparentRegion = this.imageSrcConverterFullStartseiteBild.PreferedHeight - 2 * this.alTopBar.HeightRequest;
            this.transparentRegionFull = this.imageSrcConverterFullStartseiteBild.PreferedHeight;
            this.transparentRegionWetter = this.imageSrcConverterFullStartseiteBild.PreferedHeight - (this.alTopBar.HeightRequest - 2);

            this.topBorder.Content = TopContent();

            AbsoluteLayout.SetLayoutBounds(this.topBorder, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(this.topBorder, AbsoluteLayoutFlags.All);
            this.alTopBar.Children.Add(this.topBorder);

            this.slBeforeList = new StackLayout();

            this.slList = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };

            this.collectionViewList.WidthRequest = ((int)LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor);
            this.collectionViewList.HeightRequest = ((int)LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor);
             
            // DevExpress scroll events are adapted into `CollectionView_Scrolled`.
            this.collectionViewList.Scrolled += this.CollectionvItems_Scrolled1;

            this.refreshView = new RefreshView();
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                refreshView.SetBinding(RefreshView.RefreshColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
            }
            this.refreshView.Refreshing += (s, e) =>
            {
                Task.Factory.StartNew(async () =>
                {
                    await Task.Delay(25);
                    MainThread.BeginInvokeOnMainThread(() => LoadData(this.connection, false, true, null, null, true));
                });
            };

            this.slHeaderAndList.Children.Add(this.slBeforeList);
            this.slList.Children.Add(this.collectionViewList);

            this.slHeaderAndList.Children.Add(this.slList);

            AbsoluteLayout.SetLayoutBounds(this.slHeaderAndList, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(this.slHeaderAndList, AbsoluteLayoutFlags.All);

            // Auto-sized height with proportional width and position. The bar is added to the root
            // before the list, but its `ZIndex` of 1000 draws it above the list.
            AbsoluteLayout.SetLayoutBounds(this.alTopBar, new Rect(0, 0, 1, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(this.alTopBar, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);

            this.alRootLayout.Children.Add(this.alTopBar);
            this.alRootLayout.Children.Add(this.slHeaderAndList);

            this.Content = this.alRootLayout;
            this.Content.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

            #endregion
        }

        /// <summary>
        /// In landscape the top bar is taken out of the root layout; in portrait it is put back at
        /// index 0 only when missing, so repeated calls never add it twice. With `fromCache` true
        /// the street list is cleared and `Tools.CleanUpOnGemeindeLoad` runs before anything else.
        /// `areWaitUIThread`, `busyIndicator` and `fireContentLoaded` are passed through unchanged
        /// to `LoadDataInBackground`.
        /// </summary>
        public void LoadData(Gem2GoHttpConnection connection, bool fromCache, bool reloadPageOnly, AutoResetEvent? areWaitUIThread, busyIndicatorView busyIndicator, bool fireContentLoaded = true)
        {
            // Switch Pager to or from Landscape Mode
            if (LayoutDimensions.Instance.isLandscape)
            {
                // Landscape => Header in Location List entfernen
                this.alRootLayout.Children.Remove(alTopBar);
            }
            else
            {
                // Portrait => Header in Location List einfügen
                if (this.alRootLayout.Children.IndexOf(alTopBar) < 0)
                    this.alRootLayout.Children.Insert(0, this.alTopBar);
            }

            if (fromCache)
            {
                this.strassenListe = null;
                Tools.CleanUpOnGemeindeLoad();
            }
            // Both the page and its templates take the new connection before the background load
            // starts, so taps during the load use it.
            this.connection = connection;
            this.templates.connection = connection;
            gemeindeDropdown.InitImageBindingContext();
            gemeindeDropdown.SetSemanticFocus();
            // Light mode is on when the instance configuration has no app.
            bool isLight = !Tools.instanceConfig.HasApp;
            bool hasPoi = Tools.instanceMenuItems.Any(a => { return a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.amtswegelist; });
            bool hasRoute = Tools.instanceMenuItems.Any(a => { return (a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.poikat || a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.poilist || a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.routeskat || a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.routeslist); });
            // The feed, quicklinks and tiles load off the UI thread.
            Task.Factory.StartNew(() => LoadDataInBackground(connection, fromCache, reloadPageOnly, isLight, areWaitUIThread, busyIndicator, fireContentLoaded));
        }

        double curWidth = 0;

        double curHeight = 0;

        private DateTime lastRefreshed = new DateTime(0);

        /// <summary>
        /// Offset state carried between scroll events: the previous offset, the anchor for sliding
        /// the bar, whether it was already pushed out of view, and a count of consecutive upward
        /// events.
        /// </summary>
        private double oldOffset = 0;
        private double scrollDownOffset = 0;
        private bool translationAlreadyOutOfBounds = false;
        private double scrollUpOffset = 0;
        int upcount = 0;

        private double transparentRegion = 0;

        private double transparentRegionFull = 0;

        private double transparentRegionWetter = 0;

        private void CollectionvItems_Scrolled1(object sender, DXCollectionViewScrolledEventArgs e)
        {
            // Only the vertical offset is passed on.
            CollectionView_Scrolled(sender, new ItemsViewScrolledEventArgs() { VerticalOffset = e.Offset });
        }

        private void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            double val = 0;

            val = e.VerticalOffset;

            // The latest offset is stored on the list view itself.
            this.collectionViewList.scrollPositionY = val;

            // An upward scroll is any event whose offset is smaller than the previous one; an
            // equal offset takes the downward branch.
            if (oldOffset > val)
            {
                // Near the top, below `transparentRegion`, the bar reacts at once. Further down it
                // comes back only after more than ten upward events in a row, so short upward
                // jitters do not pull it back.
                if (upcount > 10 || val < transparentRegion)
                {
                    upcount++;

                    if (val < transparentRegion)
                    {
                        this.topBorder.BackgroundColor = Colors.Transparent;
                        topBorderShadow.Opacity = 0f;


                        this.alTopBar.TranslationY = 0;

                        // In kiosk mode the bar is shown again near the top, reversing the hide in
                        // the downward branch.
                        if (App.KioskGnr > 0)
                        {
                            this.alTopBar.IsVisible = true;
                        }
                    }
                    else
                    {
                        this.topBorder.BackgroundColor = ThemeColor.Instance.ColorWhite;
                        topBorderShadow.Opacity = 0.2f;

                        this.alTopBar.TranslationY = 0;
                    }
                }
                else
                {
                    upcount++;
                }

                // Clearing the anchor and the out-of-bounds flag makes the next downward pass
                // re-anchor from wherever the bar then sits.
                scrollDownOffset = 0;
                translationAlreadyOutOfBounds = false;
            }
            else
            {
                // Any downward event restarts the upward count.
                upcount = 0;

                if (val <= transparentRegionWetter)
                {
                    // Between the two thresholds the bar becomes opaque with a shadow, and kiosk
                    // mode hides it. Below `transparentRegion` it stays transparent over the
                    // header image.
                    if (val > transparentRegion)
                    {
                        this.topBorder.BackgroundColor = ThemeColor.Instance.ColorWhite;
                        topBorderShadow.Opacity = 0.2f;
                        if (App.KioskGnr > 0)
                        {
                            this.alTopBar.IsVisible = false;
                        }
                    }
                    else
                    {
                        this.topBorder.BackgroundColor = Colors.Transparent;
                        topBorderShadow.Opacity = 0f;
                    }
                }
                else
                {
                    // The anchor is set on the first event past `transparentRegionWetter` and
                    // includes the bar's current translation, so the bar moves on from where it is
                    // instead of jumping.
                    if (scrollDownOffset == 0)
                    {
                        scrollDownOffset = val + this.alTopBar.TranslationY;
                    }

                    // The bar follows the content upward. With a bar height of 50, an anchor of
                    // 180 and an offset of 200, the delta is -20 and the bar moves up 20. At an
                    // offset of 241 the delta is -61, which is below -60, so the bar is sent out
                    // of view once and the flag stops it being set again.
                    var delta = (-val + scrollDownOffset);

                    if (delta >= (-this.alTopBar.HeightRequest - 10))
                    {
                        this.alTopBar.TranslationY = delta;
                    }
                    else if (!translationAlreadyOutOfBounds)
                    {
                        this.alTopBar.TranslationY = -LayoutDimensions.Instance.appContainerOutOfBounds;

                        translationAlreadyOutOfBounds = true;
                    }
                }
                scrollUpOffset = 0;
            }

            oldOffset = val;

            // In kiosk mode every scroll event, in either direction, asks for the idle timeout to
            // be reset.
            if (App.KioskGnr > 0)
            {
                OnSwitchContent(this, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.ResetIdleTimeout });
            }
        }
    }
}
