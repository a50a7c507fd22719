/*
 * Shows arbitrary views in a bottom sheet over the page. A dimmed backdrop and a pannable content
 * panel share one grid cell, and the whole control sits below the visible area via TranslationY
 * until it is opened. ShowBottomInfoSheet wraps the supplied content in a header bar, an optional
 * scroll view and an optional bottom bar, sizes it against the container height, installs it
 * through SheetContent and then calls OpenSheet, which slides the panel in and may start an
 * auto-close countdown. CloseSheet is reached from a backdrop tap, the close icon, a long downward
 * pan, the back button or the countdown. The closingSheet flag stops closes from overlapping, and
 * externalViewContainers acts as a back stack that CanGoBack walks and CloseSheet empties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using QuaroRix.Views;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Primitives;
using Microsoft.Maui.Storage;
using Font = Microsoft.Maui.Font;

namespace QuaroRix
{
	public class BottomSheetExternal : ContentView
	{
		/// <summary>
		/// Seconds left on the auto-close countdown. The value 5 also marks "no countdown running":
		/// SetAutoClose starts a new timer only when it reads 5, and the timer sets it back to 5
		/// when it finishes.
		/// </summary>
		private int autoCloseTimer = 5;
		private BoxView backdrop;
		/// <summary>
		/// Animation length in milliseconds for OpenSheet, and for CloseSheet whenever it is given
		/// a closeDuration of 0.
		/// </summary>
		private uint duration = 250;
		private PanContainer panContainer;
		public ContentView sheet;

		// Auto close options
		private bool autoCloseAktiv;
		/// <summary>
		/// True while CloseSheet is running, so a second close request during the animation returns
		/// at once. It is reset both after a normal close and in the catch.
		/// </summary>
		public bool closingSheet;

		// Data
		private busyIndicatorView busyIndicator;
		/// <summary>
		/// Stack of containers shown in the sheet, with the current one last. CanGoBack steps back
		/// through it, and CloseSheet clears it and restores the fixed screen orientation.
		/// </summary>
		public List<ViewContainer> externalViewContainers;
		/// <summary>
		/// Last vertical offset seen while a pan was running. The Completed branch reads it to
		/// choose between snapping open and closing.
		/// </summary>
		private double currentPosition;

		/// <summary>
		/// The raw content view from the latest ShowBottomInfoSheet call, not the wrapper layout
		/// around it. Back handling and disappearance notifications go to this view.
		/// </summary>
		public View sheetItemContent;

		public delegate void Closed();
		/// <summary>
		/// Raised after closes started from the pan gesture, a backdrop tap, the close icon or the
		/// auto-close timer. The back-button path and direct CloseSheet calls do not raise it.
		/// </summary>
		public event Closed OnPanClosed;

		public BottomSheetExternal(busyIndicatorView busyIndicator)
		{
			this.busyIndicator = busyIndicator;
			externalViewContainers = new List<ViewContainer>();

			InputTransparent = false;

			// Make drawer in background and fill page, make also default bottomsheet
			var grid = new Grid();

			// Full-size black layer that starts transparent. OpenSheet fades it to 0.4 to dim the
			// page, and tapping it closes the sheet.
			backdrop = new BoxView
			{
				Opacity = 0,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Color = Colors.Black,
				InputTransparent = false
			};
			AutomationProperties.SetIsInAccessibleTree(backdrop, false);

			var backdropGestureRecognizer = new TapGestureRecognizer();
			backdropGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
			backdrop.GestureRecognizers.Add(backdropGestureRecognizer);

			grid.Add(backdrop, 0, 0);

			// Anchored to the bottom edge. The pan recognizer sits on this container, but the
			// handler moves the inner sheet.
			panContainer = new PanContainer
			{
				VerticalOptions = LayoutOptions.End
			};
			

			var panGestureRecognizer = new PanGestureRecognizer();
			panGestureRecognizer.PanUpdated += PanGestureRecognizer_PanUpdated;
			panContainer.GestureRecognizers.Add(panGestureRecognizer);

			sheet = new ContentView();
			sheet.BindingContext = this;
			sheet.VerticalOptions = LayoutOptions.End;
			sheet.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
			// This top padding of 15 is also reused as the header bar's bottom padding and counted
			// in the height budget in ShowBottomInfoSheet.
			sheet.Padding = new Thickness(0, 15, 0, 0);

			panContainer.Content = sheet;
			grid.Add(panContainer, 0, 0);
			Content = grid;
			// Starts one full container height down, so the sheet is off-screen until OpenSheet
			// brings the control back to MainTranslationY.
			TranslationY = LayoutDimensions.Instance.appContainerHeight;
		}

		public virtual async Task OnViewAppeared()
		{
		}

		/// <summary>
		/// Tells the outgoing content it is leaving. Only an exact telteviaView (not a subclass)
		/// gets Dismiss, and any ViewContainer has its own OnViewDisappeared awaited. The
		/// SheetContent setter calls this before it detaches the old content.
		/// </summary>
		public virtual async Task OnViewDisappeared()
		{
			if(sheetItemContent != null)
			{
				if (sheetItemContent.GetType() == typeof(telteviaView))
				{
					var bmp = (telteviaView)sheetItemContent;
					bmp.Dismiss();
				}

				if (sheetItemContent is ViewContainer)
				  await ((ViewContainer)sheetItemContent).OnViewDisappeared();
			}
		}

		public Thickness SheetPadding
		{
			get { return sheet.Padding; }
			set { sheet.Padding = value; }
		}

		public bool HasContent => SheetContent != null;

		public View SheetContent
		{
			get => sheet.Content;
			// For a new view, the content is swapped first and then OnViewAppeared runs. For null,
			// the disappearance hook runs while the old view is still attached, and only then is
			// the content cleared. The hooks are not awaited, so only exceptions thrown before
			// their first await reach this catch. Any caught exception leaves the sheet empty and
			// is logged.
			set
			{
				try
				{
					if (value != null)
					{
						sheet.Content = value;
						OnViewAppeared();
					}
					else
					{
						OnViewDisappeared();
						sheet.Content = value;
					}
				}
				catch (Exception e)
				{
					sheet.Content = null;
					Logger.Log.Invoke(e.ToString());
				}
			}
		}

		public async void PanGestureRecognizer_PanUpdated(object sender, PanUpdatedEventArgs e)
		{
			try
			{
				// While the pan runs, every offset is recorded, but only downward offsets (TotalY
				// > 0) move the sheet. Upward drags leave it where it is.
				if (e.StatusType == GestureStatus.Running)
				{
					currentPosition = e.TotalY;

					if (e.TotalY > 0)
						panContainer.Content.TranslationY = e.TotalY;
				}
				else if (e.StatusType == GestureStatus.Completed)
				{
					// Decides by the last running offset against 55% of the sheet height. For a
					// sheet 600 high the limit is 330: a release at 200 snaps back open, while one
					// at 400 closes the sheet and raises OnPanClosed.
					var s = sheet.Height * 0.55;

					if (currentPosition < s)
					{
						await OpenSheet();
					}
					else
					{
						await CloseSheet();

						OnPanClosed?.Invoke();
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log.Invoke(ex.ToString());
			}
		}

		public async Task OpenSheet(bool autoClose = false)
		{
			try
			{
				// Moves the whole control from its parked offset to the main position first.
				// Without this, the backdrop and sheet would animate while still off-screen.
				TranslationY = LayoutDimensions.Instance.MainTranslationY;

				if (App.IsAnimationEnabled())
				{
					// The backdrop fade and the slide to 0 run at the same time. When animations
					// are off, both end values are set directly.
					await Task.WhenAll(
						backdrop.FadeTo(0.4, duration),
						sheet.TranslateTo(0, 0, duration, Easing.SinIn)
					);
				}
				else
				{
					backdrop.Opacity = 0.4;
					sheet.TranslationY = 0;
				}
				
				// Runs only after the sheet is in place. It then starts, restarts or cancels the
				// countdown and moves screen-reader focus into the sheet.
				SetAutoClose(autoClose);
				panContainer.SetSemanticFocus();
			}
			catch (Exception e)
			{
				Logger.Log.Invoke(e.ToString());
			}
		}

		public async Task CloseSheet(bool clearContent = false, uint closeDuration = 0)
		{
			try
			{
				// A call made while another close is still animating returns at once. It does not
				// wait for that close to finish.
				if (!closingSheet)
				{
					closingSheet = true;

					if (App.IsAnimationEnabled())
					{
						await Task.WhenAll(
							backdrop.FadeTo(0, closeDuration != 0 ? closeDuration : duration),
							sheet.TranslateTo(0, sheet.Height, closeDuration != 0 ? closeDuration : duration, Easing.SinIn)
						);
					}
					else
					{
						backdrop.Opacity = 0;
						sheet.TranslationY = sheet.Height;
					}

					// Clearing goes through the SheetContent setter, so the content still gets its
					// disappearance notification.
					if (clearContent)
						SheetContent = null;

					closingSheet = false;
					// Parks the control one container height below the main position again, ready
					// for the next OpenSheet.
					TranslationY = LayoutDimensions.Instance.MainTranslationY + LayoutDimensions.Instance.appContainerHeight;

					// The orientation is restored only if containers were stacked. When the stack
					// is already empty, it is left alone.
					if (externalViewContainers.Any())
					{
						externalViewContainers.Clear();
						App.SetFixedScreenOrientation(LayoutDimensions.Instance.isUserLandscape);
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log.Invoke(e.ToString());
				closingSheet = false;
			}
		}

		private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
			try
			{
				await CloseSheet();

				OnPanClosed?.Invoke();
			}
			catch (Exception ex)
			{
				Logger.Log.Invoke(ex.ToString());
			}
		}

		private void SetAutoClose(bool autoClose)
		{
			// autoCloseAktiv is read by the running timer. Setting it to false here makes a
			// pending countdown end without closing.
			autoCloseAktiv = autoClose;

			if (autoClose)
			{
				// Ticks every second from 5: 4, 3, 2, 1, 0, -1. On the sixth tick, about six
				// seconds in, the counter drops below zero. The close is then attempted, the
				// counter goes back to 5 and the timer stops by returning false. If the counter is
				// not 5, a countdown is treated as already running and is simply restarted from 5.
				if (autoCloseTimer == 5)
				{
					Device.StartTimer(new TimeSpan(0, 0, 0, 1), () =>
					{
						Logger.Log.Invoke("TIMER: " + autoCloseTimer);
						autoCloseTimer--;

						if (autoCloseTimer < 0)
						{
							// The close check runs off the UI thread and only posts CloseSheet to
							// the main thread. It closes only if the control still accepts input
							// and auto-close is still active.
							Task.Factory.StartNew(async () =>
							{
								if (!InputTransparent && autoCloseAktiv)
								{
									Logger.Log.Invoke("CLOSE SHEET");
									MainThread.BeginInvokeOnMainThread(async () =>
									{
										await CloseSheet();
										OnPanClosed?.Invoke();
									});
								}
							});

							autoCloseTimer = 5;
							return false;
						}

						return true;
					});
				}
				else
				{
					autoCloseTimer = 5;
				}
			}
			else autoCloseAktiv = false;
		}

        /// <summary>
        /// All view building runs on the main thread. The result is a vertical stack: header bar,
        /// then the content (wrapped in a scroll view unless it is a TorreviaCollectionView or
        /// scrolling is disabled), then an optional bottom bar. viewContainers may be null, as when
        /// CanGoBack re-shows a previous container.
        /// </summary>
        public void ShowBottomInfoSheet(LoadBottomExternalSheetEventArgs sheetItem, List<MainPageViewContainer> viewContainers)
		{
			MainThread.BeginInvokeOnMainThread(() =>
			{
				// Buttonbar
				var parentControl = new StackLayout
				{
					VerticalOptions = LayoutOptions.Start,
					Spacing = 0
				};

				// Buttonbar
				var buttonGrid = new Grid()
				{
					Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), SheetPadding.Top),
					ColumnDefinitions = new ColumnDefinitionCollection
					{
						new ColumnDefinition { Width = GridLength.Auto },
						new ColumnDefinition { Width = GridLength.Star }
					},
					RowDefinitions =
										{
											new RowDefinition {Height = GridLength.Star}
										}
				};

				#region BottomSheet Close Button

				var closeContainer = new Grid()
				{
					Padding = new Thickness(0, 0, 0, 0),
					ColumnDefinitions =
								{
									new ColumnDefinition { Width = GridLength.Auto },
									new ColumnDefinition { Width = GridLength.Auto }
								},
					RowDefinitions =
								{
									new RowDefinition {Height = GridLength.Star}
								},
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)
				};

				// Wenn man WebnavigationBar hat, hat man schon das Close Zeichen im BottomSheet
                bool showWebNavigationBar = sheetItem.Content != null && sheetItem.Content is ViewContainer && ((ViewContainer)sheetItem.Content).ShowBotNavigationBar;

                var closeIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightSecondary, null);
                closeIcon.Text = FontAwesome.FATimes;
                closeIcon.FontSize = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) / 3;
                closeIcon.VerticalOptions = LayoutOptions.Center;
                closeIcon.HorizontalOptions = LayoutOptions.Center;
                TapGestureRecognizer closeTapGestureEvent = new TapGestureRecognizer();
                closeTapGestureEvent.Tapped += async (s, e) =>
                {
                    await CloseSheet(true);
                    OnPanClosed?.Invoke();
                };

                closeContainer.Add(closeIcon, 0, 0);

                var closeText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBottomSheetNavText, null, false);
                closeText.Text = AppResourceTexts.txtBacktoGEM2GO;
                // Copies the icon size as it stands now, which is a third of the TopBar height.
                // The later change to the icon size does not reach this label.
                closeText.FontSize = closeIcon.FontSize;
                closeText.VerticalOptions = LayoutOptions.Center;
                closeText.HorizontalOptions = LayoutOptions.Center;

                if (showWebNavigationBar) closeContainer.Add(closeText, 1, 0);
                closeContainer.GestureRecognizers.Add(closeTapGestureEvent);

                buttonGrid.Add(closeContainer, 0, 0);

                #endregion BottomSheet Close Button

                #region Label

                var headerText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderBottomSheetFullscreen, null, false);
				headerText.Text = !string.IsNullOrEmpty(sheetItem.Meldung) ? sheetItem.Meldung : "";
                // Replaces the earlier icon size with 1.5 times the header font size. This value
                // is also counted in heightRemainderSize. The header gets right padding of the
                // same width to balance the icon column on its left.
                closeIcon.FontSize = headerText.FontSize * 1.5;
                headerText.HorizontalTextAlignment = TextAlignment.Center;
                headerText.Padding = new Thickness(0, 0, closeIcon.FontSize, 0);
                

                if (!showWebNavigationBar) buttonGrid.Add(headerText, 1, 0);
                else
                {
                    // Without a title, the star column is removed. The single remaining column is
                    // set to the full current container width minus the bar's horizontal padding.
                    buttonGrid.ColumnDefinitions.RemoveAt(1);
                    buttonGrid.ColumnDefinitions[0].Width = LayoutDimensions.Instance.appContainerWidthCurrent - buttonGrid.Padding.HorizontalThickness;
                }

                #endregion Label

                #region Content

                // Matches the exact type only. The delayed unfocus and refocus runs on the main
                // thread, and any exception from it is swallowed.
                if (sheetItem.Content != null && sheetItem.Content.GetType() == typeof(htmlDetailView))
				{
					// HTML Rendern, da sie sonst einklappen wenn andere Content hinzugefügt wird?!
					Task.Factory.StartNew(async () =>
					{
						try
						{
							await Task.Delay(350);
							MainThread.BeginInvokeOnMainThread(() =>
							{
								sheetItem.Content.Unfocus();
								sheetItem.Content.Focus();
							});
						}
						catch (Exception)
						{
							
						}
					});
				}

				// Scrollview for content
				var scrollView = new ScrollView
				{
					VerticalOptions = LayoutOptions.StartAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
					VerticalScrollBarVisibility = ScrollBarVisibility.Never
				};

				// Content for Container
				var stackLayout = new StackLayout
				{
					Spacing = 0,
					Padding = new Thickness(0, sheetItem.DisableScrollView ? 0 : LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), 0, sheetItem.DisableScrollView ? 0 : LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)),
					VerticalOptions = LayoutOptions.Start,
					HorizontalOptions = LayoutOptions.FillAndExpand
				};

				this.sheet.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

				// Height the content cannot use: header padding, sheet padding, 12 scaled units
				// and the close icon, plus the bottom bar added below. With a factor of 1, an icon
				// of 24 and the default top padding of 15, this is 15 + 15 + 12 + 24 = 66. Without
				// a bottom bar, adding 3 × 8 gives 90.
				var heightRemainderSize = buttonGrid.Padding.VerticalThickness + SheetPadding.VerticalThickness + 12 * LayoutDimensions.Instance.reduzeFaktor + closeIcon.FontSize;
				bool collectionView = false;

				if (sheetItem.Content != null)
				{
                    // A view can have only one parent. Clearing its old StackLayout detaches it,
                    // and also removes anything else in that layout.
                    if (sheetItem.Content.Parent != null && sheetItem.Content.Parent.GetType() == typeof(StackLayout))
                    {
                        ((StackLayout)sheetItem.Content.Parent).Children.Clear();
                    }

                    sheetItemContent = sheetItem.Content;
					stackLayout.Children.Add(sheetItem.Content);

					// Search content gets focus after 250 ms, set on the main thread.
					if (sheetItem.Content.GetType() == typeof(TorreviaSearch))
					{
						Task.Factory.StartNew(async () =>
						{
							await Task.Delay(250);
							MainThread.BeginInvokeOnMainThread(() =>
							{
								((TorreviaSearch)sheetItem.Content).SetFocus();
							});
						});
					}
					else if (sheetItem.Content.GetType() == typeof(TorreviaCollectionView))
					{
						// A collection view is placed without the scroll wrapper and later given
						// an explicit height.
						collectionView = true;
					}
				}
				else
				{
					sheetItemContent = sheetItem.Content;
				}

				parentControl.Children.Add(buttonGrid);

				if (collectionView || sheetItem.DisableScrollView)
				{
					parentControl.Children.Add(stackLayout);
				}
				else
				{
					parentControl.Children.Add(scrollView);
				}

				// Three cases for the bottom area: the generated navigation bar, caller-supplied
				// bottom content with a positive height wrapped in padding, or no bar. Each case
				// adds its own share to the height budget.
				if (showWebNavigationBar)
				{
					GenerateWebNavigationBar(sheetItem);
					parentControl.Children.Add(sheetItem.BottomContent);
					heightRemainderSize += (sheetItem.BottomContent.HeightRequest + 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
				}
				else if (sheetItem.BottomContent != null && sheetItem.BottomContent.HeightRequest > 0)
				{
					var bottomContainer = new StackLayout()
					{ 
						Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)) 
					};

					bottomContainer.Children.Add(sheetItem.BottomContent);
					parentControl.Children.Add(bottomContainer);
					heightRemainderSize += (sheetItem.BottomContent.HeightRequest + 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
				}
				else
				{
					heightRemainderSize += 3 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);
				}

				// The scroll view gets the stack only when it is the element actually placed.
				// Otherwise the stack itself is already in parentControl.
				if (!collectionView && !sheetItem.DisableScrollView)
				{
					scrollView.Content = stackLayout;
				}

				#endregion Content

				// The stack has children only when content was supplied. A null content therefore
				// clears the sheet instead of opening it.
				if (stackLayout.Children.Count > 0)
				{
					// Uses the requested height when it is positive, otherwise the current
					// container height. For example, 800 − 10 − 90 gives 700 for the content area.
					var collectionHeight = (sheetItem.Height > 0 ? sheetItem.Height : LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor) - 10 - heightRemainderSize;

					SheetContent = parentControl;

					// The rounded clip is rebuilt only when it is missing or the container size
					// has changed. It uses top corners of 12 × reduzeFaktor and the container
					// height minus 10.
					if (this.sheet.Clip == null || ((RoundRectangleGeometry)this.sheet.Clip).Rect.Height != LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - 10 || ((RoundRectangleGeometry)this.sheet.Clip).Rect.Width != LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor)
					{
						this.sheet.Clip = new RoundRectangleGeometry
						{
							CornerRadius = new CornerRadius(12 * LayoutDimensions.Instance.reduzeFaktor, 12 * LayoutDimensions.Instance.reduzeFaktor, 0, 0),
							Rect = new Rect(0, 0, LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor, LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - 10)
						};
					}

					// Exactly one element takes the computed height: the collection view, the
					// unwrapped content, or the scroll view.
					if (collectionView)
					{
						((TorreviaCollectionView)sheetItem.Content).HeightRequest = collectionHeight;
					}
					else if(sheetItem.DisableScrollView)
					{
						sheetItem.Content.HeightRequest = collectionHeight;
					}
					else
					{
						scrollView.HeightRequest = collectionHeight;
					}

					// With more than one container stacked, the sheet's offset is reset to 0 right
					// away, before OpenSheet runs.
					if (this.externalViewContainers.Count > 1)
                    {
						this.sheet.TranslationY = 0;
                    }

					// Hide all other containers from accessibility
					if (viewContainers != null && App.KioskGnr == 0) // nur wenn nicht in Kiosk
					{
						foreach (MainPageViewContainer i in viewContainers.Where(w => w.ParkPosition == MainPageViewContainer.ViewParking.Visible))
						{
							i.RemoveAccessibility = true;
						}
					}

					// AutoHide decides whether the auto-close countdown starts. The call is not
					// awaited inside the main-thread action.
					OpenSheet(sheetItem.AutoHide);
				}
				else
				{
					SheetContent = null;
				}
			});
		}

		//CanBack
		public bool CanGoBack()
        {
			// Inhalte die geöffnet werden könnnen im BottomSheet
			// Dann als Page einen "BackButtonPressed" Override einfügen
			if (SheetContent != null && sheetItemContent != null && sheetItemContent is QuaroRix.Views.ViewContainer && ((QuaroRix.Views.ViewContainer)sheetItemContent).OnBackButtonPressed())
			{
				// The content's own back handling comes first. If the content consumed the back
				// press, nothing in the stack changes.
				return true;
			}

			// With two or more entries, the previous container is re-shown with scrolling disabled
			// and its page title as the header, the current one is removed, and true is returned.
			// With a single entry, the stack is cleared, the orientation restored and false
			// returned, so the caller closes the sheet. An empty stack also returns false.
			if (externalViewContainers != null && externalViewContainers.Any())
			{
				ViewContainer current = externalViewContainers.LastOrDefault();
				ViewContainer previous = (externalViewContainers.Count >= 2) ? externalViewContainers[externalViewContainers.Count - 2] : null;

				if (previous != null)
				{
					if (previous.Parent != null && previous.Parent.GetType() == typeof(StackLayout))
					{
						((StackLayout)previous.Parent).Children.Clear();
					}

					ShowBottomInfoSheet(new LoadBottomExternalSheetEventArgs() { Content = previous, DisableScrollView = true, Meldung = previous.getPageTitle() }, null);
					externalViewContainers.Remove(current);
					return true;
				}
				else
				{
					if (previous == null)
					{						
						externalViewContainers.Clear();
						App.SetFixedScreenOrientation(LayoutDimensions.Instance.isUserLandscape);
					}
				}
			}
			return false;
        }

		// Standard Back Button Override
		private void OnBackButtonPressed()
        {
			// Wired to the navigation bar's back button. When there is nothing to step back to,
			// the sheet closes without raising OnPanClosed, and CloseSheet is not awaited.
			if (!CanGoBack())
				CloseSheet();
		}

        /// <summary>
        /// Builds the navigation bar and hands it back through sheetItem.BottomContent. The caller
        /// reads its HeightRequest for the height budget.
        /// </summary>
        private void GenerateWebNavigationBar(LoadBottomExternalSheetEventArgs sheetItem)
        {
            var webNavigationStackLayout = new VerticalStackLayout
            {
                Spacing = 0
            };

            var containerBorder = new SelveRo()
            {
                Radius = new CornerRadius(14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor, 0, 0),
            };
            containerBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

            var webNavigationContainer = new AbsoluteLayout { VerticalOptions = LayoutOptions.FillAndExpand };

            // One TopBar height is used for the outer stack, the container and its minimum. Both
            // icons are sized to a third of it.
            webNavigationStackLayout.HeightRequest = webNavigationContainer.HeightRequest = webNavigationContainer.MinimumHeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar);

            // Three columns take 40%, 40% and 20% of the app container width. The back button goes
            // in the first column and the options button in the last.
            var containerAll = new Grid()
            {
                Padding = new Thickness(0, 0, 0, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = LayoutDimensions.Instance.appContainerWidth * 0.4 },
                    new ColumnDefinition { Width = LayoutDimensions.Instance.appContainerWidth * 0.4 },
                    new ColumnDefinition { Width = LayoutDimensions.Instance.appContainerWidth * 0.2 }
                },
                RowDefinitions =
                {
                    new RowDefinition {Height = GridLength.Star}
                },
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var webNavigationButtons = new Grid()
            {
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, 0, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions =
                {
                    new RowDefinition {Height = GridLength.Star}
                },
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)
            };

            var tapGestureEventBackButton = new TapGestureRecognizer();
            tapGestureEventBackButton.Tapped += (s, e) =>
            {
                OnBackButtonPressed();
            };

            var navigationButtonBackButtonIcon = new BelraZo.IconImage(FontAwesome.FAChevronLeft, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBackButton, BelraZo.IconImage.TapImageType.BackButton);
            navigationButtonBackButtonIcon.fIcon.FontSize = webNavigationStackLayout.HeightRequest / 3;
            navigationButtonBackButtonIcon.VerticalOptions = LayoutOptions.Center;
            navigationButtonBackButtonIcon.HorizontalOptions = LayoutOptions.Start;

            webNavigationButtons.Add(navigationButtonBackButtonIcon, 0, 0);

            var navigationButtonBackButtonText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBottomSheetNavText, null, false);
            navigationButtonBackButtonText.Text = AppResourceTexts.lblZurueck;
            navigationButtonBackButtonText.FontSize = navigationButtonBackButtonIcon.fIcon.FontSize;
            navigationButtonBackButtonText.VerticalOptions = LayoutOptions.FillAndExpand;
            navigationButtonBackButtonText.HorizontalOptions = LayoutOptions.Center;

            webNavigationButtons.Add(navigationButtonBackButtonText, 1, 0);

            webNavigationButtons.GestureRecognizers.Add(tapGestureEventBackButton);

            containerAll.Add(webNavigationButtons, 0, 0);

            AbsoluteLayout.SetLayoutBounds(containerAll, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(containerAll, AbsoluteLayoutFlags.All);

            // Open in Browser
            var navigationButtonOptions = new BelraZo.IconImage(FontAwesome.FAEllipsisH, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularAction, BelraZo.IconImage.TapImageType.None);
            navigationButtonOptions.fIcon.FontSize = webNavigationStackLayout.HeightRequest / 3;

            var tapGestureEventOptions = new TapGestureRecognizer();
            // For HTML content, tapping shows a one-item list as a nested info sheet through the
            // content's OnSwitchContent. Tapping that item requests a Web action with the page's
            // Url.
            tapGestureEventOptions.Tapped += (s, e) =>
            {
                if (sheetItem.Content.GetType() == typeof(htmlDetailView))
                {
                    TorreviaIconListItem i = new TorreviaIconListItem(FontAwesome.FAGlobe, AppResourceTexts.txtOpenInBrowser, LayoutSettings.IconTextLabelLayout.None, false, null);
                    i.Tapped += (s, e) =>
                    {
                        if (sheetItem.Content.GetType() == typeof(htmlDetailView))
                        {
                            ((ViewContainer)sheetItem.Content).OnSwitchContent(this, new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = ((htmlDetailView)sheetItem.Content).itemData.Url });
                        }
                    };
                    ((ViewContainer)sheetItem.Content).OnSwitchContent(this, new LoadBottomInfoSheetEventArgs() { Content = i, DisablePadding = true });
                }
            };

            navigationButtonOptions.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0); 
            navigationButtonOptions.VerticalOptions = LayoutOptions.Center;
            navigationButtonOptions.HorizontalOptions = LayoutOptions.End;

            navigationButtonOptions.GestureRecognizers.Add(tapGestureEventOptions);

            // The options button is added only outside kiosk mode and only for HTML detail
            // content. Its tap handler checks the type again.
            if (App.KioskGnr == 0 && sheetItem.Content.GetType() == typeof(htmlDetailView))
            {
                containerAll.Add(navigationButtonOptions, 2, 0);
            }

            webNavigationContainer.Children.Add(containerAll);

            containerBorder.Content = webNavigationContainer;
            webNavigationStackLayout.Children.Add(containerBorder);
            sheetItem.BottomContent = webNavigationStackLayout;
         }
    }
}
