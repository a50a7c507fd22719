/*
 * Builds two pieces of the login detail screen: a red bottom info sheet asking whether to leave
 * the bonus program, and a collapsible form for changing the user name and password. The Yes
 * button on the sheet calls the server in the background, writes the new bonus status to the local
 * login record and to httpConnection, and then re-enters the current Gnr with a green
 * confirmation. The password form stays hidden until its expander is opened, which reloads the
 * user first. Saving validates the fields, sends the change, maps the server's status codes to
 * messages, and on success updates remembered credentials, the local login row and the session id.
 */
using CommunityToolkit.Maui.Views;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.ViewModels;
using System;
using System.Collections.Generic;

namespace QuaroRix.Views
{
    public partial class loginDetailView : MasterDetailView
    {

        /// <summary>
        /// Returns sheet arguments rather than showing the sheet, so the caller decides when to
        /// display it; it stays open until a button is tapped because AutoHide is false.
        /// </summary>
        private LoadBottomInfoSheetEventArgs GetCancelBonusWeltBottomInfoSheet()
        {
            LoadBottomInfoSheetEventArgs e = new LoadBottomInfoSheetEventArgs()
            {
                Meldung = string.Format(AppResourceTexts.lblBonusVerlassenHinweis, Tools.BonusWorldName),
                FAMeldungIcon = FontAwesome.FAExclamationCircle,
                AutoHide = false,
                EStatus = LoadBottomInfoSheetEventArgs.Status.Red
            };

            // Container that becomes the sheet's Content at the end; it holds only the two-button
            // grid.
            StackLayout slInfo = new StackLayout() { Spacing = 0, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };

            Grid gWeiter = new Grid()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // Two 0.5-star columns split the width evenly, so Yes and No get equal halves.
            gWeiter.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) });
            gWeiter.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) });

            gWeiter.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            // The gap between the buttons is half of FeedSpacing12, e.g. 12 becomes 6 if that
            // setting resolves to 12.
            gWeiter.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2;

            BottomInfoSheetButton btnJa = new BottomInfoSheetButton(AppResourceTexts.lblJa, FontAwesome.FAChevronRight, "ColorWhite", true);
            btnJa.Tapped += (s, e) =>
            {
                // Swaps the sheet out for empty arguments before the network call starts, so the
                // question can't be answered twice while the request runs.
                OnSwitchContent(this, new LoadBottomInfoSheetEventArgs());

                // The request runs on a worker task; only the final switch is sent back to the
                // main thread.
                Task.Factory.StartNew(async () =>
                {
                    busyLoader.setLoading(true);
                    try
                    {
                        // A non-negative result counts as success; any negative value takes the
                        // error branch below.
                        int iRes = await httpConnection.setJoinBonusProgram(int.MinValue, userAgent, true);
                        if (iRes >= 0)
                        {
                            // Success is mirrored locally only when a login row exists for the
                            // current Gnr; without one, nothing here switches the view or turns
                            // the loader off.
                            userLoging userLogin = SqlDatabase.userLoginGet(httpConnection.Gnr);
                            if (userLogin != null)
                            {
                                // Writes the fixed status value to the stored row and then copies
                                // it to httpConnection, so the database and the live connection
                                // hold the same status.
                                userLogin.BonusStatusTypId = 3901;
                                SqlDatabase.userLoginAdd(userLogin);
                                httpConnection.BonusStatusTypId = userLogin.BonusStatusTypId;

                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    // Reloads the same Gnr and passes a green, self-hiding
                                    // confirmation to show after the switch.
                                    OnGemeindeSwitch(httpConnection.Gnr, true, new LoadBottomInfoSheetEventArgs()
                                    {
                                        Meldung = string.Format(AppResourceTexts.lblBonusVerlassenConfirm, Tools.BonusWorldName),
                                        FAMeldungIcon = FontAwesome.FACheckCircle,
                                        AutoHide = true,
                                        EStatus = LoadBottomInfoSheetEventArgs.Status.Green
                                    });
                                });
                            }
                        }
                        else
                        {
                            ShowMessageInfoSheet(AppResourceTexts.dlgErrCouldNotLoadData, true, LoadBottomInfoSheetEventArgs.Status.Red, false);
                            busyLoader.setLoading(false);
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception from the request or the database ends up here with the
                        // same generic message as a negative result.
                        ShowMessageInfoSheet(AppResourceTexts.dlgErrCouldNotLoadData, true, LoadBottomInfoSheetEventArgs.Status.Red, false);
                        busyLoader.setLoading(false);
                    }
                });
            };
            gWeiter.Add(btnJa, 0, 0);

            BottomInfoSheetButton btnNein = new BottomInfoSheetButton(AppResourceTexts.lblNein, FontAwesome.FAChevronRight, "ColorWhite", true);
            btnNein.Tapped += (s, e) =>
            {
                // No leaves the bonus state untouched and only clears the sheet, the same first
                // step Yes takes.
                OnSwitchContent(this, new LoadBottomInfoSheetEventArgs());
            };
            gWeiter.Add(btnNein, 1, 0);
            slInfo.Children.Add(gWeiter);

            e.Content = slInfo;
            return e;
        }

        /// <summary>
        /// The form and its Save logic are built once; the expander drives visibility, and the
        /// closures below capture the entry fields and the checkbox.
        /// </summary>
        private StackLayout GetChangeUserPwdView()
        {
            StackLayout slChangeUserDataFrm = new StackLayout() { Spacing = 0 };

            Grid g = new Grid();
            g.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Star }
            };
            g.ColumnSpacing = 0;
            // gUserData is the same grid as g; the one star column makes each field span the full
            // width.
            Grid gUserData = g;

            TorreviaMaterialTextField entryUserName = new TorreviaMaterialTextField(true, true)
            {
                Placeholder = AppResourceTexts.frmUserName,
                ReturnType = ReturnType.Next
            };

            TorreviaMaterialTextField entryPasswort = new TorreviaMaterialTextField(true, true)
            {
                Placeholder = AppResourceTexts.frmPassword,
                InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Password,
                ReturnType = ReturnType.Next
            };

            TorreviaMaterialTextField entryPasswortBestaetigen = new TorreviaMaterialTextField(true, true)
            {
                Placeholder = AppResourceTexts.btnConfirmPassword,
                InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Password,
                ReturnType = ReturnType.Done,
            };

            gUserData.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            gUserData.Add(entryUserName, 0, 0);

            gUserData.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            gUserData.Add(entryPasswort, 0, 1);

            gUserData.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            gUserData.Add(entryPasswortBestaetigen, 0, 2);

            gUserData.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            // The switch starts from the rememberUserData field, so it reflects the current
            // setting each time the view is built.
            TorreviaPushSwitch rememberDataCheckbox = new TorreviaPushSwitch(AppResourceTexts.txtSaveLoginDates, null) { IsToggled = rememberUserData };
            rememberDataCheckbox.VerticalOptions = LayoutOptions.Center;
            rememberDataCheckbox.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12));
            gUserData.Add(rememberDataCheckbox, 0, 3);

            TorreviaButton btnSaveUsrData = new TorreviaButton(AppResourceTexts.lblSpeichern);
            btnSaveUsrData.Tapped += async (s, e) =>
            {
                string strMessage = "";
                bool isErr = false;

                // Each field is checked against the pattern \w+ by isInputInvalid; |= evaluates
                // every call even after an error, so all three fields get their check.
                isErr |= entryUserName.isInputInvalid(@"\w+", out string strUserNameErr);
                isErr |= entryPasswort.isInputInvalid(@"\w+", out string strPasswordErr);
                isErr |= entryPasswortBestaetigen.isInputInvalid(@"\w+", out string strPasswordBestErr);

                if (isErr == false)
                {
                    // The value that isInputInvalid returns for the password field must exist and
                    // be at least 4 characters; e.g. a length of 3 marks both password fields and
                    // stops the save.
                    if (strPasswordErr == null ||  strPasswordErr.Length < 4)
                    {
                        entryPasswort.HasError = true;
                        entryPasswortBestaetigen.HasError = true;
                        ShowMessageInfoSheet(AppResourceTexts.frmPasswordToShort, true, LoadBottomInfoSheetEventArgs.Status.Red);
                        isErr = true;
                    }
                }

                if (isErr == false)
                {
                    // Only reached when the length check passed; the value for the password must
                    // match the one returned for the confirmation field.
                    if (strPasswordErr == null || strPasswordErr != strPasswordBestErr)
                    {
                        entryPasswort.HasError = true;
                        entryPasswortBestaetigen.HasError = true;
                        ShowMessageInfoSheet(AppResourceTexts.frmPasswordDifferent, true, LoadBottomInfoSheetEventArgs.Status.Red);
                        isErr = true;
                    }
                }

                if (!String.IsNullOrEmpty(strMessage))
                {
                    ShowMessageInfoSheet(strMessage, true, LoadBottomInfoSheetEventArgs.Status.Red, false);
                }

                if (isErr == false)
                {
                    try
                    {
                        busyLoader.setLoading(true);
                        // Reads the locally stored login so the entered name can be compared with
                        // the saved one.
                        userLoging? user = SqlDatabase.userLoginGet(httpConnection.Gnr);
                        bool bChangeUserName = false;
                        if (user != null)
                        {
                            // bChangeUserName is true only when the trimmed entry differs from the
                            // stored UserName; with no local row it stays false.
                            bChangeUserName = (entryUserName.Text ?? "").Trim() != user.UserName;
                        }
                        // Name and password are sent trimmed, e.g. " anna " goes out as "anna".
                        List<jsonStatusResponse>? res = await httpConnection.updateUserPwd((entryUserName.Text ?? "").Trim(), (entryPasswort.Text ?? "").Trim(), bChangeUserName);
                        // A null result is treated as a failed change and shows the generic error.
                        if (res == null)
                        {
                            busyLoader.setLoading(false);
                            ShowMessageInfoSheet(AppResourceTexts.lblPasswordChangeError, true, LoadBottomInfoSheetEventArgs.Status.Red);
                            return;
                        }

                        // Only the first entry's status is read: -1 means the name is taken, -2
                        // counts as success with a hint, -3 is a generic error, and -4 shows the
                        // server's own response text.
                        if (res[0].status == -1)
                        {
                            busyLoader.setLoading(false);
                            ShowMessageInfoSheet(AppResourceTexts.errUserExists, true, LoadBottomInfoSheetEventArgs.Status.Red);
                            return;
                        }
                        // The -2 case clears both password fields but returns before credentials,
                        // the local row and the session are updated.
                        if (res[0].status == -2)
                        {
                            busyLoader.setLoading(false);
                            entryPasswort.Text = "";
                            entryPasswortBestaetigen.Text = "";
                            ShowMessageInfoSheet(AppResourceTexts.lblPasswordChangeSuccessWithHint, true, LoadBottomInfoSheetEventArgs.Status.Green);
                            return;
                        }
                        if (res[0].status == -3)
                        {
                            busyLoader.setLoading(false);
                            ShowMessageInfoSheet(AppResourceTexts.lblPasswordChangeError, true, LoadBottomInfoSheetEventArgs.Status.Red);
                            return;
                        }
                        if (res[0].status == -4)
                        {
                            busyLoader.setLoading(false);
                            ShowMessageInfoSheet(res[0].response, true, LoadBottomInfoSheetEventArgs.Status.Red);
                            return;
                        }

                        // Any other status continues as full success, and the first entry's
                        // response is used as the new session id below.
                        try
                        {
                            // The remember choice is stored per Gnr, and the credentials follow
                            // it: stored in SecureStorage when on, removed when off.
                            SqlDatabase.setSetting<bool>(httpConnection.Gnr, userSetting.SettingType.RememberUserData, rememberDataCheckbox != null && rememberDataCheckbox.IsToggled);
                            if (rememberDataCheckbox != null && rememberDataCheckbox.IsToggled)
                            {
                                await SecureStorage.SetAsync($"Gem2GoUsername{httpConnection.Gnr}", entryUserName.Text.Trim());
                                await SecureStorage.SetAsync($"Gem2GoPWD{httpConnection.Gnr}", entryPasswort.Text.Trim());
                            }
                            else
                            {
                                SecureStorage.Remove($"Gem2GoUsername{httpConnection.Gnr}");
                                SecureStorage.Remove($"Gem2GoPWD{httpConnection.Gnr}");
                            }
                        }
                        catch (Exception) { }

                        // The local row gets the new session id, the trimmed name and the current
                        // time, and httpConnection takes the same session id so later requests use
                        // it.
                        if (user != null)
                        {
                            user.SessionId = res[0].response;
                            user.UserName = (entryUserName.Text ?? "").Trim();
                            if (lblLoggedInUser != null)
                            {
                                lblLoggedInUser.Text = AppResourceTexts.frmLoggedIn + " " + ((entryUserName.Text ?? "").Trim());
                            }
                            user.LastLoggedIn = DateTime.Now;
                            SqlDatabase.userLoginAdd(user);
                            httpConnection.SessionId = user.SessionId;

                            entryPasswort.Text = "";
                            entryPasswortBestaetigen.Text = "";
                        }
                        busyLoader.setLoading(false);
                        ShowMessageInfoSheet(AppResourceTexts.lblPasswordChangeSuccess, true, LoadBottomInfoSheetEventArgs.Status.Green);

                        // Reloads the current Gnr so the rest of the screen picks up the changed
                        // login.
                        OnGemeindeSwitch(httpConnection.Gnr);
                    }
                    catch (Exception) { busyLoader.setLoading(false); }
                }
                else if (!String.IsNullOrEmpty(strMessage))
                {
                    ShowMessageInfoSheet(strMessage, true, LoadBottomInfoSheetEventArgs.Status.Red);
                }
            };

            gUserData.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            gUserData.Add(btnSaveUsrData, 0, 4);
            // The grid starts hidden, and its StackLayout below starts invisible too; both are
            // turned on only after a user has been loaded.
            setIsVisible(gUserData, false);

            StackLayout slChangeUserDataContent = new StackLayout() { Spacing = 0,IsVisible=false };
            slChangeUserDataContent.Children.Add(gUserData);

            VerticalStackLayout vsLogin = new VerticalStackLayout() { Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)) };
            // Rounded border around the form; the corner radius of 14 is scaled by reduzeFaktor,
            // e.g. 0.5 gives 7.
            SelveRo bcLogin = new SelveRo()
            {
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
                Thickness = 1,
                Radius = (CornerRadius)(14 * LayoutDimensions.Instance.reduzeFaktor),
                Content = slChangeUserDataContent
            };
            // The stroke is bound to the theme color, so it follows theme changes instead of being
            // fixed.
            bcLogin.SetBinding(SelveRo.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
            vsLogin.Children.Add(bcLogin);
            TorreviaExpander expander = new TorreviaExpander(FontAwesome.FAKey, AppResourceTexts.lblChangePassword, vsLogin);
            // Only changes to IsExpanded are handled; other property changes on the expander are
            // ignored.
            expander.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == Expander.IsExpandedProperty.PropertyName)
                {
                    if (expander.IsExpanded)
                    {
                        // Opening the expander reloads the user from the server before the local
                        // row is read, so the form shows the current user name.
                        Task.Factory.StartNew(async () =>
                        {
                            try
                            {
                                busyLoader.setLoading(true);
                                await Tools.LoadBenutzer(httpConnection);
                                var user = SqlDatabase.userLoginGet(httpConnection.Gnr);
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    // Error markers from an earlier attempt are cleared each time
                                    // the form opens.
                                    entryUserName.HasError = false;
                                    entryPasswort.HasError = false;
                                    entryPasswortBestaetigen.HasError = false;
                                    // Without a stored login the form stays hidden, even though
                                    // the expander is open.
                                    if (user != null)
                                    {
                                        setIsVisible(gUserData, true);
                                        entryUserName.Text = user.UserName;
                                        slChangeUserDataContent.IsVisible = true;
                                    }
                                    busyLoader.setLoading(false);
                                });
                            }
                            catch (Exception)
                            {
                                busyLoader.setLoading(false);
                            }
                        });
                    }
                    else
                    {
                        // Closing hides both the content and the grid, undoing what opening did.
                        slChangeUserDataContent.IsVisible = false;
                        setIsVisible(gUserData, false);
                    }
                }
            };
            slChangeUserDataFrm.Children.Add(expander);

            // A gray divider line sits under the expander to separate it from the next section.
            slChangeUserDataFrm.Children.Add(LayoutSettings.getLayoutLineColorGrays());
            slChangeUserDataFrm.Padding = new Thickness(0, 0, 0, 0);
            return slChangeUserDataFrm;
        }
    }
}
