/*
 * Tap and click handlers for a login view that switch its form between login, forgot-password and
 * register layouts, start social-media sign-in, join the bonus programme and show a
 * profile-benefits sheet. Each handler talks to the rest of the app by raising OnSwitchContent or
 * OnGemeindeSwitch, and they share busyLoader, httpConnection, the SqlDatabase settings and
 * loginState. Slow work starts after a 500 ms delay, sometimes on a task from
 * Task.Factory.StartNew, and UI events from that work go back through
 * MainThread.BeginInvokeOnMainThread. Failures usually show a red info sheet and turn the loader
 * off, while success paths here never turn it off themselves.
 */
using DevExpress.Maui.Charts;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Markdig;
using Newtonsoft.Json;
using SkiaSharp;
using Syncfusion.Maui.Picker;
using System.Net;
using System.Net.Http.Json;
using System.Web;
using static QuaroRix.Data.Gem2GoHttpConnection;
using Color = Microsoft.Maui.Graphics.Color;
using Rectangle = Microsoft.Maui.Graphics.Rect;
using static QuaroRix.Data.Tools;

namespace QuaroRix.Views
{
    public partial class loginDetailView : MasterDetailView
    {
    #region TappedEventHandler

        /// <summary>
        /// Builds a padded stack with an image and an HTML web view, shows it as a fullscreen
        /// bottom sheet titled with the benefits text, and routes taps on links inside it.
        /// </summary>
        private void labfraRegister_Tapped(object s, Microsoft.Maui.Controls.TappedEventArgs e)
        {
            Microsoft.Maui.Controls.VerticalStackLayout vslContent = new Microsoft.Maui.Controls.VerticalStackLayout
            {
                Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop)
            };
            vslContent.Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0);

