/*
 * Builds the detail page for one gemeindebetrieb record and routes taps made inside it.
 * loadDetailData fetches the record by detail and group number. Only if exactly one record comes
 * back does it fetch the record's forms, fill itemData, and add the page blocks: header, action
 * grid, opening times, address, HTML text and a tab view. Taps on tab entries reach
 * DoSwitchContent through the templates' Clicked event, which picks a target from the tapped
 * item's exact runtime type. getOnMapClickData reads the itemData stored by loading, so it returns
 * null until a load has succeeded.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;


namespace QuaroRix.Views
{
    public class gemeindebetriebDetailView : MasterDetailView
    {
        #region Properties
        /// <summary>
        /// Remains null until loadDetailData receives exactly one record, and getOnMapClickData
        /// checks for that null.
        /// </summary>
        private gemeindebetriebItem itemData { get; set; }
        private List<formularItem> formularListItem { get; set; }
        #endregion

        #region Constructor
        public gemeindebetriebDetailView()
            : base(false, null, true, false)
        {
            // An explicit null here means a map request made before loading yields no map data
            // instead of an empty pin.
            this.itemData = null;
        }
        #endregion


        #region Public Overrides
        public override bool CanShare()
        {
            return true;
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Opens the generic view for the given function, passing on the tile position from
        /// _loaderData and the tapped item as source. Any event other than an item tap is ignored.
        /// The cast to itemBase requires the tapped item to derive from it.
        /// </summary>
        protected virtual void DoSwitchContent(object sender, EventArgs? e, Gem2GoHttpConnection.Gem2GoFunktion fnkt)
        {
            if (e != null && e is Microsoft.Maui.Controls.ItemTappedEventArgs)
            {
                LoadContentEventArgs args = new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = fnkt,
                    KachelPosition = _loaderData.KachelPosition,
                    SourceItemData = (itemBase)((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item
                };
                OnSwitchContent(sender, args);
            }
        }


        protected override void DoSwitchContent(object sender, EventArgs? e)
        {
            if (e != null && e is Microsoft.Maui.Controls.ItemTappedEventArgs)
            {
                object item = ((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item;
                // The comparisons use exact runtime types, so a subclass of any of these item
                // types matches no branch and the tap does nothing.
                if (item.GetType() == typeof(fuehrungspersonItem))
                {
                    DoSwitchContent(sender, e, Gem2GoHttpConnection.Gem2GoFunktion.person);
                }
                else if (item.GetType() == typeof(formularItem))
                {
                    formularItem fItem = (formularItem)item;

                    // A form entry without a Url does nothing when tapped.
                    if (fItem.Url != null)
                    {
                        // The match ignores case because of ToLower, so a URL such as
                        // ".../GetDocument.ashx?id=5" is opened as a file, with name, size and
                        // extension taken from the form. Any other URL is opened as a web page.
                        if (fItem.Url.ToLower().Contains("getdocument.ashx"))
                        {
                            // Datei öffnen
                            OnSwitchContent(this, new ActionLoadEventArgs
                            {
                                TypeOfAction = ActionType.File,
                                ActionValue = new FileData()
                                {
                                    FileBez = fItem.Bezeichnung,
                                    FileUrl = fItem.Url,
                                    FileSize = fItem.Dateisize,
                                    FileExtension = fItem.Dateiextension
                                }
                            });
                        }
                        else
                        {
                            // URL direkt öffnen
                            OnSwitchContent(this, new ActionLoadEventArgs
                            {
                                TypeOfAction = ActionType.Web,
                                ActionValue = fItem.Url
                            });
                        }
                    }
                }
                else if (item.GetType() == typeof(zustaendigkeitItem))
                {
                    // Unlike the overload above, this request carries no tile position.
                    OnSwitchContent(sender, new LoadContentEventArgs()
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.zustaendigkeit,
                        SourceItemData = (itemBase)item
                    });
                }
                else if(item.GetType() == typeof(zustaendigkeitObjectItem))
                {
                    zustaendigkeitObjectItem objItem = (zustaendigkeitObjectItem)item;
                    // ObjektTyp does double duty: a null or empty value ignores the tap, a value
                    // starting with "http" (which includes "https") is opened as an external link,
                    // and any other value opens the foerderung view for the tapped item.
                    string objTyp = objItem.ObjektTyp;
                    if (!string.IsNullOrEmpty(objTyp))
                    {
                        if (objTyp.StartsWith("http"))
                        {
                            // Externer Link
                            OnSwitchContent(this, new ActionLoadEventArgs
                            {
                                TypeOfAction = ActionType.Web,
                                ActionValue = objTyp
                            });
                        }
                        else
                        {
                            DoSwitchContent(sender, e, Gem2GoHttpConnection.Gem2GoFunktion.foerderung);
                        }
                    }
                }
            }
        }

        public override mapViewData getOnMapClickData()
        {
            // Nothing has been loaded yet, or the last load did not return exactly one record.
            if (itemData == null)
            {
                return null;
            }

            mapViewData mapData = new mapViewData()
            {
                Pins = new List<mapViewDataPin>(),
            };

            // A single pin describes the displayed record itself.
            mapData.Pins.Add(new mapViewDataPin()
            {
                Latitude = this.itemData.Latitude,
                Longitude = this.itemData.Longitude,
                PinTitle = this.itemData.Title,
                PinFoto = this.itemData.Foto,
                PinIcon = this.itemData.MapIcon,
                PinIconDesc = this.itemData.MapIconDesc
            });

            return mapData;
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // Result blocks the calling thread until the request finishes; the record is selected
            // by detailonr and onrgnr.
            List<jsonGemeindeBetriebListItem> gList = connection.getDataList<jsonGemeindeBetriebListItem>(data.Funktion.ToString(),
                                                                    new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                                                                    new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
            // Zero or several records leave the page empty and itemData unchanged.
            if (gList != null && gList.Count == 1)
            {
                // The form list is keyed by the onr of the returned record rather than the
                // requested DetailOnr, together with the same onrgnr.
                List<jsonFormularListItem> fList = connection.getDataList<jsonFormularListItem>(Gem2GoHttpConnection.Gem2GoFunktion.formularlistgemeindebetrieb.ToString(),
                                                                       new KeyValuePair<string, string>("detailonr", gList[0].onrAsInt.ToString()),
                                                                       new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;

                itemData = new gemeindebetriebItem();
                itemData.loadFromJson(connection.Gnr, false, gList[0]);

                // The action bar flag is the negation of hasActionBarItems, so the header offers
                // it only when no action bar items exist.
                LoadStartElements(itemData.Image, itemData.Title, null, !hasActionBarItems(), true, false, null, false);

                addActionsGrid(false);
                
                // The standard opening-times block is used when there is either text or a known
                // status. Failing both, Zeiten alone is shown in a clock expander under the
                // lblNotdienstZeiten label. If all are empty, no times block appears.
                if (!string.IsNullOrEmpty(itemData.Oeffnungszeiten) || itemData.eOeffnungsstatus != itemBase.Oeffnungsstatus.unknown)
                {
                    // Wenn Öffnungsstatus (oder Öffnungszeiten) vorliegt, dann standard ÖffnungszeitenDaten ausgeben
                    addOeffnungsZeiten(itemData, itemData.Oeffnungszeitenue, itemData.Zeiten);
                }
                else if (!string.IsNullOrEmpty(itemData.Zeiten))
                {
                    addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAClock, AppResourceTexts.lblNotdienstZeiten, itemData.Zeiten, false);
                }

                // The address block is added for every loaded record, whatever its fields contain.
                addContactBlock(new ContactBlockData()
                {
                    Header = AppResourceTexts.contactAdress,
                    Strasse= itemData.AdrStrasse,
                    Hausnummer= itemData.AdrHNr,
                    Plz= itemData.AdrPlz,
                    Ort= itemData.AdrOrt,
                    Telefon1 = itemData.AdrTel1,
                    Telefon2= itemData.AdrTel2,
                    EMail= itemData.AdrEmail,
                    Web= itemData.AdrLink,
                    WebBez= itemData.AdrLinkBez,
                    Latitude= itemData.Latitude,
                    Longitude = itemData.Longitude
                }, ContactBlockVerwendung.Adresse);


                if (!string.IsNullOrEmpty(itemData.Text))
                {
                    TorreviaWebView wvText = new TorreviaWebView(false, false, true);
                    wvText.HtmlBodyContent = itemData.Text;

                    addContainer(ContainerType.FullWidth, wvText);
                }

                List<groupTabItem> gtItems = new List<groupTabItem>();

                // Templates
                TorreviaTemplates tmp = new TorreviaTemplates();
                // One templates instance serves all tabs, so a tap in any tab ends in the
                // two-argument DoSwitchContent.
                tmp.Clicked += DoSwitchContent;


                // Tab Mitarbeiter
                List<fuehrungspersonItem> mList = new List<fuehrungspersonItem>();
                if(itemData.Person1 != null)
                {
                    mList.Add(itemData.Person1);
                }
                if (itemData.Person2 != null)
                {
                    mList.Add(itemData.Person2);
                }
                if (itemData.Person3 != null)
                {
                    mList.Add(itemData.Person3);
                }
                if (itemData.Mitarbeiter != null && itemData.Mitarbeiter.Count > 0)
                {
                    mList.AddRange(itemData.Mitarbeiter);
                }
                if (mList.Count > 0)
                {
                    groupTabItem gtMit = new groupTabItem(AppResourceTexts.lblMitarbeiter, tmp.BasicTemplate(true, true, false));
                    gtMit.AddRange(mList);
                    gtItems.Add(gtMit);
                }
                // Tab Zuständigkeiten
                if (itemData.Zustaendigkeiten != null && itemData.Zustaendigkeiten.Count > 0)
                {
                    // Only this tab is given a function, the zustaendigkeit one.
                    groupTabItem gtZust = new groupTabItem(AppResourceTexts.lblZustaendigkeiten, tmp.BasicTemplate(true, true, false), Gem2GoHttpConnection.Gem2GoFunktion.zustaendigkeit);
                    gtZust.AddRange(itemData.Zustaendigkeiten);
                    gtItems.Add(gtZust);
                }
                // Tab Formulare
                if (fList != null && fList.Count > 0)
                {
                    groupTabItem gtFor = new groupTabItem(AppResourceTexts.lblFormulare, tmp.BasicTemplate(true, true, false));

                    List<formularItem> fiList = new List<formularItem>();
                    foreach (jsonFormularListItem f in fList)
                    {
                        formularItem fi = new formularItem();
                        // Each form is converted with the flag set to true, whereas the main
                        // record above is loaded with false.
                        fi.loadFromJson(connection.Gnr, true, f);
                        fiList.Add(fi);
                    }
                    gtFor.AddRange(fiList);

                    gtItems.Add(gtFor);
                }
                
                // The tab view is added only when at least one of the three tabs has entries.
                if (gtItems.Any())
                {
                    TorreviaTabView tv = new TorreviaTabView(gtItems);
                    addContainer(ContainerType.FullWidth, tv);
                }
            }
        }
        #endregion

    }
}
