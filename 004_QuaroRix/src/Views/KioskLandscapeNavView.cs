/*
 * Builds the side navigation column of the landscape kiosk layout: a top stack with a logo and a
 * weather tile, and a bottom stack with Copilot, accessibility-size and explore buttons. The
 * constructor only creates the empty stacks; LoadData must be called with a connection before any
 * tile appears, and ReloadLayout rebuilds the existing tiles after the side container's width
 * changes. Every tile shares the width in borderWidth, and each Load method uses its border field
 * as a "built" flag, so repeated calls do not add a second copy. Taps raise OnSwitchContent with a
 * target for the host to handle.
 */
using QuaroRix.Events;
using QuaroRix.Sql;
using Microsoft.Maui.Graphics;
using System.Collections.Concurrent;
using Microsoft.Maui.Layouts;

namespace QuaroRix.Views
{
    public class KioskLandscapeNavView : ViewContainer
    {

        protected AbsoluteLayout alRootLayout;
		Grid mainGrid;
		/// <summary>
		/// Each tile lives in its own stack, so a tile can be removed and rebuilt without changing
		/// its position relative to the others.
		/// </summary>
		public VerticalStackLayout slTop, slBot, slLogo,slWetter ,slCopilot, slBarrierefreiheit ,slErkunden;

