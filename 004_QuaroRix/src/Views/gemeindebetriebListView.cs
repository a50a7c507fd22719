/*
 * Lists gemeindebetrieb records for a tile and supplies their map pins. loadListData first reads
 * the GPS position, but only outside kiosk mode and only with location permission granted. It then
 * fetches the list by tile guid and type and converts each entry, adding a distance text when a
 * position is known. The items are collected in OriginalList and appended to Items on the main
 * thread. getOnMapClickData turns every displayed item with coordinates into a pin whose click
 * opens that record's detail view.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.Sql;

using Microsoft.Maui.ApplicationModel;
using System.Collections.Specialized;


namespace QuaroRix.Views
{
    public class gemeindebetriebListView : MasterListView
    {
        #region Properties
        /// <summary>
        /// Stays null in kiosk mode, without location permission, or when no position is returned;
        /// in those cases no distances are computed.
        /// </summary>
        private App.GpsLocation ? gpsLocation = null;
        /// <summary>
        /// Radius passed to gpsTools.InRange by FilteredList.
        /// </summary>
        int umkreis = -1;
        #endregion

        #region Constructor
        public gemeindebetriebListView()
            :base(true, true, null, eListImageTyp.Standard)
        {
        }
        #endregion

        #region Overrides

        protected override bool ListHasSubtitle()
        {
            return false;
        }

		protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
		{
			return Gem2GoHttpConnection.Gem2GoFunktion.gemeindebetrieb;
		}


		protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
			// A KioskGnr of 0 is required before the location permission is checked and the
			// position read.
			if (App.KioskGnr == 0)
			{
				if (App.CheckPermission(new App.AppPermission[] { App.AppPermission.Location }, false, null))
				{
					gpsLocation = App.GetGpsLocation(false);
				}
			}

			List<jsonGemeindeBetriebListItem> gList = connection.getDataList<jsonGemeindeBetriebListItem>(data.Funktion.ToString(),
                                                            new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()),
                                                            new KeyValuePair<string, string>("typ", data.TypoId.ToString())).Result;
            if (gList != null)
            {
                foreach (jsonGemeindeBetriebListItem item in gList)
                {
                    gemeindebetriebItem gb = new gemeindebetriebItem();

                    gb.loadFromJson(connection.Gnr, true, item);

                    if (gpsLocation != null && !Double.IsNaN(gb.Latitude) && !Double.IsNaN(gb.Longitude))
                    {
                        // F1 keeps one decimal in the current culture, so a distance of 3.46
                        // becomes "3.5 km" (or "3,5 km").
                        gb.Distance = String.Format("{0:F1} km", gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng, gb.Latitude, gb.Longitude));
                    }

                    OriginalList.Add(gb);
                }

                // Items is changed on the main thread, all of OriginalList in one call after the
                // loop. The entries added to OriginalList by this load are not removed here.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);

                });
            }
        }

        public override mapViewData getOnMapClickData()
        {
            mapViewData mapData = new mapViewData();

            mapData.Pins = new List<mapViewDataPin>();

            // The loop casts each entry, so Items must hold only gemeindebetriebItem objects.
            foreach (gemeindebetriebItem b in this.Items)
            {
                // Items with a NaN latitude or longitude get no pin but remain in the list.
                if (!Double.IsNaN(b.Latitude) && !Double.IsNaN(b.Longitude))
                {
                    mapData.Pins.Add(new mapViewDataPin()
                    {
                        Latitude = b.Latitude,
                        Longitude = b.Longitude,
                        PinTitle = b.Title,
                        PinFoto = b.Foto,
                        PinIcon = b.MapIcon,
                        PinIconDesc = b.MapIconDesc,
                        ClickInfo = b.Text,
                        ClickActionData = new LoadContentEventArgs()
                        {
                            TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gemeindebetrieb,
                            SourceItemData = b,
                            Target = LoadContentEventArgs.SwitchTarget.GenericView
                        }
                    });
                }

            }
            return mapData;
        }

		#endregion

		#region private Functions
		/// <summary>
		/// Keeps every entry while no position is known. Otherwise it keeps only the entries that
		/// gpsTools.InRange places within umkreis of the position.
		/// </summary>
		IEnumerable<jsonGemeindeBetriebListItem> FilteredList(List<jsonGemeindeBetriebListItem> gList)
        {
            return gList.Where(w =>(gpsLocation==null || (gpsLocation!=null && gpsTools.InRange(gpsLocation.lat, gpsLocation.lng, w.latitude, w.longitude, umkreis))));
        }

		#endregion
	}
}
