/*
 * Loads request entries from the server connection and shows them in the list. The data is fetched
 * for the function named in the loading data, each JSON entry becomes an anfrageItem in
 * OriginalList, and the list is then added to Items on the main thread.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.ApplicationModel;
using QuaroRix.Data;
using static QuaroRix.Data.Gem2GoHttpConnection;
using QuaroRix.Json;
using QuaroRix.Sql;

namespace QuaroRix.Views
{
    public class anfrageListView : MasterListView
    {
        public anfrageListView() : base(true, true, null, eListImageTyp.Standard) { }

        protected override Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.anfrage;
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // Blocks on Result until the download ends; the device id falls back to
            // DeviceRegistrationId when AppUniqueDeviceId is null, and ts changes with each call.
            List<jsonAnfrageListItem> liste = connection.getDataList<jsonAnfrageListItem>(data.Funktion.ToString(),
                new KeyValuePair<string, string>("deviceId", Uri.EscapeDataString(AppUniqueDeviceId ?? DeviceRegistrationId)),
                new KeyValuePair<string, string>("ts", DateTime.Now.Ticks.ToString())).Result;
            // A null result adds nothing, so Items stays as it was.
            if (liste != null)
            {
                foreach (jsonAnfrageListItem item in liste)
                {
                    anfrageItem t = new anfrageItem();
                    t.loadFromJson(connection.Gnr, true, item);
                    OriginalList.Add(t);
                }

                // Items is changed on the main thread in a single AddRange.
                MainThread.BeginInvokeOnMainThread(() =>
                  {
                      Items.AddRange(OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                  });
            }
        }
    }
}
