/*
 * Handles signing in and out in the login detail view, and switches the view between its
 * logged-out and logged-in layouts. ProcessLoginRequest sends the credentials through the shared
 * httpConnection. On success it saves the session locally, copies it onto httpConnection and
 * replaces the local bonus favourites. It then either redirects to a target function, or redeems
 * pending promotion IDs and reopens the municipality home. On failure it deletes the local login
 * and resets the session fields. ToggleForm and setIsVisible swap the visible containers, two
 * builders create bottom info sheets (blocked bonus user, logout confirmation), and the static
 * Logout ends the session on the server and on the device.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.Maui.Core;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Newtonsoft.Json.Linq;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Views;

public partial class loginDetailView : MasterDetailView
{
    /// <summary>
    /// The connection parameter is read only for the redirect setting lookup; every other request
    /// and field update goes through the httpConnection field. loginSession and pId are passed
    /// unchanged to setLogin, and data can be modified when a stored redirect is applied.
    /// </summary>
    private async Task ProcessLoginRequest(Gem2GoHttpConnection connection, DetailLoadingData data, string username, string pwd, string loginSession = "", string pId = "")
    {
        // The loader is switched on before the network call; both failure branches switch it off
        // again before returning.
        busyLoader.setLoading(true);
        // The push tag list for the configured municipality is sent along with the credentials.
        List<pushTags> pushList = SqlDatabase.gemeindePushList(Tools.instanceConfig.Gnr);
        List<jsonStatusResponse> res = await httpConnection.setLogin(username, pwd, pushList, loginSession, pId);

        // A null result, an empty list or an empty response text all fall through to the generic
        // error branch at the end, not to the server-message branch.
        if (res != null && res.Count > 0 && !string.IsNullOrEmpty(res[0].response))
        {
            // The login counts as accepted if the success flag is set or the user number is
            // positive; otherwise the response text is treated as the server's error message.
            if (res[0].success || res[0].onrAsInt > 0)
            {
                // Secure storage errors are swallowed, so a login still completes when the
                // credentials cannot be saved or removed.
                try
                {
                    // The toggle state is stored per municipality number, whether it is on or off.
                    SqlDatabase.setSetting(httpConnection.Gnr, userSetting.SettingType.RememberUserData, rememberDataCheckbox != null && rememberDataCheckbox.IsToggled);

                    if (rememberDataCheckbox != null && rememberDataCheckbox.IsToggled)
                    {
                        // Keys carry the Gnr suffix, so each municipality keeps its own saved
                        // username and password.
                        await Microsoft.Maui.Storage.SecureStorage.SetAsync($"Gem2GoUsername{httpConnection.Gnr}", username);
                        await Microsoft.Maui.Storage.SecureStorage.SetAsync($"Gem2GoPWD{httpConnection.Gnr}", pwd);
                    }
                    else
                    {
                        // Unchecking the option deletes credentials saved by an earlier login for
                        // this municipality.
                        Microsoft.Maui.Storage.SecureStorage.Remove($"Gem2GoUsername{httpConnection.Gnr}");
                        Microsoft.Maui.Storage.SecureStorage.Remove($"Gem2GoPWD{httpConnection.Gnr}");
                    }
                }
                catch (Exception) { }

                // On success the response text is used as the session id, and onrAsInt becomes the
                // user number.
                userLoging user = new()
                {
                    Gnr = httpConnection.Gnr,
                    SessionId = res[0].response,
                    BenutzerOnr = res[0].onrAsInt,
                    LastLoggedIn = DateTime.Now,
                    UserName = username,
                    BonusStatusTypId = res[0].bonusStatusTypId,
                    IsValidToEditBonussystem = res[0].isValidToEditBonussystem
                };
                // The login is stored locally here; the failure branches and Logout delete it
                // again with userLoginDel for the same Gnr.
                SqlDatabase.userLoginAdd(user);

                lblLoggedInUser.Text = $"{AppResourceTexts.frmLoggedIn} {user.UserName}";
                // Copying the values onto the shared connection makes later requests run as this
                // user.
                httpConnection.SessionId = user.SessionId;
                httpConnection.UserOnr = user.BenutzerOnr;
                httpConnection.BonusStatusTypId = user.BonusStatusTypId;
                httpConnection.IsValidToEditBonussystem = user.IsValidToEditBonussystem;

                // Favoriten
                if (Tools.instanceConfig != null && Tools.instanceConfig.HasBonusWelt)
                {
                    // Favourites are fetched only when the instance has the bonus world; a null
                    // result leaves the local favourites untouched.
                    List<jsonFavoritObjekt>? lstFavoriten = await httpConnection.getDataList<jsonFavoritObjekt>("bonusweltuserfavoriten");
                    if (lstFavoriten != null)
                    {
                        // All local favourites for this Gnr are deleted one by one and then
                        // replaced by the server list. If the server returns an empty list, no
                        // local favourites remain.
                        List<favoritObjektItem>? lstFavoritenOld = SqlDatabase.favoritObjektGetList(httpConnection.Gnr);
                        if (lstFavoritenOld != null)
                        {
                            foreach (favoritObjektItem favoritenItem in lstFavoritenOld)
                            {
                                SqlDatabase.favoritObjektDel(favoritenItem.onr, favoritenItem.onrgnr, httpConnection.Gnr);
                            }
                        }
                        List<favoritObjektItem> lstFavoritenAdd = [];
                        foreach (jsonFavoritObjekt favoritenAdd in lstFavoriten)
                        {
                            favoritObjektItem favoritObjektItem = new();
                            favoritObjektItem.loadFromJson(httpConnection.Gnr, false, favoritenAdd);
                            lstFavoritenAdd.Add(favoritObjektItem);
                        }
                        SqlDatabase.favoritObjektAddAll(lstFavoritenAdd);
                    }
                }

                // A redirect set before login takes precedence; the stored UserToClubRedirect
                // setting is parsed only when none is set.
                if (redirectfunkion == Gem2GoFunktion.undefined)
                {
                    String strRedeirectFunkion = SqlDatabase.getSetting<String>(connection.Gnr, userSetting.SettingType.UserToClubRedirect);
                    if (!string.IsNullOrEmpty(strRedeirectFunkion))
                    {
                        App.AppStartParameter appStartParameter = Tools.GetStartParameter(strRedeirectFunkion);
                        // The stored value is used only if it parses to a defined function. Its
                        // SenderOnr and Onr are copied into data so the redirect block below uses
                        // them.
                        if (appStartParameter != null && appStartParameter.Funktion != Gem2GoFunktion.undefined)
                        {
                            redirectfunkion = appStartParameter.Funktion;
                            data.SenderOnr = appStartParameter.SenderOnr;
                            data.DetailOnr = appStartParameter.Onr;
                        }
                    }
                }

                // The redirect path returns right after raising the switch. Promotion redemption,
                // ToggleForm and the municipality home reload are skipped.
                if (redirectfunkion != Gem2GoFunktion.undefined)
                {   //Nach dem Anmelden wird zu der Funktion gewechselt
                    LoadContentEventArgs lcd = new()
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = redirectfunkion,
                        SourceItemData = null
                    };
                    // SenderOnr is copied only when positive; otherwise lcd keeps its default.
                    if (data != null && data.SenderOnr > 0)
                    {
                        lcd.SenderOnr = data.SenderOnr;
                    }

                    // An AppStartParameter with a positive VmIntersseOnr is passed through
                    // unchanged. Otherwise a positive DetailOnr is wrapped in a gelbeseiteItem
                    // that carries only its onr as text, for example DetailOnr 42 becomes onr
                    // "42".
                    if (data.SourceItem != null && data.SourceItem is App.AppStartParameter aspAction && aspAction.VmIntersseOnr > 0)
                    {
                        lcd.SourceItemData = data.SourceItem;
                    }
                    else if (data != null && data.DetailOnr > 0)
                    {
                        gelbeseiteItem unternehmenItem = new()
                        {
                            onr = data.DetailOnr.ToString()
                        };
                        lcd.SourceItemData = unternehmenItem;
                    }
                    // The switch is queued on the main thread because its handler changes the UI.
                    MainThread.BeginInvokeOnMainThread(() => OnSwitchContent(this, lcd));
                    return;
                }

                // TryRedeemPromotionIds returns true only when the bonus world is on, a session
                // exists and the bonus status is VALID. Both branches open the municipality home
                // with the same success sheet; only the true branch updates the form and stops the
                // loader first.
                if (await TryRedeemPromotionIds(reloadPromotionView: false, showMessage: true))
                {
                    ToggleForm(!string.IsNullOrEmpty(httpConnection.SessionId));
                    busyLoader.setLoading(false);

                    LoadBottomInfoSheetEventArgs infoSheet = new()
                    {
                        Meldung = AppResourceTexts.lblSuccessAngemeldet,
                        FAMeldungIcon = FontAwesome.FACheckCircle,
                        AutoHide = true,
                    };
                    MainThread.BeginInvokeOnMainThread(() => OnGemeindeSwitch(httpConnection.Gnr, true, infoSheet));
                }
                else
                {
                    LoadBottomInfoSheetEventArgs infoSheet = new()
                    {
                        Meldung = AppResourceTexts.lblSuccessAngemeldet,
                        FAMeldungIcon = FontAwesome.FACheckCircle,
                        AutoHide = true,
                    };
                    MainThread.BeginInvokeOnMainThread(() => OnGemeindeSwitch(httpConnection.Gnr, true, infoSheet));
                }
            }
            else
            {
                // The server rejected the login. The local login and the session fields are reset,
                // bonus neighbours for this municipality are cleared, and the server's own text is
                // shown in red.
                SqlDatabase.userLoginDel(httpConnection.Gnr);
                httpConnection.SessionId = null;
                httpConnection.UserOnr = int.MinValue;
                httpConnection.BonusStatusTypId = 0;
                httpConnection.IsValidToEditBonussystem = false;
                Tools.ClearBonusNeighborsGemeinde(httpConnection.Gnr);
                ShowMessageInfoSheet(res[0].response, true, LoadBottomInfoSheetEventArgs.Status.Red);
                busyLoader.setLoading(false);
            }
        }
        else
        {
            // No usable response arrived. The same reset runs as for a rejected login, but a fixed
            // error text is shown instead of the server text.
            SqlDatabase.userLoginDel(httpConnection.Gnr);
            httpConnection.SessionId = null;
            httpConnection.UserOnr = int.MinValue;
            httpConnection.BonusStatusTypId = 0;
            httpConnection.IsValidToEditBonussystem = false;
            Tools.ClearBonusNeighborsGemeinde(httpConnection.Gnr);
            ShowMessageInfoSheet(AppResourceTexts.frmLoggedInError, true, LoadBottomInfoSheetEventArgs.Status.Red);
            busyLoader.setLoading(false);
        }
    }
    /// <summary>
    /// All changes are queued on the main thread, so this can be called after an await on any
    /// thread. The bonus sections depend on BonusweltUserStatus: INVALID shows the join section,
    /// VALID shows the cancel button and the promotion section.
    /// </summary>
    private void ToggleForm(bool loggedIn)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // Beschriftung, Description, Switch
            setIsVisible(slLoginDescription, !loggedIn);
            setIsVisible(slPreForm, !loggedIn);
            // The Anmelden and Register pre-forms are hidden in both states.
            setIsVisible(slPreFormAnmelden, false);
            setIsVisible(slPreFormRegister, false);
            // Labels
            setIsVisible(btnVorteile, !loggedIn);
            setIsVisible(lblLoginNow, !loggedIn);
            setIsVisible(btnLogout, loggedIn);
            setIsVisible(lblLoggedInUser, loggedIn);
            setIsVisible(slJoinBonusProgram, loggedIn && httpConnection.BonusweltUserStatus == Gem2GoHttpConnection.eBonusweltUserStatus.INVALID);
            setIsVisible(btnCancelBonusWorld, loggedIn && httpConnection.BonusweltUserStatus == Gem2GoHttpConnection.eBonusweltUserStatus.VALID);
            setIsVisible(slBonusPromotion, loggedIn && httpConnection.BonusweltUserStatus == Gem2GoHttpConnection.eBonusweltUserStatus.VALID);
            setIsVisible(btnJoinBonusWorld, true);
            setIsVisible(btnCancelJoinBonusWorld, true);
            // Forms
            setIsVisible(rememberDataCheckbox, false);
            setIsVisible(btnGrid, false);
            setIsVisible(entryPasswort, false);
            setIsVisible(entryUserName, false);
            setIsVisible(btnGridSozialMedia, false);
            setIsVisible(lblPwdForgotton, false);
            // Container
            setIsVisible(slStartForm, !loggedIn);
            setIsVisible(slChangeUserData, loggedIn);
            setIsVisible(slChangeUserPwd, loggedIn);
            setIsVisible(slChangeUserEmail, loggedIn);
        });
    }
    /// <summary>
    /// Clears the password and registration fields and resets their error flags; the username text
    /// is kept.
    /// </summary>
    private void ClearForm()
    {
        //Anmelden
        entryPasswort.Text = "";

        //Register
        entryPasswortBestaetigen.Text = "";
        entryVName.Text = "";
        entryNName.Text = "";

        //reset errors
        if (entryUserName.Text != null && string.IsNullOrWhiteSpace(entryUserName.Text))
        {
            entryUserName.HasError = false;
        }
        entryPasswort.HasError = false;
        entryPasswortBestaetigen.HasError = false;
        entryVName.HasError = false;
        entryNName.HasError = false;
    }
    /// <summary>
    /// Returns true when at least one field fails, so true means invalid. Each failing name adds a
    /// required-field message with the field's placeholder, separated by blank lines. If both are
    /// empty, two messages are returned with true.
    /// </summary>
    private bool CheckKontaktFields(out string errorText)
    {
        errorText = "";
        bool hasError = false;

        // The "\w+" pattern is handed to isInputInvalid for both name fields.
        if (entryVName.isInputInvalid("\\w+", out _))
        {
            errorText += string.Format(AppResourceTexts.frmErrorRequiredField, entryVName.Placeholder) + "\r\n\r\n";
            hasError = true;
        }

        if (entryNName.isInputInvalid("\\w+", out _))
        {
            errorText += string.Format(AppResourceTexts.frmErrorRequiredField, entryNName.Placeholder) + "\r\n\r\n";
            hasError = true;
        }

        return hasError;
    }
    /// <summary>
    /// A null view is ignored. A hidden view is also moved left by appContainerOutOfBounds, and
    /// showing it sets TranslationX back to 0, so the last call for a view decides both its
    /// visibility and its position.
    /// </summary>
    public void setIsVisible(View container, bool isVisible)
    {
        if (container != null)
        {
            if (isVisible)
            {
                container.TranslationX = 0;
                container.IsVisible = true;
            }
            else
            {
                container.IsVisible = false;
                container.TranslationX = -LayoutDimensions.Instance.appContainerOutOfBounds;
            }
        }
    }
    /// <summary>
    /// The return value only reports whether the preconditions held, not whether an ID was pending
    /// or redeemed. The work runs in a started task, and the method awaits that task before
    /// returning true. Both pending IDs are read from the settings of the current Gnr.
    /// </summary>
    private async Task<bool> TryRedeemPromotionIds(bool reloadPromotionView = true, bool showMessage = true, bool reloadStatusBar = false, View? senderView = null)
    {
        if (Tools.HasBonusWorld && !string.IsNullOrEmpty(httpConnection.SessionId) && httpConnection.BonusweltUserStatus == Gem2GoHttpConnection.eBonusweltUserStatus.VALID)
        {
            await Task.Factory.StartNew(() =>
            {
                // Any exception is swallowed; an error while handling the normal ID also skips the
                // QR voucher step.
                try
                {
                    // Normale Promotions-ID
                    string bonusPromotionId = SqlDatabase.getSetting<string>(httpConnection.Gnr, userSetting.SettingType.BonusPromotionId);
                    if (!string.IsNullOrEmpty(bonusPromotionId))
                    {
                        // The request is awaited with .Result inside the task.
                        jsonStatusResponse statusResponse = httpConnection.setBonusPromotion(bonusPromotionId, userAgent).Result;
                        // Any non-empty response, success or not, consumes the stored ID: the
                        // setting is then set to null so the message appears only once.
                        if (statusResponse != null && !string.IsNullOrEmpty(statusResponse.response))
                        {
                            if (reloadPromotionView)
                            {
                                // Drops the cached Tools.jsonBenutzer when the caller asks for the
                                // promotion view to reload.
                                Tools.jsonBenutzer = null;
                            }
                            if (reloadStatusBar)
                            {
                                // The status bar reload is raised directly from the task, not
                                // queued on the main thread.
                                OnSwitchContent(this, new LoadContentEventArgs
                                {
                                    Target = LoadContentEventArgs.SwitchTarget.ReloadStatusBar,
                                });
                            }

                            //Message nur einmal anzeigen
                            SqlDatabase.setSetting<string>(httpConnection.Gnr, userSetting.SettingType.BonusPromotionId, null);

                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                if (showMessage)
                                    ShowMessageInfoSheet(statusResponse.response, statusResponse.success, statusResponse.success ? LoadBottomInfoSheetEventArgs.Status.Green : LoadBottomInfoSheetEventArgs.Status.Red);
                                // The sender view is hidden only when redemption succeeded.
                                if (statusResponse.success && senderView != null)
                                {
                                    setIsVisible(senderView, false);
                                }
                            });
                        }
                    }

                    // QR-Gutschein
                    string bonusQrPromotionId = SqlDatabase.getSetting<string>(httpConnection.Gnr, userSetting.SettingType.BonusQrPromotionId);
                    int bonusQrPromotionOnr = 0;
                    // The QR ID is stored as text and redeemed only when it parses to a positive
                    // number, for example "17" becomes 17. "0" or non-numeric text is left in the
                    // setting untouched.
                    if (!string.IsNullOrEmpty(bonusQrPromotionId) && int.TryParse(bonusQrPromotionId, out bonusQrPromotionOnr) && bonusQrPromotionOnr > 0)
                    {
                        jsonStatusResponse statusResponse = httpConnection.setBonusQrPromotion(bonusQrPromotionOnr, userAgent).Result;
                        if (statusResponse != null && !string.IsNullOrEmpty(statusResponse.response))
                        {
                            if (reloadPromotionView)
                            {
                                Tools.jsonBenutzer = null;
                            }

                            //Message nur einmal anzeigen
                            SqlDatabase.setSetting<string>(httpConnection.Gnr, userSetting.SettingType.BonusQrPromotionId, null);

                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                if (showMessage)
                                    ShowMessageInfoSheet(statusResponse.response, statusResponse.success, statusResponse.success ? LoadBottomInfoSheetEventArgs.Status.Green : LoadBottomInfoSheetEventArgs.Status.Red);
                            });
                        }
                    }
                }
                catch (Exception) { }
            });
            // True is returned even when neither ID was pending.
            return true;
        }
        return false;
    }
    /// <summary>
    /// Builds a red sheet with the blocked-user message and a tappable card (support text and
    /// chevron) that raises a mail action; autoHide is passed through unchanged.
    /// </summary>
    private LoadBottomInfoSheetEventArgs getUserBlockedBottomInfoSheet(bool autoHide)
    {
        LoadBottomInfoSheetEventArgs infoSheet = new()
        {
            Meldung = AppResourceTexts.lblBonusBenutzerGesperrtMeldung,
            FAMeldungIcon = FontAwesome.FAExclamationCircle,
            AutoHide = autoHide,
            EStatus = LoadBottomInfoSheetEventArgs.Status.Red,
        };

        StackLayout sl = new()
        {
            Spacing = 0,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
        };
        // The background is bound to the theme colour "White", so it follows theme changes.
        sl.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));

        Grid grd = new()
        {
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            ColumnDefinitions =
            [
                new(){ Width = GridLength.Star },
                new(){ Width = GridLength.Auto }
            ],
            RowDefinitions =
            [
                new(){ Height = GridLength.Auto }
            ],
            Padding = new(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot))
        };

        // The mail action is stored as the recognizer's CommandParameter; the Tapped handler reads
        // it back and casts it before raising OnSwitchContent.
        TapGestureRecognizer tgrMail = new()
        {
            CommandParameter = new ActionLoadEventArgs
            {
                TypeOfAction = ActionType.Mail,
                ActionValue = new ContactData
                {
                    EMail = "office@support.example"
                }
            }
        };
        tgrMail.Tapped += (s, e) => OnSwitchContent(this, (ActionLoadEventArgs)tgrMail.CommandParameter);

        TextLabel lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelGemeindeStartTopUsed);
        lbl.Text = AppResourceTexts.lblBonusSupportKontaktieren;
        lbl.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorError"));
        // Both labels are kept out of the accessibility tree; the card carries the description
        // instead, so screen readers announce the text once.
        AutomationProperties.SetIsInAccessibleTree(lbl, false);
        grd.Add(lbl, 0, 0);

        TextLabel lblChevron = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelGemeindeStartTopUsed);
        lblChevron.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
        lblChevron.Text = FontAwesome.FAChevronRight;
        lblChevron.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorError"));
        AutomationProperties.SetIsInAccessibleTree(lblChevron, false);
        grd.Add(lblChevron, 1, 0);

        sl.Children.Add(grd);

        // The corner radius is scaled by reduzeFaktor, for example a factor of 0.8 gives a radius
        // of 8.
        SelveRo brd = new()
        {
            VerticalOptions = LayoutOptions.Center,
            Radius = 10 * LayoutDimensions.Instance.reduzeFaktor,
        };
        brd.Padding = 0;
        brd.Content = sl;
        brd.GestureRecognizers.Add(tgrMail);
        SemanticProperties.SetDescription(brd, AppResourceTexts.lblBonusSupportKontaktieren);
        AutomationProperties.SetIsInAccessibleTree(brd, true);

        infoSheet.Content = brd;
        return infoSheet;
    }
    /// <summary>
    /// Builds the red logout confirmation sheet with "Ja" and "Nein" buttons in two equal columns.
    /// </summary>
    private LoadBottomInfoSheetEventArgs GetLogoutBottomInfoSheet()
    {
        LoadBottomInfoSheetEventArgs infoSheet = new()
        {
            Meldung = AppResourceTexts.lblHinweisLogoutConfirm,
            FAMeldungIcon = FontAwesome.FAExclamationCircle,
            AutoHide = false,
            EStatus = LoadBottomInfoSheetEventArgs.Status.Red,
        };

        StackLayout sl = new()
        {
            Spacing = 0,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
        };

        // Column spacing is half of the FeedSpacing12 height.
        Grid grd = new()
        {
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            ColumnDefinitions =
            [
                new(){ Width = new GridLength(0.5, GridUnitType.Star) },
                new(){ Width = new GridLength(0.5, GridUnitType.Star) }
            ],
            RowDefinitions =
            [
                new(){ Height = GridLength.Auto }
            ],
            ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2,
        };

        BottomInfoSheetButton btnYes = new(AppResourceTexts.lblJa, FontAwesome.FAChevronRight, "ColorWhite", true);
        btnYes.Tapped += (s, e) =>
        {
            // Both buttons first raise an empty LoadBottomInfoSheetEventArgs through
            // OnSwitchContent; only "Ja" then starts the logout.
            OnSwitchContent(this, new LoadBottomInfoSheetEventArgs());

            // The logout runs in a task that is not awaited. The loader is switched off here only
            // when Logout throws; on success the municipality switch that Logout raises follows.
            _ = Task.Factory.StartNew(async () =>
            {
                busyLoader.setLoading(true);
                try
                {
                    await Logout(httpConnection, OnGemeindeSwitch);
                }
                catch (Exception) { busyLoader.setLoading(false); } //Logout failed -> wir bleiben angemeldet
            });
        };
        grd.Add(btnYes, 0, 0);

        BottomInfoSheetButton btnNo = new(AppResourceTexts.lblNein, FontAwesome.FAChevronRight, "ColorWhite", true);
        btnNo.Tapped += (s, e) =>
        {
            OnSwitchContent(this, new LoadBottomInfoSheetEventArgs());
        };
        grd.Add(btnNo, 1, 0);

        sl.Children.Add(grd);

        infoSheet.Content = sl;
        return infoSheet;
    }

    /// <summary>
    /// Logs the user out on the server and on the phone, then opens the municipality's home with
    /// the logout message; the confirmation's "Ja" and MainPage's Logout switch both run it.
    /// </summary>
    internal static async Task Logout(Gem2GoHttpConnection httpConnection, SwitchGemeinde gemeindeSwitch)
    {
        // Benutzer vom Server abmelden
        await httpConnection.setLogout(false);
        // Benutzer auf Telefon ausloggen
        SqlDatabase.userLoginDel(httpConnection.Gnr);
        // Local state is cleared only after setLogout completes; if it throws, the local login and
        // session fields stay as they were.
        httpConnection.SessionId = null;
        httpConnection.UserOnr = int.MinValue;
        // Logout sets a fixed status type value, unlike the 0 used by the failed-login branches.
        httpConnection.BonusStatusTypId = 3901;
        httpConnection.IsValidToEditBonussystem = false;
        Tools.ClearBonusNeighborsGemeinde(httpConnection.Gnr);
        // The municipality home is reopened on the main thread with a green, auto-hiding logout
        // message.
        MainThread.BeginInvokeOnMainThread(() => gemeindeSwitch(httpConnection.Gnr, true, new LoadBottomInfoSheetEventArgs
        {
            Meldung = AppResourceTexts.lblSuccessAbgemeldet,
            FAMeldungIcon = FontAwesome.FACheckCircle,
            AutoHide = true,
            EStatus = LoadBottomInfoSheetEventArgs.Status.Green,
        }));
    }
}
