/*
 * Routes every navigation request of the main page to the code that shows it; requests arrive as
 * EventArgs subtypes raised by views, sheets, dialogs and by this method itself. A tap guard
 * (_userTapped) lets only one request run at a time, and most requests also restart the idle
 * timer. The event is sorted into typed references. Sheet events open a bottom sheet. Actions,
 * including items rewritten into one, run push-tag, calendar, contact, phone, mail, web and file
 * handling. Content events build a list or detail view and stack it in viewContainers, and URL
 * events are resolved into a content event. Many branches clear the guard and call this method
 * again with a new event, and the finally block releases the busy indicator and the guard unless
 * hasShownSheet hands that job to a view, sheet or background task.
 */
using System;
using System.Threading;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;
using System.Text.RegularExpressions;
using Debug = System.Diagnostics.Debug;
using ZXing.Net.Maui.Controls;
using Microsoft.Maui.Layouts;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Graphics.Converters;
using Microsoft.Maui.Controls.Shapes;
using System.IO;
using QuaroRix;
using QuaroRix.Data;
using QuaroRix.Sql;
using QuaroRix.Events;
using QuaroRix.Texts;
using static QuaroRix.Data.Logger;
using QuaroRix.BelraZo;
using QuaroRix.Helpers;
using Microsoft.Maui.Devices;
using static QuaroRix.BelraZo.MapViewRender;
using System.Text.Json;
using QuaroRix.Views;
using static QuaroRix.Data.Tools;

