/*
 * Handles the taps on the login view's buttons and labels and switches the page between login,
 * registration, password reset and the bonus-program join step. It does this by toggling control
 * visibility with setIsVisible. The registration and reset paths first check the entries locally,
 * then call httpConnection and report the outcome through ShowMessageInfoSheet bottom sheets, with
 * busyLoader shown while a request runs. When Tools.HasBonusWorld is set, registration takes two
 * steps: btnWeiter_OnTapped checks the password pair and contact fields and then reveals the join
 * panel, and the non-reset branch of btnGridPwd4got_OnTapped later sends the whole form. A
 * successful registration hands control to OnGemeindeSwitch, and the info-sheet helpers at the end
 * pass built sheet arguments to OnSwitchContent.
 */
using CommunityToolkit.Maui.Alerts;
using DevExpress.Maui.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Views;
using System.Runtime.CompilerServices;
using QuaroRix;

namespace QuaroRix.Views
{
    public partial class loginDetailView : MasterDetailView
    {
        /// <summary>
        /// Works as a back or reset button. If the bonus-world join panel is showing, it hides that
        /// panel and every form entry, leaving only btnWeiter visible. Otherwise it clears the
        /// form, leaves password-reset mode and re-shows the login or registration form.
        /// </summary>
        private async void btnGrid_OnTapped(object? sender, TappedEventArgs e)
        {
            // set placeholder for user name
            entryUserName.Placeholder = AppResourceTexts.lblUserNameOrEmail;

            // Each bonus-world control is null-checked because these controls may not exist, and
            // the step-back layout applies only while the join panel is actually visible.
            if (Tools.HasBonusWorld && slJoinBonusProgram is not null && slJoinBonusProgram.IsVisible)
            {
                // cancel button visibility for bonus world
                setIsVisible(slJoinBonusProgram, false);
                if (btnCancelBonusWorld is not null)
                    setIsVisible(btnCancelBonusWorld, false);

                setIsVisible(slLoginDescription, false);
                setIsVisible(btnVorteile, false);
                setIsVisible(lblLoginNow, false);
                setIsVisible(slPreForm, false);
                setIsVisible(slPreFormAnmelden, false);
                setIsVisible(slPreFormRegister, false);
                setIsVisible(entryPasswort, false);
                setIsVisible(entryUserName, false);
                setIsVisible(entryPasswortBestaetigen, false);
                setIsVisible(entryVName, false);
                setIsVisible(entryNName, false);
                setIsVisible(btnWeiter, true);
                setIsVisible(rememberDataCheckbox, false);
                setIsVisible(btnJoinBonusWorld, false);
                setIsVisible(btnCancelJoinBonusWorld, false);
                setIsVisible(btnAbsenden, false);

                // Jumps to the top without animation, so the reduced layout starts in view.
                await scrollView.ScrollToAsync(0, 0, false);
            }
            else
            {
                ClearForm();
                setIsVisible(gPwdForgottenUser, false);
                setIsVisible(gridBtnSubmit, false);
                setIsVisible(rememberDataCheckbox, true);

                setIsVisible(entryPasswortBestaetigen, false);
                setIsVisible(entryVName, false);
                setIsVisible(entryNName, false);

                // TOGGLE FORMS
                setIsVisible(btnGrid, true);
                // Passes true when httpConnection.SessionId is non-empty, meaning a session is
                // already open.
                ToggleForm(!string.IsNullOrEmpty(httpConnection.SessionId));
            }
        }