            TaggedImage taggedImage = new TaggedImage()
            {
                Source = Microsoft.Maui.Controls.ImageSource.FromFile("vorteileprofil.png"),
                AltText = ((Microsoft.Maui.Devices.DeviceInfo.Platform != Microsoft.Maui.Devices.DevicePlatform.iOS) ? (AppResourceTexts.sprbildfor + " ") : "") + AppResourceTexts.lblNotAvailableTextTxt,
                HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Center,
                WidthRequest = LayoutDimensions.Instance.appContainerWidth - 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                HeightRequest = (LayoutDimensions.Instance.appContainerWidth - 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)) * 0.8
            };
            vslContent.Children.Add(taggedImage);

            // Each heading is wrapped in a YourTag element with data-tag bold_font_tag, and the
            // closing line has that tag but no strong element.
            string textBody = "<p><YourTag data-tag=\"bold_font_tag\"><strong>Dein Profil – Deine Vorteile</strong>" +
            "</YourTag>" +
            "<br />" +
            "Erstelle dir jetzt dein Profil in deiner Gemeinde und profitiere von zahlreichen Vorteilen!</p>" +
            "<p>" +
            "<YourTag data-tag=\"bold_font_tag\">" +
            "<strong>Beiträge merken</strong>" +
            "</YourTag>" +
            "<br />" +
            "Mit der Merkfunktion können Einträge gespeichert und einfach wiedergefunden werden. Damit kannst du dir die wichtigsten Neuigkeiten deiner Gemeinde nochmal im Profil ansehen!</p>" +
            "<p>" +
            "<YourTag data-tag=\"bold_font_tag\">" +
            "<strong>Personalisiere Push-Benachrichtigungen</strong>" +
            "</YourTag>" +
            "<br />" +
            "Auch bei Smartphone Wechsel werden deine Einstellungen gespeichert – dies erspart dir Mehrfacheingaben.</p>" +
            "<p>" +
            "<YourTag data-tag=\"bold_font_tag\">" +
            "<strong>Direkter Login über die Meine-Seite</strong>" +
            "</YourTag>" +
            "<br />" +
            "Du kannst dich direkt in die Meine-Seite einloggen und News sowie Veranstaltungen für deinen Betrieb oder Verein erstellen. Schnell und unkompliziert direkt übers Smartphone.</p>" +
            "<p>" +
            "<YourTag data-tag=\"bold_font_tag\">" +
            "Jetzt kostenlos registrieren und profitieren!" +
            "</YourTag>" +
            "</p>";

            // RefreshWebView is set together with the body so the view shows the HTML passed here.
            TorreviaWebView resultView = new TorreviaWebView(false, false, false, null)
            {
                RefreshWebView = true,
                HtmlBodyContent = textBody
            };

            vslContent.Children.Add(resultView);
            // The sheet is shown before the navigation handler below is attached.
            OnSwitchContent(this, new LoadBottomFullscreenSheetEventArgs() { Meldung = AppResourceTexts.txtProfilBenefits, Content = vslContent });

            // Every branch returns true. URLs starting with http (which also matches https),
            // mailto: or tel: are passed on, and any other URL is ignored.
            resultView.OnNavigateTo += (s, u) =>
            {
                String url = u.ToString();
                if (url.StartsWith("http") || url.StartsWith("mailto:") || url.StartsWith("tel:"))
                {
                    // The prefix test above is case-sensitive, but this image test lowercases the
                    // URL, so GetImage.ashx also opens the full-screen photo view.
                    if (url.ToLower().Contains("getimage.ashx") || url.ToLower().Contains("getremoteimage.ashx"))
                    {
                        OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.FullscreenFotoView, SourceItemData = new fotogalerieItem() { Foto = url } });
                    }
                    else
                    {
                        // Links that are not images, including mailto and tel, become a web action
                        // carrying the raw URL.
                        OnSwitchContent(this, new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = url });
                    }

                    return true;
                }
                return true;
            };
        }

        /// <summary>
        /// Closes the fullscreen sheet with a result, waits, then redeems promotion ids with both
        /// flags true. Exceptions in either step are swallowed, and the loader started here is not
        /// turned off in this method.
        /// </summary>
        async private void Button_Clicked(object sender, EventArgs e)
        {
            busyLoader.setLoading(true);

            try
            {
                // The close event is raised on the main thread. The try block only covers queuing
                // it, not running it.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.CloseFullscreenBottomSheetWithResult });
                });
            }
            catch (Exception ex)
            {
            }

            try
            {
                //warten bis fullscreen sheet geschlossen ist
                await Task.Delay(500);
                // Runs only after the delay, so the redeem step starts after the close has been
                // queued.
                await TryRedeemPromotionIds(true, true);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Joins the bonus programme only when the terms switch is on. sendData is true when the
        /// switch is off and the error sheet has been shown, and then the request is skipped.
        /// </summary>
        private void privatTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            bool sendData = false;
            if (!swJoinBonusProgram.IsToggled)
            {
                sendData = true;
                ShowMessageInfoSheet(AppResourceTexts.frmBonusTeilnahmebedingungError, true, LoadBottomInfoSheetEventArgs.Status.Red, false);
            }

            if (!sendData)
            {
                busyLoader.setLoading(true);
                _ = Task.Factory.StartNew(async () =>
                {
                    await Task.Delay(500);

                    try
                    {
                        // Sends the onrAsInt of the terms text when exactly one entry is loaded,
                        // otherwise 0 (also when the list is null).
                        int result = await httpConnection.setJoinBonusProgram(teilnahmebedinungtext != null && teilnahmebedinungtext.Count == 1 ? teilnahmebedinungtext[0].onrAsInt : 0, userAgent, false);

                        // Any non-negative result counts as success. A negative result shows the
                        // load error.
                        if (result >= 0)
                        {
                            // Status is stored in the local login record for the current Gnr, then
                            // copied to httpConnection so both agree.
                            var login = SqlDatabase.userLoginGet(httpConnection.Gnr);
                            if (login != null)
                            {
                                login.BonusStatusTypId = 3902; // member of the bonus programme
                                SqlDatabase.userLoginAdd(login);
                                httpConnection.BonusStatusTypId = login.BonusStatusTypId;

                                // Redeems promotion ids with both flags false, only after
                                // membership has been saved.
                                await TryRedeemPromotionIds(false, false);

                                StackLayout content;

                                // The success sheet content is a single padded, centred label with
                                // the success text.
                                content = new StackLayout() { };

                                content.Spacing = 0;
                                content.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand;
                                content.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand;

                                TextLabel lblInfoSheetMeldung = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionInfoSheetMeldung);
                                lblInfoSheetMeldung.Text = AppResourceTexts.lblBonusMitmachenSuccess;
                                lblInfoSheetMeldung.Padding = new Microsoft.Maui.Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));
                                lblInfoSheetMeldung.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;

                                content.Children.Add(lblInfoSheetMeldung);

                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    // The sheet title and body label use the same success text.
                                    OnSwitchContent(this, new LoadBottomFullscreenSheetEventArgs() { Meldung = lblInfoSheetMeldung.Text, Content = content });
                                });
                            }
                            else
                            {
                                // A missing local login record is treated like a failed request,
                                // even though the server call succeeded.
                                ShowMessageInfoSheet(AppResourceTexts.dlgErrCouldNotLoadData, true, LoadBottomInfoSheetEventArgs.Status.Red, false);
                                busyLoader.setLoading(false);
                            }
                        }
                        else
                        {
                            ShowMessageInfoSheet(AppResourceTexts.dlgErrCouldNotLoadData, true, LoadBottomInfoSheetEventArgs.Status.Red, false);
                            busyLoader.setLoading(false);
                        }
                    }
                    catch (Exception ex)
                    {
                        ShowMessageInfoSheet(AppResourceTexts.dlgErrCouldNotLoadData, true, LoadBottomInfoSheetEventArgs.Status.Red, false);
                        busyLoader.setLoading(false);
                    }
                });
            }
        }

        /// <summary>
        /// After a delay, reloads the current municipality through OnGemeindeSwitch on the main
        /// thread.
        /// </summary>
        private void btnGridSozialMedia_Tapped(object s, EventArgs e)
        {
            busyLoader.setLoading(true);
            _ = Task.Factory.StartNew(async () =>
            {
                await Task.Delay(500);

                try
                {
                    // The catch below only sees errors from queuing this call, not from the switch
                    // itself.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        OnGemeindeSwitch(httpConnection.Gnr, true, null);
                    });
                }
                catch (Exception ex)
                {
                    ShowMessageInfoSheet(AppResourceTexts.dlgErrCouldNotLoadData, true, LoadBottomInfoSheetEventArgs.Status.Red, false);
                    busyLoader.setLoading(false);
                }
            });
        }

        /// <summary>
        /// Logs in with the entered user name and password, the social-media token, and the
        /// previously stored login pid.
        /// </summary>
        async private void btnWeiter_Tapped(object sender, Microsoft.Maui.Controls.TappedEventArgs e)
        {
            busyLoader.setLoading(true);
            await Task.Delay(500);

            // The stored pid is read before the next lines clear it, so ProcessLoginRequest still
            // gets the old value as cpr. Reading it afterwards would always pass null.
            var cpr = SqlDatabase.getSetting<string>(httpConnection.Gnr, userSetting.SettingType.LoginPid, null);

            // Clears both the session token and the pid for this Gnr before the new login attempt.
            SqlDatabase.setSetting<string>(httpConnection.Gnr, userSetting.SettingType.LoginSessionToken, null);
            SqlDatabase.setSetting<string>(httpConnection.Gnr, userSetting.SettingType.LoginPid, null);
            // Resets any pending redirect target so nothing from an earlier attempt runs after
            // login.
            redirectfunkion = Gem2GoFunktion.undefined;

            try
            {
                await ProcessLoginRequest(connection, data, entryUserName.Text, entryPasswort.Text, socialMediaToken, cpr);
            }
            catch (Exception ex)
            {
                // Logs the full exception, then shows the generic login error and stops the
                // loader.
                Logger.Log?.Invoke(ex.ToString());
                ShowMessageInfoSheet(AppResourceTexts.frmLoggedInError, true, LoadBottomInfoSheetEventArgs.Status.Red, false);
                busyLoader.setLoading(false);
            }
        }

        /// <summary>
        /// Switches the form to forgot-password mode: only the user field and the submit button
        /// labelled Send stay visible.
        /// </summary>
        private void labfraPasswortVergessen_Tapped(object s, Microsoft.Maui.Controls.TappedEventArgs e)
        {
            loginState = LoginState.ForgotPassword;

            // btnAbsenden is null-checked before relabelling, and setIsVisible is called on it
            // afterwards anyway.
            if (btnAbsenden != null)
            {
                btnAbsenden.ChangeButtonLabel(AppResourceTexts.frmSend);
            }

            // The user-name grid is shown while password, remember-me, social buttons and the
            // continue button are hidden.
            setIsVisible(gPwdForgottenUser, true);
            setIsVisible(btnGridSozialMedia, false);

            setIsVisible(lblPwdForgotton, false);
            setIsVisible(entryPasswort, false);
            setIsVisible(btnGrid, false);
            setIsVisible(gridBtnSubmit, true);
            setIsVisible(rememberDataCheckbox, false);
            setIsVisible(btnWeiter, false);
            setIsVisible(btnAbsenden, true);
        }

        /// <summary>
        /// Opens the Facebook OAuth page in a MAUI web view marked as social-media login. The Gnr
        /// and the encoded return address come from instanceConfig.
        /// </summary>
        private void webfraFacebookconnect_Tapped(object s, Microsoft.Maui.Controls.TappedEventArgs e)
        {
            // WebUtility.UrlEncode turns the slashes, the question mark and the equals sign of the
            // return path into %2F, %3F and %3D, so it travels as one query value.
            string url = "https://oauthlogin.municipality-app.example/oauthlogin/facebook.aspx?gnr=" + Tools.instanceConfig.Gnr + "&redirecturl=" + WebUtility.UrlEncode(Tools.instanceConfig.Domain + "/meineseite/auth/login?isapp=true");
            OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.htmlView, SourceItemData = new htmlLinkItem() { Url = url, UseMauiWebview = true, IsSocialMediaLogin = true } });
        }

        /// <summary>
        /// Same flow as the Facebook handler, but with the googleplus endpoint.
        /// </summary>
        private void webfraGooglePlus_Tapped(object s, Microsoft.Maui.Controls.TappedEventArgs e)
        {
            string url = "https://oauthlogin.municipality-app.example/oauthlogin/googleplus.aspx?gnr=" + Tools.instanceConfig.Gnr + "&redirecturl=" + WebUtility.UrlEncode(Tools.instanceConfig.Domain + "/meineseite/auth/login?isapp=true");
            OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.htmlView, SourceItemData = new htmlLinkItem() { Url = url, UseMauiWebview = true, IsSocialMediaLogin = true } });
        }

        /// <summary>
        /// Same flow as the Facebook handler, but with the microsoftlive endpoint.
        /// </summary>
        private void webfraMicrosoft_Tapped(object s, Microsoft.Maui.Controls.TappedEventArgs e)
        {
            string url = "https://oauthlogin.municipality-app.example/oauthlogin/microsoftlive.aspx?gnr=" + Tools.instanceConfig.Gnr + "&redirecturl=" + WebUtility.UrlEncode(Tools.instanceConfig.Domain + "/meineseite/auth/login?isapp=true");
            OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.htmlView, SourceItemData = new htmlLinkItem() { Url = url, UseMauiWebview = true, IsSocialMediaLogin = true } });
        }

        /// <summary>
        /// Switches the form to registration: shows the confirm-password, first-name, last-name and
        /// remember-me fields, and labels the submit button as new user.
        /// </summary>
        private void labfraRegisterAnmelden_Tapped(object s, Microsoft.Maui.Controls.TappedEventArgs e)
        {
            loginState = LoginState.Register;

            setIsVisible(gPwdForgottenUser, false);
            setIsVisible(btnGridSozialMedia, false);
            setIsVisible(lblPwdForgotton, false);
            setIsVisible(btnGrid, false);

            setIsVisible(entryPasswortBestaetigen, true);
            setIsVisible(entryVName, true);
            setIsVisible(entryNName, true);
            setIsVisible(rememberDataCheckbox, true);
            setIsVisible(btnWeiter, false);

            if (btnAbsenden != null)
            {
                btnAbsenden.ChangeButtonLabel(AppResourceTexts.lblNewUser);
            }

            setIsVisible(btnAbsenden, true);

            // In register mode the user-name field asks for an e-mail address.
            entryUserName.Placeholder = AppResourceTexts.frmEMail;
            setIsVisible(gridBtnSubmit, true);
            // Of the three pre-form sections, only the register one stays visible.
            setIsVisible(slPreForm, false);
            setIsVisible(slPreFormAnmelden, false);
            setIsVisible(slPreFormRegister, true);
        }
        #endregion
    }
}
