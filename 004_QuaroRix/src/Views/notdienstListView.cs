/*
 * Loads notdienst entries from the server into the list view and supplies map pins for them.
 * loadListData reads from the loading data whether the list is typed. A typed list turns on
 * subtitles and, outside kiosk mode, asks for the device location so that each entry can show its
 * distance. Entries are built on the loading thread and handed to Items on the main thread. Later,
 * getOnMapClickData turns the shown items that have coordinates into pins that open the generic
 * view.
 */
using System.Collections.Specialized;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;

namespace QuaroRix.Views;

public class notdienstListView : MasterListView
{
    #region Constructor und Destructor

    public notdienstListView() : base(true, false)
    {
    }

    #endregion

    #region ItemClickSwitch und GenericView-Funktionen

    /// <summary>
    /// Set only by a load that requests location; while it is null, no distances are computed.
    /// </summary>
    private App.GpsLocation? gpsLocation;

    #endregion

    #region MasterView-Funktionen

    /// <summary>
    /// True when the last load had a nonzero NotDienstTyp; ListHasSubtitle returns it.
    /// </summary>
    private bool listWithTyp;

    protected override bool ListHasSubtitle()
    {
        return listWithTyp;
    }

    protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
        return Gem2GoHttpConnection.Gem2GoFunktion.notdienst;
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        // A typ of 0 means an untyped list: no subtitle and no location lookup.
        listWithTyp = data.NotDienstTyp != 0;

        // Check for Permissions when using Locations but not on Kiosk
        if (listWithTyp && App.KioskGnr == 0 &&
            App.CheckPermission(new App.AppPermission[] { App.AppPermission.Location }))
            gpsLocation = App.GetGpsLocation(false);

        // .Result blocks this call until the request finishes; tile guid, tile id and typ are sent
        // as named parameters.
        var list = connection.getDataList<jsonNotdienstListItem>(data.Funktion.ToString(),
            new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()),
            new KeyValuePair<string, string>("kachelid", data.KachelId.ToString()),
            new KeyValuePair<string, string>("typ", data.NotDienstTyp.ToString())
        ).Result;
        if (list != null)
        {
            foreach (var item in list)
            {
                var notdienstItem = new notdienstItem();
                notdienstItem.loadFromJson(connection.Gnr, true, item);
                // Resource format strings that the item uses for all-day and from-time entries.
                notdienstItem.AllDayLongFormatString = AppResourceTexts.lblAllDay;
                notdienstItem.UntilEndOfDayFormatString = AppResourceTexts.lblTimeFrom;

                // Entfernung nur anzeigen wenn vorhanden
                if (gpsLocation != null && !double.IsNaN(notdienstItem.Latitude) &&
                    !double.IsNaN(notdienstItem.Longitude))
                    notdienstItem.Distance = string.Format("{0:F1} km", gpsTools.Distance2Postition(
                        gpsLocation.lat, gpsLocation.lng, notdienstItem.Latitude, notdienstItem.Longitude));

                // When a distance is set, it has one decimal, so 3.456 becomes "3.5 km"; items
                // without a position, or loaded without a location, are added without setting
                // Distance.
                OriginalList.Add(notdienstItem);
            }

            // Items gets all built entries in one range add on the main thread, after the loop
            // ends.
            MainThread.BeginInvokeOnMainThread(() => Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add));
        }
    }

    public override mapViewData getOnMapClickData()
    {
        var result = new mapViewData();
        result.Pins = new List<mapViewDataPin>();
        // Entries whose latitude or longitude is NaN get no pin; tapping a pin opens the generic
        // view for that entry with the notdienst function.
        foreach (notdienstItem notdienstItem in Items)
            if (!double.IsNaN(notdienstItem.Latitude) && !double.IsNaN(notdienstItem.Longitude))
                result.Pins.Add(new mapViewDataPin
                {
                    Latitude = notdienstItem.Latitude,
                    Longitude = notdienstItem.Longitude,
                    PinTitle = notdienstItem.Title,
                    ClickActionData = new LoadContentEventArgs
                    {
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.notdienst,
                        SourceItemData = notdienstItem,
                        Target = LoadContentEventArgs.SwitchTarget.GenericView
                    }
                });

        return result;
    }

    #endregion
}
