/*
 * Builds the detail page for one municipality information record. loadDetailData requests it by
 * onrgnr alone. If exactly one record comes back, it writes that record's onr into the loading
 * data and fills itemData. It then adds the header, action grid, opening times, contact block and
 * HTML contact details. getOnMapClickData builds a single pin from itemData, falling back through
 * several title sources.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;


namespace QuaroRix.Views
{
    public class gemeindeinfoDetailView : MasterDetailView
    {
        #region Properties
        private gemeindeinfoItem itemData { get; set; }


        #endregion

        #region Constructor
        public gemeindeinfoDetailView()
        : base(false, null, true, false)
        {
            // Created empty here and filled in place by loadFromJson, rather than replaced on each
            // load.
            this.itemData = new gemeindeinfoItem();
        }

        #endregion

        #region Public Overrides
        public override bool CanShare()
        {
            return true;
        }

        public override mapViewData getOnMapClickData()
        {
            if (itemData == null)
            {
                return null;
            }

            mapViewData mapData = new mapViewData()
            {
                Pins = new List<mapViewDataPin>(),
            };

            mapData.Pins.Add(new mapViewDataPin()
            {
                Latitude = this.itemData.Latitude,
                Longitude = this.itemData.Longitude,
                PinTitle = !string.IsNullOrEmpty(this.itemData.Title) ? this.itemData.Title : !string.IsNullOrEmpty(this.itemData.Ortname) ? this.itemData.Ortname : AppResourceTexts.lblGemeinde,
                PinIcon = this.itemData.MapIcon,
                PinIconDesc = this.itemData.MapIconDesc
            });

            return mapData;
        }

        #endregion

        #region Private Functions

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            {
                List<jsonGemeindeInfo> iList = connection.getDataList<jsonGemeindeInfo>( data.Funktion.ToString(),
                                                            new KeyValuePair<string, string>("onrgnr",data.DetailOnrGnr.ToString())).Result;
                // Zero or several records add no blocks to the page.
                if (iList != null && iList.Count == 1)
                {
                    // The request carried only onrgnr, so the record's own onr is written back
                    // into the caller's loading data.
                    data.DetailOnr = iList[0].onrAsInt;

                    itemData.loadFromJson(connection.Gnr,false, iList[0]);

                    // The header joins AmtsBez and Bezeichnung with a space and trims the result,
                    // so an empty AmtsBez with Bezeichnung "X" gives "X" rather than " X".
                    LoadStartElements(itemData.Image, $"{itemData.AmtsBez} {itemData.Bezeichnung}".Trim(), null, false, true, false);

                    addActionsGrid(false);


                    // Same choice as on the gemeindebetrieb detail page: standard opening times
                    // when text or status exists, otherwise Zeiten alone under lblNotdienstZeiten.
                    if (!string.IsNullOrEmpty(itemData.Oeffnungszeiten) || itemData.eOeffnungsstatus != itemBase.Oeffnungsstatus.unknown)
                    {
                        // Wenn Öffnungsstatus (oder Öffnungszeiten) vorliegt, dann standard ÖffnungszeitenDaten ausgeben
                        addOeffnungsZeiten(itemData, itemData.Oeffnungszeitenue, itemData.Zeiten);
                    }
                    else if (!string.IsNullOrEmpty(itemData.Zeiten))
                    {
                        addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAClock, AppResourceTexts.lblNotdienstZeiten, itemData.Zeiten, false);
                    }

                    addContactBlock(new ContactBlockData()
                    {
                        Bezeichnung = (!string.IsNullOrEmpty(itemData.AmtsBez) ? itemData.AmtsBez + " " : "") + itemData.Bezeichnung,
                        Plz = itemData.Plz,
                        Ort = itemData.Ort,
                        Strasse = itemData.Strasse,
                        Telefon1 = itemData.Tel1,
                        Telefon2 = itemData.Tel2,
                        EMail = itemData.Email,
                        PEC = itemData.ZertifizierteEmail,
                        Web = itemData.Url,
                        Latitude = itemData.Latitude,
                        Longitude = itemData.Longitude,
                    }, ContactBlockVerwendung.Adresse);

                    // Free-form HTML contact details are shown full width below the contact block,
                    // only when present.
                    if (!string.IsNullOrEmpty(itemData.KontaktDaten))
                    {
                        TorreviaWebView wvText = new TorreviaWebView(false, false, true);
                        wvText.HtmlBodyContent = itemData.KontaktDaten;

                        addContainer(ContainerType.FullWidth, wvText);
                    }
                }
            }
        }

        #endregion



    }
}
