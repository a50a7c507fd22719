/*
 * Abstract base for detail pages: it builds a top bar with a back button, a one-line title and a
 * hidden right action, and below it a scroll view that shows a vertical list of content blocks. A
 * subclass fills the page by overriding loadDetailData, which LoadDetailData runs on a background
 * task. Inside it the subclass calls LoadStartElements and the addContainer family, which only pad
 * blocks and append them to the containers list. When the task ends, the main thread moves those
 * blocks into stackView, or shows a no-data animation if loading threw or produced nothing, and
 * then raises OnContentLoaded. LoadStartElements and getUrlParameter rely on the connection and
 * loader data that LoadDetailData stores first.
 */
using System.Text;
using System.Text.RegularExpressions;
using CommunityToolkit.Maui.Core;
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using static QuaroRix.Data.Tools;
using ImageSourceValueConverter = QuaroRix.Converters.ImageSourceValueConverter;

namespace QuaroRix.Views;

public abstract partial class MasterDetailView : ViewContainer
{
    /// <summary>
    /// Root of the page; slMain fills it completely, so other views can be layered above the main
    /// content inside this layout.
    /// </summary>
    protected AbsoluteLayout alRootLayout;
    protected StackLayout slMain;
    protected VerticalStackLayout slTopBar;
    protected IconImage imgBack;
    protected Grid gHeader;
    protected TextLabel header;
    protected FontAwesomeIconTextLabel imgTopRightAction;
    protected ScrollView scrollView;
    protected StackLayout stackView;
    /// <summary>
    /// The blocks loadDetailData adds through addContainer; LoadDetailData puts them into
    /// stackView once loading is done.
    /// </summary>
    protected List<View> containers = new List<View>();
    /// <summary>
    /// Counts every block added through addContainer, separator lines included, so a block added
    /// with a separator raises it by two; LoadDetailData resets it to zero on a reload.
    /// </summary>
    protected int containerCount;
    /// <summary>
    /// Set by LoadDetailData before loading starts; getUrlParameter and the caption fallback read
    /// it, and it may be null.
    /// </summary>
    protected DetailLoadingData _loaderData;
    public DetailLoadingData LoaderData { get { return _loaderData; } }
    /// <summary>
    /// Appended to the tracking title; a null value adds nothing, because string concatenation
    /// treats null as empty.
    /// </summary>
    protected string additionalTitle;
    /// <summary>
    /// Stays null until LoadStartElements receives a non-empty title, so getTrackingTitle returns
    /// null before then.
    /// </summary>
    private string _trackingTitle;
    /// <summary>
    /// Cleared on a page reload or refresh together with the action item lists.
    /// </summary>
    private VerticalStackLayout slContacts;
    /// <summary>
    /// Produces the resized URL for the single header image in AddHeaderBild; the carousel path
    /// uses its own converter with preferred sizes.
    /// </summary>
    protected ImageSourceValueConverter headerImageConverter = new ImageSourceValueConverter();

    /// <summary>
    /// Builds the page: the top bar (back button, title, right action) unless useNavigationBar is
    /// false, and below it slMain, which holds the scroll view with the containers unless
    /// useLayoutScroll is false. hasOnlyTitle hides the back button.
    /// </summary>
    protected MasterDetailView(bool headerview = false, string useToolbar = null, bool useNavigationBar = true, bool hasOnlyTitle = false,
        bool useLayoutScroll = true, bool isFilterFixed = false, bool buildActionBar = false, bool allowNotification = true)
    {
        // The top bar height comes from the layout settings and sets the height of the header
        // grid.
        double topHeigth = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar);
        IsClippedToBounds = true;

        alRootLayout = new AbsoluteLayout();
        slMain = new StackLayout() { Spacing = 0, VerticalOptions = LayoutOptions.FillAndExpand };
        slTopBar = new VerticalStackLayout() { Spacing = 0, IsVisible = useNavigationBar };

