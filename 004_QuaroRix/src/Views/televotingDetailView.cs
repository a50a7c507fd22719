/*
 * Loads one voting item from the server and builds its detail page: a description, tappable answer
 * options with a vote button, and optional result bars. For items with sicherheitsstufe 5 that
 * have not yet passed the access check, a form asking for name, address, birth date and a security
 * code is shown instead, and its answer is checked with setTelevotingAccessJson. Every server
 * answer that moves the flow on sets flags (afterLogin, _loaderData.PageReload,
 * ButtonShowResultClicked, votingStatus) and calls LoadDetailData, and the next run of
 * loadDetailData reads those flags to pick which sections to build. The form values stay in fields
 * and are sent again with each vote.
 */
using Android.Content.PM;
using DevExpress.Maui.CollectionView;
using BarcodeScanning;
using ZXing.Net.Maui;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using Newtonsoft.Json;
using System.Linq;
using Syncfusion.Maui.Picker;
using static QuaroRix.BelraZo.TorreviaFilterCombo;
using QuaroRix.Helpers;
using Microsoft.Maui.Layouts;

namespace QuaroRix.Views
{
    /// <summary>
    /// Detail page for one voting item. The flag fields below outlive one load, so each reload
    /// builds a page based on what the previous one did.
    /// </summary>
    public class televotingDetailView : MasterDetailView
    {
        /// <summary>
        /// Overlay switched on while a server call runs and switched off by the handlers when it
        /// fails or ends.
        /// </summary>
        private busyIndicatorView busyLoader = null;

        /// <summary>
        /// Holds one Grid per answer option, in the same order as itemData.Werte. The vote handler
        /// relies on that order to map checked icons back to option numbers.
        /// </summary>
        private StackLayout slValues;

        /// <summary>
        /// Set by the show-results button, so the reload that follows leaves out the description
        /// text.
        /// </summary>
        private bool ButtonShowResultClicked = false;
        /// <summary>
        /// Set once the access form has been accepted. From then on the street list is not fetched
        /// and the form branch is skipped.
        /// </summary>
        private bool afterLogin = false;
        /// <summary>
        /// Position of the last tapped option within slValues.
        /// </summary>
        int selectedIndex = -1;

        /// <summary>
        /// The form values below start empty and are filled only by the access form's send button.
        /// Both vote calls pass them along, so items without the form send empty strings.
        /// </summary>
        string vorname = "";
        string nachname = "";
        string plz = "";
        string ort = "";
        string strasse = "";
        string hnr = "";
        string gebDatum = "";
        string sicherheitscode = "";

        /// <summary>
        /// int.MinValue means no status has come back yet. It becomes -2 when the server answers
        /// that way, which switches the reload text to textalreadyvoted.
        /// </summary>
        int votingStatus = int.MinValue;

        /// <summary>
        /// Street data for the form. Only the first entry's strassen list is used, for streets,
        /// house numbers, postal codes and places.
        /// </summary>
        List<jsonPushStrassen> strassenList = null;
        TorreviaFilterCombo comboBoxStrassen;
        TorreviaFilterCombo comboBoxHnr;
        TorreviaFilterCombo comboBoxPlz;
        TorreviaFilterCombo comboBoxOrt;
        TorreviaDatePicker datePickerGebDatum;
        TorreviaMaterialTextField entryVName;
        TorreviaMaterialTextField entryNName;
        TorreviaMaterialTextField entryGebDatum;
        /// <summary>
        /// Birth date picked in the picker. It stays null until the user confirms or changes a
        /// date, and the send button reports an error while it is null.
        /// </summary>
        DateTime? SelectedGebDate;
        TorreviaMaterialTextField entrySecurityCode;

