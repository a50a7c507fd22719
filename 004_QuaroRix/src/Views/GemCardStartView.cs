/*
 * Shows a card screen for one municipality, choosing between a profile screen with a QR code and a
 * login screen with card number and PIN fields, depending on whether a card number or PIN is
 * stored in the settings database. LoadData is the entry point and rebuilds the whole layout on
 * every call. Login and logout both write or clear the stored settings and then call LoadData
 * again on the main thread. GetCard queries the card API on a background task and fills the shared
 * gemCardProfil object, then updates the QR code, the card-number label and, through
 * LoadProfilDetails, the profile panel on the main thread; a dispatcher timer repeats this every
 * 120 seconds while the profile screen exists. A horizontal action strip below offers either one
 * scan tile or the last-used menu items, and screenshots are disallowed while the profile screen
 * is shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using CommunityToolkit.Maui.Core;
using QuaroRix.Texts;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using System.Threading.Tasks;
using System.IO;
using ZXing.Net.Maui;
using ZXing.Net.Maui.Controls;
using System.Linq;
using Microsoft.Maui.Layouts;
using QuaroRix.Gem2GoCityCard;

namespace QuaroRix.Views
{
    public class GemCardStartView : ViewContainer
    {
        /// <summary>
        /// Scroll view that hosts the profile content; ProfilScreen replaces it with a new instance
        /// on each rebuild.
        /// </summary>
        TorreviaScrollView _profileScroll;
        /// <summary>
        /// Items of the horizontal action strip. The binding to it is OneTime, so the strip is
        /// updated only through Clear and AddRange on this same collection, whose change
        /// notifications the view follows.
        /// </summary>
        private RangeObservableCollection<itemBase> ItemsAction = new RangeObservableCollection<itemBase>();

        /// <summary>
        /// Kept so that login and logout can rebuild the view through LoadData with the same
        /// last-used list.
        /// </summary>
        List<menuItem> lastUsed;
        /// <summary>
        /// Created by ProfilScreen and only started there; LoadData stops the previous one before a
        /// rebuild replaces it.
        /// </summary>
        private IDispatcherTimer timer;
        private gemeindeKonfig gmdConfig;
        private Gem2GoHttpConnection connection;

        /// <summary>
        /// Shared between the background GetCard task, which writes it, and the profile grid, which
        /// uses it as BindingContext for its labels.
        /// </summary>
        private jsonGemCardProfil gemCardProfil = new jsonGemCardProfil();
        AbsoluteLayout alRootLayout;
        Grid mainGrid;
        private BarcodeGeneratorView qrCode;
        private BarcodeGeneratorView qrCodeFullscreen;
        private TextLabel pinCard;
        CachedImageFF picFullscreen;
        TextLabel tlLoginText;
        private TorreviaCollectionView collectionvItemsAction;
        private double curWidth = LayoutDimensions.Instance.appContainerWidth;
        private TorreviaMaterialTextField cardNrInput;
        private TorreviaMaterialTextField pinInput;

        /// <summary>
        /// Stored credentials read in the constructor, set after a successful login and cleared on
        /// logout; they decide which screen LoadData builds and are the values GetCard sends to the
        /// search endpoint.
        /// </summary>
        string gemcardPin;
        string gemcardCardNr;
        private CachedImageFF profilImage;
        private TorreviaExpander expander;

        public event ReloadStart OnReloadStart;
        public event EventHandler<MenuItemClickedEventArgs> MenuItemClicked;
        public event EventHandler AreaItemClicked;
        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            base.LayoutChildren(x, y, width, height);
        }

        /// <summary>
        /// Stops the periodic card refresh and re-allows screenshots before the base back handling
        /// runs.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            StopTimer();
            App.AllowScreenshot?.Invoke(true); // Screenshots wieder erlauben
            return base.OnBackButtonPressed();
        }
        /// <summary>
        /// Same cleanup as the back button path, so leaving the view by any route ends the refresh
        /// and lifts the screenshot block.
        /// </summary>
        public override async Task OnViewDisappeared()
        {
            StopTimer();
            App.AllowScreenshot?.Invoke(true); // Screenshots wieder erlauben
        }
        /// <summary>
        /// Reads the stored card number and PIN for the instance keyed by Tools.instanceConfig.Gnr;
        /// LoadData must be called afterwards to build any content.
        /// </summary>
        public GemCardStartView()
        {
            gemcardCardNr = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardCardNr);
			gemcardPin = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardPin);

		}
		/// <summary>
		/// Handles taps whose parameter is a highlightItem; any other event type is ignored.
		/// Amtstafel tiles open their attached file through a file action, every other tile
		/// switches to a generic view for its function.
		/// </summary>
		protected void DoSwitchContent(object sender, EventArgs e)
        {
            if (e is Microsoft.Maui.Controls.TappedEventArgs)
            {
                Microsoft.Maui.Controls.TappedEventArgs tappedEventArgs = (Microsoft.Maui.Controls.TappedEventArgs)e;
                highlightItem highlightItem = (highlightItem)tappedEventArgs.Parameter;
                // Items whose onrAsInt is zero or negative produce no navigation.
                if (highlightItem.onrAsInt > 0)
                {
                    if (highlightItem.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.amtstafel)
                    {
                        OnSwitchContent(sender, new ActionLoadEventArgs()
                        {
                            TypeOfAction = ActionType.File,
                            ActionValue = new FileData()
                            {
                                FileUrl = highlightItem.Datei,
                                FileSize = highlightItem.DateiSize,
                                FileBez = highlightItem.DateiBez,
                                FileExtension = highlightItem.DateiExtension,
                                Item = highlightItem
                            }
                        });
                    }
                    else
                    {
                        OnSwitchContent(sender, new LoadContentEventArgs()
                        {
                            Target = LoadContentEventArgs.SwitchTarget.GenericView,
                            TargetFunktion = highlightItem.KachelFunktion,
                            SourceItemData = highlightItem
                        });
                    }
                }
            }
        }

		/// <summary>
		/// Rebuilds the complete view: stores the inputs, builds a fresh main grid with the login
		/// or profile screen, reattaches the shared action strip and refills it. The timer is
		/// stopped first because ProfilScreen assigns a new timer to the field, and a running old
		/// one would otherwise be left ticking.
		/// </summary>
		public void LoadData(Gem2GoHttpConnection connection, gemeindeKonfig gmdConfig, List<menuItem> lastUsed)
		{
			this.lastUsed = lastUsed;

			this.connection = connection;
			this.gmdConfig = gmdConfig;
			StopTimer();
 
			// Row 0 takes the screen content, row 1 the action strip and row 2 the login button
			// that LoginScreen adds straight into this grid; row spacing is 2.5 percent of the
			// container height.
			mainGrid = new Grid()
			{
				RowSpacing = LayoutDimensions.Instance.appContainerHeight * 0.025,
				ColumnSpacing = 0
			};
			mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
			mainGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Star });
			mainGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
			mainGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });

			// Either stored value being non-empty is enough to show the profile screen; only when
			// both are empty does the login screen appear.
			if (!String.IsNullOrEmpty(gemcardCardNr) || !String.IsNullOrEmpty(gemcardPin))
			{
				var profilView = ProfilScreen();
				mainGrid.Add(profilView, 0, 0);
                App.AllowScreenshot?.Invoke(false); // Screenshots nicht erlauben
            }
            else
            {
				mainGrid.Add(LoginScreen(), 0, 0);
                App.AllowScreenshot?.Invoke(true); // Screenshots wieder erlauben
            }
			// The strip is created once and reused across rebuilds, so its layout, selection
			// handler and item template are attached only on the first call.
			if (collectionvItemsAction == null)
            {
				// Buttons (zuletzt angesschaut)
				collectionvItemsAction = new TorreviaCollectionView();
				collectionvItemsAction.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal)
				{
					ItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)
				};
				collectionvItemsAction.SetBinding(ItemsView.ItemsSourceProperty, new Microsoft.Maui.Controls.Binding()
				{
					Source = ItemsAction,
					Mode = BindingMode.OneTime
				});

				collectionvItemsAction.BackgroundColor = Colors.Transparent;
				collectionvItemsAction.HorizontalOptions = LayoutOptions.Center;

                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
					// On iOS the strip gets an explicit height: 2.5 label font sizes for the
					// caption plus the tile square, which is 70 percent of a quarter-width column,
					// plus a 12 spacing. With width 400, spacing16 16, spacing12 12 and font 14:
					// (100 - 16) * 0.7 + 12 = 70.8, cut to 70, plus 35 gives 105.
					collectionvItemsAction.HeightRequest = (int)(2.5 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionText, null).FontSize + (int)((LayoutDimensions.Instance.appContainerWidthCurrent / 4 - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)) * 0.7 + LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)));
                }
        
				// Only selections of menuItem objects are acted on; the scan tile opens the
				// camera, the logout tile asks for confirmation, all others are passed to
				// MenuItemClicked subscribers.
				collectionvItemsAction.SelectionChanged += (sender, e) =>
				{
					if (collectionvItemsAction.SelectedItem != null && collectionvItemsAction.SelectedItem.GetType() == typeof(menuItem))
					{
                        menuItem selectedItem = (menuItem)collectionvItemsAction.SelectedItem;
                        if (selectedItem.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.gemcardscan)
                        {
							this.StartQrCodeScanner();					
                        }
                        else if (selectedItem.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.gemcardlogout)
                        {
							// The button set depends on the platform: Yes and No for the first two
							// OnPlatform variants, Cancel and Ok for the third, and the check
							// below uses the matching confirming button for each.
							App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.lblHinweisLogoutConfirm, DeviceExtensions.OnPlatform<App.MessageBoxButtons>
								(
									App.MessageBoxButtons.Yes | App.MessageBoxButtons.No,
									App.MessageBoxButtons.Yes | App.MessageBoxButtons.No,
									App.MessageBoxButtons.Cancel | App.MessageBoxButtons.Ok
								),
								(b, c) =>
							{
								if (c.ButtonClicked == DeviceExtensions.OnPlatform<App.MessageBoxButtons>(App.MessageBoxButtons.Yes, App.MessageBoxButtons.Yes, App.MessageBoxButtons.Ok))
								{
									// Clearing the in-memory values makes the following LoadData
									// choose the login screen.
									gemcardPin = null;
									gemcardCardNr = null;

									// Removes all five stored card values, so the next constructor
									// run also starts at the login screen.
									SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardCardNr, null);
									SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardPin, null);
									SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardId, null);
									SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardCustomerId, null);
									SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardIdentificationId, null);

									// The dialog callback may not run on the UI thread, so the
									// rebuild is posted to it.
									MainThread.BeginInvokeOnMainThread(() =>
									{

										LoadData(connection, gmdConfig, this.lastUsed);
									});

								}
								
							});
                        }
                        else
                        {
							MenuItemClicked.Invoke(sender, new MenuItemClickedEventArgs()
							{
								MenuGuid = selectedItem.KachelGid,
								MenuGroupReihung = selectedItem.GruppeReihung,
								KachelFunktion = selectedItem.KachelFunktion
							});
						}                    
						// Clearing the selection lets the same tile be tapped again, since
						// SelectionChanged fires only when the selection changes.
						collectionvItemsAction.SelectedItem = null;
					}
				};
				collectionvItemsAction.ItemTemplate = ActionTemplate();
			}
			// The strip is still a child of the previous main grid after a rebuild and a view can
			// have only one parent, so it is detached before being added to the new grid.
			if (collectionvItemsAction.Parent != null)
			{
				((Grid)collectionvItemsAction.Parent).Remove(collectionvItemsAction);
			}

			mainGrid.Add(collectionvItemsAction, 0, 1);

			// The absolute root layout lets the fullscreen QR and picture overlays be added on top
			// of the main grid, which fills the whole area through proportional bounds.
			alRootLayout = new AbsoluteLayout();
			AbsoluteLayout.SetLayoutBounds(mainGrid, new Rect(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);

			alRootLayout.Children.Add(mainGrid);

			// Fills the strip after it is placed; the fill itself is posted to the main thread.
			BuildMostUsed(lastUsed);

			AbsoluteLayout.SetLayoutBounds(alRootLayout, new Rect(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(alRootLayout, AbsoluteLayoutFlags.All);
			Content = alRootLayout;
			IsClippedToBounds = true;
		}

        /// <summary>
        /// Builds the profile screen: a header row with the name and a scroll row with the QR code,
        /// the card-number label and the profile expander, plus two hidden fullscreen overlays. It
        /// also creates the refresh timer, starts the first card fetch and starts the timer, so the
        /// QR value and details arrive asynchronously after this returns.
        /// </summary>
        private Grid ProfilScreen()
        {

			Grid mg = new Grid()
			{
				ColumnSpacing = 0,
			};
			mg.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
			mg.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
			mg.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Star });

           _profileScroll = new TorreviaScrollView();   
           StackLayout stMain = new StackLayout()
            {
                Spacing = 0,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = LayoutDimensions.Instance.appContainerWidth,
            };


			// QR Code Fullscreen

			AbsoluteLayout alQrFull = new AbsoluteLayout()
			{
				Opacity = 0
			};
			// The QR overlay starts fully transparent and outside the visual tree; it covers the
			// whole root layout only after it is tapped open.
			AbsoluteLayout.SetLayoutBounds(alQrFull, new Rect(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(alQrFull, AbsoluteLayoutFlags.All);

			StackLayout stHintergrundQr = new StackLayout()
			{
				Opacity = 0.9,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Colors.Black
			};
			AbsoluteLayout.SetLayoutBounds(stHintergrundQr, new Rect(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(stHintergrundQr, AbsoluteLayoutFlags.All);
			alQrFull.Children.Add(stHintergrundQr);

			qrCodeFullscreen = new BarcodeGeneratorView
			{

				//QR Code
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.Center,
				Format = ZXing.Net.Maui.BarcodeFormat.QrCode
			};
			// The fullscreen QR is square, as wide as the current container minus the left and
			// right content spacing.
			qrCodeFullscreen.WidthRequest = qrCodeFullscreen.HeightRequest = LayoutDimensions.Instance.appContainerWidthCurrent - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);
			// Placed horizontally centered and 10 percent down from the top, sized by its own
			// width and height requests.
			AbsoluteLayout.SetLayoutBounds(qrCodeFullscreen, new Rect(0.5, 0.1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
			AbsoluteLayout.SetLayoutFlags(qrCodeFullscreen, AbsoluteLayoutFlags.PositionProportional);
			alQrFull.Children.Add(qrCodeFullscreen);

			TapGestureRecognizer tapQrBack = new TapGestureRecognizer();
			// Tapping anywhere on the open overlay fades it out, or hides it at once when
			// animations are off, and then removes it from the root layout.
			tapQrBack.Tapped += (s, e) =>
			{
				MainThread.BeginInvokeOnMainThread(async () =>
				{
					if (App.IsAnimationEnabled())
						await alQrFull.FadeTo(0, 250);
					else
						alQrFull.Opacity = 0;
					alRootLayout.Children.Remove(alQrFull);
					// The parent is cleared after removal so the next Add of the same overlay
					// starts from a detached view.
					alQrFull.Parent = null;
				});
			};
			alQrFull.GestureRecognizers.Add(tapQrBack);
			TapGestureRecognizer tapQrPage = new TapGestureRecognizer();

			// Shows the QR overlay; attached to the inner stack around the QR code, and does
			// nothing while the fullscreen QR view does not exist.
			tapQrPage.Tapped += async (s, e) =>
			{

				if (qrCodeFullscreen == null)
					return;
				await MainThread.InvokeOnMainThreadAsync(async () =>
				{
					alQrFull.Parent = null;
					alRootLayout.Children.Add(alQrFull);
					if (App.IsAnimationEnabled())
						await alQrFull.FadeTo(1, 250);
					else
						alQrFull.Opacity = 1;
				});
			};

			// QR Code
			qrCode = new BarcodeGeneratorView
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Format = ZXing.Net.Maui.BarcodeFormat.QrCode
			};
			// The font scale is clamped to at least 1, so only enlarged system fonts shrink the QR
			// code.
			double fontFaktor = LayoutDimensions.Instance.fontSkaleFaktor;
			if (fontFaktor <= 1)
				fontFaktor = 1;
			// Because of operator precedence the font scale only applies off iOS: iOS uses 30
			// percent of the container height, other platforms 0.33 divided by the scale. Height
			// 800 with scale 1.5 gives 240 on iOS and 800 * 0.22 = 176 elsewhere.
			int qrSize = (int)(LayoutDimensions.Instance.appContainerHeightCurrent * (DeviceInfo.Platform == DevicePlatform.iOS ? 0.3 : 0.33 / fontFaktor));
			// If the result is wider than the container, 66 percent of the width is used instead;
			// height 800, width 200 and scale 1 give 264, which falls back to 132.
			if (qrSize > LayoutDimensions.Instance.appContainerWidthCurrent)
				qrSize = (int)(LayoutDimensions.Instance.appContainerWidthCurrent * 0.66);
			qrCode.WidthRequest = qrCode.HeightRequest = qrSize;

			pinCard = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
			pinCard.HorizontalTextAlignment = TextAlignment.Center;

			profilImage = new CachedImageFF(false, true)
			{
				Aspect = Microsoft.Maui.Aspect.AspectFit,
				HorizontalOptions = LayoutOptions.End
			};

			// Profil Full Screen
			AbsoluteLayout alPictureFull = new AbsoluteLayout()
			{
				Opacity = 0
			};
			AbsoluteLayout.SetLayoutBounds(alPictureFull, new Rect(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(alPictureFull, AbsoluteLayoutFlags.All);

            StackLayout stHintergrund = new StackLayout()
			{
				Opacity = 0.9,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Colors.Black
			};
			AbsoluteLayout.SetLayoutBounds(stHintergrund, new Rect(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(stHintergrund, AbsoluteLayoutFlags.All);
			alPictureFull.Children.Add(stHintergrund);

			picFullscreen = new CachedImageFF(false, true)
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.Center,
				Aspect = Microsoft.Maui.Aspect.AspectFit
			};
			picFullscreen.WidthRequest = picFullscreen.HeightRequest = LayoutDimensions.Instance.appContainerWidthCurrent - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);
			AbsoluteLayout.SetLayoutBounds(picFullscreen, new Rect(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
			AbsoluteLayout.SetLayoutFlags(picFullscreen, AbsoluteLayoutFlags.PositionProportional);
			alPictureFull.Children.Add(picFullscreen);

			TapGestureRecognizer tapPictureBack = new TapGestureRecognizer();
			tapPictureBack.Tapped += (s, e) =>
			{
				MainThread.BeginInvokeOnMainThread(async () =>
				{
					if (App.IsAnimationEnabled())
						await alPictureFull.FadeTo(0, 250);
					else
						alPictureFull.Opacity = 0;
					alRootLayout.Children.Remove(alPictureFull);
					alPictureFull.Parent = null;
				});
			};
			alPictureFull.GestureRecognizers.Add(tapPictureBack);
			TapGestureRecognizer tapPictureSelect = new TapGestureRecognizer();
			// Tapping the small profile image opens the picture overlay; unlike the QR overlay the
			// fade-in is started without waiting for it.
			tapPictureSelect.Tapped += (s, e) =>
			{
				if(profilImage != null)
				{
					MainThread.BeginInvokeOnMainThread(() =>
					{
						alPictureFull.Parent = null;
						alRootLayout.Children.Add(alPictureFull);

						if (App.IsAnimationEnabled())
							alPictureFull.FadeTo(1, 250);
						else
							alPictureFull.Opacity = 1;
					});
				}
			};
			profilImage.GestureRecognizers.Add(tapPictureSelect);

            VerticalStackLayout stInner = new VerticalStackLayout()
			{
				Padding = new Thickness(0, 0, 0, (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot))	
			};
			// The inner stack is as tall as the QR code plus its bottom padding plus one font size
			// for the card-number line.
			stInner.HeightRequest = qrCode.HeightRequest + stInner.Padding.VerticalThickness + pinCard.FontSize;
			stInner.GestureRecognizers.Add(tapQrPage);

            TextLabel tlName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
			tlName.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, 0, 0);
            tlName.Text = Tools.GemCardWorldName;
            tlName.HorizontalTextAlignment = TextAlignment.Start;
			mg.Add(tlName, 0, 0);

			


            // The profile image is one third of that height; LoadProfilDetails derives its width
            // as 0.75 of this value and GetCard waits until it is set.
            profilImage.HeightRequest = stInner.HeightRequest / 3;

			VerticalStackLayout st = new VerticalStackLayout();
			st.Children.Add(qrCode);
			st.Children.Add(pinCard);

            stInner.Children.Add(st);
			stMain.Children.Add(stInner);

			// Holds the profile details built by LoadProfilDetails; its surrounding stack is
			// hidden when a card fetch fails and shown again once details load.
			expander = new TorreviaExpander(FontAwesome.FAUserCircle, AppResourceTexts.lblBotProfil);
			expander.Expanded += delegate (object s, ExpandedChangedEventArgs e) { };
			stMain.Children.Add(LayoutSettings.getLayoutLineColorGrays());

			VerticalStackLayout stBusinessContainer = new VerticalStackLayout()
			{
				Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0)
			};
			stBusinessContainer.Children.Add(expander);
			stMain.Children.Add(stBusinessContainer);
			stMain.Children.Add(LayoutSettings.getLayoutLineColorGrays());

            _profileScroll.Content = stMain;
			mg.Add(_profileScroll, 0, 1);
			
			// Every 120 seconds the tick calls GetCard again, so QR code and details are refreshed
			// while the timer runs.
			timer = Dispatcher.CreateTimer();
			timer.Interval = TimeSpan.FromSeconds(120);
			timer.Tick += (s, e) => {
				Logger.Log("Get Card");
				GetCard();
			};
			// The first fetch runs immediately instead of waiting for the first tick.
			GetCard();
			StartTimer();
			return mg;
        }
        /// <summary>
        /// Fetches the card on a background task with the stored card number and PIN, null values
        /// sent as empty strings and both URL-escaped. The outer StartNew is not awaited, so
        /// callers continue at once and exceptions in the lambda are not observed here.
        /// </summary>
        private void GetCard()
        {
			Task.Factory.StartNew(async () =>
			{			
                List<GemCardResponse>  resSearchCard = await Tools.GemCardApiInstance.getJson<List<GemCardResponse>>($"secure/customers/search?identifier={Uri.EscapeDataString(gemcardCardNr ?? string.Empty)}&pin={Uri.EscapeDataString(gemcardPin ?? string.Empty)}");
                // A fetch counts as successful only with a non-empty result list whose first entry
                // has an id; only that first entry is used.
                if (resSearchCard != null && resSearchCard.Count > 0 && !String.IsNullOrEmpty(resSearchCard[0].id)) 
                {
                    // The optional text fields are reset on each refresh so values from an earlier
                    // response do not remain when the new one lacks them.
                    gemCardProfil.GueltigAb = "";
                    gemCardProfil.GueltigBis = "";
                    gemCardProfil.CardTyp = "";
                    gemCardProfil.AgeName = "";
                    GemCardResponse gemcardResponse = resSearchCard[0];
                    // The customer id is stored again on every successful refresh.
                    SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardCustomerId, gemcardResponse.id);
					gemCardProfil.FirstName = gemcardResponse.firstName;
					gemCardProfil.LastName = gemcardResponse.lastName;
                    if (gemcardResponse.ageGroup != null && !String.IsNullOrEmpty(gemcardResponse.ageGroup.name))
                    {
                        gemCardProfil.AgeName = gemcardResponse.ageGroup.name; 
                    }

					
					// The picture is requested before checking identifications, but it is only
					// copied into the profile when an identification exists.
					GemCardImage profilImageData = await Tools.GemCardApiInstance.getJson<GemCardImage>($"secure/customers/{gemcardResponse.id}/picture");
                    // Photo, identification id and card number come only from the first
                    // identification; without one these fields keep their previous values.
                    if (gemcardResponse.identifications != null && gemcardResponse.identifications.Count > 0)
                    {
                        var first = gemcardResponse.identifications[0];
						gemCardProfil.Photo = profilImageData != null ? profilImageData.image : "";
						SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardIdentificationId, first.id);
						gemCardProfil.CardNr = first.idNumber.ToString();
						
						
                        if (!string.IsNullOrEmpty(first.fromDate))
                        {
                            DateTime dt = DateTime.MinValue;
                            // A date is shown only when it parses with the current culture and is
                            // later than DateTime.MinValue, formatted as day, month and four-digit
                            // year after the localized prefix.
                            if (DateTime.TryParse(first.fromDate, out dt) && dt > DateTime.MinValue)
                            {
                                gemCardProfil.GueltigAb = AppResourceTexts.lblBonusGueltigAb + ": " + dt.ToString("dd.MM.yyyy");
                            }
                        }
                        if (!string.IsNullOrEmpty(first.toDate))
                        {
                            DateTime dt = DateTime.MinValue;
                            if (DateTime.TryParse(first.toDate, out dt) && dt > DateTime.MinValue)
                            {
                                gemCardProfil.GueltigBis = AppResourceTexts.lblBonusGueltigBis + ": " + dt.ToString("dd.MM.yyyy");
                            }
                        }
                        if (first.type != null && !String.IsNullOrEmpty(first.type.name))
                        {
                            gemCardProfil.CardTyp = first.type.name;
                        }
                    }
                  

					// All control updates are posted to the main thread because this code runs on
					// a background task.
					MainThread.BeginInvokeOnMainThread(() =>
					{
                        if(qrCode != null)
                        {
                            // If an earlier failed fetch removed the QR code, it is put back as
                            // the first child of the stack that still holds the card-number label.
                            if(qrCode.Parent == null && pinCard != null && pinCard.Parent != null)
                            {
                                ((VerticalStackLayout)pinCard.Parent).Children.Insert(0, qrCode);
                            }
                            // Both QR views show the QRCode value of the first search result.
                            qrCode.Value = resSearchCard[0].QRCode;
                        }
                        if(qrCodeFullscreen != null)
                            qrCodeFullscreen.Value = resSearchCard[0].QRCode;
                        if (pinCard != null)
                            pinCard.Text = "Kartennummer: " + gemCardProfil.CardNr;
                    });
                    
                    try
                    {
                        // Details are built on a further task so the poll below does not hold up
                        // the QR update; exceptions from it are caught and dropped.
                        Task.Factory.StartNew(async () =>
                        {
                            try
                            {
								if (!string.IsNullOrEmpty(gemCardProfil.Photo))
								{
									// When a photo exists this polls every 25 ms until the image
									// has a height request, since -1 is the MAUI default for an
									// unset request and the detail layout sizes the photo from it.
									while (profilImage.HeightRequest == -1)
									{
										await Task.Delay(25);
									}
								}
								
								LoadProfilDetails();
                            }
                            catch (Exception ex)
                            {

                            }
                            
                        });
                    }
                    catch (Exception ex) { 
                        
                    }

                }
                else
                {
					// On a failed search the profile panel is hidden, the QR code is removed from
					// its stack and the label shows an error text instead of a card number.
					MainThread.BeginInvokeOnMainThread(() =>
					{
						if(expander != null && expander.Parent != null && expander.Parent.GetType() == typeof(VerticalStackLayout))
                        {
                            ((VerticalStackLayout)expander.Parent).IsVisible = false;
                        }
                        if (qrCode != null && qrCode.Parent != null && qrCode.Parent.GetType() == typeof(VerticalStackLayout))
						{
							((VerticalStackLayout)qrCode.Parent).Children.Remove(qrCode);
						}
						if (pinCard != null)
							pinCard.Text = "Kartendaten konnten nicht geladen werden!";
					});

				}
			});

		}

		/// <summary>
		/// Builds the profile panel on the main thread: a two-column grid with bound text labels on
		/// the left and the photo on the right, inside a bordered frame that replaces the expander
		/// content, after which the expander's stack is made visible.
		/// </summary>
		private void LoadProfilDetails()
		{
			MainThread.BeginInvokeOnMainThread(() =>
			{
				// The photo is given a 3:4 width to height ratio; a height of 100 gives a width of
				// 75.
				profilImage.WidthRequest = profilImage.HeightRequest * 0.75;
				Grid profileData = new Grid();
				profileData.ColumnDefinitions = new ColumnDefinitionCollection()
				{
					new ColumnDefinition() {Width = GridLength.Star},
					new ColumnDefinition() {Width = GridLength.Auto},
				};
				// ROW 0
				profileData.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
				profileData.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);
				// The labels below bind by property name to the shared profile object.
				profileData.BindingContext = gemCardProfil;
				VerticalStackLayout leftVStack = new VerticalStackLayout()
				{
					HorizontalOptions = LayoutOptions.StartAndExpand,
				};
				// The left column width is the container minus both content spacings, twice the
				// frame padding of spacing16, the photo width, the column spacing and 5. With 400,
				// 16, 16, 16, 75 and 12: 400 - 32 - 32 - 75 - 12 - 5 = 244.
				leftVStack.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrent - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) - (2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)) - profilImage.WidthRequest - profileData.ColumnSpacing - 5;


				// name
				TextLabel name = null;
				name = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockText);
				name.Text = AppResourceTexts.frmName;
				name.VerticalTextAlignment = TextAlignment.Center;
				leftVStack.Children.Add(name);
				TextLabel name2 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockSubHeader);
				name2.SetBinding(Label.TextProperty, new Microsoft.Maui.Controls.Binding("FirstName"));
				name2.VerticalTextAlignment = TextAlignment.Center;
                leftVStack.Children.Add(name2);
				TextLabel name3 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockHeader);
				name3.SetBinding(Label.TextProperty, new Microsoft.Maui.Controls.Binding("LastName"));
				name3.VerticalTextAlignment = TextAlignment.Center;
				leftVStack.Children.Add(name3);

				TextLabel hint = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockText);
				hint.Text = "";
                hint.VerticalTextAlignment = TextAlignment.Center;
                leftVStack.Children.Add(hint);

				TextLabel name4 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockHeader);
				name4.SetBinding(Label.TextProperty, new Microsoft.Maui.Controls.Binding("AgeName"));
				name4.VerticalTextAlignment = TextAlignment.Center;
				leftVStack.Children.Add(name4);

				TextLabel name5 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockHeader);
				name5.SetBinding(Label.TextProperty, new Microsoft.Maui.Controls.Binding("CardTyp"));
				name5.VerticalTextAlignment = TextAlignment.Center;
				leftVStack.Children.Add(name5);

				TextLabel name6 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockHeader);
				name6.SetBinding(Label.TextProperty, new Microsoft.Maui.Controls.Binding("GueltigAb"));
				name6.VerticalTextAlignment = TextAlignment.Center;
				leftVStack.Children.Add(name6);

				TextLabel name7 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockHeader);
				name7.SetBinding(Label.TextProperty, new Microsoft.Maui.Controls.Binding("GueltigBis"));
				name7.VerticalTextAlignment = TextAlignment.Center;
				leftVStack.Children.Add(name7);


                profileData.Add(leftVStack, 0, 0);
				// On a repeated refresh the photo still sits in the previous picture stack, which
				// holds only it, so that stack is emptied to let the same image join the new one.
				if (profilImage != null && profilImage.Parent != null && profilImage.Parent.GetType() == typeof(VerticalStackLayout))
                {
					((VerticalStackLayout)profilImage.Parent).Children.Clear();
				}
				// The photo column is added only when a photo string exists; otherwise the grid
				// has just the text column.
				if (!String.IsNullOrEmpty(gemCardProfil.Photo))
                {
					try
					{
						// The photo is Base64 text; each image source opens a new stream over the
						// same decoded bytes. A decode failure is swallowed and the picture stack
						// is still added.
						var imageBytes = Convert.FromBase64String(gemCardProfil.Photo);
						profilImage.Source = ImageSource.FromStream(() => new MemoryStream(imageBytes));

						picFullscreen.Source = ImageSource.FromStream(() => new MemoryStream(imageBytes));
					}
					catch (Exception ex) { }
					VerticalStackLayout stPicture = new VerticalStackLayout()
					{
						VerticalOptions = LayoutOptions.Center,
						HorizontalOptions = LayoutOptions.End,
					};
					stPicture.Children.Add(profilImage);

					profileData.Add(stPicture, 1, 0);
				}
				

				// The frame stroke follows the theme color through a binding and its corner radius
				// scales with the reduce factor.
				SelveRo frame = new SelveRo();
				frame.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));               
				frame.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
				frame.Thickness = 1;
				frame.Radius = (CornerRadius)(14 * LayoutDimensions.Instance.reduzeFaktor);
				frame.Content = profileData;
                
				VerticalStackLayout stTemp = new VerticalStackLayout()
				{
					Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
					Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))
				};
				stTemp.Children.Add(frame);
				// Each refresh replaces the expander content with a freshly built panel.
				expander.Content = stTemp;

				if(expander != null && expander.Parent != null && expander.Parent.GetType() == typeof(VerticalStackLayout))
				{
					((VerticalStackLayout)expander.Parent).IsVisible = true;
				}
			});

		}
		/// <summary>
		/// Builds the login screen: a header row and a scrolled description with card number and
		/// PIN fields. The login button is added straight into mainGrid row 2 rather than into the
		/// returned grid, so mainGrid must already exist, which LoadData ensures by creating it
		/// first.
		/// </summary>
		private Grid LoginScreen()
		{

			Grid mg = new Grid()
			{
				ColumnSpacing = 0,
			};
			mg.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
			mg.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
			mg.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Star });
			TorreviaScrollView sv = new TorreviaScrollView();
			StackLayout st = new StackLayout()
			{
				Spacing = LayoutDimensions.Instance.reduzeFaktor * 6,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot))
			};

			TextLabel tlBotDesc = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
			tlBotDesc.Text = "Um sich zu registrieren, klicke entweder auf \"Scannen\" und scanne den QR Code der Karte oder gib die Kartennummer ein";
			tlBotDesc.HorizontalTextAlignment = TextAlignment.Center;

			StackLayout stLogin = new StackLayout()
			{
				Spacing = 0
			};

			cardNrInput = new TorreviaMaterialTextField(true, true)
			{
				Placeholder = "Kartennummer",				
			};

			pinInput = new TorreviaMaterialTextField(true, true)
			{
				Placeholder = "Pin",				
			};

			stLogin.Children.Add(cardNrInput);
			stLogin.Children.Add(pinInput);



			st.Children.Add(tlBotDesc);
			st.Children.Add(stLogin);


			TextLabel tlFirma = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
			tlFirma.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, 0, 0);
			tlFirma.Text = Tools.GemCardWorldName;
			tlFirma.HorizontalTextAlignment = TextAlignment.Start;
			mg.Add(tlFirma, 0, 0);

			sv.Content = st;		
			mg.Add(sv, 0, 1);

			TorreviaIconButton btnAddProfil = new TorreviaIconButton(AppResourceTexts.lblNewUser);
			btnAddProfil.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));

			// Validates that both fields are filled, then searches for the customer with the typed
			// card number and PIN; a hit stores the credentials and rebuilds, a miss or empty
			// field shows an error dialog.
			btnAddProfil.Tapped += (async(object s, Microsoft.Maui.Controls.TappedEventArgs e) =>
			{

				string alertMessage = "";
				bool hasError = false;
				string pin = pinInput.Text;
				string cardNr = cardNrInput.Text;

                // Card number and PIN are both required before any request is sent.
                if (string.IsNullOrEmpty(pinInput.Text) || string.IsNullOrEmpty(cardNrInput.Text))
                {
					alertMessage += "Du musst die Kartennnummer und den Pin eingeben!";
					hasError = true;
                }
                if (!hasError)
                {
					List<GemCardResponse> customer = await Tools.GemCardApiInstance.getJson<List<GemCardResponse>>($"secure/customers/search?identifier={Uri.EscapeDataString(cardNr)}&pin={Uri.EscapeDataString(pin)}");
					// As in GetCard, success needs a non-empty result with an id on its first
					// entry.
					if (customer != null && customer.Count > 0 && !String.IsNullOrEmpty(customer[0].id))
					{
						SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardCustomerId, customer[0].id);
						if (customer[0].identifications != null && customer[0].identifications.Count > 0 && !String.IsNullOrEmpty(customer[0].identifications[0].idCode))
                        {
							// When the first identification has an idCode, that code is stored as
							// the card number instead of the typed text, while the in-memory field
							// below keeps the typed value for this session's requests.
							SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardCardNr, customer[0].identifications[0].idCode);
							SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardIdentificationId, customer[0].identifications[0].id);

						}
                        else
                        {
							SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardCardNr, cardNr);
						}
						// The PIN is stored as typed.
						SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardPin, pin);
						gemcardPin = pin;
						gemcardCardNr = cardNr;
						// The rebuild now sees a stored value and shows the profile screen.
						MainThread.BeginInvokeOnMainThread(async () =>
						{
							LoadData(connection, gmdConfig, this.lastUsed);
						});

					}
                    else
                    {
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, "Anmeldung fehlgeschlagen! Bitte überprüfe deine Eingaben und versuche es erneut", App.MessageBoxButtons.Ok, null);
                    }
                }
                else
                {
					App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, alertMessage, App.MessageBoxButtons.Ok, null);
				}
			});
			mainGrid.Add(btnAddProfil, 0, 2);
			return mg;
		}

        /// <summary>
        /// Raises MenuItemClicked with this view as sender, only when there are subscribers.
        /// </summary>
        public void OnMenuItemClicked(MenuItemClickedEventArgs menuItemClickedEventArgs)
        {
            if (MenuItemClicked != null)
                MenuItemClicked.Invoke(this, menuItemClickedEventArgs);
        }

        /// <summary>
        /// Fills the action strip; a null or empty list leaves it unchanged. Without a stored card
        /// number the strip gets a single scan tile, otherwise the given last-used items.
        /// </summary>
        public void BuildMostUsed(List<menuItem> lastUsed)
        {
            if (lastUsed != null && lastUsed.Any())
            {
                if(String.IsNullOrEmpty(gemcardCardNr))
                {
                    List<menuItem> lastUsedScan = new List<menuItem>();
                    lastUsedScan.Add(new menuItem()
                    {
                        FontChar = FontAwesome.FAQrcode,
                        Text = "Scannen",
                        KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gemcardscan
                    });
					// The collection is bound to the strip, so its changes are posted to the main
					// thread.
					MainThread.BeginInvokeOnMainThread(() =>
					{
						ItemsAction.Clear();
						ItemsAction.AddRange(lastUsedScan, NotifyCollectionChangedAction.Add);
					});
				}
                else
                {
					MainThread.BeginInvokeOnMainThread(() =>
					{
						ItemsAction.Clear();
						ItemsAction.AddRange(lastUsed, NotifyCollectionChangedAction.Add);
					});
				}
			}
        }
		
		/// <summary>
		/// Checks camera permission; if it has to be requested, the callback calls this method
		/// again once granted. With permission the scanner opens in a fullscreen bottom sheet.
		/// </summary>
		private void StartQrCodeScanner()
        {
			App.AppPermission[] requiredPermissions = new App.AppPermission[] { App.AppPermission.Camera };
			bool hasPermission = App.CheckPermission.Invoke(requiredPermissions, true, (allowed) =>
			{
				if (allowed)
					StartQrCodeScanner();
			});
			if (hasPermission)
			{
				// The scanner height is the container height minus two top and bottom bar heights,
				// and on iOS also minus the bottom safe area when there is one.
				double height = LayoutDimensions.Instance.appContainerHeight - 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBottomBar);
				if (DeviceInfo.Platform == DevicePlatform.iOS && Tools.safeArea.Bottom > 0)
                {
					height -= Tools.safeArea.Bottom;
				}
				var myQrScanner = new qrScanView(height, true)
				{
					HeightRequest = height
				};
				myQrScanner.SwitchContent += (s, e) => { };
				myQrScanner.GoBack += (s, ef) => { };
				myQrScanner.LoadDetailData(null);
                // Each finished detection is forwarded with the camera view so the handler can
                // switch the camera off.
                myQrScanner.cameraBarcodeReaderView.OnDetectionFinished += (s, e) => {
                    BarcodesDetected(s, e, myQrScanner.cameraBarcodeReaderView);
                };
                OnSwitchContent(this, new LoadBottomFullscreenSheetEventArgs()
                {
                    Meldung = AppResourceTexts.lblQrScanner,
                    Content = myQrScanner,
                    DisableScrollView = true
                });
			}
		}

        /// <summary>
        /// Handles a detection: results are ignored when empty or when the camera is already off,
        /// so only the first detection after opening is used. It raises the bottom sheet switch
        /// with empty arguments, wraps the first result into a ZXing result and writes its digits
        /// into the card-number field.
        /// </summary>
        void BarcodesDetected(object sender, BarcodeScanning.OnDetectionFinishedEventArg e, BarcodeScanning.CameraView scanner)
        {
            if (e == null || e.BarcodeResults == null || e.BarcodeResults.Count <= 0 || !scanner.CameraEnabled)
                return;

            // Switching the camera off makes further detection callbacks return at the check
            // above.
            scanner.CameraEnabled = false;

            MainThread.BeginInvokeOnMainThread(() =>
            {
                OnSwitchContent(this, new LoadBottomFullscreenSheetEventArgs());
            });

            BarcodeScanning.BarcodeResult r = (BarcodeScanning.BarcodeResult)e.BarcodeResults.FirstOrDefault();
            List<ZXing.ResultPoint> t = new List<ZXing.ResultPoint>();
            // The ZXing result is built from the raw value and bytes with no result points and is
            // marked as a QR code.
            ZXing.Result res = new ZXing.Result(
                r.RawValue,
                r.RawBytes,
                t.ToArray(),
                ZXing.BarcodeFormat.QR_CODE
            );

            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (res != null && res.Text != "")
                {
                    try
                    {
                        // Only digits are kept, so a scanned text of AB-12 34 fills the field with
                        // 1234; the field requires the login screen to have been built.
                        string numericValue = new string(res.Text.Where(char.IsDigit).ToArray());

                        cardNrInput.Text = numericValue;


                    }
                    catch (Exception ex) {
						Logger.Log("GEM2GO: GEMCARD QR scan failed: " + ex.ToString());
					}
                }
            });

        }

		/// <summary>
		/// Starts the refresh timer only when it exists and is not running, so repeated calls do
		/// nothing.
		/// </summary>
		private void StartTimer()
        {
			if (timer != null && !timer.IsRunning)
			{
				timer.Start();
			}
		}
		/// <summary>
		/// Stops the timer only when it exists and runs, which lets every cleanup path call this
		/// without checks.
		/// </summary>
		private void StopTimer()
		{
			if(timer != null && timer.IsRunning)
			{
				timer.Stop();
			}
		}

        
        /// <summary>
        /// Item template for the action strip: a rounded square with the item's icon above its
        /// caption. The column is a quarter of the container width minus spacing16, the square 70
        /// percent of that and the icon font size the square width divided by 2.5; with width 400
        /// and spacing 16 that is 84, 58.8 and 23.52.
        /// </summary>
        private DataTemplate ActionTemplate()
        {
            return new DataTemplate(() =>
            {

                FontAwesomeIconTextLabel imgFont = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction);

                Grid gridMain = new Grid()
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    RowDefinitions = new RowDefinitionCollection()
                        {
                            new RowDefinition{ Height=GridLength.Auto },
                            new RowDefinition{ Height=GridLength.Auto },
                        },
                };

                double cWidth = ((LayoutDimensions.Instance.appContainerWidthCurrent) / 4) - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);
                gridMain.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                   new ColumnDefinition { Width = cWidth}
                };

                gridMain.ColumnSpacing = 0;
                gridMain.RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4);

                SelveRo sl = new SelveRo()
                {
                    WidthRequest = cWidth * 0.7,
                    HeightRequest = cWidth * 0.7,
                    Radius = (CornerRadius)(14 * LayoutDimensions.Instance.reduzeFaktor),
                    Padding = (Thickness)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)

                };
                // The tile background follows the primary theme color through a binding.
                sl.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary300"));
                sl.VerticalOptions = LayoutOptions.FillAndExpand;
                sl.HorizontalOptions = LayoutOptions.FillAndExpand;

                imgFont.FontSize = sl.WidthRequest / 2.5;
                imgFont.SetBinding(Label.TextProperty, "FontChar", BindingMode.OneTime);
                imgFont.SetBinding(VisualElement.IsVisibleProperty, "HasFontAwesomeIcon", BindingMode.OneTime);
                imgFont.VerticalOptions = LayoutOptions.Center;
                imgFont.HorizontalOptions = LayoutOptions.Center;
                imgFont.HorizontalTextAlignment = TextAlignment.Center;
                imgFont.VerticalTextAlignment = TextAlignment.Center;
                sl.Content = imgFont;
                gridMain.Add(sl, 0, 0);

                TextLabel lblText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionText);
                // The icon's alternate text follows the caption plus a button suffix; the handler
                // is attached before the binding so the first bound value also sets it.
                lblText.PropertyChanged += (sender, ev) =>
                {
                    if (ev.PropertyName == Label.TextProperty.PropertyName)
                    {
                        imgFont.AltText = lblText.Text + " " + AppResourceTexts.lblSchaltfläche;
                    }
                };
                lblText.SetBinding(Label.TextProperty, "Title", BindingMode.OneTime);
                lblText.WidthRequest = cWidth;
                gridMain.Add(lblText, 0, 1);

                return gridMain;

            });
        }

        /// <summary>
        /// Signature for OnReloadStart handlers, which receive an int named gnr.
        /// </summary>
        public delegate void ReloadStart(int gnr);
      
    }
}
