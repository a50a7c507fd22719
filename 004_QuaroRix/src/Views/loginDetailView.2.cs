using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using DevExpress.Maui.Charts;
using FFImageLoading.Maui;
using QuaroRix;
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using static QuaroRix.Data.SqlDatabase;
using static QuaroRix.BelraZo.TorreviaButton;
using static QuaroRix.BelraZo.TorreviaIconButton;
using static QuaroRix.BelraZo.TorreviaMaterialTextField;
using static QuaroRix.BelraZo.TorreviaWebView;
using static QuaroRix.Data.Tools;

namespace QuaroRix.Views
{
    public partial class loginDetailView : MasterDetailView
    {
        /// <summary>
        /// Builds the entire profile screen: the header variants, the login text, and the start,
        /// login, register and password-recovery forms. It also builds the bonus programme section,
        /// the change-data views and logout. Server texts are fetched by blocking on `.Result`, so
        /// this runs synchronously until both requests return.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            httpConnection = connection;

            // alle Texte laden
            List<jsonTextListItem> logInText = null;
            // The login text is only requested for communities without a bonus world. With a bonus
            // world, `logInText` stays null and only `lblRegister` feeds the description below.
            if (!Tools.HasBonusWorld)
            {
                logInText = httpConnection.getDataList<jsonTextListItem>("logintext").Result;
            }
            List<jsonTextListItem> teilnahmebedinungText = null;
            // Participation terms are only fetched when the bonus world exists and the user is not
            // yet a valid member. They are needed only for the join switch, which a valid member
            // never sees.
            if (Tools.HasBonusWorld && httpConnection.BonusweltUserStatus != Gem2GoHttpConnection.eBonusweltUserStatus.VALID)
            {
                teilnahmebedinungText = connection.getDataList<jsonTextListItem>("getBonusWeltTeilnahmebedingungText").Result;
            }
            // `userLogin` is captured once here. The logout and leave-bonus handlers close over
            // it, so they show the user name as it was when the screen was built.
            userLoging userLogin = userLoginGet(httpConnection.Gnr);
            rememberUserData = getSetting<bool>(httpConnection.Gnr, userSetting.SettingType.RememberUserData, false);
            // The back button in the start elements is shown only when the view has no action bar
            // items.
            LoadStartElements(null, AppResourceTexts.lblBotProfil, null, !hasActionBarItems());

