/*
 * Shows the access journal for a card across every permission on it. The constructor reads the
 * stored birth date, PIN and tag, hides one back button and allows screenshots. The loader asks
 * for the card's permissions, then asks for one journal per distinct permission. It labels each
 * entry with its permission name, converts the entries, sorts them newest first and publishes
 * them. Screenshots are revoked again on back or disappear.
 */
using QuaroRix.Data;

namespace QuaroRix.Views;

public class telsarixHistoryListView: MasterListView
{
    private long telsarixGebUnix;
    private string telsarixPin;
    private string telsarixTag;

    public telsarixHistoryListView() : base()
    {
        // Screenshots are turned on while this view is open and turned off again in
        // OnBackButtonPressed and OnViewDisappeared.
        App.AllowScreenshot?.Invoke(true);
        //einen zurück Button ausblenden
        if (imgBack != null)
            imgBack.IsVisible = false;
        // If no birth date is stored, long.MinValue is sent as the default.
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
        // One request body is reused for both calls. Only PermissionId changes between journal
        // requests.
        var apiData = new TelsarixReqBodyJson();
        apiData.Geb = telsarixGebUnix; 
        apiData.Tag = telsarixTag; 
        apiData.Pin = telsarixPin;
        var permissions = Tools.TelsarixApiInstance.getJson<Json.jsonTelsarixPermissions>("getcardpermissions", apiData).Result;
        // An error flag, or a null or empty permission list, leaves the view with no items.
        if (permissions != null && !permissions.Error && permissions.Permissions != null && permissions.Permissions.Any())
        {
            var journalList = new List<Json.jsonTelsarixJournal>();
            // Grouping by id and name merges duplicate permissions. For example, two entries with
            // id "7" and name "Door" lead to a single journal request.
            foreach (var permission in permissions.Permissions.GroupBy(x => new { id = x.id, bez = x.Name }))
            {
                long id = long.MinValue;
                // Permissions whose id does not parse as a long are skipped without a request.
                if (long.TryParse(permission.Key.id, out id))
                {
                    apiData.PermissionId = id;
                    var history = Tools.TelsarixApiInstance.getJson<Json.jsonTelsarixPermissionsJournal>("getpermissionjournal", apiData).Result;
                    if (history != null && !history.Error && history.Journal != null && history.Journal.Any())
                    {
                        history.Journal.ForEach(f=>
                        {
                            // The journal entries do not carry the permission name, so the group's
                            // name is copied onto each one. This way each row shows which
                            // permission it came from.
                            f.Name = permission.Key.bez;
                        });
                        journalList.AddRange(history.Journal);
                    }
                }
            }
            var sqlList = new List<Sql.telsarixJournalItem>();
            foreach (var journal in journalList)
            {
                var sqlData = new Sql.telsarixJournalItem();
                sqlData.loadFromJson(connection.Gnr, true, journal);
                sqlList.Add(sqlData);
            }
            // Sorting happens after all journals are merged. Entries from different permissions
            // are interleaved by TimeStamp, newest first.
            sqlList = sqlList.OrderByDescending(o => o.TimeStamp).ToList();
            OriginalList.AddRange(sqlList);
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
        return templates.BasicListTemplate();
    }
}
