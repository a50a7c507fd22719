/*
 * Keeps the app's local SQLite data behind one static class. openDatabase opens a single shared
 * connection and records a version for each table in a gem2goTables bookkeeping table. It then
 * rebuilds any table whose listed version is higher than the stored one. The data methods each
 * read or write one table type through that connection, locking on the connection object so calls
 * from several threads run one at a time. Most writers wrap sqlite-net's Insert, Update or Delete
 * and turn an affected-row count above zero into true. The Add methods for keyed records delete
 * the matching row first, so the new row replaces it.
 */
using QuaroRix.Json;
using QuaroRix.Sql;
using SQLite;
using System.Globalization;
using System.Linq.Expressions;

namespace QuaroRix.Data;

/// <summary>
/// All members are static, so the whole app shares one connection and one migration state. There is
/// no instance to create or dispose, and openDatabase has to run before any data method.
/// </summary>
public class SqlDatabase
{
    // Class definition for getting the path of the database
    private class SqlPlattformData
    {
        /// <summary>
        /// Holds the path handed to openDatabase. The connection is opened from this value.
        /// </summary>
        public string DatabasePathFile { get; set; }
    }

    // Static Objects for open the database
    private static SqlPlattformData SqlPlattform;
    /// <summary>
    /// The shared connection, and also the monitor that every data method locks on. It stays null
    /// until openDatabase assigns it, and locking on a null reference throws ArgumentNullException,
    /// so data calls made before that fail. A second openDatabase call replaces it with a new
    /// connection object, and later locks use that new object.
    /// </summary>
    private static SQLiteConnection SqlConnection = null;

    /// <summary>
    /// Becomes true as soon as openDatabase assigns the connection, which happens before the table
    /// migration starts. A caller may therefore see true while the migration is still running. The
    /// data methods lock the same object that openDatabase holds during the migration.
    /// </summary>
    public static bool IsInitialized()
    {
        return SqlConnection != null;
    }

    // Method for open the database
    public static void openDatabase(string dbPathName, bool create = false)
    {
        // Create object and set path
        SqlPlattform = new SqlPlattformData()
        {
            DatabasePathFile = dbPathName
        };

        // Create connection object
        lock (SqlConnection = new SQLiteConnection(SqlPlattform.DatabasePathFile, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex, true))
        {
            // Get already made tables and create the new one
            Sql.gem2goTables[] myTables =
            {
                new Sql.gem2goTables() { TableType = typeof(Sql.pushStrassenSaveItem), TableVersion = 1 },
                new Sql.gem2goTables() { TableType = typeof(Sql.pushInteressenItem), TableVersion = 1 },
                new Sql.gem2goTables() { TableType = typeof(Sql.gemeindeFavorite), TableVersion = 5 },
                new Sql.gem2goTables() { TableType = typeof(Sql.gemeindeStartTopItem), TableVersion = 4 },
                new Sql.gem2goTables() { TableType = typeof(Sql.gemeindeListItem), TableVersion = 8 },
                new Sql.gem2goTables() { TableType = typeof(Sql.gemeindeKonfig), TableVersion = 44 },
                new Sql.gem2goTables() { TableType = typeof(Sql.menuItem), TableVersion = 17 },
                new Sql.gem2goTables() { TableType = typeof(Sql.menuGroup), TableVersion = 11 },
                new Sql.gem2goTables() { TableType = typeof(Sql.pushTags), TableVersion = 7 },
                new Sql.gem2goTables() { TableType = typeof(Sql.userSetting), TableVersion = 4 },
                new Sql.gem2goTables() { TableType = typeof(Sql.schnitzeljagdUserPunkteItem), TableVersion = 8 },
                new Sql.gem2goTables() { TableType = typeof(Sql.awardItem), TableVersion = 1 },
                new Sql.gem2goTables() { TableType = typeof(Sql.userLoging), TableVersion = 4 },
                new Sql.gem2goTables() { TableType = typeof(Sql.newMenuItem), TableVersion = 8 },
                new Sql.gem2goTables() { TableType = typeof(Sql.pushmsg), TableVersion = 2 },
                new Sql.gem2goTables() { TableType = typeof(Sql.transaktionen), TableVersion = 2 },
                new Sql.gem2goTables() { TableType = typeof(Sql.pushSettings), TableVersion = 2 },
                new Sql.gem2goTables() { TableType = typeof(Sql.gemeindeKonfigBonus), TableVersion = 1 },
                new Sql.gem2goTables() { TableType = typeof(Sql.menuItemBonus), TableVersion = 1 },
                new Sql.gem2goTables() { TableType = typeof(Sql.menuGroupBonus), TableVersion = 1 },
                new Sql.gem2goTables() { TableType = typeof(Sql.favoritObjektItem), TableVersion = 2 },
                new Sql.gem2goTables() { TableType = typeof(Sql.userBonus), TableVersion = 1 },
                new Sql.gem2goTables() { TableType = typeof(Sql.bonusTicketEingeloestItem), TableVersion = 2 },
                new Sql.gem2goTables() { TableType = typeof(Sql.gemeindeKonfigTalberex), TableVersion = 1 },
                new Sql.gem2goTables() { TableType = typeof(Sql.menuItemTalberex), TableVersion = 1 },
                new Sql.gem2goTables() { TableType = typeof(Sql.menuGroupTalberex), TableVersion = 1 },
                new Sql.gem2goTables() { TableType = typeof(Sql.pushMsgRead), TableVersion = 2 },
                //// GemeindeKarte
                new Sql.gem2goTables() { TableType = typeof(Sql.gemeindeKonfigGemeindeKarte), TableVersion = 1 },
                new Sql.gem2goTables() { TableType = typeof(Sql.menuItemGemeindekarte), TableVersion = 1 },
                new Sql.gem2goTables() { TableType = typeof(Sql.menuGroupGemeindekarte), TableVersion = 1 }, 

                // Nachbarsgemeindenübergreifender Bonus
                new Sql.gem2goTables() { TableType = typeof(Sql.neighboursBonus), TableVersion = 1 }, 
                new Sql.gem2goTables() { TableType = typeof(Sql.neighboursBonusGemeinde), TableVersion = 1 },
                // Gem Card
                new Sql.gem2goTables() { TableType = typeof(Sql.gemeindeKonfigGemCard), TableVersion = 1 }, 
                new Sql.gem2goTables() { TableType = typeof(Sql.menuItemGemCard), TableVersion = 1 },
                new Sql.gem2goTables() { TableType = typeof(Sql.menuGroupGemCard), TableVersion = 1 },
                // Müllkalender settings for pushes
                new Sql.gem2goTables() { TableType = typeof(Sql.userMuellSettings), TableVersion = 1 },
                // Lesezeichen und Quicklinks
                new Sql.gem2goTables() { TableType = typeof(Sql.bookmarkItem), TableVersion = 1 },
                new Sql.gem2goTables() { TableType = typeof(Sql.quicklinkItem), TableVersion = 1 },
                // Copilot
                new Sql.gem2goTables() { TableType = typeof(Sql.copilotItem), TableVersion = 4 },
                // Handlungsempfehlungen
                new Sql.gem2goTables() { TableType = typeof(Sql.stoererItem), TableVersion = 1 },
                // Extended Pushtag
                new Sql.gem2goTables() { TableType = typeof(Sql.pushTagsExtended), TableVersion = 1 }
            };

            // Check table exist or create the table
            if (SqlConnection.ExecuteScalar<string>("SELECT name FROM sqlite_master WHERE type='table' AND name='gem2goTables';") == null)
            {
                // Create new table
                SqlConnection.CreateTable<Sql.gem2goTables>();

                // Runs only when the bookkeeping table did not exist yet. Every listed table is
                // recorded at version 0, and each listed version is at least 1, so the update loop
                // below rebuilds all of them. For example, gemeindeKonfig is stored as 0 and
                // compared with 44; the table is dropped if present, recreated and then saved as
                // 44.
                foreach (Sql.gem2goTables myTable in myTables)
                {
                    // Insert table info with version number 0 to force an update of table
                    SqlConnection.Insert(new Sql.gem2goTables
                    {
                        TableVersion = 0,
                        TableType = myTable.TableType
                    });
                }
            }

            // Update current tables to current version
            foreach (Sql.gem2goTables currentTable in SqlConnection.Table<Sql.gem2goTables>())
            {
                // Get info if this table exists in old database
                Sql.gem2goTables oldTable = myTables.Where(x => x.TableName == currentTable.TableName).FirstOrDefault();

                // Stored rows are matched to the list by TableName. A stored row with no listed
                // entry only loses its bookkeeping row; its table stays in the file. When the
                // stored version equals or exceeds the listed one nothing happens, so a table
                // stored at 8 and listed at 8 is left alone.
                if (oldTable == null)
                {
                    // Remove table info because no longer own project need this table
                    SqlConnection.Delete(currentTable);
                }
                else if (currentTable.TableVersion < oldTable.TableVersion)
                {
                    // SonderFall Tag
                    List<gemeindeFavorite> favoriteTags = new List<gemeindeFavorite>();
                    // Both lists start empty. For every table other than the two handled below,
                    // the reinsert loops after CreateTable therefore do nothing, and the rebuilt
                    // table starts with no rows.
                    List<pushTags> pushTags = new List<pushTags>();

                    // pushTags rows are read before the drop so that they survive the rebuild. A
                    // stored version of 0 marks the first set-up path above, and on that path no
                    // rows are read.
                    if (currentTable.TableName == "pushTags" && currentTable.TableVersion != 0)
                    {
                        // getAllPushTags locks SqlConnection again. This thread already holds that
                        // monitor, and C# locks are reentrant, so the call does not block.
                        pushTags = getAllPushTags();
                    }
                    
                    // Same save step for gemeindeFavorite. The list comes back ordered by
                    // LastUsed, newest first, and is inserted again in that order.
                    if(currentTable.TableName == "gemeindeFavorite" && currentTable.TableVersion != 0)
                    {
                        favoriteTags = gemeindeFavoriteGetList();
                    }

                    // Change Table
                    // Drop Table
                    if (SqlConnection.ExecuteScalar<string>("SELECT name FROM sqlite_master WHERE type='table' AND name=?;", currentTable.TableName) != null)
                    {
                        // The table is dropped only if sqlite_master lists it, because DROP TABLE
                        // without IF EXISTS fails on a missing table. The name is wrapped in
                        // double quotes and any double quote inside it is doubled, which is how
                        // SQLite escapes quoted identifiers: a"b becomes "a""b".
                        SqlConnection.Execute($"DROP TABLE \"{currentTable.TableName.Replace("\"", "\"\"")}\"");
                    }

                    // Create Table new
                    SqlConnection.CreateTable(oldTable.TableType);

                    // Insert again
                    foreach (var tag in pushTags)
                    {
                        // Saved rows go back only after CreateTable has built the table for the
                        // current class, so they are written with the new column set.
                        // gemeindePushTagAdd and gemeindeFavoriteAddFavorite take the lock
                        // reentrantly, as above.
                        gemeindePushTagAdd(tag);
                    }
                    
                    // The stored version is raised only after the drop, create and reinsert steps.
                    // If an exception stops those steps, the bookkeeping row keeps its old number
                    // and the next openDatabase call runs this rebuild again.
                    foreach(var tag in favoriteTags)
                    {
                        gemeindeFavoriteAddFavorite(tag);
                    }

                    // Adapt version to current
                    currentTable.TableVersion = oldTable.TableVersion;

                    // Update table version in database
                    SqlConnection.Update(currentTable);
                }
            }

