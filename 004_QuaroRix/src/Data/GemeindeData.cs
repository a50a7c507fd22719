using QuaroRix.Json;
using QuaroRix.Sql;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static QuaroRix.Json.jsonGmdKonfig;

namespace QuaroRix.Data
{
    /// <summary>
    /// Loads the municipalities the app offers (the gemeindeinfo list of the independent gnr) and a
    /// municipality's configuration with its tiles (gmdconfigx), keeps both in SQLite and makes the
    /// configuration the open one (Tools.instanceConfig, Tools.jsonConfig, Tools.instanceMenuItems,
    /// Tools.instanceMenuGroups).
    /// </summary>
    public class GemeindeData
    {
        private readonly Gem2GoHttpConnection connection;

        public GemeindeData() : this(App.IndependentGnr)
        {
        }

        public GemeindeData(int gnr)
        {
            connection = new Gem2GoHttpConnection(gnr, (int)App.CurrentLanguage, null, false);
        }

        /// <summary>
        /// The stored list, unless it is empty or forceReload; then the server's list, which is
        /// stored when storeLocal. Without an answer the stored list is returned.
        /// </summary>
        public List<gemeindeListItem> GetGemeindeList(bool forceReload, bool storeLocal)
        {
            if (!forceReload && SqlDatabase.hasGemeindeList())
            {
                return SqlDatabase.gemeindeListItemGetList();
            }

            List<gemeindeListItem> list = Task.Run(() => UpdateGemeindeList(storeLocal)).Result;
            return list ?? SqlDatabase.gemeindeListItemGetList();
        }

        /// <summary>The server's list (stored when storeLocal); null when the server gave none.</summary>
        public async Task<List<gemeindeListItem>> UpdateGemeindeList(bool storeLocal = true)
        {
            try
            {
                List<jsonGemeindeInfo> json = await connection.getDataList<jsonGemeindeInfo>(Gem2GoHttpConnection.Gem2GoFunktion.gemeindeinfo.ToString());
                if (json == null || !json.Any())
                {
                    return null;
                }

                List<gemeindeListItem> list = new List<gemeindeListItem>();
                foreach (jsonGemeindeInfo j in json)
                {
                    gemeindeListItem item = new gemeindeListItem();
                    if (item.loadFromJson(int.TryParse(j.onr, out int gnr) ? gnr : 0, true, j))
                    {
                        list.Add(item);
                    }
                }

                if (storeLocal)
                {
                    SqlDatabase.gemeindeListItemBulkUpdate(list);
                }
                return list;
            }
            catch (Exception ex)
            {
                Logger.Log?.Invoke($"GemeindeData.UpdateGemeindeList: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Loads the configuration of gnr from the server (from the cache only when cacheOnly),
        /// stores it with its groups and tiles and opens it. Without an answer the stored
        /// configuration, groups and tiles are opened; false when there is none.
        /// </summary>
        public async Task<bool> LoadGmdConfig(int gnr, bool cacheOnly)
        {
            Gem2GoHttpConnection gmdConnection = new Gem2GoHttpConnection(gnr, (int)App.CurrentLanguage, null, false);
            jsonGmdKonfig json = null;
            try
            {
                json = cacheOnly
                    ? await gmdConnection.getDataFromCacheOnly<jsonGmdKonfig>(Gem2GoHttpConnection.Gem2GoFunktion.gmdconfigx.ToString())
                    : await gmdConnection.getDataEntry<jsonGmdKonfig>(Gem2GoHttpConnection.Gem2GoFunktion.gmdconfigx.ToString());
            }
            catch (Exception ex)
            {
                Logger.Log?.Invoke($"GemeindeData.LoadGmdConfig: {ex.Message}");
            }

            gemeindeKonfig stored = SqlDatabase.gemeindeKonfigGet(gnr);
            if (json == null)
            {
                if (stored == null)
                {
                    return false;
                }
                Tools.instanceConfig = stored;
                Tools.instanceMenuItems = SqlDatabase.gemeindeKachelGetList(gnr);
                Tools.instanceMenuGroups = SqlDatabase.gemeindeKachelGruppeGetList(gnr).OrderBy(g => g.Reihung).ToList();
                return true;
            }

            gemeindeKonfig konfig = stored ?? new gemeindeKonfig();
            konfig.loadFromJson(json.gnr > 0 ? json.gnr : gnr, false, json);
            if (stored == null)
            {
                SqlDatabase.gemeindeKonfigAdd(konfig);
            }
            else
            {
                SqlDatabase.gemeindeKonfigUpdate(konfig);
            }

            List<menuItem> menuItems = new List<menuItem>();
            List<menuGroup> menuGroups = new List<menuGroup>();
            if (json.gruppen != null)
            {
                foreach (KachelItemGruppe gruppe in json.gruppen.OrderBy(g => g.reihung))
                {
                    // The configuration holds a group's tiles in the group itself: the group is
                    // numbered by its place (1, 2 ...) and its tiles carry that number.
                    menuGroup group = new menuGroup();
                    group.loadFromJson(konfig.Gnr, true, gruppe);
                    group.onr = (menuGroups.Count + 1).ToString();
                    menuGroups.Add(group);
                    foreach (KachelGruppeItem kachel in gruppe.funktionen ?? new List<KachelGruppeItem>())
                    {
                        menuItem item = new menuItem();
                        item.loadFromJson(konfig.Gnr, true, kachel);
                        item.GruppeReihung = gruppe.reihung;
                        item.GroupId = group.onrAsInt;
                        menuItems.Add(item);
                    }
                }
            }
            SqlDatabase.gemeindeKachelGetList(konfig.Gnr).ForEach(m => SqlDatabase.gemeindeKachelDel(m));
            menuItems.ForEach(m => SqlDatabase.gemeindeKachelAdd(m));
            SqlDatabase.gemeindeKachelGruppeGetList(konfig.Gnr).ForEach(g => SqlDatabase.gemeindeKachelGruppeDel(g));
            menuGroups.ForEach(g => SqlDatabase.gemeindeKachelGruppeAdd(g));

            Tools.jsonConfig = json;
            Tools.instanceConfig = konfig;
            Tools.instanceMenuItems = menuItems;
            Tools.instanceMenuGroups = menuGroups;
            return true;
        }
    }
}
