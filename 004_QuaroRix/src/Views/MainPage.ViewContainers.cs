/*
 * Keeps the page's navigation stack, viewContainers, whose last entry is the screen on top, and
 * places each container in a layout according to its ContentType. Inner views are wrapped by
 * getGenericInnerContentPage and pushed by addViewContainer, and moveateActiveViewUpToRenderStack
 * then fades the newest one in. OnBackButtonPressed undoes things one per press: it first closes
 * open sheets, intro screens and overlays, then slides the top container away and removes it once
 * the slide ends. Containers of type GemeindeStart, Erkunden, KioskErkunden, Mitteilungen and
 * Profil act as root tabs, which removeViewContainer never takes off the stack and
 * cleanViewContainer keeps by default. Start parameters run through loadContentFromUrl and
 * loadFromUrl one at a time, coordinated by the flags isUrlLoading and isInitialContentLoading and
 * the counter retryLoadUrl, which background tasks poll every 100 ms.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Microsoft.Maui.ApplicationModel.Permissions;
using XEssentials = Microsoft.Maui.ApplicationModel.Permissions;

namespace QuaroRix.Views
{
    public partial class MainPage : ContentPage
    {
		#region MemberFunctions

		#region private
		/// <summary>
		/// Gets the generic inner content page.
		/// </summary>
		/// <param name="piwikPageTrackingName">
		///     The tracking name what should be tracked for this page.
		/// </param>
		/// <param name="innerContent">Content Control for any kind of view that should handle the inner content page.</param>
		/// <returns>Returns a layout for any kind of content of the app.</returns>
		private MainPageViewContainer getGenericInnerContentPage(string piwikPageTrackingName, string headTitle, ViewContainer innerContent, bool ViewStackClearParents = false)
		{
			// The container starts fully transparent so that moveateActiveViewUpToRenderStack can
			// fade it in; it is created already parked as Visible.
			var result = new MainPageViewContainer
			{
				Content = innerContent,
				ContentType = MainPageViewContainer.ViewContentType.Content,
				ParkPosition = MainPageViewContainer.ViewParking.Visible,
				Opacity = 0
			};

			// A back request from the inner view goes through SendBackButton, so it takes the same
			// path as the hardware back button.
			innerContent.GoBack += (s, e) => this.SendBackButton();
			innerContent.SetPageTitle(headTitle);			
			// A null or empty tracking name skips tracking entirely.
			if (!string.IsNullOrEmpty(piwikPageTrackingName))
				Tools.piwikTracker.trackAction(null, piwikPageTrackingName, null, null);
			// The container is pushed and placed in the inner grid, because its type is Content,
			// but it is not animated here; it stays invisible until the caller shows it.
			this.addViewContainer(result);

			return result;
		}

		/// <summary>
		/// With autoAddViewContainerToList false the container is only placed in a layout and wired
		/// up, without being pushed onto the stack.
		/// </summary>
		private void addViewContainer(MainPageViewContainer content, bool autoAddViewContainerToList = true)
		{
			if (autoAddViewContainerToList)
				this.viewContainers.Add(content);

			ViewContainer vMain = null;
			// For an InnerLayout container the view is expected as the first child of a Grid; the
			// cast throws if that child is not a ViewContainer.
			if (content.ContentType == MainPageViewContainer.ViewContentType.InnerLayout && content.Content is Grid)
				vMain = (ViewContainer)((Grid)content.Content).Children[0];
			else if (content.Content is ViewContainer)
				vMain = (ViewContainer)content.Content;

			// This lets the inner view ask the page to open other content. Each call adds another
			// handler, so a container placed twice raises the switch twice.
			if (vMain != null)
				vMain.SwitchContent += this.MainPage_SwitchContent;

			// Foto containers go into column 1, row 0 of the main layout's grid and cover two
			// rows.
			if (content.ContentType == MainPageViewContainer.ViewContentType.Foto)
			{
				((Grid)this.mainLayout.Content).Add(content, 1, 0);
				Grid.SetRowSpan(content, 2);
			}
			else if (content.ContentType != MainPageViewContainer.ViewContentType.Content)
			{
				// All types other than Foto and Content are stretched over the whole absolute
				// mainContainer, using proportional bounds 0,0,1,1.
				AbsoluteLayout.SetLayoutBounds(content, new Rect(0, 0, 1, 1));
				AbsoluteLayout.SetLayoutFlags(content, AbsoluteLayoutFlags.All);

				// mainContainer holds at most one child per ContentType: a second container of the
				// same type is still pushed onto the list but is not added as a child. The cast
				// assumes every child there is a MainPageViewContainer.
				if (!this.mainContainer.Children.Any(a => ((MainPageViewContainer)a).ContentType == content.ContentType))
					this.mainContainer.Children.Add(content);
			}
			else
				((Grid)this.innerLayout.Content).Add(content, 0, 0);
		}

		/// <summary>
		/// The top of the view stack.
		/// </summary>
		private MainPageViewContainer currentViewContainer => this.viewContainers?.LastOrDefault();

		/// <summary>
		/// Shows the newest container of the stack: the inner header comes in, the container fades in
		/// and the one below it slides to the left. The screen is shown: the next tap is taken.
		/// </summary>
		private void moveateActiveViewUpToRenderStack()
		{
			// Last throws on an empty stack, so at least one container must have been pushed
			// before this is called.
			MainPageViewContainer next = this.viewContainers.Last();
			MainPageViewContainer below = this.viewContainers.Count > 1 ? this.viewContainers[this.viewContainers.Count - 2] : null;
			// Back presses are swallowed until the fade has finished, so a back press cannot start
			// while the animation is still running.
			backButtonBlocked = true;
			this.innerLayout.viewMove(MainPageViewContainer.ViewParking.Visible, false, true);
			// The fade takes 250 ms, or 0 ms when animations are off. Its continuation may run off
			// the UI thread, so the follow-up step is dispatched back.
			next.FadeTo(1, (uint)(App.IsAnimationEnabled() ? 250 : 0)).ContinueWith(t => Dispatcher.Dispatch(() =>
			{
				// The container below slides left only if the new one is still on top and still
				// parked as Visible. If a back press or another push happened during the fade, the
				// lower container is left where it is.
				if (below != null && next.ParkPosition == MainPageViewContainer.ViewParking.Visible && next == this.viewContainers.LastOrDefault())
					below.viewMove(MainPageViewContainer.ViewParking.Left, false, true);
				backButtonBlocked = false;
			}));
			// This flag is cleared at once, without waiting for the fade to finish.
			_userTapped = false;
		}

		/// <summary>
		/// A null argument means the top of the stack; in that case an empty stack throws.
		/// </summary>
		private void removeViewContainer(MainPageViewContainer vc = null)
		{
			if (vc == null)
				vc = this.viewContainers.Last();

			// Root tab types are never removed, so for them the call does nothing.
			if (vc.ContentType != MainPageViewContainer.ViewContentType.GemeindeStart &&
				vc.ContentType != MainPageViewContainer.ViewContentType.Erkunden &&
				vc.ContentType != MainPageViewContainer.ViewContentType.KioskErkunden &&
				vc.ContentType != MainPageViewContainer.ViewContentType.Mitteilungen &&
				vc.ContentType != MainPageViewContainer.ViewContentType.Profil)
			{
				this.viewContainers.Remove(vc);

				// Only Content containers are taken out of the inner grid; containers of other
				// types leave the list but stay as children of their layouts.
				if (vc.ContentType != MainPageViewContainer.ViewContentType.MainLayout && vc.ContentType == MainPageViewContainer.ViewContentType.Content)
					((Grid)this.innerLayout.Content).Children.Remove(vc);
			}
		}

		/// <summary>
		/// Media is stopped before the stack is pruned, while the list still holds the views that
		/// are playing.
		/// </summary>
		private void cleanViewContainer(bool clearAll = false)
		{
			// clean possible media in background
			if (Tools.MediaElementPlaying && viewContainers != null)
			{
				// The check uses an exact type match, so subclasses of videoDetailView are not
				// stopped here.
				if (viewContainers.Any(a => a.Content != null && a.Content.GetType() == typeof(videoDetailView)))
				{
					foreach (MainPageViewContainer vc in viewContainers.Where(a => a.Content != null && a.Content.GetType() == typeof(videoDetailView)))
					{
						((videoDetailView)vc.Content).StopMedia();
						GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
					}
				}

				if (viewContainers.Any(a => a.Content != null && a.Content.GetType() == typeof(copilotChatDetailView)))
				{
					foreach (MainPageViewContainer vc in viewContainers.Where(a => a.Content != null && a.Content.GetType() == typeof(copilotChatDetailView)))
					{
						((copilotChatDetailView)vc.Content).StopMedia();
					}
				}
				// The flag is reset after every matching video and chat view has been stopped.
				Tools.MediaElementPlaying = false;
			}

			// With clearAll only GemeindeStart survives; otherwise every root tab survives. Only
			// the list is pruned here; children placed in mainContainer stay there.
			if (clearAll)
				this.viewContainers.RemoveAll(vc => vc.ContentType != MainPageViewContainer.ViewContentType.GemeindeStart);
			else
				this.viewContainers.RemoveAll(vc => vc.ContentType != MainPageViewContainer.ViewContentType.GemeindeStart &&
				vc.ContentType != MainPageViewContainer.ViewContentType.Erkunden &&
				vc.ContentType != MainPageViewContainer.ViewContentType.KioskErkunden &&
				vc.ContentType != MainPageViewContainer.ViewContentType.Mitteilungen &&
				vc.ContentType != MainPageViewContainer.ViewContentType.Profil);

			// The inner layout is moved out to the right, and its grid is emptied at the end of
			// this method.
			this.innerLayout.viewMove(MainPageViewContainer.ViewParking.Right, true, true);

			// Only when exactly one root tab is left is it brought back into view; if several are
			// left, none of them is moved.
			if (this.viewContainers.Count == 1)
			{
				if (this.viewContainers[0].ContentType == MainPageViewContainer.ViewContentType.GemeindeStart ||
					this.viewContainers[0].ContentType == MainPageViewContainer.ViewContentType.Erkunden ||
					this.viewContainers[0].ContentType == MainPageViewContainer.ViewContentType.KioskErkunden ||
					this.viewContainers[0].ContentType == MainPageViewContainer.ViewContentType.Mitteilungen ||
					this.viewContainers[0].ContentType == MainPageViewContainer.ViewContentType.Profil)
					this.viewContainers[0].viewMove(MainPageViewContainer.ViewParking.Visible, true, true);
			}

			((Grid)this.innerLayout.Content).Children.Clear();
		}

        /// <summary>
        /// Of the four actions given to DeviceExtensions.OnPlatform, the first calls the back
        /// handler directly and the last goes through the base SendBackButtonPressed; the two null
        /// slots do nothing.
        /// </summary>
        protected void SendBackButton()
        {
            DeviceExtensions.OnPlatform(
                () => this.OnBackButtonPressed(),
                null,
                null,
                () => base.SendBackButtonPressed());
        }

		/// <summary>
		/// Turns RemoveAccessibility off on each container that has it set, and on the bottom bar.
		/// </summary>
		public void EnableVoiceOver()
		{
			if (viewContainers != null && viewContainers.Any())
			{
				foreach (MainPageViewContainer vc in viewContainers.Where(w => w.RemoveAccessibility))
					vc.RemoveAccessibility = false;
			}

			this.BotBar.RemoveAccessibility = false;
		}

		/// <summary>
		/// Returns true when the press was handled and the page stays; false lets the platform
		/// carry out its default back step. Each press does only the first step that applies, in
		/// this order: blocked animation, open sheet, intro screen, shifted root grid, linker
		/// panel, overlays, the top view's own handling, and finally popping the stack.
		/// </summary>
		protected override bool OnBackButtonPressed()
        {
            if (App.KioskGnr > 0 && DeviceInfo.Platform == DevicePlatform.Android)
                App.CloseKeyboard();

            // Every press, even a swallowed one, counts as activity for the idle timer.
            this.resetIdleTimer();
			if (this.backButtonBlocked)
                return true;

			// A sheet counts as open when it has content and is not InputTransparent; only the
			// first open sheet in this order is closed per press.
			if (this.IsBottomInfoSheetAvailable && this.bottomInfoSheet.HasContent && !this.bottomInfoSheet.InputTransparent)
			{
				this.CloseBottomInfoSheet();
                return true;
			}
			else if (this.IsBottomInfoSheetFullscreenAvailable && this.bottomFullscreenSheet.HasContent && !this.bottomFullscreenSheet.InputTransparent)
			{
				this.CloseBottomFullscreenSheet();
                return true;
			}
			else if (this.IsBottomInfoSheetFilterAvailable && this.bottomFilterSheet.HasContent && !this.bottomFilterSheet.InputTransparent)
			{
				this.CloseBottomFilterSheet();
                return true;
			}
			else if (this.IsBottomInfoSheetExternalnAvailable && this.bottomSheetExternal.HasContent && !this.bottomSheetExternal.InputTransparent)
			{
				// ViewContainer children of aMain get their own back call and are removed first.
				// The index only advances when nothing was removed, so RemoveAt does not skip the
				// next element.
				bool tmpHasChildFotoView = false;
				if (this.aMain != null && this.mainLayout != null)
				{
					for (int i = 0; i < this.aMain.Children.Count;)
					{
						if (this.aMain.Children[i] is ViewContainer)
						{
							((ViewContainer)this.aMain.Children[i]).OnBackButtonPressed();
							tmpHasChildFotoView = true;
							this.aMain.Children.RemoveAt(i);
						}
						else
							i++;
					}

					// If such a child was removed, the main layout is shown again and the external
					// sheet stays open.
					if (tmpHasChildFotoView)
					{
						if (!App.IsAnimationEnabled())
							this.mainLayout.Opacity = 1;
						else
							this.mainLayout.FadeTo(1, 250);
                        return true;
                    }
				}

				// Otherwise the sheet closes only when it cannot step back by itself; the press is
				// consumed either way.
				if (!this.bottomSheetExternal.CanGoBack())
					this.CloseBottomExternalSheet();
                return true;
			}
			else if (this.IsBottomInfoSheetContentAvailable && this.bottomInfoSheetContent.HasContent && !this.bottomInfoSheetContent.InputTransparent)
			{
				this.CloseBottomInfoSheetContent();
                return true;
			}
			else if (this.introViewContainers != null && this.introViewContainers.Any())
			{
				// The intro has its own stack. Every container in it is assumed to hold an
				// IntroStartView, which the casts below depend on.
				MainPageViewContainer last = this.introViewContainers.LastOrDefault();
				MainPageViewContainer prev = this.introViewContainers.Count >= 2 ? this.introViewContainers[this.introViewContainers.Count - 2] : null;

				if (prev != null)
				{
					// The previous intro screen comes back into view, and the Start screen resumes
					// its media.
					prev.viewMove(MainPageViewContainer.ViewParking.Visible, true, true);
					IntroStartView isv = (IntroStartView)prev.Content;
					if (isv.itemData.IntroPage == introItem.eIntroPage.Start)
						isv.PlayMedia();
				}

				// The Gemeinde and NewGemeinde screens run a timer that must be stopped before
				// they go away.
				if (((IntroStartView)last.Content).itemData.IntroPage == introItem.eIntroPage.Gemeinde ||
					((IntroStartView)last.Content).itemData.IntroPage == introItem.eIntroPage.NewGemeinde)
				{
					((IntroStartView)last.Content).StopTimer();
				}

				// On the first intro screen, and in the SOLNOREN build also on the Gemeinde screen,
				// the media is paused and false is returned, so back leaves the page instead of
				// stepping through the intro.
				if (((IntroStartView)last.Content).itemData.IntroPage == introItem.eIntroPage.Start ||
					(App.ApplicationRunAs == App.AppRunAs.Gem2GoSOLNOREN && ((IntroStartView)last.Content).itemData.IntroPage == introItem.eIntroPage.Gemeinde))
				{
					((IntroStartView)last.Content).PauseMedia();
					return false;
				}

				// The top intro screen is removed from both the list and the grid.
				this.introViewContainers.Remove(last);
				introGrid.Children.Remove(last);

                // When the last intro screen is gone, the intro grid and the busy indicator are
                // taken off aMain, and the root grid's shift is reset to 0.
                if (prev == null)
                {
                    if (this.introGrid != null)
                    {
                        this.aMain.Children.Remove(this.introGrid);
                        this.introGrid = null;
                    }
                    if (this.introBusyIndicator != null)
                    {
                        this.aMain.Children.Remove(this.introBusyIndicator);
                        this.introBusyIndicator = null;
                    }
                    
                    this.introViewContainers.Clear();
                    this.rootGrid.TranslationX = 0;
                    return true;
                }
                else
                {
                    return true;
                }
             }
			
            // While the root grid is shifted, back is swallowed. The one exception is when
            // reduzeFaktor is below 1 and the shift equals MainTranslationX: for example, with
            // reduzeFaktor 0.8 and TranslationX equal to MainTranslationX, handling continues.
            if (this.rootGrid.TranslationX != 0 && (LayoutDimensions.Instance.reduzeFaktor == 1 || (LayoutDimensions.Instance.reduzeFaktor < 1 && this.rootGrid.TranslationX != LayoutDimensions.Instance.MainTranslationX)))
				return true;

            // The finally block forces a garbage collection on every path out of this try,
            // including the early returns.
            try
            {
                bool tmpHasChildren = false;
                App.PopUpVisible = false;

                // An open linker panel is removed on its own and consumes the press.
                if (this.overlayKioskLinker != null)
                {
                    this.RemoveLinkerPanel();
                    return true;
                }
                else
                {
                    // The top two entries are read before anything is removed, so later steps use
                    // the stack as it was at the press.
                    MainPageViewContainer vcLast = this.viewContainers.LastOrDefault();
                    MainPageViewContainer vc = this.viewContainers.Count >= 2 ? this.viewContainers[this.viewContainers.Count - 2] : null;

                    // Every rootGrid child except mainLayout is treated as an overlay and removed;
                    // a kioskView first destroys its media.
                    for (int i = 0; i < this.rootGrid.Children.Count;)
                    {
                        if (this.rootGrid.Children[i] != this.mainLayout)
                        {
                            tmpHasChildren = true;
                            if (this.rootGrid.Children[i] != null && this.rootGrid.Children[i].GetType() == typeof(kioskView))
                                ((kioskView)this.rootGrid.Children[i]).DestroyMedia();
                            this.rootGrid.Children.RemoveAt(i);
                        }
                        else
                            i++;
                    }

                    if (this.rootMainLayout != null)
                    {
                        // rootMainLayout keeps only the two side borders and alRoot; anything else
                        // there is removed.
                        for (int i = 0; i < this.rootMainLayout.Children.Count;)
                        {
                            if (this.rootMainLayout.Children[i] != this.leftSideLayoutBorder && this.rootMainLayout.Children[i] != this.alRoot && this.rootMainLayout.Children[i] != this.rightSideLayoutBorder)
                            {
                                tmpHasChildren = true;
                                if (this.rootMainLayout.Children[i] != null && this.rootMainLayout.Children[i].GetType() == typeof(kioskView))
                                    ((kioskView)this.rootMainLayout.Children[i]).DestroyMedia();
                                this.rootMainLayout.Children.RemoveAt(i);
                            }
                            else
                                i++;
                        }
                    }

                    if (this.aMain != null)
                    {
                        // This is the same removal loop as for the external sheet, applied here
                        // without a sheet being open.
                        for (int i = 0; i < this.aMain.Children.Count;)
                        {
                            if (this.aMain.Children[i] is ViewContainer)
                            {
                                ((ViewContainer)this.aMain.Children[i]).OnBackButtonPressed();
                                tmpHasChildren = true;
                                this.aMain.Children.RemoveAt(i);
                            }
                            else
                                i++;
                        }
                    }

                    // If any overlay was removed, the press ends here and the stack is left
                    // untouched.
                    if (tmpHasChildren)
                    {
                        if (!App.IsAnimationEnabled())
                            this.mainLayout.Opacity = 1;
                        else
                            this.mainLayout.FadeTo(1, 250);
                        return true;
                    }

                    // The top view may consume the press itself, for example for navigation inside
                    // the view. For Grid content, the first child must be a MasterListView before
                    // it is cast to ViewContainer.
                    if (vcLast != null && vcLast.Content != null)
                    {
                        if (vcLast.Content is ViewContainer && ((ViewContainer)vcLast.Content).OnBackButtonPressed())
                            return true;
                        else if (vcLast.Content is Grid && ((Grid)vcLast.Content).Children[0] is MasterListView && ((ViewContainer)((Grid)vcLast.Content).Children[0]).OnBackButtonPressed())
                            return true;
                    }

                    // vc is null when the stack holds fewer than two containers; then only the
                    // start view decides, through CanGoBack.
                    if (vc != null)
                    {
                        bool? showRatingPopUp = null;

                        Task<bool> t = null;
                        if (vcLast != null)
                        {
                            // When a root tab is on top, nothing is popped. On GemeindeStart the
                            // result is CanGoBack, or false if there is no start view. On other
                            // tabs the press acts as a home tap and may show the rating overlay.
                            if (vcLast.ContentType == MainPageViewContainer.ViewContentType.GemeindeStart ||
                                vcLast.ContentType == MainPageViewContainer.ViewContentType.Erkunden ||
                                vcLast.ContentType == MainPageViewContainer.ViewContentType.KioskErkunden ||
                                vcLast.ContentType == MainPageViewContainer.ViewContentType.Mitteilungen ||
                                vcLast.ContentType == MainPageViewContainer.ViewContentType.Profil)
                            {
                                if (vcLast.ContentType == MainPageViewContainer.ViewContentType.GemeindeStart)
                                {
                                    if (this.gemeindeStartView != null)
                                        return this.gemeindeStartView.CanGoBack();
                                    return false;
                                }

                                this.TapEvent_Tapped(IconImage.TapImageType.HomeButton, null);
                                showRatingPopUp = this.ShouldShowRating();
                                if (showRatingPopUp == true && App.RateApp != null)
                                {
                                    Dictionary<string, string> rateProperties = new Dictionary<string, string>();
                                    rateProperties.Add("showOverlay", "1");
                                    App.LogEvent("rateApp", rateProperties);
                                    this.ShowRatingOverlay();
                                }
                                return true;
                            }
                        }

                        // Coming back from kiSettingsDetailView to the chat reloads the chat
                        // details with their current loader data; the cast assumes
                        // copilotChatDetailView is a MasterDetailView.
                        if (vc.Content is copilotChatDetailView && vcLast != null && vcLast.Content is kiSettingsDetailView)
                        {
                            MasterDetailView mdv = (MasterDetailView)vc.Content;
                            ((MasterDetailView)vc.Content).LoadDetailData(this.instanceHttpConnection, mdv.LoaderData, true);
                        }

                        // A rating is considered when returning to the Menu, or to GemeindeStart
                        // from anything other than the Menu.
                        if (vc.ContentType == MainPageViewContainer.ViewContentType.Menu ||
                            (vc.ContentType == MainPageViewContainer.ViewContentType.GemeindeStart && vcLast != null && vcLast.ContentType != MainPageViewContainer.ViewContentType.Menu))
                            showRatingPopUp = this.ShouldShowRating();

                        // If the top is a Content container, the whole inner layout slides right
                        // instead of the container; t keeps the slide animation to wait on.
                        if (vc.ContentType != vcLast.ContentType)
                        {
                            vc.viewMove(MainPageViewContainer.ViewParking.Visible, true, true);
                            if (vcLast.ContentType == MainPageViewContainer.ViewContentType.Content)
                                t = this.innerLayout.viewMove(MainPageViewContainer.ViewParking.Right, true, true);
                            else
                                t = vcLast.viewMove(MainPageViewContainer.ViewParking.Right, true, true);
                        }
                        else
                        {
                            vc.viewMove(MainPageViewContainer.ViewParking.Visible, true, true);
                            t = vcLast.viewMove(MainPageViewContainer.ViewParking.Right, true, true);
                        }

                        if (vc != null)
                        {
                            // The bottom bar marks the revealed root tab. GemeindeStart and
                            // KioskErkunden fall to the default and mark the home button, as does
                            // leaving a loginDetailView.
                            if (vc.ContentType == MainPageViewContainer.ViewContentType.GemeindeStart ||
                                vc.ContentType == MainPageViewContainer.ViewContentType.Erkunden ||
                                vc.ContentType == MainPageViewContainer.ViewContentType.KioskErkunden ||
                                vc.ContentType == MainPageViewContainer.ViewContentType.Mitteilungen ||
                                vc.ContentType == MainPageViewContainer.ViewContentType.Profil)
                            {
                                switch (vc.ContentType)
                                {
                                    case MainPageViewContainer.ViewContentType.Erkunden:
                                        this.BotBarController.SetBarButtons(IconImage.TapImageType.Erkunden);
                                        break;
                                    case MainPageViewContainer.ViewContentType.Mitteilungen:
                                        this.BotBarController.SetBarButtons(IconImage.TapImageType.Mitteilungen);
                                        break;
                                    case MainPageViewContainer.ViewContentType.Profil:
                                        this.BotBarController.SetBarButtons(IconImage.TapImageType.Profil);
                                        break;
                                    default:
                                        this.BotBarController.SetBarButtons(IconImage.TapImageType.HomeButton);
                                        break;
                                }
                            }
                            else if (vcLast != null && vcLast.Content is loginDetailView)
                                this.BotBarController.SetBarButtons(IconImage.TapImageType.HomeButton);
                        }

                        if (t != null)
                        {
                            // After the slide, the top container is removed on the main thread.
                            // The continuation blocks on resume until that removal has run, and
                            // Set is in finally so that an exception cannot leave it waiting
                            // forever.
                            t.ContinueWith(t =>
                            {
                                AutoResetEvent resume = new AutoResetEvent(false);

                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    try
                                    {
                                        this.removeViewContainer(vcLast);
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log("Exception: " + ex.ToString());
                                    }
                                    finally
                                    {
                                        resume.Set();
                                        tools.printViewContainerInfo("del/clean", viewContainers);
                                    }
                                });
                                resume.WaitOne();
                            });
                        }
                        else
                            tools.printViewContainerInfo("del", viewContainers);

                        // The rating overlay is shown at once, while the slide animation is still
                        // running.
                        if (showRatingPopUp == true && App.RateApp != null)
                        {
                            Dictionary<string, string> properties = new Dictionary<string, string>();
                            properties.Add("showOverlay", "1");
                            App.LogEvent("rateApp", properties);
                            this.ShowRatingOverlay();
                        }

                        return true;
                    }
                    else if (this.gemeindeStartView != null)
                        return this.gemeindeStartView.CanGoBack();
                }

                // Nothing handled the press, so the platform's default back applies.
                return false;
            }
            finally
            {
                GC.Collect();
            }
        }

		/// <summary>
		/// Returns true only when the swipe was consumed, either by switching photos or by a back
		/// step on iOS.
		/// </summary>
		public bool GestureMovement(Point firstTouch, Point currentTouch, float velocityX, float velocityY)
		{
			// In kiosk mode the idle timer is reset unless the kiosk view (with a kiosk set) or a
			// photo view (without one) is the top child. Last throws if that children list is
			// empty.
			if (App.KioskGnr > 0)
			{
				// if kiosk reset the timer
				if ((!(this.rootGrid.Children.Last() is kioskView) && this.kiosk != null) ||
					(!(this.aMain.Children.Last() is fotoView) && this.kiosk == null))
				{
					this.resetIdleTimer();
				}
				else if (this.rootMainLayout != null && ((!(this.rootGrid.Children.Last() is kioskView) && this.kiosk != null) ||
				   (!(this.aMain.Children.Last() is fotoView) && this.kiosk == null)))
				{
					this.resetIdleTimer();
				}
			}

			// A positive difference means the finger moved left or up.
			double differenceX = firstTouch.X - currentTouch.X;
			double differenceY = firstTouch.Y - currentTouch.Y;

			// Swipes are ignored while pan handling is switched off or an intro screen sits in
			// alRoot.
			if (this.RemovePanGestureRecognizer || this.alRoot.Children.Any(a => a.GetType() == typeof(IntroStartView)) == true)
				return false;

			// A horizontal speed below 5 in either direction is not treated as a swipe.
			if ((float)Math.Abs(velocityX) < 5.0f)
				return false;

			// The swipe must span more than a fifth of the container width and be more horizontal
			// than vertical. For example, with a width of 400, dx 100 and dy 30 passes, while dx
			// 100 and dy 120 fails.
			if ((Math.Abs(differenceX) > (LayoutDimensions.Instance.appContainerWidthCurrent / 5)) && (Math.Abs(differenceY) < Math.Abs(differenceX)))
			{
				// swipe right to left
				if (differenceX > 0)
				{
					// A right-to-left swipe counts only when it starts in the right quarter
					// (beyond 300 of 400) or when a photo view is on top; only the photo view acts
					// on it, by showing the next photo.
					if (firstTouch.X > (LayoutDimensions.Instance.appContainerWidthCurrent * 0.75) || this.aMain.Children.Last() is fotoView)
					{
						Logger.Log("SWIPE R>L");
						if (this.aMain.Children.Last() is fotoView)
						{
							((fotoView)this.aMain.Children.Last()).switchFoto(true, true);
                            return true;
						}
					}
				}
				// swipe left to right
				else
				{
					// A left-to-right swipe counts when it starts in the left quarter or a photo
					// view is on top. The photo view shows the previous photo. Otherwise, a start
					// within a quarter of the page Width triggers back on iOS only.
					if (firstTouch.X < (LayoutDimensions.Instance.appContainerWidthCurrent * 0.25) || this.aMain.Children.Last() is fotoView)
					{
						Logger.Log("SWIPE L>R");
						if (this.aMain.Children.Last() is fotoView)
						{
							((fotoView)this.aMain.Children.Last()).switchFoto(false, true);
							return true;
						}
						else if (firstTouch.X < Width * 0.25)
						{
							// ios only
							if (DeviceInfo.Platform == DevicePlatform.iOS)
							{
								this.SendBackButton();
								return true;
							}
							return false;
						}
					}
				}
			}
            return false;
		}

		private void AddGlobalGestureRecognizer()
		{
		}

		/// <summary>
		/// Only one start parameter load runs at a time: the first caller sets isUrlLoading and
		/// loads on the main thread, while later callers poll in the background until the flag
		/// clears.
		/// </summary>
		public void loadContentFromUrl(App.AppStartParameter param)
        {
            if (!this.isUrlLoading)
            {
                this.isUrlLoading = true;

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    this.loadFromUrl(param);
                });
            }
            else
            {
                // The polling task is started and not awaited; the caller returns at once.
                Task.Factory.StartNew(async () =>
                {
                    do
                    {
                        Debug.WriteLine("Waiting for favView...");
                        await Task.Delay(100);
                    }
                    while (this.isUrlLoading);

                    // The waiting request passes its parameter only while retryLoadUrl is still
                    // 30, meaning no start-parameter switch has yet decremented it. Otherwise it
                    // reloads without parameters. It asks again on the main thread, so it waits
                    // once more if another request has started the next load meanwhile.
                    MainThread.BeginInvokeOnMainThread(() => this.loadContentFromUrl(param != null && this.retryLoadUrl == 30 ? param : null));
                });
            }
        }

        /// <summary>
        /// Each load resets retryLoadUrl to 30, so requests that are already waiting keep their
        /// parameter until this load's switch task decrements it.
        /// </summary>
        public void loadFromUrl(App.AppStartParameter param)
        {
            this.retryLoadUrl = 30;
            // A municipality number, a teltevia function or a link counts as a start parameter. A
            // push with municipality 0 also clears the stack, but it is not treated as one.
            bool startParameterGiven = param != null && (param.Gnr > 0 || param.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.teltevia || param.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.telteviahandyparken || !string.IsNullOrEmpty(param.Link));

            // Before the stack is cleaned, root tabs survive because cleanViewContainer runs
            // without clearAll.
            if (startParameterGiven || (param != null && param.Gnr == 0 && param.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.push))
            {
                Logger.Log("ViewContainers: " + (this.viewContainers != null ? this.viewContainers.Count.ToString() : "null"));
                cleanViewContainer();
                Logger.Log("ViewContainers: " + (this.viewContainers != null ? this.viewContainers.Count.ToString() : "null"));
            }

            // 1. only load fav content = end
            if (this.viewContainers.Count == 0)
                this.MainPage_OnGemeindeSwitch(param != null && param.Gnr > 0 ? param.Gnr : 0, () => { if (param != null) SwitchByStartParam(param); });

            // isUrlLoading is cleared here only after the initial load and without a start
            // parameter; with a start parameter, the queued switch below clears it.
            if (this.isInitialContentLoading)
            {
                Logger.Log("fav startParameterGiven: " + startParameterGiven.ToString());
            }
            else
            {
                Logger.Log("favview loaded: " + (this.viewContainers != null ? this.viewContainers.Count.ToString() : "null"));
                if (!startParameterGiven)
                    this.isUrlLoading = false;
            }

            if (startParameterGiven)
            {
                // This waits until the initial content load is over, then lowers retryLoadUrl (30
                // to 29) so that waiting requests drop their parameter. The switch then runs on
                // the main thread, and finally clears isUrlLoading even when the switch throws.
                Task.Factory.StartNew(async () =>
                {
                    do
                    {
                        Debug.WriteLine("Waiting for favView...");
                        await Task.Delay(100);
                    }
                    while (this.isInitialContentLoading);

                    retryLoadUrl--;

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        try
                        {
                            this.SwitchByStartParam(param);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("Exception: " + ex.ToString());
                        }
                        finally
                        {
                            this.isUrlLoading = false;
                        }
                    });
                });
            }

            // The polling task above first checks this flag only after its 100 ms delay, by which
            // time this line has already run.
            this.isInitialContentLoading = false;
        }

        private void SwitchByStartParam(App.AppStartParameter param)
        {
            // An undefined function only switches the municipality, as a link without a function
            // does. Every other function opens its function page, after the onr values have been
            // copied to their string fields.
            if (param.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.undefined)
                MainPage_OnGemeindeSwitch(param.Gnr, null, param, false);
            else
            {
                param.onr = param.Onr.ToString();
                param.onrgnr = param.OnrGnr.ToString();
                this.MainPage_OnGemeindeSwitch(param.Gnr, () => { 
                    openFunktionPage(param); 
                }, param, false);
            }
        }

        /// <summary>
        /// Opens the screen of the function a start parameter (deep link, push) names.
        /// </summary>
        private void openFunktionPage(App.AppStartParameter param)
        {
            // The parameter itself is passed as the load data, and its function is the target of
            // the generic view.
            this.MainPage_SwitchContent(this, new LoadContentEventArgs(LoadContentEventArgs.SwitchTarget.GenericView, param) { TargetFunktion = param.Funktion, IgnoreUserTapped = true });
        }

        /// <summary>
        /// After a login the app switches to the user's municipality; a sheet the login hands on is
        /// shown once it has loaded.
        /// </summary>
        private void loginDetailView_GemeindeSwitched(int gnr, bool redirectToStartPage, LoadBottomInfoSheetEventArgs bottomInfoSheet)
        {
            // The login's redirectToStartPage flag is not used here; only the sheet is passed on
            // to the municipality switch.
            MainPage_OnGemeindeSwitch(gnr, () =>
            {
                if (bottomInfoSheet != null)
                    MainPage_SwitchContent(this, bottomInfoSheet);
            });
        }

        /// <summary>
        /// Each call removes the top container and recurses while one was removed; a root tab on
        /// top, which removeViewContainer keeps, ends it.
        /// </summary>
        private void clearViewContainers()
        {
            // Example: with the stack [GemeindeStart, A, B], the first call removes B (3 to 2) and
            // the next removes A (2 to 1). The third finds GemeindeStart on top, the count stays
            // at 1, and the recursion stops. A root tab above other containers stops it early in
            // the same way.
            if (this.viewContainers != null && this.viewContainers.Any())
            {
                int count = this.viewContainers.Count;
                this.removeViewContainer(null);
                if (this.viewContainers.Count < count)
                    this.clearViewContainers();
            }
        }
		#endregion
		#endregion

	}
}