        /// <summary>
        /// Last size accepted by OnSizeAllocated; a call with the same size skips the update.
        /// </summary>
        private double curWidth = 0, curHeight = 0;
        Data.Gem2GoHttpConnection? connection;
        /// <summary>
        /// Usable tile width: the side container width minus the grid's left and right padding.
        /// Every tile derives its width, height and font size from this value.
        /// </summary>
        double borderWidth = 0;
        /// <summary>
        /// A null border means the tile is not built; the Load methods create a tile only while its
        /// field is null, and removal paths reset it to null.
        /// </summary>
        private BelraZo.SelveRo? barriereFreiheitsBorder=null,copilotBorder=null,erkundenBorder=null;
        BelraZo.SelveRo? borderLogo = null;
        BelraZo.IconImage? barrierefreiheitsButtonImage = null;
        IDispatcherTimer? timer;
        BelraZo.IconImage? imgBarrierefreiheit = null;
        BelraZo.IconImage? imgCopilot = null;
        /// <summary>
        /// Icon-cycling timers; a non-null timer keeps a rebuilt button from starting a second
        /// timer.
        /// </summary>
        IDispatcherTimer timerBarriereFreiheit=null, timerCopilot=null;
        public KioskLandscapeNavView()
        {
            // Visibility is left to the host rather than switched automatically by the base
            // container.
            this.AutoSwitchVisibility = false;
            this.alRootLayout = new AbsoluteLayout();
            this.IsClippedToBounds = true;


            // The top stack holds the logo and weather tiles and sits at the start of its
            // Auto-height row.
            slTop = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), VerticalOptions = LayoutOptions.Start };
            // The bottom stack is aligned to End inside the Star row, so the buttons collect at
            // the bottom of the column while the logo and weather stay at the top.
            slBot = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), VerticalOptions = LayoutOptions.End };
            mainGrid = new Grid()
            {

                ColumnDefinitions = {
                    new ColumnDefinition{ Width = GridLength.Star },
                },
                RowDefinitions = {
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Star },
                },
                VerticalOptions = LayoutOptions.Fill,
            };
            slLogo = new VerticalStackLayout();
            slWetter = new VerticalStackLayout();
            slCopilot = new VerticalStackLayout();
            slBarrierefreiheit = new VerticalStackLayout();
            slErkunden = new VerticalStackLayout();
            slTop.Children.Add(slLogo);
            slTop.Children.Add(slWetter);
            mainGrid.Add(slTop, 0, 0);
            slBot.Children.Add(slCopilot);
            slBot.Children.Add(slBarrierefreiheit);
            slBot.Children.Add(slErkunden);
            mainGrid.Add(slBot, 0, 1);
            // Horizontal padding is 5% of the nav width on each side. Example: width 200 gives 10
            // per side, HorizontalThickness 20, so borderWidth becomes 180.
            mainGrid.Padding = new Thickness(LayoutDimensions.Instance.appSideContainerNavWidthCurrentWithFaktor * 0.05, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
            // If the padding would use up the whole width, borderWidth stays 0, and LoadData then
            // builds nothing.
            if (LayoutDimensions.Instance.appSideContainerNavWidthCurrentWithFaktor - mainGrid.Padding.HorizontalThickness > 0)
            {
                borderWidth = LayoutDimensions.Instance.appSideContainerNavWidthCurrentWithFaktor - mainGrid.Padding.HorizontalThickness;
            }
            else
            {
                borderWidth = 0;
            }

            // Proportional bounds (0,0,1,1) with all flags make the grid fill the whole
            // AbsoluteLayout.
            AbsoluteLayout.SetLayoutBounds(mainGrid, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);
            this.alRootLayout.Children.Add(mainGrid);

            Content = alRootLayout;
            // The background follows the theme's white colour through a binding, so a theme switch
            // recolours it without a rebuild.
            this.Content.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite")); 
        }


        double btnOffset = 2;

        /// <summary>
        /// Stores the connection for later weather reloads by ReloadLayout and builds all tiles on
        /// the main thread. Nothing happens unless the layout is kiosk landscape and borderWidth is
        /// positive.
        /// </summary>
        public void LoadData(Data.Gem2GoHttpConnection connection)
        {

            this.connection = connection;

            if (LayoutDimensions.Instance.isKioskLandscape && borderWidth > 0)
            {


                // The Load methods create and attach views, so they are queued onto the main
                // thread. Call order does not set the on-screen order, because each tile has its
                // own stack.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    LoadLogo();
                    LoadWetter(connection);
                    LoadCopilotButton();
                    LoadBarrierefreiheitsButton();
                    LoadErkundenButton();

                });
            }

        }



        /// <summary>
        /// Keeps borderWidth in step with the real allocated width. Tiles that already exist keep
        /// their old sizes; only tiles built later, for example through ReloadLayout, use the new
        /// value.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (curWidth != width || curHeight != height)
            {
                // Zero or negative sizes during early layout passes are ignored, so borderWidth
                // never falls to a non-positive value here.
                if (width > 0 && height > 0)
                {
                    curWidth = width;
                    curHeight = height;
                    borderWidth = width - mainGrid.Padding.HorizontalThickness;
                    this.IsClippedToBounds = true;
                }

            }



        }

        /// <summary>
        /// Empty hook; derived views can override it.
        /// </summary>
        protected virtual void DoSwitchContent(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Adds the Copilot button when both HasCopilot and HasCopilotChat are set, and removes it
        /// and stops its timer when either is off. Calling it again while the button exists does
        /// nothing.
        /// </summary>
        void LoadCopilotButton()
        {

            if (!Tools.instanceConfig.HasCopilot || !Tools.instanceConfig.HasCopilotChat)
            {
                if (copilotBorder != null)
                {

                    slCopilot.Children.Remove(copilotBorder);
                    copilotBorder = null;
                    if (timerCopilot != null && timerCopilot.IsRunning)
                    {
                        timerCopilot.Stop();
                        timerCopilot = null;
                    }
                }

            }
            else
            {
                if (copilotBorder == null)
                {
                    // Two-row grid: the icon or photo in row 0 and the caption in row 1, centred
                    // inside the border.
                    var grid = new Grid
                    {
                        RowSpacing= 3 * LayoutDimensions.Instance.reduzeFaktor,
						ColumnDefinitions = {
    						    new ColumnDefinition { Width = GridLength.Auto },

    						},
						RowDefinitions= {
    						    new RowDefinition { Height = GridLength.Auto },

    						    new RowDefinition { Height = GridLength.Auto }
    						},
						VerticalOptions= LayoutOptions.Center,
						HorizontalOptions= LayoutOptions.Center,
						BackgroundColor = Colors.Transparent
					};
					copilotBorder = new BelraZo.SelveRo
                    {
                        ZIndex = 1000,
                        Thickness = 1,
                    };
                    copilotBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
                    copilotBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

                    // Uses the configured CopilotIcon when present, otherwise the question-bubble
                    // glyph. imgCopilot is kept in a field because the timer below changes its
                    // glyph.
                    imgCopilot = new BelraZo.IconImage(!string.IsNullOrEmpty(Tools.instanceConfig.CopilotIcon) ? Tools.instanceConfig.CopilotIcon : FontAwesome.FAMessagesQuestion, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBottomBar, BelraZo.IconImage.TapImageType.KnowledgeBase);
                    var lblImg = new BelraZo.IconImage(!string.IsNullOrEmpty(Tools.instanceConfig.CopilotIcon) ? Tools.instanceConfig.CopilotIcon : FontAwesome.FAMessagesQuestion, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBottomBar, BelraZo.IconImage.TapImageType.KnowledgeBase);

                    // A configured CopilotFoto replaces the icon in the grid. imgCopilot is still
                    // created, because its font size sets the border height below.
                    if (string.IsNullOrEmpty(Tools.instanceConfig.CopilotFoto))
                    {
						grid.Add(imgCopilot, 0, 0);

					}
					else
					{
                        // The photo is 2 units narrower than the tile and a third of its width
                        // high. Example: borderWidth 180 requests a 178 x 60 image.
                        var img = new BelraZo.CachedImageFF(false, true)
                        {
							Aspect = Aspect.AspectFit,
							WidthRequest = borderWidth-2,
							HeightRequest = borderWidth / 3,
                            HorizontalOptions= LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Center
						};
                        var imgconv = new Converters.ImageSourceValueConverter();
						// The image URL is requested at the photo's own requested pixel size, so
						// the server returns an image matching the slot.
						img.UrlSource = imgconv.getResizedImageUrl(Tools.instanceConfig.CopilotFoto, (int)img.WidthRequest, (int)img.HeightRequest, false, false, false);

						grid.Add(img, 0, 0);
					}

					var label = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
					label.LineBreakMode = LineBreakMode.TailTruncation;
					label.MaxLines = 1;
					// The caption is limited to one truncated line, 2 units narrower than the
					// tile, so long texts end with an ellipsis instead of widening the button.
					label.WidthRequest = borderWidth - 2;
					label.Text = Tools.Gem2GoCopilotText;


					grid.Add(label, 0, 1);

					// The screen-reader description goes on the stack and is the caption followed
					// by the resource text for "button".
					SemanticProperties.SetDescription(slCopilot, label.Text + Texts.AppResourceTexts.lblSchaltfläche);
					copilotBorder.Content = grid;
					// Icon size is a third of the tile width and the border is 2.5 times that.
					// Example: borderWidth 180 gives a 60-unit glyph and a 150-unit-high button.
					imgCopilot.fIcon.FontSize = borderWidth / 3;
					copilotBorder.WidthRequest = borderWidth;
					copilotBorder.Radius = 16 * LayoutDimensions.Instance.reduzeFaktor;
					copilotBorder.HeightRequest = imgCopilot.fIcon.FontSize * 2.5;
					var tapGestureRecognizer = new TapGestureRecognizer();

                    tapGestureRecognizer.Tapped += (s, e) => {
                        // A tap asks the host to open the generic view with the copilot chat
                        // function.
                        OnSwitchContent(this, new LoadContentEventArgs()
                        {
                            TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.copilotChat,
                            Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        });
                    };
                    copilotBorder.GestureRecognizers.Add(tapGestureRecognizer);
                    slCopilot.Children.Add(copilotBorder);
                    // The glyph only cycles when neither a photo nor a custom icon is configured,
                    // so custom branding is never swapped out.
                    if (timerCopilot == null && string.IsNullOrEmpty(Tools.instanceConfig.CopilotFoto) && string.IsNullOrEmpty(Tools.instanceConfig.CopilotIcon))
                    {
                        // The timer is created from this view's Dispatcher, so its ticks run on
                        // the UI thread.
                        timerCopilot = Dispatcher.CreateTimer();
                        timerCopilot.Interval = TimeSpan.FromSeconds(15);
                        timerCopilot.Tick += (s, e) =>
                        {
                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                try
                                {
                                    // A temporary IconImage is built only to get the glyph text of
                                    // the other symbol, so the display switches between the
                                    // question bubble and the headset every 15 seconds. The tick
                                    // reads the imgCopilot field, so after a rebuild it changes
                                    // the new icon.
                                    var buttonImage = new BelraZo.IconImage(imgCopilot.fIcon.Text == FontAwesome.FAMessagesQuestion ? FontAwesome.FAUserHeadset : FontAwesome.FAMessagesQuestion, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBottomBar, BelraZo.IconImage.TapImageType.KnowledgeBase);
                                    imgCopilot.fIcon.FontSize = borderWidth / 3;
                                    imgCopilot.fIcon.Text = buttonImage.fIcon.Text;

                                }
                                catch (Exception) { }


                            });
                        };
                        timerCopilot.Start();

                    }
                }
            }
        }


            /// <summary>
            /// Only for a kiosk (KioskGnr above 0) with a positive ReduceSize percentage does the
            /// button toggle between the full-screen factor and the reduced factor. With ReduceSize
            /// 0 an existing button is removed and its timer stopped; a non-kiosk app is left
            /// untouched.
            /// </summary>
            void LoadBarrierefreiheitsButton()
        {
            if (App.KioskGnr>0)
            {
                if (Tools.instanceConfig.ReduceSize>0)
                {
                    if (barriereFreiheitsBorder == null)
                    {
                        var grid = new Grid
                        {
                            RowSpacing = 3 * LayoutDimensions.Instance.reduzeFaktor,
                            ColumnDefinitions = {
    						    new ColumnDefinition { Width = GridLength.Auto },

    						},
                            RowDefinitions = {
    						    new RowDefinition { Height = GridLength.Auto },
    						    new RowDefinition { Height = GridLength.Auto }
    						},
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.Center,
                            BackgroundColor = Colors.Transparent
                        };
                        barriereFreiheitsBorder = new BelraZo.SelveRo
                        {
                            ZIndex = 1000,
                            Thickness = 1,

                        };
                        barriereFreiheitsBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
                        barriereFreiheitsBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

                        imgBarrierefreiheit = new BelraZo.IconImage(FontAwesome.FAUniversalAccess, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBottomBar, BelraZo.IconImage.TapImageType.BarrierefreiheitsView);

                        grid.Add(imgBarrierefreiheit, 0, 0);

                        var label = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
                        label.LineBreakMode = LineBreakMode.TailTruncation;
                        label.MaxLines = 1;
                        label.WidthRequest = borderWidth - 2;
                        // The caption describes the next action: "Verkleinern" while at the
                        // full-screen factor, otherwise "Vergrößern".
                        label.Text = LayoutDimensions.Instance.reduzeFaktor == Tools.KioskFullScreenFaktor ? "Verkleinern" : "Vergrößern";


                        grid.Add(label, 0, 1);

                        SemanticProperties.SetDescription(slBarrierefreiheit, label.Text + Texts.AppResourceTexts.lblSchaltfläche);
                        barriereFreiheitsBorder.Content = grid;
                        imgBarrierefreiheit.fIcon.FontSize = borderWidth / 3;
                        barriereFreiheitsBorder.WidthRequest = borderWidth;
                        barriereFreiheitsBorder.Radius = 16 * LayoutDimensions.Instance.reduzeFaktor;
                        barriereFreiheitsBorder.HeightRequest = imgBarrierefreiheit.fIcon.FontSize * 2.5;
                        var tapGestureRecognizer = new TapGestureRecognizer();

                        // The tap switches reduzeFaktor and then asks the host to switch to the
                        // accessibility view, where the new factor takes effect.
                        tapGestureRecognizer.Tapped += (s, e) => {
                            if (LayoutDimensions.Instance.reduzeFaktor == Tools.KioskFullScreenFaktor)
                            {
                                // ReduceSize is a percentage. Example: 80 sets reduzeFaktor to
                                // 0.8.
                                LayoutDimensions.Instance.reduzeFaktor = Tools.instanceConfig.ReduceSize / 100.0;
                            }
                            else
                            {
                                LayoutDimensions.Instance.reduzeFaktor = Tools.KioskFullScreenFaktor;

                            }
                            OnSwitchContent(this, new LoadContentEventArgs()
                            {
                                Target = LoadContentEventArgs.SwitchTarget.BarriereFreiheitsView
                            });
                        };
                        barriereFreiheitsBorder.GestureRecognizers.Add(tapGestureRecognizer);
                        slBarrierefreiheit.Children.Add(barriereFreiheitsBorder);
                        // A single timer is kept per view; rebuilding the button through
                        // ReloadLayout reuses the running timer, which reads the
                        // imgBarrierefreiheit field and so drives the new icon.
                        if (timerBarriereFreiheit == null)
                        {
    						timerBarriereFreiheit = Dispatcher.CreateTimer();
                            timerBarriereFreiheit.Interval = TimeSpan.FromSeconds(10);
							timerBarriereFreiheit.Tick += (s, e) =>
							{
								MainThread.BeginInvokeOnMainThread(async () =>
								{
									try
									{
										// Every 10 seconds the icon switches between the
										// accessibility symbol and a size hint: plus when
										// reduzeFaktor is below 1, otherwise minus. Example:
										// factor 0.8 shows plus.
										var buttonImage = new BelraZo.IconImage(imgBarrierefreiheit.fIcon.Text == FontAwesome.FAUniversalAccess ? (LayoutDimensions.Instance.reduzeFaktor<1?FontAwesome.FAPlus:FontAwesome.FAMinus) :FontAwesome.FAUniversalAccess , LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBottomBar, BelraZo.IconImage.TapImageType.BarrierefreiheitsView);
										imgBarrierefreiheit.fIcon.FontSize = borderWidth / 3;
                                        imgBarrierefreiheit.fIcon.Text = buttonImage.fIcon.Text;

									}
									catch (Exception) { }
									

								});
							};
							timerBarriereFreiheit.Start();

						}
					}
                }
                else
                {
                    // Reached when ReduceSize is not positive; this takes down a button that an
                    // earlier configuration had shown.
                    if (barriereFreiheitsBorder != null)
                    {

                        slBarrierefreiheit.Children.Remove(barriereFreiheitsBorder);
                        barriereFreiheitsBorder = null;
                        if (timerBarriereFreiheit != null && timerBarriereFreiheit.IsRunning)
                        {
                            timerBarriereFreiheit.Stop();
                            timerBarriereFreiheit = null;
                        }

                    }
                }
            }

        }


        /// <summary>
        /// Adds the explore button in kiosk landscape and removes it otherwise. Unlike the other
        /// buttons it has a fixed search glyph and no timer.
        /// </summary>
        void LoadErkundenButton()
        {

            if (LayoutDimensions.Instance.isKioskLandscape)
            {

                if (erkundenBorder == null)
                {

                    var grid = new Grid
                    {
                        RowSpacing = 3 * LayoutDimensions.Instance.reduzeFaktor,
                        ColumnDefinitions = {
    						    new ColumnDefinition { Width = GridLength.Auto },

    						},
                        RowDefinitions = {
    						    new RowDefinition { Height = GridLength.Auto },
    						    new RowDefinition { Height = GridLength.Auto }
    						},
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Center,
                        BackgroundColor = Colors.Transparent
                    };
                    erkundenBorder = new BelraZo.SelveRo
                    {
                        ZIndex = 1000,
                        Thickness = 1,

                    };
                    erkundenBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
                    erkundenBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                    // The icon size is set further down from borderWidth, the same way as the
                    // other buttons, so all three buttons get the same height.
                    var buttonImage = new BelraZo.IconImage(FontAwesome.FASearch, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBottomBar, BelraZo.IconImage.TapImageType.Erkunden);

                    grid.Add(buttonImage, 0, 0);

                    var label = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
                    label.LineBreakMode = LineBreakMode.TailTruncation;
                    label.MaxLines = 1;
                    label.WidthRequest = borderWidth - 2;
                    label.Text = QuaroRix.Texts.AppResourceTexts.lblBotErkunden;


                    grid.Add(label, 0, 1);

                    // The description is the localised explore caption followed by the resource
                    // text for "button".
                    SemanticProperties.SetDescription(slErkunden, label.Text + Texts.AppResourceTexts.lblSchaltfläche);
                    erkundenBorder.Content = grid;
                    buttonImage.fIcon.FontSize = borderWidth / 3;
                    erkundenBorder.WidthRequest = borderWidth;
                    erkundenBorder.Radius = 16 * LayoutDimensions.Instance.reduzeFaktor;
                    erkundenBorder.HeightRequest = buttonImage.fIcon.FontSize * 2.5;
                    var tapGestureRecognizer = new TapGestureRecognizer();

                    tapGestureRecognizer.Tapped += (s, e) => {
                        // A tap asks the host to switch to the Erkunden target.
                        OnSwitchContent(this, new LoadContentEventArgs()
                        {
                            Target = LoadContentEventArgs.SwitchTarget.Erkunden
                        });
                    };
                    erkundenBorder.GestureRecognizers.Add(tapGestureRecognizer);
                    slErkunden.Children.Add(erkundenBorder);
                }


            }
            else
            {
                if (erkundenBorder != null)
                {

                    slErkunden.Children.Remove(erkundenBorder);
                    erkundenBorder = null;

                }
            }


        }

        /// <summary>
        /// Shows the logo tile in kiosk landscape and removes it otherwise. Its height matches the
        /// button formula. Example: borderWidth 180 gives 180 / 3 * 2.5 = 150.
        /// </summary>
        void LoadLogo()
        {
            if (LayoutDimensions.Instance.isKioskLandscape)
            {


                if (borderLogo == null)
                {
                    borderLogo = new BelraZo.SelveRo
                    {
                        ZIndex = 1000,
                        Radius = 16 * LayoutDimensions.Instance.reduzeFaktor,
                        Thickness = 1,
                        WidthRequest = borderWidth,
                        HeightRequest = borderWidth / 3 * 2.5,
                        VerticalOptions = LayoutOptions.Center,
                        Padding = new Thickness(
                            LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                            LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)),
                    };
                    borderLogo.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
                    borderLogo.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                    // The converter is used here only to hold the target size: half the top-bar
                    // height for both width and height.
                    var imgConv = new Converters.ImageSourceValueConverter()
                    {
                        PreferedWidth = (int)(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) / 2.0),
                        PreferedHeight = (int)(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) / 2.0),
                        UseCentering = false,
                        UsePredefined = false
                    };



                    var imgLogo = new FFImageLoading.Maui.CachedImage()
                    {


                        HeightRequest = imgConv.PreferedHeight,
                        WidthRequest = imgConv.PreferedWidth,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center
                    };

                    // Black in the SVG is recoloured: white in dark theme, otherwise the theme's
                    // logo colour. The logo therefore stays visible on both backgrounds.
                    Dictionary<string, string> colorMapping = new Dictionary<string, string>
                    {
                        { "#000000" , ThemeColor.Instance.eThemeMode == ThemeColor.ThemeMode.Dark?Colors.White.ToHex() : ThemeColor.Instance.GetLogoColor().ToHex()}
                    };
                    // The SVG is loaded from the app package by file name with the colour
                    // replacement applied.
                    imgLogo.Source = new FFImageLoading.Maui.SvgImageSource("tbiLogoSvg.svg", 0, 0, true, colorMapping);
                    borderLogo.Content = imgLogo;
                    // The counter belongs to this closure, so it restarts from 0 whenever the logo
                    // is rebuilt by ReloadLayout.
                    var tapCount = 0;
                    var tapGestureRecognizer = new TapGestureRecognizer();

                    tapGestureRecognizer.Tapped += (s, e) => {
                        tapCount++;
                        // Every tenth tap opens the settings function and resets the counter. Nine
                        // taps do nothing visible.
                        if (tapCount == 10)
                        {
                            tapCount = 0;
                            OnSwitchContent(s, new LoadContentEventArgs()
                            {
                                Target = LoadContentEventArgs.SwitchTarget.GenericView,
                                SourceItemData = new menuItem(),
                                TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.settings
                            });
                        }

                    };
                    borderLogo.GestureRecognizers.Add(tapGestureRecognizer);
                    slLogo.Children.Add(borderLogo);
                }



            }
            else
            {
                if (borderLogo != null)
                {

                    slLogo.Children.Remove(borderLogo);
                    borderLogo = null;

                }
            }

        }

        /// <summary>
        /// Fetches the weather in the background, stores icon and temperature on the shared
        /// instanceConfig, then rebuilds the weather tile on the main thread. Each call replaces
        /// the previous tile instead of adding a second one.
        /// </summary>
        void LoadWetter(Data.Gem2GoHttpConnection connection)
        {
            Task.Run(async () =>
            {

                // ConfigureAwait(false) keeps the rest of this background task off the UI thread;
                // view work is dispatched explicitly below.
                var wetterList = await connection.getDataList<Json.jsonWetterInfo>("wetterstartseite").ConfigureAwait(false);
                if (wetterList != null && wetterList.Any())
                {
                    // Only the first entry is used. An empty glyph leaves the previously stored
                    // icon in place, while the temperature is always replaced.
                    if (!string.IsNullOrEmpty(wetterList[0].fontChar))
                    {
                        Tools.instanceConfig.WetterIcon = wetterList[0].fontChar;
                    }
                    // The maximum temperature gets a degree sign. Example: tempmaxc 21 becomes
                    // "21°".
                    Tools.instanceConfig.WetterTemp = wetterList[0].tempmaxc.ToString() + "°";
                }
                else
                {
                    // With no data both values are cleared, so the bound labels show nothing and
                    // the tile does not fade in.
                    Tools.instanceConfig.WetterIcon = "";
                    Tools.instanceConfig.WetterTemp = "";
                }

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Clearing first keeps one weather tile even after repeated calls from
                    // ReloadLayout.
                    slWetter.Children.Clear();
                    // The labels and the visibility binding below resolve against instanceConfig
                    // through this binding context.
                    slWetter.BindingContext = Tools.instanceConfig;
                    var borderWetter = new BelraZo.SelveRo
                    {
                        ZIndex = 1000,
                        Opacity = 0, // Start unsichtbar
                        Radius = 16 * LayoutDimensions.Instance.reduzeFaktor,
                        Thickness = 1,
                        WidthRequest = borderWidth,
                        HeightRequest = borderWidth / 3 * 2.5,
                        VerticalOptions = LayoutOptions.Center,
                        Padding = new Thickness(
                            LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                            LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))
                    };
                    borderWetter.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
                    borderWetter.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

                    var grid = new Grid
                    {
                        ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
                        ColumnDefinitions =
    {
        new ColumnDefinition { Width = GridLength.Auto },
        new ColumnDefinition { Width = GridLength.Auto }
    },
                        RowDefinitions =
    {
        new RowDefinition { Height = GridLength.Star }
    },
                        HorizontalOptions = LayoutOptions.Center
                    };

                    var lblIcon = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelGemeindeStartWetter);
                    // Both labels use a quarter of the tile width. Example: borderWidth 180 gives
                    // 45.
                    lblIcon.FontSize = borderWidth / 4;
                    lblIcon.CustomFont = TextLabel.FontStyle.FontAwesomeRegular;
                    lblIcon.SetBinding(Label.TextProperty, "WetterIcon");
                    // The icon and temperature labels are hidden from the accessibility tree; the
                    // border carries a combined description instead.
                    AutomationProperties.SetIsInAccessibleTree(lblIcon, false);
                    grid.Add(lblIcon, 0, 0);

                    var lblWetter = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelGemeindeStartWetter);
                    lblWetter.FontSize = borderWidth / 4;

                    // Animation: Sobald Text gesetzt ist, blende den Rahmen ein
                    lblWetter.PropertyChanged += (sender, ev) =>
                    {
                        if (ev.PropertyName == Label.TextProperty.PropertyName && !string.IsNullOrEmpty(lblWetter.Text))
                        {
                            if (App.IsAnimationEnabled())
                                borderWetter.FadeTo(1, 250);
                            else
                                borderWetter.Opacity = 1; // kein Animieren, wenn deaktiviert
                        }
                    };

                    lblWetter.SetBinding(Label.TextProperty, "WetterTemp");
                    AutomationProperties.SetIsInAccessibleTree(lblWetter, false);

                    grid.Add(lblWetter, 1, 0);

                    borderWetter.Content = grid;

                    var tapGestureRecognizer = new TapGestureRecognizer();
                    tapGestureRecognizer.Tapped += (s, e) =>
                    {
                        // A tap asks the host to open the generic view with the weather function.
                        OnSwitchContent(s, new LoadContentEventArgs()
                        {
                            Target = LoadContentEventArgs.SwitchTarget.GenericView,
                            TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.wetter
                        });
                    };
                    borderWetter.GestureRecognizers.Add(tapGestureRecognizer);

                    // The HasWetter flag on instanceConfig decides whether the tile is shown at
                    // all, independent of the fade.
                    borderWetter.SetBinding(IsVisibleProperty, "HasWetter");

                    SemanticProperties.SetDescription(borderWetter, Texts.AppResourceTexts.lblAktuellesWetter + lblWetter.Text + Texts.AppResourceTexts.sprclicktoopen);
                    slWetter.Children.Add(borderWetter);

                });


            });

        }



        /// <summary>
        /// Recomputes padding and borderWidth from the current side container width, then rebuilds
        /// only the tiles that currently exist, and always the weather tile. Tiles that were never
        /// shown are not added here.
        /// </summary>
        public void ReloadLayout()
        {
            if (LayoutDimensions.Instance.isKioskLandscape)
            {
                if (LayoutDimensions.Instance.appSideContainerNavWidthCurrentWithFaktor > 0)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        if (mainGrid != null)
                        {
                            // Unlike the constructor, the vertical padding is 0 here; horizontal
                            // padding stays at 5% per side.
                            mainGrid.Padding = new Thickness(LayoutDimensions.Instance.appSideContainerNavWidthCurrentWithFaktor * 0.05, 0);
                            borderWidth = LayoutDimensions.Instance.appSideContainerNavWidthCurrentWithFaktor - mainGrid.Padding.HorizontalThickness;
                        }

                        // With a width that leaves nothing after padding, the existing tiles are
                        // left as they are.
                        if (borderWidth > 0)
                        {
                            // Clearing the field before the Load call is needed, because the Load
                            // method skips the build while the field is set.
                            if (copilotBorder != null)
                            {
                                slCopilot.Children.Remove(copilotBorder);
                                copilotBorder = null;
                                LoadCopilotButton();
                            }

							if (barriereFreiheitsBorder != null)
                            {
                                slBarrierefreiheit.Children.Remove(barriereFreiheitsBorder);
                                barriereFreiheitsBorder = null;
                                LoadBarrierefreiheitsButton();
                            }
							if (erkundenBorder != null)
							{
								slErkunden.Children.Remove(erkundenBorder);
								erkundenBorder = null;
								LoadErkundenButton();
							}
							if (borderLogo != null)
							{
				
								slLogo.Children.Remove(borderLogo);
                                borderLogo = null;
                                LoadLogo();
                               
							}
                            // Uses the connection stored by LoadData; the weather is fetched again
                            // and its tile is rebuilt at the new width.
                            LoadWetter(connection);


                        }
                    });
                }
            }

        }
    }

}
