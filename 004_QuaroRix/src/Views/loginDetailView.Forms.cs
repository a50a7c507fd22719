/*
 * Builds the whole login page in one pass: it fetches the login and bonus-terms texts from the
 * server, then creates every section up front and hides most of them. The sections are logo
 * headers for the start, login and register steps, a shortened description or a web view, the
 * start buttons, the credential and name fields, a control-number recovery grid, an optional bonus
 * join section, the login, social and register rows, the change-user views and a logout button.
 * ToggleForm then picks the logged-in or logged-out layout from the stored login, and
 * ShowLoginForm and ShowRegisterForm later switch visibility from the start step. The steps share
 * their state through the partial class's fields, such as loginState and the layout fields. When a
 * login token is stored, the social media login is queued on the main thread after loading.
 */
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
        /// Waits on each server call through Result, then builds the controls in page order.
        /// ToggleForm runs only near the end because it changes the visibility of controls that
        /// must already exist.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // Both fields receive the same connection object, so the class's other methods can
            // read either one.
            httpConnection = connection;
            this.connection = connection;
            this.data = data;

            // alle Texte laden
            List<jsonTextListItem> logInText = null;
            // With a bonus world the login text is not fetched. logInText then stays null, and the
            // description below holds only the register label.
            if (!Tools.HasBonusWorld)
            {
                logInText = httpConnection.getDataList<jsonTextListItem>("logintext").Result;
            }
            teilnahmebedinungtext = null;
            // Reset first so that terms from an earlier load are not kept. They are fetched only
            // for a bonus world whose user status is not VALID; otherwise the field stays null.
            if (Tools.HasBonusWorld && httpConnection.BonusweltUserStatus != Gem2GoHttpConnection.eBonusweltUserStatus.VALID)
            {
                teilnahmebedinungtext = connection.getDataList<jsonTextListItem>("getBonusWeltTeilnahmebedingungText").Result;
            }
            // A null result means no stored user. Both the logged-in label and the ToggleForm
            // choice below depend on it.
            userLoging userLogin = userLoginGet(httpConnection.Gnr);
            // Falls back to false when no setting is stored. The value sets the remember switch's
            // starting state further down.
            rememberUserData = getSetting<bool>(httpConnection.Gnr, userSetting.SettingType.RememberUserData, false);
            // The last argument is true only when the view has no action bar items.
            LoadStartElements(null, AppResourceTexts.lblBotProfil, null, !hasActionBarItems());

            // Seiteninhalt: Vorher Inhalt
            slPreForm = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8) }; ;
            StackLayout sl = new StackLayout();
            // The converter is used only for its preferred size. 2 * h / 2 is the top bar height
            // cast to int, so a 56-unit top bar gives a 56 by 56 logo.
            QuaroRix.Converters.ImageSourceValueConverter isvc = new QuaroRix.Converters.ImageSourceValueConverter()
            {
                PreferedWidth = (int)(2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) / 2),
                PreferedHeight = (int)(2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) / 2),
                UseCentering = false,
                UsePredefined = false
            };
            // Maps the SVG colour "#000000" to white in dark mode and to the theme's logo colour
            // otherwise. All three logo images share this one map.
            Dictionary<string, string> logoColorMap = new Dictionary<string, string>()
            {
                { "#000000", ThemeColor.Instance.eThemeMode == ThemeColor.ThemeMode.Dark ? Colors.White.ToHex() : ThemeColor.Instance.GetLogoColor().ToHex() }
            };
            // Each header gets its own CachedImage because a view can sit in only one parent
            // layout.
            CachedImage imgLogo = new CachedImage()
            {
                HeightRequest = isvc.PreferedHeight,
                WidthRequest = isvc.PreferedWidth,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Source = new SvgImageSource("tbiLogoSvg.svg", 0, 0, true, logoColorMap)
            };
            slPreForm.Children.Add(imgLogo);
            TextLabel lblTopBar = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
            // The start-step header shows the current favourite's name without any extra text.
            lblTopBar.Text = currentFav.Name;
            lblTopBar.HorizontalTextAlignment = TextAlignment.Center;
            slPreForm.Children.Add(lblTopBar);
            // This header is shown before any step is chosen, and ShowLoginForm hides it again.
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
            // The login-step header puts the favourite's name into the txtLoginNowIn format text.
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
            // The register-step header works the same way with the txtRegisterNowIn format.
            lblTopBarReg.Text = string.Format(AppResourceTexts.txtRegisterNowIn, Tools.currentFav.Name);
            lblTopBarReg.HorizontalTextAlignment = TextAlignment.Center;
            slPreFormRegister.Children.Add(lblTopBarReg);
            addContainer(ContainerType.FormInput, slPreFormRegister);

            // Holds either the shortened text with its more link or the web view that shows the
            // full HTML.
            slLoginDescription = new StackLayout();
            wvrLogin = new TorreviaWebView();

            // --- Start
            string sanitizedText = AppResourceTexts.lblRegister;
            if (logInText != null && logInText.Count == 1 && !string.IsNullOrEmpty(logInText[0].text))
            {
                sanitizedText += logInText[0].text;
            }
            // The preview is made from a copy, so sanitizedText keeps its markup.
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
            // hasMore is true whenever the cleaned text had at least 100 characters, even exactly
            // 100. The cut then ends after the last space or punctuation mark: if that mark is at
            // index 94, the preview is the first 95 characters plus "...". If none occurs, the
            // index is -1 and only "..." remains.
            if (hasMore = (text.Length == 100))
                text = text.Substring(0, text.LastIndexOfAny(new char[] { ' ', '!', '.', '?', '-' }) + 1) + "...";
            // --- Ende

            if (hasMore) {

                // Long text: the preview label and a bold more label sit in one padded stack, and
                // the web view is added hidden below them.
                lblDescription = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                lblDescription.LineBreakMode = LineBreakMode.WordWrap;
                lblDescription.Text = text;
                lblDescription.HorizontalTextAlignment = TextAlignment.Start;
                lblDescriptionMore = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                // Binding to the theme keeps the more label in the action colour when the theme
                // changes.
                lblDescriptionMore.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorAction"));
                lblDescriptionMore.HorizontalTextAlignment = TextAlignment.Start;
                StackLayout sll1 = new StackLayout() { Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0) };
                wvrLogin.IsVisible = false;
                sll1.Children.Add(lblDescription);
                slLoginDescription.Children.Add(sll1);
                slLoginDescription.Children.Add(wvrLogin);
                // The container is added before the more label joins sll1. It holds the same stack
                // object, so the label still appears.
                addContainer(ContainerType.FullWidth, slLoginDescription, false, false);
                sll1.Children.Add(lblDescriptionMore);
                lblDescriptionMore.CustomFont = TextLabel.FontStyle.PoppinsBold;
                lblDescriptionMore.Text = AppResourceTexts.lblMehr;
                // The screen reader hears the more text followed by the button word.
                SemanticProperties.SetDescription(lblDescriptionMore, AppResourceTexts.lblMehr + AppResourceTexts.lblSchaltfläche);
                // One recognizer serves both labels, so tapping either the preview or the more
                // label passes the full HTML to lblDescriptionMore_Tapped.
                TapGestureRecognizer tap_lblDescriptionMore = new TapGestureRecognizer() { CommandParameter = sanitizedText };
                tap_lblDescriptionMore.Tapped += lblDescriptionMore_Tapped;
                lblDescription.GestureRecognizers.Add(tap_lblDescriptionMore);
                lblDescriptionMore.GestureRecognizers.Add(tap_lblDescriptionMore);
            }
            else
            {
                // Short text: no preview is built, and the web view shows the full HTML directly.
                wvrLogin.HtmlBodyContent = sanitizedText;
                slLoginDescription.Children.Add(wvrLogin);
                addContainer(ContainerType.FullWidth, slLoginDescription, false, false);
            }

            // Seiteninhalt: Formular
            addContainer(ContainerType.FormInput, sl);

            // Seiteninhalt: Formular: 1 ohne Anmeldung
            slStartForm = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) };
            // One column and two rows hold the start buttons: login in row 0 and register in row
            // 1.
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
            // A lambda is needed because ShowLoginForm takes no arguments, while ShowRegisterForm
            // matches the Tapped signature directly.
            btnStartAnmelden.Tapped += (s, e) => ShowLoginForm();

            btnStartGrid.Add(btnStartAnmelden, 0, 0);
            btnStartRegister = new TorreviaIconButton(AppResourceTexts.lblNewUser, FontAwesome.FAUser);
            btnStartRegister.Tapped += ShowRegisterForm;
            btnStartGrid.Add(btnStartRegister, 0, 1);
            slStartForm.Children.Add(btnStartGrid);

            TextLabel lblVorteile = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
            // Shrinks the header font to 90 %, so a size of 20 becomes 18.
            lblVorteile.FontSize *= 0.9;
            lblVorteile.Text = AppResourceTexts.txtProfilBenefits;
            lblVorteile.HorizontalTextAlignment = TextAlignment.Center;
            slStartForm.Children.Add(lblVorteile);

            // slStartForm is the first child of sl, so the start buttons lead the form.
            sl.Children.Add(slStartForm);

            btnVorteile = new TorreviaIconButton(AppResourceTexts.txtProfilBenefits, FontAwesome.FAUser);
            btnVorteile.Tapped += labfraRegister_Tapped;
            // The field takes a user name or an e-mail address, so it uses the e-mail keyboard.
            // Next moves focus onward, while the password fields end input with Done.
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
            // Runs once both credential fields exist and sit in the form.
            GetSecureLoginData();
            // The confirmation and name fields are added hidden so they keep their place, and
            // later steps only toggle their visibility.
            setIsVisible(entryPasswortBestaetigen, false);
            sl.Children.Add(entryPasswortBestaetigen);
            setIsVisible(entryVName, false);
            sl.Children.Add(entryVName);
            setIsVisible(entryNName, false);
            sl.Children.Add(entryNName);

            rememberDataCheckbox = new TorreviaPushSwitch(AppResourceTexts.txtSaveLoginDates);
            // Starts with the stored remember choice, or off when none was saved.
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
            // The recovery grid stays hidden until the forgot-password step shows it.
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
            gPwdForgottenUser.Add(stackLayout, 0, gPwdForgottenUser.RowDefinitions.Count - 1);
            Grid.SetColumnSpan(stackLayout, 2);

            lblControlNumber2 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFormInputLabel);
            lblControlNumber2.CustomFont = TextLabel.FontStyle.PoppinsBold;
            // The upper bound of Random.Next is exclusive, so the shown control number lies
            // between 10000 and 99998. It is drawn once per load.
            lblControlNumber2.Text = new Random().Next(10000, 99999).ToString() ?? "";
            gPwdForgottenUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gPwdForgottenUser.Add(lblControlNumber2, 0, gPwdForgottenUser.RowDefinitions.Count - 1);
            Grid.SetColumnSpan(lblControlNumber2, 2);

            // The field below the number is where the user types the control number.
            entryControlPwdForgotten = new TorreviaMaterialTextField() { Placeholder = AppResourceTexts.lblKontrollnummer };
            gPwdForgottenUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gPwdForgottenUser.Add(entryControlPwdForgotten, 0, gPwdForgottenUser.RowDefinitions.Count - 1);
            Grid.SetColumnSpan(entryControlPwdForgotten, 2);

            //Buttons für PWD Forgotten User
            btnWeiter = new TorreviaButton(AppResourceTexts.lblWeiter);
            btnAbsenden = new TorreviaButton(AppResourceTexts.frmSend);
            btnBack = new TorreviaButton(AppResourceTexts.lblZurueck);
            // Back leaves the recovery or registration step as the back key does; send submits the
            // recovery or registration form, next leads into the bonus terms step.
            btnBack.Tapped += delegate { OnBackButtonPressed(); };
            // The next button starts hidden. The send and next handlers receive null instead of
            // the tap arguments.
            setIsVisible(btnWeiter, false);
            btnAbsenden.Tapped += (s, e) => btnGridPwd4got_OnTapped(s, null);
            btnWeiter.Tapped += (s, e) => btnWeiter_OnTapped(s, null);

            // A single-column grid holding only the send button. It stays hidden until a recovery
            // or registration step shows it.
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
                // The info text puts the bonus world's name into the consent format.
                lblBonusInfo.Text = string.Format(AppResourceTexts.lblBonusZustimmungBonusInfo, Tools.BonusWorldName);
                slJoinBonusProgram.Children.Add(lblBonusInfo);

                // An Auto column for the switch and a Star column that gives the rest of the width
                // to the terms web view.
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
                // The switch colours are bound to the theme, so they follow theme changes.
                swJoinBonusProgram.SetBinding(Switch.OnColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary300"));
                swJoinBonusProgram.SetBinding(Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                swJoinBonusProgram.VerticalOptions = LayoutOptions.StartAndExpand;
                swJoinBonusProgram.HorizontalOptions = LayoutOptions.StartAndExpand;
                gJoinBonusProgram.Add(swJoinBonusProgram, 0, 0);

                // Link taps are enabled so links inside the terms text can be opened.
                wvrJoinBonusProgram = new TorreviaWebView { AllowLinkKlick = true };
                wvrJoinBonusProgram.HorizontalOptions = LayoutOptions.FillAndExpand;
                wvrJoinBonusProgram.VerticalOptions = LayoutOptions.FillAndExpand;
                // The terms HTML is loaded into the web view when the section becomes visible.
                slJoinBonusProgram.PropertyChanged += slJoinBonusProgram_PropertyChanged;
                gJoinBonusProgram.Add(wvrJoinBonusProgram, 1, 0);
                slJoinBonusProgram.Children.Add(gJoinBonusProgram);

                btnJoinBonusWorld = new TorreviaButton(AppResourceTexts.lblBonusJetztMitmachen);
                // Joining is handled by privatTapGestureRecognizer_Tapped.
                btnJoinBonusWorld.Tapped += privatTapGestureRecognizer_Tapped;

                btnCancelJoinBonusWorld = new TorreviaButton(AppResourceTexts.btnCancel);
                // Cancelling the join leaves the terms step.
                btnCancelJoinBonusWorld.Tapped += (s, e) => btnGrid_OnTapped(s, null);

                slJoinBonusProgram.Children.Add(btnJoinBonusWorld);
                slJoinBonusProgram.Children.Add(btnCancelJoinBonusWorld);
                // The join section is hidden and placed in sl before the recovery grid and the
                // submit grid.
                setIsVisible(slJoinBonusProgram, false);
                sl.Children.Add(slJoinBonusProgram);
            }

            sl.Children.Add(gPwdForgottenUser);
            sl.Children.Add(gridBtnSubmit);

            // The logout button is created hidden and is added at the end of sl further down.
            btnLogout = new TorreviaButton(AppResourceTexts.frmLogout);
            setIsVisible(btnLogout, false);


            // The main login button sits in row 0 of btnGrid and is handled by btn_OnTapped.
            btn = new TorreviaIconButton(AppResourceTexts.lblAnmelden, FontAwesome.FASignIn);
            btn.Tapped += btn_OnTapped;


            // Four rows from top to bottom: the login button, the forgot-password link, the social
            // media grid and the register link.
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
            // The underline marks the label as a link, and the whole label takes the tap.
            lblPwdForgotton.TextDecorations = TextDecorations.Underline;
            TapGestureRecognizer tap_lblPwdForgotton = new TapGestureRecognizer();
            // Turns the login form into the forgot-password form.
            tap_lblPwdForgotton.Tapped += labfraPasswortVergessen_Tapped;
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
            // The brand icons live in the FontAwesome brands font, so each icon label switches to
            // it.
            btnFacebook.img.CustomFont = TextLabel.FontStyle.FontAwesomeBrands;
            btnFacebook.Tapped += webfraFacebookconnect_Tapped;

            btnGridSozialMedia.Add(btnFacebook, 0, 1);
            //Google
            var btnGoogle = new TorreviaIconButton(AppResourceTexts.lblLoginGoogle, FontAwesome.FAGoogle);
            btnGoogle.img.CustomFont = TextLabel.FontStyle.FontAwesomeBrands;
            btnGoogle.Tapped += webfraGooglePlus_Tapped;

            btnGridSozialMedia.Add(btnGoogle, 0, 2);
            //Microsoft
            var btnMicrosoft = new TorreviaIconButton(AppResourceTexts.lblLoginMicrosoft, FontAwesome.FAMicrosoft);
            btnMicrosoft.img.CustomFont = TextLabel.FontStyle.FontAwesomeBrands;
            btnMicrosoft.Tapped += webfraMicrosoft_Tapped;
            btnGridSozialMedia.Add(btnMicrosoft, 0, 3);

            btnGrid.Add(btnGridSozialMedia, 0, 2);

            // Built from two spans, with the tap attached only to the second, underlined span. The
            // lead-in text does not react, and its trailing newline puts the link on a line of its
            // own.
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
            tap_lblLinkRegisterText.Tapped += ShowRegisterForm;
            lblLinkRegisterText.GestureRecognizers.Add(tap_lblLinkRegisterText);
            lblRegister.FormattedText = lblFormattedRegisterText;
            lblRegister.HorizontalTextAlignment = TextAlignment.Center;
            lblRegister.LineBreakMode = LineBreakMode.WordWrap;

            // The register link fills the last row of btnGrid.
            btnGrid.Add(lblRegister, 0, 3);

            // Logout asks first; the sheet ends the session.
            btnLogout.Tapped += (s, e) => ShowLogoutInfoSheet(s);

            // Starts hidden. Its text is set below only when a stored login exists.
            lblLoggedInUser = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            setIsVisible(lblLoggedInUser, false);

            /// Change user details
            slChangeUserPwd = GetChangeUserPwdView();
            sl.Children.Add(slChangeUserPwd);

            slChangeUserEmail = GetChangeUserEmailView();

            // The user-data view follows the password view in sl.
            slChangeUserData = GetChangeUserDataView();
            sl.Children.Add(slChangeUserData);

            if (Tools.HasBonusWorld)
            {
                // The button text names the bonus world. A small bottom margin separates it from
                // the logout button that comes next.
                btnCancelBonusWorld = new TorreviaButton(string.Format(AppResourceTexts.lblBonusVerlassen, Tools.BonusWorldName));
                btnCancelBonusWorld.Margin = new Thickness(0, 0, 0, 6);
                btnCancelBonusWorld.Tapped += (s, e) => ShowCancelBonusWeltInfoSheet(s);
                setIsVisible(btnCancelBonusWorld, false);
                sl.Children.Add(btnCancelBonusWorld);
            }

            sl.Children.Add(btnLogout);

            if (userLogin != null)
            {
                // Example: frmLoggedIn, a space, then the stored user name.
                lblLoggedInUser.Text = AppResourceTexts.frmLoggedIn + " " + userLogin.UserName;
            }

            // Chooses the logged-in layout only for a stored login with a non-empty SessionId. A
            // stored user without a session sees the logged-out form.
            ToggleForm(userLogin != null && !string.IsNullOrEmpty(userLogin.SessionId));


            // LayoutChangedUpdate one second
            Task.Factory.StartNew(async () =>
            {
                await Task.Delay(1000);
            });

            // A blocked bonus member with an active session gets the blocked-user bottom sheet,
            // which stays until it is closed.
            if (Tools.HasBonusWorld && userLogin != null && !string.IsNullOrEmpty(userLogin.SessionId) && connection.BonusweltUserStatus == Gem2GoHttpConnection.eBonusweltUserStatus.BLOCKED)
            {
                var evBottomInfoSheet = getUserBlockedBottomInfoSheet(false);
                OnSwitchContent(sender: this, evBottomInfoSheet);
            }

            /// Für mögliche Soziale Medienanmeldung ist ein TokenWert nötig
            /// Diser wird fals vorhanden aus der Settings Datenbank geholt, falls dieser existiert wird eine Anmeldung automatisch durchgeführt
            socialMediaToken = getSetting<string>(httpConnection.Gnr, userSetting.SettingType.LoginSessionToken);
            // A stored session token triggers the social media login. This method returns without
            // waiting for it.
            if (!string.IsNullOrEmpty(socialMediaToken))
            {
                // BeginInvokeOnMainThread queues the call, so it runs on the UI thread after
                // loadDetailData has returned and the page is built.
                MainThread.BeginInvokeOnMainThread(() => btnWeiter_Tapped(this, null));
            }
        }

        /// <summary>The login form of the start step: user name, password, remember switch, login row.</summary>
        private void ShowLoginForm()
        {
            loginState = LoginState.Login;
            setIsVisible(slStartForm, false);
            setIsVisible(slPreForm, false);
            setIsVisible(slPreFormAnmelden, true);
            setIsVisible(entryUserName, true);
            setIsVisible(entryPasswort, true);
            setIsVisible(rememberDataCheckbox, true);
            setIsVisible(btnGrid, true);
            setIsVisible(btnGridSozialMedia, true);
            setIsVisible(lblPwdForgotton, true);
        }

        /// <summary>The registration form: the login form's fields, then the register step.</summary>
        private void ShowRegisterForm(object s, TappedEventArgs e)
        {
            ShowLoginForm();
            labfraRegisterAnmelden_Tapped(s, e);
        }
    }
}
