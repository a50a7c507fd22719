/*
 * Builds and runs a registration form for electronic delivery. It loads one form definition from
 * the server and lays out fields for name, birth date, customer number, e-mail, address and phone,
 * plus optional consent switches and HTML blocks, then posts the entries back when the user
 * submits. loadDetailData must run first, because it stores the connection and creates every
 * control that the submit handler, ClearForm and OnNavigateTo later use. A five-digit control
 * number shown on screen must be typed in again before sending, and a new one is drawn after each
 * mismatch and after each send attempt. Links in every embedded web view go through OnNavigateTo,
 * which sends them to photo, privacy-text or web views.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using System.Text.RegularExpressions;
using Syncfusion.Maui.Picker;
using Microsoft.Maui.Controls.Shapes;
using static QuaroRix.Views.MasterDetailView;
using static QuaroRix.Data.Tools;

namespace QuaroRix.Views
{
    /// <summary>
    /// Detail view holding the registration form; all controls are created in loadDetailData, so
    /// the fields below stay unset until that method has built the form.
    /// </summary>
    public class hpcloginDetailView : MasterDetailView
    {
        /// <summary>
        /// Stored by loadDetailData and used later by the submit handler and by the privacy-link
        /// branch of OnNavigateTo; both assume the form has been loaded.
        /// </summary>
        private Gem2GoHttpConnection? httpConnection;
        private busyIndicatorView busyLoader;
        private Grid gNewUser;
        private TorreviaMaterialTextField entryEMail, entryVName, entryNName, entryGebDatum, entryKundennummer, entryPlz, entryOrt, entryStrasse, entryHnr, entryTel, entryControl;
        /// <summary>
        /// SelectedGebDate holds the date the picker really chose, apart from the displayed text;
        /// it is what gets sent, formatted as yyyy-MM-dd, and ClearForm resets it to null.
        /// </summary>
        private DateTime? SelectedGebDate = null; private TorreviaDatePicker datePickerGebDatum;
        private Switch swConfirmCorrect, swConfirmDelivery;
        /// <summary>
        /// Each grid stays null when the server sends no HTML for that consent question; the submit
        /// check and ClearForm test these grids to know whether the matching switch exists.
        /// </summary>
        private Grid? gConfirmDelivery, gConfirmCorrect;
        private TorreviaWebView? wvrConfirmDelivery, wvrConfirmCorrect;
        private Grid gridBtnSubmit;
        private TorreviaIconButton btnAbsenden;
        /// <summary>
        /// Keeps the shared busy indicator so the submit handler can show it while the request
        /// runs.
        /// </summary>
        public hpcloginDetailView(busyIndicatorView biv) : base(false, null, true) { busyLoader = biv; }
        /// <summary>
        /// Builds the whole form from the "hpcform" list. The task's Result is waited on
        /// synchronously, and the form is built only when exactly one entry comes back; on null,
        /// empty or several entries the view adds no content at all.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            httpConnection = connection;
            var meldungList = connection.getDataList<jsonHpcRegister>("hpcform").Result;
            if (meldungList != null && meldungList.Count == 1)
            {
                // The header title comes from the source menu item when there is one; any other
                // source, including null, falls back to the fixed German title.
                LoadStartElements(null, (data.SourceItem == null || !(data.SourceItem is Sql.menuItem)) ? "Elektronische Zustellung" : ((Sql.menuItem)data.SourceItem).Title);
                if (!string.IsNullOrEmpty(meldungList[0].introhtml))
                {
                    // The intro HTML is shown only when the server sends some. Its links go
                    // through OnNavigateTo like all other web views on this page.
                    TorreviaWebView infoWebview = new TorreviaWebView(false, false, true) { AllowLinkKlick = true };
                    infoWebview.HtmlBodyContent = meldungList[0].introhtml;
                    infoWebview.OnNavigateTo += OnNavigateTo;
                    addContainer(ContainerType.FullWidth, infoWebview, true, true);
                }
                StackLayout contentForm = new StackLayout() { Spacing = 6 * LayoutDimensions.Instance.reduzeFaktor };
                addContainer(ContainerType.FormInput, contentForm);
                // Two equal star columns. Every row below is appended with RowDefinitions.Add and
                // then filled at Count - 1, while a second field shares that row by reusing Count
                // - 1 without adding a row. Rows run: names 0, birth date and customer number 1,
                // e-mail 2, postcode and town 3, street and house number 4, phone 5, then the
                // optional consent rows and the control-number rows.
                gNewUser = new Grid
                {
                    ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) }
                    },
                    IsVisible = true,
                    ColumnSpacing = 10
                };
                entryVName = new TorreviaMaterialTextField { Placeholder = AppResourceTexts.frmVorname };
                gNewUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                gNewUser.Add(this.entryVName, 0, gNewUser.RowDefinitions.Count - 1);
                entryNName = new TorreviaMaterialTextField { Placeholder = AppResourceTexts.frmNachname };
                gNewUser.Add(entryNName, 1, gNewUser.RowDefinitions.Count - 1);
                StackLayout gebDatum = new StackLayout { Spacing = 0 };
                this.entryGebDatum = new TorreviaMaterialTextField { Placeholder = AppResourceTexts.lblGeburtsdatum };
                // Flag that makes the picker's first SelectionChanged event be ignored, so the
                // birth-date field stays empty until the user actually picks a date or presses OK.
                var datePickerInit = true;
                this.datePickerGebDatum = new TorreviaDatePicker { };
                datePickerGebDatum.HeaderView.Text = AppResourceTexts.lblGeburtsdatum;
                // Selectable birth dates run from 150 years before today up to today.
                this.datePickerGebDatum.MinimumDate = DateTime.Now.Date.AddYears(-150);
                this.datePickerGebDatum.MaximumDate = DateTime.Now.Date;
                //Für Ios das Datum im Firmatfeld ändern und DatumsPicker öffnen
                this.entryGebDatum.input.Focused += (object? s, FocusEventArgs e) =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        this.entryGebDatum.input.Unfocus();
                        this.datePickerGebDatum.IsOpen = true;
                    });
                };
                //Datum im Feld setzen
                this.datePickerGebDatum.SelectionChanged += (object? s, DatePickerSelectionChangedEventArgs e) =>
                {
                    if (!datePickerInit)
                    {
                        // The picked value is stored apart from the text, and the text shows it as
                        // dd.MM.yyyy; for example, 3 May 1980 appears as 03.05.1980.
                        this.SelectedGebDate = e.NewValue.Value;
                        this.entryGebDatum.Text = this.SelectedGebDate.Value.ToString("dd.MM.yyyy");
                    }
                    datePickerInit = false;
                };
                // OK copies the picker's current date even when SelectionChanged was skipped, for
                // example when the user accepts the preset date without moving the wheels.
                this.datePickerGebDatum.OkButtonClicked += (object? s, EventArgs e) =>
                {
                    this.SelectedGebDate = this.datePickerGebDatum.SelectedDate;
                    this.entryGebDatum.Text = this.SelectedGebDate.Value.ToString("dd.MM.yyyy");
                    datePickerInit = false;
                };
                // The picker and the text field sit in one stack so they occupy a single grid cell
                // next to the customer number.
                gebDatum.Children.Add(this.datePickerGebDatum);
                gebDatum.Children.Add(this.entryGebDatum);
                gNewUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                gNewUser.Add(gebDatum, 0, gNewUser.RowDefinitions.Count - 1);
                entryKundennummer = new TorreviaMaterialTextField { Placeholder = AppResourceTexts.lblKundennummer };
                gNewUser.Add(this.entryKundennummer, 1, gNewUser.RowDefinitions.Count - 1);
                entryEMail = new TorreviaMaterialTextField { Placeholder = AppResourceTexts.frmEMail, InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Email };
                gNewUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                gNewUser.Add(this.entryEMail, 0, gNewUser.RowDefinitions.Count - 1);
                // E-mail gets its own row that spans both columns.
                Grid.SetColumnSpan(this.entryEMail, 2);
                this.entryPlz = new TorreviaMaterialTextField { Placeholder = AppResourceTexts.frmPlz };
                gNewUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                gNewUser.Add(this.entryPlz, 0, gNewUser.RowDefinitions.Count - 1);
                this.entryOrt = new TorreviaMaterialTextField { Placeholder = AppResourceTexts.frmOrt };
                gNewUser.Add(this.entryOrt, 1, gNewUser.RowDefinitions.Count - 1);
                this.entryStrasse = new TorreviaMaterialTextField { Placeholder = AppResourceTexts.frmStrasse };
                gNewUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                gNewUser.Add(this.entryStrasse, 0, gNewUser.RowDefinitions.Count - 1);
                this.entryHnr = new TorreviaMaterialTextField { Placeholder = AppResourceTexts.frmHnr };
                gNewUser.Add(this.entryHnr, 1, gNewUser.RowDefinitions.Count - 1);
                this.entryTel = new TorreviaMaterialTextField(false, true) { Placeholder = AppResourceTexts.frmLoginTelefon };
                //Entferne Fehlerdarstellung
                this.entryTel.TextChanged += (object? s, TextChangedEventArgs e) =>
                {
                    this.entryTel.HasError = false;
                };
                this.entryTel.InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Telephone;
                gNewUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                gNewUser.Add(this.entryTel, 0, gNewUser.RowDefinitions.Count - 1);
                //Frage Zustimmung zur elek. Zustellung
                if (!string.IsNullOrEmpty(meldungList[0].confirmdeliveryhtml))
                {
                    // The consent row exists only when confirmdeliveryhtml is not empty. Its grid
                    // then acts as the marker the submit handler uses to require the switch to be
                    // on.
                    gConfirmDelivery = new Microsoft.Maui.Controls.Grid
                    {
                        ColumnDefinitions = new ColumnDefinitionCollection()
                        {
                            new ColumnDefinition { Width = GridLength.Auto },
                            new ColumnDefinition { Width = GridLength.Star },
                        },
                        RowDefinitions = new RowDefinitionCollection()
                        {
                            new RowDefinition { Height=GridLength.Star }
                        },
                        ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),

                    };
                    swConfirmDelivery = new Microsoft.Maui.Controls.Switch
                    {
                        HorizontalOptions = LayoutOptions.End,
                    };
                    swConfirmDelivery.SetBinding(Microsoft.Maui.Controls.Switch.OnColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary500"));
                    swConfirmDelivery.SetBinding(Microsoft.Maui.Controls.Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary900"));
                    // The thumb colour is rebound on each toggle: ColorPrimary when on,
                    // ColorPrimary900 when off. ClearForm resetting the switch therefore also
                    // restores the off colour.
                    swConfirmDelivery.Toggled += (s, e) =>
                    {
                        if (e.Value) swConfirmDelivery.SetBinding(Microsoft.Maui.Controls.Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                        else swConfirmDelivery.SetBinding(Microsoft.Maui.Controls.Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary900"));
                    };
                    swConfirmDelivery.VerticalOptions = LayoutOptions.Center;
                    // This value replaces the End alignment set in the initializer above.
                    swConfirmDelivery.HorizontalOptions = LayoutOptions.StartAndExpand;
                    gConfirmDelivery.Add(swConfirmDelivery, 0, 0);
                    // The consent text is HTML shown beside the switch; links in it are routed
                    // through OnNavigateTo.
                    wvrConfirmDelivery = new TorreviaWebView(false, false, false) { AllowLinkKlick = true };
                    wvrConfirmDelivery.HtmlBodyContent = meldungList[0].confirmdeliveryhtml;
                    wvrConfirmDelivery.HorizontalOptions = LayoutOptions.FillAndExpand;
                    wvrConfirmDelivery.VerticalOptions = LayoutOptions.FillAndExpand;
                    wvrConfirmDelivery.OnNavigateTo += OnNavigateTo;
                    gConfirmDelivery.Add(wvrConfirmDelivery, 1, 0);
                    gNewUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    gNewUser.Add(gConfirmDelivery, 0, gNewUser.RowDefinitions.Count - 1);
                    Grid.SetColumnSpan(gConfirmDelivery, 2);
                }
                //Frage ob die elektronischen Daten Kongrol entsprechen
                if (!string.IsNullOrWhiteSpace(meldungList[0].confirmcorrecthtml))
                {
                    gConfirmCorrect = new Microsoft.Maui.Controls.Grid
                    {
                        ColumnDefinitions = new ColumnDefinitionCollection()
                        {
                            new ColumnDefinition { Width = GridLength.Auto },
                            new ColumnDefinition { Width = GridLength.Star },
                        },
                        RowDefinitions = new RowDefinitionCollection()
                        {
                            new RowDefinition { Height=GridLength.Star }
                        },
                        ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                    };
                    swConfirmCorrect = new Microsoft.Maui.Controls.Switch
                    {
                        HorizontalOptions = LayoutOptions.End,
                    };
                    swConfirmCorrect.SetBinding(Microsoft.Maui.Controls.Switch.OnColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary500"));
                    swConfirmCorrect.SetBinding(Microsoft.Maui.Controls.Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary900"));
                    swConfirmCorrect.Toggled += (s, e) =>
                    {
                        if (e.Value) swConfirmCorrect.SetBinding(Microsoft.Maui.Controls.Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                        else swConfirmCorrect.SetBinding(Microsoft.Maui.Controls.Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary900"));
                    };
                    swConfirmCorrect.VerticalOptions = LayoutOptions.Center;
                    swConfirmCorrect.HorizontalOptions = LayoutOptions.StartAndExpand;
                    gConfirmCorrect.Add(swConfirmCorrect, 0, 0);
                    wvrConfirmCorrect = new TorreviaWebView(false, false, false) { AllowLinkKlick = true };
                    wvrConfirmCorrect.HtmlBodyContent = meldungList[0].confirmcorrecthtml;
                    wvrConfirmCorrect.HorizontalOptions = LayoutOptions.FillAndExpand;
                    wvrConfirmCorrect.VerticalOptions = LayoutOptions.FillAndExpand;
                    wvrConfirmCorrect.OnNavigateTo += OnNavigateTo;
                    gConfirmCorrect.Add(wvrConfirmCorrect, 1, 0);
                    gNewUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    gNewUser.Add(gConfirmCorrect, 0, gNewUser.RowDefinitions.Count - 1);
                    Grid.SetColumnSpan(gConfirmCorrect, 2);
                }
                //Kontrollnummer
                StackLayout controlNumber = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.End };
                // Caption above the control number, spanning both columns.
                TextLabel lblcontrolNumberInput = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFormInputLabel);
                lblcontrolNumberInput.Text = AppResourceTexts.frmControlNumberInput;
                controlNumber.Children.Add(lblcontrolNumberInput);
                gNewUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                gNewUser.Add(controlNumber, 0, gNewUser.RowDefinitions.Count - 1);
                Grid.SetColumnSpan(controlNumber, 2);
                TextLabel lblControlNumber = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFormInputLabel);
                lblControlNumber.CustomFont = TextLabel.FontStyle.PoppinsBold;
                // Random.Next excludes its upper bound, so the control number is always five
                // digits from 10000 to 99998.
                lblControlNumber.Text = (new Random().Next(10000, 99999)).ToString() ?? "";
                gNewUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                gNewUser.Add(lblControlNumber, 0, gNewUser.RowDefinitions.Count - 1);
                Grid.SetColumnSpan(gNewUser, 2);
                // The user must type the displayed control number here before the request is sent.
                entryControl = new TorreviaMaterialTextField { Placeholder = AppResourceTexts.lblKontrollnummer };
                gNewUser.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                gNewUser.Add(entryControl, 0, gNewUser.RowDefinitions.Count - 1);
                Grid.SetColumnSpan(entryControl, 2);
                btnAbsenden = new TorreviaIconButton(AppResourceTexts.frmSend);
                // Submit handler. The flag named valid is true once any check has failed, and mesg
                // collects one paragraph per problem. Only when all checks pass and the control
                // number matches is the request sent.
                btnAbsenden.Tapped += async (object s, TappedEventArgs e) =>
                {
                    var unvalid = true;
                    var mesg = "";
                    bool valid = false;
                    // The expected number is read before any checks, because the label may be
                    // redrawn further down in this handler.
                    var controlNumberResult = lblControlNumber.Text;
                    //Prüfe Pflichtfelder
                    if (this.entryEMail.isInputInvalid(@"\w+", out string email)) { mesg += string.Format(AppResourceTexts.frmErrorEmail, this.entryEMail.Placeholder) + "\r\n\r\n"; valid = true; }
                    else if (this.entryEMail.isInputInvalid(ContactData.emailValidationRegex, out email)) { mesg += string.Format(AppResourceTexts.frmErrorEmail, this.entryEMail.Placeholder) + "\r\n\r\n"; valid = true; }
                    if (this.entryVName.isInputInvalid(@"\w+", out string vName)) { mesg += string.Format(AppResourceTexts.frmErrorRequiredField, this.entryVName.Placeholder) + "\r\n\r\n"; valid = true; }
                    if (this.entryNName.isInputInvalid(@"\w+", out string nName)) { mesg += string.Format(AppResourceTexts.frmErrorRequiredField, this.entryNName.Placeholder) + "\r\n\r\n"; valid = true; }
                    if (this.entryGebDatum.isInputInvalid(@"\w+", out string gebDatumEingabe)) { mesg += string.Format(AppResourceTexts.frmErrorRequiredField, this.entryGebDatum.Placeholder) + "\r\n\r\n"; valid = true; }
                    if (this.entryKundennummer.isInputInvalid(@"\w+", out string kundennummer)) { mesg += string.Format(AppResourceTexts.frmErrorRequiredField, this.entryKundennummer.Placeholder) + "\r\n\r\n"; valid = true; }
                    if (this.entryPlz.isInputInvalid(@"\w+", out string plz)) { mesg += string.Format(AppResourceTexts.frmErrorRequiredField, this.entryPlz.Placeholder) + "\r\n\r\n"; valid = true; }
                    if (this.entryOrt.isInputInvalid(@"\w+", out string ort)) { mesg += string.Format(AppResourceTexts.frmErrorRequiredField, this.entryOrt.Placeholder) + "\r\n\r\n"; valid = true; }
                    if (this.entryStrasse.isInputInvalid(@"\w+", out string strasse)) { mesg += string.Format(AppResourceTexts.frmErrorRequiredField, this.entryStrasse.Placeholder) + "\r\n\r\n"; valid = true; }
                    if (this.entryHnr.isInputInvalid(@"\w+", out string hnr)) { mesg += string.Format(AppResourceTexts.frmErrorRequiredField, this.entryHnr.Placeholder) + "\r\n\r\n"; valid = true; }
                    // A missing picked date marks the form as failed without adding text of its
                    // own; unvalid is always true, so this works the same as setting the flag.
                    if (!this.SelectedGebDate.HasValue) valid |= unvalid;
                    // The phone number is optional. It is checked against the phone pattern only
                    // when it is not empty after trimming, and when checked telNumber is replaced
                    // by the out value that is sent.
                    var telNumber = (this.entryTel.Text ?? "").Trim();
                    if (!string.IsNullOrEmpty(telNumber) && this.entryTel.isInputInvalid(ContactData.telValidationRegex, out telNumber)) { mesg += string.Format(AppResourceTexts.frmErrorTelNumber, this.entryTel.Placeholder) + "\r\n\r\n"; valid = true; }
                    //Fehlermeldung ausgeben
                    if (gConfirmDelivery != null && !this.swConfirmDelivery.IsToggled) { valid |= unvalid; mesg += $"\"{Regex.Replace(meldungList[0].confirmdeliveryhtml, @"<[^>]*>", string.Empty)}\" {AppResourceTexts.txtIstEinPflichtfeld}" + "\r\n\r\n"; }
                    if (gConfirmCorrect != null && !this.swConfirmCorrect.IsToggled) { valid |= unvalid; mesg += $"\"{Regex.Replace(meldungList[0].confirmcorrecthtml, @"<[^>]*>", string.Empty)}\" {AppResourceTexts.txtIstEinPflichtfeld}" + "\r\n\r\n"; }
                    // With failures and a message, all messages are shown together in one red
                    // sheet. Only when nothing failed is the control number compared.
                    if (valid && !string.IsNullOrEmpty(mesg))
                    {
                        ShowMessageInfoSheet(mesg, true, LoadBottomInfoSheetEventArgs.Status.Red);
                    }
                    else if (!valid)
                    {
                        // The flag now holds whether the control entry is empty; inputC holds the
                        // typed value used in the comparison.
                        valid = this.entryControl.isInputInvalid(@"\w+", out var inputC);
                        //Vergleiche ob Kontrollnummer stimmt
                        if (controlNumberResult != inputC)
                        {
                            this.entryControl.HasError = true;
                            lblControlNumber.Text = (new Random().Next(10000, 99999)).ToString() ?? "";
                            if (!valid)
                            {
                                ShowMessageInfoSheet(AppResourceTexts.frmControlNumberWrong, true, LoadBottomInfoSheetEventArgs.Status.Red);
                                valid = true;
                            }
                        }
                    }
                    //Versenden
                    if (!valid)
                    {
                        try
                        {
                            this.busyLoader.setLoading(true);
                            // The picked date, not the displayed text, is sent in ISO form; for
                            // example, 3 May 1980 becomes 1980-05-03.
                            var gebDatumText = $"{this.SelectedGebDate:yyyy-MM-dd}";
                            // Names, e-mail and customer number come from the validated out
                            // values, while postcode, town, street and house number are passed as
                            // the raw field text.
                            var responseList = await this.httpConnection.registerHPC(email, vName, nName, this.entryPlz.Text, this.entryOrt.Text, this.entryStrasse.Text, this.entryHnr.Text, telNumber, kundennummer, gebDatumText);
                            // A null list counts as failure and shows the generic error. Otherwise
                            // only the first entry counts: a negative status shows the server's
                            // text as an error, and any other status clears the form and shows
                            // that text as a notice.
                            if (responseList == null) App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.errRegisterError, App.MessageBoxButtons.Ok, null);
                            else if (responseList[0].status < 0)
                            {
                                App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, responseList[0].response, App.MessageBoxButtons.Ok, null);
                            }
                            else
                            {
                                this.ClearForm();
                                App.GetMessageBoxDialog(AppResourceTexts.dlgTitelHinweis, responseList[0].response, App.MessageBoxButtons.Ok, null);
                            }
                        }
                        catch (Exception) { App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.errRegisterError, App.MessageBoxButtons.Ok, null); }
                        finally
                        {
                            // Runs whether sending succeeded or failed, so each send attempt
                            // leaves a fresh control number and the busy indicator switched off.
                            lblControlNumber.Text = (new Random().Next(10000, 99999)).ToString() ?? "";
                            this.busyLoader.setLoading(false);
                        }
                    }
                };
                //Button Submit
                this.gridBtnSubmit = new Grid
                {
                    Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
                    ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                    }
                };
                gridBtnSubmit.Add(btnAbsenden, 0, 0);
                // Order inside the form stack: the field grid, optional HTML before the button,
                // the button, then optional HTML after it.
                contentForm.Children.Add(gNewUser);
                // Each optional submit HTML block is added only when the server sends non-blank
                // text, and its links are routed through OnNavigateTo.
                if (!string.IsNullOrWhiteSpace(meldungList[0].submitbeginhtml))
                {
                    StackLayout infoSubmit = new StackLayout() { Orientation = StackOrientation.Vertical };
                    TorreviaWebView submitinfoWebview = new TorreviaWebView(false, false, false) { AllowLinkKlick = true };
                    submitinfoWebview.HtmlBodyContent = meldungList[0].submitbeginhtml;
                    submitinfoWebview.OnNavigateTo += OnNavigateTo;
                    infoSubmit.Children.Add(submitinfoWebview);
                    contentForm.Children.Add(infoSubmit);
                }
                contentForm.Children.Add(this.gridBtnSubmit);
                if (!string.IsNullOrWhiteSpace(meldungList[0].submitendhtml))
                {
                    StackLayout infoSubmit = new StackLayout() { Orientation = StackOrientation.Vertical };
                    TorreviaWebView submitinfoWebview = new TorreviaWebView(false, false, false) { AllowLinkKlick = true };
                    submitinfoWebview.HtmlBodyContent = meldungList[0].submitendhtml;
                    submitinfoWebview.OnNavigateTo += OnNavigateTo;
                    infoSubmit.Children.Add(submitinfoWebview);
                    contentForm.Children.Add(infoSubmit);
                }
            }
        }
        /// <summary>
        /// Resets every entry, the stored date and any consent switches that exist after a
        /// successful registration. It is posted to the main thread because it is called after an
        /// await in the submit handler.
        /// </summary>
        private void ClearForm()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                this.SelectedGebDate = null;
                this.entryKundennummer.Text = "";
                this.entryEMail.Text = "";
                this.entryVName.Text = "";
                this.entryNName.Text = "";
                this.entryPlz.Text = "";
                this.entryOrt.Text = "";
                this.entryStrasse.Text = "";
                this.entryHnr.Text = "";
                this.entryTel.Text = "";
                this.entryGebDatum.Text = "";
                this.entryControl.Text = "";
                // The switches exist only when their consent grids were created, so the grids are
                // tested first.
                if (gConfirmDelivery != null)
                {
                    this.swConfirmDelivery.IsToggled = false;
                }
                if (gConfirmCorrect != null)
                {
                    this.swConfirmCorrect.IsToggled = false;
                }
                // Removes a leftover red mark from an earlier control-number mismatch.
                this.entryControl.HasError = false;
            });
        }

        /// <summary>
        /// Link handler for all web views on this page. It returns true for http, mailto and tel
        /// links after routing them itself, and for any other target it returns false only for
        /// about:blank.
        /// </summary>
        private bool OnNavigateTo(object sender, Uri to)
        {
            var navigateTo = to.ToString();
            // The scheme prefixes are matched case-sensitively, and "http" also covers https. The
            // later substring tests lowercase the URL first, so they match any casing.
            if (navigateTo.StartsWith("http") || navigateTo.StartsWith("mailto:") || navigateTo.StartsWith("tel:"))
            {
                if (navigateTo.ToLower().Contains("getimage.ashx") || navigateTo.ToLower().Contains("getremoteimage.ashx"))
                {
                    // Image-handler URLs open the full-screen photo view with the link as the
                    // photo source.
                    OnSwitchContent(this, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.FullscreenFotoView, SourceItemData = new Sql.fotogalerieItem { Foto = navigateTo } });
                }
                else if (navigateTo.ToLower().Contains("datenschutz.aspx")) { OnSwitchContent(sender, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.getText, SourceItemData = new Sql.datenschutzItem { Bezeichnung = Tools.instanceConfig.Title.Trim(), Text = AppResourceTexts.txtDatenschutzInfo, Gnr = httpConnection!.Gnr, onrgnr = httpConnection.Gnr.ToString(), HasApp = Tools.instanceConfig.HasApp } }); }
                else { OnSwitchContent(this, new ActionLoadEventArgs { TypeOfAction = ActionType.Web, ActionValue = navigateTo }); }
                return true;
            }
            return navigateTo != "about:blank";
        }
    }
}