        // Three columns of 20, 60 and 20 percent of the current container width; with a width of
        // 400 they are 80, 240 and 80, so the title always stays centred between back button and
        // right action.
        Grid gTopHeader = new Grid()
        {
            HeightRequest = topHeigth,
            ColumnDefinitions = {
                new ColumnDefinition{ Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.2 },
                new ColumnDefinition{ Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.6 },
                new ColumnDefinition{ Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.2 }
            },
            RowDefinitions = { new RowDefinition{ Height = GridLength.Star } },
        };
        gTopHeader.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));

        // The back button sits in the left column and is hidden when hasOnlyTitle is true; its
        // padding uses the left and right content spacing so the tap area is wider than the icon.
        imgBack = new IconImage(FontAwesome.FAChevronLeft, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBackButton, IconImage.TapImageType.BackButton)
        {
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start,
            IsVisible = !hasOnlyTitle,
        };
        imgBack.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);
        TapGestureRecognizer tapGestureBack = new TapGestureRecognizer();
        // A tap calls OnGoBack with a null argument.
        tapGestureBack.Tapped += (s, e) => OnGoBack(null);
        imgBack.GestureRecognizers.Add(tapGestureBack);
        // Screen readers hear the back text and the button text joined, as one description.
        SemanticProperties.SetDescription(imgBack, AppResourceTexts.lblZurueck + AppResourceTexts.lblSchaltfläche);
        gTopHeader.Add(imgBack, 0, 0);

        gHeader = new Grid()
        {
            ColumnDefinitions = { new ColumnDefinition{ Width = GridLength.Star } },
            RowDefinitions = { new RowDefinition{ Height = GridLength.Star } },
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center
        };
        // The title shows on one line and is cut at the end when too long, so a long name never
        // pushes the top bar higher.
        header = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader);
        header.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorHeadingsDark)));
        SemanticProperties.SetHeadingLevel(header, SemanticHeadingLevel.Level1);
        header.MaxLines = 1;
        header.LineBreakMode = LineBreakMode.TailTruncation;
        header.HorizontalTextAlignment = TextAlignment.Center;
        header.VerticalTextAlignment = TextAlignment.Center;
        // useToolbar is the initial title text; when it is null or empty, the ContentLoaded
        // handler below fills in the page title after loading.
        header.Text = useToolbar;
        gHeader.Add(header);
        gTopHeader.Add(gHeader, 1, 0);

        // The right action stays hidden until a view gives it an icon and a tap.
        imgTopRightAction = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularTopBar, null);
        imgTopRightAction.Padding = new Thickness(0, 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);
        imgTopRightAction.HorizontalOptions = LayoutOptions.End;
        imgTopRightAction.VerticalOptions = LayoutOptions.Center;
        imgTopRightAction.IsVisible = false;
        gTopHeader.Add(imgTopRightAction, 2, 0);

        slTopBar.Children.Add(gTopHeader);
        slMain.Children.Add(slTopBar);

        // stackView is the list that receives the containers; scrollView wraps it, and
        // LoadDetailData swaps scrollView.Content to null and back during a reload.
        stackView = new StackLayout() { Spacing = 0 };
        scrollView = new ScrollView() { VerticalOptions = LayoutOptions.FillAndExpand, Content = stackView };
        // Without useLayoutScroll, the scroll view is built but not placed into the page by this
        // constructor.
        if (useLayoutScroll)
        {
            AddScrollView();
        }

        // Proportional bounds (0, 0, 1, 1) with all flags make slMain take the full width and
        // height of alRootLayout.
        AbsoluteLayout.SetLayoutBounds(slMain, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(slMain, AbsoluteLayoutFlags.All);
        alRootLayout.Children.Add(slMain);
        Content = alRootLayout;
        // The page background follows the theme colour through a binding, so it changes with the
        // theme.
        Content.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
        // A page without its own title shows the one it was loaded with.
        ContentLoaded += (s, e) => { if (string.IsNullOrEmpty(header.Text)) header.Text = getPageTitle(); };
    }

    /// <summary>
    /// Each detail screen loads its item here and adds its blocks with addContainer; it runs on
    /// the loading task of LoadDetailData.
    /// </summary>
    protected abstract void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data);

    /// <summary>
    /// Returns null until a title is known; otherwise the title plus additionalTitle, for example
    /// "Town hall" with additionalTitle " - map" gives "Town hall - map".
    /// </summary>
    public override string getTrackingTitle() { return _trackingTitle == null ? null : _trackingTitle + additionalTitle; }

    /// <summary>
    /// Keeps the visible top bar title and the base page title the same.
    /// </summary>
    public override void SetPageTitle(string title)
    {
        header.Text = title;
        base.SetPageTitle(title);
    }

    /// <summary>
    /// The tracking parameters of this page, each starting with "&amp;"; empty without loader data.
    /// </summary>
    public virtual string getUrlParameter()
    {
        // Without loader data, no parameters are added at all.
        if (_loaderData == null)
            return "";
        // Only positive ids and a non-empty category are written; for DetailOnr 12,
        // GelbeSeiteTypId 0 and KatId "5" the result is "&onr=12&cid=5".
        StringBuilder addUrlParameter = new StringBuilder();
        if (_loaderData.DetailOnr > 0)
            addUrlParameter.AppendFormat("&onr={0}", _loaderData.DetailOnr);
        if (_loaderData.GelbeSeiteTypId > 0)
            addUrlParameter.AppendFormat("&tid={0}", _loaderData.GelbeSeiteTypId);
        if (!String.IsNullOrEmpty(_loaderData.KatId))
            addUrlParameter.AppendFormat("&cid={0}", _loaderData.KatId);
        return addUrlParameter.ToString();
    }

    /// <summary>
    /// Loads the header image and title text into the detail page
    /// </summary>
    /// <param name="headerImage">The header image as Url encoded</param>
    /// <param name="headerTitle">Title text</param>
    /// <param name="headerSubTitle">SubTitel text</param>
    public void LoadStartElements(string headerImage, string headerTitle, string headerSubTitle = null, bool headerSubTitleLineWrap = false, bool ShowHeader = true, bool addTitle = false, List<fotogalerieItem> fotos = null, bool centered = false, string logo = null, View subTitleView = null)
    {
        // An empty title leaves both the tracking title and the page title unchanged; addTitle
        // also makes the header title the page title, which the ContentLoaded handler can show in
        // the top bar.
        if (!string.IsNullOrEmpty(headerTitle))
        {
            _trackingTitle = headerTitle;
            if (addTitle)
            {
                _pageTitle = headerTitle;
            }
        }

        // The header image or slider is added first, so it always stands above the title block in
        // the containers list.
        AddHeaderBild(headerImage, headerTitle, fotos, logo);

        StackLayout headGroup = new StackLayout
        {
            Spacing = 3 * LayoutDimensions.Instance.reduzeFaktor,
            VerticalOptions = LayoutOptions.Center
        };
        headGroup.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding("ColorWhite"));
        // The title group gets its own top padding, which addContainer replaces because it sets
        // the container padding again.
        headGroup.Padding = new Thickness(0, (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), 0, 0);

        if (!string.IsNullOrEmpty(headerTitle) && ShowHeader)
        {
            TextLabel addlbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
            addlbl.Text = headerTitle;
            if (centered)
            {
                addlbl.HorizontalTextAlignment = TextAlignment.Center;
            }
            addlbl.SemanticHeader = SemanticHeadingLevel.Level2;
            SemanticProperties.SetDescription(addlbl, headerTitle);
            headGroup.Children.Add(addlbl);
        }
        // The group is empty when there is no title or ShowHeader is false; then no title block is
        // added.
        if (headGroup.Children.Count > 0)
        { 
            // The title block gets top spacing, and bottom spacing only when no subtitle or
            // subtitle view follows, so title and subtitle sit close together.
            addContainer(ContainerType.Content, headGroup, true, string.IsNullOrEmpty(headerSubTitle) && subTitleView == null);
        }

        // A subtitle text takes precedence over subTitleView; both use no top spacing, so they
        // join the title block above.
        if (!string.IsNullOrEmpty(headerSubTitle))
        {
            StackLayout subGroup = new StackLayout
            {
                Spacing = 3 * LayoutDimensions.Instance.reduzeFaktor,
                VerticalOptions = LayoutOptions.Center
            };
            TextLabel sublbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderSubTitle);
            sublbl.Text = headerSubTitle;
            sublbl.LineBreakMode = LineBreakMode.WordWrap;
            if (centered)
            {
                sublbl.HorizontalTextAlignment = TextAlignment.Center;
            }
            subGroup.Children.Add(sublbl);
            addContainer(ContainerType.Content, subGroup, false, true);
        }
        else if (subTitleView != null)
        {
            // subTitleView is wrapped by the View overload of addContainer and padded like normal
            // content.
            this.addContainer(ContainerType.Content, subTitleView, false, true);
        }
    }

    /// <summary>
    /// Add Header Image or Slider
    /// </summary>
    /// <param name="headerImage"></param>
    /// <param name="headerTitle"></param>
    /// <param name="fotos"></param>
    private void AddHeaderBild(string headerImage, string headerTitle, List<fotogalerieItem> fotos = null, string logo = null)
    {

        // With both a logo and a header image and no photos, the list becomes [headerImage, logo],
        // which reaches the slider below; the logo is marked IgnoreCenter so it is resized without
        // centering.
        if (!string.IsNullOrEmpty(logo) && !string.IsNullOrEmpty(headerImage))
        {
            if (fotos == null)
            {
                fotos = new List<fotogalerieItem>();
            }
            if (!fotos.Any())
            {
                fotos.Add(new fotogalerieItem() { Foto = headerImage });
                fotos.Add(new fotogalerieItem() { Foto = logo, IgnoreCenter = true });
            }
        }


        // A slider needs at least two photos; a list with one photo falls to the single image
        // branch, which uses only headerImage or logo, and adds nothing if both are empty.
        if (fotos != null && fotos.Any() && fotos.Count > 1)
        {
            // Slides take the container width minus left and right spacing, and a height of 0.583
            // of that; a width of 343 gives (int)(343 * 0.583) = 199.
            ImageSourceValueConverter isvc = new ImageSourceValueConverter() { UseCentering = false , PreferedWidth = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight))};
            isvc.PreferedHeight = (int) (isvc.PreferedWidth * 0.583);

            CarouselView carousel = new CarouselView
            {
                PeekAreaInsets = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) * 0.8,
                Position = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal),
                HeightRequest = isvc.PreferedHeight
            };
            carousel.ItemsLayout.ItemSpacing = 0;

            carousel.ItemsLayout.SnapPointsAlignment = SnapPointsAlignment.Center;
            carousel.ItemsLayout.SnapPointsType = SnapPointsType.Mandatory;
            // On iOS the carousel is taken out of the accessibility tree.
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                AutomationProperties.SetIsInAccessibleTree(carousel, false);
            }
            carousel.ItemTemplate = getFotoHeaderSliderTemplate(isvc, fotos, headerTitle);

            IndicatorView indicatorView = new IndicatorView
            {
                HorizontalOptions = LayoutOptions.Center,
            };

            indicatorView.SetBinding(IndicatorView.SelectedIndicatorColorProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
            indicatorView.SetBinding(IndicatorView.IndicatorColorProperty, ThemeColor.Instance.GetBinding("ColorGrays400"));

            carousel.IndicatorView = indicatorView;

            // OneTime binding: the slider reads the list once, so later changes to fotos do not
            // show.
            carousel.SetBinding(CarouselView.ItemsSourceProperty, new Binding() { Source = fotos, Mode = BindingMode.OneTime });

            // Row 0 has the fixed slider height, row 1 sizes to the indicator dots below it.
            Grid headerGrid = new Grid()
            {
                ColumnSpacing = 0
            };
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
            headerGrid.RowDefinitions.Add(new RowDefinition() { Height = isvc.PreferedHeight });
            headerGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            headerGrid.RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4);
            headerGrid.Padding = new Thickness(0, 0, 0, 0);

            headerGrid.Add(carousel, 0, 0);
            headerGrid.Add(indicatorView, 0, 1);

            // Full width with no top spacing; the peek insets let neighbour slides show at the
            // edges.
            addContainer(ContainerType.FullWidth, headerGrid, false);
        }
        else if (!string.IsNullOrEmpty(headerImage) || !string.IsNullOrEmpty(logo)) 

        {
            // Header image or, when there is none, the logo; it gets the same size rule as the
            // slides, width minus content spacing and 0.583 of it as height.
            CachedImageFF imgStart = new CachedImageFF();
            string detailImg = !string.IsNullOrEmpty(headerImage) ? headerImage : logo;
            imgStart.WidthRequest = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight));
            imgStart.HeightRequest = (int) (imgStart.WidthRequest * 0.583);
            // The URL is requested at the exact display size and without centering.
            imgStart.UrlSource = headerImageConverter.getResizedImageUrl(detailImg, (int)imgStart.WidthRequest, (int)imgStart.HeightRequest, useCentering: false); 
            imgStart.Aspect = Aspect.AspectFill;
                      
            string AltText = null;
            string ImageAltText = null;
            // Without a title both alt texts stay null; otherwise the text is the "image for"
            // prefix, left out on iOS, followed by the title.
            if (!string.IsNullOrEmpty(headerTitle))
            {
                ImageAltText = (DeviceInfo.Platform != DevicePlatform.iOS ?AppResourceTexts.sprbildfor + " " : "") + " " + headerTitle + ". " +
                                          AppResourceTexts.sprclicktoopen;
                AltText = (DeviceInfo.Platform != DevicePlatform.iOS ? AppResourceTexts.sprbildfor + " " : "")  + " " + headerTitle;
            }

            StackLayout sl = new StackLayout();

            MainThread.BeginInvokeOnMainThread(() =>
            {//the blurrecached image makes focus problems for ios voic over so we embedd it in another view MainThread.BeginInvokeOnMainThread
                sl.Children.Add(new BlurredCachedImage(imgStart, 14 * LayoutDimensions.Instance.reduzeFaktor, true, connection));
            });
            
            // The wrapper is added at once while the image itself is added later on the main
            // thread, so the block keeps its place in the order.
            this.addContainer(ContainerType.Content, sl, false);

            // Tapping the wrapper opens the full-screen photo view with the chosen image and its
            // alt text.
            TapGestureRecognizer gestureRecognizer = new TapGestureRecognizer();
            gestureRecognizer.Tapped += (sender, e) =>
            {
                if (imgStart != null)
                {
                    OnSwitchContent(sender, new LoadContentEventArgs()
                    {
                        Target = LoadContentEventArgs.SwitchTarget.FullscreenFotoView,
                        SourceItemData = new fotogalerieItem()
                        {
                            Foto = detailImg,
                            AltBez = !string.IsNullOrEmpty(AltText) ? AltText : ImageAltText
                        }
                    });
                }
            };
            sl.GestureRecognizers.Add(gestureRecognizer);
        }

    }

    /// <summary>
    /// Builds each slide from a fresh image sized by the converter; the image URL is set only when
    /// the slide's binding context is a fotogalerieItem.
    /// </summary>
    protected DataTemplate getFotoHeaderSliderTemplate(ImageSourceValueConverter isvc, List<fotogalerieItem> fotos, string headerTitle)
    {
        return new DataTemplate(() =>
        {
            // isDetailImgCover chooses between filling the area (cropping) and fitting the whole
            // image inside it.
            CachedImageFF image = new CachedImageFF()
            {
                HeightRequest = isvc.PreferedHeight, WidthRequest = isvc.PreferedWidth,
                IsOpaque = false,
                Aspect = LayoutDimensions.Instance.isDetailImgCover ? Aspect.AspectFill : Aspect.AspectFit
            };
            // Each slide shows its photo resized by the converter; items marked IgnoreCenter (the
            // logo added by AddHeaderBild) are resized without centering.
            image.BindingContextChanged += (s, e) =>
            {
                if (image.BindingContext is fotogalerieItem foto)
                {
                    image.UrlSource = isvc.getResizedImageUrl(foto.Foto, isvc.PreferedWidth, isvc.PreferedHeight, useCentering: !foto.IgnoreCenter);
                }
            };
            //erstellt einen seperaten StackLayout f√ºr jeden Slider-Eintrag
            return new StackLayout { Children = { new BlurredCachedImage(image, 0, false, connection) } };
        });
    }

    /// <summary>
    /// Whether MainPage offers sharing for this page; detail views that can be shared override it.
    /// </summary>
    public virtual bool CanShare() { return false; }

    /// <summary>
    /// Handles taps on the tiles and lists a detail view adds; views whose entries open another
    /// page override it.
    /// </summary>
    protected virtual void DoSwitchContent(object sender, EventArgs e) { }

    /// <summary>
    /// The connection the last LoadDetailData was given; the push, share, map and login helpers
    /// of this base use it.
    /// </summary>
    private Gem2GoHttpConnection connection;

    /// <summary>
    /// Called every time to load the all details
    /// </summary>
    public void LoadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data, bool isRefresh = false)
    {

        // Stored before the task starts, so helpers called from loadDetailData, such as
        // AddHeaderBild, use this connection.
        this.connection = connection;
        Logger.Log("LoadDtailData(" + this.GetType().ToString() + ")");
        this._loaderData = data;
        // Reload or refresh discards the previous blocks, action items and contacts and empties
        // the visible list; otherwise nothing is reset here and new blocks are appended to those
        // already in containers.
        if (_loaderData != null && _loaderData.PageReload | isRefresh)
        {
            acionItems.Clear();
            slContacts = null;
            if (actionItemsData != null)
            {
                actionItemsData.Clear();
            }
            if (containers != null)
            {
                containers.Clear();
            }
            containerCount = 0;
            stackView.Children.Clear();
            scrollView.Content = null;
        }

        // The loading work runs on a task started right away; the UI is only changed later inside
        // BeginInvokeOnMainThread.
        new Task(async () =>
        {
            Logger.Log("LoadDtailData-Thread-Start (" + this.GetType().ToString() + ")");
            bool loaded = false;
            try
            {
                // Source number: DetailOnrGnr if positive, else the source item's number, else
                // int.MinValue, which fails the positive check so no source list is fetched.
                int onrGnr = data.DetailOnrGnr > 0 ? data.DetailOnrGnr : data.SourceItem != null ? data.SourceItem.onrGnrAsInt : int.MinValue;
                // The data source list is fetched only for another source than the connection's
                // own and only when Tools has no entry for it yet, so repeated loads of the same
                // source fetch it once.
                if (onrGnr > 0 && onrGnr != connection.Gnr && !Tools.DatenquelleContainsKey(onrGnr))
                {
                    await GetDatenquelleList(connection, onrGnr);
                }

                // The subclass fills containers here; an exception skips loaded = true and is only
                // logged below, so the page then shows the no-data animation.
                loadDetailData(connection, data);

                loaded = true;
                Logger.Log("LoadDtailData-OnContentLoaded (" + this.GetType().ToString() + ")");
                // A page that produced no containers counts as failed, except for the listed views
                // and any type whose name starts with "Talberex", which can legitimately be empty.
                if (containers != null && containers.Count <= 0 && this.GetType() != typeof(settingsDetailView) && this.GetType() != typeof(PdfDetailView) && this.GetType() != typeof(faqDetailView) && this.GetType() != typeof(muellkalenderIntroDetailView) && this.GetType() != typeof(htmlDetailView) && this.GetType() != typeof(IntroStartView) && this.GetType() != typeof(copilotChatDetailView) && !GetType().Name.StartsWith("Talberex"))
                {
                    loaded = false;
                }
                
                // The caption from the loader data becomes the page title only if no title was set
                // before, for example by LoadStartElements with addTitle.
                if (_loaderData != null && !string.IsNullOrEmpty(_loaderData.Capiton) && _pageTitle == null)
                {
                    _pageTitle = _loaderData.Capiton;
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex.ToString());
            }

            // All view changes run on the main thread because the task above runs off it.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    // Reset to Fill because AddNoDataLottie centres the list vertically and that
                    // setting would otherwise stay after a successful reload.
                    stackView.VerticalOptions = LayoutOptions.Fill;
                    // On failure any partly added blocks are dropped, so the page shows only the
                    // animation instead of half a page.
                    if (!loaded)
                    {
                        if (this.containers != null)
                        {
                            this.containers.Clear();
                        }
                        AddNoDataLottie();
                    }

                    // Blocks are added in the order addContainer received them.
                    foreach (var container in containers)
                    {
                        this.stackView.Children.Add(container as View);
                    }

                    // Puts the list back into the scroll view, which a reload set to null.
                    scrollView.Content = stackView;
                    OnContentLoaded(new ContentLoadedEventArgs()
                    {
                        loadSuccess = loaded,
                        connection = connection,
                        data = data
                    });
                    scrollView.ForceLayout();
                }
                catch (Exception)
                {

                    // Listeners get OnContentLoaded even when building the view throws, with the
                    // loaded flag from the task.
                    OnContentLoaded(new ContentLoadedEventArgs()
                    {
                        loadSuccess = loaded,
                        connection = connection,
                        data = data
                    });
                }
            }
            );
            Logger.Log("LoadDtailData-Thread-End (" + this.GetType().ToString() + ")");
        }).Start();
        //we use a thread to cut of the connection to the UI because we need to load the html off template
    }

    /// <summary>
    /// Shows a looping animation as the no-data state; it is added straight to stackView, not to
    /// containers.
    /// </summary>
    public void AddNoDataLottie()
    {//weil wir auf allen seitem eine wunderbare m√∂glichkeit haben etwas zu sagen ohne jedesmal eine exception zu machen
        try
        {
            Helpers.Lottie element = new Lottie(Lottie.UpsSeite);
            element.RepeatCount = -1;
            element.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);
            // In landscape the height is half the container height, otherwise it equals the width,
            // a square.
            element.HeightRequest = LayoutDimensions.Instance.isLandscape ? LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2: element.WidthRequest;
            element.IsAnimationEnabled = true;
            // Centres the animation vertically; LoadDetailData sets Fill again before the next
            // list is shown.
            this.stackView.VerticalOptions = LayoutOptions.Center;
            this.stackView.Children.Add(element);
        }
        catch (Exception ex)
        {
            // Errors are only logged, so a failing animation leaves the page empty but does not
            // stop the loading flow.
            Logger.Log("AddNoDataLottie: " + ex.ToString());
        }
    }

    /// <summary>
    /// Sets the padding of a block by its type and appends it, and optionally a grey separator
    /// line, to containers; nothing reaches the screen until LoadDetailData copies the list.
    /// </summary>
    protected void addContainer(ContainerType type, Layout container, bool useTopSpacing = true, bool useBotSpacing = true, bool addSeperator = false)
    {
        // Line blocks are ignored and add nothing.
        if (type == ContainerType.Line)
        {
            return;
        }
        // Spacing is zero unless asked for, so neighbouring blocks with useTopSpacing or
        // useBotSpacing false touch each other.
        int spacingTop = 0;
        int spacingBot = 0;
        if (useTopSpacing)
        {
            spacingTop = (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop);
        }
        if (useBotSpacing)
        {
            spacingBot = (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot);
        }
        // ContentToRight keeps left spacing only, Content and FormInput get both sides,
        // ListOnDetail and FullWidth get no side spacing; any other type keeps its current
        // padding.
        if (type == ContainerType.ContentToRight)
        {
            container.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), spacingTop, 0, spacingBot);
        }
        else if (type == ContainerType.Content)
        {
            container.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), spacingTop, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), spacingBot);
        }
        else if (type == ContainerType.ListOnDetail)
        {
            container.Padding = new Thickness(0, spacingTop, 0, spacingBot);
        }
        else if (type == ContainerType.FormInput)
        {
            container.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), spacingTop, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), spacingBot);
        }
        else if (type == ContainerType.FullWidth)
        {
            container.Padding = new Thickness(0, spacingTop, 0, spacingBot);
        }
        containers.Add(container);
        containerCount++;
        // The separator is a separate entry right after the block and is counted in containerCount
        // too.
        if (addSeperator)
        {
            containers.Add((View)LayoutSettings.getLayoutLineColorGrays());
            containerCount++;
        }
    }

    /// <summary>
    /// Wraps any view in a VerticalStackLayout so it can be padded like a layout, then uses the
    /// Layout overload.
    /// </summary>
    protected void addContainer(ContainerType type, View layout, bool useTopSpacing = true, bool useBotSpacing = true, bool addSeperator = false)
    {
        VerticalStackLayout result = new VerticalStackLayout();
        // Only where DeviceExtensions.OnPlatform yields true, a web view without a navigate
        // handler gets link taps enabled and its navigation routed to NavigateTo; the
        // HasNavigateToEvent check keeps a second handler from being attached.
        if (DeviceExtensions.OnPlatform<bool>(true, true, false))
        {//bugfix f√ºrs √∂ffnen von mail links etc
            if (layout is TorreviaWebView webView)
            {
                if (!webView.HasNavigateToEvent)
                {
                    webView.AllowLinkKlick = true;
                    webView.OnNavigateTo += new TorreviaWebView.NavigateTo((s, u) => { return this.NavigateTo(s, u); });
                }
            }
        }
        result.Children.Add(layout);
        addContainer(type, result, useTopSpacing, useBotSpacing, addSeperator);
    }

    /// <summary>
    /// Icon row with title, optional subtitle and arrow; always added without top or bottom spacing
    /// and with a separator line below.
    /// </summary>
    protected void addContainerTorreviaIconDetail(ContainerType type, string faIcon, string header, bool showArrow, string subTitle = null, bool addTappedEvent = true, string headerTextColor = null, LayoutSettings.IconTextLabelLayout faLabalLayout = LayoutSettings.IconTextLabelLayout.None)
    {
        TorreviaIconDetailtem torreviaItem = new TorreviaIconDetailtem(faIcon, header, showArrow, subTitle, addTappedEvent, faLabalLayout, headerTextColor);
        this.addContainer(type, (View)torreviaItem, false, false, true);
    }

    /// <summary>
    /// Adds the opening hours as an expander, or only the open status row when there are no hours;
    /// with neither nothing is added.
    /// </summary>
    protected void addOeffnungsZeiten(itemBase itemData, string defaultHeader, string zeiten)
    {

        string  headlineColor = null;
        string detailStatusInfo = itemData.OpenStatus;
        headlineColor = itemData.OpenColorText;
    
        // The header is the current open status or, when empty, defaultHeader; the status colour
        // goes to the header text.
        if (!string.IsNullOrEmpty(itemData.Oeffnungszeiten))
        {
            string ozPlus = "";
            // Extra times are appended only when they differ from the stored hours; plain text is
            // wrapped, so "Mo 8-12" becomes "<p>Mo 8-12</p>", while text starting with "<" is
            // taken as HTML.
            if (!string.IsNullOrEmpty(zeiten) && zeiten != itemData.Oeffnungszeiten)
            {
                if (zeiten.StartsWith("<"))
                {
                    ozPlus = zeiten;
                }
                else
                {
                    ozPlus = "<p>" + zeiten + "</p>";
                }
            }
            this.addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAClock, string.IsNullOrEmpty(detailStatusInfo) ? defaultHeader : detailStatusInfo, itemData.Oeffnungszeiten + ozPlus, false, headlineColor);
        }
        else if (!string.IsNullOrEmpty(detailStatusInfo))
        {
            //sonst zeigen wir nur unser - heute of f√ºr os/mobile location
            this.addContainerTorreviaIconDetail(ContainerType.Content, FontAwesome.FAClock, detailStatusInfo, false, null, true, headlineColor);
        }


    }

    /// <summary>
    /// Shows HTML in a bordered web view inside an expander; the expander is added as a Content
    /// block with no top or bottom spacing and with a separator.
    /// </summary>
    protected void addContainerExpanderWebView(ContainerType type, string faIcon, string header, string html, bool isExpanded = false, string headerTextColor = null, LayoutSettings.LabelLayout headerLayout = LayoutSettings.LabelLayout.None, LayoutSettings.IconTextLabelLayout faLabalLayout = LayoutSettings.IconTextLabelLayout.None)
    {

        // Links in the HTML are clickable and go through NavigateTo of this view.
        TorreviaWebView rp1 = new TorreviaWebView(false, false, false);
        rp1.RefreshWebView = true;
        rp1.AllowLinkKlick = true;
        rp1.OnNavigateTo += new TorreviaWebView.NavigateTo((s, u) => { return this.NavigateTo(s, u); });
     
        rp1.HtmlBodyContent = html;
        VerticalStackLayout content = new VerticalStackLayout();
        content.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
        SelveRo borderNewsTxt = new SelveRo();
        borderNewsTxt.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
        borderNewsTxt.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding("ColorGrays200"));
        borderNewsTxt.Thickness = 1;
        borderNewsTxt.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
        borderNewsTxt.Content = rp1;
        content.Children.Add(borderNewsTxt);
        // The expander starts open or closed by isExpanded and colours its header with
        // headerTextColor when given.
        TorreviaExpander expander = new TorreviaExpander(faIcon, header, content, isExpanded, false, headerLayout, faLabalLayout, headerTextColor);
        expander.Expanded += (s, e) =>
        {
           
        };
        this.addContainer(ContainerType.Content, (View)expander, false, false, true);
    }

    /// <summary>
    /// Same as the web view expander but with any view as content; useBorderPadding false lets
    /// content reach the border.
    /// </summary>
    protected void addContainerExpander(ContainerType type, string faIcon, string header, View content, bool isExpanded = false, string headerTextColor = null, LayoutSettings.LabelLayout headerLayout = LayoutSettings.LabelLayout.None, LayoutSettings.IconTextLabelLayout faLabalLayout = LayoutSettings.IconTextLabelLayout.None, bool useBorderPadding = true)
    {

        VerticalStackLayout layoutContent = new VerticalStackLayout();
        layoutContent.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
        SelveRo borderNewsTxt = new SelveRo();
        if (useBorderPadding) {
            borderNewsTxt.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
        }
        borderNewsTxt.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding("ColorGrays200"));
        borderNewsTxt.Thickness = 1;
        borderNewsTxt.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
        borderNewsTxt.Content = content;
        layoutContent.Children.Add(borderNewsTxt);
        TorreviaExpander expander = new TorreviaExpander(faIcon, header, layoutContent, isExpanded, false, headerLayout, faLabalLayout, headerTextColor);
        expander.Expanded += (s, e) =>
        {
     
        };
        this.addContainer(ContainerType.Content, (View)expander, false, false, true);
    }

    /// <summary>
    /// Turns an action bar item into an icon row: its label text or an empty title, and an arrow
    /// only when the item has a tap recognizer; a null item adds nothing.
    /// </summary>
    protected void addContainerTorreviaIconDetail(ContainerType type, ActionBarItem aItem)
    {
        if (aItem != null)
        {

            TorreviaIconDetailtem torreviaItem = new TorreviaIconDetailtem(aItem.FontChar, aItem.Lbl != null ? aItem.Lbl.Text : "", aItem.Tgr != null, null, true);
            // Tapping the row runs the same action as the action bar item.
            torreviaItem.Tapped += (s, e) =>
            {
                ExecuteActionItem(aItem,e);
            };

            // Unlike the other icon row overload, this one uses top and bottom spacing as well as
            // a separator.
            addContainer(type, (View)torreviaItem, true, true, true);
        }
    }

    // A detail view with a view model (IContentViewModel) hands its appearance on to it.
    public override async Task OnViewAppeared()
    {
        // The base runs first on appearing, while on disappearing the view model is told first and
        // the base last.
        await base.OnViewAppeared();
        if (BindingContext is Gem2Go.Contracts.ViewModels.Base.IContentViewModel viewModel)
            await viewModel.OnViewAppeared();
    }

    public override async Task OnViewDisappeared()
    {
        if (BindingContext is Gem2Go.Contracts.ViewModels.Base.IContentViewModel viewModel)
            await viewModel.OnViewDisappeared();
        await base.OnViewDisappeared();
    }
}