            // Get difference of both list
            IEqualityComparer<Sql.gem2goTables> myTableComparer = new TableTypeComparer();

            // Except with the comparer yields each listed entry whose TableName has no row in
            // gem2goTables yet, one per name. These are tables added to the list after the
            // bookkeeping table was created. On a fresh database this set is empty, because every
            // listed table was recorded at version 0 above.
            IEnumerable<Sql.gem2goTables> differences = myTables.Except(SqlConnection.Table<Sql.gem2goTables>(), myTableComparer);

            // Each such entry is created and then recorded with its listed version, so the next
            // open finds equal versions and leaves the table alone.
            foreach (Sql.gem2goTables diff in differences)
            {
                // sqlite-net's CreateTable creates the table when it is missing. When a table of
                // that name already exists, it adds the columns the class has that the table
                // lacks; it drops nothing.
                SqlConnection.CreateTable(diff.TableType);

                // Add table to database
                SqlConnection.Insert(diff);
            }
        }
    }

    #region gemeinde
    /// <summary>
    /// Gem: Prüft ob die Gemeindeliste leer ist
    /// </summary>
    /// <returns></returns>
    public static bool hasGemeindeList()
    {
        // Returns true when at least one gemeindeListItem row exists and false for an empty table.
        // Any() asks only for existence, so the rows are not loaded.
        lock (SqlConnection)
        {
            return SqlConnection.Table<Sql.gemeindeListItem>().Any();
        }
    }

    /// <summary>
    /// Gem: Hole Liste der gefundenen Gemeinden
    /// </summary>
    /// <returns></returns>
    public static List<QuaroRix.Sql.gemeindeListItem> gemeindeListItemGetList()
    {
        lock (SqlConnection)
        {
            // Returns every row with no filter by town. An empty table gives an empty list, never
            // null.
            return SqlConnection.Table<Sql.gemeindeListItem>().ToList();
        }
    }

    /// <summary>
    /// Gem: Gemeindeliste lokal speichern
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool gemeindeListItemAdd(Sql.gemeindeListItem item)
    {

        lock (SqlConnection)
        {

            // sqlite-net's Insert returns the number of rows added, so a successful insert gives 1
            // and therefore true. A constraint violation throws instead of returning 0. The other
            // Add methods below use the same conversion.
            return (SqlConnection.Insert(item) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Replaces the whole list: every stored gemeindeListItem is removed, then the given items are
    /// inserted. An empty list leaves the table empty and returns false, because InsertAll then
    /// reports 0 rows.
    /// </summary>
    public static bool gemeindeListItemBulkUpdate(List<Sql.gemeindeListItem> items)
    {
        lock (SqlConnection)
        {
            SqlConnection.DeleteAll<Sql.gemeindeListItem>();
            // DeleteAll and InsertAll run as separate statements. If InsertAll throws, the rows
            // removed by DeleteAll stay removed.
            return (SqlConnection.InsertAll(items) > 0) ? true : false;
        }
    }

    /// <summary>
    ///  Gem: Gemeindeliste lokal updaten
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool gemeindeListItemUpdate(Sql.gemeindeListItem item)
    {

        lock (SqlConnection)
        {
            // Update finds the row by the item's primary key. If no stored row has that key,
            // nothing changes, 0 comes back and the method returns false.
            return (SqlConnection.Update(item) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Gem: Gemeindeliste von der lokale löschen
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool gemeindeListItemDel(Sql.gemeindeListItem item)
    {

        lock (SqlConnection)
        {
            // Delete also matches by primary key, so an item whose key is not stored yields false.
            return (SqlConnection.Delete(item) > 0) ? true : false;
        }
    }
    #endregion

    #region gemeindeFavorite
    /// <summary>
    /// Hole Gemeindefavorite
    /// </summary>
    /// <returns></returns>
    public static List<Sql.gemeindeFavorite> gemeindeFavoriteGetList()
    {

        lock (SqlConnection)
        {
            // OrderByDescending on LastUsed puts the most recently used favourite first.
            return SqlConnection.Table<Sql.gemeindeFavorite>().OrderByDescending(o => o.LastUsed).ToList();
        }
    }

    /// <summary>
    /// Every favourite town, newest first; gnr names the town asking and does not filter.
    /// </summary>
    public static List<Sql.gemeindeFavorite> favoritesGetAll(int gnr)
    {
        // Delegates to gemeindeFavoriteGetList, which takes the lock itself, so the rows and their
        // order are the same.
        return gemeindeFavoriteGetList();
    }

    /// <summary>
    /// Favoritengemeinde speichern
    /// </summary>
    /// <param name="favorite"></param>
    /// <returns></returns>
    public static bool gemeindeFavoriteAddFavorite(Sql.gemeindeFavorite favorite)
    {

        lock (SqlConnection)
        {
            // Besides normal callers, openDatabase uses this to restore the saved favourites after
            // rebuilding the gemeindeFavorite table.
            return (SqlConnection.Insert(favorite) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Favoritengemeinde updaten
    /// </summary>
    /// <param name="favorite"></param>
    /// <returns></returns>
    public static bool gemeindeFavoriteUpdate(Sql.gemeindeFavorite favorite)
    {

        lock (SqlConnection)
        {
            // Matches by primary key. A favourite that was never inserted gives false.
            return (SqlConnection.Update(favorite) > 0) ? true : false;
        }
    }
    /// <summary>
    /// Holt ale Gemeinden welche gefollowed werden
    /// </summary>
    /// <returns></returns>
    public static List<Sql.pushTags> getAllPushTags()
    {

        lock (SqlConnection)
        {
            // Reads the pushTags of every town. openDatabase calls it before dropping the table so
            // the rows can be reinserted. gemeindePushList reads the same table filtered by Gnr.
            return SqlConnection.Table<Sql.pushTags>().ToList();
        }
    }

    /// <summary>
    /// Favoritengemeinde löschen
    /// </summary>
    /// <param name="favorite"></param>
    /// <returns></returns>
    public static bool gemeindeFavoriteDelFavorite(Sql.gemeindeFavorite favorite)
    {

        lock (SqlConnection)
        {
            // Removes the row with the favourite's primary key. false means no such row was
            // stored.
            return (SqlConnection.Delete(favorite) > 0) ? true : false;
        }
    }
    #endregion

    #region language
    /// <summary>
    /// openDatabase does not list languageItem, so its table has to exist by other means before
    /// this Insert can succeed.
    /// </summary>
    public static bool languageAdd(Sql.languageItem language)
    {
        lock (SqlConnection)
        {
            return (SqlConnection.Insert(language) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Updates by primary key. false means no stored row had that key.
    /// </summary>
    public static bool languageUpdate(Sql.languageItem language)
    {
        lock (SqlConnection)
        {
            return (SqlConnection.Update(language) > 0) ? true : false;
        }
    }
    #endregion

    #region gemeindeKachel
    /// <summary>
    /// Alte Gemeindekacheln werden OBSOLOTE
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    [Obsolete("Verwende Tools.instanceMenuItems")]
    public static List<Sql.menuItem> gemeindeKachelGetList(int gnr)
    {

        lock (SqlConnection)
        {
            // Returns every menuItem whose Gnr matches. An unknown gnr gives an empty list.
            return SqlConnection.Table<Sql.menuItem>().Where(x => x.Gnr == gnr).ToList();
        }
    }

    /// <summary>
    /// Plain insert. Unlike gemeindeKachelAddNew, it does not remove an earlier row for the same
    /// tile first.
    /// </summary>
    public static bool gemeindeKachelAdd(Sql.menuItem item)
    {

        lock (SqlConnection)
        {
            return (SqlConnection.Insert(item) > 0) ? true : false;
        }
    }

    public static bool gemeindeKachelUpdate(Sql.menuItem item)
    {

        lock (SqlConnection)
        {
            // Matches by the item's primary key; 0 rows changed gives false.
            return (SqlConnection.Update(item) > 0) ? true : false;
        }
    }

    public static bool gemeindeKachelDel(Sql.menuItem item)
    {

        lock (SqlConnection)
        {
            // Deletes by primary key; an unstored item gives false.
            return (SqlConnection.Delete(item) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Same per-town filter as gemeindeKachelGetList, applied to the newMenuItem table.
    /// </summary>
    public static List<Sql.newMenuItem> gemeindeKachelGetListNew(int gnr)
    {

        lock (SqlConnection)
        {
            return SqlConnection.Table<Sql.newMenuItem>().Where(x => x.Gnr == gnr).ToList();
        }
    }

    /// <summary>
    /// Works as an upsert keyed on Gnr and KachelGid. A row found for that pair is deleted first
    /// (only the first if several exist), then the item is inserted. The return value reflects only
    /// the insert.
    /// </summary>
    public static bool gemeindeKachelAddNew(Sql.newMenuItem item)
    {

        lock (SqlConnection)
        {
            // Reset bei Add!
            Sql.newMenuItem check = gemeindeKachelNewGet(item);

            // gemeindeKachelNewGet locks SqlConnection again on this thread, which the reentrant
            // lock allows. A null result means there is nothing to replace.
            if (check != null)
            {
                SqlConnection.Delete(check);
            }

            return (SqlConnection.Insert(item) > 0) ? true : false;
        }
    }

    public static bool gemeindeKachelDelNew(Sql.newMenuItem item)
    {

        lock (SqlConnection)
        {
            // Deletes by primary key, not by the Gnr and KachelGid pair used in
            // gemeindeKachelAddNew.
            return (SqlConnection.Delete(item) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Looks up the row by the passed item's Gnr and KachelGid only, ignoring its other fields.
    /// Returns null when no row matches.
    /// </summary>
    public static Sql.newMenuItem gemeindeKachelNewGet(Sql.newMenuItem item)
    {
        lock (SqlConnection)
        {
            return SqlConnection.Table<Sql.newMenuItem>().Where(x => x.Gnr == item.Gnr && x.KachelGid == item.KachelGid).FirstOrDefault();
        }
    }
    #endregion

    #region gemeindeKachelGruppe
    /// <summary>
    /// Menugruppe für die gemeinde holen
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static List<Sql.menuGroup> gemeindeKachelGruppeGetList(int gnr)
    {

        lock (SqlConnection)
        {
            // Returns the tile groups stored for one town. An unknown gnr gives an empty list.
            return SqlConnection.Table<Sql.menuGroup>().Where(x => x.Gnr == gnr).ToList();
        }
    }

    /// <summary>
    /// KachelGruppe hinzufügen
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool gemeindeKachelGruppeAdd(Sql.menuGroup item)
    {

        lock (SqlConnection)
        {
            // Plain insert with no check for an existing group.
            return (SqlConnection.Insert(item) > 0) ? true : false;
        }
    }

    /// <summary>
    /// KachelGruppe updaten
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool gemeindeKachelGruppeUpdate(Sql.menuGroup item)
    {

        lock (SqlConnection)
        {
            // Update by primary key; false when that key is not stored.
            return (SqlConnection.Update(item) > 0) ? true : false;
        }
    }

    /// <summary>
    /// KachelGruppe löschen
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool gemeindeKachelGruppeDel(Sql.menuGroup item)
    {
        lock (SqlConnection)
        {
            // Delete by primary key; false when that key is not stored.
            return (SqlConnection.Delete(item) > 0) ? true : false;
        }
    }

    #endregion

    #region gemeindeKonfig
    /// <summary>
    /// Holt die Lokale Gemeindeconfig von der Lokalen sqlite
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static Sql.gemeindeKonfig gemeindeKonfigGet(int gnr)
    {

        lock (SqlConnection)
        {
            // Returns the first config row for gnr, or null when the town has no stored config, so
            // callers must handle null.
            return SqlConnection.Table<Sql.gemeindeKonfig>().FirstOrDefault(x => x.Gnr == gnr);
        }
    }

    /// <summary>
    /// Gemeindeconfig lokal speichern
    /// </summary>
    /// <param name="konfig"></param>
    /// <returns></returns>
    public static bool gemeindeKonfigAdd(Sql.gemeindeKonfig konfig)
    {

        lock (SqlConnection)
        {
            // Inserts without checking for an existing config of the same Gnr. Use
            // gemeindeKonfigUpdate to change a stored one.
            return (SqlConnection.Insert(konfig) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Gemeindeconfig lokal updaten
    /// </summary>
    /// <param name="konfig"></param>
    /// <returns></returns>
    public static bool gemeindeKonfigUpdate(Sql.gemeindeKonfig konfig)
    {
        // The try also covers the lock. A call before openDatabase, where locking on the null
        // connection throws, returns false here instead of throwing, and so does any update that
        // throws.
        try
        {
            lock (SqlConnection)
            {
                return (SqlConnection.Update(konfig) > 0) ? true : false;
            }
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Gemeindeconfig lokal löschen
    /// </summary>
    /// <param name="konfig"></param>
    /// <returns></returns>
    public static bool gemeindeKonfigDel(Sql.gemeindeKonfig konfig)
    {

        lock (SqlConnection)
        {
            // Deletes by primary key; false when the config was not stored.
            return (SqlConnection.Delete(konfig) > 0) ? true : false;
        }
    }
    #endregion

    #region gemeindeStrassenItem

    /// <summary>
    /// Replaces the street selection for konfig.Gnr. All stored rows for that town are deleted one
    /// by one, then konfig is inserted, so afterwards the town has this one row. The return value
    /// reflects only the insert.
    /// </summary>
    public static bool gemeindeStrassenItemSet(Sql.pushStrassenSaveItem konfig)
    {
        lock (SqlConnection)
        {
            // gemeindeStrassenItemGet re-enters the lock held here. Its ToList gives an empty list
            // rather than null when nothing is stored, so the loop then runs zero times.
            List<Sql.pushStrassenSaveItem> item = gemeindeStrassenItemGet(konfig.Gnr);

            if (item != null)
            {
                foreach (Sql.pushStrassenSaveItem del in item)
                {
                    SqlConnection.Delete(del);
                }
            }

            return (SqlConnection.Insert(konfig) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Holt die gemeindestrassen von der lokalen sqlite
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static List<Sql.pushStrassenSaveItem> gemeindeStrassenItemGet(int gnr)
    {

        lock (SqlConnection)
        {
            // All street rows for the town; an empty list when none are stored.
            return SqlConnection.Table<Sql.pushStrassenSaveItem>().Where(x => x.Gnr == gnr).ToList();
        }
    }

    /// <summary>
    /// Löscht die gemeindestrassen von der lokalen sqlite
    /// </summary>
    /// <param name="konfig"></param>
    /// <returns></returns>
    public static bool gemeindeStrassenItemDelete(Sql.pushStrassenSaveItem konfig)
    {
        lock (SqlConnection)
        {
            // Deletes by primary key; false when the row was not stored.
            return (SqlConnection.Delete(konfig) > 0) ? true : false;
        }
    }
    #endregion

    #region gemeindeStrassenItemInteressen
    /// <summary>
    /// Fügt ein neues Interessen-Item ein
    /// </summary>
    /// <param name="konfig"></param>
    /// <returns></returns>
    public static bool gemeindeStrassenInteressenItemAdd(Sql.pushInteressenItem konfig)
    {
        lock (SqlConnection)
        {
            // Inserts without removing earlier interest rows, so a town can hold several.
            return (SqlConnection.Insert(konfig) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Holt die gemeinde Interessens von der lokalen sqlite
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static List<Sql.pushInteressenItem> gemeindeStrassenInteressenItemsGet(int gnr)
    {

        lock (SqlConnection)
        {
            // Returns every interest row whose Gnr matches; an unknown gnr gives an empty list.
            return SqlConnection.Table<Sql.pushInteressenItem>().Where(x => x.Gnr == gnr).ToList();
        }
    }
    #endregion

    #region gemeindeTopItem
    /// <summary>
    /// Holt die Startnews von der lokalen sqlite
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static List<Sql.gemeindeStartTopItem> gemeindeTopNewsGet(int gnr)
    {

        lock (SqlConnection)
        {
            // Start-page items for one town, in table order; an empty list when none are stored.
            return SqlConnection.Table<Sql.gemeindeStartTopItem>().Where(x => x.Gnr == gnr).ToList();
        }
    }

    /// <summary>
    /// Gemeindestartnews lokal speichern
    /// </summary>
    /// <param name="konfig"></param>
    /// <returns></returns>
    public static bool gemeindeTopNewsAdd(Sql.gemeindeStartTopItem konfig)
    {

        lock (SqlConnection)
        {
            // Plain insert; no existing item for the town is removed.
            return (SqlConnection.Insert(konfig) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Gemeindestartnews lokal updaten
    /// </summary>
    /// <param name="konfig"></param>
    /// <returns></returns>
    public static bool gemeindeTopNewsUpdate(Sql.gemeindeStartTopItem konfig)
    {

        lock (SqlConnection)
        {
            // Update by primary key; false when that key is not stored.
            return (SqlConnection.Update(konfig) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Gemeindestartnews lokal löschen
    /// </summary>
    /// <param name="konfig"></param>
    /// <returns></returns>
    public static bool gemeindeTopNewsDel(Sql.gemeindeStartTopItem konfig)
    {

        lock (SqlConnection)
        {
            // Delete by primary key; false when that key is not stored.
            return (SqlConnection.Delete(konfig) > 0) ? true : false;
        }
    }
    #endregion

    #region gemeindePush
    /// <summary>
    /// Holt die gemeindePush von der lokalen sqlite
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static List<Sql.pushTags> gemeindePushList(int gnr)
    {

        lock (SqlConnection)
        {
            // Only this town's tags. getAllPushTags returns the tags of every town.
            return SqlConnection.Table<Sql.pushTags>().Where(x => x.Gnr == gnr).ToList();
        }
    }

    /// <summary>
    /// Pushtag lokal speichern
    /// </summary>
    /// <param name="push"></param>
    /// <returns></returns>
    public static bool gemeindePushTagAdd(Sql.pushTags push)
    {
        lock (SqlConnection)
        {
            // openDatabase also calls this to restore the saved tags after rebuilding the pushTags
            // table.
            return (SqlConnection.Insert(push) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Pushtag lokal löschen
    /// </summary>
    /// <param name="push"></param>
    /// <returns></returns>
    public static bool gemeindePushTagDel(Sql.pushTags push)
    {

        lock (SqlConnection)
        {
            // Deletes by primary key; false when the tag was not stored.
            return (SqlConnection.Delete(push) > 0) ? true : false;
        }
    }

    #endregion

    #region schnitzeljagd
    public static List<Sql.schnitzeljagdUserPunkteItem> SchnitzelJagdList(int gnr, string nickname = "", string email = "")
    {
            lock (SqlConnection)
            {
                // Rows that are not quiz rows are returned for the town whatever nickname and
                // email are. Quiz rows are returned only when both nickname and email equal the
                // arguments exactly. With the empty-string defaults, a quiz row stored with
                // nickname x is left out, while one with empty nickname and email is returned.
                return SqlConnection.Table<Sql.schnitzeljagdUserPunkteItem>().Where(x => x.Gnr == gnr && ((x.isQuiz && x.nickname == nickname && x.email == email) || !x.isQuiz)).ToList();
            }
    }

    public static bool SchnitzelJagdAdd(Sql.schnitzeljagdUserPunkteItem schnitzeljagd)
    {
        lock (SqlConnection)
        {
            // Plain insert of one points row.
            return (SqlConnection.Insert(schnitzeljagd) > 0) ? true : false;
        }
    }

    public static bool SchnitzelJagdUpdate(Sql.schnitzeljagdUserPunkteItem schnitzeljagd)
    {
        lock (SqlConnection)
        {
            // Update by primary key; false when that key is not stored.
            return (SqlConnection.Update(schnitzeljagd) > 0) ? true : false;
        }
    }

    public static bool SchnitzelJagdDel(Sql.schnitzeljagdUserPunkteItem schnitzeljagd)
    {
        lock (SqlConnection)
        {
            // Delete by primary key; false when that key is not stored.
            return (SqlConnection.Delete(schnitzeljagd) > 0) ? true : false;
        }
    }
    #endregion

    #region award
    public static List<Sql.awardItem> AwardList(int gnr)
    {
        lock (SqlConnection)
        {
            // Returns the award rows of one town; an empty list when none are stored.
            return SqlConnection.Table<Sql.awardItem>().Where(x => x.Gnr == gnr).ToList();
        }
    }

    public static bool AwardAdd(Sql.awardItem award)
    {
        lock (SqlConnection)
        {
            // Plain insert; an existing award is not checked for.
            return (SqlConnection.Insert(award) > 0) ? true : false;
        }
    }

    public static bool AwardUpdate(Sql.awardItem award)
    {
        lock (SqlConnection)
        {
            // Update by primary key; false when that key is not stored.
            return (SqlConnection.Update(award) > 0) ? true : false;
        }
    }

    public static bool AwardDel(Sql.awardItem award)
    {
        lock (SqlConnection)
        {
            // Delete by primary key; false when that key is not stored.
            return (SqlConnection.Delete(award) > 0) ? true : false;
        }
    }
    #endregion

    #region userSetting
    /// <summary>
    /// Reads a typed user setting for a town. The stored text is converted to T, and defaultValue
    /// is returned both when no row exists and when conversion fails. Pair it with setSetting,
    /// which writes the text with the same culture.
    /// </summary>
    public static T getSetting<T>(int gnr, Sql.userSetting.SettingType type, T defaultValue = default)
    {
        T value = defaultValue;

        lock (SqlConnection)
        {
            // Takes the first userSetting row that matches both the town and the setting type.
            Sql.userSetting setting = SqlConnection.Table<Sql.userSetting>().FirstOrDefault(x => x.Gnr == gnr && x.Setting == type);

            if (setting != null)
            {
                try
                {
                    // Conversion uses German culture, so a stored "1,5" read as double gives 1.5,
                    // and "True" read as bool gives true. A failing conversion, such as "abc" read
                    // as int, lands in the catch and returns the default.
                    return (T)Convert.ChangeType(setting.Value, typeof(T), new CultureInfo("de-DE"));
                }
                catch (Exception)
                {
                    return value;
                }
            }
        }

        // Reached when no row exists for this town and type.
        return value;
    }

    public static bool setSetting<T>(int gnr, Sql.userSetting.SettingType type, T value)
    {
        lock (SqlConnection)
        {
            // Converts the value to text with the same German culture that getSetting uses, so 1.5
            // is stored as "1,5". A null value becomes a null string.
            string val = Convert.ChangeType(value, typeof(string), new CultureInfo("de-DE")) as string;

            Sql.userSetting setting = SqlConnection.Table<Sql.userSetting>().FirstOrDefault(x => x.Gnr == gnr && x.Setting == type);
            if (setting == null)
            {
                // A new object carries no id from the table, so the id test below sends it to
                // Insert.
                setting = new Sql.userSetting() { Gnr = gnr, Setting = type };
            }
            setting.Value = val;

            // A row read from the table has its stored id above zero and is updated in place.
            // Otherwise the row is inserted as new.
            if (setting.id > 0)
            {
                return (SqlConnection.Update(setting) > 0) ? true : false;
            }
            else
            {
                return (SqlConnection.Insert(setting) > 0) ? true : false;
            }
        }
    }
    #endregion

    #region pushSetting
    /// <summary>
    /// Like getSetting, but the row is also keyed by a free-text key, so one town and type can hold
    /// several values. defaultValue has no default here and must be passed.
    /// </summary>
    public static T getPushSetting<T>(int gnr, string key, Sql.pushSettings.PushSettingType type, T defaultValue)
    {
        T value = defaultValue;

        lock (SqlConnection)
        {
            Sql.pushSettings setting = SqlConnection.Table<Sql.pushSettings>().FirstOrDefault(x => x.Gnr == gnr && x.Setting == type && x.Key == key);

            if (setting != null)
            {
                try
                {
                    // A failed conversion is swallowed, and value keeps the caller's default.
                    value = (T)Convert.ChangeType(setting.Value, typeof(T), new CultureInfo("de-DE"));
                }
                catch (Exception)
                {

                }
            }

            return value;
        }
    }

    public static bool setPushSetting<T>(int gnr, string key, Sql.pushSettings.PushSettingType type, T value)
    {
        // The conversion runs before the lock is taken. val is an object, and the as string cast
        // further down turns it into the stored text.
        var val = Convert.ChangeType(value, typeof(string), new CultureInfo("de-DE"));

        lock (SqlConnection)
        {
            // The lookup uses the same three fields as getPushSetting, so a value written here is
            // found there.
            Sql.pushSettings setting = SqlConnection.Table<Sql.pushSettings>().FirstOrDefault(x => x.Gnr == gnr && x.Setting == type && x.Key == key);
            if (setting == null)
            {
                setting = new Sql.pushSettings() { Gnr = gnr, Setting = type, Key = key };
            }
            setting.Value = val as string;

            // A stored row with an id above zero is updated; a newly built one is inserted.
            if (setting.id > 0)
            {
                return (SqlConnection.Update(setting) > 0) ? true : false;
            }
            else
            {
                return (SqlConnection.Insert(setting) > 0) ? true : false;
            }
        }
    }
    #endregion

    #region pushMsg
    public static List<pushmsg> GetPushMsgList()
    {
        lock (SqlConnection)
        {
            // Returns every stored push message, for all towns, without a defined order.
            return SqlConnection.Table<Sql.pushmsg>().ToList();
        }
    }

    public static bool DelPushMsgList(Sql.pushmsg item)
    {
        lock (SqlConnection)
        {
            // Deletes the single row matching the item's primary key; false when it was not
            // stored.
            return (SqlConnection.Delete(item) > 0) ? true : false;
        }
    }

    public static bool setPushMsgIds(Sql.pushmsg pushmsg)
    {
        lock (SqlConnection)
        {
            // Inserts one pushmsg row with no duplicate check.
            return (SqlConnection.Insert(pushmsg) > 0) ? true : false;
        }
    }
    #endregion


    #region userLogin
    public static Sql.userLoging userLoginGet(int gnr)
    {
        lock (SqlConnection)
        {
            // Returns the first login row for the town, or null if none is stored.
            return SqlConnection.Table<Sql.userLoging>().FirstOrDefault(x => x.Gnr == gnr);
        }
    }

    /// <summary>
    /// Replaces the stored login for the town. The first existing row for userlogin.Gnr is deleted,
    /// then the new row is inserted. The result of the delete is ignored; only the insert decides
    /// the return value.
    /// </summary>
    public static bool userLoginAdd(Sql.userLoging userlogin)
    {
        lock (SqlConnection)
        {
            userLoginDel(userlogin.Gnr);

            return (SqlConnection.Insert(userlogin) != 0) ? true : false;
        }
    }

    public static bool userLoginDel(int gnr)
    {
        lock (SqlConnection)
        {
            Sql.userLoging userlogin = SqlConnection.Table<Sql.userLoging>().FirstOrDefault(x => x.Gnr == gnr);

            // With no stored row, the method returns true, so nothing to delete counts as success.
            // Otherwise it returns true only if the delete removed a row.
            if (userlogin != null)
            {
                return (SqlConnection.Delete(userlogin) != 0) ? true : false;
            }

            return true;
        }
    }
    #endregion

    #region transaktion
    public static Sql.transaktionen transaktionGet(int gnr, int useronr)
    {
        lock (SqlConnection)
        {
            // Transactions are keyed by the pair of Gnr and UserOnr; null when that pair has no
            // row.
            return SqlConnection.Table<Sql.transaktionen>().FirstOrDefault(x => x.Gnr == gnr && x.UserOnr == useronr);
        }
    }

    /// <summary>
    /// Replaces the transaction for the same Gnr and UserOnr: the existing row is deleted first,
    /// inside the same lock, and then the new one is inserted.
    /// </summary>
    public static bool transaktionAdd(Sql.transaktionen transaktion)
    {
        lock (SqlConnection)
        {
            // Delete before insert the Transaktion    
            transaktionDel(transaktion.Gnr, transaktion.UserOnr);

            // insert now
            return (SqlConnection.Insert(transaktion) != 0) ? true : false;
        }
    }

    public static bool transaktionDel(int gnr, int useronr)
    {
        lock (SqlConnection)
        {
            // Only the first row for the pair is looked up. No row returns true, as in
            // userLoginDel.
            Sql.transaktionen transaktion = SqlConnection.Table<Sql.transaktionen>().FirstOrDefault(x => x.Gnr == gnr && x.UserOnr == useronr);

            if (transaktion != null)
            {
                return (SqlConnection.Delete(transaktion) != 0) ? true : false;
            }

            return true;
        }
    }
    #endregion

    #region favoritObjekt

    /// <summary>
    /// Holt die favoriteobjektte von der lokalen sqlite
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static List<Sql.favoritObjektItem> favoritObjektGetList(int gnr)
    {

        lock (SqlConnection)
        {
            // Returns the favourite objects of one town; an empty list when none are stored.
            return SqlConnection.Table<Sql.favoritObjektItem>().Where(x => x.Gnr == gnr).ToList();
        }
    }

    public static Sql.favoritObjektItem favoritObjektGet(string onr, string onrgnr, int gnr)
    {
        lock (SqlConnection)
        {

            // The key is the combination of onr, onrgnr and Gnr; null when no row has all three.
            return SqlConnection.Table<Sql.favoritObjektItem>().FirstOrDefault(x => x.Gnr == gnr && x.onrgnr == onrgnr && x.onr == onr);
        }
    }
    /// <summary>
    /// Lokal speichern
    /// </summary>
    /// <param name="favoritObjekt"></param>
    /// <returns></returns>
    public static bool favoritObjektAdd(Sql.favoritObjektItem favoritObjekt)
    {
        lock (SqlConnection)
        {
            // In case of an update you have to remove the old one first
            favoritObjektDel(favoritObjekt.onr, favoritObjekt.onrgnr, favoritObjekt.Gnr);

            return (SqlConnection.Insert(favoritObjekt) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Favoritobjekt löschen
    /// </summary>
    /// <param name="onr"></param>
    /// <param name="onrgnr"></param>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static bool favoritObjektDel(string onr, string onrgnr, int gnr)
    {
        lock (SqlConnection)
        {
            // Finds the row by the same three fields that favoritObjektGet uses. No match returns
            // true.
            Sql.favoritObjektItem favoriteObjekt = SqlConnection.Table<Sql.favoritObjektItem>().FirstOrDefault(x => x.Gnr == gnr && x.onrgnr == onrgnr && x.onr == onr);

            if (favoriteObjekt != null)
            {
                return (SqlConnection.Delete(favoriteObjekt) > 0) ? true : false;
            }

            return true;
        }
    }

    /// <summary>
    /// Fügt alle favoriteobjektte in die lokale sqlite ein
    /// </summary>
    /// <param name="favobjekts"></param>
    /// <returns></returns>
    public static bool favoritObjektAddAll(IEnumerable<Sql.favoritObjektItem> favobjekts)
    {

        lock (SqlConnection)
        {
            // Unlike favoritObjektAdd, no delete step runs first. InsertAll returns the count of
            // inserted rows, so an empty sequence gives 0 and false.
            return (SqlConnection.InsertAll(favobjekts) > 0) ? true : false;
        }
    }

    #endregion

    #region userBonus

    public static Sql.userBonus userBonusGet(int gnr, int userOnr)
    {
        lock (SqlConnection)
        {
            // userOnr is compared with BenutzerOnr; null when the town and user pair has no row.
            return SqlConnection.Table<Sql.userBonus>().FirstOrDefault(x => x.Gnr == gnr && x.BenutzerOnr == userOnr);
        }
    }

    /// <summary>
    /// Lokal speichern
    /// </summary>
    /// <param name="userbonus"></param>
    /// <returns></returns>
    public static bool userBonusAdd(Sql.userBonus userbonus)
    {
        lock (SqlConnection)
        {
            // In case of an update you have to remove the old one first
            userBonusDel(userbonus.Gnr, userbonus.BenutzerOnr);

            return (SqlConnection.Insert(userbonus) > 0) ? true : false;
        }
    }

    /// <summary>
    /// userBonus löschen
    /// </summary>
    /// <param name="gnr"></param>
    /// <param name="userOnr"></param>
    /// <returns></returns>
    public static bool userBonusDel(int gnr, int userOnr)
    {
        lock (SqlConnection)
        {
            // No stored row returns true; otherwise the result of the delete is returned.
            Sql.userBonus userbonus = SqlConnection.Table<Sql.userBonus>().FirstOrDefault(x => x.Gnr == gnr && x.BenutzerOnr == userOnr);

            if (userbonus != null)
            {
                return (SqlConnection.Delete(userbonus) > 0) ? true : false;
            }

            return true;
        }
    }
    #endregion

    #region ticketEingeloest

    /// <summary>
    /// Holt die bonusTicketEingeloestItem von der lokalen sqlite
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static Sql.bonusTicketEingeloestItem ticketEingeloestGet(int gnr)
    {

        lock (SqlConnection)
        {
            // One redeemed-ticket record per town is expected; this returns the first for gnr, or
            // null.
            return SqlConnection.Table<Sql.bonusTicketEingeloestItem>().FirstOrDefault(x => x.Gnr == gnr);
        }
    }
    /// <summary>
    /// Lokal speichern
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool ticketEingeloestAdd(Sql.bonusTicketEingeloestItem item)
    {
        lock (SqlConnection)
        {
            // The try covers both steps. If Insert throws after the delete has run, the old row is
            // already gone and false is returned.
            try
            {
                // In case of an update you have to remove the old one first
                ticketEingeloestDel(item.Gnr);

                return (SqlConnection.Insert(item) > 0) ? true : false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// user ticket löschen
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static bool ticketEingeloestDel(int gnr)
    {
        lock (SqlConnection)
        {
            // Looks up by Gnr alone. No match returns true.
            Sql.bonusTicketEingeloestItem item = SqlConnection.Table<Sql.bonusTicketEingeloestItem>().FirstOrDefault(x => x.Gnr == gnr);

            if (item != null)
            {
                return (SqlConnection.Delete(item) > 0) ? true : false;
            }

            return true;
        }
    }

    #endregion

    #region pushMsgRead
    public static List<Sql.pushMsgRead> GetPushMsgRead(int gnr)
    {
        lock (SqlConnection)
        {
            // Read markers of one town; an empty list when none are stored.
            return SqlConnection.Table<Sql.pushMsgRead>().Where(x => x.Gnr == gnr).ToList();
        }
    }

    public static bool pushMsgReadAdd(Sql.pushMsgRead push)
    {
        lock (SqlConnection)
        {
            // Plain insert; the same message can be marked more than once.
            return (SqlConnection.Insert(push) > 0) ? true : false;
        }
    }

    public static bool pushMsgReadDel(Sql.pushMsgRead push)
    {
        lock (SqlConnection)
        {
            // Deletes by primary key; false when the marker was not stored.
            return (SqlConnection.Delete(push) > 0) ? true : false;
        }
    }
    #endregion

    #region neighboursBonus

    /// <summary>
    /// neighboursBonus für die gemeinde holen
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static List<Sql.neighboursBonus> gemeindeNeighboursBonusGetList(int gnr)
    {

        lock (SqlConnection)
        {
            // Neighbour bonuses of one town; an empty list when none are stored.
            return SqlConnection.Table<Sql.neighboursBonus>().Where(x => x.Gnr == gnr).ToList();
        }
    }

    /// <summary>
    /// neighboursBonus hinzufügen
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool gemeindeNeighboursBonusAdd(Sql.neighboursBonus item)
    {

        lock (SqlConnection)
        {
            // Plain insert; an existing bonus is not checked for.
            return (SqlConnection.Insert(item) > 0) ? true : false;
        }
    }

    /// <summary>
    /// neighboursBonus updaten
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool gemeindeNeighboursBonusUpdate(Sql.neighboursBonus item)
    {

        lock (SqlConnection)
        {
            // Update by primary key; false when that key is not stored.
            return (SqlConnection.Update(item) > 0) ? true : false;
        }
    }

    /// <summary>
    /// neighboursBonus löschen
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool gemeindeNeighboursBonusDel(Sql.neighboursBonus item)
    {
        lock (SqlConnection)
        {
            // Delete by primary key; false when that key is not stored.
            return (SqlConnection.Delete(item) > 0) ? true : false;
        }
    }

    #endregion

    #region neighboursBonusGemeinden

    /// <summary>
    /// Gemeinden für Nachbarsgemeinden Bonus holen
    /// </summary>
    /// <returns></returns>
    public static List<Sql.neighboursBonusGemeinde> neighboursBonusGemeindeGetList()
    {

        lock (SqlConnection)
        {
            // Not filtered by town: returns every neighboursBonusGemeinde row.
            return SqlConnection.Table<Sql.neighboursBonusGemeinde>().ToList();
        }
    }

    /// <summary>
    /// neighboursBonusGemeinde hinzufügen
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool neighboursBonusGemeindeAdd(Sql.neighboursBonusGemeinde item)
    {

        lock (SqlConnection)
        {
            // Plain insert with no duplicate check.
            return (SqlConnection.Insert(item) > 0) ? true : false;
        }
    }

    /// <summary>
    /// neighboursBonusGemeinde löschen
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool neighboursBonusGemeindeDel(Sql.neighboursBonusGemeinde item)
    {
        lock (SqlConnection)
        {
            // Delete by primary key; false when the row was not stored.
            return (SqlConnection.Delete(item) > 0) ? true : false;
        }
    }
    #endregion


    #region gemeindeMuellSetting

    /// <summary>
    /// MuellSetting für die gemeinde holen
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static List<Sql.userMuellSettings> gemeindeMuellSettingList(int gnr)
    {

        lock (SqlConnection)
        {
            // Waste-calendar push settings of one town; an empty list when none are stored.
            return SqlConnection.Table<Sql.userMuellSettings>().Where(x => x.Gnr == gnr).ToList();
        }
    }

    /// <summary>
    /// MuellSetting hinzufügen
    /// </summary>
    /// <param name="muellSetting"></param>
    /// <returns></returns>
    public static bool gemeindeMuellSettingAdd(Sql.userMuellSettings muellSetting)
    {

        lock (SqlConnection)
        {
            // Plain insert; several settings per town can exist.
            return (SqlConnection.Insert(muellSetting) > 0) ? true : false;
        }
    }

    /// <summary>
    /// MuellSetting updaten
    /// </summary>
    /// <param name="muellSetting"></param>
    /// <returns></returns>
    public static bool gemeindeMuellSettingUpdate(Sql.userMuellSettings muellSetting)
    {

        lock (SqlConnection)
        {
            // Update by primary key; false when that key is not stored.
            return (SqlConnection.Update(muellSetting) > 0) ? true : false;
        }
    }

    /// <summary>
    /// MuellSetting löschen
    /// </summary>
    /// <param name="muellSetting"></param>
    /// <returns></returns>
    public static bool gemeindeMuellSettingDel(Sql.userMuellSettings muellSetting)
    {
        lock (SqlConnection)
        {
            // Delete by primary key; false when that key is not stored.
            return (SqlConnection.Delete(muellSetting) > 0) ? true : false;
        }
    }

    #endregion

    #region Bookmarks

    /// <summary>
    /// Holt die lesezeichen von der lokalen sqlite
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static List<bookmarkItem> bookmarkObjektGetList(int gnr)
    {
        lock (SqlConnection)
        {
            // Bookmarks of one town; an empty list when none are stored.
            return SqlConnection.Table<bookmarkItem>().Where(x => x.Gnr == gnr).ToList();
        }
    }

    public static bookmarkItem bookmarkObjektGet(string onr, string onrgnr, int gnr)
    {
        lock (SqlConnection)
        {

            // Bookmarks use the same three-part key as favourite objects: onr, onrgnr and Gnr.
            // Returns null when no row matches.
            return SqlConnection.Table<bookmarkItem>().FirstOrDefault(x => x.Gnr == gnr && x.onrgnr == onrgnr && x.onr == onr);
        }
    }
    /// <summary>
    /// Lokal speichern
    /// </summary>
    /// <param name="bookmarkObjekt"></param>
    /// <returns></returns>
    public static bool bookmarkObjektAdd(bookmarkItem bookmarkObjekt)
    {
        lock (SqlConnection)
        {
            // In case of an update you have to remove the old one first
            bookmarkObjektDel(bookmarkObjekt.onr, bookmarkObjekt.onrgnr, bookmarkObjekt.Gnr);

            return (SqlConnection.Insert(bookmarkObjekt) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Lesezeichen löschen
    /// </summary>
    /// <param name="onr"></param>
    /// <param name="onrgnr"></param>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static bool bookmarkObjektDel(string onr, string onrgnr, int gnr)
    {
        lock (SqlConnection)
        {
            // No match returns true; otherwise the result of deleting that first matching row is
            // returned.
            bookmarkItem bookmarkObjekt = SqlConnection.Table<bookmarkItem>().FirstOrDefault(x => x.Gnr == gnr && x.onrgnr == onrgnr && x.onr == onr);

            if (bookmarkObjekt != null)
            {
                return (SqlConnection.Delete(bookmarkObjekt) > 0) ? true : false;
            }

            return true;
        }
    }

    #endregion

    #region Quicklinks

    /// <summary>
    /// Holt die Quicklinks von der lokalen sqlite
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static List<quicklinkItem> quicklinkObjektGetList(int gnr)
    {

        lock (SqlConnection)
        {
            // Quicklinks of one town; an empty list when none are stored.
            return SqlConnection.Table<quicklinkItem>().Where(x => x.Gnr == gnr).ToList();
        }
    }

    public static quicklinkItem quicklinkObjektGet(int kachelId, int gnr)
    {
        lock (SqlConnection)
        {

            // Quicklinks are keyed by KachelId and Gnr; null when no row has that pair.
            return SqlConnection.Table<quicklinkItem>().FirstOrDefault(x => x.Gnr == gnr && x.KachelId == kachelId);
        }
    }
    /// <summary>
    /// Lokal speichern
    /// </summary>
    /// <param name="quicklinkObjekt"></param>
    /// <returns></returns>
    public static bool quicklinkObjektAdd(quicklinkItem quicklinkObjekt)
    {
        lock (SqlConnection)
        {
            // In case of an update you have to remove the old one first
            quicklinkObjektDel(quicklinkObjekt.KachelId, quicklinkObjekt.Gnr);

            return (SqlConnection.Insert(quicklinkObjekt) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Quicklink löschen
    /// </summary>
    /// <param name="kachelId"></param>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static bool quicklinkObjektDel(int kachelId, int gnr)
    {

        lock (SqlConnection)
        {
            // No match returns true; otherwise the result of the delete is returned.
            quicklinkItem quicklinkObjekt = SqlConnection.Table<quicklinkItem>().FirstOrDefault(x => x.Gnr == gnr && x.KachelId == kachelId);

            if (quicklinkObjekt != null)
            {
                return (SqlConnection.Delete(quicklinkObjekt) > 0) ? true : false;
            }

            return true;
        }
    }

    #endregion

    #region Copilot
    
    /// <summary>
    /// Löscht die Copilot-Konversation von der lokalen sqlite
    /// </summary>
    /// <returns></returns>
    public static bool deleteAllCopilotChatHistory(int gnr)
    {
        lock (SqlConnection)
        {
            // Loads every copilotItem of the town, whatever its FileId or OutputLanguage, and
            // deletes them one at a time by primary key.
            List<copilotItem> copilotItems = SqlConnection.Table<copilotItem>().Where(x => x.Gnr == gnr).ToList();

            foreach (var item in copilotItems)
            {
                SqlConnection.Delete(item);
            }
        }

        // Returns true whether zero or many rows were removed, unless an exception escapes.
        return true;
    }

    /// <summary>
    /// Löscht die Copilot-Konversation von der lokalen sqlite für die Datei
    /// </summary>
    /// <returns></returns>
    public static bool deleteCopilotChatHistory(int fileId, int gnr)
    {
        lock (SqlConnection)
        {
            // Narrower than deleteAllCopilotChatHistory: only rows of this town and file are
            // removed, across all output languages.
            List<copilotItem> copilotItems = SqlConnection.Table<copilotItem>().Where(x => x.Gnr == gnr && x.FileId == fileId).ToList();

            foreach (var item in copilotItems)
            {
                SqlConnection.Delete(item);
            }
        }

        return true;
    }

    /// <summary>
    /// Holt die Copilot-Konversation von der lokalen sqlite
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static List<copilotItem> GetCopilotChatHistory(int fileId, int gnr, CopilotOutputLanguage outputLanguage)
    {
        lock (SqlConnection)
        {
            // Filters by town, file and output language together and sorts by Timestamp ascending,
            // so the oldest message comes first.
            return SqlConnection.Table<copilotItem>().Where(w => w.Gnr == gnr && w.FileId == fileId && w.OutputLanguage == outputLanguage).OrderBy(o => o.Timestamp).ToList();
        }
    }
    /// <summary>
    /// Copilothistory lokal speichern
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool copilotItemAdd(copilotItem item)
    {
        lock (SqlConnection)
        {
            // Appends one message with no duplicate check.
            return (SqlConnection.Insert(item) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Copilothistory lokal updaten
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool copilotItemUpdate(copilotItem item)
    {
        lock (SqlConnection)
        {
            // Update by primary key; false when that key is not stored.
            return (SqlConnection.Update(item) > 0) ? true : false;
        }
    }

    #endregion

    #region Stoerer

    /// <summary>
    /// Holt die Handlungsempfehlungen von der lokalen sqlite
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static List<stoererItem> getStoererItems(int gnr)
    {
        lock (SqlConnection)
        {
            // Recommendations of one town; an empty list when none are stored.
            return SqlConnection.Table<stoererItem>().Where(w => w.Gnr == gnr).ToList();
        }
    }

    /// <summary>
    /// Fügt die Empfehlung in die Datenbank ein oder bearbeitet die vorhandene
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool stoererItemAdd(stoererItem item)
    {
        lock (SqlConnection)
        {
            // Upsert keyed on Gnr and StoererId. The first existing row for the pair is removed
            // before the insert, and the return value reflects only the insert.
            stoererItem loadItem = SqlConnection.Table<stoererItem>().FirstOrDefault(x => x.Gnr == item.Gnr && x.StoererId == item.StoererId);
            if (loadItem != null)
            {
                SqlConnection.Delete(loadItem);
            }

            return (SqlConnection.Insert(item) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Löscht die Handlungsempfehlung anhand der Gemeindenummer und der Empfehlungsid
    /// </summary>
    /// <param name="stoererId"></param>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static bool stoererItemDel(int stoererId, int gnr)
    {
        lock (SqlConnection)
        {
            // No match returns true; otherwise the result of the delete is returned.
            stoererItem delItem = SqlConnection.Table<stoererItem>().FirstOrDefault(x => x.Gnr == gnr && x.StoererId == stoererId);

            if (delItem != null)
            {
                return (SqlConnection.Delete(delItem) > 0) ? true : false;
            }

            return true;
        }
    }

    /// <summary>
    /// Löscht alle Handlungsempfehlungen anhand der Gemeindenummer
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static bool stoererItemDelAll(int gnr)
    {
        lock (SqlConnection)
        {
            // Rows are loaded first and deleted one by one. The method returns true unless an
            // exception escapes, even when the town had no rows.
            var items = SqlConnection.Table<stoererItem>().Where(x => x.Gnr == gnr).ToList();

            foreach (var item in items)
            {
                SqlConnection.Delete(item);
            }

            return true;
        }
    }


    #endregion

    #region gemeindePushExtended

    /// <summary>
    /// Holt die gemeindePush von der lokalen sqlite
    /// </summary>
    /// <param name="gnr"></param>
    /// <returns></returns>
    public static List<pushTagsExtended> gemeindePushListExtended(int gnr)
    {
        lock (SqlConnection)
        {
            // Extended push tags of one town; an empty list when none are stored.
            return SqlConnection.Table<pushTagsExtended>().Where(x => x.Gnr == gnr).ToList();
        }
    }

    /// <summary>
    /// Erweiterten Pushtag lokal speichern
    /// </summary>
    /// <param name="push"></param>
    /// <returns></returns>
    public static bool gemeindePushTagExtendedAdd(pushTagsExtended push)
    {
        lock (SqlConnection)
        {
            // Upsert keyed on Onr, Gnr and OnrGnr. The arguments follow the order onr, gnr, onrgnr
            // of gemeindePushTagExtendedDel, and that call re-enters the lock.
            gemeindePushTagExtendedDel(push.Onr, push.Gnr, push.OnrGnr);
            return (SqlConnection.Insert(push) > 0) ? true : false;
        }
    }

    /// <summary>
    /// Erweiterten Pushtag lokal löschen
    /// </summary>
    /// <param name="onr"></param>
    /// <param name="gnr"></param>
    /// <param name="onrgnr"></param>
    /// <returns></returns>
    public static bool gemeindePushTagExtendedDel(int onr, int gnr, int onrgnr)
    {
        lock (SqlConnection)
        {
            // No match returns true; otherwise the result of deleting the first matching row is
            // returned.
            pushTagsExtended push = SqlConnection.Table<pushTagsExtended>().FirstOrDefault(x => x.Onr == onr && x.Gnr == gnr && x.OnrGnr == onrgnr);


            if (push != null)
            {
                return (SqlConnection.Delete(push) > 0) ? true : false;
            }

            return true;
        }
    }

    #endregion

    #region tableComparer
    // A comparer class for comparing two Table class and returning true if they have the same table name.
    private class TableTypeComparer : IEqualityComparer<Sql.gem2goTables>
    {
        /// <summary>
        /// Equality is by TableName alone, so entries with different TableVersion values count as
        /// the same table. A null on either side, even both, counts as different.
        /// </summary>
        public bool Equals(Sql.gem2goTables x, Sql.gem2goTables y)
        {
            // If either object is null, return false.
            if (x is null || y is null) return false;

            // Compare the TableName properties of the two objects.
            return x.TableName == y.TableName;
        }

        /// <summary>
        /// Hashes the same TableName that Equals compares, so equal entries share a hash, as Except
        /// requires. A null object or a null name hashes to -1.
        /// </summary>
        public int GetHashCode(Sql.gem2goTables obj)
        {
            if (obj is null || obj.TableName is null)
            {
                return -1;
            }
            else
            {
                return obj.TableName.GetHashCode();
            }
        }
    }

    #endregion


}
