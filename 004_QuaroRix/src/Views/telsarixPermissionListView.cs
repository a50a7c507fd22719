/*
 * Lists the permissions on a card and can show them as map pins. The constructor allows
 * screenshots, hides one back button and reads the stored birth date, PIN and tag. The loader may
 * take the device location and attaches the template click handler. It then fetches the card's
 * permissions, converts each one and adds a distance text when both the location and coordinates
 * are known. getOnMapClickData later turns the loaded Items into pins. Screenshots are revoked on
 * back or disappear.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Templates;
using static QuaroRix.App;

namespace QuaroRix.Views;

public class telsarixPermissionListView : MasterListView
{
    private GpsLocation gpsLocation;
    private long telsarixGebUnix;
    private string telsarixPin;
    private string telsarixTag;

    public telsarixPermissionListView() : base(true, true, "")
    {
        App.AllowScreenshot?.Invoke(true);
        //einen zurück Button ausblenden
        if (imgBack != null) 
            imgBack.IsVisible = false;
        telsarixGebUnix = SqlDatabase.getSetting<long>(Tools.instanceConfig.Gnr, Sql.userSetting.SettingType.TelsarixGebDatum, long.MinValue);
        telsarixPin = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, Sql.userSetting.SettingType.TelsarixPin);
        telsarixTag = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, Sql.userSetting.SettingType.TelsarixTag);
    }

    protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
        return Gem2GoHttpConnection.Gem2GoFunktion.undefined;
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {

        // The location is read only outside kiosk mode (KioskGnr 0) and when the Location
        // permission check passes. Otherwise the field keeps its earlier value, which starts as
        // null, and no distance is shown.
        if (App.KioskGnr == 0 && App.CheckPermission(new[] { App.AppPermission.Location }, false))
            this.gpsLocation = App.GetGpsLocation(false);

        // The template gets the current connection before the click handler is attached.
        templates.connection = connection;
        // The handler is removed before it is added, so repeated loads register OnSwitchContent
        // only once.
        templates.Clicked -= OnSwitchContent;
        templates.Clicked += OnSwitchContent;
        var apiData = new TelsarixReqBodyJson();
        apiData.Geb = telsarixGebUnix;
        apiData.Tag = telsarixTag;
        apiData.Pin = telsarixPin;
        var permissions = Tools.TelsarixApiInstance.getJson<Json.jsonTelsarixPermissions>("getcardpermissions", apiData).Result;
        // An error flag, or a null or empty permission list, adds nothing to the list.
        if (permissions != null && !permissions.Error && permissions.Permissions != null && permissions.Permissions.Any())
        {
            foreach (var permission in permissions.Permissions)
            {
                var sqlData = new Sql.telsarixPermissionItem();
                sqlData.loadFromJson(connection.Gnr, true, permission);
                // A coordinate that is NaN or exactly 0 counts as missing. Either one missing
                // suppresses the distance.
                if (this.gpsLocation != null && !double.IsNaN(sqlData.Latitude) && !double.IsNaN(sqlData.Longitude) && sqlData.Latitude != 0 && sqlData.Longitude != 0)
                {
                    // F1 rounds to one decimal place. For example, 3.456 is shown as "3.5 km".
                    sqlData.Distance = $"{gpsTools.Distance2Postition(this.gpsLocation.lat, this.gpsLocation.lng, sqlData.Latitude, sqlData.Longitude):F1} km";
                }
                OriginalList.Add(sqlData);
            }
            MainThread.BeginInvokeOnMainThread(() => 
            { 
                Items.AddRange(OriginalList); 
            });

        }
    }

    public override bool OnBackButtonPressed()
    {
        App.AllowScreenshot?.Invoke(false);
        return base.OnBackButtonPressed();
    }

    public override async Task OnViewDisappeared()
    {
        App.AllowScreenshot?.Invoke(false);
        await base.OnViewDisappeared();
    }

    protected override DataTemplate GetTemplate()
    {
        return templates.TelsarixListTemplate(true);
    }

    public override mapViewData getOnMapClickData()
    {
        var result = new mapViewData();
        result.Pins = new List<mapViewDataPin>();
        // Pins are built from Items, the published list, rather than OriginalList.
        foreach(telsarixPermissionItem item in this.Items)
        { 
            // The same missing-coordinate rule as in loadListData applies, so items without a
            // distance also get no pin.
            if (item != null && !double.IsNaN(item.Latitude) && !double.IsNaN(item.Longitude) && item.Latitude != 0 && item.Longitude != 0)
            {
                // Tapping a pin opens the generic view with the item itself as source data.
                result.Pins.Add(new mapViewDataPin
                {
                    Onr = item.onrAsInt,
                    Gnr = item.onrGnrAsInt,
                    Latitude = item.Latitude,
                    Longitude = item.Longitude,
                    PinTitle = item.Title,
                    ClickInfo = item.Text,
                    ClickActionData = new LoadContentEventArgs()
                    {
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.undefined,                        
                        SourceItemData = item,
                        Target = LoadContentEventArgs.SwitchTarget.GenericView
                    }
                });
            }
        }

        // When no item has coordinates, an empty Pins list is returned, not null.
        return result;
    }
}
