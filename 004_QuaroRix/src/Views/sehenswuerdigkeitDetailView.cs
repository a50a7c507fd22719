/*
 * Builds the detail page for one sight. It loads the sight's record and fills itemData from the
 * first entry. Depending on two flags in that record, it fetches calendar entries and events in
 * parallel and waits for both. It then adds the page sections in a fixed order: file action,
 * header, actions grid, opening hours, contact blocks, HTML texts, and a tab view of the fetched
 * dates. Taps inside that tab view go through the DoSwitchContent overloads to OnSwitchContent,
 * which opens the tapped item in a generic view.
 */
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using QuaroRix.Views;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Views;

public class sehenswuerdigkeitDetailView : MasterDetailView
{

    #region Member            
    ImageSourceValueConverter imageSrcConverter;
    TextLabel lbl;
    #endregion
    #region Property
    /// <summary>
    /// Holds the sight shown by this page. It is created empty in the constructor, filled by
    /// loadDetailData and read by getOnMapClickData.
    /// </summary>
    sehenswuerdigkeitItem itemData { get; set; }

    #endregion
    #region Konstructor
    public sehenswuerdigkeitDetailView() : base()
    {
        itemData = new sehenswuerdigkeitItem();
    }
    #endregion
    public override bool CanShare()
    {
        return true;
    }

    /// <summary>
    /// Returns a single pin built from itemData's coordinates, title, photo and icon, or null when
    /// itemData is null.
    /// </summary>
    public override mapViewData getOnMapClickData()
    {
        if (itemData == null)
        {
            return null;
        }
        mapViewData mapData = new mapViewData { Pins = new List<mapViewDataPin>() };
        mapData.Pins.Add(new mapViewDataPin { Latitude = itemData.Latitude, Longitude = itemData.Longitude, PinTitle = itemData.Title, PinFoto = itemData.foto, PinIcon = itemData.MapIcon, PinIconDesc = itemData.MapIconDesc });
        return mapData;
    }

