/*
 * Runs a multi-step onboarding screen inside a detail view. The step is chosen by the incoming
 * introItem's IntroPage: a welcome page with a teaser video, a municipality picker with delayed
 * text search and GPS search, or a push-topic selection for the chosen municipality.
 * loadDetailData stores the connection, builds mainGrid through one page builder and then attaches
 * it to the AbsoluteLayout on the main thread. The welcome and picker pages move forward by
 * raising OnSwitchContent with a new introItem naming the next step, and the push page ends in
 * LoadStartPage, which saves the favourite and push tags and calls OnGemeindeSwitch. Page heights
 * are finished afterwards: once the bottom button row reports a height, a background loop waits
 * for real layout sizes and then sets the scroll or list height, and OnSizeAllocated redoes this
 * on resize.
 */
using CommunityToolkit.Maui.Views;
using DevExpress.Maui.CollectionView;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Views;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.ProgressBar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace QuaroRix.Views
{
    public class IntroStartView : MasterDetailView
    {
        // win resize..
        double curWidth;
        double curHeight;

        /// <summary>
        /// Created in the constructor and later given mainGrid as its only child. Its measured
        /// Height is what the background height loops poll, and it is attached to slMain only on
        /// the main thread at the end of loadDetailData.
        /// </summary>
        AbsoluteLayout al;
        /// <summary>
        /// Has a single column. Row 0 is a star row for the page content, and each page appends one
        /// Auto row below it for its buttons, so content is always added at row Count - 1 before
        /// that Auto row exists.
        /// </summary>
        Grid mainGrid;

        /// <summary>
        /// The step description passed in by the caller, or a fresh introItem when none of the
        /// exact type was supplied. It decides the page built, the back-image visibility and which
        /// municipality the push page and LoadStartPage use.
        /// </summary>
        public introItem itemData;
        ActivityIndicator loading;
        /// <summary>
        /// Height the municipality list gets once layout has been measured. It stays 0 until the
        /// buttonGrid height callback in GetGemeindePage sets it, and both the text search and GPS
        /// search restore the list to this value after loading.
        /// </summary>
        int collectionViewHeight;
        /// <summary>
        /// Only created by GetGemeindePage, so it stays null on the other pages. StartTimer and
        /// StopTimer check for null before touching it.
        /// </summary>
        IDispatcherTimer timer;

        TorreviaDXCollectionView gemeindeListView;
        /// <summary>
        /// Cached result of looking up Gnr 3070 in Tools.gemeinden. It is resolved lazily on the
        /// first search and reused by later searches.
        /// </summary>
        gemeindeListItem torreviaDorf;

        /// <summary>
        /// Bound once as the list's ItemsSource with BindingMode.OneTime, so searches must change
        /// this instance in place with Clear and AddRange. Assigning a new collection after binding
        /// would not reach the view.
        /// </summary>
        private RangeObservableCollection<gemeindeListItem> Items { get; set; }

        /// <summary>
        /// Only set on the welcome page. PauseMedia, PlayMedia and DestroyMedia do nothing while it
        /// is null.
        /// </summary>
        public TorreviaMediaElement mediaElement;
        /// <summary>
        /// Connection handed in by loadDetailData. For the push page it is replaced with one bound
        /// to the selected municipality's Gnr.
        /// </summary>
        Gem2GoHttpConnection connection;

        /// <summary>
        /// Set only by GetIntroPage. OnSizeAllocated resizes it only when both it and btnSubmitMain
        /// exist, so the other pages never enter that branch.
        /// </summary>
        ScrollView scrollMain;
        TorreviaIconButton btnSubmitMain;
        /// <summary>
        /// Set while a GPS search is sorting and publishing results. GetGPS returns at once while
        /// it is true, so GPS taps cannot overlap.
        /// </summary>
        bool isRunning;

        /// <summary>
        /// Stops the picker timer before normal back handling, so the one-second tick does not keep
        /// firing after leaving the page.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            if (timer != null)
                StopTimer();
            return base.OnBackButtonPressed();
        }  

        // Banner Foto..
        public QuaroRix.Converters.ImageSourceValueConverter imageSrcConverterBasicFoto = new QuaroRix.Converters.ImageSourceValueConverter()
        {
            PreferedWidth = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage),
            PreferedHeight = (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ListImage)
        };
        /// <summary>
        /// Only the AbsoluteLayout is created here. Everything else is built in loadDetailData,
        /// once the source item is known.
        /// </summary>
        public IntroStartView() : base(false, null, true, true)
        {
            al = new AbsoluteLayout();
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            this.connection = connection;

            // itemData starts as a fresh introItem, so it is never null. It is replaced only when
            // SourceItem is exactly of type introItem; a subclass or any other type keeps the
            // default.
            itemData = new introItem();

            if (data.SourceItem != null && data.SourceItem.GetType() == typeof(introItem))
                itemData = (introItem)data.SourceItem;

            // The title falls back to an empty string when no SourceItem was passed. The last
            // argument is true unless this is a push page for a municipality without its own app,
            // which is the same condition that decides whether mainGrid is attached.
            LoadStartElements(null, data.SourceItem != null ? data.SourceItem.Title : "", null, false, false, itemData.IntroPage != introItem.eIntroPage.Push || itemData.GemeindeItem == null || itemData.GemeindeItem.HasApp);

            if (itemData.IntroPage == introItem.eIntroPage.Gemeinde)
            {
                // The picker needs the shared municipality list, so it is loaded from local data
                // only when it is missing or empty. Later visits reuse the already filled
                // Tools.gemeinden.
                if (Tools.gemeinden == null || !Tools.gemeinden.Any())
                {
                    GemeindeData gemeindeStore = new GemeindeData(App.IndependentGnr);
                    Tools.gemeinden = gemeindeStore.GetGemeindeList(false, true);
                }
            }
            else if (itemData.IntroPage == introItem.eIntroPage.Push)
            {
                 // The push page works with the chosen municipality, not the incoming connection,
                 // so a new connection is built for its Gnr and the current language. This needs
                 // itemData.GemeindeItem to be set.
                 this.connection = new Gem2GoHttpConnection(itemData.GemeindeItem.Gnr, (int)App.CurrentLanguage, null, false);
            }

            mainGrid = new Grid()
            {
                RowDefinitions =
                {
                    new RowDefinition
                    {
                        Height = GridLength.Star
                    },
                }
            };

            // The initial column width is the container width minus the grid's horizontal padding.
            // OnSizeAllocated overwrites it with the real allocated width.
            mainGrid.ColumnDefinitions
            .Add(new ColumnDefinition
            {
                Width = LayoutDimensions.Instance.appContainerWidth - mainGrid.Padding.HorizontalThickness
            });

            // Proportional bounds (0,0,1,1) together with AbsoluteLayoutFlags.All make the grid
            // fill the whole AbsoluteLayout, whatever its size.
            AbsoluteLayout.SetLayoutBounds(mainGrid, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);

            // Any IntroPage not listed here, such as Overlay, builds no content, and mainGrid
            // stays an empty grid.
            switch (itemData.IntroPage)
            {
                case introItem.eIntroPage.Default:
                    GetIntroPage();
                    break;
                case introItem.eIntroPage.Gemeinde:
                case introItem.eIntroPage.NewGemeinde:
                    GetGemeindePage();
                    break;
                case introItem.eIntroPage.Push:
                    GetPushView();
                    break;
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                // There is no back target on the welcome page, and none on the municipality page
                // in Gem2GoSOLNOREN builds, so the back image is hidden there.
                if (itemData.IntroPage == introItem.eIntroPage.Default || (App.ApplicationRunAs == App.AppRunAs.Gem2GoSOLNOREN && itemData.IntroPage == introItem.eIntroPage.Gemeinde))
                    imgBack.IsVisible = false;

                // The content is attached unless this is a push page for a municipality without
                // its own app. In that case GetPushView has already queued LoadStartPage, so the
                // push page is never shown and the user moves straight on.
                if (itemData.IntroPage != introItem.eIntroPage.Push || itemData.GemeindeItem == null || itemData.GemeindeItem.HasApp)
                {
                    al.Children.Add(mainGrid);
                    slMain.Children.Add(al);
                }
            });
        }

        /// <summary>
        /// Recomputes heights on the first real size and on each window resize. Example: height 800
        /// with a top bar of 56 gives al.HeightRequest 744, and a measured 60-unit welcome button
        /// then leaves 684 for the scroll view.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (curWidth != width || curHeight != height)
            {
                // Zero or negative sizes come before layout, so they are skipped and the stored
                // size is left unchanged.
                if (width > 0 && height > 0)
                {
                    try
                    {
                        curWidth = width;
                        curHeight = height;

                        al.HeightRequest = (int)(height - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar));

                        // Assumes the single column created in loadDetailData. The try/catch logs
                        // any failure here instead of letting it escape the layout pass.
                        mainGrid.ColumnDefinitions[0].Width = width - mainGrid.Padding.HorizontalThickness;

                        AbsoluteLayout.SetLayoutBounds(mainGrid, new Rect(0, 0, 1, 1));
                        AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);

                        // Only the welcome page fills scrollMain and btnSubmitMain. The button
                        // must already be measured, because a Height of 0 or -1 would give a wrong
                        // scroll height.
                        if (scrollMain != null && btnSubmitMain != null && btnSubmitMain.Height > 0)
                        {
                            var scrollHeight = al.HeightRequest - btnSubmitMain.Height;

                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                scrollMain.HeightRequest = scrollHeight;

                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Introstartview OnSizeAllocated: " + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Builds the welcome step from top to bottom: logo, greeting with the app title in the
        /// primary colour, info text, teaser video, a tappable access note, and a Weiter button in
        /// its own Auto row. Only the scroll view above the button is height-managed.
        /// </summary>
        public void GetIntroPage()
        {
            VerticalStackLayout verticalStackLayout = new VerticalStackLayout()
            {
                Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0),
            };

            // Icons..
            FontAwesomeIconTextLabel fa1 = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IntroMuell);

            VerticalStackLayout vslog = new VerticalStackLayout()
            {
                Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0, 0)
            };

            // The theme logo is one shared view instance, and a view can have only one parent. It
            // is removed from any earlier layout before being added here again.
            if (ThemeColor.Instance.Logo.Parent != null && ThemeColor.Instance.Logo.Parent is Layout)
                (ThemeColor.Instance.Logo.Parent as Layout).Children.Remove(ThemeColor.Instance.Logo);

            // fa1 is used only for its font size. The logo is made a square of that size, so it
            // matches the icon label styling.
            ThemeColor.Instance.Logo.WidthRequest = ThemeColor.Instance.Logo.HeightRequest = fa1.FontSize;

            vslog.Children.Add(ThemeColor.Instance.Logo);
            verticalStackLayout.Children.Add(vslog);

            // Text "Willkommen in .."
            TextLabel lblIntro = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIntroMainText);
            TorreviaSpan rsIntro = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.LabelIntroMainText);
            rsIntro.Text = $"{AppResourceTexts.txtWillkommenBei} ";
            // The greeting is two spans, so only the app title follows the theme's primary colour
            // through the binding. The welcome text keeps the span style's colour.
            TorreviaSpan rsAppTitle = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.LabelIntroMainText);
            rsAppTitle.Text = AppResourceTexts.appTitle;
            rsAppTitle.SetBinding(Span.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary)));

            FormattedString formattedString = new FormattedString();
            formattedString.Spans.Add(rsIntro);
            formattedString.Spans.Add(rsAppTitle);

            lblIntro.FormattedText = formattedString;

            // Marks the greeting as the top-level heading for screen readers.
            SemanticProperties.SetHeadingLevel(lblIntro, SemanticHeadingLevel.Level1);

            verticalStackLayout.Children.Add(lblIntro);

            // Info Text
            TextLabel lblIntroInfo = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIntroSubText);
            lblIntroInfo.Text = AppResourceTexts.txtWelcomeIntro;
            verticalStackLayout.Children.Add(lblIntroInfo);

            // Video..
            mediaElement = new TorreviaMediaElement();
            mediaElement.Margin = 0;
            mediaElement.Source = @"https://cdn.example/cdnstatic/intro_teaser_1080p_h264.mp4";
            mediaElement.ShouldAutoPlay = true;
            mediaElement.ShouldShowPlaybackControls = true;
            mediaElement.Aspect = Aspect.AspectFit;
            mediaElement.MetadataArtworkUrl = @"https://images.example/system/web/getimage.ashx?fileid=1&mode=o";
            mediaElement.MetadataTitle = "Intro";
            mediaElement.MetadataArtist = AppResourceTexts.appTitle;
            // With a manual disconnect policy the platform player is not released when the view
            // leaves the tree. DestroyMedia must call DisconnectHandler to free it.
            HandlerProperties.SetDisconnectPolicy(mediaElement, HandlerDisconnectPolicy.Manual);

            // workaround Android, http would not work without..
            if (Gem2GoHttpConnection.IsHuaweiMobileServicesAvailable || (DeviceInfo.Platform == DevicePlatform.Android && App.SDKVersion() <= 30))
            {
                // In this branch the video is added without the rounded container. Example: an
                // available width of 360 minus 2×16 padding gives 328 wide and 184.5 high.
                mediaElement.VerticalOptions = LayoutOptions.FillAndExpand;
                mediaElement.HorizontalOptions = LayoutOptions.FillAndExpand;
                mediaElement.WidthRequest = LayoutDimensions.Instance.appContainerWidthFromOrientation - verticalStackLayout.Padding.HorizontalThickness;
                mediaElement.HeightRequest = mediaElement.WidthRequest * 0.5625; // 16:9
                verticalStackLayout.Children.Add(mediaElement);
            }
            else
            {
                // The other platforms get the video inside a rounded container. Its radius of 14
                // is scaled by reduzeFaktor, and the container takes the size the video itself
                // gets in the other branch.
                SelveRo mediaCorner = new SelveRo();
                mediaCorner.Margin = 0;
                mediaCorner.Padding = 0;
                mediaCorner.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;

                mediaCorner.VerticalOptions = LayoutOptions.FillAndExpand;
                mediaCorner.HorizontalOptions = LayoutOptions.FillAndExpand;
                mediaCorner.WidthRequest = LayoutDimensions.Instance.appContainerWidthFromOrientation - verticalStackLayout.Padding.HorizontalThickness;
                mediaCorner.HeightRequest = mediaCorner.WidthRequest * 0.5625; // 16:9

                mediaCorner.Content = mediaElement;
                verticalStackLayout.Children.Add(mediaCorner);
            }

            // LongText.
            TextLabel lblLongDescr = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            lblLongDescr.LineBreakMode = LineBreakMode.WordWrap;
            lblLongDescr.HorizontalTextAlignment = TextAlignment.Center;
            lblLongDescr.VerticalTextAlignment = TextAlignment.Center;
            lblLongDescr.Text = AppResourceTexts.txtVideoTextLang;
            // The long explanation starts hidden. The tap handler below shows or hides it, and its
            // screen-reader description is set to its own text.
            lblLongDescr.IsVisible = false;
            SemanticProperties.SetDescription(lblLongDescr, lblLongDescr.Text);

            TextLabel lblAccessLevel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            lblAccessLevel.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorAction)));
            lblAccessLevel.HorizontalTextAlignment = TextAlignment.Center;
            lblAccessLevel.VerticalTextAlignment = TextAlignment.Center;
            lblAccessLevel.CustomFont = TextLabel.FontStyle.PoppinsBold;
            lblAccessLevel.Text = AppResourceTexts.txtVideoText;
            // The screen reader hears the note plus the button suffix, because tapping it acts as
            // a toggle.
            SemanticProperties.SetDescription(lblAccessLevel, $"{lblAccessLevel.Text}{AppResourceTexts.lblSchaltfläche}");

            // stacklayout innenabstand..
            StackLayout slAndereBerechtigungen = new StackLayout()
            {
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                                        0,
                                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                                        0),
            };
            slAndereBerechtigungen.Children.Add(lblAccessLevel);
            slAndereBerechtigungen.Children.Add(lblLongDescr);

            // One recognizer is shared by both labels, so tapping either the short note or the
            // long text flips the long text's visibility.
            var lbltap = new TapGestureRecognizer();
            lbltap.Tapped += (object s, TappedEventArgs e) =>
            {
                if (!lblLongDescr.IsVisible)
                    lblLongDescr.IsVisible = true;
                else
                    lblLongDescr.IsVisible = false;
            };

            lblLongDescr.GestureRecognizers.Add(lbltap);
            lblAccessLevel.GestureRecognizers.Add(lbltap);

            verticalStackLayout.Children.Add(slAndereBerechtigungen);

            btnSubmitMain = new TorreviaIconButton(AppResourceTexts.lblWeiter);

            // This is only a first estimate of the scroll height. The button's height callback
            // replaces it once the real sizes are known.
            scrollMain = new ScrollView()
            {
                // Subtract height of Button itself (will be set after button height has been measured)
                // Subtract height from top bar = 56dp
                // Subtract ios safe area of 80dp
                HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrent - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) - Tools.safeArea.Bottom
            };

            // Callback
            btnSubmitMain.PropertyChanged += (s, e) =>
            {
                // Each Height change starts a background task that polls every 25 ms until the
                // button has a positive height and al is taller than 10, so tiny early heights
                // count as unmeasured. It then sets the scroll height to al.Height minus the
                // button height on the main thread; 744 - 72 gives 672.
                if (e.PropertyName == VisualElement.HeightProperty.PropertyName)
                {
                    Task.Factory.StartNew(async () =>
                    {
                        while (btnSubmitMain.Height <= 0 || al.Height <= 10)
                            await Task.Delay(25);

                        double height = al.Height - btnSubmitMain.Height;

                        // Set Height to refresh
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            scrollMain.HeightRequest = height;
                        });
                    });
                }
            };

            scrollMain.Content = verticalStackLayout;
            // Called while mainGrid has only its star row, so Count - 1 is row 0. The button goes
            // into the Auto row added afterwards.
            mainGrid.Add(scrollMain, 0, mainGrid.RowDefinitions.Count - 1);

            btnSubmitMain.VerticalOptions = LayoutOptions.End;
            btnSubmitMain.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                                                  LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
            // Leaving the welcome page pauses the video first. It then asks the host to show a
            // generic view for a municipality-picker introItem, passing the current KachelPosition
            // from _loaderData.
            btnSubmitMain.Tapped += (object s, TappedEventArgs e) =>
            {
                introItem item = new introItem();
                item.IntroPage = introItem.eIntroPage.Gemeinde;
                PauseMedia();
                OnSwitchContent(this, new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist,
                    KachelPosition = _loaderData.KachelPosition,
                    SourceItemData = item
                });
            };

            // The Auto row takes the button's natural height, and the star row above gets the rest
            // of the grid.
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.Add(btnSubmitMain, 0, mainGrid.RowDefinitions.Count - 1);
        }

        /// <summary>
        /// Builds the push step. It downloads the municipality's push tiles and interest list,
        /// makes one general switch plus one switch per tile, each carrying a pushTags object, and
        /// wires a master switch to them. Weiter hands the switches to LoadStartPage, and so does
        /// an immediate queued call when the municipality has no app.
        /// </summary>
        public void GetPushView()
        {
            List<TorreviaPushSwitch> pushes = new List<TorreviaPushSwitch>();
            List<pushInteressenItem> interests = new List<pushInteressenItem>();
            // Tags already stored locally for this municipality. The loop below reuses a matching
            // stored tag object instead of creating a new one when possible.
            List<pushTags> gemeindeTags = SqlDatabase.gemeindePushList(connection.Gnr);
            List<pushItem> pushItems = new List<pushItem>();
            List <jsonGemeindePushListItem> pushList = null;
            List<jsonInteressenItem> pushListInteressen  = null;

            // Both requests run in parallel, and WaitAll blocks this method until both lambdas
            // have written their lists. A faulted request makes WaitAll throw an
            // AggregateException out of this method.
            Task.WaitAll(new List<Task>() { Task.Run(async () => 
            {
                var taskResult = await connection.getDataList<jsonGemeindePushListItem>("getgemeindepush", new KeyValuePair<string, string>("gnrs", connection.Gnr.ToString()));
                pushList = taskResult; 
            }), Task.Run(async () => 
            {
                pushListInteressen = connection.getDataList<jsonInteressenItem>("interessenlist").Result;
            }) }.ToArray());

            VerticalStackLayout stl = new VerticalStackLayout()
            {
                Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                VerticalOptions = LayoutOptions.Start,
            };

            VerticalStackLayout sl = new VerticalStackLayout();

            Grid buttonGrid = new Grid()
            {
                RowDefinitions =
                {
                    new RowDefinition
                    {
                        Height = GridLength.Auto
                    },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition
                    {
                        Width = GridLength.Auto
                    },
                    new ColumnDefinition
                    {
                        Width = GridLength.Star
                    },
                },

                VerticalOptions = LayoutOptions.End,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0),
            };

            // Progress..
            SfLinearProgressBar progress = new SfLinearProgressBar() 
            {
                HeightRequest = 5,
                AnimationDuration = 0
            };
            progress.SetBinding(Syncfusion.Maui.ProgressBar.ProgressBarBase.ProgressFillProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary)));
            progress.SetBinding(Syncfusion.Maui.ProgressBar.ProgressBarBase.TrackFillProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary300)));
            // A full bar marks the last onboarding step; the municipality picker shows 50.
            progress.Progress = 100;

            stl.Children.Add(progress);

            TextLabel titel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIntroMainText);
            titel.Text = AppResourceTexts.txtManageNotification;
            titel.HorizontalTextAlignment = TextAlignment.Center;
            titel.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0);
            stl.Children.Add(titel);

            TextLabel subText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIntroSubText);
            subText.HorizontalTextAlignment = TextAlignment.Center;
            subText.Text = AppResourceTexts.txtpushPersonal;
            subText.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0);
            stl.Children.Add(subText);

            // Alle Pushes ein / ausschalten..
            List<TorreviaPushSwitch> pushAll = new List<TorreviaPushSwitch>();
            // The master switch starts on. pushAll collects every per-tile switch it controls.
            TorreviaPushSwitch swPushAll = new TorreviaPushSwitch(AppResourceTexts.txtPushAll)
            {
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                                                            LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2,
                                                            LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                                                            LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2),
                VerticalOptions = LayoutOptions.Center,
                IsToggled = true
            };

            // Switching the master sets every collected switch to the same value.
            swPushAll.Toogled += (s, e) =>
            {
                pushAll.ForEach(f =>
                {
                    f.IsToggled = e.Value;
                });
            };

            sl.Children.Add(swPushAll);
            sl.Children.Add(LayoutSettings.getLayoutLineColorGrays());

            // The header stack goes into the star row. The scroll with the switches is added to
            // this same stack further down.
            mainGrid.Add(stl, 0, mainGrid.RowDefinitions.Count - 1);

            if (pushListInteressen != null && pushListInteressen.Any())
            {
                foreach (jsonInteressenItem ij in pushListInteressen)
                {
                    pushInteressenItem pii = new pushInteressenItem();
                    pii.loadFromJson(connection.Gnr, false, ij);
                    interests.Add(pii);
                }
            }

            // The first entry is the general notification switch. If an interest is flagged
            // IsStandard, it gives this entry its label and onr and is removed from the interest
            // list. Otherwise the label is the generic text filled with the region or municipality
            // wording, and standardOnr stays int.MinValue.
            string bez = "";
            int standardOnr = int.MinValue;
            if (interests != null)
            {
                if (interests.Any(a => a.IsStandard))
                {
                    var selected = interests.FirstOrDefault(f => f.IsStandard);
                    standardOnr = selected.onrAsInt;
                    bez = selected.Bezeichnung;
                    interests.Remove(selected);
                }
                else
                {
                    bez = string.Format(AppResourceTexts.lblPushGenericInfo, App.IsShell(connection.Gnr) ? AppResourceTexts.lblRegion : AppResourceTexts.lblGemeinde);
                }
            }
            else
            {
                bez = string.Format(AppResourceTexts.lblPushGenericInfo, App.IsShell(connection.Gnr) ? AppResourceTexts.lblRegion : AppResourceTexts.lblGemeinde);
            }                

            pushItems.Add(new pushItem() { bez = bez, standardTypoOnr = standardOnr });

            // Only the first element's kacheldetail is read. Each tile becomes a pushItem loaded
            // for the current Gnr.
            if (pushList != null && pushList.Any())
            {
                foreach (jsonPushListItem ji in pushList[0].kacheldetail)
                {
                    pushItem pi = new pushItem();
                    pi.loadFromJson(connection.Gnr, false, ji);

                    pi.bez = pi.bez;

                    // A group name is attached only when another tile with a different kachelgid
                    // has the same icontext as this item's label. For example, two tiles both
                    // labelled News each show their group name beneath the title.
                    if (pushList[0].kacheldetail.Where(w => w.kachelgid != pi.kachelGid && w.icontext == pi.bez).Any())
                        pi.gruppenName = ji.gruppenName;

                    pushItems.Add(pi);
                }
            }

            if (pushItems.Any())
            {
                foreach (pushItem pi in pushItems)
                {
                    // A stored tag is reused only if it is a plain tile tag: Onr 0, no TypoOnr, no
                    // HnrId and the same KachelGid. Otherwise a new, unsaved tag is built for this
                    // Gnr with Onr 0 and the tile's function type and label.
                    pushTags pt = gemeindeTags.Where(x => x.Onr == 0 && string.IsNullOrEmpty(x.TypoOnr) && x.KachelGid == pi.kachelGid && string.IsNullOrEmpty(x.HnrId)).FirstOrDefault();
                    if (pt == null)
                    {
                        pt = new pushTags()
                        {
                            Gnr = connection.Gnr,
                            KachelGid = pi.kachelGid,
                            Onr = 0,
                            FunktionTypId = pi.funktiontypid, 
                            Bez = pi.bez
                        };
                    }

                    TextLabel gruppenName = null;

                    if (!string.IsNullOrEmpty(pi.gruppenName))
                    {
                        gruppenName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                        gruppenName.Text = pi.gruppenName;
                        gruppenName.HorizontalTextAlignment = TextAlignment.Start;
                        gruppenName.CustomFont = TextLabel.FontStyle.PoppinsItalic;
                        // The group name is shown smaller (font size divided by 1.2) and in
                        // italics, so it reads as a subtitle under the switch title.
                        gruppenName.FontSize = gruppenName.FontSize / 1.2;
                    }

                    // The tag is wrapped as the switch's single selected filter object.
                    // LoadStartPage reads it back through selectedObj.Value to delete or store it.
                    TorreviaPushSwitch rps = new TorreviaPushSwitch(pi.Title, new List<TorreviaFilterObj> { new TorreviaFilterObj() { IsSelected = true, Value = pt } }, false, null, gruppenName)
                    {
                        Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                                                            LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2,
                                                            LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                                                            LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2),
                        VerticalOptions = LayoutOptions.Center,
                    };
                    rps.Toogled += (s, e) =>
                    { 
                        // The master shows on only while every individual switch is on. Turning
                        // any one off turns the master off.
                        swPushAll.IsToggled = pushAll.All(a => a.IsToggled);
                    };
                        
                    // pushAll drives the master logic, and pushes is handed to LoadStartPage. Both
                    // hold the same switch objects.
                    pushAll.Add(rps);
                    pushes.Add(rps);
                    sl.Children.Add(rps);
                    sl.Children.Add(LayoutSettings.getLayoutLineColorGrays());
                }
            }

            ScrollView scroll = new ScrollView()
            {
                // Subtract height of Button itself (will be set after button height has been measured)
                // Subtract height from top bar = 56dp
                // Subtract ios safe area of 80dp
                HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrent - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) - Tools.safeArea.Bottom
            };

            // Callback
            buttonGrid.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == VisualElement.HeightProperty.PropertyName)
                {
                    Task.Factory.StartNew(async () =>
                    {
                        while (subText.Height <= 0 || al.Height <= 10)
                            await Task.Delay(25);

                        // The scroll gets what is left of al after the title, subtext, progress
                        // bar, three spacings between the four stack children and the button row.
                        // Example: 744 - 40 - 30 - 5 - 36 - 60 gives 573.
                        double height = al.Height - subText.Height - titel.Height - progress.Height - stl.Spacing * 3 - buttonGrid.Height;

                        // Set Height to refresh
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            scroll.HeightRequest = height;
                        });
                    });
                }
            };

            scroll.Content = sl;
            stl.Children.Add(scroll);

            TorreviaIconButton backButton = new TorreviaIconButton(AppResourceTexts.lblZurueck, null, "ColorWhite", "ColorPrimary");
            backButton.VerticalOptions = LayoutOptions.End;
            backButton.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));

            // Back leaves through OnGoBack without a target argument.
            backButton.Tapped += (object s, TappedEventArgs e) => { OnGoBack(null); };
            buttonGrid.Add(backButton, 0, 0);

            TorreviaIconButton btn = new TorreviaIconButton(AppResourceTexts.lblWeiter);
            btn.VerticalOptions = LayoutOptions.End;
            btn.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
            btn.Tapped += (object s, TappedEventArgs e) => { LoadStartPage(pushes); };
            buttonGrid.Add(btn, 1, 0);

            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // For a municipality without its own app the buttons are never added, so their height
            // callback never fires. LoadStartPage is queued on the main thread and runs after this
            // build has returned.
            if (itemData.GemeindeItem != null && !itemData.GemeindeItem.HasApp)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    LoadStartPage(pushes);
                });
            }
            else
            {
                mainGrid.Add(buttonGrid, 0, mainGrid.RowDefinitions.Count - 1);
            }
        }

        /// <summary>
        /// Finishes onboarding. It makes the chosen municipality the current favourite, replaces
        /// its stored push tags with the switches' state, and switches the app to that
        /// municipality. It needs itemData.GemeindeItem to be set.
        /// </summary>
        private void LoadStartPage(List<TorreviaPushSwitch> pushes)
        {
            introItem item = new introItem();
            item.IntroPage = introItem.eIntroPage.Overlay;

            item.GemeindeItem = itemData.GemeindeItem;

            gemeindeFavorite fav = new gemeindeFavorite();
            fav.LastUsed = DateTime.UtcNow;
            fav.Gnr = itemData.GemeindeItem.Gnr;
            fav.Name = itemData.GemeindeItem.Name;
            fav.FavImage = itemData.GemeindeItem.FavImage;

            List<gemeindeFavorite> listFavs = SqlDatabase.gemeindeFavoriteGetList();

            // Any existing favourite with the same Gnr is deleted before the new one is added.
            // Each municipality is then stored once, with a refreshed LastUsed in UTC.
            if (listFavs != null && listFavs.Any(a => a.Gnr == fav.Gnr))
                SqlDatabase.gemeindeFavoriteDelFavorite(listFavs.FirstOrDefault(a => a.Gnr == fav.Gnr));

            SqlDatabase.gemeindeFavoriteAddFavorite(fav);
            // The in-memory favourite list is reloaded from the database after the insert, so it
            // includes the new entry.
            Tools.currentFavs = SqlDatabase.gemeindeFavoriteGetList();
            Tools.currentFav = fav;

            if (pushes != null && pushes.Any())
            {
                foreach (TorreviaPushSwitch rps in pushes)
                {
                    // Each switch's tag is deleted first and added again only if the switch is on.
                    // The stored tags then match exactly the switches left on, whether or not they
                    // existed before.
                    SqlDatabase.gemeindePushTagDel((pushTags)rps.selectedObj.Value);

                    if (rps.IsToggled)
                        SqlDatabase.gemeindePushTagAdd((pushTags)rps.selectedObj.Value);
                }
            }

            // Neu laden. Pushes werden beim Laden der Pushseite gefresht..
            OnGemeindeSwitch(Tools.currentFav.Gnr, false, new LoadBottomInfoSheetEventArgsContent());
        }

        /// <summary>
        /// Builds the picker step: progress bar, title, search field, loading indicator and a list
        /// bound to Items, with Back and Weiter in an Auto row. Text input is delayed and
        /// normalised before filtering Tools.gemeinden, the GPS button sorts by distance, and
        /// Weiter moves to the push page with the selected municipality.
        /// </summary>
        public void GetGemeindePage()
        {
            // Panel..
            VerticalStackLayout stl = new VerticalStackLayout()
            {
                Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                VerticalOptions = LayoutOptions.Start
            };

            // A fresh collection for this page. It must exist before the OneTime binding below
            // takes its reference.
            Items = new RangeObservableCollection<gemeindeListItem>();
            loading = new ActivityIndicator()
            {
                IsRunning = false,
                IsVisible = false,
                HeightRequest = 30,
                Color = ThemeColor.Instance.ColorBlack
            };

            // Progress..
            SfLinearProgressBar progress = new SfLinearProgressBar()
            {
                HeightRequest = 5,
                AnimationDuration = 0
            };
            progress.SetBinding(Syncfusion.Maui.ProgressBar.ProgressBarBase.ProgressFillProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary)));
            progress.SetBinding(Syncfusion.Maui.ProgressBar.ProgressBarBase.TrackFillProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary300)));
            // Half-filled bar: this is the middle onboarding step.
            progress.Progress = 50;

            TextLabel titel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIntroMainText);
            titel.Text = AppResourceTexts.txtChooseYourGemeinde;
            SemanticProperties.SetHeadingLevel(titel, SemanticHeadingLevel.Level1);
            titel.HorizontalTextAlignment = TextAlignment.Center;
            titel.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0);

            TextLabel subText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIntroSubText);
            subText.HorizontalTextAlignment = TextAlignment.Center;
            subText.Text = AppResourceTexts.txtChooseGemeindeInfos;
            subText.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0);

            gemeindeListView = new TorreviaDXCollectionView();
            gemeindeListView.SelectionMode = Microsoft.Maui.Controls.SelectionMode.Single;
            gemeindeListView.Margin = new Thickness(5,0,5,0);
            gemeindeListView.TranslationX = -1;

            TorreviaSearch input = new TorreviaSearch(AppResourceTexts.txtWriteGemeinde, null, null, true, true);

            // True until the timer sees a loaded municipality list. While it is true, typed text
            // triggers no search and the spinner stays visible.
            bool initStrassenList = true;
            timer = Dispatcher.CreateTimer();
            timer.Interval = TimeSpan.FromSeconds(1);

            // Ticks every second. The first tick that finds Tools.gemeinden filled hides the
            // spinner and enables searching; later ticks change nothing, since the flag is already
            // false.
            timer.Tick += (s, e) =>
            {
                if (initStrassenList)
                {
                    if (Tools.gemeinden != null && Tools.gemeinden.Any())
                    {
                        loading.IsVisible = false;
                        loading.IsRunning = false;

                        initStrassenList = false;
                    }
                }
            };

            // Both are locals captured by the TextChanged handler, so they are shared by every
            // keystroke on this page instance.
            CancellationTokenSource _cts = null;
            SemaphoreSlim _semaphoreSlimTextSearch = new SemaphoreSlim(1,1);

            // Each keystroke cancels the previous 300 ms wait, so only text that stays unchanged
            // for 300 ms is searched. Typing four letters quickly runs one search. The semaphore
            // then lets one search run at a time; it is released only after the results have been
            // applied on the main thread.
            input.TextChanged += async (s,e) => 
            {
                if (!initStrassenList)
                {
                    _cts?.Cancel();
                    _cts = new CancellationTokenSource();

                    try
                    {
                        await Task.Delay(300, _cts.Token);
                        await _semaphoreSlimTextSearch.WaitAsync();
                    }
                    catch (TaskCanceledException ex)
                    {
                        Logger.Log("User tippt noch");
                        return;
                    }

                    // Hacks: Sankt sollte st. ersetzen. 
                    // Problem bei Matchingalgorythmus vor matching/alternativstring.
                    string searchText = "";
                    bool searchTorreviaDorf = false;
                    bool searchDummy = false;

                    try
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            // Null text counts as empty, and everything is lowercased before the
                            // replacements below.
                            searchText = (input.input.Text ?? "").ToLower();
                        });

                        // The order of these replacements matters. "sankt anna" becomes "st. anna"
                        // through the first rule; if only the second rule applied it would become
                        // "st.  anna" with two spaces. "st anna" is also turned into "st. anna",
                        // and ß and the umlauts are spelled out, as in "ö" to "oe".
                        searchText = searchText.Replace("sankt ", "st. ");
                        searchText = searchText.Replace("sankt", "st. ");
                        // Outside Gem2GoSOLNOREN builds, the partial "sank" is already turned into
                        // "st. ", so matches start while the user is still typing.
                        if (App.ApplicationRunAs != App.AppRunAs.Gem2GoSOLNOREN && App.ApplicationRunAs != App.AppRunAs.Gem2GoSOLNORENShell)
                            searchText = searchText.Replace("sank", "st. ");
                        searchText = searchText.Replace("st ", "st. ");
                        searchText = searchText.Replace("ß", "ss");
                        searchText = searchText.Replace("ä", "ae");
                        searchText = searchText.Replace("ü", "ue");
                        searchText = searchText.Replace("ö", "oe");

                        // A "#dummy" marker is removed from the text and switches the filter to
                        // entries with Blnr greater than 0.
                        if (searchText.Contains("#dummy"))
                        {
                            searchDummy = true;
                            searchText = searchText.Replace("#dummy", "");
                        }

                        if (torreviaDorf == null)
                            torreviaDorf = Tools.gemeinden.FirstOrDefault(x => x.Gnr == 3070);

                        // When the text starts with the cached municipality's search name, the
                        // results are limited to that single municipality.
                        if (torreviaDorf != null && torreviaDorf.searchModifiedOrtname != null && searchText.StartsWith(torreviaDorf.searchModifiedOrtname))
                            searchTorreviaDorf = true;

                        // Trimming comes after the replacements, so typing just "sankt" becomes
                        // "st. " and then "st.".
                        searchText = searchText.TrimStart(' ');
                        searchText = searchText.TrimEnd(' ');

                        // The spinner is shown and any earlier selection is cleared before the
                        // filter runs, so Weiter cannot use a stale choice during the search.
                        loading.IsVisible = true;
                        loading.IsRunning = true;
                        gemeindeListView.SelectedItem = null;

                        await Task.Run(() =>
                        {
                            try
                            {
                                // Zuerst wird nach dem Gemeindenamen gesucht. Der wichtigste Wert muss vorne stehen. (Leibnitz <> Leibnitz-Gressenberg
                                // Oder Perg (Bezirk) vor Gemeinde.
                                var searchResult = Tools.gemeinden.Where(x => x.searchModifiedOrtname.Contains(searchText) && (searchTorreviaDorf ? x.Gnr == 3070 : searchDummy?  x.Blnr > 0: !(x.Blnr == 11)))
                                .OrderBy(o => o.searchModifiedOrtname.IndexOf(searchText)).ThenBy(t => t.Name).Take(100).ToList();

                                if (searchResult != null)
                                {
                                    // The results replace Items in a single AddRange on the main
                                    // thread, and the list gets back its measured height.
                                    // Releasing the semaphore here makes the next search wait
                                    // until the UI is updated.
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        try
                                        {
                                            Items.Clear();
                                            Items.AddRange(searchResult, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.Log(ex.ToString());
                                        }

                                        loading.IsRunning = false;
                                        loading.IsVisible = false;
                                        gemeindeListView.HeightRequest = collectionViewHeight;
                                        _semaphoreSlimTextSearch.Release();
                                    });
                                }
                                else
                                {
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        Items.Clear();
                                        _semaphoreSlimTextSearch.Release();
                                    });
                                }
                            }
                            catch (Exception ex)
                            {
                                // On a filter error the list is emptied and the semaphore is still
                                // released, so later searches are not blocked.
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    Items.Clear();
                                    _semaphoreSlimTextSearch.Release();
                                });

                                Logger.Log(ex.ToString());
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex.ToString());
                        // A failure before the background filter starts still frees the semaphore
                        // for the next search.
                        _semaphoreSlimTextSearch.Release();
                    }
                }
            };

            gemeindeListView.ItemTemplate = new Templates.TorreviaTemplates().GemeindeListViewTemplate();

            gemeindeListView.SetBinding(DXCollectionView.ItemsSourceProperty, new Binding
            {
                Source = Items,
                Mode = BindingMode.OneTime
            });

            gemeindeListView.SelectedItem = null;
            // Picking a municipality removes focus from the search field.
            gemeindeListView.SelectionChanged += (s, e) =>
            {
                if (gemeindeListView.SelectedItem != null)
                    input.SetUnfocus();
            };

            // The GPS button searches without the error dialog; only the permission callback asks
            // for it.
            input.GpsTapped += (s, e) => 
            {
                // GPS
                GetGPS(true);
            };

            // The list stays collapsed until the height callback has measured the rest of the
            // page.
            gemeindeListView.HeightRequest = 0;

            Grid buttonGrid = new Grid()
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition
                    {
                        Width = GridLength.Auto
                    },
                    new ColumnDefinition
                    {
                        Width = GridLength.Star
                    },
                },

                VerticalOptions = LayoutOptions.End,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0),
            };

            // Callback
            buttonGrid.PropertyChanged += (s, e) =>
            {
                // Polls every 25 ms, logging al's height, until al, the button row and the search
                // field are measured. The list then gets al minus the field, subtext, title,
                // progress bar, four spacings and the button row; the loading indicator is not
                // subtracted. Example: 744 - 48 - 30 - 40 - 5 - 48 - 60 gives 513.
                if (e.PropertyName == VisualElement.HeightProperty.PropertyName)
                {
                    Task.Factory.StartNew(async () =>
                    {
                        while (al.Height <= 10 || buttonGrid.Height <= 0 || input.Height <= 0)
                        {
                            Logger.Log(al.Height.ToString());
                            await Task.Delay(25);
                        }

                        Logger.Log(al.Height.ToString());

                        double height = al.Height - input.Height - subText.Height - titel.Height - progress.Height - stl.Spacing * 4 - buttonGrid.Height;
                        this.collectionViewHeight = (int)height;

                        // Set Height to refresh
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            gemeindeListView.HeightRequest = collectionViewHeight;
                        });
                    });
                }
            };

            stl.Children.Add(progress);
            stl.Children.Add(titel);
            stl.Children.Add(subText);
            stl.Children.Add(input);
            stl.Children.Add(loading);
            stl.Children.Add(gemeindeListView);

            loading.IsVisible = true;
            loading.IsRunning = true;

            mainGrid.Add(stl, 0, mainGrid.RowDefinitions.Count - 1);

            // Buttons..

            TorreviaIconButton backButton = new TorreviaIconButton(AppResourceTexts.lblZurueck, null, "ColorWhite", "ColorPrimary");
            backButton.VerticalOptions = LayoutOptions.End;
            backButton.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
            backButton.Tapped += (object s, TappedEventArgs e) => 
            { 
                OnGoBack(null);                
            };

            // With the back button hidden, its column is removed, and Weiter becomes the only
            // column because it is added at ColumnDefinitions.Count - 1.
            if (!itemData.HideBackButton)
                buttonGrid.Add(backButton, 0, 0);
            else
                buttonGrid.ColumnDefinitions.RemoveAt(0);

            TorreviaIconButton btn = new TorreviaIconButton(AppResourceTexts.lblWeiter);
            btn.VerticalOptions = LayoutOptions.End;
            btn.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
            btn.Tapped += (object s, TappedEventArgs e) => 
            {
                // Weiter needs a selected municipality. It then opens the push step for it;
                // without a selection an auto-hiding info sheet asks the user to choose one.
                if (gemeindeListView.SelectedItem != null)
                {
                    var itemSelected = ((gemeindeListItem)gemeindeListView.SelectedItem);

                    introItem item = new introItem();
                    item.IntroPage = introItem.eIntroPage.Push; 
                    item.GemeindeItem = itemSelected;

                    // bei gemeinde Push Seite laden..
                    OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist, KachelPosition = this._loaderData.KachelPosition, SourceItemData = item });
                }
                else
                {
                    OnSwitchContent(this, new LoadBottomInfoSheetEventArgsContent() { Meldung = AppResourceTexts.txtChooseEineGemeinde, FAMeldungIcon = FontAwesome.FAExclamationCircle, AutoHide = true });
                }
            };

            buttonGrid.Add(btn, buttonGrid.ColumnDefinitions.Count - 1, 0);

            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.Add(buttonGrid, 0, mainGrid.RowDefinitions.Count - 1);

            // Starting the timer now lets it notice when the municipality list becomes available.
            StartTimer();
        }

        /// <summary>
        /// Starting an already running timer is avoided, and so is starting one that was never
        /// created.
        /// </summary>
        private void StartTimer()
        {
            if (timer != null && !timer.IsRunning)
            {
                timer.Start();
            }
        }

        public void StopTimer()
        {
            if (timer != null && timer.IsRunning)
            {
                timer.Stop();
            }
        }
        /// <summary>
        /// Passed to App.CheckPermission as the callback for a later permission result. A grant
        /// reruns the GPS search with the error dialog enabled; a denial does nothing.
        /// </summary>
        private void hasPermission(bool allowed)
        {
            if (allowed)
            {
                GetGPS(allowed, true);
            }
        }
        /// <summary>
        /// Runs the GPS search on a background task. If the location permission is granted and a
        /// position is found, every municipality except Blnr 11 is sorted by distance from it, the
        /// nearest 100 are kept, each is given the position, and they are published to Items. A
        /// missing position only shows an error dialog when showError is true.
        /// </summary>
        private void GetGPS(bool useGPS, bool showError = false)
        {
            if (isRunning)
                return;

            if (useGPS)
            {
               
                try
                {
                    Task task = new Task(async () =>
                    {
                        try
                        {
                            bool hasPermission = App.CheckPermission(new App.AppPermission[] { App.AppPermission.Location }, true, this.hasPermission);

                            if (hasPermission)
                            {
                                var gpsLocation = App.GetGpsLocation(false);

                                if (gpsLocation == null)
                                {
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        if (showError)
                                            App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.dlgGpsError, App.MessageBoxButtons.Ok);
                                    });
                                }
                                else
                                {
                                    // isRunning is set only once a position exists, so failing
                                    // permission or location checks never block a later GPS tap.
                                    isRunning = true;

                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        // While loading, the list gives up the indicator's 30-unit
                                        // height plus 15, so the spinner fits above it. It gets
                                        // back the full collectionViewHeight afterwards.
                                        gemeindeListView.HeightRequest = (collectionViewHeight) - loading.HeightRequest - 15;
                                        loading.IsVisible = true;
                                        loading.IsRunning = true;
                                    });

                                    var searchResult = Tools.gemeinden.Where(x => !(x.Blnr == 11))
                                                               .OrderBy(o => QuaroRix.Data.gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng, o.Latitude, o.Longitude)).Take(100).ToList();

                                    foreach (gemeindeListItem item in searchResult)
                                        item.gpsLocation = gpsLocation;

                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        Items.Clear();

                                        try
                                        {
                                            Items.AddRange(searchResult, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.Log(ex.ToString());
                                        }

                                        loading.IsVisible = false;
                                        loading.IsRunning = false;
                                        gemeindeListView.HeightRequest = (collectionViewHeight);
                                    });

                                    // Cleared right after the UI update is queued, not after it
                                    // has run on the main thread.
                                    isRunning = false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            isRunning = false;
                            Logger.Log(ex.ToString());
                        }
                    });

                    task.Start();

                }
                catch (Exception ex)
                {
                    isRunning = false;
                    Logger.Log(ex.ToString());
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// MediaElement Play / Stop etc.
        /////////////////////////////////////////////////////////////////////////////////////////////////////////
        public void PauseMedia()
        {
            // The welcome page's Weiter button calls this before leaving, so the video does not
            // keep playing in the background.
            if (mediaElement != null)
                mediaElement.Pause();
        }

        public void PlayMedia()
        {
            if (mediaElement != null)
                mediaElement.Play();
        }

        public void DestroyMedia()
        {
            // The player uses the manual disconnect policy, so its handler stays connected until
            // this call releases it. Nothing happens before the welcome page has created the
            // player.
            if (mediaElement != null)
                mediaElement.Handler?.DisconnectHandler();
        }
    }
}
