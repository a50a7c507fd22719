/*
 * Builds the detail page for one abteilung record and sends taps on its related entries to other
 * pages. loadDetailData fetches the record, then fetches its persons, forms, zustaendigkeiten,
 * verordnungen and gebuehren in parallel, waits for all of them, and assembles the page: start
 * elements, actions, an address block, an optional HTML block and one tab per non-empty related
 * list. The loaded record is kept in itemData, which getOnMapClickData turns into a single map
 * pin. Taps inside the tabs reach the two-argument DoSwitchContent, which picks a target by the
 * tapped item's exact type and raises OnSwitchContent.
 */
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
    /// <summary>
    /// Basisklasse für Detailansichten auf der Abteilungs-Ebene.
    /// </summary>
    public class abteilungDetailView : MasterDetailView
    {
        private ImageSourceValueConverter imageSrcConverter;

        /// <summary>
        /// Set only by loadDetailData once exactly one record has been fetched; until then it stays
        /// null and getOnMapClickData returns null instead of a pin.
        /// </summary>
        private abteilungItem itemData { get; set; }

        public abteilungDetailView() : base()
        {
            imageSrcConverter = new ImageSourceValueConverter() { PreferedWidth = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage), PreferedHeight = (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ListImage) };
            
            itemData = null;
        }

        /// <summary>
        /// Zu überschreibender Wert, ob die Detailseite geteilt wird
        /// </summary>
        /// <returns></returns>
        public override bool CanShare()
        {
            // Always true, so every abteilung detail page offers sharing.
            return true;
        }

        /// <summary>
        /// Löst einen Seitenwechsel aus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="fnkt">Die Funktion zur Initialisierung der neuen Seite</param>
        protected void DoSwitchContent(object sender, EventArgs e, QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion fnkt)
        {
            // Only tap events carry an item; any other EventArgs is ignored and no page switch
            // happens.
            if (e is Microsoft.Maui.Controls.ItemTappedEventArgs)
            {
                LoadContentEventArgs data = new LoadContentEventArgs();
                data.Target = LoadContentEventArgs.SwitchTarget.GenericView;
                data.TargetFunktion = fnkt;
                // The tapped item must derive from itemBase, otherwise this cast throws
                // InvalidCastException; the generic view then opens with fnkt as its function and
                // this item as its source.
                data.SourceItemData = (itemBase)((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item;
                
                OnSwitchContent(sender, data);
            }
        }

        /// <summary>
        /// Wird von TORREVIA-Kachelseiten ausgelöst um eine andere Seite anzuzeigen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            // Only tap events are handled. The exact runtime type of the tapped object decides the
            // target, and a type not listed below falls through without any switch.
            if (e is Microsoft.Maui.Controls.ItemTappedEventArgs)
            {
                object item = ((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item;

                // GetType() equality matches the exact class only, so a subclass of personItem
                // would not take this branch.
                if (item.GetType() == typeof(personItem))
                {
                    DoSwitchContent(sender, e, Gem2GoHttpConnection.Gem2GoFunktion.person);
                }
                else if (item.GetType() == typeof(formularItem))
                {
                    formularItem item2 = (formularItem)item;
                    // A form without a Url produces no action at all.
                    if (item2.Url != null)
                    {
                        // ToLower makes the match case-insensitive: a Url containing
                        // GetDocument.ashx opens as a file with name, size and extension taken
                        // from the item, and any other Url opens as a web page.
                        if (item2.Url.ToLower().Contains("getdocument.ashx"))
                        {
                            // Both form actions raise the event with this view as sender rather
                            // than the original sender.
                            OnSwitchContent(this, new ActionLoadEventArgs()
                            {

                                TypeOfAction = ActionType.File,
                                ActionValue = new FileData() { FileBez = item2.Bezeichnung, FileUrl = item2.Url, FileSize = item2.Dateisize, FileExtension = item2.Dateiextension }
                            });
                        }
                        else
                        {
                            OnSwitchContent(this, new ActionLoadEventArgs()
                            {

                                TypeOfAction = ActionType.Web,
                                ActionValue = item2.Url,
                            });
                        }
                    }
                }
                else if (item.GetType() == typeof(zustaendigkeitItem))
                {
                    /* Behandlung der "nurzuestaendigkeit"-Technik: siehe folgenden Kommentar */
                    LoadContentEventArgs data = new LoadContentEventArgs();
                    data.Target = LoadContentEventArgs.SwitchTarget.GenericView;
                    data.TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.zustaendigkeit;
                    // The tapped item itself becomes the source; unlike the gebuehr case, its onr
                    // is not rewritten.
                    data.SourceItemData = (itemBase)item;

                    OnSwitchContent(sender, data);
                }
                else if (item.GetType() == typeof(verordnungItem))
                {
                    // Verordnungen go through the helper above, like persons.
                    DoSwitchContent(sender, e, Gem2GoHttpConnection.Gem2GoFunktion.verordnung);
                }
                else if (item.GetType() == typeof(gebuehrItem))
                {
                    /* Behandlung der "nurzuestaendigkeit"-Technik: gebuehr(en) mit Bezug auf 
                     * Zuständigkeiten (Produkte) enthalten Hinweise auf die zugehörige Verwaltungsleistung Zuständigkeitsdetails 
                     * bei aktivierter "nurzuestaendigkeit"-Technik; nur- oder hauptsächlich in diesem Fall geht es zuerst auf die 
                     * Verwaltungsleistung-Ebene, sonst / außerdem normal zu Gebühren und dort kann man weiterklicken; ohne "nurzuestaendigkeit" 
                     * normales Verhalten
                     */
                    if ((((gebuehrItem)item).nurzustaendigkeit == true) && (((gebuehrItem)item).zustaendigkeitOnr > 0))
                    {
                        // Reached only when nurzustaendigkeit is true and zustaendigkeitOnr is
                        // positive. The cast yields the same object, so the tapped list item's own
                        // onr is overwritten: with zustaendigkeitOnr 42 its onr becomes "42", and
                        // the page opens with the zustaendigkeit function instead of gebuehr.
                        gebuehrItem tmpItem = (gebuehrItem)item;
                        tmpItem.onr = tmpItem.zustaendigkeitOnr.ToString();

                        LoadContentEventArgs data = new LoadContentEventArgs();
                        data.Target = LoadContentEventArgs.SwitchTarget.GenericView;
                        data.TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.zustaendigkeit;
                        data.SourceItemData = tmpItem;

                        OnSwitchContent(sender, data);
                    }
                    else
                    {
                        // In every other case the fee opens as an ordinary gebuehr page, with onr
                        // left unchanged.
                        LoadContentEventArgs data = new LoadContentEventArgs();
                        data.Target = LoadContentEventArgs.SwitchTarget.GenericView;
                        data.TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gebuehr;
                        data.SourceItemData = (itemBase)item;

                        OnSwitchContent(sender, data);
                    }
                }
            }
        }

        /// <summary>
        /// Überarbeitete Basisklasse.  Stellt die Map-Click Daten zusammen 
        /// </summary>
        /// <returns>Struktur zum Aufruf der Karte</returns>
        public override mapViewData getOnMapClickData()
        {
            // Before a successful load there is no record, so no map data is offered.
            if (itemData == null)
            {
                return null;
            }

            mapViewData toReturn = new mapViewData() { Pins = new List<mapViewDataPin>() };
            // Exactly one pin, titled with the record's title and placed at its coordinates.
            toReturn.Pins.Add(new mapViewDataPin() { Latitude = itemData.Latitude, Longitude = itemData.Longitude, PinTitle = itemData.Title });

            return toReturn;
        }

        /// <summary>
        /// Wird überschrieben, um zusätzliche Daten vom TORREVIA-Server zu laden.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="data"></param>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // .Result blocks the calling thread until the request completes. The detail record is
            // requested with the function from data, keyed by detailonr and onrgnr.
            List<jsonAbteilungListItem> fetchedDetailDataList = connection.getDataList<jsonAbteilungListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;

            // Everything below runs only when exactly one record comes back; for null, zero or
            // several records the page gets no content and itemData keeps its previous value.
            if (fetchedDetailDataList != null && fetchedDetailDataList.Count == 1)
            {
                List<jsonFuehrungsPersonListItem> fetchedPersonenDataList = null;
                List<jsonFormularListItem> fetchedFormularDataList = null;
                List<jsonZustaendigkeitListItem> fetchedZustaendigkeitDataList = null;
                List<jsonVerordnungListItem> fetchedVerordnungDataList = null;
                List<jsonGebuehrListItem> fetchedGebuehrDataList = null;

                // The five related lists are requested at the same time. Each request uses the
                // fetched record's onrAsInt, not data.DetailOnr, as detailonr, and stores its
                // result in a captured local that is read only after WaitAll.
                Task tskPersonen = Task.Run(async () =>
                {
                    var liste = await connection.getDataList<jsonFuehrungsPersonListItem>(Gem2GoHttpConnection.Gem2GoFunktion.personlistabteilung.ToString(), new KeyValuePair<string, string>("detailonr", fetchedDetailDataList.First().onrAsInt.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()));
                    fetchedPersonenDataList = liste;
                });
                Task tskFormulare = Task.Run(async () =>
                {
                    var liste = await connection.getDataList<jsonFormularListItem>(Gem2GoHttpConnection.Gem2GoFunktion.formularlistabteilung.ToString(), new KeyValuePair<string, string>("detailonr", fetchedDetailDataList.First().onrAsInt.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()));
                    fetchedFormularDataList = liste;
                });
                Task tskZustaendigkeiten = Task.Run(async () =>
                {
                    var liste = await connection.getDataList<jsonZustaendigkeitListItem>(Gem2GoHttpConnection.Gem2GoFunktion.zustaendigkeitlistabteilung.ToString(), new KeyValuePair<string, string>("detailonr", fetchedDetailDataList.First().onrAsInt.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()));
                    fetchedZustaendigkeitDataList = liste;
                });
                Task tskVerordnungen = Task.Run(async () =>
                {
                    var liste = await connection.getDataList<jsonVerordnungListItem>(Gem2GoHttpConnection.Gem2GoFunktion.verordnunglistabteilung.ToString(), new KeyValuePair<string, string>("detailonr", fetchedDetailDataList.First().onrAsInt.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()));
                    fetchedVerordnungDataList = liste;
                });
                Task tskGebuehren = Task.Run(async () =>
                {
                    var liste = await connection.getDataList<jsonGebuehrListItem>(Gem2GoHttpConnection.Gem2GoFunktion.gebuehrlistabteilung.ToString(), new KeyValuePair<string, string>("detailonr", fetchedDetailDataList.First().onrAsInt.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()));
                    fetchedGebuehrDataList = liste;
                });

                // WaitAll blocks until every request has finished, which also makes the locals
                // written on pool threads visible here. If any task faulted, WaitAll throws an
                // AggregateException and no page content is built.
                Task.WaitAll(new[] { tskPersonen, tskFormulare, tskZustaendigkeiten, tskVerordnungen, tskGebuehren });

                itemData = new abteilungItem();
                // itemData is assigned only at this point, so getOnMapClickData keeps returning
                // null until the record is parsed.
                itemData.loadFromJson(connection.Gnr, false, fetchedDetailDataList[0]);

                LoadStartElements(itemData.Foto, itemData.Title, null, !hasActionBarItems(), true, false, null);
                addActionsGrid();
                // The address block takes postal address, phone, e-mail and coordinates straight
                // from the record.
                addContactBlock(new ContactBlockData()
                {
                    Header = AppResourceTexts.contactAdress,
                    Plz = itemData.Plz,
                    Ort = itemData.Ort,
                    Strasse = itemData.Strasse,
                    Hausnummer = itemData.HNr,
                    Telefon1 = itemData.Tel,
                    EMail = itemData.Email,
                    Latitude = itemData.Latitude,
                    Longitude = itemData.Longitude
                },
                ContactBlockVerwendung.Adresse, null, null);

                // The HTML block appears if text, room or building is non-empty. The inner checks
                // use IsNullOrWhiteSpace, so a room or building made only of whitespace adds no
                // line.
                if (!string.IsNullOrEmpty(itemData.Text) || !string.IsNullOrEmpty(itemData.Zimmer) || !string.IsNullOrEmpty(itemData.Amtsgebaeude))
                {
                    TorreviaWebView wv = new TorreviaWebView(false, false, true, null);
                    string html = "";
                    if (!string.IsNullOrWhiteSpace(itemData.Amtsgebaeude))
                    {
                        // A line gets a leading <br /> only if html already holds text: with
                        // building "Rathaus" and room "12", html becomes "<b>" + AmtsgebaeudeUe +
                        // ":</b> Rathaus<br /><b>" + lblZimmer + ":</b> 12".
                        html += (!string.IsNullOrEmpty(html) ? "<br />" : "") + "<b>" + itemData.AmtsgebaeudeUe + ":</b> " + itemData.Amtsgebaeude;
                    }
                    if (!string.IsNullOrWhiteSpace(itemData.Zimmer))
                    {
                        html += (!string.IsNullOrEmpty(html) ? "<br />" : "") + "<b>" + AppResourceTexts.lblZimmer + ":</b> " + itemData.Zimmer;
                    }
                    // Text is appended directly after the last label line, with no separator.
                    html += itemData.Text;
                    wv.HtmlBodyContent = html;
                    addContainer(ContainerType.FullWidth, wv, true, true, false);
                }

                // Tabs are added in a fixed order: persons, forms, zustaendigkeiten, verordnungen,
                // gebuehren. A null or empty list yields no tab.
                List<groupTabItem> groupTabList = new List<groupTabItem>();
                TorreviaTemplates templ = new TorreviaTemplates();
                // All tabs share this template set, so a tap in any tab reaches the two-argument
                // DoSwitchContent override above.
                templ.Clicked += DoSwitchContent;

                if (fetchedPersonenDataList != null && fetchedPersonenDataList.Count > 0)
                {
                    // The persons tab is created only if at least one entry has a non-empty person
                    // list; entries that are null or have no persons are skipped in the loop.
                    if (fetchedPersonenDataList.Any(p => p.person != null && p.person.Any()))
                    {
                        groupTabItem ps = new groupTabItem(AppResourceTexts.lblPersonen, templ.BasicTemplate(true, true, false), Gem2GoHttpConnection.Gem2GoFunktion.person);
                        foreach (jsonFuehrungsPersonListItem fItem in fetchedPersonenDataList)
                        {
                            if (fItem != null)
                            {
                                if (fItem.person != null && fItem.person.Count > 0)
                                {
                                    personItem pers = new personItem();
                                    // Only the first person of each entry is shown, labelled with
                                    // that entry's funktion.
                                    pers.loadFromJson(connection.Gnr, false, fItem.person.First());
                                    pers.Funktion = fItem.funktion;
                                    ps.Add(pers);
                                }
                            }
                        }
                        groupTabList.Add(ps);
                    }
                }

                if (fetchedFormularDataList != null && fetchedFormularDataList.Count > 0)
                {
                    groupTabItem fors = new groupTabItem(AppResourceTexts.lblFormulare, templ.BasicTemplate(true, true, true), Gem2GoHttpConnection.Gem2GoFunktion.formular);
                    foreach (jsonFormularListItem fItem in fetchedFormularDataList)
                    {
                        formularItem form = new formularItem();
                        form.loadFromJson(connection.Gnr, false, fItem);
                        fors.Add(form);
                    }
                    groupTabList.Add(fors);
                }
                if (fetchedZustaendigkeitDataList != null && fetchedZustaendigkeitDataList.Count > 0)
                {
                    groupTabItem znzs = new groupTabItem(AppResourceTexts.lblZustaendigkeiten, templ.BasicTemplate(true, true, false), Gem2GoHttpConnection.Gem2GoFunktion.zustaendigkeit);
                    foreach (jsonZustaendigkeitListItem zItem in fetchedZustaendigkeitDataList)
                    {
                        zustaendigkeitItem itm = new zustaendigkeitItem();
                        itm.loadFromJson(connection.Gnr, false, zItem);
                        znzs.Add(itm);
                    }
                    groupTabList.Add(znzs);
                }
                if (fetchedVerordnungDataList != null && fetchedVerordnungDataList.Count > 0)
                {
                    groupTabItem vody = new groupTabItem(AppResourceTexts.lblVerordnungen, templ.BasicTemplate(true, true, false), Gem2GoHttpConnection.Gem2GoFunktion.verordnung);
                    foreach (jsonVerordnungListItem vItem in fetchedVerordnungDataList)
                    {
                        verordnungItem itm = new verordnungItem();
                        itm.loadFromJson(connection.Gnr, false, vItem);
                        vody.Add(itm);
                    }
                    groupTabList.Add(vody);
                }
                if (fetchedGebuehrDataList != null && fetchedGebuehrDataList.Count > 0)
                {
                    groupTabItem gebs = new groupTabItem(AppResourceTexts.lblGebuehren, templ.BasicTemplate(true, true, false), Gem2GoHttpConnection.Gem2GoFunktion.gebuehr);
                    foreach (jsonGebuehrListItem gItem in fetchedGebuehrDataList)
                    {
                        gebuehrItem geb = new gebuehrItem();
                        geb.loadFromJson(connection.Gnr, false, gItem);
                        gebs.Add(geb);
                    }
                    groupTabList.Add(gebs);
                }

                // The tab view is added only when at least one tab exists, so a record without
                // related data shows just its header, contact block and text.
                if (groupTabList.Any())
                {
                    TorreviaTabView rt = new TorreviaTabView(groupTabList, true, false, false, false, false, false);
                    addContainer(ContainerType.FullWidth, rt, true, true, false);
                }

            }
        }
    }
}