    /// <summary>
    /// Blocks on the detail request, then builds every section synchronously from the loaded item;
    /// nothing is added when the request yields null or an empty list.
    /// </summary>
    protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
    {
        // The function name comes from the loading data, and the record is selected by the
        // detailonr and onrgnr parameters; .Result waits for the request to finish.
        List<jsonSehenswuerdigkeitListItem> DetailList = connection.getDataList<jsonSehenswuerdigkeitListItem>(data.Funktion.ToString(),
                                                                                                  new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                                                                                                  new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
        if (DetailList != null && DetailList.Count > 0)
        {
            List<kalenderItem> sqlKalenderList = new List<kalenderItem>();
            List<veranstaltungItem> sqlVeranstaltungList = new List<veranstaltungItem>();
            List<jsonKalenderListItem> KalenderList = null;
            List<jsonVeranstaltungListItem> VeranstaltungList = null;

            var allTask = new List<Task>();

            // Only the first returned record is used, even if the request returns several.
            itemData.loadFromJson(connection.Gnr, false, DetailList[0]);

            // Calendar entries are fetched only when the record's showkalendar flag is true; the
            // request uses the loaded item's onr values, not those from the loading data.
            if (DetailList[0].showkalendar == true)
            {
                allTask.Add(Task.Run(async () =>
                {
                    KalenderList = await connection.getDataList<jsonKalenderListItem>(Gem2GoHttpConnection.Gem2GoFunktion.kalenderlistgelbeseite.ToString(),
                                                                                      new KeyValuePair<string, string>("detailonr", itemData.onrAsInt.ToString()),
                                                                                      new KeyValuePair<string, string>("onrgnr", itemData.onrGnrAsInt.ToString()));
                    if (KalenderList != null && KalenderList.Count > 0)
                    {
                        TextLabel KalenderHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderBlock, null, false);
                        // This replaces the captured empty list that the tab-building code reads
                        // after WaitAll, so the assignment must stay inside this lambda.
                        sqlKalenderList = new List<kalenderItem>();
                        for (int i = 0; i < KalenderList.Count; i++)
                        {
                            kalenderItem newItem = new kalenderItem();
                            newItem.loadFromJson(connection.Gnr, true, KalenderList[i]);
                            if (newItem != null)
                            {
                                sqlKalenderList.Add(newItem);
                            }
                        }
                    }
                }));
            }
            // Events are fetched only when showva is true and run in parallel with the calendar
            // task.
            if (DetailList[0].showva == true)
            {
                allTask.Add(Task.Run(async () =>
                {
                    VeranstaltungList = await connection.getDataList<jsonVeranstaltungListItem>(Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglistgelbeseite.ToString(),
                                                                                                new KeyValuePair<string, string>("detailonr", itemData.onrAsInt.ToString()),
                                                                                                new KeyValuePair<string, string>("onrgnr", itemData.onrGnrAsInt.ToString()));

                    if (VeranstaltungList != null && VeranstaltungList.Count > 0)
                    {
                        sqlVeranstaltungList = new List<veranstaltungItem>();

                        // Only the first five events are converted, whereas every calendar entry
                        // is kept; for example, 8 returned events give a tab with 5 entries.
                        foreach (var item in VeranstaltungList.Take(5))
                        {
                            veranstaltungItem newItem = new veranstaltungItem();
                            newItem.loadFromJson(connection.Gnr, true, item);
                            if (newItem != null)
                            {
                                sqlVeranstaltungList.Add(newItem);
                            }
                        }
                    }
                }));
            }

            // Both lambdas write to captured locals, so they must finish before the tab groups are
            // built; if either task throws, WaitAll rethrows the failure as an AggregateException.
            Task.WaitAll(allTask.ToArray());

            // evtl. vorhandene Datei als ActionItem representieren
            if (!string.IsNullOrEmpty(itemData.Datei))
            {
                // The file action has to be registered before the header is built, because the
                // header call receives !hasActionBarItems() and would otherwise take the
                // no-actions layout.
                addActionBarItem(ActionType.File, new FileData { FileUrl = itemData.Datei, FileSize = itemData.DateiSize, FileBez = itemData.DateiBez, FileExtension = itemData.DateiExtension, SenderItem = itemData, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.sehenswuerdigkeit }, AppResourceTexts.lblFile);
            }

            // Header Block mit Bild, Titel, Untertitel
            LoadStartElements(itemData.Image, itemData.Title, null, !hasActionBarItems());

            //ActionGrid mit Aktions Icons (z.B. GoogleMaps oder NCP Auslastung)
            addActionsGrid();

            // Öffnungszeiten
            if (!string.IsNullOrEmpty(itemData.Oeffnungszeiten) || itemData.eOeffnungsstatus != itemBase.Oeffnungsstatus.unknown)
            {
                // The opening-hours block is used when there is opening-hours text or a known
                // opening status. Otherwise, any Zeiten text is shown as an expander under the
                // clock icon instead.
                addOeffnungsZeiten(itemData, itemData.Oeffnungszeitenue, itemData.Zeiten);
            }
            else if (!string.IsNullOrEmpty(itemData.Zeiten))
            {
                addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAClock, AppResourceTexts.lblNotdienstZeiten, itemData.Zeiten);
            }

            // The address block takes the adr* fields together with the coordinates.
            addContactBlock(new ContactBlockData { Header = AppResourceTexts.contactAdress, Plz = itemData.adrplz, Ort = itemData.adrort, Strasse = itemData.adrstrasse, Hausnummer = itemData.adrhnr, Web = itemData.adrlink, WebBez = itemData.adrlinkbez, Telefon1 = itemData.adrtel1, Telefon2 = itemData.adrtel2, EMail = itemData.adremail, Latitude = itemData.Latitude, Longitude = itemData.Longitude },
                                             ContactBlockVerwendung.Adresse);

            // The contact block combines company and person names from the adr* fields with the
            // address from the kon* fields.
            addContactBlock(new ContactBlockData { Header = AppResourceTexts.lblKontakt, Bezeichnung = itemData.adrfirma, Vorname = itemData.adrvorname, Nachname = itemData.adrnachname, Plz = itemData.konplz, Ort = itemData.konstadt, Strasse = itemData.konstrasse, Hausnummer = itemData.konhnr },
                                            ContactBlockVerwendung.Kontakt);

            if (itemData.TypId != "2") // Bei TourismusverbanddetailView werden keine Ansprechpersonen angezeigt
            {
                if (!string.IsNullOrEmpty(itemData.VorVorname) && !string.IsNullOrEmpty(itemData.VorNachname))
                {
                    // A person block appears only when both first and last name are present; the
                    // header falls back to a default label when no function is given.
                    addContactBlock(new ContactBlockData { Header = !string.IsNullOrEmpty(itemData.VorFunktion) ? itemData.VorFunktion : AppResourceTexts.lblVorstand, Vorname = itemData.VorVorname, Nachname = itemData.VorNachname, TitelVorangestellt = itemData.VorTitel, TitelNachgestellt = itemData.VorHTitel, Plz = itemData.VorPlz, Ort = itemData.VorOrt, Hausnummer = itemData.VorHNr, Strasse = itemData.VorStrasse, EMail = itemData.VorEmail, Telefon1 = itemData.VorTel1 },
                                                    ContactBlockVerwendung.Ansprechperson);
                }

                if (!string.IsNullOrEmpty(itemData.KonVorname1) && !string.IsNullOrEmpty(itemData.KonNachname1))
                {
                    // The first contact person follows the same rule: both names are required, and
                    // the function is used as the header when present.
                    addContactBlock(new ContactBlockData { Header = !string.IsNullOrEmpty(itemData.KonFunktion1) ? itemData.KonFunktion1 : AppResourceTexts.lblAnsprechperson, Vorname = itemData.KonVorname1, Nachname = itemData.KonNachname1, TitelVorangestellt = itemData.KonTitel1, TitelNachgestellt = itemData.KonHTitel1, Plz = itemData.KonPlz1, Ort = itemData.KonOrt1, Hausnummer = itemData.KonHNr1, Strasse = itemData.KonStrasse1, EMail = itemData.KonEmail1, Telefon1 = itemData.KonTel1 },
                                                    ContactBlockVerwendung.Ansprechperson);
                }

                if (!string.IsNullOrEmpty(itemData.KonVorname2) && !string.IsNullOrEmpty(itemData.KonNachname2))
                {
                    // The second contact person also needs both names present to be shown.
                    addContactBlock(new ContactBlockData { Header = !string.IsNullOrEmpty(itemData.KonFunktion2) ? itemData.KonFunktion2 : AppResourceTexts.lblAnsprechperson, Vorname = itemData.KonVorname2, Nachname = itemData.KonNachname2, TitelVorangestellt = itemData.KonTitel2, TitelNachgestellt = itemData.KonHTitel2, Plz = itemData.KonPlz2, Ort = itemData.KonOrt2, Hausnummer = itemData.KonHNr2, Strasse = itemData.KonStrasse2, EMail = itemData.KonEmail2, Telefon1 = itemData.KonTel2 },
                                                    ContactBlockVerwendung.Ansprechperson);
                }
            }

            if (!string.IsNullOrEmpty(itemData.anfahrt))
            {
                addContainerExpanderWebView(ContainerType.Content, FontAwesome.FARoad, AppResourceTexts.lblAnfahrt, itemData.anfahrt);
            }

            if (!string.IsNullOrEmpty(itemData.produkte))
            {
                addContainerExpanderWebView(ContainerType.Content, FontAwesome.FADolly, AppResourceTexts.lblProducts, itemData.produkte);
            }

            if (!string.IsNullOrEmpty(itemData.text))
            {
                // The main description text is rendered as HTML across the full width.
                TorreviaWebView WbBody = new TorreviaWebView() { HtmlBodyContent = itemData.text };
                addContainer(ContainerType.FullWidth, WbBody);
            }

            List<groupTabItem> groupTabItems = new List<groupTabItem>();
            TorreviaTemplates Templates = new();
            // Taps in the basic templates are routed to the three-argument DoSwitchContent, which
            // receives the group's function.
            Templates.Clicked += new TorreviaTemplates.Tapped(this.DoSwitchContent);

            // The events tab is added before the calendar tab, so it appears first when both
            // exist.
            if (sqlVeranstaltungList != null && sqlVeranstaltungList.Count > 0)
            {
                groupTabItem newGroup = new groupTabItem(AppResourceTexts.lblVeranstaltungsTermine, Templates.BasicTemplate(), Gem2GoFunktion.veranstaltung);
                newGroup.AddRange(sqlVeranstaltungList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                groupTabItems.Add(newGroup);
            }
            if (sqlKalenderList != null && sqlKalenderList.Count > 0)
            {
                groupTabItem newGroup = new groupTabItem(AppResourceTexts.lblKalenderTermine, Templates.BasicTemplate(), Gem2GoFunktion.kalender);
                newGroup.AddRange(sqlKalenderList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                groupTabItems.Add(newGroup);
            }

            // The tab view is added only when at least one group has entries.
            if (groupTabItems.Any())
            {
                TorreviaTabView tabView = new TorreviaTabView(groupTabItems);
                addContainer(ContainerType.FullWidth, tabView);
            }
        }
    }

    /// <summary>
    /// Handles taps inside a tab group. A tapped list item opens in a generic view with the tile
    /// position. For a plain tap, the function decides what to open: the two gelbeseite list
    /// functions get a new gelbeseiteItem carrying the parameter's onr and onrgnr plus an events or
    /// news label, and every other function passes the parameter on as a newsItem.
    /// </summary>
    protected virtual void DoSwitchContent(object sender, EventArgs e, Gem2GoFunktion fnkt)
    {
        if (e is Microsoft.Maui.Controls.ItemTappedEventArgs)
        {
            OnSwitchContent(sender, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = fnkt, KachelPosition = _loaderData.KachelPosition, SourceItemData = (itemBase)((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item });
        }
        else if (e is Microsoft.Maui.Controls.TappedEventArgs)
        {
            if (fnkt == Gem2GoFunktion.veranstaltunglistgelbeseite || fnkt == Gem2GoFunktion.newslistgelbeseite)
            {
                var item = (gelbeseiteItem)((Microsoft.Maui.Controls.TappedEventArgs)e).Parameter;
                OnSwitchContent(sender, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = fnkt, SourceItemData = new gelbeseiteItem { Bez = fnkt == Gem2GoFunktion.veranstaltunglistgelbeseite ? AppResourceTexts.lblVeranstaltungen : AppResourceTexts.lblNews, onr = item.onr, onrgnr = item.onrgnr } });
            }
            else
            {
                OnSwitchContent(sender, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = fnkt, SourceItemData = ((newsItem)((Microsoft.Maui.Controls.TappedEventArgs)e).Parameter) });
            }
        }
    }
    /// <summary>
    /// Dispatches list taps by item type. Events open directly with the veranstaltung function,
    /// news and calendar items go through the three-argument overload, and any other item type is
    /// ignored.
    /// </summary>
    protected override void DoSwitchContent(object sender, EventArgs e)
    {
        if (e is Microsoft.Maui.Controls.ItemTappedEventArgs)
        {
            var item = ((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item;

            if (item is veranstaltungItem)
            {
                OnSwitchContent(sender, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoFunktion.veranstaltung, KachelPosition = _loaderData.KachelPosition, SourceItemData = (item as itemBase) });
            }
            else if (item is newsItem)
            {
                DoSwitchContent(sender, e, Gem2GoFunktion.news);
            }
            else if (item is kalenderItem)
            {
                DoSwitchContent(sender, e, Gem2GoFunktion.kalender);
            }
        }
    }
}
