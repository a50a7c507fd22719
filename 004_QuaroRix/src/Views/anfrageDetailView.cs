/*
 * Builds a detail screen with two modes, chosen by the loading data. With a positive DetailOnr it
 * fetches one stored request and shows its category, HTML text, attached files, and each answer
 * with a reply button. Otherwise it builds an input form for a new request or a reply, prefilled
 * from local settings and, for a reply, from the AnfrageAntwortHelper passed in as source item;
 * the form may add a category combo, photo attachments and a map with a marker. On send, the
 * fields are validated and contact data stored, then httpConnection.setAnfrage uploads text,
 * coordinates, photos, answer id and category, after which the form is cleared and a push tag and
 * the request list are triggered. addFoto, ClearAnfrageForm, BuildIconTextButtons and
 * GetLayerChoiceLayout share the controls, fotoFiles, slFiles, map and showBaseMap fields set up
 * in loadDetailData, so they only work once it has built the form.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui.Maps;
using System.Collections.ObjectModel;

namespace QuaroRix.Views
{
    public class anfrageDetailView : MasterDetailView
    {
        /// <summary>
        /// Connection handed to loadDetailData, kept so the send handler and the push-tag callbacks
        /// can still reach setAnfrage and its Gnr after loading has finished.
        /// </summary>
        private Gem2GoHttpConnection httpConnection;
        /// <summary>
        /// When true, the category combo is never built, and the send handler may instead take the
        /// category id from data.TypoId, provided that id appears in the fetched category list.
        /// </summary>
        private bool usedForTypo = false;
        /// <summary>
        /// Photos picked for upload. Created only when the extended form is shown with KioskGnr
        /// zero; otherwise it stays null and setAnfrage receives null for both the stream array and
        /// the file-name array. addFoto keeps it at four entries at most, with no two sharing a
        /// file name.
        /// </summary>
        private List<App.FotoData> fotoFiles;
        /// <summary>
        /// Busy overlay supplied by the caller. It is switched on around the GPS lookup and around
        /// the upload, and switched off again on both the success and the failure path.
        /// </summary>
        private busyIndicatorView busyLoader;
        /// <summary>
        /// Horizontal thumbnail strip paired with fotoFiles: each list entry has one thumbnail
        /// here, and the strip is hidden whenever the list becomes empty. It stays null when the
        /// photo section isn't built, which ClearAnfrageForm checks before touching it.
        /// </summary>
        private StackLayout slFiles;

        /// <summary>
        /// Form inputs, created in the new-request branch of loadDetailData and read by the send
        /// handler and by ClearAnfrageForm.
        /// </summary>
        private TorreviaMaterialTextField entryName;
        private TorreviaMaterialTextField entryAnschrift;
        private TorreviaMaterialTextField entryEMail;
        private TorreviaMaterialTextField entryTelefon;
        private TorreviaMaterialTextField entryBetreff;
        private TorreviaMaterialEditor editorAnfrage;
        /// <summary>
        /// Built only when the category list has more than one entry and usedForTypo is false. The
        /// send handler tests it for null to choose between its selection and the TypoId fallback.
        /// </summary>
        private TorreviaFilterCombo comboKategorie;

        /// <summary>
        /// Created only when the extended form runs with KioskGnr zero and the loading data carries
        /// real coordinates. The send handler and the map-type taps reach it through this field; a
        /// null map means no coordinates are sent.
        /// </summary>
        private MapViewRender map;
        /// <summary>
        /// True when the instance config has a base map and its Lkz equals "A". It decides whether
        /// the base-map layer is offered and whether a stored "Basemap" choice is honoured.
        /// </summary>
        private bool showBaseMap = false;

        public override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }
        /// <summary>
        /// Passes fixed flags to MasterDetailView and keeps the header as the additional title. The
        /// content is built later, in loadDetailData.
        /// </summary>
        public anfrageDetailView(busyIndicatorView biv, string header, bool usedForTypo = false) : base(false, header, true, false)
        {
            additionalTitle = header;
            busyLoader = biv;
            this.usedForTypo = usedForTypo;
        }
        /// <summary>
        /// Opens a tapped attachment. Only ItemTappedEventArgs whose Item is a dateiItem lead to an
        /// action; any other argument, including a null item, is ignored.
        /// </summary>
        protected virtual void DoSwitchContent(object sender, EventArgs e, Gem2GoHttpConnection.Gem2GoFunktion fnkt)
        {
            if (e is ItemTappedEventArgs && ((ItemTappedEventArgs)e).Item is dateiItem)
            {
                // Copies the attachment's label, URL, size and extension into a FileData and
                // raises a File action, leaving the file handling to the host.
                OnSwitchContent(sender, new ActionLoadEventArgs() { TypeOfAction = ActionType.File, ActionValue = new FileData() { FileBez = ((dateiItem)((ItemTappedEventArgs)e).Item).dateibez, FileUrl = ((dateiItem)((ItemTappedEventArgs)e).Item).datei, FileSize = ((dateiItem)((ItemTappedEventArgs)e).Item).dateisize, FileExtension = ((dateiItem)((ItemTappedEventArgs)e).Item).fileextenstion } });
            }
        }
        /// <summary>
        /// Called with the connection and the loading data. Each network call blocks on .Result, so
        /// the whole screen is built synchronously. Data that isn't an AnfrageDetailLoadingData is
        /// ignored and leaves the view empty.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // Stored before any network call, so later handlers use the same connection that
            // loaded the screen.
            httpConnection = connection;
            var loadingData = data as AnfrageDetailLoadingData;
            if (loadingData != null)
            {
                // A positive DetailOnr selects the read-only display of an existing request; zero
                // or a negative value builds the input form instead.
                if (loadingData.DetailOnr > 0)
                {
                    // The request is looked up by detail id, its OnrGnr and this device's id.
                    // AppUniqueDeviceId is used when set, DeviceRegistrationId otherwise, and the
                    // id is escaped for the query string.
                    var loadedDataList = connection.getDataList<jsonAnfrageListItem>(Gem2GoHttpConnection.Gem2GoFunktion.anfrage.ToString(), new KeyValuePair<string, string>("deviceId", Uri.EscapeDataString(Gem2GoHttpConnection.AppUniqueDeviceId ?? Gem2GoHttpConnection.DeviceRegistrationId)), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
                    // Exactly one match is required. An empty list, several matches or a null
                    // result render nothing beyond the base view.
                    if (loadedDataList != null && loadedDataList.Count == 1)
                    {
                        anfrageItem itemData = new anfrageItem();
                        // Converts the JSON row into an anfrageItem, which supplies the title,
                        // subtitle, category, HTML text, files and answers used below.
                        itemData.loadFromJson(httpConnection.Gnr, false, loadedDataList[0]);
                        LoadStartElements(null, itemData.Title, itemData.SubTitle, !hasActionBarItems(), true);
                        addActionsGrid();
                        // Category row: a bold label in an auto-width column and the value in the
                        // remaining width. It is left out when the request has no category text.
                        if (!String.IsNullOrEmpty(itemData.typobez))
                        {
                            Grid typobezLayout = new Grid() { ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3), ColumnDefinitions = { new ColumnDefinition() { Width = GridLength.Auto }, new ColumnDefinition() } };
                            Label lb = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
                            lb.Text = AppResourceTexts.lblKategorie + ": ";
                            typobezLayout.Add(lb, 0, 0);
                            lb = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                            lb.Text = itemData.typobez;
                            typobezLayout.Add(lb, 1, 0);
                            addContainer(ContainerType.Content, typobezLayout, true, true);
                        }
                        // The request body is HTML and gets a full-width web view; empty text adds
                        // nothing.
                        if (!String.IsNullOrEmpty(itemData.text))
                        {
                            TorreviaWebView wv = new TorreviaWebView(false, false, true);
                            wv.HtmlBodyContent = itemData.text;
                            addContainer(ContainerType.FullWidth, wv, true, true);
                        }
                        // Attachments appear as a list only when at least one file exists.
                        if (itemData.dateien != null && itemData.dateien.Count>0)
                        {
                            TorreviaCollectionView itemList = new TorreviaCollectionView();
                            // A tap turns the selection into an ItemTappedEventArgs for
                            // DoSwitchContent, then clears the selection so the same file can be
                            // opened again. Clearing raises this handler once more with a null
                            // item, which DoSwitchContent ignores because null is no dateiItem.
                            itemList.SelectionChanged += (sender, e) =>
                            {
                                var e2 = new ItemTappedEventArgs(itemList.SelectedItem, itemList.SelectedItem, 0);
                                DoSwitchContent(sender, e2, Gem2GoHttpConnection.Gem2GoFunktion.datei);
                                itemList.SelectedItem = null;
                            };
                            var templates = new TorreviaTemplates();
                            itemList.ItemTemplate = templates.BasicTemplate(false, true);
                            // Wraps the files as itemBase entries so the shared BasicTemplate can
                            // bind them.
                            var loadeddata = new ObservableCollection<itemBase>(itemData.dateien);
                            itemList.ItemsSource = loadeddata;
                            addContainer(ContainerType.ListOnDetail, itemList, true, true);
                        }
                        // Each answer gets a date row, its HTML body and its own reply button, in
                        // the order of the answers list.
                        if (itemData.antworten != null)
                        {
                            foreach (var answer in itemData.antworten)
                            {
                                Grid labelLayout = new Grid() { ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3), ColumnDefinitions = { new ColumnDefinition() { Width = GridLength.Auto }, new ColumnDefinition() } };
                                Label lb = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
                                lb.Text = AppResourceTexts.lblDatum + ": ";
                                labelLayout.Add(lb, 0, 0);
                                lb = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                                // The answer time is converted to local time and shown as
                                // day.month.year with a 24-hour time.
                                lb.Text = answer.datum.ToLocalTime().ToString("dd.MM.yyyy HH:mm");
                                labelLayout.Add(lb, 1, 0);
                                addContainer(ContainerType.FormInput, labelLayout, true, true);
                                TorreviaWebView wv = new TorreviaWebView(false, false, true);
                                wv.HtmlBodyContent = answer.text;
                                addContainer(ContainerType.FullWidth, wv, true, true);
                                TorreviaButton button = new TorreviaButton(AppResourceTexts.btnAntworten);
                                addContainer(ContainerType.FormInput, button, true, true);
                                // The reply button opens this view type again through GenericView,
                                // with an AnfrageAntwortHelper holding the request and this
                                // answer's id. The form branch below reads that helper as
                                // srcAnfrage, prefills the fields from it and sends the answer id.
                                button.Tapped += (s,e) =>
                                {
                                    OnSwitchContent(this, new LoadContentEventArgs(){ SourceItemData = new QuaroRix.Views.anfrageDetailView.AnfrageAntwortHelper() { anfrage = itemData, antwortOnr = answer.onrAsInt }, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.anfrage, Target = LoadContentEventArgs.SwitchTarget.GenericView });
                                };
                            }
                        }
                    }
                }
                else
                {
                    // Categories and their combo entries stay null unless the extended form is
                    // requested.
                    List<jsonTypoListItem> kategorien = null;
                    List<TorreviaFilterObj> kategorienFilterObjs = null;
                    if (loadingData.erweiterteAnfrage)
                    {
                        // Fetches the category list for the key "ANFRAGE", blocking like the other
                        // loads.
                        kategorien = connection.getDataList<jsonTypoListItem>(Gem2GoHttpConnection.Gem2GoFunktion.typolist.ToString(), new KeyValuePair<string, string>("katid", "ANFRAGE")).Result;
                        // A single category offers no choice, so the combo is built only for two
                        // or more categories, and never in usedForTypo mode. Example: three
                        // categories produce four entries, a "no selection" entry with value 0
                        // followed by each category's id and name.
                        if (kategorien != null && kategorien.Count() > 1 && !usedForTypo)
                        {
                            kategorienFilterObjs = new List<TorreviaFilterObj>();
                            kategorienFilterObjs.Add(new TorreviaFilterObj { Value = 0, Text = AppResourceTexts.lblKeineAuswahl });
                            foreach (var kat in kategorien)
                            {
                                kategorienFilterObjs.Add(new TorreviaFilterObj { Value = kat.onrAsInt, Text = kat.bez });
                            }
                        }
                    }

                    textItem datenschutzTextData = null;
                    // Server text for the top of the form, queried without parameters. It is
                    // ignored unless exactly one entry comes back.
                    var textListJson = connection.getDataList<jsonTextListItem>(Gem2GoHttpConnection.Gem2GoFunktion.anfragetext.ToString(), null).Result;
                    if (textListJson != null && textListJson.Count == 1)
                    {
                        datenschutzTextData = new textItem();
                        datenschutzTextData.loadFromJson(connection.Gnr, false, textListJson[0]);
                    }

                    datenschutzItem datenschutzItem = null;
                    // Collects candidates for the privacy link. The entry whose Gnr matches the
                    // current connection supplies the name and Gnr of the privacy item.
                    var connections = new List<gemeindeFavorite>();
                    // In kiosk mode, only the kiosk's stored configuration is used. With no stored
                    // row the list stays empty and no privacy link is shown.
                    if (App.KioskGnr>0)
                    {
                        var kioskConfig = SqlDatabase.gemeindeKonfigGet(App.KioskGnr);
                        if (kioskConfig != null) connections.Add(new gemeindeFavorite() { Gnr = kioskConfig.Gnr, Name = kioskConfig.MobileName, HasApp = true });
                    }
                    else if (App.ApplicationRunAs == App.AppRunAs.CompanyGreen)
                    {
                        // Same single-entry lookup, but for a fixed configuration number in this
                        // run mode.
                        var kioskConfig = SqlDatabase.gemeindeKonfigGet(20112);
                        if (kioskConfig != null) connections.Add(new gemeindeFavorite() { Gnr = kioskConfig.Gnr, Name = kioskConfig.MobileName, HasApp = true });
                    }
                    else
                    {
                        // Otherwise the entries of Tools.gemeinden are joined with the stored
                        // favorites, most recently used first; only entries that are stored
                        // favorites survive the join. When Tools.gemeinden is null or empty, the
                        // current instance config is the only candidate.
                        var favorites = Tools.gemeinden;
                        // The flags are made exclusive: HasAmtswege is kept only without HasApp,
                        // and HasMapfinder only without both. For example, HasApp true with
                        // HasAmtswege true gives HasAmtswege false.
                        if (favorites != null && favorites.Any()) connections = new List<gemeindeFavorite>(from gmd in favorites join fav in SqlDatabase.gemeindeFavoriteGetList() on gmd.Gnr equals fav.Gnr orderby fav.LastUsed descending select new gemeindeFavorite() { Gnr = gmd.Gnr, Name = gmd.Name, LastUsed = fav.LastUsed, HasApp = gmd.HasApp, HasAmtswege = gmd.HasAmtswege && !gmd.HasApp, HasMapfinder = gmd.HasMapfinder && !gmd.HasAmtswege && !gmd.HasApp, Width = LayoutDimensions.Instance.appContainerWidthCurrent });
                        else connections.Add(new gemeindeFavorite() { Gnr = Tools.instanceConfig.Gnr, Name = Tools.instanceConfig.GemeindeName, HasApp = Tools.instanceConfig.HasApp });
                    }

                    // When no candidate matches connection.Gnr, datenschutzItem stays null and the
                    // intro is built without the privacy link.
                    if (connections != null && connections.Any(a=> a.Gnr == connection.Gnr))
                    {
                        var connectionSettings = connections.FirstOrDefault(a => a.Gnr == connection.Gnr);
                        // A null name becomes an empty label; any other name is trimmed.
                        datenschutzItem = new datenschutzItem() { Bezeichnung = connectionSettings.Name != null ? connectionSettings.Name.Trim() : "", Text=AppResourceTexts.txtDatenschutzInfo, Gnr = connectionSettings.Gnr, onrgnr = connectionSettings.Gnr.ToString(), HasApp = connectionSettings.HasApp };
                    }
                    
                    // Default subject: a textItem source contributes its Text, and a feedItem
                    // sender appends " - " plus its Bezeichnung. Example: source text "Road works"
                    // and sender "Town news" give "Road works - Town news"; with only the sender,
                    // the subject starts with " - ". The checks compare exact types, so subclasses
                    // don't count.
                    string anfrageIntro = "";
                    if (data != null && data.SourceItem != null && data.SourceItem.GetType() == typeof(textItem))
                    {
                        anfrageIntro += ((textItem)data.SourceItem).Text;
                    }
                    if (data != null && data.SenderItem != null && data.SenderItem.GetType() == typeof(feedItem))
                    {
                        anfrageIntro += " - " + ((feedItem)data.SenderItem).Bezeichnung;

                    }
                    // The title comes from the source item when there is one; unlike the display
                    // branch, no subtitle is shown.
                    LoadStartElements(null, loadingData != null && loadingData.SourceItem!=null ? loadingData.SourceItem.Title : null, null,false, false, true);
                    AnfrageAntwortHelper srcAnfrage = null;
                    // A reply opened from an answer button arrives as an AnfrageAntwortHelper, and
                    // its presence switches the form into reply mode.
                    if (loadingData.SourceItem is AnfrageAntwortHelper)
                    {
                        srcAnfrage = loadingData.SourceItem as AnfrageAntwortHelper;
                    }

                    // The shortcut to the user's own requests is created for the extended form
                    // only when not replying, and added only when KioskGnr isn't positive.
                    if (loadingData.erweiterteAnfrage && srcAnfrage==null)
                    {
                        TorreviaButton btnMeineAnfragen = new TorreviaButton(AppResourceTexts.btnMeineAnfragen);
                        btnMeineAnfragen.Tapped += (s, e) =>
                        {
                            SwitchToMeineAnfragen(AppResourceTexts.btnMeineAnfragen);
                        };
                        if (App.KioskGnr <= 0) addContainer(ContainerType.FormInput, btnMeineAnfragen, true, true);
                    }
                    var lbIntro = new TorreviaWebView(false, false, false) {VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand};
                    // Link handling in the intro HTML. Web, mail and phone links go to the host as
                    // a Web action, and gem2go links containing "datenschutzlist" open the privacy
                    // text view. about:blank returns false; every other URL, including other
                    // gem2go links, returns true.
                    lbIntro.OnNavigateTo += (s, u) =>
                    {
                        var url = u.ToString();
                        if (url.StartsWith("http") || url.StartsWith("mailto") || url.StartsWith("tel"))
                        {
                            OnSwitchContent(this, new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = url });
                            return true;
                        }
                        else if (url.StartsWith("gem2go"))
                        {
                            if (url.IndexOf("datenschutzlist") >= 0)
                            {
                                // The privacy view receives datenschutzItem. When it is null, the
                                // intro built below contains no such link.
                                OnSwitchContent(this, new LoadContentEventArgs{ Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.getText, SourceItemData = datenschutzItem});
                            }
                        }
                        else if (url.StartsWith("about:blank"))
                        {
                           return false;
                        }
                        return true;
                    };
                    string anfrageIntroText = null;
                    // Server text that is absent or shorter than ten characters is dropped, and
                    // the built-in intro is used instead. For example, a 6-character text falls
                    // back, while a 10-character one is shown. Setting datenschutzTextData to null
                    // keeps the later branches from reusing the short text.
                    if ((datenschutzTextData == null || String.IsNullOrEmpty(datenschutzTextData.Text) || datenschutzTextData.Text.Length < 10))
                    {
                        anfrageIntroText = AppResourceTexts.lblAnfrageEinleitungstext;
                        datenschutzTextData = null;
                    }
                    
                    // There are four outcomes. With a privacy item, the intro ends with the
                    // privacy link, placed either after the built-in intro and required-field note
                    // or after the server text and that note. Without one, either the built-in
                    // intro and note or the server text alone appear, with no link.
                    if (datenschutzItem != null)
                    {
                        if (anfrageIntroText != null) lbIntro.HtmlBodyContent = "<p>"+anfrageIntroText+AppResourceTexts.lblPflichtfelderbeschriftung+ "<br/ ><a href=\"gem2go://datenschutzlist\">" + AppResourceTexts.txtDatenschutzInfo + "</a></p>";
                        else  lbIntro.HtmlBodyContent = (datenschutzTextData != null && !String.IsNullOrEmpty(datenschutzTextData.Text) ? datenschutzTextData.Text : "")+ AppResourceTexts.lblPflichtfelderbeschriftung + "<p><a href=\"gem2go://datenschutzlist\">" + AppResourceTexts.txtDatenschutzInfo + "</a></p>";
                    }
                    else
                    {
                        lbIntro.HtmlBodyContent = (anfrageIntroText != null ? "<p>" + anfrageIntroText + AppResourceTexts.lblPflichtfelderbeschriftung+"</p>" : "") + (datenschutzTextData != null && !String.IsNullOrEmpty(datenschutzTextData.Text) ? datenschutzTextData.Text : "");
                    }
                    
                    addContainer(ContainerType.Content, lbIntro, true, true);

                    // Container for all form rows. Each input sits in its own padded StackLayout,
                    // so its left and right spacing match the rest of the page.
                    StackLayout requestSt = new StackLayout() { Spacing = 0 };
                    addContainer(ContainerType.FullWidth, requestSt, true, true, false);
                    StackLayout nameSt = new StackLayout() { Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0) };
                    // Contact fields start from the values stored at the last send under setting
                    // owner 0. The phone falls back to the frmVorwahl text when nothing is stored.
                    entryName = new TorreviaMaterialTextField(true, true) { Placeholder = AppResourceTexts.frmName, Text = SqlDatabase.getSetting(0, userSetting.SettingType.AnfrageName, ""), ReturnType=ReturnType.Next };
                    StackLayout addressSt = new StackLayout() { Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0) };
                    // The address is the only field whose first constructor flag follows
                    // adresseRequired; the other inputs pass true.
                    entryAnschrift = new TorreviaMaterialTextField(loadingData.adresseRequired,true) { Placeholder = AppResourceTexts.frmAnschrift, Text = SqlDatabase.getSetting(0, userSetting.SettingType.AnfrageAnschrift, ""), ReturnType = ReturnType.Next };
                    StackLayout telSt = new StackLayout() { Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0) };
                    entryTelefon = new TorreviaMaterialTextField(true,true) { Placeholder = AppResourceTexts.frmTelefon, InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Telephone, Text = SqlDatabase.getSetting(0, userSetting.SettingType.AnfrageTelefon, AppResourceTexts.frmVorwahl), ReturnType = ReturnType.Next };
                    StackLayout mailSt = new StackLayout() { Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0) };
                    entryEMail = new TorreviaMaterialTextField(true,true) { Placeholder = AppResourceTexts.frmEMail, InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Email, Text = SqlDatabase.getSetting(0, userSetting.SettingType.AnfrageEmail, ""), ReturnType = ReturnType.Next };
                    StackLayout subjectSt = new StackLayout() { Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0) };
                    // The subject starts with anfrageIntro. Its return type is Done because it is
                    // the last single-line entry before the editor.
                    entryBetreff = new TorreviaMaterialTextField(true,true) { Placeholder = AppResourceTexts.frmBetreff, Text = anfrageIntro, ReturnType=ReturnType.Done };
                    editorAnfrage = new TorreviaMaterialEditor(true, true) { Placeholder = AppResourceTexts.frmAnfrage };
                    // Reply mode overwrites the stored contact values with the answered request's
                    // sender, phone and e-mail, and prefixes its subject with "AW: ". The address
                    // stays as stored.
                    if (srcAnfrage != null)
                    {
                        entryName.Text = srcAnfrage.anfrage.absender;
                        entryTelefon.Text = srcAnfrage.anfrage.tel;
                        entryEMail.Text = srcAnfrage.anfrage.email;
                        entryBetreff.Text = "AW: " + srcAnfrage.anfrage.bez;
                    }
                    // Row order is name, address, e-mail, phone and subject, then the optional
                    // category, the message, and the optional photo and map section.
                    nameSt.Children.Add(entryName);
                    requestSt.Children.Add(nameSt);
                    addressSt.Children.Add(entryAnschrift);
                    requestSt.Children.Add(addressSt);
                    mailSt.Children.Add(entryEMail);
                    requestSt.Children.Add(mailSt);
                    telSt.Children.Add(entryTelefon);
                    requestSt.Children.Add(telSt);
                    subjectSt.Children.Add(entryBetreff);
                    requestSt.Children.Add(subjectSt);
                    if (kategorienFilterObjs != null)
                    {
                        StackLayout kategorieSt = new StackLayout() {Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0) };
                        comboKategorie = new TorreviaFilterCombo(AppResourceTexts.lblKategorie, kategorienFilterObjs, null, false, true, true);
                        comboKategorie.Padding =new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)+LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4));
                        // Forwards navigation raised by the combo to the host.
                        comboKategorie.SwitchContent += (s, e) => OnSwitchContent(s, e);
                        TorreviaFilterObj selectedKategorie = null;
                        // In reply mode, the answered request's typoonr is preselected when it is
                        // a positive id present among the entries. Otherwise the first entry,
                        // value 0, is selected.
                        if (srcAnfrage != null && srcAnfrage.anfrage != null && srcAnfrage.anfrage.typoonr > 0 && kategorienFilterObjs.Any(a => (int)a.Value == srcAnfrage.anfrage.typoonr))
                        {
                            selectedKategorie = kategorienFilterObjs.FirstOrDefault(a => (int)a.Value == srcAnfrage.anfrage.typoonr);
                        }
                        if (selectedKategorie == null)
                        {
                            selectedKategorie = kategorienFilterObjs.FirstOrDefault();
                        }
                        // selectedKategorie can't be null here, since the entry list always starts
                        // with the "no selection" item.
                        comboKategorie.SetSelectedValue(selectedKategorie.Value);
                        kategorieSt.Children.Add(comboKategorie);
                        requestSt.Children.Add(kategorieSt);
                    }
                    StackLayout editorSt = new StackLayout() {Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),0) };
                    editorSt.Children.Add(editorAnfrage);
                    requestSt.Children.Add(editorSt);
                    // Photo upload and the map appear only for the extended form with KioskGnr
                    // exactly zero.
                    if (loadingData.erweiterteAnfrage && App.KioskGnr == 0)
                    {
                        fotoFiles = new List<App.FotoData>();
                        // Two equal star columns centre the file and camera buttons; the vertical
                        // padding is 2% of the container height.
                        Grid buttonGrid = new Grid() { HorizontalOptions=LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, ColumnSpacing=25, Padding = new Thickness(0, LayoutDimensions.Instance.appContainerHeight * 0.02, 0, LayoutDimensions.Instance.appContainerHeight * 0.02), RowDefinitions = { new RowDefinition() { Height = GridLength.Auto } }, ColumnDefinitions = { new ColumnDefinition() { Width = GridLength.Star }, new ColumnDefinition() { Width = GridLength.Star } } };
                        Grid btnAddFotoFile = BuildIconTextButtons("ColorPrimary", FontAwesome.FAFileUpload, "White", AppResourceTexts.btnFotoFile);
                        Grid btnAddFotoCamera = BuildIconTextButtons("ColorPrimary", FontAwesome.FACamera, "White", AppResourceTexts.btnCamera);
                        // The strip stays hidden until addFoto inserts the first thumbnail.
                        slFiles = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.Center, HeightRequest = 70, IsVisible = false, Padding = new Thickness(0, 0, 0, (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)) };
                        buttonGrid.Add(btnAddFotoFile, 0, 0);
                        buttonGrid.Add(btnAddFotoCamera, 1, 0);
                        requestSt.Children.Add(buttonGrid);
                        requestSt.Children.Add(slFiles);
                        // Both buttons route their results to addFoto, so camera shots and picked
                        // files share the four-photo limit and the duplicate-name check.
                        TapGestureRecognizer imgTapped = new TapGestureRecognizer();
                        TapGestureRecognizer imgTapped2 = new TapGestureRecognizer();
                        imgTapped.Tapped += (s, e) =>
                        {
                            App.GetCameraLauncher(new App.FotoLauncherCallback(addFoto));
                        };
                        imgTapped2.Tapped += (s, e) =>
                        {
                            App.GetFotoLauncher(true, new App.FotoLauncherCallback(addFoto));
                        };
                        btnAddFotoCamera.GestureRecognizers.Add(imgTapped);
                        btnAddFotoFile.GestureRecognizers.Add(imgTapped2);


                        // The map is shown only when both coordinates are real numbers. NaN in
                        // either one skips it and leaves map null.
                        if (!double.IsNaN(loadingData.latitude) && !double.IsNaN(loadingData.longitude))
                        {
                            // Overlay holding the map tools, stacked in the first column as rows 0
                            // to 2: current location, remove marker, map-type choice.
                            Grid mapLayerLayout = new Grid() { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3), Padding = new Thickness(LayoutDimensions.Instance.appContainerWidth * 0.02, 0, 0, LayoutDimensions.Instance.appContainerWidth * 0.02), ColumnDefinitions = { new ColumnDefinition() { Width = GridLength.Star }, new ColumnDefinition() { Width = GridLength.Star } }, RowDefinitions = { new RowDefinition() { Height = GridLength.Auto } } };

                            // Square tool buttons sized at 5% of the container height, themed
                            // white with a primary border. Their screen-reader descriptions are
                            // the label text plus the button suffix.
                            SelveRo frmDelMarker = new SelveRo() { WidthRequest = LayoutDimensions.Instance.appContainerHeight * 0.05, HeightRequest = LayoutDimensions.Instance.appContainerHeight * 0.05, StrokeThickness = 1, Radius = 8 * LayoutDimensions.Instance.reduzeFaktor };
                            frmDelMarker.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding("ColorWhite"));
                            frmDelMarker.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                            SemanticProperties.SetDescription(frmDelMarker, AppResourceTexts.lblMarkierungEntfernen + AppResourceTexts.lblSchaltfläche);
                            var iconDelMarker = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeIconInputfield);
                            iconDelMarker.Text = FontAwesome.FAMapMarkerTimes;
                            iconDelMarker.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                            frmDelMarker.Content = iconDelMarker;

                            SelveRo frmCurrentLocation = new SelveRo() { WidthRequest = LayoutDimensions.Instance.appContainerHeight * 0.05, HeightRequest = LayoutDimensions.Instance.appContainerHeight * 0.05, StrokeThickness = 1, Radius = 8 * LayoutDimensions.Instance.reduzeFaktor };
                            frmCurrentLocation.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding("ColorWhite"));
                            frmCurrentLocation.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                            SemanticProperties.SetDescription(frmCurrentLocation, AppResourceTexts.lblGps + AppResourceTexts.lblSchaltfläche);
                            var iconCurrentLocation = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeIconInputfield);
                            iconCurrentLocation.Text = FontAwesome.FAMapMarkerAlt;
                            iconCurrentLocation.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                            frmCurrentLocation.Content = iconCurrentLocation;

                            SelveRo frmL = new SelveRo() { WidthRequest = LayoutDimensions.Instance.appContainerHeight * 0.05, HeightRequest = LayoutDimensions.Instance.appContainerHeight * 0.05, StrokeThickness = 1, Radius = 8 * LayoutDimensions.Instance.reduzeFaktor };
                            frmL.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding("ColorWhite"));
                            frmL.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                            SemanticProperties.SetDescription(frmL, AppResourceTexts.txtChooseMapType + AppResourceTexts.lblSchaltfläche);
                            // Opens a bottom sheet with the map-type choice built by
                            // GetLayerChoiceLayout.
                            frmL.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() =>
                            {
                                ShowMessageInfoSheet(null, false, LoadBottomInfoSheetEventArgs.Status.Default, GetLayerChoiceLayout(), false);
                            })
                            });
                            var frmIconM = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeIconInputfield);
                            frmIconM.Text = FontAwesome.FALayerGroup;
                            frmIconM.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                            frmL.Content = frmIconM;

                            mapLayerLayout.Add(frmCurrentLocation, 0, 0);
                            mapLayerLayout.Add(frmDelMarker, 0, 1);
                            mapLayerLayout.Add(frmL, 0, 2);

                            // Removing the marker nulls markerData, so the send handler passes NaN
                            // coordinates.
                            frmDelMarker.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() =>
                            {
                                map.markerData = null;
                            })
                            });
                            // Current location. The GPS read runs on a worker thread so the busy
                            // overlay can render, and its result is applied on the main thread
                            // because it touches the map and dialogs. Without location permission
                            // the tap does nothing.
                            frmCurrentLocation.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() =>
                            {
                                if (App.CheckPermission(new App.AppPermission[] { App.AppPermission.Location }, true, null))
                                {
                                    busyLoader.setLoading(true);
                                    Task.Run(() =>
                                    {
                                        var loc = App.GetGpsLocation(false);
                                        MainThread.BeginInvokeOnMainThread(() =>
                                        {
                                            // With no location, an error dialog appears. Otherwise
                                            // the marker is set and the map centres on it with a
                                            // 500 m radius. Busy is cleared in both cases.
                                            if (loc == null)
                                            {
                                                App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.dlgGpsError, App.MessageBoxButtons.Ok, null);
                                            }
                                            else
                                            {
                                                map.markerData = new mapViewDataPin() { Latitude = loc.lat, Longitude = loc.lng, PinTitle = AppResourceTexts.lblMarker };
                                                map.MoveToRegion(Microsoft.Maui.Maps.MapSpan.FromCenterAndRadius(new Microsoft.Maui.Devices.Sensors.Location(loc.lat, loc.lng), new Microsoft.Maui.Maps.Distance(500)));
                                            }
                                            busyLoader.setLoading(false);
                                        });
                                    });
                                }
                            })
                            });

                            // The map implementation depends on whether Huawei Mobile Services are
                            // present. The second constructor argument is 16 in offline mode and
                            // 19 otherwise.
                            bool enableOfflineMode = HttpRequest.EnableOfflineMode;
                            if (Gem2GoHttpConnection.IsHuaweiMobileServicesAvailable)
                            {
                                map = new HuaweiMapViewRender(true, enableOfflineMode ? 16 : 19);
                            }
                            else
                            {
                                map = new TorreviaMapViewRender(true, enableOfflineMode ? 16 : 19);
                            }
                            map.UseMapMarker = true;
                            // The map takes half of the current container height.
                            map.HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2;
                            map.ZoomControlsEnabled = true;

                            showBaseMap = Tools.instanceConfig.HasBaseMap && Tools.instanceConfig.Lkz == "A";
                            // The stored map type defaults to "Basemap" only for a kiosk with the
                            // base map enabled, and to "Street" otherwise.
                            var savedMapType = SqlDatabase.getSetting<string>(0, userSetting.SettingType.MapType, showBaseMap && App.KioskGnr>0 ? "Basemap" : "Street");

                            // "Street" and "Satellite" parse into MapType. Any other stored value,
                            // such as "Basemap", turns on the base map when it is offered and
                            // falls back to Street otherwise.
                            if (savedMapType== "Street" || savedMapType == "Satellite")
                            {
                                //StandardMap
                                MapType selectedMapType;
                                if (Enum.TryParse(savedMapType, out selectedMapType))
                                {
                                    map.MapType = selectedMapType;
                                }
                            }
                            else
                            {
                                if (showBaseMap)
                                {
                                    //Basemap
                                    map.ShowBaseMap = true;
                                }
                                else
                                {
                                    map.MapType = MapType.Street;
                                }
                            }
                            
                            var layoutMap = new AbsoluteLayout() {WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor};
                            // The width is W − W·(30/W). With a floating-point W of 400 this gives
                            // 370, i.e. 30 units narrower than the surrounding layout.
                            map.WidthRequest = layoutMap.WidthRequest - layoutMap.WidthRequest * (30 / LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor);
                            var bView = new SelveRo() { Radius = 10 * LayoutDimensions.Instance.reduzeFaktor };
                            bView.Content = map;
                            // The tool overlay is anchored near the top-right corner, at 97%
                            // across and 3% down the layout; -1 for width and height lets it size
                            // itself.
                            AbsoluteLayout.SetLayoutBounds(mapLayerLayout, new Rect(.97, .03, -1, -1));
                            AbsoluteLayout.SetLayoutFlags(mapLayerLayout, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);
                            layoutMap.Children.Add(bView);
                            layoutMap.Children.Add(mapLayerLayout);
                            // On Huawei devices, the map layout is wrapped in a StackLayout with
                            // an explicit half height and full width.
                            if (Gem2GoHttpConnection.IsHuaweiMobileServicesAvailable)
                            {
                                var mapStack = new StackLayout() { VerticalOptions=LayoutOptions.FillAndExpand, HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2, WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor };
                                mapStack.Children.Add(layoutMap);
                                addContainer(ContainerType.Content, mapStack, false, false, false);
                            }
                            else
                            {
                                addContainer(ContainerType.Content, layoutMap, false, false, false);
                            }
                            // The initial view is centred on the loading data's coordinates with a
                            // 500 m radius.
                            map.MoveToRegion(Microsoft.Maui.Maps.MapSpan.FromCenterAndRadius(new Microsoft.Maui.Devices.Sensors.Location(loadingData.latitude, loadingData.longitude), new Microsoft.Maui.Maps.Distance(500)));
                        }
                    }
                    TorreviaIconButton btnFormularSenden = new TorreviaIconButton(AppResourceTexts.frmSend);
                    // Local flag shared by all invocations of the handler. It drops taps that
                    // arrive while validation or a send is running, and it is reset after failed
                    // validation or a finished send.
                    bool tapped = false;
                    btnFormularSenden.Tapped += async (s, et) =>
                    {
                        // A second tap while busy returns at once.
                        if (tapped) return;
                        tapped = true;
                        string errMsg = "";
                        bool invInput = false;
                        // Each field is tested with isInputInvalid; the pattern \w+ demands at
                        // least one word character, and the out value is what gets stored and
                        // sent. Only address, e-mail and phone failures add text to errMsg; name,
                        // subject and message failures just mark the input invalid.
                        if (entryName.isInputInvalid(@"\w+",out var senderName))
                        {
                            invInput = true;
                        }
                        // The address defaults to the trimmed entry text and is replaced by the
                        // validated value only when the address is required, since otherwise the
                        // && skips the call.
                        var senderAddress = (entryAnschrift.Text ?? "").Trim();
                        if (loadingData.adresseRequired && entryAnschrift.isInputInvalid(@"\w+", out senderAddress))
                        {
                            errMsg += string.Format(AppResourceTexts.frmErrorRequiredField, entryAnschrift.Placeholder) + "\r\n\r\n";
                            invInput = true;
                        }
                        // The e-mail is first checked for any word character, then against
                        // ContactData.emailValidationRegex, and both failures give the same
                        // message. The phone follows the same two steps, but only its regex
                        // failure adds a message.
                        if (entryEMail.isInputInvalid(@"\w+", out var senderMail))
                        {
                            errMsg += string.Format(AppResourceTexts.frmErrorEmail, entryEMail.Placeholder) + "\r\n\r\n";
                            invInput = true;
                        }
                        else if (entryEMail.isInputInvalid(ContactData.emailValidationRegex, out senderMail))
                        {
                            errMsg += string.Format(AppResourceTexts.frmErrorEmail, entryEMail.Placeholder) + "\r\n\r\n";
                            invInput = true;
                        }
                        if (entryTelefon.isInputInvalid(@"\w+", out var senderTel))
                        {
                            invInput = true;
                        }
                        else if (entryTelefon.isInputInvalid(ContactData.telValidationRegex, out senderTel))
                        {
                            errMsg += string.Format(AppResourceTexts.frmErrorTelNumber, entryTelefon.Placeholder) + "\r\n\r\n";
                            invInput = true;
                        }
                        if (entryBetreff.isInputInvalid(@"\w+", out var subject))
                        {
                            invInput = true;
                        }
                        if (editorAnfrage.isInputInvalid(@"\w+", out var message))
                        {
                            invInput = true;
                        }
                        
                        // Invalid input scrolls to the top, shows the red sheet only when errMsg
                        // has text, and re-enables the button. Example: an empty name alone gives
                        // no sheet, only the scroll.
                        if (invInput)
                        {
                            await scrollView.ScrollToAsync(0, 0, true);
                            if (!String.IsNullOrEmpty(errMsg)) ShowMessageInfoSheet(errMsg, true, LoadBottomInfoSheetEventArgs.Status.Red, false);
                            tapped = false;
                        }
                        else
                        {
                            // The coordinates stay NaN when no marker exists, and setAnfrage then
                            // receives NaN for both.
                            double anfrageLat = double.NaN;
                            double anfrageLng = double.NaN;
                            try
                            {
                                busyLoader.setLoading(true);
                                // Contact data are stored for the next form only when KioskGnr is
                                // zero.
                                if (App.KioskGnr == 0)
                                {
                                    // SAVE SETTINGS ---------------------------------------------------
                                    SqlDatabase.setSetting(0, userSetting.SettingType.AnfrageName, senderName);
                                    SqlDatabase.setSetting(0, userSetting.SettingType.AnfrageAnschrift, senderAddress);
                                    SqlDatabase.setSetting(0, userSetting.SettingType.AnfrageTelefon, senderTel);
                                    SqlDatabase.setSetting(0, userSetting.SettingType.AnfrageEmail, senderMail);
                                }
                                // The coordinates come from the marker only for the extended form.
                                if (loadingData.erweiterteAnfrage && map != null && map.markerData != null)
                                {
                                    anfrageLat = map.markerData.Latitude;
                                    anfrageLng = map.markerData.Longitude;
                                }
                                try
                                {
                                    int onr = 0;
                                    // Category id in usedForTypo mode: data.TypoId is used only
                                    // when it is positive, a source item exists, and the id is in
                                    // the fetched category list. For example, TypoId 12 with 12
                                    // listed gives 12; an unlisted id gives 0.
                                    if (usedForTypo && kategorien!=null && data.SourceItem!=null && data.TypoId>0)
                                    {
                                        if (kategorien.Any(a => a.onrAsInt == data.TypoId)) onr = data.TypoId;
                                    }
                                    // The combo's selection wins over that fallback whenever the
                                    // combo exists. The answer id is sent only in reply mode, 0
                                    // otherwise. Photos go out as two parallel arrays, streams and
                                    // file names, in list order.
                                    int newAnfrageOnr = await httpConnection.setAnfrage(senderName, senderMail, senderTel, senderAddress, subject, message, anfrageLat, anfrageLng, fotoFiles ==null ? null : fotoFiles.Select(f=>f.msFileData).ToArray(), fotoFiles ==null ? null : fotoFiles.Select(f => f.FileName).ToArray(), antwortOnr:srcAnfrage != null ? srcAnfrage.antwortOnr : 0, typoOnr:comboKategorie!=null? comboKategorie.SelectedItem.ValueAsInt: onr);
                                    // Cleared before the dialog, so the form is ready again while
                                    // the confirmation is open.
                                    ClearAnfrageForm();
                                    // Both branches show the same confirmation. Its OK callback
                                    // registers a push tag for the new request id with zero delay,
                                    // then opens the user's request list.
                                    if (!loadingData.erweiterteAnfrage) App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.dlgSucAnfrageSent, App.MessageBoxButtons.Ok, (src, eb) =>
                                    {
                                        OnSwitchContent(this, new ActionLoadEventArgs() { ActionValue = new pushTags() { Gnr = httpConnection.Gnr, Onr = newAnfrageOnr, OnrGnr = httpConnection.Gnr, FunktionTypId = 7167, Bez = "Anfrage:" + subject, PushDelay = 0 }, TypeOfAction = ActionType.PushTagAdd });
                                        SwitchToMeineAnfragen(AppResourceTexts.btnMeineAnfragen);
                                    });
                                    else App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.dlgSucAnfrageSent, App.MessageBoxButtons.Ok, (src, eb) =>
                                    {
                                        OnSwitchContent(this, new ActionLoadEventArgs() { ActionValue = new pushTags() { Gnr = httpConnection.Gnr, Onr = newAnfrageOnr, OnrGnr = httpConnection.Gnr, FunktionTypId = 7167, Bez = "Anfrage:" + subject, PushDelay = 0 }, TypeOfAction = ActionType.PushTagAdd });
                                        SwitchToMeineAnfragen(AppResourceTexts.btnMeineAnfragen);
                                    });
                                    // Usage event tagged with the instance's mobile name.
                                    Dictionary<string, string> metrics = new Dictionary<string, string>();
                                    metrics.Add("gemeinde", Tools.instanceConfig.MobileName);
                                    App.LogEvent("sentInquiry", metrics);
                                }
                                catch (Exception Ex)
                                {
                                    // Any exception from the upload path is logged and reported
                                    // with a dialog. The form keeps its input, because
                                    // ClearAnfrageForm runs only after setAnfrage has returned.
                                    Logger.Log(Ex.ToString());
                                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.dlgErrCouldNotSaveAnfrage, App.MessageBoxButtons.Ok, null);
                                }
                            }
                            finally
                            {
                                // Runs after both success and failure, so the overlay never stays
                                // on and the button works again.
                                busyLoader.setLoading(false);
                                tapped = false;
                            }
                        }
                    };
                    // The send button is added last, below the optional photo and map section.
                    addContainer(ContainerType.Content, btnFormularSenden, true, true);
                }
            }
        }
        /// <summary>
        /// Callback from the camera and file launchers. Files are handled in order; once four
        /// photos are held, a note is shown and the rest of the batch is dropped. Example: with
        /// three held and two picked, the first is added and the second triggers the note.
        /// </summary>
        private void addFoto(App.FotoData[] files)
        {
            int maxFotos = 4;
            foreach (var file in files)
            {
                QuaroRix.Data.Logger.Log("> " + file.FileName);
                // The limit is checked before adding, so at most four photos are ever kept.
                if (fotoFiles.Count >= maxFotos)
                {
                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, String.Format(AppResourceTexts.dlgErrMaxFotos, maxFotos), App.MessageBoxButtons.Ok, null);
                    return;
                }
                // Files whose name is already listed are skipped silently, so picking the same
                // file twice attaches it once.
                if (!fotoFiles.Where(s => s.FileName == file.FileName).Any())
                {
                    fotoFiles.Add(file);
                    slFiles.IsVisible = true;
                    TaggedImage imgFileThumb = new TaggedImage();
                    // The factory rewinds the source stream and returns a fresh copy, so the image
                    // loader reads its own stream and msFileData stays available for the upload.
                    // The rewind also lets the factory run more than once.
                    imgFileThumb.Source = Microsoft.Maui.Controls.ImageSource.FromStream(() =>
                    {
                        MemoryStream msFileData = new MemoryStream();
                        file.msFileData.Seek(0, SeekOrigin.Begin);
                        file.msFileData.CopyTo(msFileData);
                        msFileData.Seek(0, SeekOrigin.Begin);
                        return msFileData;
                    });
                    imgFileThumb.WidthRequest = 60;
                    imgFileThumb.HeightRequest = 60;
                    imgFileThumb.Aspect = Aspect.AspectFit;
                    // Screen-reader text: outside iOS the sprbildfor text is prepended to the file
                    // name and the sprclicktoopenpic hint.
                    imgFileThumb.AltText = (Microsoft.Maui.Devices.DeviceInfo.Platform != Microsoft.Maui.Devices.DevicePlatform.iOS ? AppResourceTexts.sprbildfor + " " : "") + " " + file.FileName + ". " + AppResourceTexts.sprclicktoopenpic;
                    slFiles.Children.Add(imgFileThumb);
                    // The FotoData rides along as CommandParameter and the tapped Image arrives as
                    // sender, so one handler removes both the thumbnail and the matching list
                    // entry.
                    TapGestureRecognizer imgThumbTap = new TapGestureRecognizer();
                    imgThumbTap.CommandParameter = file;
                    imgThumbTap.Tapped += (st, et) =>
                    {
                        slFiles.Children.Remove((Microsoft.Maui.Controls.Image)st);
                        fotoFiles.Remove((App.FotoData)et.Parameter);
                        // Hiding the empty strip restores the state before the first photo.
                        if (fotoFiles.Count == 0) slFiles.IsVisible = false;
                    };
                    imgFileThumb.GestureRecognizers.Add(imgThumbTap);
                }
            }
        }

        /// <summary>
        /// Resets the form after a send, posting its work to the main thread where control changes
        /// happen. Contact fields reload the stored values, which the send has just saved when
        /// KioskGnr is zero; subject and message are emptied, and photos and thumbnails removed.
        /// </summary>
        private void ClearAnfrageForm()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                entryName.Text = SqlDatabase.getSetting(0, userSetting.SettingType.AnfrageName, "");
                entryEMail.Text = SqlDatabase.getSetting(0, userSetting.SettingType.AnfrageEmail, "");
                entryBetreff.init = true;
                entryBetreff.Text = "";
                editorAnfrage.init = true;
                editorAnfrage.Text = "";
                entryAnschrift.Text = SqlDatabase.getSetting(0, userSetting.SettingType.AnfrageAnschrift, "");
                entryTelefon.Text = SqlDatabase.getSetting(0, userSetting.SettingType.AnfrageTelefon, "");
                // Photo state is reset only when the strip exists, that is, when the photo section
                // was built.
                if (slFiles != null)
                {
                    slFiles.Children.Clear();
                    slFiles.IsVisible = false;
                    fotoFiles?.Clear();
                }
            });
        }

        /// <summary>
        /// Opens the list of the user's requests through a menuItem carrying the given text; it
        /// does nothing when KioskGnr is positive.
        /// </summary>
        private void SwitchToMeineAnfragen(string text)
        {
            if (App.KioskGnr <= 0) OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.anfragelist , SourceItemData = new menuItem() {Text = text, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.anfragelist} });
        }

        /// <summary>
        /// Builds a tile with an icon in a rounded, themed square above a caption. Sizes follow the
        /// icon font: with font size 20, the square requests 50×50 and the caption is at most 120
        /// wide.
        /// </summary>
        private Grid BuildIconTextButtons(string itemBackgroundColor, string itemIcon, string itemIconColor, string itemLabelText)
        {
            TextLabel imgFont = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidBottomBar);
            Grid borderButton = new Grid() { RowSpacing = 0, ColumnSpacing = 0, Padding = new Thickness(0, 0, 0, 0), RowDefinitions = new RowDefinitionCollection() { new RowDefinition() { Height = GridLength.Auto }, new RowDefinition() { Height = GridLength.Auto } }, ColumnDefinitions = new ColumnDefinitionCollection() { new ColumnDefinition() { Width = GridLength.Auto } } };
            borderButton.ColumnSpacing = 0;
            borderButton.RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4);
            SelveRo lightBorder = new SelveRo() { Thickness = 0, WidthRequest = imgFont.FontSize * 2.5, HeightRequest = imgFont.FontSize * 2.5, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
            lightBorder.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding("ColorBlack"));
            lightBorder.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
            lightBorder.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding(itemBackgroundColor));
            lightBorder.Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);
            imgFont.Text = itemIcon;
            imgFont.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding(itemIconColor));
            imgFont.VerticalOptions = LayoutOptions.Center;
            imgFont.HorizontalOptions = LayoutOptions.Center;
            imgFont.HorizontalTextAlignment = imgFont.VerticalTextAlignment = TextAlignment.Center;
            lightBorder.Content = imgFont;
            borderButton.Add(lightBorder, 0, 0);
            TextLabel lblText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionText);
            // The handler is attached before Text is set, so the first assignment already copies
            // the caption plus the button suffix into the icon's AltText, and later caption
            // changes keep it in step.
            lblText.PropertyChanged += (sender,ev) =>
            {
                if (ev.PropertyName == Label.TextProperty.PropertyName)
                {
                    imgFont.AltText = lblText.Text + " " + AppResourceTexts.lblSchaltfläche;
                }
            };
            lblText.Text = itemLabelText;
            lblText.MaximumWidthRequest = imgFont.FontSize * 6;
            borderButton.Add(lblText, 0, 1);
            return borderButton;
        }
        /// <summary>
        /// Builds the map-type sheet. The option shown as active comes from the stored setting.
        /// Each tap restyles the options, stores the new choice and applies it to the map field, so
        /// the sheet needs the map built in loadDetailData.
        /// </summary>
        private Grid GetLayerChoiceLayout()
        {
            Grid maptypeLayerLayout = new Grid() { RowDefinitions = new RowDefinitionCollection() { new RowDefinition() { Height = GridLength.Auto } } };
            maptypeLayerLayout.ColumnSpacing = 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);
            // Three equal columns only when the base map is offered on a non-Huawei device; all
            // other cases use two.
            if (!Gem2GoHttpConnection.IsHuaweiMobileServicesAvailable && showBaseMap)
            {
                maptypeLayerLayout.ColumnDefinitions = new ColumnDefinitionCollection() { new ColumnDefinition() { Width = new GridLength(0.33, GridUnitType.Star) }, new Microsoft.Maui.Controls.ColumnDefinition() { Width = new GridLength(0.33, GridUnitType.Star) }, new ColumnDefinition() { Width = new GridLength(0.33, GridUnitType.Star) } };
            }
            else
            {
                maptypeLayerLayout.ColumnDefinitions = new ColumnDefinitionCollection() { new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) }, new Microsoft.Maui.Controls.ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) } };
            }
            maptypeLayerLayout.HorizontalOptions = LayoutOptions.Center;
            maptypeLayerLayout.VerticalOptions = LayoutOptions.Center;

            VerticalStackLayout standardLayer = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4) };
            TapGestureRecognizer gestureStandard = new TapGestureRecognizer();
            CachedImageFF standardImage = new CachedImageFF(false, true, null, null) {Source = "standard.png" };
            SelveRo borderStandard = new SelveRo() {WidthRequest = LayoutDimensions.Instance.appContainerHeight * 0.07, HeightRequest = LayoutDimensions.Instance.appContainerHeight * 0.07, StrokeThickness=1.5,  Radius = 4 * LayoutDimensions.Instance.reduzeFaktor};
            borderStandard.Content = standardImage;
            var saveLayer = SqlDatabase.getSetting<string>(0, userSetting.SettingType.MapType, showBaseMap && App.KioskGnr > 0 ? "Basemap" : "Street");
            // A stored "Basemap" is treated as "Street" when the base map isn't offered, so the
            // standard option is highlighted instead of a hidden one.
            if (saveLayer=="Basemap" && !showBaseMap) saveLayer = "Street";
            TextLabel standardLayerText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelLayerChoiceMap);
            standardLayerText.Text = AppResourceTexts.lblStandard;
            // Only the option matching the stored type gets the primary border and text colour;
            // the other options get a transparent border.
            if (saveLayer == "Street")
            {
                borderStandard.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                standardLayerText.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
            }
            else
            {
                borderStandard.Stroke = Microsoft.Maui.Graphics.Colors.Transparent;
            }
            standardLayer.Children.Add(borderStandard);
            standardLayer.Children.Add(standardLayerText);
            standardLayer.GestureRecognizers.Add(gestureStandard);
            VerticalStackLayout satellitLayer = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4) };
            TapGestureRecognizer gestureSatellit = new TapGestureRecognizer();
            CachedImageFF satellitImage = new CachedImageFF(false, true, null, null) { Source = "satellit.png" };
            SelveRo borderSatellit = new SelveRo() { WidthRequest = LayoutDimensions.Instance.appContainerHeight * 0.07, HeightRequest = LayoutDimensions.Instance.appContainerHeight * 0.07, StrokeThickness = 1.5, Radius = 4 * LayoutDimensions.Instance.reduzeFaktor, Stroke = Microsoft.Maui.Graphics.Colors.Transparent };
            borderSatellit.Content = satellitImage;
            TextLabel satellitLayerText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelLayerChoiceMap);
            satellitLayerText.Text = AppResourceTexts.lblSatellit;
            if (saveLayer == "Satellite")
            {
                borderSatellit.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                satellitLayerText.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
            }
            else
            {
                borderSatellit.Stroke = Microsoft.Maui.Graphics.Colors.Transparent;
            }
            satellitLayer.Children.Add(borderSatellit);
            satellitLayer.Children.Add(satellitLayerText);
            satellitLayer.GestureRecognizers.Add(gestureSatellit);


            VerticalStackLayout baseMapLayer = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4) };
            TapGestureRecognizer gestureBaseMap = new TapGestureRecognizer();
            CachedImageFF baseMapImage = new CachedImageFF(false, true, null, null) { Source = "gelaende.png" };
            SelveRo borderBaseMap = new SelveRo() { WidthRequest = LayoutDimensions.Instance.appContainerHeight * 0.07, HeightRequest = LayoutDimensions.Instance.appContainerHeight * 0.07, StrokeThickness = 1.5, Radius = 4 * LayoutDimensions.Instance.reduzeFaktor };
            borderBaseMap.Content = baseMapImage;
            TextLabel baseMapLayerText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelLayerChoiceMap);
            baseMapLayerText.Text = AppResourceTexts.sprmapbase;
            if (saveLayer == "Basemap")
            {
                borderBaseMap.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                baseMapLayerText.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
            }
            else
            {
                borderBaseMap.Stroke = Microsoft.Maui.Graphics.Colors.Transparent;
            }
            baseMapLayer.Children.Add(borderBaseMap);
            baseMapLayer.Children.Add(baseMapLayerText);
            baseMapLayer.GestureRecognizers.Add(gestureBaseMap);

            // Standard and satellite taps highlight their own option, dim the other two, store the
            // MapType name and turn the base map off.
            gestureStandard.Tapped += (s, e) =>
            {
                borderStandard.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                standardLayerText.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                borderSatellit.Stroke = Microsoft.Maui.Graphics.Colors.Transparent;
                satellitLayerText.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorHeadingsDark"));
                borderBaseMap.Stroke = Microsoft.Maui.Graphics.Colors.Transparent;
                baseMapLayerText.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorHeadingsDark"));
                // Stored as the enum name, "Street" or "Satellite", the same strings the map setup
                // parses on the next load.
                SqlDatabase.setSetting(0, userSetting.SettingType.MapType, MapType.Street.ToString());
                map.MapType = MapType.Street;
                map.ShowBaseMap = false;
            };
            gestureSatellit.Tapped += (s, e) =>
            {
                borderSatellit.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                satellitLayerText.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                borderStandard.Stroke = Microsoft.Maui.Graphics.Colors.Transparent;
                standardLayerText.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorHeadingsDark"));
                borderBaseMap.Stroke = Microsoft.Maui.Graphics.Colors.Transparent;
                baseMapLayerText.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorHeadingsDark"));
                SqlDatabase.setSetting(0, userSetting.SettingType.MapType, MapType.Satellite.ToString());
                map.MapType = MapType.Satellite;
                map.ShowBaseMap = false;
            };
            // The base-map tap acts only while the base map is off: it stores "Basemap" and
            // switches it on, leaving MapType unchanged.
            gestureBaseMap.Tapped += (s, e) =>
            {
                if (!map.ShowBaseMap)
                {
                    borderBaseMap.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                    baseMapLayerText.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorPrimary"));
                    borderSatellit.Stroke = Microsoft.Maui.Graphics.Colors.Transparent;
                    satellitLayerText.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorHeadingsDark"));
                    borderStandard.Stroke = Microsoft.Maui.Graphics.Colors.Transparent;
                    standardLayerText.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding("ColorHeadingsDark"));
                    SqlDatabase.setSetting(0, userSetting.SettingType.MapType, "Basemap");
                    map.ShowBaseMap = true;
                }
            };


            // Placement: a non-Huawei device with the base map shows base, standard and satellite.
            // Huawei shows base and standard, or standard alone, and never satellite. All other
            // cases show standard and satellite. Neighbouring options lean towards each other
            // through End, Center and Start.
            if (!Gem2GoHttpConnection.IsHuaweiMobileServicesAvailable && showBaseMap)
            {
                baseMapLayer.HorizontalOptions = LayoutOptions.End;
                standardLayer.HorizontalOptions = LayoutOptions.Center;
                satellitLayer.HorizontalOptions = LayoutOptions.Start;
                maptypeLayerLayout.Add(baseMapLayer, 0, 0);
                maptypeLayerLayout.Add(standardLayer, 1, 0);
                maptypeLayerLayout.Add(satellitLayer, 2, 0);
            }
            else if (Gem2GoHttpConnection.IsHuaweiMobileServicesAvailable)
            {
                if (showBaseMap)
                {
                    baseMapLayer.HorizontalOptions = LayoutOptions.End;
                    standardLayer.HorizontalOptions = LayoutOptions.Start;
                    maptypeLayerLayout.Add(baseMapLayer, 0, 0);
                    maptypeLayerLayout.Add(standardLayer, 1, 0);
                }
                else
                {
                    standardLayer.HorizontalOptions = LayoutOptions.Center;
                    maptypeLayerLayout.Add(standardLayer, 0, 0);
                }
            }
            else
            {
                standardLayer.HorizontalOptions = LayoutOptions.End;
                satellitLayer.HorizontalOptions = LayoutOptions.Start;
                maptypeLayerLayout.Add(standardLayer, 0, 0);
                maptypeLayerLayout.Add(satellitLayer, 1, 0);
            }

            return maptypeLayerLayout;
        }

        /// <summary>
        /// Loading data for this view, handed in by the caller and read by loadDetailData.
        /// </summary>
        public class AnfrageDetailLoadingData : DetailLoadingData
        {
            /// <summary>
            /// NaN in either coordinate suppresses the map section.
            /// </summary>
            public double latitude;
            public double longitude;
            /// <summary>
            /// Enables the category list, the button for the user's requests, photo upload, the
            /// map, and sending the marker coordinates.
            /// </summary>
            public bool erweiterteAnfrage;
            /// <summary>
            /// When true, the address must contain a word character, and an empty one adds an error
            /// message.
            /// </summary>
            public bool adresseRequired;
            public jsonAnfrageListItem anfrage;
            public int antwortOnr;
        }

        /// <summary>
        /// Carries the answered request and the answer's id from a reply button to the new form.
        /// Title, subtitle and image are null and loading JSON reports false, so it only transports
        /// data.
        /// </summary>
        public class AnfrageAntwortHelper : itemBase
        {
            public anfrageItem anfrage;
            public int antwortOnr;

            /// <summary>
            /// The overrides return nothing, so a list template would show this helper empty.
            /// </summary>
            protected override string getImage()
            {
                return null;
            }
            protected override string getSubTitle()
            {
                return null;
            }
            protected override string getTitle()
            {
                return null;
            }
            protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
            {
                return false;
            }
        }
    }
}
