/*
 * Loads the list of abteilung records for a tile and offers them as map pins. loadListData fetches
 * the records by kachelgid, converts each into an abteilungItem with an optional distance label,
 * appends it to OriginalList, and then copies that list into Items on the main thread.
 * getOnMapClickData builds one pin for each item in Items that has coordinates.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;

namespace QuaroRix.Views
{
    /// <summary>
    /// Basisklasse zur Anzeige von Abteilungen
    /// </summary>
    public class abteilungListView : MasterListView
    {
        /// <summary>
        /// Kept across loads. It is set only when App.KioskGnr is 0 and location permission is
        /// granted; otherwise it keeps its earlier value, which is null at first.
        /// </summary>
        private App.GpsLocation gpsLocation;

        public abteilungListView() : base() { }

        /// <summary>
        /// Wird überschrieben um dies auszuwerten: Die aktuelle Funktion (z.B. "info") auf der Übersichtsseite
        /// </summary>
        /// <returns></returns>
        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction() { return Gem2GoHttpConnection.Gem2GoFunktion.abteilung; }

        /// <summary>
        /// Wird überschrieben um Andersdargestellte Inhalte(z.B. Nachrichten) zu laden. 
        /// </summary>
        /// <param name="connection"></param>
        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            if (App.KioskGnr == 0 && App.CheckPermission(new App.AppPermission[] { App.AppPermission.Location }, false, null))
            {
                gpsLocation = App.GetGpsLocation(false);
            }

            // .Result blocks until the request finishes; a null list adds nothing and leaves Items
            // untouched.
            List<jsonAbteilungListItem> dataList = connection.getDataList<jsonAbteilungListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;
            if (dataList != null)
            {
                foreach (jsonAbteilungListItem jItem in dataList)
                {
                    abteilungItem item = new abteilungItem();
                    item.loadFromJson(connection.Gnr, true, jItem);
                    if (gpsLocation != null && !Double.IsNaN(item.Latitude) && !Double.IsNaN(item.Longitude))
                    {
                        // The distance is set only when both coordinates are numbers. F1 rounds to
                        // one decimal, so 3.456 becomes "3.5 km", with the decimal separator of
                        // the current culture.
                        item.Distance = $"{gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng, item.Latitude, item.Longitude):F1} km";
                    }
                    OriginalList.Add(item);
                }

                // OriginalList is filled on the loading thread, while Items, which the page
                // displays, is changed only on the main thread. AddRange appends the whole
                // OriginalList.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList);
                });
            }
        }

        /// <summary>
        /// Wird überschrieben um eine GeoInfo (Punkt auf der Karte) Anzeige zu ermöglichen.
        /// </summary>
        /// <returns></returns>
        public override mapViewData getOnMapClickData()
        {
            mapViewData toReturn = new mapViewData();
            toReturn.Pins = new List<mapViewDataPin>();
            // Each entry of Items is cast to abteilungItem. Items without coordinates get no pin,
            // and each pin's click action opens the abteilung detail view for its item.
            foreach (abteilungItem item in Items)
            {
                if (!double.IsNaN(item.Latitude) && !double.IsNaN(item.Longitude))
                {
                    toReturn.Pins.Add(new mapViewDataPin() { Latitude = item.Latitude, Longitude = item.Longitude, PinTitle = item.Title, PinFoto = item.Foto, ClickInfo = item.Text, ClickActionData = new LoadContentEventArgs() { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.abteilung, SourceItemData = item, Target = LoadContentEventArgs.SwitchTarget.GenericView } });
                }
            }

            return toReturn;
        }
    }
}