            // Seiteninhalt: Vorher Inhalt
            slPreForm = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8) }; ;
            // `sl` is the container that holds every form part (start buttons, entries, recovery
            // grid, bonus section, change-data views, logout). It is added to the page after the
            // description, so it always renders below it.
            StackLayout sl = new StackLayout();
            // `2 * TopBar / 2` is simply the top-bar height, for example 56 gives 56. The same
            // value is used for the width and height of all three logo images.
            ImageSourceValueConverter isvc = new ImageSourceValueConverter()
            {
                PreferedWidth = (int)(2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) / 2),
                PreferedHeight = (int)(2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) / 2),
                UseCentering = false,
                UsePredefined = false
            };
            // The SVG logo is recoloured: every `#000000` fill becomes white in dark mode and the
            // theme logo colour otherwise. The map is shared by all three logo images.
            Dictionary<string, string> logoColorMap = new Dictionary<string, string>()
            {
                { "#000000", ThemeColor.Instance.eThemeMode == ThemeColor.ThemeMode.Dark ? Colors.White.ToHex() : ThemeColor.Instance.GetLogoColor().ToHex() }
            };
            CachedImage imgLogo = new CachedImage()
            {
                HeightRequest = isvc.PreferedHeight,
                WidthRequest = isvc.PreferedWidth,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Source = new SvgImageSource("tbiLogoSvg.svg", 0, 0, true, logoColorMap)
            };
            // Three header variants are built (neutral, "log in now", "register now"). Each gets
            // its own image and label because one view can only have one parent.
            slPreForm.Children.Add(imgLogo);
            TextLabel lblTopBar = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
            lblTopBar.Text = currentFav.Name;
            lblTopBar.HorizontalTextAlignment = TextAlignment.Center;
            slPreForm.Children.Add(lblTopBar);
            addContainer(ContainerType.FormInput, slPreForm);

            // Seiteninhalt: Vorher Inhalt AnmeldenNoch
            slPreFormAnmelden = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8) };
            CachedImage imgLogoAmn = new CachedImage()
            {
                HeightRequest = isvc.PreferedHeight,
                WidthRequest = isvc.PreferedWidth,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Source = new SvgImageSource("tbiLogoSvg.svg", 0, 0, true, logoColorMap)
            };
            slPreFormAnmelden.Children.Add(imgLogoAmn);
            TextLabel lblTopBarAmn = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
            lblTopBarAmn.Text = string.Format(AppResourceTexts.txtLoginNowIn, Tools.currentFav.Name);
            lblTopBarAmn.HorizontalTextAlignment = TextAlignment.Center;
            slPreFormAnmelden.Children.Add(lblTopBarAmn);
            addContainer(ContainerType.FormInput, slPreFormAnmelden);

            // Seiteninhalt: Vorher Inhalt Register
            slPreFormRegister = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8) };
            CachedImage imgLogoReg = new CachedImage()
            {
                HeightRequest = isvc.PreferedHeight,
                WidthRequest = isvc.PreferedWidth,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Source = new SvgImageSource("tbiLogoSvg.svg", 0, 0, true, logoColorMap)
            };
            slPreFormRegister.Children.Add(imgLogoReg);
            TextLabel lblTopBarReg = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
            lblTopBarReg.Text = string.Format(AppResourceTexts.txtRegisterNowIn, Tools.currentFav.Name);
            lblTopBarReg.HorizontalTextAlignment = TextAlignment.Center;
            slPreFormRegister.Children.Add(lblTopBarReg);
            addContainer(ContainerType.FormInput, slPreFormRegister);

            slLoginDescription = new StackLayout();
            wvrLogin = new TorreviaWebView();
            wvrLogin.OnNavigateTo += delegate (WebViewNavigationEventArgs e)
            {
                Tools.onNavigate(e);
            };

            // --- Start
            string sanitizedText = AppResourceTexts.lblRegister;
            // Server text is appended only when exactly one entry with non-empty text came back.
            // Zero or several entries leave just the register caption.
            if (logInText != null && logInText.Count == 1 && !string.IsNullOrEmpty(logInText[0].text))
            {
                sanitizedText += logInText[0].text;
            }
            // `sanitizedText` keeps the original HTML for the web view and the "more" tap. `text`
            // becomes the plain-text preview.
            string text = sanitizedText;
            bool hasMore = false;

            // Entferne HTML-Tags
            text = Regex.Replace(text, "<[^>]+>", "");
            // HTML entschlüsseln (z. B. &nbsp;, &amp;)
            text = WebUtility.HtmlDecode(text);
            // Zeilenumbrüche, Tabs und mehrfache Spaces in eins umwandeln
            text = Regex.Replace(text, @"[\s]+", " ");

            // Kürze auf 100 Zeichen, aber erst beim letzten Leerzeichen/Interpunktion
            text = text.Substring(0, Math.Min(100, text.Length));
            // The text is cut to 100 characters. Only when it reached exactly 100 is it cut back
            // to the last space or `! . ? -`, keeping that character, and "..." is appended.
            // Example: 130 characters with the last space at index 94 gives 95 characters plus
            // "...". If none of those characters occur, `LastIndexOfAny` returns -1, so only "..."
            // remains. A text of exactly 100 characters also counts as having more.
            if (hasMore = (text.Length == 100))
                text = text.Substring(0, text.LastIndexOfAny(new char[] { ' ', '!', '.', '?', '-' }) + 1) + "...";
            // --- Ende

            if (hasMore) {

                TextLabel lblDescription = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                lblDescription.LineBreakMode = LineBreakMode.WordWrap;
                lblDescription.Text = text;
                lblDescription.HorizontalTextAlignment = TextAlignment.Start;
                TextLabel lblDescriptionMore = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                lblDescriptionMore.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorAction"));
                lblDescriptionMore.HorizontalTextAlignment = TextAlignment.Start;
                StackLayout sll1 = new StackLayout() { Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0) };
                wvrLogin.IsVisible = false;
                sll1.Children.Add(lblDescription);
                slLoginDescription.Children.Add(sll1);
                slLoginDescription.Children.Add(wvrLogin);
                addContainer(ContainerType.FullWidth, slLoginDescription, false, false);
                sll1.Children.Add(lblDescriptionMore);
                lblDescriptionMore.CustomFont = TextLabel.FontStyle.PoppinsBold;
                lblDescriptionMore.Text = AppResourceTexts.lblMehr;
                SemanticProperties.SetDescription(lblDescriptionMore, AppResourceTexts.lblMehr + AppResourceTexts.lblSchaltfläche);
                // The same recognizer is attached to both the preview and the "more" label, so
                // tapping either opens the full HTML page.
                TapGestureRecognizer tap_lblDescriptionMore = new TapGestureRecognizer() { CommandParameter = sanitizedText };
                tap_lblDescriptionMore.Tapped += async (s, e) =>
                {
                    // The full page is given the raw HTML of the first server entry, not the
                    // shortened preview.
                    await Tools.GotoHtmlPage("html_page_pwaregister", new Dictionary<string, object>{
                                { "description", AppResourceTexts.lblRegister },
                                { "htmltext", logInText[0].text }
            });
                };
                lblDescription.GestureRecognizers.Add(tap_lblDescriptionMore);
                lblDescriptionMore.GestureRecognizers.Add(tap_lblDescriptionMore);
            }
            else
            {
                // Short texts are shown completely as HTML in the web view. Links in it go through
                // `Tools.onNavigate`.
                wvrLogin.HtmlBodyContent = sanitizedText;
                slLoginDescription.Children.Add(wvrLogin);
                addContainer(ContainerType.FullWidth, slLoginDescription, false, false);
            }

            // Seiteninhalt: Formular
            addContainer(ContainerType.FormInput, sl);

            // Seiteninhalt: Formular: 1 ohne Anmeldung
            slStartForm = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) };
            // A one-column grid with two rows: login on top, register below.
            btnStartGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },

                },
                RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                RowDefinitions =
                {
                    new RowDefinition{ },
                    new RowDefinition{}
                }
            };
            btnStartAnmelden = new TorreviaIconButton(AppResourceTexts.lblAnmelden, FontAwesome.FASignIn);
            btnStartAnmelden.Tapped += async (s, e) =>
            {
                // `isRegisterUser` must be set before `ToggleFormToLogin`, which reads it to
                // choose between the login and register layout.
                isRegisterUser = false;
                await AnimateHorizontalToLeft(slStartForm);
                ToggleFormToLogin();
            };

            btnStartGrid.Add(btnStartAnmelden, 0, 0);
            btnStartRegister = new TorreviaIconButton(AppResourceTexts.lblNewUser, FontAwesome.FAUser);
            btnStartRegister.Tapped += async (s, e) =>
            {
                isRegisterUser = true;
                await AnimateHorizontalToLeft(slStartForm);
                ToggleFormToLogin();
            };
            btnStartGrid.Add(btnStartRegister, 0, 1);
            slStartForm.Children.Add(btnStartGrid);

            TextLabel lblVorteile = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
            // The benefits heading uses the header style at 90 % of its font size.
            lblVorteile.FontSize *= 0.9;
            lblVorteile.Text = AppResourceTexts.txtProfilBenefits;
            lblVorteile.HorizontalTextAlignment = TextAlignment.Center;
            slStartForm.Children.Add(lblVorteile);

            var dataTemplate = new TorreviaTemplates();
            dataTemplate.Clicked += delegate (Models.MenuModel item)
            {
                Console.WriteLine(item.Title);
            };
            TorreviaDXCollectionView torreviaBenefitsCollectionView = new Tools().GetBenefitsCollectionView(dataTemplate);
            slStartForm.Children.Add(torreviaBenefitsCollectionView);
            sl.Children.Add(slStartForm);

            btnVorteile = new TorreviaIconButton(AppResourceTexts.txtProfilBenefits, FontAwesome.FAUser);
            btnVorteile.Tapped += async (s, e) =>
            {
                // The popup builds the benefits list with an empty filter string.
                TorreviaBasePopup popup = new TorreviaBasePopup(AppResourceTexts.txtProfilBenefits, PopupCreateBenefitsList(String.Empty), AppResourceTexts.lblSchliessen, isCloseable: true);
                await Navigation.PushPopupAsync(popup);
            };
            entryUserName = new TorreviaMaterialTextField() { Placeholder = AppResourceTexts.lblUserNameOrEmail, ReturnType = ReturnType.Next };
            entryUserName.InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Email;
            entryPasswort = new TorreviaMaterialTextField() { Placeholder = AppResourceTexts.frmPassword, InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Password, ReturnType = ReturnType.Done };
            entryPasswortBestaetigen = new TorreviaMaterialTextField() { Placeholder = AppResourceTexts.btnConfirmPassword, InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Password, ReturnType = ReturnType.Done };
            entryVName = new TorreviaMaterialTextField() { Placeholder = AppResourceTexts.frmVorname, ReturnType = ReturnType.Next };
            entryNName = new TorreviaMaterialTextField() { Placeholder = AppResourceTexts.frmNachname, ReturnType = ReturnType.Next };
            lblLoginNow = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelProfilName);
            lblLoginNow.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0, 0);
            lblLoginNow.Text = AppResourceTexts.txtLogInNow;
            lblLoginNow.HorizontalTextAlignment = TextAlignment.Center;
            sl.Children.Add(entryUserName);
            sl.Children.Add(entryPasswort);
            // Stored credentials are filled in after both entries exist and before the remaining
            // fields are added.
            GetSecureLoginData();
            // The confirm-password and name fields start hidden. They are only shown in register
            // mode.
            setIsVisible(entryPasswortBestaetigen, false);
            sl.Children.Add(entryPasswortBestaetigen);
            setIsVisible(entryVName, false);
            sl.Children.Add(entryVName);
            setIsVisible(entryNName, false);
            sl.Children.Add(entryNName);

            rememberDataCheckbox = new TorreviaPushSwitch(AppResourceTexts.txtSaveLoginDates);
            // The switch starts from the stored "remember user data" setting, which defaults to
            // false.
            rememberDataCheckbox.IsToggled = rememberUserData;
            rememberDataCheckbox.VerticalOptions = LayoutOptions.Center;
            rememberDataCheckbox.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
            sl.Children.Add(rememberDataCheckbox);

            //Control-0815 eintragen
            gPwdForgottenUser = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
                },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
            };
            setIsVisible(gPwdForgottenUser, false);

            StackLayout stackLayout = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.End,
            };

            var lblControlnumberInput = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFormInputLabel);
            lblControlnumberInput.Text = AppResourceTexts.frmControlNumberInput;
            stackLayout.Children.Add(lblControlnumberInput);

            gPwdForgottenUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // Each row is appended first and the control is placed in the new last row (`Count -
            // 1`). This keeps label, number and input in order without fixed row indexes. Column
            // span 2 makes each row use the full width of the two half-width columns.
            gPwdForgottenUser.Add(stackLayout, 0, gPwdForgottenUser.RowDefinitions.Count - 1);
            Grid.SetColumnSpan(stackLayout, 2);

            lblControlNumber2 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFormInputLabel);
            lblControlNumber2.CustomFont = TextLabel.FontStyle.PoppinsBold;
            // The check number the user must type back. `Random.Next(10000, 99999)` excludes the
            // upper bound, so it is always five digits from 10000 to 99998.
            lblControlNumber2.Text = new Random().Next(10000, 99999).ToString() ?? "";
            gPwdForgottenUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gPwdForgottenUser.Add(lblControlNumber2, 0, gPwdForgottenUser.RowDefinitions.Count - 1);
            Grid.SetColumnSpan(lblControlNumber2, 2);

            entryControlPwdForgotten = new TorreviaMaterialTextField() { Placeholder = AppResourceTexts.lblKontrollnummer };
            gPwdForgottenUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gPwdForgottenUser.Add(entryControlPwdForgotten, 0, gPwdForgottenUser.RowDefinitions.Count - 1);
            Grid.SetColumnSpan(entryControlPwdForgotten, 2);

            //Buttons für PWD Forgotten User
            btnWeiter = new TorreviaButton(AppResourceTexts.lblWeiter);
            btnAbsenden = new TorreviaButton(AppResourceTexts.frmSend);
            btnBack = new TorreviaButton(AppResourceTexts.lblZurueck);
            // Leaves the recovery flow. It hides the check-number grid and submit row, then
            // rebuilds either the register or the login layout depending on `isRegisterUser`.
            btnBack.Tapped += delegate
            {
                gPwdForgottenUser.IsVisible = false;
                gridBtnSubmit.IsVisible = false;
                // The start buttons reappear only if the neutral header is visible, so the two
                // always show together.
                btnStartGrid.IsVisible = slPreForm.IsVisible;
                if (isRegisterUser)
                {
                    sl.IsVisible = true;
                    slStartForm.IsVisible = false;
                    btn.IsVisible = false;
                    btnLogout.IsVisible = false;
                    btnGrid.IsVisible = false;
                    btnStartGrid.IsVisible = false;
                    btnStartRegister.IsVisible = true;
                    entryUserName.IsVisible = false;
                    setIsVisible(entryPasswortBestaetigen);
                    setIsVisible(entryVName);
                    setIsVisible(entryNName);
                    rememberDataCheckbox.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
                    lblLoggedInUser.IsVisible = false;
                    lblRegister.IsVisible = false;
                    if (Tools.HasBonusWorld)
                    {
                        // The join section is offered only to users who are not yet valid members.
                        // The join button shows in register mode only, and cancel is always hidden
                        // here.
                        if (httpConnection.BonusweltUserStatus != Gem2GoHttpConnection.eBonusweltUserStatus.VALID)
                        {
                            this.slJoinBonusProgram.IsVisible = true;
                            this.btnJoinBonusWorld.IsVisible = true;
                        }
                        this.btnCancelJoinBonusWorld.IsVisible = false;
                    }
                    tapButtonLoginRegister(isRegisterUser);
                    lblLoginNow.Text = AppResourceTexts.txtRegisterNow;
                    btnLoginRegister.Text = AppResourceTexts.btnConfirmRegister;
                    // `loginEmail(null, null)` is called to reset the email-login state after
                    // switching layout.
                    loginEmail(null, null);
                }
                else
                {
                    btnStartGrid.IsVisible = slPreForm.IsVisible;
                    sl.IsVisible = false;
                    slStartForm.IsVisible = true;
                    btn.IsVisible = false;
                    btnLogout.IsVisible = false;
                    btnGrid.IsVisible = false;
                    btnStartAnmelden.IsVisible = true;
                    entryUserName.IsVisible = false;
                    setIsVisible(entryPasswortBestaetigen, false);
                    setIsVisible(entryVName, false);
                    setIsVisible(entryNName, false);
                    rememberDataCheckbox.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
                    lblLoggedInUser.IsVisible = false;
                    lblRegister.IsVisible = false;
                    if (Tools.HasBonusWorld)
                    {
                        if (httpConnection.BonusweltUserStatus != Gem2GoHttpConnection.eBonusweltUserStatus.VALID)
                        {
                            this.slJoinBonusProgram.IsVisible = true;
                            this.btnJoinBonusWorld.IsVisible = false;
                        }
                        this.btnCancelJoinBonusWorld.IsVisible = false;
                    }
                    lblLoginNow.Text = AppResourceTexts.txtLogInNow;
                    btnLoginRegister.Text = AppResourceTexts.btnLogin;
                    loginEmail(null, null);
                }
            };
            setIsVisible(btnWeiter, false);
            btnAbsenden.Tapped += async delegate
            {
                // The typed value must equal the displayed number exactly as a string. Leading or
                // trailing spaces fail the match.
                if (entryControlPwdForgotten.TextValue == lblControlNumber2.Text)
                {
                    // On a match, number, input and send button hide and "next" shows. These are
                    // toggles, so they assume the send state was the visible one.
                    lblControlNumber2.IsVisible = !lblControlNumber2.IsVisible;
                    entryControlPwdForgotten.IsVisible = !entryControlPwdForgotten.IsVisible;
                    btnAbsenden.IsVisible = !btnAbsenden.IsVisible;
                    btnWeiter.IsVisible = !btnWeiter.IsVisible;

                    // The forgotten-password request is sent with the entered user name or email.
                    // The popup opens only when the call returns a `const_rueckgabe` with `bOK`
                    // set.
                    if (loginEmail(null, IdNameValue<string>.Get<string>("UserEmailForgotten", entryUserName.TextValue)) is const_rueckgabe ret)
                    {
                        if (ret.bOK)
                        {
                            // Benutzer ist vorhanden, ihm kann eine Email geschickt werden
                            attachClickedEventToBtnEntries(false);
                            // The user name is cleared before it is passed to
                            // `createNewPasswordView` below. That view therefore receives an empty
                            // string, with `ret.returnId` as its first argument.
                            entryUserName.TextValue = "";
                            btnShowForgotPwd.IsVisible = false;
                            btnLoginRegister.Text = AppResourceTexts.frmLogin;
                            // The recovery grid is taken out of the bottom sheet before it is
                            // hidden.
                            slInfoBottomInfoSheet.Remove(gPwdForgottenUser);
                            gPwdForgottenUser.IsVisible = false;
                            btnStartGrid.IsVisible = slPreForm.IsVisible;

                            // The popup cannot be dismissed by the user. Its callback resets the
                            // screen to the start form with the login layout and the password
                            // entry hidden.
                            await Navigation.ShowPopupAsync(new TorreviaBasePopup(AppResourceTexts.lblPwdForgotten, createNewPasswordView(ret.returnId, entryUserName.TextValue), callback: new Action(async () =>
                            {
                                sl.IsVisible = false;
                                slStartForm.IsVisible = true;
                                btn.IsVisible = false;
                                btnLogout.IsVisible = false;
                                btnGrid.IsVisible = false;
                                btnStartAnmelden.IsVisible = true;
                                entryUserName.IsVisible = false;
                                setIsVisible(entryPasswortBestaetigen, false);
                                setIsVisible(entryVName, false);
                                setIsVisible(entryNName, false);
                                setIsVisible(gridBtnSubmit, false);
                                rememberDataCheckbox.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)); ;
                                lblLoggedInUser.IsVisible = false;
                                lblRegister.IsVisible = false;
                                tapButtonLoginRegister(false);
                                lblLoginNow.Text = AppResourceTexts.txtLogInNow;
                                btnLoginRegister.Text = AppResourceTexts.btnLogin;
                                loginEmail(null, null);
                                entryPasswort.IsVisible = false;
                                try
                                { await ToggleFormAusblenden(); }
                                catch (Exception ex) { Console.WriteLine(ex.Message); }
                            }), isCloseable: false));
                        }
                    }

                }
                else
                {
                    // On a wrong entry, the field is cleared and a fresh number is shown, so one
                    // number cannot be guessed repeatedly.
                    var toast = Toast.Make(AppResourceTexts.txtControlNumberMismatch, ToastDuration.Short, textSize: LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedToast));
                    await toast.Show();
                    entryControlPwdForgotten.TextValue = "";
                    lblControlNumber2.Text = new Random().Next(10000, 99999).ToString() ?? "";
                }
            };
            btnWeiter.Tapped += async delegate
            {
                // Filled by `login` via out parameters. `ctUser == -1` is treated as an unknown
                // user below.
                int ctUser = 0;
                int ctKontrolle = 0;
                // Any pending validation error blocks the request and keeps "next" visible.
                if (errorMessage.ErrorMessage != "")
                {
                    setIsVisible(btnWeiter);
                    return;
                }
                // Logs in with the user name only and no password. `.Result` blocks the UI thread
                // until the server answers.
                const_rueckgabe ret = login(httpConnection, entryUserName.TextValue, null, false, out ctUser, out ctKontrolle).Result;

                if (ret.bOK)
                {
                    gPwdForgottenUser.IsVisible = false;
                    btnStartGrid.IsVisible = slPreForm.IsVisible;

                    // Here the displayed check number is passed as the first argument to
                    // `createNewPasswordView`, unlike the send path, which passes `ret.returnId`.
                    await Navigation.ShowPopupAsync(new TorreviaBasePopup("Passwort vergessen", createNewPasswordView(lblControlNumber2.Text, entryUserName.TextValue), callback: new Action(() =>
                    {
                        sl.IsVisible = false;
                        slStartForm.IsVisible = true;
                        btn.IsVisible = false;
                        btnLogout.IsVisible = false;
                        btnGrid.IsVisible = false;
                        btnStartAnmelden.IsVisible = true;
                        btnStartRegister.IsVisible = true;
                        entryUserName.IsVisible = false;
                        setIsVisible(entryPasswortBestaetigen, false);
                        setIsVisible(entryVName, false);
                        setIsVisible(entryNName, false);
                        setIsVisible(gridBtnSubmit, false);
                        rememberDataCheckbox.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
                        lblLoggedInUser.IsVisible = false;
                        lblRegister.IsVisible = false;
                        tapButtonLoginRegister(false);
                        lblLoginNow.Text = AppResourceTexts.txtLogInNow;
                        btnLoginRegister.Text = AppResourceTexts.btnLogin;
                        loginEmail(null, null);
                        entryPasswort.IsVisible = false;
                        try
                        { ToggleFormAusblenden(); }
                        catch (Exception ex) { Console.WriteLine(ex.Message); }
                    }), isCloseable: true));

                }
                else
                {
                    if (ctUser == -1)
                    {
                        // For an unknown user, closing the warning returns to the start page.
                        // Other failures only show an information popup.
                        await Navigation.ShowPopupAsync(new TorreviaBasePopup(AppResourceTexts.lblWarning, LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelPopUp, AppResourceTexts.txtLoginUnknown), callback: new Action(() => Tools.gotoStartPage())));
                    }
                    else
                    {

                        await Navigation.ShowPopupAsync(new TorreviaBasePopup(AppResourceTexts.lblInformation, LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelPopUp, AppResourceTexts.txtLogInNotPossible)));
                    }
                }
            };

            // The submit row for the recovery flow. It holds only the send button and starts
            // hidden.
            gridBtnSubmit = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
            };
            setIsVisible(gridBtnSubmit, false);
            gridBtnSubmit.Add(btnAbsenden, 0, 0);

            //Bonustab
            if (Tools.HasBonusWorld)
            {
                // The bonus section is built only when the community has a bonus world. Otherwise
                // `slJoinBonusProgram`, `btnJoinBonusWorld`, `btnCancelJoinBonusWorld` and
                // `btnCancelBonusWorld` stay unset.
                slJoinBonusProgram = new StackLayout()
                {
                    Padding = new Thickness(0, 0, 0, (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)),
                    Spacing = 6
                };

                TextLabel lblJoinBonusProgram = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderSubTitleBonus);
                lblJoinBonusProgram.LineBreakMode = LineBreakMode.WordWrap;
                lblJoinBonusProgram.HorizontalTextAlignment = TextAlignment.Center;
                lblJoinBonusProgram.Text = Tools.BonusWorldName;
                slJoinBonusProgram.Children.Add(lblJoinBonusProgram);

                TextLabel lblBonusInfo = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                lblBonusInfo.LineBreakMode = LineBreakMode.WordWrap;
                lblBonusInfo.HorizontalTextAlignment = TextAlignment.Start;
                lblBonusInfo.Text = string.Format(AppResourceTexts.lblBonusZustimmungBonusInfo, Tools.BonusWorldName);
                slJoinBonusProgram.Children.Add(lblBonusInfo);

                Grid gJoinBonusProgram = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star },
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Star },
                    },
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                };

                swJoinBonusProgram = new Switch();
                swJoinBonusProgram.HorizontalOptions = LayoutOptions.End;
                swJoinBonusProgram.SetBinding(Switch.OnColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary300"));
                swJoinBonusProgram.SetBinding(Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                swJoinBonusProgram.VerticalOptions = LayoutOptions.StartAndExpand;
                swJoinBonusProgram.HorizontalOptions = LayoutOptions.StartAndExpand;
                gJoinBonusProgram.Add(swJoinBonusProgram, 0, 0);

                TorreviaWebView wvrJoinBonusProgram = new TorreviaWebView { AllowLinkKlick = true };
                wvrJoinBonusProgram.OnNavigateTo += delegate (WebViewNavigationEventArgs e)
                {
                    Tools.onNavigate(e);
                };
                wvrJoinBonusProgram.HorizontalOptions = LayoutOptions.FillAndExpand;
                wvrJoinBonusProgram.VerticalOptions = LayoutOptions.FillAndExpand;
                // The terms HTML is loaded into the web view each time the section becomes
                // visible, not when it is built. It loads only if terms were fetched above.
                slJoinBonusProgram.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName && slJoinBonusProgram.IsVisible
                        && teilnahmebedinungText != null && teilnahmebedinungText.Count > 0)
                    {
                        wvrJoinBonusProgram.HtmlBodyContent = teilnahmebedinungText[0].text;
                    }
                };
                gJoinBonusProgram.Add(wvrJoinBonusProgram, 1, 0);
                slJoinBonusProgram.Children.Add(gJoinBonusProgram);

                btnJoinBonusWorld = new TorreviaButton(AppResourceTexts.lblBonusJetztMitmachen);
                btnJoinBonusWorld.Tapped += async delegate
                {
                    await joinBonusWorld();
                };

                btnCancelJoinBonusWorld = new TorreviaButton(AppResourceTexts.btnCancel);
                // Cancelling the join returns to the start form, hides the section and disables
                // the shop, perks, voucher and pass menu items.
                btnCancelJoinBonusWorld.Tapped += delegate
                {
                    AnimateToRight(slStartForm);
                    ToggleForm(false);
                    slJoinBonusProgram.IsVisible = false;
                    EnableDisableMenuItems(httpConnection.Gnr, false, fidShop, fidAboPerks, fidVouchers, fidChilliPass);
                };

                slJoinBonusProgram.Children.Add(btnJoinBonusWorld);
                slJoinBonusProgram.Children.Add(btnCancelJoinBonusWorld);
                setIsVisible(slJoinBonusProgram, false);
                sl.Children.Add(slJoinBonusProgram);
            }

            // The recovery grid and submit row are added after the bonus section, so they render
            // below it.
            sl.Children.Add(gPwdForgottenUser);
            sl.Children.Add(gridBtnSubmit);

            btnLogout = new TorreviaButton(AppResourceTexts.frmLogout);
            setIsVisible(btnLogout, false);


            btn = new TorreviaIconButton(AppResourceTexts.lblAnmelden, FontAwesome.FASignIn);
            btn.Tapped += async (s, e) =>
            {
                try
                {
                    // `connection` is the argument passed into this method. `httpConnection` holds
                    // the same object.
                    bool isValid = await login(connection, entryUserName.TextValue, entryPasswort.TextValue, rememberDataCheckbox.IsToggled);
                    if (isValid)
                    {
                        // After a successful login the order matters. The start form fades out and
                        // is emptied and removed, the popup is popped, and the content fades out.
                        // Only then is the same page reloaded, so the old form is no longer
                        // visible during the switch.
                        this.btnVorteile.IsVisible = false;
                        await this.slStartForm.FadeTo(0, 255);
                        slStartForm.Children.Clear();
                        btnStartGrid.IsVisible = false;
                        sl.Children.Remove(slStartForm);
                        await Navigation.PopPopupAsync();
                        await ContentView.FadeTo(0, 255);
                        OnSwitchContent(sender: this, new LoadFormContainerEventArgs() { ReloadSamePage = true });
                        Tools.reloadProfilImage = true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            };


            // The login grid has four rows: login button, forgot-password link, social logins and
            // register link.
            btnGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star }
                },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),

                RowDefinitions =
                {
                    new RowDefinition { },
                    new RowDefinition { },
                    new RowDefinition { },
                    new RowDefinition { },
                }
            };
            btnGrid.Add(btn, 0, 0);
            sl.Children.Add(btnGrid);

            lblPwdForgotton = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelProfilName);
            lblPwdForgotton.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0, 0);
            lblPwdForgotton.Text = AppResourceTexts.lblPwdForgotten;
            lblPwdForgotton.HorizontalTextAlignment = TextAlignment.Center;
            lblPwdForgotton.TextDecorations = TextDecorations.Underline;
            TapGestureRecognizer tap_lblPwdForgotton = new TapGestureRecognizer();
            // Turns the login form into the forgot-password form. The start buttons and
            // password-change view hide, and the check-number grid and submit row show.
            tap_lblPwdForgotton.Tapped += async delegate
            {
                isPasswordForgotten = true;
                lblLoginNow.Text = AppResourceTexts.lblPwdForgotten;
                btnLoginRegister.Text = AppResourceTexts.lblWeiter;
                lblPwdForgotton.IsVisible = false;
                lblRegister.IsVisible = false;
                entryUserName.TextValue = "";
                entryControlPwdForgotten.Text = "";
                btnStartGrid.IsVisible = false;
                setIsVisible(gPwdForgottenUser);
                setIsVisible(slChangeUserPwd, false);
                gridBtnSubmit.IsVisible = true;
                // If a current user email is found, `getCurrentUserEmail` returns null and puts
                // the address in `userEmail`. In that case the address is used directly and the
                // user name entry is hidden. Otherwise the entry is shown empty.
                bool hasEmail = getCurrentUserEmail(httpConnection.Gnr, out string userEmail) == null && !string.IsNullOrWhiteSpace(userEmail);
                entryUserName.TextValue = hasEmail ? userEmail : "";
                entryUserName.IsVisible = !hasEmail;
                btnWeiter.IsVisible = false;
            };
            lblPwdForgotton.GestureRecognizers.Add(tap_lblPwdForgotton);
            btnGrid.Add(lblPwdForgotton, 0, 1);
            //Sozial-Anmelden-Reihe
            btnGridSozialMedia = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                RowDefinitions =
                {
                    new RowDefinition { },
                    new RowDefinition { },
                    new RowDefinition { },
                    new RowDefinition { },
                },
                RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0, 0)
            };
            var LblSozialMedia = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelProfilName);
            LblSozialMedia.Text = AppResourceTexts.lblLoginWeiterMit;
            LblSozialMedia.HorizontalTextAlignment = TextAlignment.Center;
            btnGridSozialMedia.Add(LblSozialMedia, 0, 0);

            //Facebook
            var btnFacebook = new TorreviaIconButton(AppResourceTexts.lblLoginFacebook, FontAwesome.FAFacebook);
            // The brand icons only render with the FontAwesome Brands font.
            btnFacebook.img.CustomFont = TextLabel.FontStyle.FontAwesomeBrands;
            btnFacebook.Tapped += async delegate
            {
                Console.WriteLine("Login with Facebook");
                await loginWithFacebook();
            };

            btnGridSozialMedia.Add(btnFacebook, 0, 1);
            //Google
            var btnGoogle = new TorreviaIconButton(AppResourceTexts.lblLoginGoogle, FontAwesome.FAGoogle);
            btnGoogle.img.CustomFont = TextLabel.FontStyle.FontAwesomeBrands;
            btnGoogle.Tapped += async delegate
            {
                Console.WriteLine("Login with Google");
                await loginWithGoogle();
            };

            btnGridSozialMedia.Add(btnGoogle, 0, 2);
            //Microsoft
            var btnMicrosoft = new TorreviaIconButton(AppResourceTexts.lblLoginMicrosoft, FontAwesome.FAMicrosoft);
            btnMicrosoft.img.CustomFont = TextLabel.FontStyle.FontAwesomeBrands;
            btnMicrosoft.Tapped += async delegate
            {
                Console.WriteLine("Login with Microsoft");
                await loginWithMicrosoft();
            };
            btnGridSozialMedia.Add(btnMicrosoft, 0, 3);

            btnGrid.Add(btnGridSozialMedia, 0, 2);

            lblRegister = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelProfilName);
            lblRegister.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0, 0);
            FormattedString lblFormattedRegisterText = new FormattedString();
            Span lblNoRegisterText = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.LabelProfilName);
            lblNoRegisterText.Text = AppResourceTexts.txtNotRegistered + "\n";
            lblFormattedRegisterText.Spans.Add(lblNoRegisterText);
            Span lblLinkRegisterText = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.LabelProfilName);
            lblLinkRegisterText.Text = AppResourceTexts.textRegisterNow;
            lblLinkRegisterText.TextDecorations = TextDecorations.Underline;
            lblFormattedRegisterText.Spans.Add(lblLinkRegisterText);
            TapGestureRecognizer tap_lblLinkRegisterText = new TapGestureRecognizer();
            tap_lblLinkRegisterText.Tapped += async (s, e) =>
            {
                isRegisterUser = true;
                // The content is made transparent before the animation, so the switch to the
                // register form does not flash the old content.
                ContentView.Opacity = 0;
                await AnimateHorizontalToLeft(slStartForm);
                ToggleFormToLogin();
            };
            lblLinkRegisterText.GestureRecognizers.Add(tap_lblLinkRegisterText);
            lblRegister.FormattedText = lblFormattedRegisterText;
            lblRegister.HorizontalTextAlignment = TextAlignment.Center;
            lblRegister.LineBreakMode = LineBreakMode.WordWrap;

            btnGrid.Add(lblRegister, 0, 3);

            // Logout ends the session first, then disables the shop, pass, voucher, ride-mail and
            // perks menu items, then resets the form. Menu items are rebuilt before navigating.
            btnLogout.Tapped += async (s, e) =>
            {
                await logOff(httpConnection.Gnr, httpConnection, false);
                EnableDisableMenuItems(httpConnection.Gnr, false, fidShop, fidChilliPass, fidVouchers, fidRideMail, fidAboPerks);

                toggleForm(false);
                // In register mode, the start form slides back from the right and the stored user
                // name is shown. The lines after this hide that label again.
                if (isRegisterUser == true)
                {
                    await AnimateHorizontalToRight(slStartForm);
                    ToggleForm(false);
                    btnStartAnmelden.IsVisible = false;
                    if (userLogin != null)
                    {
                        lblLoggedInUser.IsVisible = true;
                        lblLoggedInUser.Text = AppResourceTexts.frmLoggedIn + " " + userLogin.UserName;
                    }
                }
                ToggleForm(false);
                btnLogout.IsVisible = false;
                lblLoggedInUser.IsVisible = false;
                slChangeUserData.IsVisible = false;
                slChangeUserEmail.IsVisible = false;
                // `btnCancelBonusWorld` exists only with a bonus world, hence the null check.
                if (btnCancelBonusWorld != null)
                    btnCancelBonusWorld.IsVisible = false;
                lblRegister.IsVisible = true;
                setIsVisible(lblLoginNow, false);
                Tools.reloadProfilImage = true;
                Global.InitMenuItems(httpConnection.Gnr);
                await Shell.Current.CurrentPage.SafeGoToAsync(Global.Views.Where(x => x.Value == "Profile_Page").FirstOrDefault().Key); //BottomMenu neu laden / Sessiontoken ist ja expired
                await Tools.sendRequestGAText("Ausloggen");
            };

            lblLoggedInUser = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            setIsVisible(lblLoggedInUser, false);

            /// Change user details
            slChangeUserPwd = GetChangeUserPwdView();
            // The password and user-data change views are added to `sl`. The email change view is
            // created but not added here.
            sl.Children.Add(slChangeUserPwd);

            slChangeUserEmail = GetChangeUserEmailView();

            slChangeUserData = GetChangeUserDataView();
            sl.Children.Add(slChangeUserData);

            if (Tools.HasBonusWorld)
            {
                // The leave button shows the bonus world name. The popup asks for confirmation
                // first.
                btnCancelBonusWorld = new TorreviaButton(string.Format(AppResourceTexts.lblBonusVerlassen, Tools.BonusWorldName));
                btnCancelBonusWorld.Margin = new Thickness(0, 0, 0, 6);
                btnCancelBonusWorld.Tapped += async delegate
                {
                    await Navigation.ShowPopupAsync(new TorreviaBasePopup(AppResourceTexts.btnCancel, LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelPopUp, string.Format(AppResourceTexts.lblBonusProgramAustretenFrage, Tools.BonusWorldName)), AppResourceTexts.lblAustreten, callback: new Action(async () =>
                    {
                        // If leaving fails, an error popup shows and nothing else changes. On
                        // success, the app waits two seconds, drops the cached bonus card, then
                        // logs off and resets the form the same way as logout.
                        if (!await connection.LeaveBonusProgram())
                        {
                            await Navigation.ShowPopupAsync(new TorreviaBasePopup(AppResourceTexts.lblError, LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelPopUp, AppResourceTexts.lblCantLeaveBonusProgram), resultCancel: false, resultOk: true), null);
                            return;
                        }
                        else
                        {
                            await Task.Delay(2000);
                            userBonusCard = null;
                            Tools.reloadProfilImage = true;

                            await logOff(httpConnection.Gnr, httpConnection, false);
                            EnableDisableMenuItems(httpConnection.Gnr, false, fidShop, fidChilliPass, fidVouchers, fidRideMail, fidAboPerks);

                            toggleForm(false);
                            if (isRegisterUser == true)
                            {
                                await AnimateHorizontalToRight(slStartForm);
                                ToggleForm(false);
                                btnStartAnmelden.IsVisible = false;
                                if (userLogin != null)
                                {
                                    lblLoggedInUser.IsVisible = true;
                                    lblLoggedInUser.Text = AppResourceTexts.frmLoggedIn + " " + userLogin.UserName;
                                }
                            }
                            btnLogout.IsVisible = false;
                            lblRegister.IsVisible = true;
                            setIsVisible(lblLoginNow, false);
                            Tools.reloadProfilImage = true;
                            Global.InitMenuItems(httpConnection.Gnr);
                            Toast toast = Toast.Make(AppResourceTexts.lblBonusProgramAustretenSuccess, duration: ToastDuration.Long, textSize: LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedToast));
                            await toast.Show();
                            await Shell.Current.CurrentPage.SafeGoToAsync(Global.Views.Where(x => x.Value == "Profile_Page").FirstOrDefault().Key); //BottomMenu neu laden / Sessiontoken ist ja expired
                        }
                    }), resultCancel: true, resultOk: true), null);
                };
                setIsVisible(btnCancelBonusWorld, false);
                sl.Children.Add(btnCancelBonusWorld);
            }

            sl.Children.Add(btnLogout);

            // The label text is set now. Its visibility is left to `ToggleForm`.
            if (userLogin != null)
            {
                lblLoggedInUser.Text = AppResourceTexts.frmLoggedIn + " " + userLogin.UserName;
            }

            // The logged-in layout needs a stored login with a non-empty session id. A stored user
            // without a session gets the logged-out layout.
            ToggleForm(userLogin != null && !string.IsNullOrEmpty(userLogin.SessionId));


            // LayoutChangedUpdate one second
            Task.Factory.StartNew(async () =>
            {
                await Task.Delay(1000);
            });

            // A blocked bonus member with an active session gets the blocked-user bottom sheet,
            // which closes other sheets.
            if (Tools.HasBonusWorld && userLogin != null && !string.IsNullOrEmpty(userLogin.SessionId) && connection.BonusweltUserStatus == Gem2GoHttpConnection.eBonusweltUserStatus.BLOCKED)
            {
                var evBottomInfoSheet = getUserBlockedBottomInfoSheet(closeOtherSheets: true);
                OnSwitchContent(sender: this, evBottomInfoSheet);
            }

            /// Für mögliche Soziale Medienanmeldung ist ein TokenWert nötig
            /// Diser wird fals vorhanden aus der Settings Datenbank geholt, falls dieser existiert wird eine Anmeldung automatisch durchgeführt
            socialMediaToken = getSetting<string>(httpConnection.Gnr, userSetting.SettingType.LoginSessionToken);
            // A stored session token triggers a social media login in the background. This method
            // returns without waiting for it.
            if (!string.IsNullOrEmpty(socialMediaToken))
            {
                Task.Factory.StartNew(async () =>
                {
                    await Tools.loginSocialMediaSession(httpConnection.Gnr, httpConnection, socialMediaToken);
                });
            }
        }
    }
}
