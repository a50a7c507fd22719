/*
 * Turns a tapped action-bar item on a master-detail page into its effect. Most effects reach the
 * host through OnSwitchContent with event arguments that name a view, a bottom sheet or a payload
 * taken from the item's tap command. Other effects show message dialogs, check permissions, change
 * stored settings and preferences, toggle an icon colour or start sharing. ExecuteActionItem
 * receives every tap and dispatches on the item's action type. Three private helpers run on the
 * main thread and look up their data again in the page's action item list rather than in the
 * tapped item.
 */
namespace QuaroRix.Views;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Platform;
using Plugin.NFC;
using QuaroRix.Data;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Data.Logger;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Storage;
using Point = Microsoft.Maui.Graphics.Point;


public abstract partial class MasterDetailView : ViewContainer
{

	protected enum ContactBlockVerwendung
	{
		Adresse,
		AdresseLocation,
        AdresseWeg,
        Kontakt, 
        Ansprechperson
	}

	public enum ContainerType
    {
        Content,
        ContentToRight,
        Line,
        FullWidth,
        ListOnDetail,
        FormInput
    }

    public delegate void SwitchBonusFlashDelegate(object sender, EventArgs e);
    /// <summary>
    /// Dispatches on data.actionType. Most branches read the payload from data.Tgr.CommandParameter
    /// and expect it to be an ActionLoadEventArgs whose ActionValue carries the real argument. The
    /// method is async void because NotAvaliableYes awaits a server call, so callers cannot await
    /// it or catch its exceptions.
    /// </summary>
    private async void ExecuteActionItem(ActionBarItem data, EventArgs e)
	{
		switch (data.actionType)
		{
			// For Provider the tap's command parameter already holds the content event and is
			// forwarded unchanged.
			case ActionType.Provider: OnSwitchContent(this, (EventArgs) data.Tgr.CommandParameter); break;
			case ActionType.Info:
				{
					// For Info the command parameter is the text itself, which is wrapped in a
					// textItem for the generic getText view while the current tile position is
					// kept.
					OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoFunktion.getText, KachelPosition = _loaderData.KachelPosition, SourceItemData = new textItem() { Text = (string)data.Tgr.CommandParameter } });
				}
				break;
			case ActionType.VMVAAnmeldung:
			case ActionType.VMLeaveClub:
                {
					// The payload must be exactly LoadBottomInfoSheetEventArgs, because GetType()
					// == typeof does not match subclasses; if neither sheet type matches, the tap
					// does nothing.
					if(data != null && data.Tgr != null && data.Tgr.CommandParameter != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue.GetType() == typeof(LoadBottomInfoSheetEventArgs))
					{
						// When the sheet content still sits in a StackLayout, that layout is
						// emptied first, so the content can be placed into the sheet again; a
						// parent of any other layout type is left as it is.
						if (((LoadBottomInfoSheetEventArgs)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue).Content.Parent != null &&
							((LoadBottomInfoSheetEventArgs)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue).Content.Parent.GetType() == typeof(StackLayout))
							((StackLayout)((LoadBottomInfoSheetEventArgs)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue).Content.Parent).Children.Clear();

                        OnSwitchContent(this, (LoadBottomInfoSheetEventArgs)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue);
					}
					else if (data != null && data.Tgr != null && data.Tgr.CommandParameter != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue.GetType() == typeof(LoadBottomFullscreenSheetEventArgs))
					{
						if (((LoadBottomFullscreenSheetEventArgs)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue).Content.Parent != null &&
							((LoadBottomFullscreenSheetEventArgs)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue).Content.Parent.GetType() == typeof(StackLayout))
							((StackLayout)((LoadBottomFullscreenSheetEventArgs)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue).Content.Parent).Children.Clear();

						OnSwitchContent(this, (LoadBottomFullscreenSheetEventArgs)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue);
					}
				}
				break;
			case ActionType.StempelpassEinloesen:
			case ActionType.StempelpassSammeln:
			case ActionType.CouponEinloesen:
				{

                    // Runs when there is no session, or when the bonus user status is anything
                    // other than VALID. Only in the KioskGnr == 0 and kiosk sub-branches does
                    // something happen; StempelpassEinloesen with a kiosk number above zero does
                    // nothing.
                    if (string.IsNullOrEmpty(connection.SessionId) || connection.BonusweltUserStatus != eBonusweltUserStatus.VALID)
                    {
	                    if (App.KioskGnr == 0)
	                    {
		                    // The message names the first missing step: login text when SessionId
		                    // is empty, otherwise the participation-terms text. The first two
		                    // platform choices offer Yes/No, the third Cancel/Ok.
		                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote,
                            string.IsNullOrEmpty(connection.SessionId) ? AppResourceTexts.txtLoginMeinNetzwerk : AppResourceTexts.txtAcceptTeilnahmeBedingung,
                            DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Cancel | App.MessageBoxButtons.Ok), delegate (object sb, App.MessageBoxResult eb)
                            {
                                // The confirm button is chosen per platform in the same order as
                                // the button sets above, so Yes or Ok opens the login view and any
                                // other button just closes the dialog.
                                if (eb.ButtonClicked == DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes, App.MessageBoxButtons.Yes, App.MessageBoxButtons.Ok))
                                {
	                                // The login view opens.
		                                OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.login, KachelPosition = _loaderData.KachelPosition });
                                }
                            });
	                    }
	                    else if (App.KioskGnr > 0 && (data.actionType == ActionType.StempelpassSammeln || data.actionType == ActionType.CouponEinloesen))
	                    {
			                    // Kiosk case for collecting stamps or redeeming coupons: a centred
			                    // sheet shows a hint, a QR code for the app's store page and an OK
			                    // button.
			                    var layoutForInfoSheet = new VerticalStackLayout()
			                    {
				                    VerticalOptions = LayoutOptions.Center,
			                        HorizontalOptions = LayoutOptions.Center
			                    };
			                    
			                    TextLabel lblInfo = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
			                    if(data.actionType == ActionType.StempelpassSammeln)
				                    lblInfo.Text = "Stempelpässe können nur in der mobilen GEM2GO App eingelöst werden!\r\nJetzt kostenlos downloaden:";
			                    else
				                    lblInfo.Text = "Gutscheine können nur in der mobilen GEM2GO App eingelöst werden!\r\nJetzt kostenlos downloaden: ";
			                    
			                    // The package id depends on which variant the app runs as, and it
			                    // forms the store link encoded in the QR code.
			                    string strPackenName = App.ApplicationRunAs == App.AppRunAs.Gem2Go ? "APP_PACKAGE_ID_PLACEHOLDER" : "APP_PACKAGE_ID_DE_PLACEHOLDER";
			                    string strGooglePlayUrl = "http://play.google.com/store/apps/details?id=" + strPackenName;
			                    // The code is square at a quarter of the current container width;
			                    // a 400-unit container gives 100 by 100.
			                    var qrCode = new ZXing.Net.Maui.Controls.BarcodeGeneratorView { Format = ZXing.Net.Maui.BarcodeFormat.QrCode, HeightRequest = LayoutDimensions.Instance.appContainerWidthCurrent*0.25, WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrent*0.25 };
                                qrCode.Value = strGooglePlayUrl;

                                var btn = new BottomInfoSheetButton(AppResourceTexts.btnOk, FontAwesome.FAChevronRight, "ColorWhite");
                                // OK sends a sheet event without content and then empties the
                                // layout built here.
                                btn.Tapped += delegate {
                                    OnSwitchContent(this, new LoadBottomInfoSheetEventArgs());
                                    layoutForInfoSheet.Children.Clear();
                                };
                                layoutForInfoSheet.Children.Add(lblInfo);
                                layoutForInfoSheet.Children.Add(qrCode);
                                layoutForInfoSheet.Children.Add(btn);
                                // AutoHide is false, so the sheet stays until OK is tapped.
                                OnSwitchContent(this, new LoadBottomInfoSheetEventArgs() { Content = layoutForInfoSheet, AutoHide = false, Meldung = AppResourceTexts.dlgTitelHinweis });
                    }
                    }
                    else if (data.actionType == ActionType.StempelpassSammeln && this.GetType() == typeof(bonusweltStempelpassDetailView))
                    {
                        // When CheckPermission returns false the method stops here, and the
                        // callback opens the collecting view only if it receives true; when it
                        // returns true the view opens right away below.
                        if (!App.CheckPermission(new[] { App.AppPermission.Camera }, true, delegate (bool bGranted)
                            {
                                if (bGranted)
                                    OnSwitchContent(this, ((bonusweltStempelpassDetailView)this).LoadStempelSammeln());
                            }))
                            return;
                        
                            OnSwitchContent(this, ((bonusweltStempelpassDetailView)this).LoadStempelSammeln());
                    }
                    else if (data != null && data.Tgr != null && data.Tgr.CommandParameter != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue.GetType() == typeof(LoadBottomInfoSheetEventArgs))
					{
						if (((LoadBottomInfoSheetEventArgs)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue).Content.Parent != null &&
							((LoadBottomInfoSheetEventArgs)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue).Content.Parent.GetType() == typeof(StackLayout))
						((StackLayout)((LoadBottomInfoSheetEventArgs)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue).Content.Parent).Children.Clear();

						OnSwitchContent(this, (LoadBottomInfoSheetEventArgs)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue);
					}
				}
				break;
            case ActionType.GutscheinScannen:
                // The scan view gets an empty menuItem as its source and no tile position.
                OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.bonusweltqrscan, SourceItemData = new menuItem() });
                break;
            // BonusFavoriten is handled but deliberately does nothing here.
            case ActionType.BonusFavoriten:
                {
	                break;
                }
			case ActionType.DetailPage:
				OnSwitchContent(this, (EventArgs)data.Tgr.CommandParameter);
				break;
			case ActionType.BonusWeltInfo:
				{
					// The FAQ list gets onr 0, or 10 when the page is a stamp-pass detail view,
					// and the value is passed as the string "0" or "10".
					int onr = 0;

					if(this is bonusweltStempelpassDetailView)
					{
						onr = 10;
					}
					OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.bonusweltfaqlist, KachelPosition = _loaderData.KachelPosition, SourceItemData = new faqItem() { onr = onr.ToString() } });
				}
				break;
			case ActionType.scrollViewScrollToPosKalender:
            case ActionType.scrollViewScrollToPosAnhang:
				{
                    // Only a View can be a scroll target; any other payload ends the method.
                    if (!(data.actionData is View))
                        return;
                    // Scrolls so that the target's end lines up with the visible end, animated.
                    // The returned task is not awaited, so the method returns before scrolling
                    // ends.
                    scrollView.ScrollToAsync((View)data.actionData, ScrollToPosition.End, true);
				}
				break;
			case ActionType.StartSchnitzeljagd:
				// prüfen ob alle Daten vorhanden sind
				if (data.actionData != null && data.actionData is schnitzeljagdItem && ((schnitzeljagdItem)data.actionData).schnitzeljagdtyp == 6992 && string.IsNullOrEmpty(SqlDatabase.getSetting<string>(0, userSetting.SettingType.SNUser, "")))
				{
					// Queued on the main thread, where SNUserErfassen finds the hunt item again in
					// actionItemsData.
					MainThread.BeginInvokeOnMainThread(SNUserErfassen);
				}
				else
				{
					bool isLocationAllowed = App.CheckPermission(new[] { App.AppPermission.Location }, true, null);
					Logger.Log("LocationPermission = " + isLocationAllowed);
				}
				break;
			case ActionType.ResetSchnitzeljagd:
				// The reset also runs on the main thread and shows nothing to the user.
				MainThread.BeginInvokeOnMainThread(SNUserReloschen);
				break;
			case ActionType.NotAvaliableNo:
				{
					// The No answer only navigates back, passing the original event arguments.
					OnGoBack(e);
				}
				break;
			  case ActionType.NotAvaliableYes:
				{
					// The preference key embeds the municipality number and stores that same
					// number, for example key "notavailable_1234" with value 1234. The default
					// Int32.MinValue makes a missing key count as not yet sent, and a null
					// connection skips straight to the not-possible dialog.
					if (connection != null && Preferences.Get("notavailable_" + connection.Gnr, Int32.MinValue) != connection.Gnr)
					{
						// The marker is written only when the server call returns true, so a
						// failed call can be sent again on a later tap.
						if (await connection.setNotavailable())
						{
							Preferences.Set("notavailable_" + connection.Gnr, connection.Gnr);
						}

						App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.dlgSucNotAvailable, App.MessageBoxButtons.Ok, null);
					}
					else
					{
						App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.dlgSucNotPossible, App.MessageBoxButtons.Ok, null);
					}

					// The analytics event is logged in every path of this case, with the
					// instance's mobile name as parameter.
					Dictionary<string, string> componentParams = new Dictionary<string, string>();
				    componentParams.Add("gemeinde", Tools.instanceConfig.MobileName);
					App.LogEvent("moreMessage", componentParams);
				}
				break;
			case ActionType.BonusFlashLight:
				// The icon colour is the toggle state: inactive switches to the action colour and
				// back. The alt text names the action the next tap performs, for screen readers.
				if(data.ImgFont.TextColor == ThemeColor.Instance.ColorHighlightFilterInaktiv)
                {
					// A binding rather than a fixed colour is set, so a theme change updates the
					// icon later.
					data.ImgFont.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorHighlightFilterAction"));
					data.ImgFont.AltText = AppResourceTexts.lblBonusFlashLightAus + " " + AppResourceTexts.lblSchaltfläche;
                }
				else
                {
					data.ImgFont.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorHighlightFilterInaktiv"));
					data.ImgFont.AltText = AppResourceTexts.lblBonusFlashLightEin + " " + AppResourceTexts.lblSchaltfläche;
				}
				// The flash event follows the colour change and receives the original event
				// arguments.
				OnSwitchBonusFlash(this, e);
				break;
            case ActionType.Share:
                Tools.piwikTracker.trackAction(null, "Aktion, Eintrag teilen", null, null);
				// A tracking title that is empty or the placeholder "-unkown-" is shared as an
				// empty title, next to the page's share link.
				string title = _trackingTitle;
				if (String.IsNullOrEmpty(title) || title == "-unkown-")
					title = "";
                App.ShareUrl(title, getShareLink());
				break;
			case ActionType.Calender:
                // Calender and Reminder need an exact CalendarData payload; Calender hands it to
                // SaveCalendar and Reminder to SavePush, and otherwise the tap is ignored.
                if (data != null && data.Tgr != null && data.Tgr.CommandParameter != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue.GetType() == typeof(CalendarData))
				{
					SaveCalendar((CalendarData)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue);
				}
				break;
			case ActionType.Reminder:
                if (data != null && data.Tgr != null && data.Tgr.CommandParameter != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue.GetType() == typeof(CalendarData))
				{
					SavePush((CalendarData)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue);
				}
				break;
			case ActionType.BonusAbo:
                // Bonus and club subscriptions both need an exact gelbeseiteItem payload, and both
                // are opened with false as the second argument.
                if (data != null && data.Tgr != null && data.Tgr.CommandParameter != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue.GetType() == typeof(gelbeseiteItem))
				{
					ShowBonusPushAbo((gelbeseiteItem)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue, false);
                }
				break;
			case ActionType.VereinAbo:
				if (data != null && data.Tgr != null && data.Tgr.CommandParameter != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue.GetType() == typeof(gelbeseiteItem))
				{
					ShowVereinPushAbo((gelbeseiteItem)((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue, false);
                }
				break;
			case ActionType.VAAnmeldung:
                // An event item as actionData opens the registration on the main thread; any other
                // data forwards the command parameter as content.
                if (data.actionData != null && data.actionData.GetType() == typeof(veranstaltungItem))
                {
					MainThread.BeginInvokeOnMainThread(LoadBuchungsEntry);
                }
                else
					OnSwitchContent(this, (EventArgs)data.Tgr.CommandParameter); 
                break;
            case ActionType.Firanten:
                // A market item opens its product categories as a plain list; any other payload is
                // forwarded unchanged.
                if (data != null && data.actionType == ActionType.Firanten && data.Tgr != null && data.Tgr.CommandParameter != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue.GetType() == typeof(eventmarktItem))
                {
					OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gsbyproduktkategorien, SenderItem = ( eventmarktItem )((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue, DefaultLayoutTypId = DefaultListLayout.Liste });
                }
				else
					OnSwitchContent(this, (EventArgs)data.Tgr.CommandParameter);
				break;
            case ActionType.Visitenkarte:
                if (data != null && data.actionType == ActionType.Visitenkarte && data.Tgr != null && data.Tgr.CommandParameter != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue != null && ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue.GetType() == typeof(string))
                {

	                // The payload string is encoded as-is into a QR code at half of the scaled
	                // container width; for example 360 gives 180 by 180.
	                string strVcard = ((ActionLoadEventArgs)data.Tgr.CommandParameter).ActionValue.ToString();

									
	                var qrCode = new ZXing.Net.Maui.Controls.BarcodeGeneratorView { Format = ZXing.Net.Maui.BarcodeFormat.QrCode, HeightRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.5, WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.5};
                    qrCode.Value = strVcard;
                    
                    
                    var stlInfoSheetLayout = new VerticalStackLayout()
                    {
	                    VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Center
                    };
					var lblInfoSheet = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
					lblInfoSheet.Text = "Scanne den QR-Code, um die Visitenkarte zu speichern.";
                    stlInfoSheetLayout.Children.Add(lblInfoSheet);
                    stlInfoSheetLayout.Children.Add(qrCode);
                    // The sheet has no close button and AutoHide is false, so it stays until other
                    // content replaces it.
                    OnSwitchContent(this, new LoadBottomInfoSheetEventArgs() { Content = stlInfoSheetLayout, AutoHide = false, Meldung = AppResourceTexts.lblVisitenkarte  });
                }
				else
					OnSwitchContent(this, (EventArgs)data.Tgr.CommandParameter);
				break;


			default:
				// Any action type without its own case forwards its command parameter, which must
				// be an EventArgs.
				OnSwitchContent(this, (EventArgs)data.Tgr.CommandParameter);
				break;
		}
	}

	/// <summary>
	/// The scavenger hunt needs a player: opens the sign-in for the hunt item of this page's
	/// StartSchnitzeljagd action.
	/// </summary>
	private void SNUserErfassen()
	{
		// Uses the first StartSchnitzeljagd item of the page. SourceItemData becomes null when
		// there is no such item or its data is not an itemBase.
		OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoFunktion.snlogin, SourceItemData = actionItemsData?.FirstOrDefault(a => a.actionType == ActionType.StartSchnitzeljagd)?.actionData as itemBase });
	}

	/// <summary>
	/// Restarts the scavenger hunt: forgets the stored player, so the next start asks again.
	/// </summary>
	private void SNUserReloschen()
	{
		// The stored email is cleared with the player name, and the empty SNUser then makes the
		// type check at the StartSchnitzeljagd case open the sign-in again.
		SqlDatabase.setSetting(0, userSetting.SettingType.SNUser, "");
		SqlDatabase.setSetting(0, userSetting.SettingType.SNEmail, "");
	}

	/// <summary>
	/// Opens the registration page of the event of this page's VAAnmeldung action in the app.
	/// </summary>
	private void LoadBuchungsEntry()
	{
		// Uses the first VAAnmeldung item of the page, not necessarily the tapped one, and does
		// nothing unless its data is a veranstaltungItem. Its AnmeldeUrl is shown in the HTML
		// view.
		if (actionItemsData?.FirstOrDefault(a => a.actionType == ActionType.VAAnmeldung)?.actionData is veranstaltungItem vaItem)
			OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoFunktion.htmlView, SourceItemData = new htmlLinkItem() { Url = vaItem.AnmeldeUrl } });
	}
}