        /// <summary>
        /// Get or set item data.
        /// </summary>
        private televotingItem itemData { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="biv">Busy indicator.</param>
        public televotingDetailView(busyIndicatorView biv) : base(false, null, true, false)
        {
            // Kept so the button handlers can show and hide the overlay around their async server
            // calls.
            busyLoader = biv;
        }

        /// <summary>
        /// With no item loaded yet sharing is allowed. Items with sicherheitsstufe 5 can never be
        /// shared, and all other items can.
        /// </summary>
        public override bool CanShare()
        {
            if (this.itemData == null)
                return true;

            // Kein Share, wenn es sich um televoting mit Anmeldung/Registration handelt
            if (this.itemData.sicherheitsstufe == 5)
                return false;

            return true;
        }

        /// <summary>
        /// Runs on the first load and again after each LoadDetailData call made by the handlers
        /// below. Depending on the flags it builds the access form, the voting options, the
        /// results, or a mix of these.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, MasterDetailView.DetailLoadingData data)
        {
            // The ts parameter carries the current tick count, so each request differs. The device
            // id falls back to the registration id when no unique id exists and is URL-escaped.
            // The .Result call blocks until the list arrives.
            List<jsonTelevotingListItem> result = connection.getDataList<jsonTelevotingListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("ts", DateTime.Now.Ticks.ToString()),
                                                   new KeyValuePair<string, string>("deviceId", System.Uri.EscapeDataString(Gem2GoHttpConnection.AppUniqueDeviceId ?? Gem2GoHttpConnection.DeviceRegistrationId)),
                                                   new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;

            // Without an item nothing is added to the page.
            if (result == null || result.Count == 0)
                return;

            // The street list is needed only while the access form can still be shown. If it comes
            // back empty, the whole page stays empty, because the form cannot be offered.
            if (result[0].sicherheitsstufe == 5 && !afterLogin)
            {
                strassenList = connection.getDataList<jsonPushStrassen>("strassenlistfull", null).Result;

                if (strassenList == null || !strassenList.Any())
                    return;
            }

            // contentShown records whether the voting options were built, and the results section
            // appears only when they were not. isContentShown adds a separator line before each
            // section after the first.
            bool contentShown = false;
            bool isContentShown = false;

            this.itemData = new televotingItem();
            this.itemData.loadFromJson(connection.Gnr, false, result[0]);

            // Adds the image, title and date header. An empty date is passed as null.
            LoadStartElements(this.itemData.Image, this.itemData.Title, !string.IsNullOrEmpty(this.itemData.datum) ? this.itemData.datum : null);

            string description;

            // The form is built only on a first load, not on a reload, and only before the access
            // check has been accepted. Its branch returns early, so no description or options
            // appear next to the form.
            if (itemData.sicherheitsstufe == 5 && !_loaderData.PageReload && !afterLogin)
            {
                StackLayout infoStackLayout = new StackLayout();
                // The form grids are added to this stack at the end of the branch. The send button
                // goes into its own container below it.
                addContainer(ContainerType.FormInput, infoStackLayout);

                // Two equal star columns put first name and last name side by side.
                Grid grid = new Grid()
                {
                    ColumnDefinitions =
                        [
                            new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) }
                        ],

                    IsVisible = true,
                    ColumnSpacing = 10,
                    RowDefinitions =
                        [
                            new RowDefinition { Height = GridLength.Auto }
                        ]
                };

                entryVName = new TorreviaMaterialTextField() { Placeholder = Texts.AppResourceTexts.frmVorname };
                grid.Add(entryVName, 0, 0);

                entryNName = new TorreviaMaterialTextField() { Placeholder = Texts.AppResourceTexts.frmNachname };
                grid.Add(entryNName, 1, 0);


                Grid gridadress = new Grid()
                {
                    ColumnDefinitions =
                        [
                            new ColumnDefinition { Width = GridLength.Star },
                        ],
                    IsVisible = true,
                    ColumnSpacing = 10,
                    RowDefinitions =
                        [
                            new RowDefinition { Height = GridLength.Auto },
                            new RowDefinition { Height = GridLength.Auto }
                        ]
                };

                // Each street becomes a combo entry with its onrAsInt as value and bez as display
                // text, kept in server order.
                List<TorreviaFilterObj> streetList = [];
                var streets = strassenList[0].strassen;
                 
                for (int i = 0; i < streets.Count; i++)
                    streetList.Insert(i, new TorreviaFilterObj() { Value = streets[i].onrAsInt, Text = streets[i].bez });

                comboBoxStrassen = new TorreviaFilterCombo(Texts.AppResourceTexts.lblStrasse, streetList, Texts.AppResourceTexts.frmChooseStreet, false, true, true, Mode.DropDown);
                comboBoxStrassen.SwitchContent += (s, e) => OnSwitchContent(s, e);
                comboBoxStrassen.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) + LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4));
                gridadress.Add(comboBoxStrassen, 0, 0);

                var houseNr = new List<TorreviaFilterObj> { };


                // The house-number combo starts empty and is filled only after a street is chosen.
                comboBoxHnr = new TorreviaFilterCombo(Texts.AppResourceTexts.lblHausnummer, houseNr, Texts.AppResourceTexts.lblKeineAuswahl, false, true, true, Mode.DropDown);
                comboBoxHnr.SwitchContent += (s, e) => OnSwitchContent(s, e);

                jsonMuellkalenderStrassen selectedStreet = null;

                // Rebuilds the house-number entries from the chosen street and assigns the list
                // again as Source. The street is found by display text, so if two streets share a
                // name, the first one's numbers are used.
                comboBoxStrassen.SelectionChanged += (s, e) =>
                {
                    houseNr.Clear();
                    selectedStreet = streets.First(f => f.bez == comboBoxStrassen.SelectedItem.Text);

                    for (var i = 0; i < selectedStreet.hnrs.Count; i++)
                        houseNr.Insert(i, new TorreviaFilterObj() { Value = selectedStreet.hnrs[i].onrAsInt, Text = selectedStreet.hnrs[i].bez });

                    comboBoxHnr.Source = houseNr;
                };

                comboBoxHnr.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) + LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4));
                gridadress.Add(comboBoxHnr, 0, 1);

                Grid gridMothername = new Grid()
                {
                    ColumnDefinitions =
                        [
                            new ColumnDefinition { Width = GridLength.Star },
                        ],
                    IsVisible = true,
                    ColumnSpacing = 10,
                    RowDefinitions =
                        [
                            new RowDefinition { Height = GridLength.Auto },
                            new RowDefinition { Height = GridLength.Auto }
                        ]
                };


                // One entry per distinct postal code, sorted by text. Streets without a postal
                // code are left out.
                var tmpList = strassenList[0].strassen.Where((w) => (!string.IsNullOrEmpty(w.plz))).GroupBy((x) => new
                { plz = x.plz })
                    .Select((s) => new TorreviaFilterObj() { Text = s.Key.plz, Value = s.Key.plz }).OrderBy((o) => o.Text).ToList();

                comboBoxPlz = new TorreviaFilterCombo(Texts.AppResourceTexts.frmPlz, tmpList, Texts.AppResourceTexts.frmChoosePlz, false, true, true, Mode.DropDown);
                comboBoxPlz.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) + LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4));
                comboBoxPlz.SwitchContent += (s, e) => OnSwitchContent(s, e);

                gridMothername.Add(comboBoxPlz, 0, 0);

                // Distinct place names, sorted. The filter again skips streets with an empty
                // postal code, so only places of such streets are listed.
                tmpList = strassenList[0].strassen.Where((w) => (!string.IsNullOrEmpty(w.plz))).GroupBy((x) => new
                { ort = x.ort })
                    .Select((s) => new TorreviaFilterObj() { Text = s.Key.ort, Value = s.Key.ort }).OrderBy((o) => o.Text).ToList();

                comboBoxOrt = new TorreviaFilterCombo(Texts.AppResourceTexts.frmOrt, tmpList, Texts.AppResourceTexts.frmChooseOrt, false, true, true, Mode.DropDown);
                comboBoxOrt.SwitchContent += (s, e) => OnSwitchContent(s, e);
                comboBoxOrt.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
                gridMothername.Add(comboBoxOrt, 0, 1);

                Grid extraGrid = new Grid()
                {
                    ColumnDefinitions =
                        [
                            new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) }
                        ],

                    IsVisible = true,
                    ColumnSpacing = 10,
                    RowDefinitions =
                        [
                            new RowDefinition { Height = GridLength.Auto }
                        ]
                };

                StackLayout slGebDatum = new StackLayout() { Spacing = 0 };
                entryGebDatum = new TorreviaMaterialTextField() { Placeholder = Texts.AppResourceTexts.lblGeburtsdatum};

                // Skips the first SelectionChanged, which is raised when SelectedDate is set to 18
                // years ago at the end of this branch. Without it, the text field would show that
                // default date before the user picked anything.
                bool datePickerInit = true;
                datePickerGebDatum = new TorreviaDatePicker();
                datePickerGebDatum.HeaderView.Text = Texts.AppResourceTexts.lblGeburtsdatum;
                // Allowed dates run from 150 years ago up to today.
                datePickerGebDatum.MinimumDate = DateTime.Now.Date.AddYears( -150);
                datePickerGebDatum.MaximumDate = DateTime.Now.Date;

                // The birth-date text field is never edited directly. Focusing it drops the focus
                // and opens the picker instead, on the main thread.
                entryGebDatum.input.Focused += (s, e) => MainThread.BeginInvokeOnMainThread(() =>
                {
                    entryGebDatum.input.Unfocus();
                   datePickerGebDatum.IsOpen = true;
            });

                // After the first event, every date change is copied into SelectedGebDate and
                // shown as dd.MM.yyyy, for example 07.03.1990.
                datePickerGebDatum.SelectionChanged += (s, e) =>
                {
                    if (datePickerInit == false)
                    {
                        SelectedGebDate = e.NewValue!.Value;
                        entryGebDatum.Text = SelectedGebDate.Value.ToString("dd.MM.yyyy");
                    }

                    datePickerInit = false;

                };


                // Confirming also stores the date and shows it, even if the user never scrolled,
                // and it clears the skip flag.
                datePickerGebDatum.OkButtonClicked += (s, e) =>
                { SelectedGebDate = datePickerGebDatum.SelectedDate;
                    entryGebDatum.Text = SelectedGebDate.Value.ToString("dd.MM.yyyy");
                    datePickerInit = false;
                };


                // The picker sits in the same stack as the text field that opens it.
                slGebDatum.Children.Add(datePickerGebDatum);
                slGebDatum.Children.Add(entryGebDatum);

                extraGrid.Add(slGebDatum, 0, 0);

                entrySecurityCode = new TorreviaMaterialTextField() { Placeholder = Texts.AppResourceTexts.frmSecurityCode };
                extraGrid.Add(entrySecurityCode, 1, 0);

                TorreviaIconButton button = new TorreviaIconButton(Texts.AppResourceTexts.frmSend);

                // Checks every field before sending, so the error dialog lists each missing field
                // at once. Each message is separated by a blank line.
                button.Tapped += async (s, e) =>
                {
                    string inputError = "";
                    bool hasErrors = false;

                    // These plain reads are replaced by the out values of the checks just below.
                    vorname = entryVName.Text;
                    nachname = entryNName.Text;
                    gebDatum = entryGebDatum.Text;
                    sicherheitscode = entrySecurityCode.Text;

                    // A text field passes the \w+ check when it has at least one word character.
                    // The combos report through IsInputInvalid and hand back the chosen value
                    // through out.
                    if (entryVName.isInputInvalid(@"\w+", out vorname))
                    {
                        inputError += string.Format(Texts.AppResourceTexts.frmErrorRequiredField, entryVName.Placeholder) + "\r\n\r\n";
                        hasErrors = true;
                    }

                    if (entryNName.isInputInvalid(@"\w+", out nachname))
                    {
                        inputError += string.Format(Texts.AppResourceTexts.frmErrorRequiredField, entryNName.Placeholder) + "\r\n\r\n";
                        hasErrors = true;
                    }

                    if (comboBoxStrassen.IsInputInvalid(out strasse))
                    {
                        inputError += string.Format(Texts.AppResourceTexts.frmErrorRequiredField, Texts.AppResourceTexts.frmStrasse) + "\r\n\r\n";
                        hasErrors = true;
                    }

                    if (comboBoxHnr.IsInputInvalid(out hnr))
                    {
                        inputError +=  string.Format(Texts.AppResourceTexts.frmErrorRequiredField, Texts.AppResourceTexts.frmHnr) + "\r\n\r\n";
                        hasErrors = true;
                    }

                    if (comboBoxPlz.IsInputInvalid(out plz))
                    {
                        inputError += string.Format(Texts.AppResourceTexts.frmErrorRequiredField, Texts.AppResourceTexts.frmPlz) + "\r\n\r\n";
                        hasErrors = true;
                    }

                    if (comboBoxOrt.IsInputInvalid(out ort))
                    {
                        inputError += string.Format(Texts.AppResourceTexts.frmErrorRequiredField, Texts.AppResourceTexts.frmOrt) + "\r\n\r\n";
                        hasErrors = true;
                    }

                    if (entryGebDatum.isInputInvalid(@"\w+", out gebDatum))
                    {
                        inputError += string.Format(Texts.AppResourceTexts.frmErrorRequiredField, entryGebDatum.Placeholder) + "\r\n\r\n";
                        hasErrors = true;
                    }

                    // A missing picked date blocks sending but adds no message of its own.
                    if (SelectedGebDate == null)
                        hasErrors = true;

                    if (entrySecurityCode.isInputInvalid(@"\w+", out sicherheitscode))
                    {
                        inputError += string.Format(Texts.AppResourceTexts.frmErrorRequiredField, entrySecurityCode.Placeholder) + "\r\n\r\n";
                        hasErrors = true;
                    }

                    if (hasErrors)
                    {
                        App.GetMessageBoxDialog(Texts.AppResourceTexts.dlgTitleError, inputError, App.MessageBoxButtons.Ok);
                        return;
                    }

                    // The overlay stays on until the finally block, whichever status the server
                    // returns.
                    busyLoader.setLoading(true);

                    try
                    {
                        // Sends the form values for this item. The status in the first entry
                        // decides the next step: -1 means not allowed, -2 means a reload showing
                        // textalreadyvoted, and 0 means a normal reload with the voting options.
                        // Any other status changes nothing.
                        List<jsonStatusResponse> result = await connection.setTelevotingAccessJson(this.itemData.onrAsInt, vorname, nachname, plz, ort, strasse, hnr, gebDatum, sicherheitscode);

                        if (result == null || result.Count == 0)
                            MainThread.BeginInvokeOnMainThread(() => App.GetMessageBoxDialog(Texts.AppResourceTexts.dlgTitleError, Texts.AppResourceTexts.dlgErrCouldNotLoadData, App.MessageBoxButtons.Ok));
                        else if (result[0].status == -1)
                            MainThread.BeginInvokeOnMainThread(() => App.GetMessageBoxDialog(Texts.AppResourceTexts.dlgTitleError, Texts.AppResourceTexts.frmNotAllowedToVote, App.MessageBoxButtons.Ok));
                        else if (result[0].status == -2)
                        {
                            // With PageReload set, the reload skips both the form and the voting
                            // options. Because votingStatus is -2, the description becomes
                            // textalreadyvoted.
                            this.votingStatus = result[0].status;
                            this.afterLogin = true;
                            this._loaderData.PageReload = true;

                            LoadDetailData(connection, this._loaderData, false);
                        }
                        else if (result[0].status == 0)
                        {
                            // PageReload is left unchanged here, so with afterLogin set the reload
                            // takes the normal path and shows the options. The form values stay in
                            // the fields for the vote call.
                            this.afterLogin = true;
                            LoadDetailData(connection, this._loaderData, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex.ToString());

                        busyLoader.setLoading(false);
                    }
                    finally
                    {
                        busyLoader.setLoading(false);
                    }
                };

                // Order on screen: names, street and house number, postal code and place, then
                // birth date and code.
                infoStackLayout.Children.Add(grid);
                infoStackLayout.Children.Add(gridadress);
                infoStackLayout.Children.Add(gridMothername);
                infoStackLayout.Children.Add(extraGrid);

                addContainer(ContainerType.Content, button);

                // Sets the default date shown when the picker opens. The SelectionChanged this
                // raises is ignored because of datePickerInit.
                datePickerGebDatum.SelectedDate = DateTime.Now.AddYears(-18);

                return;
            }

            // Picks the text shown above the options. A first load shows itemData.text. A reload
            // after a vote shows textvotesuccess, for example with votingStatus still
            // int.MinValue, or textalreadyvoted when votingStatus is -2. A reload after
            // show-results shows no text at all.
            description = _loaderData.PageReload ? (!ButtonShowResultClicked ? (votingStatus == -2 ? itemData.textalreadyvoted : itemData.textvotesuccess) : null) : itemData.text;
            if (!String.IsNullOrEmpty(description))
            {
                if (isContentShown)
                    addContainer(ContainerType.Line, LayoutSettings.getLayoutLine());
                isContentShown = true;

                // Add description text
                TorreviaWebView webViewDescription = new TorreviaWebView();

                webViewDescription.HtmlBodyContent = description;
                addContainer(ContainerType.FullWidth, webViewDescription);
            }

            // Levels 0, 1, 4, 5 and higher always reach the options branch. Levels 2 and 3 reach
            // it only when canvote is set; otherwise textalreadyvoted is shown on a first load.
            if (this.itemData.sicherheitsstufe < 2 || this.itemData.sicherheitsstufe > 3 || this.itemData.canvote)
            {
                // Options appear only on a first load of an item that has not expired. On a reload
                // this is skipped, so the results section can follow.
                if (!this.itemData.abgelaufen && !_loaderData.PageReload)
                {
                    contentShown = true;

                    if (isContentShown)
                        addContainer(ContainerType.Line, LayoutSettings.getLayoutLine());
                    isContentShown = true;

                    slValues = new StackLayout();

                    addContainer(ContainerType.Content, slValues);

                    // Add voting options
                    foreach (televotingItemWert w in this.itemData.Werte)
                    {
                        // The first column holds the 60-wide icon and the second holds the option
                        // label.
                        Grid gr = new Grid();
                        gr.ColumnDefinitions.Add(new ColumnDefinition { Width = 60 });
                        gr.ColumnDefinitions.Add(new ColumnDefinition());
                        gr.RowSpacing = 6;

                        FontAwesomeIconTextLabel radioIcon = new FontAwesomeIconTextLabel()
                        {
                            CustomFont = TextLabel.FontStyle.FontAwesomeRegular,
                            FontSize = LayoutDimensions.Instance.appContainerHeight * 0.041,
                            Text = (this.itemData.votingtyp == 160 ? FontAwesome.FASquare : FontAwesome.FACircle),
                        };

                        radioIcon.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorAction"));
                        // Tag holds the checked state as a bool. It is the only record of the
                        // selection read by the vote handler.
                        radioIcon.Tag = false;

                        TextLabel lblDescription = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
                        lblDescription.Text = w.Bezeichnung;
                        lblDescription.VerticalOptions = LayoutOptions.Center;

                        // The icon is wrapped in an AbsoluteLayout. The tap and vote handlers
                        // reach it through that exact nesting, Grid then first child then first
                        // child.
                        gr.Add(new AbsoluteLayout() { Children = { radioIcon } }, 0, 0);
                        gr.Add(lblDescription, 1, 0);

                        this.slValues.Children.Add(gr);

                        TapGestureRecognizer tgr = new TapGestureRecognizer();
                        gr.GestureRecognizers.Add(tgr);

                        tgr.Tapped += (sender, e) =>
                        {
                            // The sender is the tapped Grid, and its index in slValues matches its
                            // option in Werte.
                            selectedIndex = this.slValues.Children.IndexOf((Grid)sender);
                            if (this.itemData.votingtyp == 160)
                            {
                                FontAwesomeIconTextLabel icon = (FontAwesomeIconTextLabel)((AbsoluteLayout)((Grid)this.slValues.Children[selectedIndex]).Children[0]).Children[0];
                                // Multiple choice: only the tapped option toggles, for example
                                // checked to unchecked and back.
                                icon.Tag = !((bool)icon.Tag);
                                icon.Text = !((bool)icon.Tag) ? FontAwesome.FASquare : FontAwesome.FACheckSquare;
                            }
                            else
                            {
                                // Single choice: the tapped grid becomes checked and every other
                                // grid becomes unchecked.
                                foreach (Grid g in this.slValues.Children)
                                {
                                    FontAwesomeIconTextLabel icon = (FontAwesomeIconTextLabel)((AbsoluteLayout)g.Children[0]).Children[0];
                                    icon.Tag = (g == sender);
                                    icon.Text = !((bool)icon.Tag) ? FontAwesome.FACircle : FontAwesome.FACheckCircle;
                                }
                            }
                        };
                    }
                    // Add vote
                    TorreviaIconButton vote = new TorreviaIconButton(Texts.AppResourceTexts.lblTvVote);
                    // Collects the onrAsInt of each option whose icon Tag is true, in Werte order,
                    // and sends them with the stored form values. For example, if the second and
                    // third of three options are checked, keys holds those two numbers.
                    vote.Tapped += async (sender, e) =>
                    {
                        this.busyLoader.setLoading(true);

                        var keys = new List<int>();
                        for (int i = 0; i < this.itemData.Werte.Count; i++)
                        {
                            if ((bool)((FontAwesomeIconTextLabel)((AbsoluteLayout)((Grid)this.slValues.Children[i]).Children[0]).Children[0]).Tag)
                                keys.Add(this.itemData.Werte[i].onrAsInt);
                        }

                        try
                        {
                            List<jsonStatusResponse> result = await connection.setTelevotingJson(this.itemData.onrAsInt, keys, vorname, nachname, plz, ort, strasse, hnr, gebDatum, sicherheitscode);

                            // The overlay is cleared here only for the error case and status -1.
                            // Status -2 and status 0 leave it on and start a reload.
                            if (result == null || result.Count == 0)
                            {
                                App.GetMessageBoxDialog(Texts.AppResourceTexts.dlgTitleError, Texts.AppResourceTexts.dlgErrCouldNotSaveTv, App.MessageBoxButtons.Ok);
                                this.busyLoader.setLoading(false);
                            }
                            else if (result[0].status == -1) // Kein Voting möglich
                                this.busyLoader.setLoading(false);
                            else if (result[0].status == -2) // Anmeldung zuvor
                            {
                                this.votingStatus = result[0].status;
                                // Both answers set PageReload, so the reload leaves out the
                                // options and shows the results section when showergebnis is set.
                                // Status -2 also switches the text to textalreadyvoted.
                                this._loaderData.PageReload = true;
                                LoadDetailData(connection, this._loaderData, false);
                            }
                            else if (result[0].status == 0) // OK
                            {
                                this._loaderData.PageReload = true;
                                LoadDetailData(connection, this._loaderData, false);
                            }
                        }
                        catch (Exception ex)
                        {
                            App.GetMessageBoxDialog(Texts.AppResourceTexts.dlgTitleError, Texts.AppResourceTexts.dlgErrCouldNotSaveTv, App.MessageBoxButtons.Ok);
                            Logger.Log(ex.ToString());

                            this.busyLoader.setLoading(false);
                        }
                    };
                    addContainer(ContainerType.Content, vote);

                    // The show-results button is never offered for sicherheitsstufe 5.
                    if (this.itemData.showergebnis && this.itemData.sicherheitsstufe != 5)
                    {
                        // Add "Show results" button
                        TorreviaIconButton showResult = new TorreviaIconButton(Texts.AppResourceTexts.lblTvShowResult);

                        // Sends the vote call with null keys and ignores its answer. It then
                        // reloads with PageReload and ButtonShowResultClicked set, so the next
                        // page shows results without description or options.
                        showResult.Tapped += async (sender, e) =>
                        {
                            this.busyLoader.setLoading(true);

                            try
                            {
                                List<jsonStatusResponse> checkResult = await connection.setTelevotingJson(this.itemData.onrAsInt, null, vorname, nachname, plz, ort, strasse, hnr, gebDatum, sicherheitscode);
                                this._loaderData.PageReload = true;
                                this.ButtonShowResultClicked = true;
                                this.LoadDetailData(connection, this._loaderData, false);
                            }
                            catch (Exception ex)
                            {
                                App.GetMessageBoxDialog(Texts.AppResourceTexts.dlgTitleError, Texts.AppResourceTexts.dlgErrCouldNotLoadData, App.MessageBoxButtons.Ok);
                                Logger.Log(ex.ToString());

                                this.busyLoader.setLoading(false);
                            }
                        };
                        addContainer(ContainerType.Content, showResult);
                    }
                }
            }
            else if (!_loaderData.PageReload)
            {
                if (isContentShown)
                    addContainer(ContainerType.Line, LayoutSettings.getLayoutLine());
                isContentShown = true;

                TorreviaWebView webViewMessage = new TorreviaWebView();
                webViewMessage.HtmlBodyContent = this.itemData.textalreadyvoted;
                addContainer(ContainerType.FullWidth, webViewMessage);
            }

            // Results are shown whenever voting options were not built on this load, for example
            // on any reload or for an expired item.
            if (itemData.showergebnis && !contentShown)
            {
                if (isContentShown)
                    addContainer(ContainerType.Line, LayoutSettings.getLayoutLine());
                isContentShown = true;

                int currentRow = 0;
                double totalCount = 0;
                TextLabel lblValue;

                // Sums the votes of all options. Shares and bar widths are each option's Anzahl
                // divided by this total.
                if (this.itemData.Werte != null)
                {
                    foreach (televotingItemWert w in this.itemData.Werte)
                    {
                        totalCount = totalCount + w.Anzahl;
                    }
                }

                Grid gr = new Grid();
                gr.ColumnDefinitions.Add(new ColumnDefinition { Width = 60 });
                gr.ColumnDefinitions.Add(new ColumnDefinition());
                gr.RowSpacing = 2;
                gr.ColumnSpacing = 2;

                // Rows are added one by one. With two options the layout is header at row 0,
                // spacer 1, label 2, share and bar 3, spacer 4, label 5, share and bar 6, and the
                // total at row 7.
                addContainer(ContainerType.Content, gr);

                // Add "Ergebnis"
                lblValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
                lblValue.Text = Texts.AppResourceTexts.lblTvErgebnis;
                gr.Add(lblValue, 0, currentRow);
                Grid.SetColumnSpan(lblValue, 2);
                gr.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                currentRow++;

                // With no votes at all, only the header and a total of 0 appear. This also keeps
                // the division below from running with a zero total.
                if (totalCount > 0)
                {
                    // Add values
                    foreach (televotingItemWert w in this.itemData.Werte)
                    {
                        // A fixed 5-unit spacer row separates one option from the next.
                        gr.RowDefinitions.Add(new RowDefinition { Height = 5 });
                        currentRow++;

                        lblValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                        lblValue.Text = w.Bezeichnung;
                        gr.Add(lblValue, 0, currentRow);
                        Grid.SetColumnSpan(lblValue, 2);
                        gr.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                        currentRow++;

                        lblValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                        // Shown as a whole percentage. For example, 1 vote of 4 gives 0.25, which
                        // appears as 25%.
                        lblValue.Text = $"{w.Anzahl / totalCount:0%}";
                        gr.Add(lblValue, 0, currentRow);

                        AbsoluteLayout alSub = new AbsoluteLayout();
                        BoxView bv = new BoxView
                        {
                            Color = w.getColor(w.Farbe),
                        };
                        // Width and height are proportional, so the bar fills the same share of
                        // the column as the percentage. For example, 0.25 covers a quarter of the
                        // width at full row height.
                        AbsoluteLayout.SetLayoutFlags(bv, AbsoluteLayoutFlags.WidthProportional | AbsoluteLayoutFlags.HeightProportional);

                        AbsoluteLayout.SetLayoutBounds(bv, new Rect(0, 0, w.Anzahl / totalCount, 1));
                        alSub.Children.Add(bv);

                        gr.Add(alSub, 1, currentRow);
                        gr.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                        currentRow++;
                    }
                }

                // Add total
                lblValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
                // The summed total goes into the lblTvTotal format text and spans both columns as
                // the last row.
                lblValue.Text = string.Format(Texts.AppResourceTexts.lblTvTotal, totalCount);
                gr.Add(lblValue, 0, currentRow);
                Grid.SetColumnSpan(lblValue, 2);
                gr.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                currentRow++;
            }
        }
        /// <summary>
        /// Adds nothing and leaves back navigation to the base view.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }
    }
}