        /// <summary>
        /// Has two modes, chosen by whether the password-forgotten grid is visible: a reset
        /// request, or the final registration submit.
        /// </summary>
        private async void btnGridPwd4got_OnTapped(object? sender, TappedEventArgs e)
        {
            // change content with empty registration
            string message = "";
            bool hasErr = false;

            // check for pwd forgotten mode
            if (gPwdForgottenUser.IsVisible)
            {
                // The \w+ pattern needs at least one word character, and the out value carries the
                // entered text. Because bool |= always evaluates its right side, every later check
                // still runs and flags its own entry even after an earlier one failed.
                hasErr |= entryUserName.isInputInvalid(@"\w+", out string userOrMail);
                if (!hasErr && gPwdForgottenUser.IsVisible)
                {
                    hasErr |= entryControlPwdForgotten.isInputInvalid(@"\w+", out string control);

                    // is number wrong
                    if (lblControlNumber2.Text != control)
                    {
                        entryControlPwdForgotten.HasError = true;
                        // A wrong control number is replaced by a new random one from 10000 to
                        // 99998, so the next attempt must match the new value. The red message is
                        // shown only when no other input error was already raised, so messages do
                        // not stack.
                        lblControlNumber2.Text = new Random().Next(10000, 99999).ToString();
                        if (!hasErr)
                        {
                            ShowMessageInfoSheet(AppResourceTexts.frmControlNumberWrong, true, LoadBottomInfoSheetEventArgs.Status.Red);
                            hasErr = true;
                        }
                    }
                }

                if (hasErr)
                    return;

                try
                {
                    busyLoader.setLoading(true);

                    // send password info
                    var cs = await httpConnection.userForgotPwd(userOrMail);
                    // A null result, or a first entry whose success flag is not true, is reported
                    // with the generic reset error.
                    if (cs is null || (cs is not null && cs.Count != 0 && cs[0].success != true))
                    {
                        ShowMessageInfoSheet(AppResourceTexts.errPwdForgotten, true, LoadBottomInfoSheetEventArgs.Status.Red);
                        return;
                    }
                    else if (cs[0].status < 0)
                    {
                        // A negative status shows the server's own response text in red.
                        ShowMessageInfoSheet(cs[0].response, true, LoadBottomInfoSheetEventArgs.Status.Red);
                        return;
                    }

                    // send successfull
                    ClearForm();
                    // On success the server's response text is shown in a green sheet.
                    ShowMessageInfoSheet(cs[0].response, true, LoadBottomInfoSheetEventArgs.Status.Green);
                }
                catch (Exception)
                {
                    ShowMessageInfoSheet(AppResourceTexts.errPwdForgotten, true, LoadBottomInfoSheetEventArgs.Status.Red);
                }
                finally
                {
                    // Runs after every attempt, including the early returns. It issues a fresh
                    // control number and empties its entry, so a number is never accepted twice.
                    lblControlNumber2.Text = new Random().Next(10000, 99999).ToString();

                    entryControlPwdForgotten.Text = "";
                    busyLoader.setLoading(false);
                }

                // This point is reached only after success or a caught exception, because the
                // error returns inside the try leave the method once the finally block has run.
                // Either way the page goes back to the plain login layout.
                setIsVisible(gPwdForgottenUser, false);
                setIsVisible(gridBtnSubmit, false);
                setIsVisible(btnAbsenden, false);
                setIsVisible(slStartForm, false);
                setIsVisible(rememberDataCheckbox, true);
                setIsVisible(btnGrid, true);

                entryUserName.Placeholder = AppResourceTexts.lblUserNameOrEmail;
                setIsVisible(entryPasswort, true);
                setIsVisible(entryUserName, true);
                setIsVisible(btnGridSozialMedia, true);
                setIsVisible(lblPwdForgotton, true);
                setIsVisible(slPreForm, false);
                setIsVisible(slPreFormAnmelden, true);
                setIsVisible(slPreFormRegister, false);

                // Records that the view is now in login mode again.
                loginState = LoginState.Login;
            }
            else
            {
                // registration check
                // change mode
                hasErr |= entryUserName.isInputInvalid(@"\w+", out string userOrMail);
                // Registration needs a password, a confirmation, a first name and a last name.
                // Each is marked if it is empty.
                hasErr |= entryPasswort.isInputInvalid(@"\w+", out string pwd);
                hasErr |= entryPasswortBestaetigen.isInputInvalid(@"\w+", out string pwdConf);
                hasErr |= entryVName.isInputInvalid(@"\w+", out string vorname);
                hasErr |= entryNName.isInputInvalid(@"\w+", out string nachname);
                // The email pattern is checked only after all basic fields pass. Its text names
                // the failing field through the placeholder and ends with two blank lines, so
                // further messages can follow.
                if (!hasErr && entryUserName.isInputInvalid(ContactData.emailValidationRegex, out string emailError))
                {
                    message += string.Format(AppResourceTexts.frmErrorEmail, entryUserName.Placeholder) + "\r\n\r\n";
                    hasErr = true;
                }

                // The password must have at least 4 characters: "abc" is rejected and "abcd"
                // passes. Both password entries are marked.
                if (!hasErr && (pwd is null || pwd.Length < 4))
                {
                    entryPasswort.HasError = true;
                    entryPasswortBestaetigen.HasError = true;
                    ShowMessageInfoSheet(AppResourceTexts.frmPasswordToShort, true, LoadBottomInfoSheetEventArgs.Status.Red);
                    hasErr = true;
                }

                // The confirmation must match the password exactly, after the trimming done by
                // isInputInvalid, if any.
                if (!hasErr && (pwd is null || pwd != pwdConf))
                {
                    entryPasswort.HasError = true;
                    entryPasswortBestaetigen.HasError = true;
                    ShowMessageInfoSheet(AppResourceTexts.frmPasswordDifferent, true, LoadBottomInfoSheetEventArgs.Status.Red);
                    hasErr = true;
                }

                // Shows the email error collected above.
                if (!string.IsNullOrEmpty(message))
                    ShowMessageInfoSheet(message, true, LoadBottomInfoSheetEventArgs.Status.Red);

                // Contact fields are checked only when every earlier check passed. Their out
                // message replaces message.
                if (!hasErr)
                    hasErr = CheckKontaktFields(out message);

                if (hasErr)
                {
                    if (!string.IsNullOrEmpty(message))
                        ShowMessageInfoSheet(message, true, LoadBottomInfoSheetEventArgs.Status.Red);

                    return;
                }

                try
                {
                    busyLoader.setLoading(true);
                    // The trimmed user name entry is sent in two argument positions. The
                    // bonus-program value is the single terms entry's onrAsInt only when the join
                    // switch is on and exactly one terms entry exists. Otherwise it is 0.
                    var cs = await httpConnection.registerUser(entryUserName.Text.Trim(), entryPasswort.Text.Trim(),
                                                                                          entryUserName.Text.Trim(),
                                                                                          523,
                                                                                          "", (entryVName.Text ?? "").Trim(), (entryNName.Text ?? "").Trim(),
                                                                                          "", "", "", "", "", "", "",
                                                                                          swJoinBonusProgram is not null && swJoinBonusProgram.IsToggled && teilnahmebedinungtext is not null && teilnahmebedinungtext.Count == 1 ? teilnahmebedinungtext[0].onrAsInt : 0,
                                                                                          userAgent);

                    // A null reply and status -3 both give the generic registration error. Status
                    // -1 means the user name is taken and -2 means the email is taken. Any other
                    // status counts as success.
                    if (cs == null)
                    {
                        busyLoader.setLoading(false);
                        ShowMessageInfoSheet(AppResourceTexts.errRegisterError, true, LoadBottomInfoSheetEventArgs.Status.Red);
                        return;
                    }
                    else if (cs[0].status == -1)
                    {
                        busyLoader.setLoading(false);
                        ShowMessageInfoSheet(AppResourceTexts.errUserExists, true, LoadBottomInfoSheetEventArgs.Status.Red);
                        return;
                    }
                    else if (cs[0].status == -2)
                    {
                        busyLoader.setLoading(false);
                        ShowMessageInfoSheet(AppResourceTexts.errEmailExists, true, LoadBottomInfoSheetEventArgs.Status.Red);
                        return;
                    }
                    else if (cs[0].status == -3)
                    {
                        busyLoader.setLoading(false);
                        ShowMessageInfoSheet(AppResourceTexts.errRegisterError, true, LoadBottomInfoSheetEventArgs.Status.Red);
                        return;
                    }

                    try
                    {
                        // The remember choice is saved per Gnr. If checked, the user name and
                        // password go into SecureStorage under keys that end in Gnr. If not, those
                        // keys are removed. Any exception here is swallowed, so registration still
                        // goes on to OnGemeindeSwitch.
                        SqlDatabase.setSetting(httpConnection.Gnr, userSetting.SettingType.RememberUserData, rememberDataCheckbox is not null && rememberDataCheckbox.IsToggled);
                        if (rememberDataCheckbox is not null && rememberDataCheckbox.IsToggled)
                        {
                            await SecureStorage.Default.SetAsync($"Gem2GoUsername{httpConnection.Gnr}", entryUserName.Text.Trim());
                            await SecureStorage.Default.SetAsync($"Gem2GoPWD{httpConnection.Gnr}", entryPasswort.Text.Trim());
                        }
                        else
                        {
                            SecureStorage.Default.Remove($"Gem2GoUsername{httpConnection.Gnr}");
                            SecureStorage.Default.Remove($"Gem2GoPWD{httpConnection.Gnr}");
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // Switches to the current Gnr with the server's response in a green sheet.
                    // AutoHide is false, so the sheet stays until the user closes it.
                    OnGemeindeSwitch(httpConnection.Gnr, true, new LoadBottomInfoSheetEventArgs()
                    {
                        Meldung = cs[0].response,
                                                                   FAMeldungIcon = FontAwesome.FACheckCircle,
                                                                   AutoHide = false,
                                                                   EStatus = LoadBottomInfoSheetEventArgs.Status.Green
                    });
                }
                catch (Exception)
                {
                    // A failed request only stops the loader. No message is shown.
                    busyLoader.setLoading(false);
                    return;
                }
            }
        }

        /// <summary>
        /// First registration step: checks the user name, password and confirmation, then sets up
        /// the submit button for the next step.
        /// </summary>
        private async void btnWeiter_OnTapped(object? sender, TappedEventArgs e)
        {
            // change content with empty registration
            string message = "";
            bool hasErr = false;

            // change mode
            hasErr |= entryUserName.isInputInvalid(@"\w+", out string _);
            hasErr |= entryPasswort.isInputInvalid(@"\w+", out string pwd);
            hasErr |= entryPasswortBestaetigen.isInputInvalid(@"\w+", out string pwdConf);

            // Same 4-character minimum and equality rules as the final submit, so the user learns
            // of password errors before the join step.
            if (!hasErr && (pwd is null || pwd.Length < 4))
            {
                entryPasswort.HasError = true;
                entryPasswortBestaetigen.HasError = true;
                ShowMessageInfoSheet(AppResourceTexts.frmPasswordToShort, true, LoadBottomInfoSheetEventArgs.Status.Red);
                hasErr = true;
            }

            if (!hasErr && (pwd is null || pwd != pwdConf))
            {
                entryPasswort.HasError = true;
                entryPasswortBestaetigen.HasError = true;
                ShowMessageInfoSheet(AppResourceTexts.frmPasswordDifferent, true, LoadBottomInfoSheetEventArgs.Status.Red);
                hasErr = true;
            }

            if (!string.IsNullOrEmpty(message))
                ShowMessageInfoSheet(message, true, LoadBottomInfoSheetEventArgs.Status.Red);

            if (!hasErr)
            {
                // With the bonus world, the submit button reads as a join-now label. Otherwise it
                // reads as a plain send label.
                if (btnAbsenden is not null)
                    btnAbsenden.ChangeButtonLabel(Tools.HasBonusWorld ? AppResourceTexts.lblBonusJetztMitmachen : AppResourceTexts.frmSend);

                // Only with the bonus world are the contact fields checked here and the page moved
                // on to the join panel. Without it, the form stays as it is apart from the button
                // label.
                if (Tools.HasBonusWorld)
                {
                    hasErr = CheckKontaktFields(out message);

                    if (hasErr && !string.IsNullOrEmpty(message))
                        ShowMessageInfoSheet(message, true, LoadBottomInfoSheetEventArgs.Status.Red);
                    else
                    {
                        setIsVisible(slLoginDescription, false);
                        setIsVisible(btnVorteile, false);
                        setIsVisible(lblLoginNow, false);
                        setIsVisible(slPreForm, false);
                        setIsVisible(slPreFormAnmelden, false);
                        setIsVisible(slPreFormRegister, false);
                        setIsVisible(entryPasswort, false);
                        setIsVisible(entryUserName, false);
                        setIsVisible(entryPasswortBestaetigen, false);
                        setIsVisible(entryVName, false);
                        setIsVisible(entryNName, false);
                        setIsVisible(btnWeiter, false);
                        setIsVisible(rememberDataCheckbox, false);

                        // cancel button visibility for bonus world
                        if (btnCancelBonusWorld is not null)
                            setIsVisible(btnCancelBonusWorld, false);

                        setIsVisible(slJoinBonusProgram, true);
                        setIsVisible(btnAbsenden, true);

                        await scrollView.ScrollToAsync(0, 0, false);
                    }
                }
            }
        }

        /// <summary>
        /// Login: the user name and password are trimmed, and null becomes an empty string. The
        /// login button and the register label are disabled during the request and turned back on
        /// in finally, which blocks a second submit while one is still running.
        /// </summary>
        private async void btn_OnTapped(object? sender, TappedEventArgs e)
        {
            string username = (entryUserName.Text ?? "").Trim();
            string password = (entryPasswort.Text ?? "").Trim();

            btn.IsEnabled = false;
            lblRegister.IsEnabled = false;
            try
            {
                await ProcessLoginRequest(connection, data, username, password, "", "");
            }
            catch (Exception ex)
            {
                // Any exception is logged, reported with a red sheet, and the loader is turned
                // off, because ProcessLoginRequest did not finish normally.
                Logger.Log(ex.ToString());
                ShowMessageInfoSheet(AppResourceTexts.frmLoggedInError, true, LoadBottomInfoSheetEventArgs.Status.Red);
                busyLoader.setLoading(false);
            }
            finally
            {
                btn.IsEnabled = true;
                lblRegister.IsEnabled = true;
            }

            // Always scrolls back to the top with animation, whatever the result.
            await scrollView.ScrollToAsync(0, 0, true);
        }

        /// <summary>
        /// Replaces the short description and its "more" label with the web view. The tap parameter
        /// must be a string or null for the cast to work.
        /// </summary>
        private void lblDescriptionMore_Tapped(object? sender, TappedEventArgs e)
        {
            lblDescription.IsVisible = false;
            lblDescriptionMore.IsVisible = false;
            wvrLogin.IsVisible = true;
            wvrLogin.HtmlBodyContent = (string)e.Parameter;
        }

        /// <summary>
        /// Fills the terms web view the first time the join panel becomes visible while the view is
        /// still empty. One terms entry gives its text. Anything else gives a single space, which
        /// is non-empty and so stops the view from being filled again on later visibility changes.
        /// </summary>
        private void slJoinBonusProgram_PropertyChanged(object? s, PropertyChangedEventArgs ev)
        {
            if (ev.PropertyName == VerticalStackLayout.IsVisibleProperty.PropertyName)
            {
                if (slJoinBonusProgram.IsVisible && wvrJoinBonusProgram is not null && string.IsNullOrEmpty(wvrJoinBonusProgram.HtmlBodyContent))
                {
                    if (teilnahmebedinungtext is not null && teilnahmebedinungtext.Count == 1)
                        wvrJoinBonusProgram.HtmlBodyContent = teilnahmebedinungtext[0].text;
                    else
                        wvrJoinBonusProgram.HtmlBodyContent = " ";
                }
            }
        }

        /// <summary>
        /// Shows a green success sheet with the given content through OnGemeindeSwitch for the
        /// current Gnr. This sheet hides itself automatically.
        /// </summary>
        private void ShowSuccessInfoSheet(StackLayout slContent)
        {
            OnGemeindeSwitch(httpConnection.Gnr, true, new LoadBottomInfoSheetEventArgs()
            {
                Meldung = AppResourceTexts.lblSuccess,
                Content = slContent,
                FAMeldungIcon = FontAwesome.FACheckCircle,
                AutoHide = true,
                EStatus = LoadBottomInfoSheetEventArgs.Status.Green
            });
        }

        /// <summary>
        /// Builds the logout sheet arguments and passes them, with the original sender, to
        /// OnSwitchContent.
        /// </summary>
        private void ShowLogoutInfoSheet(object sender)
        {
            var e = GetLogoutBottomInfoSheet();
            OnSwitchContent(sender, e);
        }

        /// <summary>
        /// Does the same as the logout sheet, using the arguments for cancelling the bonus program.
        /// </summary>
        private void ShowCancelBonusWeltInfoSheet(object sender)
        {
            var e = GetCancelBonusWeltBottomInfoSheet();
            OnSwitchContent(sender, e);
        }

        /// <summary>
        /// Passes content-switched events straight on to OnSwitchContent.
        /// </summary>
        private void OnContentSwitched(object s, EventArgs e)
        {
            OnSwitchContent(s, e);
        }

    }
}