namespace QuaroRix.Views {
	public partial class MainPage : ContentPage {
		/// <summary>
		/// Lädt den Content zum übergebenen Menue Punkt
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainPage_SwitchContent(object sender, EventArgs e) {

			// The event types checked here can carry IgnoreUserTapped. It clears the re-entry
			// guard so that internal re-dispatches (recursive calls of this method) are not
			// dropped by the double-tap check below.
			if (e != null) {
				// Only these four event types are checked for IgnoreUserTapped. An event whose
				// type matches none of these tests is always subject to the double-tap check
				// below, so an internal re-dispatch of such a type has to clear _userTapped itself
				// before it calls this method.
				if (e is QuaroRix.Events.LoadContentEventArgs) {
					// An idle-timeout reset is handled before the double-tap guard. This way it
					// never sets or waits on _userTapped.
					if (((QuaroRix.Events.LoadContentEventArgs)e).Target == QuaroRix.Events.LoadContentEventArgs.SwitchTarget.ResetIdleTimeout) {
						// This return lies before the try block, so the finally block does not
						// run. An idle reset touches neither the busy indicator nor _userTapped,
						// and it leaves any navigation that is in progress undisturbed.
						resetIdleTimer();
						return;
					}
					if (((QuaroRix.Events.LoadContentEventArgs)e).IgnoreUserTapped) {
						_userTapped = false;
					}
				}
				else if (e is QuaroRix.Events.ActionLoadEventArgs) {
					if (((QuaroRix.Events.ActionLoadEventArgs)e).IgnoreUserTapped) {
						_userTapped = false;
					}
				}
				else if (e is QuaroRix.Events.LoadBottomInfoSheetEventArgs) {
					if (((QuaroRix.Events.LoadBottomInfoSheetEventArgs)e).IgnoreUserTapped) {
						_userTapped = false;
					}
				}
				else if (e is QuaroRix.Events.LoadBottomInfoSheetEventArgsContent) {
					if (((QuaroRix.Events.LoadBottomInfoSheetEventArgsContent)e).IgnoreUserTapped) {
						_userTapped = false;
					}
				}
			}
			// Only one navigation runs at a time. Any later tap is dropped until _userTapped is
			// cleared again, either by a branch below or by the finally block.
			if (_userTapped) return; // Kein Mehrfachklick
			
			// The guard is raised before any work starts. A second tap that arrives while this
			// request is still being handled, or while the view it built is still loading, returns
			// at the check above until some branch or the finally block clears the flag again.
			_userTapped = true;
			// Idle-timer slideshows, kiosk content, autopdf and the accessibility targets do not
			// restart the idle timer. Content the app opens by itself must not count as user
			// activity.
			if (e is QuaroRix.Events.LoadContentFotogalerieEventArgs && ((QuaroRix.Events.LoadContentFotogalerieEventArgs)e).IsIdleTimerSlideshow) {
			}
			else if (e is kioskView.LoadContentKioskEventArgs) {
			}
			else if (e is QuaroRix.Events.LoadContentEventArgs) {
				if (((QuaroRix.Events.LoadContentEventArgs)e).TargetFunktion == QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.autopdf) {
				}
				else if (((QuaroRix.Events.LoadContentEventArgs)e).Target == QuaroRix.Events.LoadContentEventArgs.SwitchTarget.BarriereFreiheitsView && ((QuaroRix.Events.LoadContentEventArgs)e).TypId == 1) {
				}
				else if (((QuaroRix.Events.LoadContentEventArgs)e).Target == QuaroRix.Events.LoadContentEventArgs.SwitchTarget.ShowHideBarriereFreiheitsbutton) {

				}
				else {
					// Every other content target counts as user activity and restarts the idle
					// timer here.
					resetIdleTimer();
				}
			}
			else {
				// Events of any other type, such as actions, sheets and URL loads, also restart
				// the idle timer.
				resetIdleTimer();
			}

			// The top container is captured before any new view is added. Later steps use it to
			// mask dialog buttons and to slide the previous view out to the left.
			MainPageViewContainer currentViewContainer = (viewContainers.Any()) ? viewContainers.Last() : null;
			// Set only where a new container is built for the stack. The end of the content branch
			// fades it in and slides the captured current container out, but only when this is not
			// null.
			MainPageViewContainer nextViewContainer = null;
			
			// Each reference holds e when e has that type, and stays null otherwise. ale, lcd and
			// lcu are not fixed by the event alone: lcd can be created from a campaign URL, lcu
			// can be cleared, and ale can be built later from a source item's external link.
			ActionLoadEventArgs ale = null;
			LoadContentEventArgs lcd = null;
			LoadContentByUrlEventArgs lcu = null;
			LoadBottomInfoSheetEventArgs lbis = null;
			LoadBottomInfoSheetEventArgsContent lbisc = null;
			LoadBottomFullscreenSheetEventArgs lbfss = null;
			LoadBottomExternalSheetEventArgs lbExternals = null;
			LoadBottomFilterSheetEventArgs lbFilters = null;

			// Set by branches that hand the end of loading to something else, such as a view's
			// ContentLoaded handler, a sheet or a background task. While it stays false, the
			// finally block clears the busy indicator and _userTapped on every exit from the try
			// block, including exceptions.
			Boolean hasShownSheet = false;

			// There is no catch clause. An exception thrown anywhere inside leaves the method
			// after the finally block has run, so the loader and guard are still released when
			// hasShownSheet is false.
			try {
				if (e is ActionLoadEventArgs) {
					ale = (ActionLoadEventArgs)e;
				}

				if (e is LoadContentEventArgs) {
					lcd = (LoadContentEventArgs)e;
				}

				if (e is QuaroRix.Events.LoadContentByUrlEventArgs) {
					lcu = (QuaroRix.Events.LoadContentByUrlEventArgs)e;
				}

				// The content variant is tested first, and the plain sheet type only in the else
				// branch. That way a single event fills at most one of lbisc and lbis.
				if (e is QuaroRix.Events.LoadBottomInfoSheetEventArgsContent) {
					lbisc = (QuaroRix.Events.LoadBottomInfoSheetEventArgsContent)e;
				}
				else if (e is QuaroRix.Events.LoadBottomInfoSheetEventArgs) {
					lbis = (QuaroRix.Events.LoadBottomInfoSheetEventArgs)e;
				}

				// These three sheet types are tested independently of each other and of the two
				// info sheet types above, so in principle more than one reference can be set; the
				// order of the show calls below decides which one wins.
				if (e is QuaroRix.Events.LoadBottomFullscreenSheetEventArgs) {
					lbfss = (QuaroRix.Events.LoadBottomFullscreenSheetEventArgs)e;
				}
				if (e is QuaroRix.Events.LoadBottomExternalSheetEventArgs) {
					lbExternals = (QuaroRix.Events.LoadBottomExternalSheetEventArgs)e;
				}
				if (e is QuaroRix.Events.LoadBottomFilterSheetEventArgs) {
					lbFilters = (QuaroRix.Events.LoadBottomFilterSheetEventArgs)e;
				}
				// Unknown event types end here. The finally block clears the busy indicator and
				// the tap guard, because hasShownSheet is still false.
				if (lcd == null && ale == null && lcu == null && lbis == null && lbfss == null && lbExternals == null && lbFilters == null && lbisc == null) return;

				// In landscape, open info sheets are closed on every navigation, unless the event
				// itself asks for a sheet.
				if (LayoutDimensions.Instance.isLandscape && lbis == null && lbfss == null && lbExternals == null && lbFilters == null && lbisc == null) CloseAllBottomInfoSheets(); //Im Landscape-Modus alle InfoSheets außer Intro wieder schließen
				// Sheet events are handled in this fixed order, and only the first non-null
				// reference is shown. Each returns with hasShownSheet still false, so the finally
				// block clears the loader and the guard as soon as the show call returns.
				if (lbis != null) {
					ShowBottomInfoSheet(sender, lbis);
					return;
				}
				if (lbisc != null) {
					ShowBottomInfoSheetContent(sender, lbisc);
					return;
				}
				if (lbfss != null) {
					ShowBottomFullscreenSheet(sender, lbfss);
					return;
				}
				if (lbFilters != null) {
					ShowBottomFilterSheet(sender, lbFilters);
					return;
				}
				if (lbExternals != null) {
					ShowBottomExternalscreenSheet(sender, lbExternals);
					return;
				}

				if (lcd != null) {
					// ReloadStatusBar and BarriereFreiheitsView do not look at the source item.
					// They release the guard themselves and return before any of the link
					// rewrites, the OnrGnr update and the idle handling of items below.
					if (lcd.Target == QuaroRix.Events.LoadContentEventArgs.SwitchTarget.ReloadStatusBar) {
						ReloadStatusBar();
						_userTapped = false;
						return;
					}
					else if(lcd.Target == QuaroRix.Events.LoadContentEventArgs.SwitchTarget.BarriereFreiheitsView) {
						// Every BarriereFreiheitsView request ends here with a full layout reload.
						// Its TypId only matters for the idle-timer test at the top of the method,
						// where TypId 1 does not restart the timer.
						ForceReloadCompleteLayout(true);
 						_userTapped = false;
						return;
					}
				}

				// Prüfen ob im Text ein "application-link" eingetragen wurde
				if (lcu != null && lcu.Url != null) {
					// Campaign addresses are turned into an in-app htmlView navigation. lcu is
					// cleared so the URL deep-link branch at the end is skipped.
					if (lcu.Url.Contains("projects-a.example/kampagne/") || lcu.Url.Contains("projects-b.example/kampagne/")) {
						// Html Adresse als Link/LoadContentEventArgs behandeln
						lcd = new LoadContentEventArgs();
						lcd.TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.htmlView;
						lcd.SourceItemData = new htmlLinkItem { Url = lcu.Url };
						// GenericView is the target the content branch builds views for. With the
						// htmlView function, the switch further down hands this new event to
						// BottomSheet_SwitchContent instead of stacking a view.
						lcd.Target = LoadContentEventArgs.SwitchTarget.GenericView;
						lcu = null;
					}
				}

				// lcd is normalised here before any view is chosen: deep-link marking,
				// external-link rewrites, the tile lookup for deep links, and the autoSwitched and
				// quiz flags are all settled in this block.
				if (lcd != null) {
					// A start parameter that points to a menu tile (MenuKachelId > 0) is marked as
					// a deep link from the app linker.
					if (lcd.SourceItemData != null && lcd.SourceItemData.GetType() == typeof(App.AppStartParameter) && ((App.AppStartParameter)lcd.SourceItemData).MenuKachelId > 0) {
						lcd.DeepLinkFromAppLinker = true;
					}
					// External menu links that are set to open natively, or that match the listed
					// address, are shown inside the app as htmlView instead of being launched
					// externally.
					if (lcd.TargetFunktion == Gem2GoHttpConnection.Gem2GoFunktion.externallink && lcd.SourceItemData is QuaroRix.Sql.menuItem && !string.IsNullOrEmpty(((QuaroRix.Sql.menuItem)lcd.SourceItemData).ExternalLink)) {
						if ((((QuaroRix.Sql.menuItem)lcd.SourceItemData).OpenNativ || ((QuaroRix.Sql.menuItem)lcd.SourceItemData).ExternalLink.Contains("projects-a.example/odata-torrevia/corona") || ((QuaroRix.Sql.menuItem)lcd.SourceItemData).ExternalLink.Contains("projects-b.example/odata-torrevia/corona"))) {
							lcd.TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.htmlView;
							lcd.SourceItemData = new htmlLinkItem { Url = ((QuaroRix.Sql.menuItem)lcd.SourceItemData).ExternalLink };
						}
					}
					else if (lcd.SourceItemData is App.AppStartParameter && Tools.instanceMenuItems != null && ((App.AppStartParameter)lcd.SourceItemData).MenuKachelId > 0 && Tools.instanceMenuItems.Any(f => f.KachelId == ((App.AppStartParameter)lcd.SourceItemData).MenuKachelId)) {
						// Pruefen ob ich das Menu ermitteln kann (z.B. Deeplink eingestellt)
						QuaroRix.Sql.menuItem localMenuItem = Tools.instanceMenuItems.FirstOrDefault(f => f.KachelId == ((App.AppStartParameter)lcd.SourceItemData).MenuKachelId);
						// For a deep link that resolves to a known tile, an external link is only
						// rewritten when the tile opens natively. Every other function gets the
						// tile itself as its source item.
						if (lcd.TargetFunktion == Gem2GoHttpConnection.Gem2GoFunktion.externallink) {
							if (localMenuItem.OpenNativ && !string.IsNullOrEmpty(localMenuItem.ExternalLink)) {
								lcd.TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.htmlView;
								lcd.SourceItemData = new htmlLinkItem() { Url = localMenuItem.ExternalLink, additionalHeader = localMenuItem.Text };
								lcd.Header = localMenuItem.Text;
							}
						}
						else {
							// With the tile as source, the later steps treat the deep link like a
							// tapped tile. The OnrGnr comes from it, an ExternalLink turns it into
							// a web action, and miTapped supplies the list or detail loading data.
							lcd.SourceItemData = localMenuItem;
						}
					}
					// A null source item leaves App.autoSwitched unchanged, whatever it was
					// before.
					if (lcd.SourceItemData != null) {
						// autoSwitched stays set only when a start parameter carries an
						// InstanceId. Every other source clears it.
						if (lcd.SourceItemData.GetType() != typeof(App.AppStartParameter) || (lcd.SourceItemData.GetType() == typeof(App.AppStartParameter) && string.IsNullOrEmpty(((App.AppStartParameter)lcd.SourceItemData).InstanceId))) {
							App.autoSwitched = false;
						}
					}
					// Leaving for anything other than a quiz or the menu ends the quiz state.
					if (lcd.TargetFunktion != Gem2GoHttpConnection.Gem2GoFunktion.quiz && lcd.Target != LoadContentEventArgs.SwitchTarget.MenuView) {
						App.solvingQuiz = false;
					}
				}

				// The connection's OnrGnr is taken from a menu item. The other listed types leave
				// it untouched. Any other source resets it to int.MinValue.
				if (instanceHttpConnection != null) {
					if (lcd != null && lcd.SourceItemData != null && (
						lcd.SourceItemData is QuaroRix.Sql.menuItem ||
						lcd.SourceItemData is QuaroRix.Sql.gelbeseiteItem ||
						lcd.SourceItemData is QuaroRix.Sql.routesKatListItem ||
						lcd.SourceItemData is QuaroRix.Sql.poiKat ||
						lcd.SourceItemData is QuaroRix.Sql.themaKatListItem ||
						lcd.SourceItemData is QuaroRix.Sql.kalenderItem ||
						lcd.SourceItemData is QuaroRix.Sql.notdienstItem ||
						lcd.SourceItemData is QuaroRix.Sql.gelbeseiteItem)) {

						if (lcd.SourceItemData is QuaroRix.Sql.menuItem) {
							instanceHttpConnection.OnrGnr = ((QuaroRix.Sql.menuItem)lcd.SourceItemData).onrGnrAsInt;
						}
					}
					else {
						// The reset to int.MinValue also happens when lcd is null, so every action
						// and URL event clears the OnrGnr of the connection before it is handled.
						instanceHttpConnection.OnrGnr = int.MinValue;
					}
				}
				
				// From here, source items with external links may be rewritten. When ale is set in
				// this block, the action branch below handles the request and returns, so no view
				// is built for lcd even though it is still set.
				if (lcd != null && lcd.SourceItemData != null) {

					// News, highlight and notification items with a campaign link stay in-app as
					// news. Other external links become web actions, but news items only when they
					// have no preview text.
					if (lcd.SourceItemData is QuaroRix.Sql.newsItem && !string.IsNullOrEmpty(((QuaroRix.Sql.newsItem)lcd.SourceItemData).ExternalLink)) {
						if (((QuaroRix.Sql.newsItem)lcd.SourceItemData).ExternalLink.Contains("projects-a.example/kampagne/") || ((QuaroRix.Sql.newsItem)lcd.SourceItemData).ExternalLink.Contains("projects-b.example/kampagne/")) {
							// The newsItem stays the source item, so only the function changes and
							// the news detail view opens for it.
							lcd.TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.news;
						}
						else if (string.IsNullOrWhiteSpace(((QuaroRix.Sql.newsItem)lcd.SourceItemData).VorschauText)) {
							ale = new ActionLoadEventArgs {
								TypeOfAction = ActionType.Web,
								ActionValue = ((QuaroRix.Sql.newsItem)lcd.SourceItemData).ExternalLink
							};
						}
					}
					else if (lcd.SourceItemData is QuaroRix.Sql.veranstaltungItem && ((QuaroRix.Sql.veranstaltungItem)lcd.SourceItemData).Redirect && !string.IsNullOrEmpty(((QuaroRix.Sql.veranstaltungItem)lcd.SourceItemData).AdrLink)) {
						// Events marked Redirect open their AdrLink as a web address instead of
						// the event detail. Without Redirect, or without an AdrLink, they load as
						// normal content.
						ale = new ActionLoadEventArgs {
							TypeOfAction = ActionType.Web,
							ActionValue = ((QuaroRix.Sql.veranstaltungItem)lcd.SourceItemData).AdrLink
						};
					}
					else if(lcd.SourceItemData is QuaroRix.Sql.highlightItem && !string.IsNullOrEmpty(((QuaroRix.Sql.highlightItem)lcd.SourceItemData).ExternalLink)) {
						if (((QuaroRix.Sql.highlightItem)lcd.SourceItemData).ExternalLink.Contains("projects-a.example/kampagne/") || ((QuaroRix.Sql.highlightItem)lcd.SourceItemData).ExternalLink.Contains("projects-b.example/kampagne/")) {
							lcd.TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.news;
							// A highlight is rewritten into a newsItem that carries the same onr,
							// onrgnr, Gnr and link, so the news detail view can load it.
							lcd.SourceItemData = new QuaroRix.Sql.newsItem {
								onr = ((QuaroRix.Sql.highlightItem)lcd.SourceItemData).onr,
								onrgnr = ((QuaroRix.Sql.highlightItem)lcd.SourceItemData).onrgnr,
								Gnr = ((QuaroRix.Sql.highlightItem)lcd.SourceItemData).Gnr,
								ExternalLink = ((QuaroRix.Sql.highlightItem)lcd.SourceItemData).ExternalLink
							};
						}
						else {
							ale = new ActionLoadEventArgs {
								TypeOfAction = ActionType.Web,
								ActionValue = ((QuaroRix.Sql.highlightItem)lcd.SourceItemData).ExternalLink
							};
						}
					}

					// This check runs after the chain above. A menu item with an ExternalLink
					// always becomes a web action.
					if (lcd.SourceItemData is QuaroRix.Sql.menuItem && !string.IsNullOrEmpty(((QuaroRix.Sql.menuItem)lcd.SourceItemData).ExternalLink)) {
						ale = new ActionLoadEventArgs {
							TypeOfAction = ActionType.Web,
							ActionValue = ((QuaroRix.Sql.menuItem)lcd.SourceItemData).ExternalLink
						};
					}
					// Notification items follow the same rule as highlights. A campaign link
					// becomes a newsItem with the same ids for the news view, and any other link
					// becomes a web action.
					if (lcd.SourceItemData is QuaroRix.Sql.notificationItem && !string.IsNullOrEmpty(((QuaroRix.Sql.notificationItem)lcd.SourceItemData).ExternalLink)) {
						if (((QuaroRix.Sql.notificationItem)lcd.SourceItemData).ExternalLink.Contains("projects-a.example/kampagne/") || ((QuaroRix.Sql.notificationItem)lcd.SourceItemData).ExternalLink.Contains("projects-b.example/kampagne/")) {
							lcd.TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.news;
							lcd.SourceItemData = new QuaroRix.Sql.newsItem {
								onr = ((QuaroRix.Sql.notificationItem)lcd.SourceItemData).onr,
								onrgnr = ((QuaroRix.Sql.notificationItem)lcd.SourceItemData).onrgnr,
								Gnr = ((QuaroRix.Sql.notificationItem)lcd.SourceItemData).Gnr,
								ExternalLink = ((QuaroRix.Sql.notificationItem)lcd.SourceItemData).ExternalLink
							};
						}
						else {
							ale = new ActionLoadEventArgs {
								TypeOfAction = ActionType.Web,
								ActionValue = ((QuaroRix.Sql.notificationItem)lcd.SourceItemData).ExternalLink
							};
						}
					}
				}

				// Actions never build a view container. After this block the method always returns
				// or throws, so the content branch below is not reached for an action.
				if (ale != null) {
					// Actions do not push a view, so the tap guard is released at once.
					_userTapped = false;
					// With a non-empty neighbour list, PushTagSync syncs the neighbour tags first
					// and then the own tags. Any other AdditionalValue, or an empty list, runs
					// only the own sync.
					if (ale.TypeOfAction == ActionType.PushTagSync) {
						if (ale.AdditionalValue != null && ale.AdditionalValue.GetType() == typeof(List<int>)) {
							// Nachbargemeinden...
							List<int> onrGnrs = (List<int>)ale.AdditionalValue;
							if (onrGnrs.Count > 0) {
								PushTagSyncNeighbor(onrGnrs);
								PushTagSync();
							}
							else
								PushTagSync();
						}
						else
							PushTagSync();
					}
					else if (ale.TypeOfAction == ActionType.PushTagAdd) {
						// PushTag anmelden
						QuaroRix.Sql.pushTags pushTag = (QuaroRix.Sql.pushTags)ale.ActionValue;
						// A null ActionValue skips the database writes, but the push calls after
						// this block still run.
						if (pushTag != null) {
							// The tag is deleted before it is added, so repeated subscriptions
							// leave a single stored row.
							QuaroRix.Data.SqlDatabase.gemeindePushTagDel(pushTag);
							QuaroRix.Data.SqlDatabase.gemeindePushTagAdd(pushTag);

							// Any exception while the extended tag is written is caught and
							// ignored, so the subscription stored just above stays in place and
							// the push calls below still run.
							try {
								// The extended tag records which kind of view the subscription
								// came from. It is only written when the top view is one of the
								// three listed kinds.
								if (pushTag.Onr > 0) {
									// The top container decides the object type. With an empty
									// stack, or with content of another type, objektTyp stays
									// empty and no extended row is written.
									MainPageViewContainer pageContent = viewContainers != null && viewContainers.Any() ? viewContainers.LastOrDefault() : null;
									String objektTyp = "";
									if (pageContent != null && pageContent.Content != null) {
										Type contentType = pageContent.Content.GetType();
										// A kalenderListView counts only as a waste calendar when
										// isMuellKalender is set; the waste-calendar intro view
										// counts in every case.
										if ((contentType == typeof(kalenderListView) && ((kalenderListView)pageContent.Content).isMuellKalender) || contentType == typeof(muellkalenderIntroDetailView)) {
											objektTyp = "MUELLKALENDER";
										}
										else if (contentType == typeof(veranstaltungDetailView)) {
											objektTyp = "VERANSTALTUNG";
										}
										else if (contentType == typeof(eventmarktDetailView)) {
											objektTyp = "EVENTMARKT";
										}

										if (!string.IsNullOrEmpty(objektTyp)) {
											QuaroRix.Data.SqlDatabase.gemeindePushTagExtendedAdd(new pushTagsExtended() { Onr = pushTag.Onr, Gnr = pushTag.Gnr, OnrGnr = pushTag.OnrGnr, Objekttyp = objektTyp });
										}
									}
								}
							}
							catch {
							}
						}
						// With neighbour municipalities the neighbour sync runs here. PushTagAdd
						// after this block runs in every case.
						if (ale.AdditionalValue != null && ale.AdditionalValue.GetType() == typeof(List<int>)) {
							// Nachbargemeinden...
							List<int> onrGnrs = (List<int>)ale.AdditionalValue;
							if (onrGnrs.Count > 0) {
								PushTagSyncNeighbor(onrGnrs);
							}
							else
								PushTagAdd();
						}
						PushTagAdd();
					}
					else if (ale.TypeOfAction == ActionType.PushTagDel) {
						// PushTag abmelden
						QuaroRix.Sql.pushTags pushTag = (QuaroRix.Sql.pushTags)ale.ActionValue;
						if (pushTag != null) {
							// Removal deletes only the plain tag; no extended row is touched on
							// this path.
							QuaroRix.Data.SqlDatabase.gemeindePushTagDel(pushTag);
						}
						// The same pattern applies to removal. PushTagDel after this block runs in
						// every case.
						if (ale.AdditionalValue != null && ale.AdditionalValue.GetType() == typeof(List<int>)) {
							// Nachbargemeinden...
							List<int> onrGnrs = (List<int>)ale.AdditionalValue;
							if (onrGnrs.Count > 0) {
								PushTagSyncNeighbor(onrGnrs);
							}
							else
								PushTagDel();
						}
						PushTagDel();
					}
					else if (ale.TypeOfAction == ActionType.Calender) {
						// Kalendereintrag hinzufügen
						Tools.piwikTracker.trackAction(null, "Aktion, Kalendereintrag hinzufügen");
						// The calendar entry is only created when both calendar permissions are
						// granted. The check may prompt the user.
						if (App.GetCalendarManager != null && ale.ActionValue is CalendarData && App.CheckPermission(new App.AppPermission[] { App.AppPermission.CalendarWrite, App.AppPermission.CalendarRead }, true, null)) {
							// A missing calendar manager, an ActionValue that is not CalendarData,
							// or a refused permission all end the action without an entry. The
							// tracking call above has already run in each of these cases.
							App.GetCalendarManager.Invoke((CalendarData)ale.ActionValue);
						}
					}
					else if (ale.TypeOfAction == ActionType.Contact) {
						// Kontakt hinzufügen
						Tools.piwikTracker.trackAction(null, "Aktion, Kontakt hinzufügen");
						// The same three conditions apply as for the calendar: a contact manager
						// must exist, ActionValue must be ContactData, and the write permission
						// must be granted.
						if(App.GetContactManager != null && ale.ActionValue is ContactData && App.CheckPermission(new App.AppPermission[] { App.AppPermission.ContactsWrite }, true, null)) {
							// The name shown is "first last", or just the last name when there is
							// no first name. If both are empty, a generic label is used.
							string cName = (!string.IsNullOrEmpty(((ContactData)(ale.ActionValue)).Vorname) ? ((ContactData)(ale.ActionValue)).Vorname + " " : "") + ((ContactData)(ale.ActionValue)).Nachname;
							if (string.IsNullOrEmpty(cName)) {
								cName = AppResourceTexts.lblTheEntry;
							}

							// The platform dialog buttons are Yes/No on the first two targets and
							// Ok/Cancel on the third. Only Yes saves the contact.
							App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleNote, String.Format(AppResourceTexts.lblSaveKontakt, cName), DeviceExtensions.OnPlatform<App.MessageBoxButtons>(App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Cancel | App.MessageBoxButtons.Ok), delegate(object resultSender, App.MessageBoxResult resultArgs) { App.MessageBoxButtons result = resultArgs.ButtonClicked;
								if (result == App.MessageBoxButtons.Yes) {
									App.GetContactManager.Invoke((ContactData)(ale.ActionValue));
								}
							});
						}
					}
					else if (ale.TypeOfAction == ActionType.Telefon) {
						// Telefonanruf
						Tools.piwikTracker.trackAction(null, "Aktion, Telefonanruf");
						// Without a phone dialer or ContactData nothing is dialled. The dialer
						// receives the normalised number together with the combined name of the
						// contact.
						if (App.GetPhoneDialer != null && ale.ActionValue is ContactData) {
							// Telefon1 is dialled when present. Otherwise Mobile is dialled, after
							// normalisation.
							App.GetPhoneDialer.Invoke(ContactData.getNormalizedTelefon(!string.IsNullOrEmpty(((ContactData)ale.ActionValue).Telefon1) ? ((ContactData)ale.ActionValue).Telefon1 : ((ContactData)ale.ActionValue).Mobile), ((ContactData)ale.ActionValue).getCombinedName());
						}
					}
					else if (ale.TypeOfAction == ActionType.Mail) {
						// Email
						Tools.piwikTracker.trackAction(null, "Aktion, E-Mail verfassen");
						// Only the EMail address is handed to the launcher, whether or not it is
						// empty.
						if (App.GetEmailLaucher != null && ale.ActionValue is ContactData) {
							App.GetEmailLaucher.Invoke(((ContactData)ale.ActionValue).EMail);
						}
					}
					else if (ale.TypeOfAction == ActionType.Web || ale.TypeOfAction == ActionType.File || ale.TypeOfAction == ActionType.ShopUrl || ale.TypeOfAction == ActionType.VAAnmeldung) {
						// For these three types ActionValue is a string URL, which is tracked
						// together with the menu text. File actions carry FileData and are tracked
						// with its name and URL instead.
						if (ale.TypeOfAction == ActionType.Web || ale.TypeOfAction == ActionType.ShopUrl || ale.TypeOfAction == ActionType.VAAnmeldung) {
							String menuItemText = "";
							if (lcd != null && lcd.SourceItemData != null) {
								if (lcd.SourceItemData is QuaroRix.Sql.menuItem) {
									menuItemText = ((QuaroRix.Sql.menuItem)lcd.SourceItemData).Text;
								}
							}
							// Web actions are tracked together with the tapped menu text, when the
							// source was a menu item.
							Tools.piwikTracker.trackAction((String)ale.ActionValue, "Aktion, Webadresse aufrufen" + (!string.IsNullOrEmpty(menuItemText) ? " / " + menuItemText : ""));
						}
						else if (ale.ActionValue is FileData) {
							// The file URL goes to the tracker as a separate third argument, in
							// addition to the file name in the text.
							Tools.piwikTracker.trackAction(null, "Aktion, Webadresse (Datei: " + ((FileData)ale.ActionValue).FileBez + ") aufrufen", ((FileData)ale.ActionValue).FileUrl);
						}
						// Without a URI launcher the whole block is skipped, and the method
						// returns below without any dialog.
						if (App.GetUriLauncher != null) {
							if (ale.ActionValue is FileData) {
								FileData fileData = (FileData)ale.ActionValue;
								string filename = fileData.FileBez;
								if (!string.IsNullOrEmpty(filename)) {
									// The file name is quoted for display in the dialog text.
									filename = "\"" + filename + "\"";
								}

								// PDFs always get the open/download dialog. PNG and JPEG files get
								// it only when they come from a getdocument.ashx URL. All other
								// files fall through to the plain download prompt.
								if (fileData.FileExtension != null && (fileData.FileExtension.EndsWith(".pdf", StringComparison.CurrentCultureIgnoreCase) || (fileData.FileUrl != null && (fileData.FileUrl.Contains("getdocument.ashx", StringComparison.CurrentCultureIgnoreCase) && (fileData.FileExtension.EndsWith(".png", StringComparison.CurrentCultureIgnoreCase) || fileData.FileExtension.EndsWith(".jpg", StringComparison.CurrentCultureIgnoreCase) || fileData.FileExtension.EndsWith(".jpeg", StringComparison.CurrentCultureIgnoreCase)))))) {
									// The Open button is always offered in this dialog; Download
									// and Detail are added to the flags below.
									App.MessageBoxButtons buttons = App.MessageBoxButtons.Open;
									// Download and Detail are offered only outside kiosk mode
									// (KioskGnr == 0). Detail also needs a linked item and a
									// defined target function.
									if (App.KioskGnr == 0) {
										buttons = buttons | App.MessageBoxButtons.Download;
									}
									if (App.KioskGnr == 0 && fileData.Item != null && fileData.TargetFunktion != Gem2GoHttpConnection.Gem2GoFunktion.undefined) {
										buttons = buttons | App.MessageBoxButtons.Detail;
									}
									// Detail is removed when the current view is already the PDF
									// detail view.
									if (currentViewContainer != null && currentViewContainer.Content != null && currentViewContainer.Content.GetType() == typeof(PdfDetailView)) {
										// buttons & ~Detail clears only the Detail bit. For
										// example, Open | Download | Detail becomes Open |
										// Download.
										buttons = buttons & ~App.MessageBoxButtons.Detail;
									}

									// When AI explanation is configured, the document is first
									// checked on the server. The dialog opens only after that
									// check, on the main thread.
									if (Tools.instanceConfig.HasCopilot && Tools.instanceConfig.HasCopilotExplanation && currentViewContainer != null && currentViewContainer.Content != null && currentViewContainer.Content.GetType() != typeof(copilotChatDetailView)) {
										// Check ob das Doc von der KI zusammengefasst werden kann!
										busyIndicator.setLoading(true);
										// Task.Factory.StartNew with an async delegate completes
										// at the delegate's first await, and this method does not
										// wait for it. It sets hasShownSheet and returns while the
										// download and the server check run on.
										Task.Factory.StartNew(async delegate() {
											Tools.piwikTracker.trackAction(null, "KI Explanation suggest " + ((FileData)ale.ActionValue).FileUrl, ((FileData)ale.ActionValue).FileUrl);

											string responseText = null;
											var httpPdfClient = new HttpConnection();
											// The file is fetched only to confirm that it can be
											// downloaded. The bytes are not passed on, since the
											// server check receives the download URL instead.
											byte[] fileBytes = await httpPdfClient.GetByteArray(new Uri(((FileData)ale.ActionValue).FileUrl));
											// Size gate: a FileSize of "850 KB" parses to 850 and
											// is compared with CopilotMaxFileSize. A missing size,
											// or one not ending in " KB", skips the limit.
											if (fileBytes != null && (string.IsNullOrEmpty(fileData.FileSize) || !fileData.FileSize.EndsWith(" KB") || double.Parse(fileData.FileSize.Substring(0, fileData.FileSize.IndexOf(" KB"))) < Tools.instanceConfig.CopilotMaxFileSize)) {
												// The request body holds a chat_uuid of "0" and the
												// download URL, serialised as JSON below.
												Dictionary<String, String> explanationParams = new Dictionary<string, string>() {
													{ "chat_uuid", "0" },
													{ "doc_download_url", ((FileData)ale.ActionValue).FileUrl }
												};
												var httpJsonClient = new HttpConnection();
												httpJsonClient.ShowErrorMessage = false;
												String explanationResponseString = await httpJsonClient.GetResultFromJsonPost(Tools.instanceConfig.CopilotExplanationCheckUrl, JsonSerializer.Serialize(explanationParams));
												var copilotExplanationCheckResult = JsonSerializer.Deserialize<CopilotExplanationCheck>(explanationResponseString);
												// Only a "ok" message enables the ask-AI path. Any
												// other answer falls back to the normal open dialog.
												// The answer names the id the explanation chat asks for.
												if (copilotExplanationCheckResult != null && copilotExplanationCheckResult.Message == "ok") {
													responseText = "ok";
													// ExplainFileId is stored on the same FileData
													// object that the AskKi sheet receives later, so the
													// chat can refer to the checked file.
													fileData.ExplainFileId = copilotExplanationCheckResult.FileId;
												}
											}

											Tools.safePopModalInfoSheetAsync();
											// The dialog and the loader are touched only inside
											// BeginInvokeOnMainThread, because this code runs in a
											// background task.
											MainThread.BeginInvokeOnMainThread(delegate() {
												busyIndicator.setLoading(false);
												if (!string.IsNullOrEmpty(responseText)) {
													// In kiosk mode no dialog is shown even after a
													// positive check; the PDF viewer opens directly.
													if (App.KioskGnr > 0) {
														OpenPDFViewer(ale);
													}
													else {
														App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgDatei, string.IsNullOrEmpty(((FileData)ale.ActionValue).FileSize) ? String.Format(AppResourceTexts.dlgDownloadOpenNoFileSize, filename) : String.Format(AppResourceTexts.dlgDownloadOpen, filename, ((FileData)ale.ActionValue).FileSize), buttons, delegate(object resultSender, App.MessageBoxResult resultArgs) { App.MessageBoxButtons result = resultArgs.ButtonClicked;
															// Lade Datei in Viewer (abgefragt ob öffnen oder downloaden)
															if (result == App.MessageBoxButtons.Open) {
																// With a positive check, Open shows the ask-AI sheet
																// instead of launching the file.
																AskKi slideUp = new AskKi() {
																	HeightRequest = 300,
																	FileData = fileData
																};
																// The sheet content is wired back to this method, so
																// a navigation raised from AskKi comes through here
																// again.
																slideUp.SwitchContent += MainPage_SwitchContent;
																// ale is passed as the sender of the sheet call, and
																// the sheet gets the question label as its message.
																ShowBottomInfoSheetContent(ale, new LoadBottomInfoSheetEventArgsContent { Meldung = AppResourceTexts.lblFragen, Content = slideUp, AutoHide = false });
															}
															else if (result == App.MessageBoxButtons.Download) {
																// Download File
																if (App.GetUriLauncher != null) {
																	App.GetUriLauncher.Invoke(((FileData)ale.ActionValue).FileUrl);
																}
															}
															else if (result == App.MessageBoxButtons.Detail) {
																// Detail re-enters this method. The guard is cleared
																// first so the recursive call is not dropped.
																_userTapped = false;
																LoadContentEventArgs destination = new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, SourceItemData = fileData.Item };
																destination.TargetFunktion = fileData.TargetFunktion;
																MainPage_SwitchContent(sender, destination);
															}
														});
													}
												}
												else {
													if (App.KioskGnr > 0) {
														OpenPDFViewer(ale);
													}
													else {
														App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgDatei, string.IsNullOrEmpty(((FileData)ale.ActionValue).FileSize) ? String.Format(AppResourceTexts.dlgDownloadOpenNoFileSize, filename) : String.Format(AppResourceTexts.dlgDownloadOpen, filename, ((FileData)ale.ActionValue).FileSize), buttons, delegate(object resultSender, App.MessageBoxResult resultArgs) { App.MessageBoxButtons result = resultArgs.ButtonClicked;
															// Lade Datei in Viewer (abgefragt ob öffnen oder downloaden)
															if (result == App.MessageBoxButtons.Open) {
																// With a negative check, Open launches the file URL
																// through the URI launcher, which is the same call
																// the Download button makes.
																App.GetUriLauncher(((FileData)ale.ActionValue).FileUrl);
															}
															else if (result == App.MessageBoxButtons.Download) {
																// Download File
																if (App.GetUriLauncher != null) {
																	App.GetUriLauncher.Invoke(((FileData)ale.ActionValue).FileUrl);
																}
															}
															else if (result == App.MessageBoxButtons.Detail) {
																_userTapped = false;
																LoadContentEventArgs destination = new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, SourceItemData = fileData.Item };
																destination.TargetFunktion = fileData.TargetFunktion;
																MainPage_SwitchContent(sender, destination);
															}
														});
													}
												}
											});
										});
										// hasShownSheet keeps the finally block from hiding the
										// busy indicator while the background check is still
										// running.
										hasShownSheet = true;
										return;
									}
									else {
										// Either AI explanation is not configured or the chat view
										// is already on top, so the dialog opens at once, or the
										// viewer in kiosk mode.
										if (App.KioskGnr > 0) {
											OpenPDFViewer(ale);
										}
										else {
											App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgDatei, string.IsNullOrEmpty(((FileData)ale.ActionValue).FileSize) ? String.Format(AppResourceTexts.dlgDownloadOpenNoFileSize, filename) : String.Format(AppResourceTexts.dlgDownloadOpen, filename, ((FileData)ale.ActionValue).FileSize), buttons, delegate(object resultSender, App.MessageBoxResult resultArgs) { App.MessageBoxButtons result = resultArgs.ButtonClicked;
												// Lade Datei in Viewer (abgefragt ob öffnen oder downloaden)
												if (result == App.MessageBoxButtons.Open) {
													App.GetUriLauncher(((FileData)ale.ActionValue).FileUrl);
												}
												else if (result == App.MessageBoxButtons.Download) {
													// Download File
													if (App.GetUriLauncher != null) {
														App.GetUriLauncher.Invoke(((FileData)ale.ActionValue).FileUrl);
													}
												}
												else if (result == App.MessageBoxButtons.Detail) {
													_userTapped = false;
													LoadContentEventArgs destination = new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, SourceItemData = fileData.Item };
													destination.TargetFunktion = fileData.TargetFunktion;
													MainPage_SwitchContent(sender, destination);
												}
											});
										}
										// The dialog callback runs later. Returning now, with
										// hasShownSheet false, lets the finally block clear the
										// loader and the guard, so each dialog choice starts its
										// own navigation.
										return;
									}
								}
								else {
									// Files that are neither PDFs nor matching images never get
									// the open/download dialog. Outside kiosk mode only a download
									// can be confirmed.
									if (App.KioskGnr > 0) {
										OpenPDFViewer(ale);
									}
									else {
										//Dateien die in VIEW ohnehin nicht geoeffnet werden können
										App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleDownload, String.Format(AppResourceTexts.dlgDownload, filename, ((FileData)ale.ActionValue).FileSize), App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, delegate(object resultSender, App.MessageBoxResult resultArgs) { App.MessageBoxButtons result = resultArgs.ButtonClicked;
											// Dateidownload bestaetigen...
											if (result == App.MessageBoxButtons.Yes) {
												// Datei laden 
												if (App.GetUriLauncher != null) {
													App.GetUriLauncher.Invoke(((FileData)ale.ActionValue).FileUrl);
												}
											}
										});
									}
									return;
								}
							}
							else {
								// Only home, listview and detailview app links are resolved
								// in-app. Any other string is launched as a URI.
								if (((String)ale.ActionValue).StartsWith("gem2go://home?") || ((String)ale.ActionValue).StartsWith("gem2go://listview?") || ((String)ale.ActionValue).StartsWith("gem2go://detailview?")) {
									// App-link, link openen
									int newGnr = 0;
									if (int.TryParse(System.Text.RegularExpressions.Regex.Match((String)ale.ActionValue, "[\\?&]gnr=(\\d+)").Groups[1].Value, out newGnr)) {
										// Link aufloesen
										App.AppStartParameter param = Tools.GetStartParameter((String)ale.ActionValue);
										// The numeric Onr and OnrGnr are mirrored into the string
										// fields, so both forms carry the same values when param
										// is passed on as a source item.
										param.onr = param.Onr.ToString();
										param.onrgnr = param.OnrGnr.ToString();
										if (param.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.undefined) {
											// A pure municipality link switches asynchronously
											// when the target differs from the current
											// municipality and no visible start view exists.
											// Otherwise it switches directly.
											if (instanceHttpConnection.Gnr != param.Gnr && !viewContainers.Any(new Func<MainPageViewContainer, bool>((a) => { return a.ContentType == MainPageViewContainer.ViewContentType.GemeindeStart && a.ParkPosition == MainPageViewContainer.ViewParking.Visible; }))) {
												// The switch is queued on the main thread and this
												// method returns first, so the finally block has
												// already cleared the guard by the time the switch
												// runs.
												MainThread.BeginInvokeOnMainThread(async () => {
													MainPage_OnGemeindeSwitch(newGnr);
												});
												return;
											}
											else {
												// For the current municipality, or when a start view
												// is visible, the switch runs right away inside this
												// call.
												MainPage_OnGemeindeSwitch(newGnr, null, null, false, false);
											}
										}
										else {
											// The content link for another municipality switches
											// first. The callback then re-dispatches the content
											// on the main thread.
											if (param.Gnr > 0 && (instanceHttpConnection != null && instanceHttpConnection.Gnr != param.Gnr)) {
												param.onrgnr = param.OnrGnr.ToString();
												MainPage_OnGemeindeSwitch(param.Gnr, () => {
													MainThread.BeginInvokeOnMainThread(() => {
														MainPage_SwitchContent(this, new LoadContentEventArgs(QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView, param));
													});
												}, param, false, false);
											}
											else {
												// For the same municipality the content is
												// re-dispatched at once. The guard was cleared when
												// the action branch began, so this recursive call is
												// not dropped.
												MainPage_SwitchContent(this, new LoadContentEventArgs(QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView, param));
											}
										}
									}
									else {
										// Zu viele versteckte gem2go:// Links... dann öffnen im Browser
										if (App.KioskGnr > 0) {
											OpenPDFViewer(ale);
										}
										else {
											// Outside kiosk mode the link goes to the URI launcher
											// unchanged.
											App.GetUriLauncher((String)ale.ActionValue);
										}
									}
								}
								else {
									if (App.KioskGnr > 0) {
										OpenPDFViewer(ale);
									}
									else {
										App.GetUriLauncher((String)ale.ActionValue);
									}
								}
							}
						}
						// Every Web, File, ShopUrl and VAAnmeldung action returns here, whether it
						// launched something, showed a dialog or did nothing.
						return;
					}
					else {
						// Any other action type throws. The finally block still releases the
						// loader and guard before the exception leaves the method to the event
						// caller.
						throw new Exception("Nicht ausprogrammiert (action, switchcontent)!");
					}
					return;
				}

				if (lcd != null) {
					// Content aus Kachel auf der Menue-Hauptseite;

					AutoResetEvent areContentLoaded = new AutoResetEvent(false);
					// True only on the generic list and detail path. It selects the wait-and-raise
					// ending over the direct fade-in used for other containers.
					Boolean autoResetHandeled = false;

#region detaildata

					// Null unless the source is a menu item. It is read after the switch for list
					// loading, detail captions, headers and logging.
					QuaroRix.Sql.menuItem miTapped = lcd.SourceItemData as QuaroRix.Sql.menuItem;

					// When the source item carries an object link, its query values override the
					// function, onr, typ and onrgnr that came with the event.
					string dataLink = lcd.SourceItemData != null ? lcd.SourceItemData.getObjektlinkUrl() : null;
					if (!string.IsNullOrEmpty(dataLink)) {
						try {
							// The function comes from the "category=" value of the object link. An
							// unknown or missing name is logged and keeps the previous
							// TargetFunktion.
							lcd.TargetFunktion = (Gem2GoHttpConnection.Gem2GoFunktion)Enum.Parse(typeof(Gem2GoHttpConnection.Gem2GoFunktion), Regex.Match(dataLink, "category=(\\w+)").Groups[1].Value);
						}
						catch (Exception ex) {
							// Enum.Parse is case-sensitive: "category=news" gives the news
							// function, while a name that is missing or unknown throws and is
							// logged here.
							Log.Invoke(ex.ToString());
						}

						if (lcd.SourceItemData != null) {
							if (lcd.SourceItemData is QuaroRix.Sql.kalenderItem && ((QuaroRix.Sql.kalenderItem)lcd.SourceItemData).objektlink > 0) {
								// noop
							}
							else if (lcd.SourceItemData.GetType() == typeof(QuaroRix.Sql.feedItem)) {
								// Feed items store the onr as objLink, while others overwrite onr.
								// int.Parse throws when the link has no "onr=" digits.
								lcd.SourceItemData.objLink = int.Parse(Regex.Match(dataLink, "onr=(\\d+)").Groups[1].Value).ToString();
							}
							else {
								// Every other item type gets the link's onr as its own onr. The
								// same int.Parse rule applies, and its exception is not caught
								// inside this block.
								lcd.SourceItemData.onr = int.Parse(Regex.Match(dataLink, "onr=(\\d+)").Groups[1].Value).ToString();
							}

							// typ and onrgnr are optional. They are applied only when present and
							// numeric.
							int tempTyp = 0;
							Match matchTyp = Regex.Match(dataLink, "typ=(\\d+)");
							// For example, "typ=3" sets TypId to 3. Without a typ value, TypId
							// keeps what the event carried.
							if (matchTyp.Success && int.TryParse(matchTyp.Groups[1].Value, out tempTyp)) {
								lcd.TypId = tempTyp;
							}

							int tempOnrGnr = 0;
							Match matchOnrGnr = Regex.Match(dataLink, "onrgnr=(\\d+)");
							if (matchOnrGnr.Success && int.TryParse(matchOnrGnr.Groups[1].Value, out tempOnrGnr)) {
								lcd.SourceItemData.onrgnr = tempOnrGnr.ToString();
							}
						}
					}
#endregion

#region Sonder Content
					if (lcd.Target == LoadContentEventArgs.SwitchTarget.Intro) {
						// Intro bzw Gemeinde suchen bei Neustart 
						_userTapped = false;
						// The root grid is shifted left by one container width before the intro
						// content loads.
						rootGrid.TranslationX = -LayoutDimensions.Instance.appContainerWidth;	
						QuaroRix.Sql.introItem tempIntroItem = new QuaroRix.Sql.introItem();
						// In the SOLNOREN run mode, the intro starts at the selection page without a
						// back button.
						tempIntroItem.HideBackButton = App.ApplicationRunAs == App.AppRunAs.Gem2GoSOLNOREN;
						tempIntroItem.IntroPage = App.ApplicationRunAs == App.AppRunAs.Gem2GoSOLNOREN ? QuaroRix.Sql.introItem.eIntroPage.Gemeinde : QuaroRix.Sql.introItem.eIntroPage.Default;
						// Intro_SwitchContent is called directly. The intro item carries the start
						// page and the back-button choice instead of a menu function.
						Intro_SwitchContent(this, new QuaroRix.Events.LoadContentEventArgs { Target = QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView, SourceItemData = tempIntroItem }); 
						return;
					}
					else if (lcd.Target == LoadContentEventArgs.SwitchTarget.NewGemeinde) {
						// Intro bzw Gemeinde suchen bei Neustart 
						_userTapped = false;
						rootGrid.TranslationX = -LayoutDimensions.Instance.appContainerWidth;
						QuaroRix.Sql.introItem tempIntroItem = new QuaroRix.Sql.introItem();
						// A new-municipality intro hides the back button in every run mode.
						tempIntroItem.IntroPage = Sql.introItem.eIntroPage.NewGemeinde;
						tempIntroItem.HideBackButton = true;
						Intro_SwitchContent(this, new QuaroRix.Events.LoadContentEventArgs { Target = QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView, SourceItemData = tempIntroItem });
						return;
					}
					else if (lcd.Target == LoadContentEventArgs.SwitchTarget.Profil) {
						// Profil and Erkunden release the guard and hand lcd to TapEvent_Tapped
						// with the matching tap type, without stacking a view here.
						_userTapped = false;
						TapEvent_Tapped(IconImage.TapImageType.Profil, lcd);
						return;
					}
					else if (lcd.Target == LoadContentEventArgs.SwitchTarget.Erkunden) {
						_userTapped = false;
						TapEvent_Tapped(IconImage.TapImageType.Erkunden, lcd);
						return;
					} 
					else if (lcd.Target == LoadContentEventArgs.SwitchTarget.AddBookmark || lcd.Target == LoadContentEventArgs.SwitchTarget.RemoveBookmark || lcd.Target == LoadContentEventArgs.SwitchTarget.Bookmark || lcd.Target == LoadContentEventArgs.SwitchTarget.BookmarkOut) {
						_userTapped = false;
						if (profilStartView != null) {
							// AddBookmark and Bookmark add the item, and RemoveBookmark and
							// BookmarkOut remove it. Without a profile view the request is
							// dropped.
							profilStartView.AddRemoveItem(lcd.Target == LoadContentEventArgs.SwitchTarget.AddBookmark || lcd.Target == LoadContentEventArgs.SwitchTarget.Bookmark, lcd.SourceItemData);
						}
						return;
					}
					else if (lcd.Target == LoadContentEventArgs.SwitchTarget.Logout) {
						_userTapped = false;
						// The method returns at once, and the logout with its callback runs later
						// in a background task.
						Task.Factory.StartNew(async delegate() {
							// The Profil view is left for the home, as a switch from a start view does.
							await loginDetailView.Logout(instanceHttpConnection, (gnr, redirectToStartPage, bottomInfoSheet) => {
								LoadStartView();
								loginDetailView_GemeindeSwitched(gnr, redirectToStartPage, bottomInfoSheet);
							});
						});
						return;
					}
					else if (lcd.Target == LoadContentEventArgs.SwitchTarget.RatingOverlay) {
						Tools.piwikTracker.trackAction(null, "Bewertung Weiterleitung zum Store");
						// ShowRating is turned off both in the stored user settings and in Tools
						// before the store page opens.
						SqlDatabase.setSetting(0, Sql.userSetting.SettingType.ShowRating, false);
						Tools.ShowRating = false;
						
						Dictionary<String, String> logEventParams = new Dictionary<string, string>();
						logEventParams.Add("redirectToStore", "1");
						App.LogEvent("rateApp", logEventParams);

						App.RateApp.Invoke();
						// The guard is not cleared here by hand; with hasShownSheet false, the
						// finally block does it.
						return;
					}
					else if (lcd.Target == LoadContentEventArgs.SwitchTarget.FullscreenFotoView) {
						// navParams is null for a plain LoadContentEventArgs. In that case no
						// gallery items or caption flag are passed.
						QuaroRix.Events.LoadContentFotogalerieEventArgs navParams = lcd as QuaroRix.Events.LoadContentFotogalerieEventArgs;
						// When the external sheet already holds views, the photo view must not
						// manage that sheet's state.
						Boolean manageBottomSheetExternalState = true;
						// An external sheet that holds view containers keeps its own state, so the
						// photo view then gets false.
						if (bottomSheetExternal != null && bottomSheetExternal.SheetContent != null && this.bottomSheetExternal.externalViewContainers.Any()) {
							manageBottomSheetExternalState = false;
						}

						fotoView fotogalerie = new fotoView(instanceHttpConnection, manageBottomSheetExternalState);
						fotogalerie.OnFotoZoomed += delegate(Object se, Boolean zoomedIn) {
						};

						Boolean doTrackingAction = true;
						if (navParams != null) {
							fotogalerie.GalerieItems = navParams.GalerieItems;
							fotogalerie.ShowFotoBez = navParams.ShowFotoBez;
							doTrackingAction = true;
						}
						if (doTrackingAction) {
							// The tracked path is "v1?" followed by the target name, for example
							// "v1?FullscreenFotoView".
							Tools.piwikTracker.trackAction("v1?" + lcd.Target.ToString());
						}

						// The busy indicator is left on for the gallery's ContentLoaded to clear.
						// The guard, in contrast, is released by hand before the return below.
						hasShownSheet = true;
						
						// The first load moves the active view to the top of the render stack,
						// unless the current container already shows a fotoView.
						fotogalerie.ContentLoaded += delegate {
							// With a null sender the handler leaves both the render stack and the
							// loader untouched.
							if (sender == null) {
							}
							else {
								// This reads the page's own currentViewContainer member, not the
								// local variable of the same name. A gallery that is already on
								// top is not moved again.
								if (((MainPage)(sender)).currentViewContainer != null && ((MainPage)(sender)).currentViewContainer.Content.GetType() == typeof(fotoView)) {

								}
								else {
									((MainPage)(sender)).moveateActiveViewUpToRenderStack();
								}
								if (busyIndicator != null) { busyIndicator.setLoading(false); }
							}
						};
						// Clicks that carry AdditionalListItemOptionsEventData are ignored. Any
						// other click fades the main layout back in and removes the gallery.
						fotogalerie.OnFotoClicked += delegate(Object objSender, EventArgs objEventArgs) {
							if (!(objEventArgs is QuaroRix.Events.AdditionalListItemOptionsEventData)) {
								if (App.IsAnimationEnabled()) {
									mainLayout.FadeTo(1, (uint)(App.IsAnimationEnabled() ? 250 : 0));
								}
								tools.printViewContainerInfo("close", viewContainers);
								// Closing removes the gallery laid over the main layout.
								aMain.Children.Remove(fotogalerie);
							}
						};
						fotogalerie.GoBack += delegate(object s, EventArgs ef) {
						};

						// The source item must be a fotogalerieItem, because the cast throws for
						// any other type.
						fotogalerie.LoadDetailData((fotogalerieItem)(lcd.SourceItemData));

						// Without animation the main layout is hidden at once. Otherwise it fades
						// out over 250 ms while the gallery is added.
						if (!App.IsAnimationEnabled()) {
							mainLayout.Opacity = 0;
						}
						else {
							mainLayout.FadeTo(0, 250);
						}
						// The gallery is laid over the faded-out main layout.
						aMain.Children.Add(fotogalerie);

						_userTapped = false;
						return;
					}
					else if (lcd.Target == LoadContentEventArgs.SwitchTarget.PdfFullscreenView) {
						QuaroRix.Events.LoadContentEventArgs navPdfParams = lcd;

						// The fullscreen PDF follows the photo pattern. The loader is cleared on
						// ContentLoaded, the main layout fades out, and a click removes the view
						// from aMain again.
						PdfFullscreenView fullScreenPdf = new PdfFullscreenView(instanceHttpConnection);
						hasShownSheet = true;

						fullScreenPdf.ContentLoaded += delegate {
							if (sender == null) {
							}
							else {
								if (((MainPage)(sender)).currentViewContainer != null && ((MainPage)(sender)).currentViewContainer.Content.GetType() == typeof(PdfFullscreenView)) {

								}
								else {
									((MainPage)(sender)).moveateActiveViewUpToRenderStack();
								}
								if (busyIndicator != null) { busyIndicator.setLoading(false); }
							}
						};
						fullScreenPdf.OnPdfClicked += delegate(Object objSender, EventArgs objEventArgs) {
							if (!(objEventArgs is QuaroRix.Events.AdditionalListItemOptionsEventData)) {
								if (App.IsAnimationEnabled()) {
									mainLayout.FadeTo(1, (uint)(App.IsAnimationEnabled() ? 250 : 0));
								}
								tools.printViewContainerInfo("close", viewContainers);
								aMain.Children.Remove(fullScreenPdf);
							}
						};
						fullScreenPdf.GoBack += delegate(object s, EventArgs ef) {
						};

						// Unlike the photo view, the source item is passed on without a cast.
						fullScreenPdf.LoadDetailData(navPdfParams.SourceItemData);

						if (!App.IsAnimationEnabled()) {
							mainLayout.Opacity = 0;
						}
						else {
							mainLayout.FadeTo(0, 250);
						}
						aMain.Children.Add(fullScreenPdf);

						_userTapped = false;
						return;
					}
					else if (lcd.Target == LoadContentEventArgs.SwitchTarget.KioskView) {
						// The linker panel is removed before kiosk content starts, and
						// accessibility is re-enabled on the main layout.
						if (overlayKioskLinker != null) {
							RemoveLinkerPanel();
						}
						mainLayout.RemoveAccessibility = false;

						// This target needs a LoadContentKioskEventArgs. For a plain
						// LoadContentEventArgs the as-cast gives null, and reading CurrentPlayList
						// then throws.
						kioskView.LoadContentKioskEventArgs navKioskParams = lcd as kioskView.LoadContentKioskEventArgs;
						kioskView kioskViewContent = new kioskView(instanceHttpConnection, navKioskParams.CurrentPlayList, kiosk);
						hasShownSheet = true;

						// The loader is cleared through BeginInvokeOnMainThread, whatever thread
						// raises ContentLoaded.
						kioskViewContent.ContentLoaded += delegate {
							MainThread.BeginInvokeOnMainThread(() => {
								if (busyIndicator != null) { busyIndicator.setLoading(false); }

							});
							
						};
						// A tap in kiosk content restores the main layout and removes the kiosk
						// container.
						kioskViewContent.OnFotoClicked += delegate {
							// Without an inner layout the tap does nothing and the kiosk view
							// stays in place.
							if (innerLayout != null) {
								// Media is released before the view leaves the root layout and the
								// main layout is shown again.
								kioskViewContent.DestroyMedia();
								rootMainLayout.Children.Remove(kioskViewContent);
								mainLayout.Opacity = 1;
								innerLayout.viewMove(MainPageViewContainer.ViewParking.Visible, animate: true);
							}
						};
						kioskViewContent.LoadDetailData(true);

						if (!App.IsAnimationEnabled()) {
							mainLayout.Opacity = 0;
						}
						else {
							mainLayout.FadeTo(0, 250);
						}
						// The kiosk view spans all three root columns.
						Grid.SetColumnSpan(kioskViewContent, 3);
						rootMainLayout.Children.Add(kioskViewContent);

						// The inner layout is parked to the right without animation. This is
						// queued on the main thread after the kiosk view has been added.
						MainThread.BeginInvokeOnMainThread(() => {
							innerLayout.viewMove(MainPageViewContainer.ViewParking.Right, animate: false, hide: false);
						});

						_userTapped = false;
						return;
					}
#endregion
					else if (lcd.Target == LoadContentEventArgs.SwitchTarget.MenuView) {
						// MenuView builds nothing here, and the finally block clears the loader
						// and the guard.
						return;
					}
					else if(lcd.Target == QuaroRix.Events.LoadContentEventArgs.SwitchTarget.Settings) {
					}
					else if(lcd.Target == QuaroRix.Events.LoadContentEventArgs.SwitchTarget.ListMap) {
						// The map opens on the top container that was captured at the start of the
						// method.
						MainPageViewContainer neighborContent = currentViewContainer;
						// The map is only available on top of a master list. Otherwise the request
						// is dropped.
						if (neighborContent == null || !(neighborContent.Content is MasterListView)) {
							_userTapped = false;
							return;
						}
						MasterListView list = (MasterListView)neighborContent.Content;
						MapView map = list.Map;
						// The map is created once per list and reused on later requests.
						if (map == null) {
							// The map gets the connection, the shared busy indicator, and the
							// Wikitude and base-map flags from the config. Its own navigations are
							// routed back to this method.
							map = new MapView(this.instanceHttpConnection, this.busyIndicator, Tools.instanceConfig.HasWikitude, Tools.instanceConfig.HasBaseMap);
							map.SwitchContent += MainPage_SwitchContent;

							list.AddMap(map);
						}
						list.ShowMap();
						// The busy indicator stays on until the map's ContentLoaded clears it.
						hasShownSheet = true;
						map.ContentLoaded += delegate {
							if (busyIndicator != null) { busyIndicator.setLoading(false); }
						};
						// Pin clicks with content args open the pin info in the list and report
						// handled (true). Any other click returns false.
						map.LoadDetailData(lcd.MapData, null, delegate(object pcSender, EventArgs clickActionData) {
							if (clickActionData is QuaroRix.Events.LoadContentEventArgs) {
								list.ShowPinInfo((QuaroRix.Events.LoadContentEventArgs)clickActionData);
								return true;
							}
							return false;
						});

						_userTapped = false;
						return;
					}
					else if (lcd.Target == QuaroRix.Events.LoadContentEventArgs.SwitchTarget.KalenderFeedRefresh) {
						// The start view reloads its most important infos for the current
						// municipality, and no view is stacked.
						gemeindeStartView.LoadMostImportantInfos(false, instanceHttpConnection.Gnr, null);
						_userTapped = false;
						return;
					}
					else if (lcd.Target == QuaroRix.Events.LoadContentEventArgs.SwitchTarget.TelteViaView) {
						// The payment view opens in the external bottom sheet; only handy-parking starts it
						// on a request URL.
						Tools.piwikTracker.trackAction(null, "Teltevia aufrufen", null, null, int.MinValue);
						App.LogEvent?.Invoke("teltevia", new Dictionary<string, string> { { "openTeltevia", "1" } });
						// For example, a current container height of 800 and a bar height of 60
						// give 800 − 2 × 60 = 680.
						double viewHeight = LayoutDimensions.Instance.appContainerHeightCurrent - 2d * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBottomBar);
						string startUrl = lcd.TargetFunktion == Gem2GoHttpConnection.Gem2GoFunktion.telteviahandyparken ? "gem2go://vas-request?code=https://go.teltevia.com/app/YOUR_TELTEVIA_APP_ID" : "";
						telteviaView tView = new telteviaView(viewHeight, startUrl);
						tView.HeightRequest = viewHeight;
						tView.SwitchContent += MainPage_SwitchContent;
						tView.LoadDetailData(instanceHttpConnection);
						// The guard is cleared so that the recursive external-sheet event passes
						// the double-tap check.
						_userTapped = false;
						MainPage_SwitchContent(this, new LoadBottomExternalSheetEventArgs {
							Meldung = AppResourceTexts.lblTeltevia,
							Content = tView,
							DisableScrollView = true
						});
						busyIndicator.setLoading(false);
						return;
					}
					else if(lcd.Target == QuaroRix.Events.LoadContentEventArgs.SwitchTarget.WikitudeView) {
					}
					else if (lcd.Target == QuaroRix.Events.LoadContentEventArgs.SwitchTarget.ShowHideBarriereFreiheitsbutton) {
						if (App.KioskGnr > 0) {
							// The floating accessibility button exists only in kiosk mode with
							// ReduceSize > 0 and not in kiosk landscape. Any existing button is
							// removed and rebuilt.
							if (Tools.instanceConfig.ReduceSize > 0 && !LayoutDimensions.Instance.isKioskLandscape) {
								if (barriereFreiheitsBorder != null) {
									alRoot.Children.Remove(barriereFreiheitsBorder);
									barriereFreiheitsBorder = null;
									// The timer is stopped and dropped only while it is running; a
									// timer that has already stopped stays assigned.
									if (timerBarriereFreiheit != null && timerBarriereFreiheit.IsRunning) {
										timerBarriereFreiheit.Stop();
										timerBarriereFreiheit = null;
									}
								}
								// After the removal above this test always holds, so the button is
								// rebuilt on every call that reaches it.
								if (barriereFreiheitsBorder == null) {
									Grid barriereGrid = new Grid() { BackgroundColor = Colors.Transparent };
									barriereGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
									barriereGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
									barriereGrid.VerticalOptions = LayoutOptions.Center;
									barriereGrid.HorizontalOptions = LayoutOptions.Center;

									// The shadow radius scales with reduzeFaktor; for example, 14
									// × 1.5 gives 21.
									Shadow barriereShadow = new Shadow() { Radius = (float)(14 * LayoutDimensions.Instance.reduzeFaktor), Opacity = 0.2f, Offset = new Point(0, 1) };
									barriereShadow.SetBinding(Shadow.BrushProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));

									barriereFreiheitsBorder = new SelveRo() { Shadow = barriereShadow, ZIndex = 1000 };
									barriereFreiheitsBorder.Thickness = 1;
									barriereFreiheitsBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
									barriereFreiheitsBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

									imgBarrierefreiheit = new IconImage(FontAwesome.FAWheelchair, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBottomBar, IconImage.TapImageType.BarrierefreiheitsView);
									// The cast to int truncates: 21 × 1.3 = 27.3 gives a font size
									// of 27.
									imgBarrierefreiheit.fIcon.FontSize = (int)(imgBarrierefreiheit.fIcon.FontSize * 1.3);
									barriereGrid.Add(imgBarrierefreiheit, 0, 0);

									barriereFreiheitsBorder.Content = barriereGrid;
									// The button is a circle twice the unscaled icon size. For
									// example, a font size of 26 after the 1.3 scaling gives 26 /
									// 1.3 * 2 = 40.
									barriereFreiheitsBorder.HeightRequest = imgBarrierefreiheit.fIcon.FontSize / 1.3 * 2;
									barriereFreiheitsBorder.WidthRequest = imgBarrierefreiheit.fIcon.FontSize / 1.3 * 2;
									barriereFreiheitsBorder.Radius = barriereFreiheitsBorder.HeightRequest / 2;

									TapGestureRecognizer barriereTap = new TapGestureRecognizer();
									barriereTap.Tapped += delegate(object tapSender, TappedEventArgs tapArgs) {
										// The tap opens the accessibility view through the icon
										// tap handler, passing the lcd of the call that built the
										// button.
										TapEvent_Tapped(IconImage.TapImageType.BarrierefreiheitsView, lcd);
									};
									barriereFreiheitsBorder.GestureRecognizers.Add(barriereTap);

									double botBarHeight = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar);
									// The vertical position is proportional, just above the bottom
									// bar. For example, a height of 800 with a bar of 80 gives
									// 0.9, and the button sits at 0.9 - 0.015 * reduzeFaktor.
									double barrierePositionY = (LayoutDimensions.Instance.appContainerHeightCurrent - botBarHeight) / LayoutDimensions.Instance.appContainerHeightCurrent;
									// An x of 0.97 with PositionProportional puts the button near
									// the right edge, and the -1 sizes let it keep its requested
									// circle size.
									AbsoluteLayout.SetLayoutBounds(barriereFreiheitsBorder, new Rect(0.97, barrierePositionY - 0.015 * LayoutDimensions.Instance.reduzeFaktor, -1, -1));
									AbsoluteLayout.SetLayoutFlags(barriereFreiheitsBorder, AbsoluteLayoutFlags.PositionProportional);
									alRoot.Children.Add(barriereFreiheitsBorder);

									if (timerBarriereFreiheit == null) {
										// A timer is created and started with a 10-second interval
										// only when none exists, and this path then returns at
										// once.
										timerBarriereFreiheit = Dispatcher.CreateTimer();
										timerBarriereFreiheit.Interval = TimeSpan.FromSeconds(10);
										timerBarriereFreiheit.Start();
										return;
									}
								}
							}
							else if (barriereFreiheitsBorder != null) {
								alRoot.Children.Remove(barriereFreiheitsBorder);
								barriereFreiheitsBorder = null;
								if (timerBarriereFreiheit != null && timerBarriereFreiheit.IsRunning) {
									timerBarriereFreiheit.Stop();
									timerBarriereFreiheit = null;
								}
								// After the button is removed, the method re-runs itself with
								// IgnoreUserTapped so that the guard lets the call through.
								MainPage_SwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.ShowHideBarriereFreiheitsbutton, IgnoreUserTapped = true });
							}
						}
						// Every path of this target returns without stacking a view. With
						// hasShownSheet false, the finally block releases the loader and the
						// guard.
						return;
					}
					else if (lcd.Target == QuaroRix.Events.LoadContentEventArgs.SwitchTarget.BarriereFreiheitsDokument) {
						// The loader is switched on and handed to the view, and hasShownSheet
						// keeps the finally block from clearing it.
						busyIndicator.setLoading(true);
						hasShownSheet = true;
						barrierefreiheitDetailView bfv = new barrierefreiheitDetailView(busyIndicator);
						bfv.LoadDetailData(instanceHttpConnection, new MasterDetailView.DetailLoadingData() { Funktion = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.barrierefreiheit }, false);
						bfv.ContentLoaded += delegate {
						};
						// This branch does not return. nextViewContainer is set while
						// autoResetHandeled stays false, so the end of the branch fades the new
						// container in directly.
						nextViewContainer = getGenericInnerContentPage(AppResourceTexts.lblBarrierefreiheitserklärung, headTitle: AppResourceTexts.lblBarrierefreiheitserklärung, bfv);
					}
					else if (lcd.Target == QuaroRix.Events.LoadContentEventArgs.SwitchTarget.QrScanner || lcd.TargetFunktion == QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.qrscan) {

						// The camera check may prompt the user. The scanner opens only when the
						// check returns true, and the method returns either way.
						if (App.CheckPermission(new App.AppPermission[] { App.AppPermission.Camera }, true, delegate(Boolean resultGranted) { App.AppPermission[] resultPermissions = { App.AppPermission.Camera };
							// zurueck zum alten Content!?
							if (resultPermissions.Length > 0 && resultGranted == false && resultPermissions[0] == App.AppPermission.Camera) {
								return;
							}
						})) {
							// The scanner sheet height is the container height minus two
							// top/bottom bars. On iOS the bottom safe area is also subtracted.
							double bottomsheetDimension = LayoutDimensions.Instance.appContainerHeight - (LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBottomBar) * 2);
							if (DeviceInfo.Platform == DevicePlatform.iOS && Tools.safeArea.Bottom > 0)
								bottomsheetDimension -= Tools.safeArea.Bottom;
							qrScanView scanner = new qrScanView(bottomsheetDimension);

							scanner.HeightRequest = bottomsheetDimension;
							// Scanner navigations and its back action are routed to this page's
							// handlers.
							scanner.SwitchContent += MainPage_SwitchContent;
							scanner.GoBack += MainPage_OnGoBack;
							hasShownSheet = true;
							scanner.ContentLoaded += delegate(object sender2, EventArgs e2) {
							};
							scanner.LoadDetailData(instanceHttpConnection);

							// The scanner opens through a recursive sheet event, so the guard is
							// released first.
							_userTapped = false; // Ruecksetzen da innerhalb BottomSheet verlassen
							this.MainPage_SwitchContent(this, new QuaroRix.Events.LoadBottomFullscreenSheetEventArgs() {
								Meldung = AppResourceTexts.lblQrScanner,
								Content = scanner,
								DisableScrollView = true
							});
						}
						return;
					}
					else if (lcd.Target == QuaroRix.Events.LoadContentEventArgs.SwitchTarget.RefreshLandscapeQuicklinks) {
						if (landscapeStartView != null) {
							// The landscape quick links are rebuilt only when a landscape start
							// view exists.
							landscapeStartView.InitQuickLinks(true);
						}
						_userTapped = false;
						return;
					}
					else if (lcd.Target == LoadContentEventArgs.SwitchTarget.ChangeLanguage) {
						_userTapped = false;
						Task.Factory.StartNew(async delegate() {
							// A language change reloads the current municipality, then resets the
							// settings view on the main thread.
							MainPage_OnGemeindeSwitch(Tools.instanceConfig.Gnr, afterPrepareOnUiThread: () => {
								MainThread.BeginInvokeOnMainThread(() => {
									MainPage_SwitchContent(this, new LoadContentEventArgs(LoadContentEventArgs.SwitchTarget.ResetSettings));
								});
							});
						});
						return;
					}
					else {

						// The switch below sets at most one of these. A case that needs neither
						// hands the request off, returns, or builds nothing.
						MasterListView masterListView = null;
						MasterDetailView masterDetailView = null;

						// Only the notdienst case sets a type, and the type is passed into the
						// list loading data.
						int notDienstType = 0;

						if (Tools.IsGemeindekarteWorld) {
							// The function name is matched as text, so every function whose name
							// contains "gemeindekarte" is covered.
							if (lcd.TargetFunktion.ToString().Contains("gemeindekarte")) {
								// Bei Login mit Gemeindekarte pruefen ob der dazu nötige Login noch besteht, auch kontrollieren ob die natkey aus dem passenden API...
								if (string.IsNullOrEmpty(instanceHttpConnection.SessionId)) {
									// keine gueltige Session, redirect
									if (Tools.instanceConfig.HasGemeindekarte) {
										_userTapped = false;
										// The login request is re-dispatched with a null sender
										// and an empty menu item as its source.
										this.MainPage_SwitchContent(null, new QuaroRix.Events.LoadContentEventArgs() {
											Target = QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView,
											SourceItemData = new QuaroRix.Sql.menuItem(),
											TargetFunktion = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.login
										});
										return;
									}
								}
							}
						}

						if (instanceHttpConnection != null) {
							// Bonus QR and balance need a valid bonus user. Inside the bonus world
							// they redirect to login; otherwise the tap is dropped.
							if (instanceHttpConnection.UserOnr <= 0 || instanceHttpConnection.BonusweltUserStatus != Gem2GoHttpConnection.eBonusweltUserStatus.VALID) {
								if (lcd.TargetFunktion == QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltqrscan || lcd.TargetFunktion == QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltguthaben) {
									if (Tools.IsBonusWorld) {
										// TargetFunktion soll Anmelden sein			
										lcd.TargetFunktion = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.login;
									}
									else {
										_userTapped = false; // bonusbereich muss aktiv sein!
										return;
									}
								}
							}
						}
						// The cash-desk scanner needs edit rights for the bonus system. Without
						// them, the same rule applies: a login redirect inside the bonus world,
						// otherwise the request is dropped.
						if(lcd.TargetFunktion == QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltqrkassascan && !instanceHttpConnection.IsValidToEditBonussystem) {
							if (Tools.IsBonusWorld) {
								// TargetFunktion soll Anmelden sein			
								lcd.TargetFunktion = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.login;
							}
							else {
								_userTapped = false; // bonusbereich muss aktiv sein!
								return;
							}
						}

						// gibt es nur in pcard, kann aber woanders angesprungen werden, nicht schön aber ok.
						if (Tools.redirectToLogin && instanceHttpConnection.UserOnr <= 0) {
							// RedirectFunktion keeps the requested function for the login view,
							// which receives it when the view is built below. redirectToLogin is
							// reset in every case, so it applies to one navigation only.
							lcd.RedirectFunktion = lcd.TargetFunktion;
							lcd.TargetFunktion = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.login;
						}
						Tools.redirectToLogin = false;

						// From here on, a regular list or detail view is built, and the end of the
						// method moves it up to the render stack.
						autoResetHandeled = true;

						// Teltevia functions never show the busy loader, because they dispatch to
						// the Teltevia view.
						if (!lcd.HideBusyLoader && lcd.TargetFunktion != QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.teltevia && lcd.TargetFunktion != QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.telteviahandyparken) {
							busyIndicator.setLoading(true);
						}

						// One dictionary is shared by the start events logged in this branch, and
						// each log call adds its "gemeinde" entry to it.
						Dictionary<String, String> logParam = new Dictionary<string, string>();

						// Each case assigns a list view or a detail view, or hands the request off
						// and returns. The code after the switch stacks and loads whichever view
						// is set.
						switch (lcd.TargetFunktion) {
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.abbreviationslist:
								var glossarLView = new glossarListView();
								masterListView = glossarLView;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.abbreviations:
								glossarDetailView glDv = new glossarDetailView();
								masterDetailView = glDv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.abteilunglist:
								var abteilungsLView = new abteilungListView();
								masterListView = abteilungsLView;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.abteilung:
								abteilungDetailView abDv = new abteilungDetailView();
								masterDetailView = abDv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.addresslocation:
								adresseDetailView adrDv = new adresseDetailView(busyIndicator);
								masterDetailView = adrDv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.amtlicherterminlist:
								var amtlicherTerminLView = new amtlicherTerminListView();
								masterListView = amtlicherTerminLView;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.amtlichertermin:
								amtlicherTerminDetailView atDv = new amtlicherTerminDetailView();
								masterDetailView = atDv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.amtstafellist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.amtstafellistfromkat:
								// A ListImageTyp of int.MinValue on the menu item selects the list
								// without photos.
								if (lcd.SourceItemData != null && lcd.SourceItemData is QuaroRix.Sql.menuItem && ((QuaroRix.Sql.menuItem)lcd.SourceItemData).ListImageTyp == int.MinValue) {
									amtstafelListView atlv = new amtstafelListView(MasterListView.eListImageTyp.KeinFoto);
									masterListView = atlv;
								}
								else {
									amtstafelListView atlv = new amtstafelListView(MasterListView.eListImageTyp.Standard);
									masterListView = atlv;
								}
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.amtstafel:
								// Datensatz kann unterschiedliche Typen haben
								if (lcd.SourceItemData != null && (lcd.SourceItemData.GetType() == typeof(QuaroRix.Sql.feedItem) || lcd.SourceItemData.GetType() == typeof(QuaroRix.Sql.dateiItem))) {
									busyIndicator.setLoading(false);
									Task showAmtstafel = new Task(async delegate() {
										await MainPage_OnGemeindeSwitch(lcd);
									});
									showAmtstafel.Start();
									return;
								}
								else {
									var atdv = new amtstafelDetailView();
									masterDetailView = atdv;
								}
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.amtstafelsgvlist:
								amtstafelSolnorenListView asgvlv = new amtstafelSolnorenListView(lcd.TypeIds);
								masterListView = asgvlv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.amtstafelsgv:
								amtstafelSolnorenDetailView asgvdv = new amtstafelSolnorenDetailView(lcd.TypeIds);
								masterDetailView = asgvdv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.amtswegelist:
								var amtswegeLView = new amtswegeListView();
								masterListView = amtswegeLView;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.amtswege:
								// Every amtswege item goes through MainPage_OnGemeindeSwitch(lcd).
								// No view is stacked, and with hasShownSheet false the finally
								// block clears the loader.
								Task amtsLoaden = new Task(async delegate() {
									await MainPage_OnGemeindeSwitch(lcd);
								});
								amtsLoaden.Start();
								return;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.anfragelist:
								anfrageListView alv = new anfrageListView();
								masterListView = alv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.anfragekategorien:
								anfrageDetailView dskAdv = new anfrageDetailView(busyIndicator, "Anfrage", true);
								masterDetailView = dskAdv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.anfrage:
								anfrageDetailView adv = new anfrageDetailView(busyIndicator, null);
								masterDetailView = adv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.appsettings:
								appsettingsDetailView aDv = new appsettingsDetailView(busyIndicator);
								// A language change renames the settings page; other changes
								// rebuild the start and notification views behind it.
								aDv.OnReload += delegate {
									aDv.SetPageTitle(AppResourceTexts.lblAppSettings);
								};
								aDv.Refresh += delegate {
									gemeindeStartView?.ReloadLayout();
									mitteilungenStartView?.ResetTemplate();
								};
								masterDetailView = aDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.archivlist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.archivlistfromkat:
								archivListView arLv = new archivListView();
								masterListView = arLv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.archiv:
								archivDetailView arDv = new archivDetailView();
								masterDetailView = arDv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.ausschreibunglist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.ausschreibunglistfromkat:
								ausschreibungListView slv = new ausschreibungListView();
								masterListView = slv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.ausschreibung:
								ausschreibungDetailView sDv = new ausschreibungDetailView();
								masterDetailView = sDv;
								break;
							/**
							* Beacons
							*/
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.beaconlist:
								beaconListView blv = new beaconListView();
								masterListView = blv;
								// The beacon list is registered with App right after it is
								// created.
								App.subscribeForBeacon(blv);
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.beacon:
								beaconDetailView bDv = new beaconDetailView();
								masterDetailView = bDv;
								if (App.BeaconView != null && lcd != null && lcd.SourceItemData != null && lcd.SourceItemData.GetType() == typeof(App.AppStartParameter)) {
									App.AppStartParameter beaconParam = (App.AppStartParameter)lcd.SourceItemData;
									if (beaconParam != null) {
										lcd.SourceItemData = beaconParam;
									}
								}
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.beschluessesgvlist:
								beschluesseSolnorenListView beschsgvlv = new beschluesseSolnorenListView();
								masterListView = beschsgvlv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.beschluessesgv:
								beschluesseSolnorenDetailView beschsgvdv = new beschluesseSolnorenDetailView();
								masterDetailView = beschsgvdv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bildnachweislist:
								bildnachweisListView bnv = new bildnachweisListView();
								masterListView = bnv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.teltevia:
								// Teltevia is re-dispatched as the TelteViaView target. The loader
								// is turned off and the guard is cleared, so the recursive call
								// goes through.
								busyIndicator.setLoading(false);
								_userTapped = false;
								this.MainPage_SwitchContent(this, new QuaroRix.Events.LoadContentEventArgs() {
									Target = QuaroRix.Events.LoadContentEventArgs.SwitchTarget.TelteViaView
								});	
								return;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.telteviahandyparken:
								// Handy parking also passes its function, so the Teltevia view
								// gets the request start URL.
								busyIndicator.setLoading(false);
								_userTapped = false;
								this.MainPage_SwitchContent(this, new QuaroRix.Events.LoadContentEventArgs() {
									Target = QuaroRix.Events.LoadContentEventArgs.SwitchTarget.TelteViaView,
									TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.telteviahandyparken
								});
								return;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltunternehmenlist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltcouponlist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonuswelt:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpasslist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltnewslist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltveranstaltunglist:
								bonusweltPraemienListView bonusWeltPraemienLView = new bonusweltPraemienListView();
								masterListView = bonusWeltPraemienLView;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltcoupon:
								bonusweltCouponDetailView bonusCouponDetailView = new bonusweltCouponDetailView(busyIndicator, Gem2GoHttpConnection.UserAgent);
								masterDetailView = bonusCouponDetailView;
								// The guard is released here already, so further taps are accepted
								// while the coupon loads. The generic ending does not release it
								// on this path.
								_userTapped = false;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpasscollect:
								bonusweltStempelpassDetailView bonusStempelpassDetailView = new bonusweltStempelpassDetailView(busyIndicator, Gem2GoHttpConnection.UserAgent);
								masterDetailView = bonusStempelpassDetailView;
								// Stamp passes release the guard early in the same way.
								_userTapped = false;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltfaqlist:
								bonusweltInfoDetailView bonusFAQDetailView = new bonusweltInfoDetailView();
								masterDetailView = bonusFAQDetailView;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.branchenlist:
								branchenListView blsv = new branchenListView();
								masterListView = blsv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.copilotSettings:
								kiSettingsDetailView kiSettingsView = new kiSettingsDetailView(busyIndicator, false);
								masterDetailView = kiSettingsView;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.copilotChat:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.copilotExplanation:
								// Open AI settings views are removed before the chat opens.
								List<MainPageViewContainer> toRemove = viewContainers.Where(w => (w.Content != null && w.Content.GetType() == typeof(kiSettingsDetailView))).ToList();
								if (toRemove != null) {
									foreach (MainPageViewContainer content in toRemove) {
										removeViewContainer(content);
									}
								}
								// Without a stored AI language, the settings view opens first, in
								// its initial mode.
								if (string.IsNullOrEmpty(SqlDatabase.getSetting<String>(0, Sql.userSetting.SettingType.CopilotLanguage, ""))) {
									kiSettingsDetailView kiSettingsView2 = new kiSettingsDetailView(busyIndicator, true);
									masterDetailView = kiSettingsView2;
								} else {
									// The chat gets true only for copilotExplanation.
									copilotChatDetailView copilotView = new copilotChatDetailView(busyIndicator, lcd.TargetFunktion == QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.copilotExplanation);
									masterDetailView = copilotView;
								}
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.copilotDisclaimer:
								copitotDisclaimerDetailView copilotDisclaimerView = new copitotDisclaimerDetailView();
								masterDetailView = copilotDisclaimerView;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.dateilist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.dateilistfromkat:
								dateiListView dlv = new dateiListView();
								masterListView = dlv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.datei:
								// Single files open through MainPage_OnGemeindeSwitch(lcd) in a
								// new task instead of in a view.
								Task dateiDownloadOpener = new Task(async delegate() {
									await MainPage_OnGemeindeSwitch(lcd);
								});
								dateiDownloadOpener.Start();
								return;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.datenschutzlist:
								datenschutzListView dslv = new datenschutzListView();
								masterListView = dslv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.eventmarktlist:
								eventmarktListView emlv = new eventmarktListView();
								masterListView = emlv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.eventmarkt:
								eventmarktDetailView emdv = new eventmarktDetailView(busyIndicator);
								masterDetailView = emdv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.faqlist:
								faqListView flv = new faqListView();
								masterListView = flv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.faq:
								faqDetailView fDv = new faqDetailView();
								masterDetailView = fDv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.feedback:
								feedbackDetailView fbDv = new feedbackDetailView(busyIndicator);
								masterDetailView = fbDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gewinnspielfeed:
								gewinnspielDetailView gsDv = new gewinnspielDetailView(busyIndicator);
								masterDetailView = gsDv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.foerderunglist:
								foerderungListView flsv = new foerderungListView();
								masterListView = flsv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.foerderung:
								foerderungDetailView fsDv = new foerderungDetailView();
								masterDetailView = fsDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.formularlist:
								formularListView flmv = new formularListView();
								masterListView = flmv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.fotogalerielist:
								fotogalerieListView fglv = new fotogalerieListView();
								masterListView = fglv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.fotogalerie:
								fotogalerieDetailView fgDv = new fotogalerieDetailView();
								masterDetailView = fgDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.fuehrungspersonlist:
								fuehrungspersonListView fplv = new fuehrungspersonListView();
								masterListView = fplv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.fundamtlist:
								var fadtlv = new fundamtListView(busyIndicator);
								masterListView = fadtlv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.fundamt:
								fundamtDetailView fdv = new fundamtDetailView(null);
								masterDetailView = fdv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.getText:
								textDetailView gtDv = new textDetailView();
								masterDetailView = gtDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gebuehrlist:
								gebuehrListView gdslv = new gebuehrListView();
								masterListView = gdslv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gebuehr:
								gebuehrDetailView gdsdv = new gebuehrDetailView();
								masterDetailView = gdsdv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gemeindebetrieblist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gemeindebetrieblistfromkat:
								gemeindebetriebListView gblv = new gemeindebetriebListView();
								masterListView = gblv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gemeindebetrieb:
								gemeindebetriebDetailView gbdv = new gemeindebetriebDetailView();
								masterDetailView = gbdv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gemeindeinfo:
								gemeindeinfoDetailView giDv = new gemeindeinfoDetailView();
								masterDetailView = giDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gsbycustombranche:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gemcardbetriebe:
								gelbeseiteListView gslv = new gelbeseiteListView();
								masterListView = gslv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gsbycustombranchen:
								gelbeseiteListView gscidspv = new gelbeseiteListView();
								masterListView = gscidspv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gsbycustombranchenfilter:
								gelbeseiteListView gscidspvfilter = new gelbeseiteListView();
								masterListView = gscidspvfilter;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gsbyproduktkategorien:
								gelbeseiteListView gsbpv = new gelbeseiteListView();
								masterListView = gsbpv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gsbranchenlist:
								gelbeseiteListView gsblsv = new gelbeseiteListView();
								masterListView = gsblsv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gslist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.vereinvalist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.vereinnewslist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.vereinsmanager:
								gelbeseiteListView gslsv = new gelbeseiteListView();
								masterListView = gslsv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltunternehmen:
								// Bonus companies are normalised to gelbeseite, so the detail view
								// loads them like a directory entry.
								lcd.TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite;
								gelbeseiteDetailView gsdv = new gelbeseiteDetailView(busyIndicator);
								masterDetailView = gsdv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gremiumlist:
								gremiumListView glsv = new gremiumListView();
								masterListView = glsv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gremium:
								gremiumDetailView gsv = new gremiumDetailView();
								masterDetailView = gsv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.hpcregister:
								hpcloginDetailView hpcReg = new hpcloginDetailView(busyIndicator);
								masterDetailView = hpcReg;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.htmlView:
								if (string.IsNullOrEmpty(lcd.Header) && miTapped != null) {
									// Without a header, the tapped tile's text is used.
									// BottomSheet_SwitchContent gets the original e. When e is
									// this LoadContentEventArgs, lcd is the same object and
									// carries the new header.
									lcd.Header = miTapped.Text;
								}
								// htmlView leaves hasShownSheet false, so the finally block clears
								// the loader once the sheet call returns.
								_userTapped = false;
								BottomSheet_SwitchContent(sender, e);
								return;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.talberexwelt:
								if (string.IsNullOrEmpty(lcd.Header) && miTapped != null) {
									lcd.Header = miTapped.Text;
								}
								_userTapped = false;
								// Unlike htmlView, these sheets set hasShownSheet, so the busy
								// indicator stays on after this method returns.
								hasShownSheet = true;
								BottomSheet_SwitchContent(sender, e);
								return;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.asutwelt:
								if (string.IsNullOrEmpty(lcd.Header) && miTapped != null) {
									lcd.Header = miTapped.Text;
								}
								_userTapped = false;
								hasShownSheet = true;
								BottomSheet_SwitchContent(sender, e);
								return;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gemcardwelt:
								if (string.IsNullOrEmpty(lcd.Header) && miTapped != null) {
									lcd.Header = miTapped.Text;
								}
								_userTapped = false;
								hasShownSheet = true;
								BottomSheet_SwitchContent(sender, e);
								return;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.jalravowelt:
								if (string.IsNullOrEmpty(lcd.Header) && miTapped != null) {
									lcd.Header = miTapped.Text;
								}
								_userTapped = false;
								hasShownSheet = true;
								BottomSheet_SwitchContent(sender, e);
								return;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.immobilienlist:
								immobilienListView imlv = new immobilienListView();
								masterListView = imlv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.immobilie:
								immobilienDetailView imDv = new immobilienDetailView(null);
								masterDetailView = imDv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.impressum:
								impressumDetailView impDv = new impressumDetailView();
								masterDetailView = impDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.inseratlist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.inseratlistfromkat:
								inseratListView inslv = new inseratListView();
								masterListView = inslv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.inserat:
								inseratDetailView insDv = new inseratDetailView();
								masterDetailView = insDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.joblist:
								var jlv = new jobsListView();
								masterListView = jlv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.job:
								jobsDetailView jDv = new jobsDetailView(null);
								masterDetailView = jDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.kalenderlist:
								kalenderListView klv = new kalenderListView(busyIndicator);
								masterListView = klv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.kalendertyplist:
								kalenderTypListView ktLv = new kalenderTypListView();
								masterListView = ktLv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist:
								// -1 is the default when no house number is stored for this
								// municipality.
								int hnr = SqlDatabase.getSetting<int>(Tools.instanceConfig.Gnr, Sql.userSetting.SettingType.MuellkalenderHnr, -1);
								List<Sql.userMuellSettings> muellSettingList = SqlDatabase.gemeindeMuellSettingList(Tools.instanceConfig.Gnr);
								// The waste-calendar intro opens when no house number is stored
								// and there are no waste settings, or when an intro item is passed
								// explicitly.
								if (hnr < 0 && (muellSettingList == null || !muellSettingList.Any() || (lcd.SourceItemData != null && lcd.SourceItemData.GetType() == typeof(Sql.intromuellItem)))) {
									muellkalenderIntroDetailView mkiDv = new muellkalenderIntroDetailView(busyIndicator);
									masterDetailView = mkiDv;
									break;
								}
								else {
									// Older calendar views are removed, so the stack holds a
									// single waste-calendar flow.
									List<MainPageViewContainer> toRemoveMuellCalender = viewContainers.Where(w => (w.Content != null && (w.Content.GetType() == typeof(muellkalenderIntroDetailView) || w.Content.GetType() == typeof(kalenderListView) || w.Content.GetType() == typeof(kalenderDetailView) || w.Content.GetType() == typeof(kalenderTermineView)))).ToList();
									if (toRemoveMuellCalender != null) {
										foreach (MainPageViewContainer contentToRemove in toRemoveMuellCalender) {
											removeViewContainer(contentToRemove);
										}
									}
									// hasShownSheet is set here and again in the list path. The
									// start event is logged with the municipality name.
									kalenderListView akLv = new kalenderListView(busyIndicator);
									masterListView = akLv;
									hasShownSheet = true;
									logParam.Add("gemeinde", Tools.instanceConfig.MobileName);
									App.LogEvent("startMuell", logParam);
								}
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderintro:
								muellkalenderIntroDetailView mkiDvIntro = new muellkalenderIntroDetailView(busyIndicator);
								masterDetailView = mkiDvIntro;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.kalender:
								kalenderDetailView kDv = new kalenderDetailView();
								masterDetailView = kDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.kalenderTermine:
								kalenderTermineView ktv = new kalenderTermineView(busyIndicator);
								masterListView = ktv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.ortsplan:
								adresseDetailView oDv = new adresseDetailView(busyIndicator);
								masterDetailView = oDv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.lebenslagelist:
								lebenslageListView llv = new lebenslageListView();
								masterListView = llv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.lebenslage:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.lebenslagepage:
								lebenslageDetailView leDv = new lebenslageDetailView();
								masterDetailView = leDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.linklist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.linklistfromkat:
								linkListView lnkv = new linkListView();
								masterListView = lnkv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.login:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltaffiliate:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltqraffiliate:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltlogin:
								// Only one login view is kept in the stack. An existing one is
								// replaced.
								MainPageViewContainer existingLoginView = viewContainers.Where(w => (w.Content != null && w.Content.GetType() == typeof(loginDetailView))).FirstOrDefault();
								if (existingLoginView != null) {
									removeViewContainer(existingLoginView);
								}
								// The login view receives the redirect function that was set
								// earlier while redirectToLogin was active.
								loginDetailView lgniD = new loginDetailView(busyIndicator, Gem2GoHttpConnection.UserAgent, lcd.RedirectFunktion);
								// The promotion is shown only for the affiliate function.
								lgniD.ShowPromotion = lcd.TargetFunktion == QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltaffiliate;
								// Municipality switches from the login view are handled by
								// loginDetailView_GemeindeSwitched.
								lgniD.GemeindeSwitch += loginDetailView_GemeindeSwitched;
								masterDetailView = lgniD;
								MainThread.BeginInvokeOnMainThread(() => {
									tools.printViewContainerInfo("add", viewContainers);
								});
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.meinamt:
								// meinamt opens as an htmlView sheet. A start parameter supplies
								// its link; otherwise the portal URL is built from Gmdnum and Gnr.
								lcd.TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.htmlView;

								Sql.htmlLinkItem htmlLinkItem = new Sql.htmlLinkItem();
								if (lcd.SourceItemData != null && lcd.SourceItemData is App.AppStartParameter) {
									htmlLinkItem.Url = ((App.AppStartParameter)lcd.SourceItemData).Link;
								}
								else {
									String meinAmtHost = "https://office-portal.example";
									// This municipality number uses the alternative host.
									if (Tools.instanceConfig.Gnr == 3070) {
										meinAmtHost = "https://rc.office-portal.example";
									}

									// For example, Gmdnum 12345 and Gnr 7 give the host followed
									// by "/de/12345?client=gem2go&gnr=7".
									htmlLinkItem.Url = meinAmtHost + "/de/" + Tools.instanceConfig.Gmdnum + "?client=gem2go&gnr=" + Tools.instanceConfig.Gnr;

									if (!string.IsNullOrEmpty(Gem2GoHttpConnection.AppUniqueDeviceId)) {
										// The device id is URI-escaped before it is appended as
										// pid.
										htmlLinkItem.Url += "&pid=" + System.Uri.EscapeDataString(Gem2GoHttpConnection.AppUniqueDeviceId);
									}
								}

								// Without a header, the world name from Tools is used.
								if (string.IsNullOrEmpty(lcd.Header)) {
									lcd.Header = Tools.MeinAmtWorldName;
								}
								lcd.SourceItemData = htmlLinkItem;
								_userTapped = false;
								// As for htmlView, lcd was changed in place, and the original e
								// goes on to the sheet.
								BottomSheet_SwitchContent(sender, e);
								return;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.menulist:
								// The cast requires a menuGroup source, and the group's onr
								// selects its tiles.
								QuaroRix.Sql.menuGroup parent = (QuaroRix.Sql.menuGroup)lcd.SourceItemData;
								// Menu entries are the tiles of the group, ordered by Position.
								lcd.SenderItems = Tools.instanceMenuItems.Where(o => o.GroupId == parent.onrAsInt).OrderBy(o => o.Position);
								menuListView mlv = new menuListView(parent.Bez);
								masterListView = mlv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.newslist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.newslistfromkat:
								newsListView nlv = new newsListView();
								masterListView = nlv;
								// Only the plain newslist logs a start event; newslistfromkat does
								// not.
								if (lcd.TargetFunktion == QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.newslist) {
									logParam.Add("gemeinde", Tools.instanceConfig.MobileName);
									App.LogEvent("startNews", logParam);
								}
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.newslistgelbeseite:
								newsFromGsListView gsnms = new newsFromGsListView();
								masterListView = gsnms;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.news:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.rss:
								newsDetailView ndv = new newsDetailView();
								masterDetailView = ndv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.newsadoolist:
								newsadooListView nadv = new newsadooListView();
								masterListView = nadv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.notavailable:
								notavailableDetailView navDv = new notavailableDetailView(busyIndicator);
								masterDetailView = navDv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.notavailablemitteilungen:
								notavailableMitteilungenDetailView navDvMitteilungen = new notavailableMitteilungenDetailView(busyIndicator);
								masterDetailView = navDvMitteilungen;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.notavailableprofil:
								notavailableProfilDetailView navDvProfil = new notavailableProfilDetailView(busyIndicator);
								masterDetailView = navDvProfil;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.notdienstlist:
								notdienstListView nadLv = new notdienstListView();
								masterListView = nadLv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.notdienst:
								if (lcd.SourceItemData != null && lcd.SourceItemData is QuaroRix.Sql.notdienstItem) {
									QuaroRix.Sql.notdienstItem nDlItem = (QuaroRix.Sql.notdienstItem)lcd.SourceItemData;
									// Typ > 0 opens the emergency list for that type. Otherwise
									// the detail view opens. Any other source item builds no view.
									if (nDlItem.Typ > 0) {
										// Liste der Notdienste
										notDienstType = nDlItem.Typ;
										notdienstListView nadLvL = new notdienstListView();
										masterListView = nadLvL;
									}
									else {
										notdienstDetailView nadDv = new notdienstDetailView(null);
										masterDetailView = nadDv;
									}
								}
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.notification:
								// A start parameter is also set as SenderItem for the notification
								// detail.
								if (lcd.SourceItemData != null && lcd.SourceItemData.GetType() == typeof(App.AppStartParameter)) {
									lcd.SenderItem = (App.AppStartParameter)lcd.SourceItemData;
								}
								mitteilungenDetailView mDv = new mitteilungenDetailView();
								masterDetailView = mDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.newpushes:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.newpushesinfo:
								busyIndicator.setLoading(false);
								_userTapped = false;
								// New pushes are shown by showNewPushInfos in a background task.
								// No view is stacked, and the method returns at once.
								Task.Factory.StartNew(async delegate () {
									await showNewPushInfos();
								});
								return;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.notruflist:
								notrufListView nrlv = new notrufListView();
								masterListView = nrlv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.notruf:
								notrufDetailView nrDv = new notrufDetailView();
								masterDetailView = nrDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.pcard:
								// falls im Stack schon eine pcard enthalten ist, diese ersetzen!
								bool isPCardInViewStack = false;
								// Last() requires a non-empty view stack. An open pcard on top is
								// replaced.
								if (viewContainers.Last().Content is pcardDetailView) {
									isPCardInViewStack = true;
								}
								// The pcard title is the text of the first tile whose function is
								// pcard, or null when there is no such tile.
								pcardDetailView pDv = new pcardDetailView(busyIndicator, isPCardInViewStack, Tools.instanceMenuItems != null && Tools.instanceMenuItems.Any(f => f.KachelFunktion == QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.pcard) ? Tools.instanceMenuItems.FirstOrDefault(f => f.KachelFunktion == QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.pcard).Text : null);
								masterDetailView = pDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.personlist:
								personListView plv = new personListView();
								masterListView = plv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.person:
								personDetailView pbDv = new personDetailView();
								masterDetailView = pbDv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.pdf:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.autopdf:
								// pdf and autopdf share the PDF detail view.
								PdfDetailView pwvDv = new PdfDetailView(busyIndicator);
								masterDetailView = pwvDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.presseinfolist:
								presseinfoListView pilv = new presseinfoListView();
								masterListView = pilv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.presseinfo:
								presseinfoDetailView pidv = new presseinfoDetailView();
								masterDetailView = pidv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.poikat:
								poiListView polvk = new poiListView();
								masterListView = polvk;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.poilist:
								poiListView polv = new poiListView();
								masterListView = polv;
								
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.poi:
								poiDetailView podv = new poiDetailView();
								masterDetailView = podv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.push:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.pushstrasse:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.pushinterressen:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.pushbenachrichtigungen:
								// The push list takes street data only when the source is a
								// pushStrassenSaveItem.
								pushListView ldv = new pushListView(busyIndicator, lcd.SourceItemData is pushStrassenSaveItem ? (pushStrassenSaveItem)lcd.SourceItemData : null);
								ldv.PushesChanged += delegate (QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion funktion, Boolean add, int totalCount) {
								};
								masterDetailView = ldv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.pushstrassesearch:
								strassenPushDetailView spDv = new strassenPushDetailView(busyIndicator);
								masterDetailView = spDv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.rateapp:
								_userTapped = false;
								// The rating overlay is shown instead of a view, and the finally
								// block clears the loader.
								ShowRatingOverlay();
								return;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.routeskat:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.routeslist:
								routeListView rlv = new routeListView();
								masterListView = rlv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.routes:
								routeDetailView rDv = new routeDetailView();
								masterDetailView = rDv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.sehenswuerdigkeitlist:
								sehenswuerdigkeitListView slsv = new sehenswuerdigkeitListView();
								masterListView = slsv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.sehenswuerdigkeit:
								sehenswuerdigkeitDetailView sdv = new sehenswuerdigkeitDetailView();
								masterDetailView = sdv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.settings:
								settingsDetailView sdDv = new settingsDetailView();
								masterDetailView = sdDv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.sitzungsprotokolllist:
								sitzungsprotokollListView splv = new sitzungsprotokollListView();
								masterListView = splv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.sitzungsprotokoll:
								sitzungsprotokollDetailView spdv = new sitzungsprotokollDetailView();
								masterDetailView = spdv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.sprechzeiten:
								sprechzeitenDetailView srDv = new sprechzeitenDetailView();
								masterDetailView = srDv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.sprengel:
								sprengelDetailView spgDv = new sprengelDetailView();
								masterDetailView = spgDv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.televotinglist:
								televotingListView tvlv = new televotingListView();
								masterListView = tvlv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.televoting:
								televotingDetailView tvdv = new televotingDetailView(busyIndicator);
								masterDetailView = tvdv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglistfromkat:
								veranstaltungListView velv = new veranstaltungListView();
								masterListView = velv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung:
								veranstaltungDetailView vedv = new veranstaltungDetailView(busyIndicator);
								masterDetailView = vedv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.verordnunglist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.verordnunglistfromkat:
								verordnungListView vlv = new verordnungListView();
								masterListView = vlv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.verordnung:
								verordnungDetailView vdv = new verordnungDetailView();
								masterDetailView = vdv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.videolist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.videolistfromkat:
								videoListView vilv = new videoListView();
								masterListView = vilv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.video:
								videoDetailView vidv = new videoDetailView();
								masterDetailView = vidv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.wahllist:
								wahlListView walv = new wahlListView();
								masterListView = walv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.wahl:
								wahlDetailView watv = new wahlDetailView();
								masterDetailView = watv;
								break;
							
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.wetter:
								wetterDetailView wv = new wetterDetailView();
								masterDetailView = wv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.zeitunglist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.zeitunglistfromkat:
								zeitungListView zlv = new zeitungListView();
								masterListView = zlv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.zeitung:
								busyIndicator.setLoading(false);
								// Newspapers open through MainPage_OnGemeindeSwitch(lcd) in a new
								// task, after the loader has been cleared.
								Task showPapers = new Task(async delegate() {
									await MainPage_OnGemeindeSwitch(lcd);
								});
								showPapers.Start();
								return;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.zusatzseitelist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.zusatzseitelistfromkat:
								zusatzseiteListView zsLv = new zusatzseiteListView();
								masterListView = zsLv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.zusatzseite:
								zusatzseiteDetailView zsDv = new zusatzseiteDetailView(false);
								masterDetailView = zsDv;
								break;

							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.zustaendigkeitlist:
								zustaendigkeitListView zlLc = new zustaendigkeitListView();
								masterListView = zlLc;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.zustaendigkeit:
								zustaendigkeitDetailView zsdv = new zustaendigkeitDetailView();
								masterDetailView = zsdv;
								break;
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.themalist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.themalistpoi:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.themalistroutes:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.themalistfromkat:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.routespoilist:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.poilistfromthema:
							case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.routeslistfromthema:
								// These theme functions build no view here.
								break;

							default:
								// Unhandled functions return. The finally block clears the loader
								// and the guard, because hasShownSheet is still false.
								return;

						}

						// At this point exactly one view exists, or none. With none, no container
						// is stacked.
						if (masterListView != null) {
							hasShownSheet = true;
							// The view's GoBack is wired to the page's back handler.
							masterListView.GoBack += MainPage_OnGoBack;
							// The new screen is stacked (still transparent) and shown once it has loaded.
							nextViewContainer = new MainPageViewContainer { Content = masterListView, ContentType = MainPageViewContainer.ViewContentType.Content, ParkPosition = MainPageViewContainer.ViewParking.Visible, Opacity = 0 };
							addViewContainer(nextViewContainer);
							masterListView.InTreeView = true;
							// ContentLoaded releases the wait at the end of the branch.
							masterListView.ContentLoaded += delegate (object sender2, EventArgs e2) {
								areContentLoaded.Set();
							};

							if (lcd.SourceItemData is QuaroRix.Sql.menuItem) {
								// Gelbe-Seite type 1 is logged as "startWirtschaft" and type 6 as
								// "startGastro".
								if (miTapped.GelbeseiteTypId == 1) {
									logParam.Add("gemeinde", Tools.instanceConfig.MobileName);
									App.LogEvent("startWirtschaft", logParam);
								} else if (miTapped.GelbeseiteTypId == 6) {
									logParam.Add("gemeinde", Tools.instanceConfig.MobileName);
									App.LogEvent("startGastro", logParam);
								}
								// Funktion comes from the tile's KachelFunktion, not from
								// lcd.TargetFunktion, so rewrites of the function earlier in this
								// method do not reach this list.
								masterListView.LoadListData(instanceHttpConnection, new MasterListView.ListLoadingData {
									Funktion = miTapped.KachelFunktion,
									KachelGuid = miTapped.KachelGid,
									KachelId = miTapped.KachelId,
									KachelPosition = miTapped.Position,
									GelbeSeiteTypId = miTapped.GelbeseiteTypId,
									TypoId = miTapped.TypoOnr,
									TypId = miTapped.TypId,
									Capiton = miTapped.Text,
									ShowAdditionalFilter = miTapped.AdditionalFilter,
									SenderItem = lcd.SenderItem,
									SenderItems = lcd.SenderItems,
									DefaultLayoutTypId = (DefaultListLayout)miTapped.DefaultLayoutTypId
								});
							}
							else if (lcd.SourceItemData is QuaroRix.Sql.gelbeseiteItem) {
								QuaroRix.Sql.gelbeseiteItem gelbeSeiteItem2 = (QuaroRix.Sql.gelbeseiteItem)lcd.SourceItemData;

								int typId = 0;
								// A non-numeric TypId counts as 0, so no start event is logged.
								int.TryParse(gelbeSeiteItem2.TypId, out typId);

								if (typId == 1) {
									logParam.Add("gemeinde", Tools.instanceConfig.MobileName);
									App.LogEvent("startWirtschaft", logParam);
								} else if (typId == 6) {
									logParam.Add("gemeinde", Tools.instanceConfig.MobileName);
									App.LogEvent("startGastro", logParam);
								}
								// GelbeSeiteTypId comes from IMenuAsInt, while TypId holds the
								// parsed TypId string.
								masterListView.LoadListData(instanceHttpConnection, new MasterListView.ListLoadingData {
									Funktion = lcd.TargetFunktion,
									KachelId = lcd.KachelId,
									NotDienstTyp = notDienstType,
									GelbeSeiteTypId = gelbeSeiteItem2.IMenuAsInt,
									GelbeSeiteBranchenId = gelbeSeiteItem2.BranchenId,
									Capiton = gelbeSeiteItem2.Title,
									TypId = typId,
									ListItems = lcd.SourceItemData,
									SenderItem = lcd.SenderItem,
									SenderItems = lcd.SenderItems,
									DefaultLayoutTypId = lcd.DefaultLayoutTypId
								});
							}
							else if (lcd.SourceItemData != null && lcd.SourceItemData is QuaroRix.Sql.kalenderItem) {
								// Calendar categories pass their onr as the category id, as a
								// string.
								masterListView.LoadListData(instanceHttpConnection, new MasterListView.ListLoadingData {
									Funktion = lcd.TargetFunktion,
									KachelId = lcd.KachelId,
									Capiton = lcd.SourceItemData.Title,
									KatId = ((QuaroRix.Sql.kalenderItem)lcd.SourceItemData).onrAsInt.ToString(),
									SenderItem = lcd.SenderItem,
									SenderItems = lcd.SenderItems,
									DefaultLayoutTypId = lcd.DefaultLayoutTypId
								});
							}
							else if (lcd.SourceItemData != null && lcd.SourceItemData is QuaroRix.Sql.notdienstItem) {
								masterListView.LoadListData(instanceHttpConnection, new MasterListView.ListLoadingData {
									Funktion = lcd.TargetFunktion,
									KachelId = lcd.KachelId,
									Capiton = lcd.SourceItemData.Title,
									NotDienstTyp = notDienstType,
									SenderItem = lcd.SenderItem,
									SenderItems = lcd.SenderItems,
									DefaultLayoutTypId = lcd.DefaultLayoutTypId
								});
							}
							else if (lcd.SourceItemData != null && lcd.SourceItemData is QuaroRix.Sql.poiKat) {
								// katid must be numeric, because int.Parse throws for any other
								// value.
								masterListView.LoadListData(instanceHttpConnection, new MasterListView.ListLoadingData {
									Funktion = lcd.TargetFunktion,
									KachelId = lcd.KachelId,
									Capiton = lcd.SourceItemData.Title,
									TypId = int.Parse(((QuaroRix.Sql.poiKat)lcd.SourceItemData).katid),
									ShowAdditionalFilter = lcd.ShowAdditionalFilter,
									ListItems = lcd.SourceItemData != null && lcd.SourceItemData.GetType() == typeof(QuaroRix.Sql.poiKat) ? ((QuaroRix.Sql.poiKat)lcd.SourceItemData).pois : null,
									SenderItem = lcd.SenderItem,
									SenderItems = lcd.SenderItems,
									DefaultLayoutTypId = lcd.DefaultLayoutTypId
								});
							}
							else {
								// TypoId takes lcd.TypId when it is positive and 0 otherwise; for
								// example, a TypId of -1 gives 0.
								masterListView.LoadListData(instanceHttpConnection, new MasterListView.ListLoadingData {
									Funktion = lcd.TargetFunktion,
									KachelId = lcd.KachelId,
									KachelGuid = lcd.KachelGid,
									Capiton = lcd.SourceItemData != null ? lcd.SourceItemData.Title : null,
									TypoId = lcd.TypId > 0 ? lcd.TypId : 0,
									ShowAdditionalFilter = lcd.ShowAdditionalFilter,
									ListItems = lcd.SourceItemData,
									SenderItem = lcd.SenderItem,
									SenderItems = lcd.SenderItems,
									DefaultLayoutTypId = lcd.DefaultLayoutTypId
								});
							}
						}
						else if (masterDetailView != null) {
							hasShownSheet = true;
							masterDetailView.GoBack += MainPage_OnGoBack;
							// The new screen is stacked (still transparent) and shown once it has loaded.
							nextViewContainer = new MainPageViewContainer { Content = masterDetailView, ContentType = MainPageViewContainer.ViewContentType.Content, ParkPosition = MainPageViewContainer.ViewParking.Visible, Opacity = 0 };
							addViewContainer(nextViewContainer);
							masterDetailView.InTreeView = true;
							masterDetailView.ContentLoaded += delegate (object sender2, EventArgs e2) {
								areContentLoaded.Set();
							};
							// Requests carry their own loading data. The record id comes from a
							// start parameter or an anfrageItem, the Typo id from a menu item, and
							// the address and position rules from the config.
							if (lcd.TargetFunktion == Gem2GoHttpConnection.Gem2GoFunktion.anfrage || lcd.TargetFunktion == Gem2GoHttpConnection.Gem2GoFunktion.anfragekategorien) {
								anfrageDetailView.AnfrageDetailLoadingData anfrageLoadingData = new anfrageDetailView.AnfrageDetailLoadingData();
								if (lcd.SourceItemData is App.AppStartParameter) {
									anfrageLoadingData.DetailOnr = ((App.AppStartParameter)lcd.SourceItemData).onrAsInt;
									anfrageLoadingData.DetailOnrGnr = ((App.AppStartParameter)lcd.SourceItemData).onrGnrAsInt;
								}
								else if (lcd.SourceItemData is QuaroRix.Sql.anfrageItem) {
									anfrageLoadingData.DetailOnr = ((QuaroRix.Sql.anfrageItem)lcd.SourceItemData).onrAsInt;
									anfrageLoadingData.DetailOnrGnr = ((QuaroRix.Sql.anfrageItem)lcd.SourceItemData).onrGnrAsInt;
								}
								else if (lcd.SourceItemData is QuaroRix.Sql.menuItem) {
									anfrageLoadingData.TypoId = ((QuaroRix.Sql.menuItem)lcd.SourceItemData).TypoOnr;
								}
								anfrageLoadingData.SourceItem = lcd.SourceItemData;
								anfrageLoadingData.SenderItem = lcd.SenderItem;
								anfrageLoadingData.erweiterteAnfrage = Tools.instanceConfig.HatBuergermeldung;
								anfrageLoadingData.adresseRequired = Tools.instanceConfig.AnfrageAdresseRequired;
								anfrageLoadingData.latitude = Tools.instanceConfig.Latitude;
								anfrageLoadingData.longitude = Tools.instanceConfig.Longitude;

								masterDetailView.LoadDetailData(instanceHttpConnection, anfrageLoadingData);
							}
							else if (lcd.TargetFunktion == Gem2GoHttpConnection.Gem2GoFunktion.poi && lcd.SourceItemData is App.AppStartParameter) {
								// A poi start parameter is turned into a new poiItem with the same
								// onr and onrgnr.
								masterDetailView.LoadDetailData(instanceHttpConnection, new MasterDetailView.DetailLoadingData {
									SourceItem = new Sql.poiItem { onr = ((App.AppStartParameter)lcd.SourceItemData).onrAsInt.ToString(), onrgnr = ((App.AppStartParameter)lcd.SourceItemData).onrGnrAsInt.ToString() },
									Funktion = lcd.TargetFunktion,
									Schnitzeljagd = lcd.Schnitzeljagd,
									SenderOnr = lcd.SenderOnr,
									SenderItem = lcd.SenderItem
								});
							}
							else if (lcd.SourceItemData != null && lcd.SourceItemData is QuaroRix.Sql.poiKat) {
								masterDetailView.LoadDetailData(instanceHttpConnection, new MasterDetailView.DetailLoadingData {
									SourceItem = lcd.SourceItemData,
									Funktion = lcd.TargetFunktion,
									ShowAdditionalFilter = lcd.ShowAdditionalFilter,
									SenderItem = lcd.SenderItem
								});
							}
							else if (lcd.SourceItemData != null && lcd.SourceItemData is QuaroRix.Sql.poiItem) {
								// DetailOnr is the poi's querverweis rather than its onr.
								masterDetailView.LoadDetailData(instanceHttpConnection, new MasterDetailView.DetailLoadingData {
									SourceItem = lcd.SourceItemData,
									DetailOnr = ((QuaroRix.Sql.poiItem)lcd.SourceItemData).querverweis,
									DetailOnrGnr = lcd.SourceItemData.onrGnrAsInt,
									Funktion = lcd.TargetFunktion,
									ShowAdditionalFilter = lcd.ShowAdditionalFilter,
									Schnitzeljagd = lcd.Schnitzeljagd,
									SenderOnr = lcd.SenderOnr,
									SenderItem = lcd.SenderItem
								});
							}
							else if (lcd.SourceItemData != null && lcd.SourceItemData is QuaroRix.Sql.fuehrungspersonItem) {
								masterDetailView.LoadDetailData(instanceHttpConnection, new MasterDetailView.DetailLoadingData {
									DetailOnr = ((QuaroRix.Sql.fuehrungspersonItem)lcd.SourceItemData).Person.First().onrAsInt,
									DetailOnrGnr = lcd.SourceItemData.onrGnrAsInt,
									Funktion = lcd.TargetFunktion,
									KachelPosition = lcd.KachelPosition,
									SenderItem = lcd.SenderItem
								});
							}
							else if (lcd.SourceItemData != null && lcd.SourceItemData is QuaroRix.Sql.kalenderItem) {
								masterDetailView.LoadDetailData(instanceHttpConnection, new MasterDetailView.DetailLoadingData {
									SourceItem = lcd.SourceItemData,
									DetailOnr = ((QuaroRix.Sql.kalenderItem)lcd.SourceItemData).objektlink > 0 ? ((QuaroRix.Sql.kalenderItem)lcd.SourceItemData).objektlink : lcd.SourceItemData.onrAsInt,
									KalenderTyp = ((QuaroRix.Sql.kalenderItem)lcd.SourceItemData).typid.ToString(),
									DetailOnrGnr = lcd.SourceItemData.onrGnrAsInt,
									Funktion = lcd.TargetFunktion,
									HnrId = lcd.HnrId,
									SenderItem = lcd.SenderItem
								});
							}
							else if (lcd.SourceItemData != null && lcd.SourceItemData is QuaroRix.Sql.menuItem) {
								masterDetailView.LoadDetailData(instanceHttpConnection, new MasterDetailView.DetailLoadingData {
									DetailOnr = ((QuaroRix.Sql.menuItem)lcd.SourceItemData).DetailOnr,
									DetailOnrGnr = lcd.SourceItemData.onrGnrAsInt,
									Funktion = lcd.TargetFunktion,
									SourceItem = lcd.SourceItemData,
									KachelPosition = ((QuaroRix.Sql.menuItem)lcd.SourceItemData).Position,
									SenderItem = lcd.SenderItem,
									Capiton = miTapped.Text
								});
							}
							else if (lcd.SourceItemData != null && lcd.SourceItemData is QuaroRix.Sql.feedItem) {
								masterDetailView.LoadDetailData(instanceHttpConnection, new MasterDetailView.DetailLoadingData {
									DetailOnr = lcd.SourceItemData.objLinkAsInt > 0 ? lcd.SourceItemData.objLinkAsInt : lcd.SourceItemData.onrAsInt,
									DetailOnrGnr = lcd.SourceItemData.onrGnrAsInt,
									Funktion = lcd.TargetFunktion,
									SourceItem = lcd.SourceItemData,
									SenderItem = lcd.SenderItem,
									Capiton = ((QuaroRix.Sql.feedItem)lcd.SourceItemData).KachelName
								});
							}
							else {
								// A null source item gives 0 for both onr values, and the header
								// becomes the caption.
								masterDetailView.LoadDetailData(instanceHttpConnection, new MasterDetailView.DetailLoadingData {
									DetailOnr = lcd.SourceItemData != null ? (lcd.SourceItemData.objLinkAsInt > 0 ? lcd.SourceItemData.objLinkAsInt : lcd.SourceItemData.onrAsInt) : 0,
									DetailOnrGnr = lcd.SourceItemData != null ? lcd.SourceItemData.onrGnrAsInt : 0,
									Funktion = lcd.TargetFunktion,
									SourceItem = lcd.SourceItemData,
									KachelPosition = lcd.KachelPosition,
									LebenslageTypId = lcd.LebenslageTypId,
									LebenslagePageLk = lcd.LebenslagePageLk,
									LebenslagePageContentId = lcd.LebenslagePageContentId,
									KachelGuid = lcd.KachelGid,
									HnrId = lcd.HnrId,
									ProviderId = lcd.ProviderId,
									SenderItem = lcd.SenderItem,
									SenderItems = lcd.SenderItems,
									Capiton = lcd.Header
								});
							}
						}
					}

					// Targets whose branch builds nothing and does not return, such as Settings
					// and WikitudeView, arrive here with no container and end at the guard release
					// below.
					if (nextViewContainer != null) {
						Boolean sonder = nextViewContainer.ViewStackClearParents;
					}
					// autoResetHandeled is also true when the switch built no view, as for the
					// theme functions. Nothing signals the event then, so the raise waits the full
					// 1000 ms.
					if (autoResetHandeled) {
						Task.Factory.StartNew(delegate() {
							// The wait ends at the latest after 1000 ms. The new view is then
							// raised on the main thread.
							areContentLoaded.WaitOne(1000, true);
							MainThread.BeginInvokeOnMainThread(() => {
								moveateActiveViewUpToRenderStack();
							});
						});
						// hasShownSheet is true on this path whenever a view was stacked, so
						// neither the loader nor the guard is cleared in this method.
						return;
					}
					else if (nextViewContainer != null) {
						// Inneren header einblenden
						backButtonBlocked = true;
						innerLayout.viewMove(MainPageViewContainer.ViewParking.Visible, false, true);
						if (App.IsAnimationEnabled()) {
							// ContinueWith runs after the 250 ms fade, and Dispatcher.Dispatch
							// moves the cleanup back to the UI thread.
							nextViewContainer.FadeTo(1, (uint)(App.IsAnimationEnabled() ? 250 : 0), easing: null).ContinueWith(delegate (Task<bool> t) { Dispatcher.Dispatch(() => {
								// The previous view slides left only when the new container is
								// still the visible top of the stack after the fade.
								if (nextViewContainer.ParkPosition == MainPageViewContainer.ViewParking.Visible && nextViewContainer == this.viewContainers.LastOrDefault() && currentViewContainer != null) {
									currentViewContainer.viewMove(MainPageViewContainer.ViewParking.Left, false, true);
								}
								backButtonBlocked = false;
								tools.printViewContainerInfo("add/clean", viewContainers);
							}); });
						}
						else {
							// Without animation, the container is shown at once and the same
							// slide-out check runs synchronously.
							nextViewContainer.Opacity = 1;
							if (nextViewContainer.ParkPosition == MainPageViewContainer.ViewParking.Visible && nextViewContainer == this.viewContainers.Last() && currentViewContainer != null) {
								currentViewContainer.viewMove(MainPageViewContainer.ViewParking.Left, false, true);
							}
							backButtonBlocked = false;
							tools.printViewContainerInfo("add/clean", viewContainers);
						}
					}
					// This direct path releases the guard here. When hasShownSheet is still false,
					// as for Settings, the finally block also clears the loader.
					_userTapped = false;
					return;
				} 
				else if (lcu != null) {
					// Lade Url als Link, als Deeplink aufgelöst
					_userTapped = false;

					// The current municipality is appended when the URL has no gnr. For example,
					// "…?onr=5" becomes "…?onr=5&gnr=42".
					if (lcu.Url != null && !lcu.Url.Contains("&gnr=")) {
						lcu.Url = lcu.Url + "&gnr=" + Tools.instanceConfig.Gnr;
					}

					
					// The URL is parsed into start parameters, and the numeric Onr and OnrGnr are
					// mirrored into the string fields as for app links.
					App.AppStartParameter param = Tools.GetStartParameter(lcu.Url);
					param.onr = param.Onr.ToString();
					param.onrgnr = param.OnrGnr.ToString();
					// IgnoreHeader empties the header that the link carried.
					if (lcu.IgnoreHeader) param.Header = "";

					// A link without a function only switches the municipality.
					if (param.Funktion == QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.undefined) {
						// A link without a function switches the municipality directly, with the
						// parsed parameter passed along.
						MainPage_OnGemeindeSwitch(param.Gnr, null, param, false, false);
						return;
					}
					else {
						// Content in another municipality first switches municipality, then
						// re-dispatches the content in the callback.
						if (param.Gnr > 0 && (instanceHttpConnection != null && instanceHttpConnection.Gnr != param.Gnr)) {
							param.onrgnr = param.OnrGnr.ToString();
							MainPage_OnGemeindeSwitch(param.Gnr, () => {
								MainThread.BeginInvokeOnMainThread(() => {
									MainPage_SwitchContent(this, new LoadContentEventArgs(QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView, param));
								});
							}, param, false, false);
							return;
						}
						else {
							// For the same municipality the content is re-dispatched at once. The
							// guard was cleared at the start of this branch, so the call is not
							// dropped.
							MainPage_SwitchContent(this, new LoadContentEventArgs(QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView, param));
						}
					}
				}
			} finally {
				// Views, sheets and background work that end the loading themselves set
				// hasShownSheet. Every other exit clears the busy indicator and the tap guard
				// here.
				if (!hasShownSheet) {
					busyIndicator.setLoading(false);
					_userTapped = false;
				}
			}
		}


	}
}
