/*
 * Builds the screen where a user switches push notifications on and off, grouped into expanders:
 * general and interest notifications, appointments, waste collection dates, clubs and bonus
 * partners. loadDetailData fetches the server lists in parallel tasks, blocks until they finish,
 * syncs the user's interests into the local push-tag table, and then creates one switch row per
 * notification through addNotificationRow. A toggle sends the interest change to the server,
 * raises ActionLoadEventArgs and PushesChanged, re-reads the local tags and refreshes the row's
 * tag map and its expander badge. FindRefreshedTag and IsActiveForMerged hold the rules that tie
 * stored tags to rows. Fields set during loading are read later by these handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using QuaroRix;
using QuaroRix.Json;
using QuaroRix.Texts;
using QuaroRix.Events;
using QuaroRix.Sql;
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using static QuaroRix.Data.Logger;
namespace QuaroRix.Views
{
    /// <summary>
    /// MasterDetailView to manage the push notification subscriptions.
    /// Lists general, interest, appointment, waste collection, club and bonus notifications grouped in expanders with switches to activate or deactivate them.
    /// </summary>
    public class pushListView : MasterDetailView
    {
        #region EVENTS and DELEGATES
        /// <summary>
        /// Delegate for the PushesChanged event.
        /// </summary>
        public delegate void PushListChanged(QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion funktion, bool add, int totalCount);
        /// <summary>
        /// Public delegate field rather than an event, so a subscriber can also overwrite or clear
        /// it. Each switch toggle in this view raises it once, after the ActionLoadEventArgs has
        /// been passed to OnSwitchContent.
        /// </summary>
        public PushListChanged PushesChanged;
        /// <summary>
        /// The toggle handler calls this without a total, so subscribers receive int.MinValue as
        /// totalCount and must treat that value as "no count given".
        /// </summary>
        protected void OnPushesChanged(QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion funktion, bool add, int totalCount = int.MinValue)
        {
            // The null check lets the view run with no subscriber at all; the toggle handler then
            // simply skips this notification.
            if (PushesChanged != null)
            {
                PushesChanged(funktion, add, totalCount);
            }
        }
        #endregion

        /// <summary>
        /// Tags with this FunktionTypId get no date subtitle in the appointment and waste lists.
        /// They are also exempt from the deletion of tags whose date has passed, because that check
        /// sits inside the same branch.
        /// </summary>
        private const int FunktionTypIdOhneDatum = 7167;

        private TorreviaFilterCombo comboHnrFilter;
        /// <summary>
        /// Busy indicator handed in by the caller and stored as given.
        /// </summary>
        private busyIndicatorView busyView;
        /// <summary>
        /// Street item handed to the constructor; it may be null, which is the constructor's
        /// default.
        /// </summary>
        private pushStrassenSaveItem selectedStrassenItem = null;
        private pushStrassenSaveItem SavedItem = null;
        List<jsonPushStrassen> StrassenList;
        /// <summary>
        /// Connection captured by loadDetailData; toggle handlers use it later for the session
        /// check and for conn.setInteresse, so it is null until loading has run.
        /// </summary>
        Gem2GoHttpConnection conn;
        List<pushStrassenHnr> hnrList = new List<pushStrassenHnr>();

        private Grid gridStrassenInteressenItems;
        /// <summary>
        /// Function the view was loaded for; every toggle passes it on to PushesChanged.
        /// </summary>
        Gem2GoHttpConnection.Gem2GoFunktion curFunktion;

        /// <summary>
        /// Set to the last child of a club grid or bonus grid (the navigation button) when
        /// data.DetailOnr matches that club's GsOnr or that partner's onr; a later match overwrites
        /// an earlier one.
        /// </summary>
        private IView scrollToView;

        // Feld in der Klasse
        private int _totalCountMerged = 0;
        /// <summary>
        /// Same list object as the local list filled in loadDetailData, so items added there after
        /// this assignment are visible through the field.
        /// </summary>
        private List<pushItem> _allgemeinePushItems;   // SourceType == Allgemein
        /// <summary>
        /// Shares its list object with the local interest list, so removing the standard interest
        /// in loadDetailData also removes it here and it is not copied into the merged list a
        /// second time.
        /// </summary>
        private List<pushInteressenItem> _interessenPushItems;  // SourceType == Interessen
        /// <summary>
        /// Copies of the general and interest items, each tagged with its source type;
        /// UpdateMergedBadge counts the active entries of this list after every toggle that affects
        /// the merged expander.
        /// </summary>
        private List<pushItem> _mergedPushItems;
        /// <summary>
        /// Expander that holds the merged general and interest rows; UpdateMergedBadge rewrites its
        /// badge and does nothing while it is null.
        /// </summary>
        private TorreviaExpander _mergedExpander;
        /// <summary>
        /// Taken from conn.Gnr during loading. It is kept apart from Tools.instanceConfig.Gnr,
        /// which selects the rows read from the local tag table, while this value is written into
        /// new tags and used by the general-info matching rules.
        /// </summary>
        private int _currentGnr; // per loadDetailData setzen

        /// <summary>
        /// Constrctor to create MasterDetailpush view   
        /// </summary>
        public pushListView(busyIndicatorView biv, pushStrassenSaveItem Item = null) : base(false, null, true, false)
        {
            // The constructor only stores its arguments; all fetching and layout happen later in
            // loadDetailData.
            busyView = biv;
            selectedStrassenItem = Item;
        }

        public override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Runs synchronously: it queues Task.Run jobs, fetches the interest list on the calling
        /// thread, waits for all jobs with Task.WaitAll and only then builds the layout.
        /// data.Funktion selects what is shown: push shows every section, pushinterressen the
        /// interest part of the merged list, pushbenachrichtigungen the tile notifications plus
        /// appointments and waste dates, and pushstrasse only the street entry, because the large
        /// section below requires at least one item or a detail tag, and the detail-tag condition
        /// applies only to push and pushbenachrichtigungen.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // These three fields must be set before any switch exists, since the toggle handlers
            // created further down read them.
            conn = connection;
            _currentGnr = conn.Gnr;            // wichtig
            curFunktion = data.Funktion;

            // The local list and _interessenPushItems are the same object, so later Adds and the
            // Remove of the standard interest act on both.
            List<pushInteressenItem> interessenPushItems = new List<pushInteressenItem>();
            _interessenPushItems = interessenPushItems;

            // Shared between the interest-sync job and the club job. The club job fetches the club
            // list itself when the variable is still null at the moment it runs.
            List<jsonInteressenItem> pushListInteressenVereine = null;
            List<jsonPushListItem> pushListBonus = null;

            // Every background job is collected here so that one Task.WaitAll can block before the
            // layout is built from their results.
            List<Task> tasksToWait = new List<Task>();

            // Interessen via API
            if (data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.push || data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.pushinterressen)
            {
                // Without a session id the user's own subscriptions are not synced, and only the
                // public interest list below is loaded.
                if (!string.IsNullOrEmpty(connection.SessionId))
                {
                    // Syncs the server's list of the user's interests into the local tag table:
                    // tags for interests that are still subscribed are kept, missing ones are
                    // created, and local interest tags without a server counterpart are deleted.
                    tasksToWait.Add(Task.Run(async () =>
                    {
                        List<jsonInteressenItem> pushListInteressenTask = await connection.getDataList<jsonInteressenItem>("userinteressen",
                    new KeyValuePair<string, string>("useronr", connection.UserOnr.ToString()));

                        if (pushListInteressenTask != null)
                        {
                            // Local tags are read for Tools.instanceConfig.Gnr, while new tags are
                            // stamped with _currentGnr.
                            List<pushTags> addedGemeindePushTags = SqlDatabase.gemeindePushList(Tools.instanceConfig.Gnr);
                            // A null result from the local table is treated the same as an empty
                            // table.
                            if (addedGemeindePushTags == null) addedGemeindePushTags = new List<pushTags>();
                            // Deletion candidates: every interest tag (TypoOnr set) plus the
                            // standard tag, meaning no Onr, no FunktionTypId, no TypoOnr and no
                            // HnrId. Each interest that is still subscribed removes its tag from
                            // this list, so what remains afterwards is deleted.
                            List<pushTags> pushTagsList = addedGemeindePushTags.Where(w => !string.IsNullOrEmpty(w.TypoOnr) || (w.Onr < 1 && w.FunktionTypId < 1 && string.IsNullOrEmpty(w.TypoOnr) && string.IsNullOrEmpty(w.HnrId))).ToList();
                            List<pushTags> pushTagsToAdd = new List<pushTags>();
                            // The club interest list is fetched here, blocking, so that new
                            // interest tags can carry the club's gsonr as their Onr.
                            pushListInteressenVereine = connection.getDataList<jsonInteressenItem>("interessenlistvereine").Result;

                            foreach (jsonInteressenItem interesse in pushListInteressenTask)
                            {
                                // The standard interest has no TypoOnr of its own; it maps to the
                                // standard-pattern tag instead.
                                if (interesse.isStandard)
                                {
                                    var pti = addedGemeindePushTags.Where(x => x.Onr < 1 && x.FunktionTypId < 1 && string.IsNullOrEmpty(x.TypoOnr) && string.IsNullOrEmpty(x.HnrId)).FirstOrDefault();

                                    if (pti == null)
                                    {
                                        // FunktionTypId int.MinValue keeps the new tag inside the
                                        // standard pattern (Onr < 1 and FunktionTypId < 1), so the
                                        // next sync finds it again rather than creating another
                                        // one.
                                        pti = new pushTags() { Gnr = _currentGnr, Onr = 0, FunktionTypId = int.MinValue };
                                        pushTagsToAdd.Add(pti);
                                    }
                                    else
                                    {
                                        // Still subscribed, so the tag is taken off the deletion
                                        // list.
                                        pushTagsList.Remove(pti);
                                    }
                                }
                                else
                                {
                                    // Other interests are matched purely by TypoOnr equal to the
                                    // interest's onr.
                                    var pti = addedGemeindePushTags.Where(x => x.TypoOnr == interesse.onr).FirstOrDefault();

                                    if (pti == null)
                                    {
                                        // Looks the interest up in the club list, so that club
                                        // interests carry the club id.
                                        var item = pushListInteressenVereine != null ?
                                   pushListInteressenVereine.Where(f => f.onr == interesse.onr).FirstOrDefault() :
                                   null;

                                        // Onr becomes the club's gsonr when the interest belongs
                                        // to a club and 0 otherwise. For example, an interest with
                                        // onr "55" whose club entry has gsonr 900 gets TypoOnr
                                        // "55" and Onr 900.
                                        pti = new pushTags() { Gnr = _currentGnr, TypoOnr = interesse.onr, Onr = item != null ? item.gsonr : 0 };
                                        pushTagsToAdd.Add(pti);
                                    }
                                    else
                                    {
                                        pushTagsList.Remove(pti);
                                    }
                                }
                            }

                            // existed ends up as the last tag touched and active records whether
                            // anything was added. At most one ActionLoadEventArgs is raised for
                            // the whole sync.
                            pushTags existed = null;
                            bool active = false;
                            foreach (var unused in pushTagsList)
                            {
                                // Each leftover candidate is removed from the local table and
                                // remembered in existed.
                                SqlDatabase.gemeindePushTagDel(unused);
                                existed = unused;
                            }

                            foreach (var add in pushTagsToAdd)
                            {
                                // Each new tag is deleted and then added, the same replace
                                // sequence used below when a translated name is written back.
                                SqlDatabase.gemeindePushTagDel(add);
                                SqlDatabase.gemeindePushTagAdd(add);
                                existed = add;
                                active = true;
                            }

                            if (existed != null)
                            {
                                // A single event describes the whole sync: PushTagAdd carrying the
                                // last added tag if anything was added, otherwise PushTagDel
                                // carrying the last deleted tag. For example, two deletions and
                                // one addition raise one PushTagAdd for the added tag.
                                OnSwitchContent(null, new ActionLoadEventArgs() { ActionValue = existed, TypeOfAction = active ? ActionType.PushTagAdd : ActionType.PushTagDel });
                            }
                        }
                    }));
                }

                // The public interest list is fetched on the calling thread while the jobs run;
                // each entry becomes one pushInteressenItem for the current municipality.
                List<jsonInteressenItem> pushListInteressen = connection.getDataList<jsonInteressenItem>("interessenlist").Result;
                if (pushListInteressen != null && pushListInteressen.Any())
                {
                    foreach (jsonInteressenItem interesse in pushListInteressen)
                    {
                        pushInteressenItem it = new pushInteressenItem();
                        it.loadFromJson(_currentGnr, false, interesse);
                        interessenPushItems.Add(it);
                    }
                }
            }

            // Vereine
            List<pushInteressenItem> interessenPushVereine = new List<pushInteressenItem>();
            // Clubs appear only on the full push screen.
            if (data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.push)
            {
                tasksToWait.Add(Task.Run(async () =>
                {
                    // Reuses the club list when the sync job has already fetched it.
                    if (pushListInteressenVereine == null)
                    {
                        pushListInteressenVereine = await connection.getDataList<jsonInteressenItem>("interessenlistvereine");
                    }

                    if (pushListInteressenVereine != null && pushListInteressenVereine.Any())
                    {
                        foreach (jsonInteressenItem interesse in pushListInteressenVereine)
                        {
                            pushInteressenItem it = new pushInteressenItem();
                            it.loadFromJson(_currentGnr, false, interesse);
                            interessenPushVereine.Add(it);
                        }
                    }
                }));
            }

            // Bonuswelt
            List<pushItem> pushBonusList = new List<pushItem>();
            // Bonus partners appear only on the full push screen, and only when the instance has
            // the bonus world switched on.
            if (data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.push && Tools.instanceConfig.HasBonusWelt)
            {
                tasksToWait.Add(Task.Run(async () =>
                {
                    if (pushListBonus == null)
                    {
                        pushListBonus = await connection.getDataList<jsonPushListItem>("bonusweltpushlist");
                    }

                    if (pushListBonus != null && pushListBonus.Any())
                    {
                        foreach (jsonPushListItem bonus in pushListBonus)
                        {
                            pushItem it = new pushItem();
                            it.loadFromJson(_currentGnr, false, bonus);
                            pushBonusList.Add(it);
                        }
                    }
                }));
            }

            // Allgemein
            List<jsonGemeindePushListItem> pushList = null;
            // Tile notifications for the given tile guid and municipality. Only the first list
            // element's kacheldetail is read after the wait.
            if (data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.push || data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.pushbenachrichtigungen)
            {
                tasksToWait.Add(Task.Run(async () =>
                {
                    pushList = await connection.getDataList<jsonGemeindePushListItem>(
                        "getgemeindepush",
                        new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()),
                        new KeyValuePair<string, string>("gnrs", _currentGnr.ToString()));
                }));
            }

            // Detailtag anreichern (Objektbez)
            List<pushTags> pushTags = SqlDatabase.gemeindePushList(Tools.instanceConfig.Gnr);

            List<pushItem> allgemeinePushItems = new List<pushItem>();
            // Shared with _allgemeinePushItems, which the merged list copies from after the jobs
            // have finished.
            _allgemeinePushItems = allgemeinePushItems;

            if (data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.push || data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.pushbenachrichtigungen)
            {
                // Re-fetches display names for detail tags when the language stored in the
                // PushTagSprache setting differs from the connection's language. The setting
                // defaults to 1 when it has not been stored yet.
                tasksToWait.Add(Task.Run(async () =>
                {
                    // Detail tags are those with an Onr and no TypoOnr, or those with a
                    // FunktionTypId plus either a TypoOnr or a full address (HnrId, street name
                    // and house number).
                    if (pushTags.Where(x => (x.Onr > 0 && string.IsNullOrEmpty(x.TypoOnr)) || (x.FunktionTypId > 0 && (x.TypoOnr != null || (x.HnrId != null && x.StrassenName != null && x.Hausnummer != null)))).Any())
                    {
                        // When the stored language already matches, no request is made and the
                        // stored names are kept.
                        if (SqlDatabase.getSetting<int>(_currentGnr, userSetting.SettingType.PushTagSprache, 1) != connection.SprachId)
                        {
                            List<string> detailsToTranslate = new List<string>();
                            List<pushTags> pushTagsToTranslate = pushTags.Where(x => (x.Onr > 0 && string.IsNullOrEmpty(x.TypoOnr)) || (x.FunktionTypId > 0 && (x.TypoOnr != null || (x.HnrId != null && x.StrassenName != null && x.Hausnummer != null)))).ToList();

                            foreach (var translate in pushTagsToTranslate)
                            {
                                // Year > 2000 separates a real date from an unset one. Dated tags
                                // older than yesterday's midnight are skipped, because the
                                // appointment and waste sections delete them anyway. For example,
                                // a date two days back is skipped, while one from yesterday
                                // afternoon is still translated.
                                if (translate.ObjektAktionsDatum.Year > 2000 && translate.ObjektAktionsDatum < DateTime.Now.AddDays(-1).Date) continue;

                                // Interest-style tags are identified by TypoOnr, all others by
                                // their numeric Onr.
                                if (!string.IsNullOrEmpty(translate.TypoOnr))
                                {
                                    detailsToTranslate.Add(translate.TypoOnr);
                                }
                                else
                                {
                                    detailsToTranslate.Add(translate.Onr.ToString());
                                }

                            }

                            if (detailsToTranslate.Any())
                            {
                                List<KeyValuePair<string, string>> kvp = new List<KeyValuePair<string, string>>();
                                // All ids go into one request as a comma-separated list; for
                                // example, TypoOnr "12" and Onr 345 give "12,345".
                                kvp.Add(new KeyValuePair<string, string>("detailonrs", string.Join(",", detailsToTranslate)));
                                List<jsonFaqListItem> translatedText = await connection.getDataList<jsonFaqListItem>(
                             "objektbez", kvp.ToArray());

                                if (translatedText != null && translatedText.Any())
                                {
                                    foreach (var item in translatedText)
                                    {
                                        if (!string.IsNullOrEmpty(item.bez))
                                        {
                                            // A returned entry is matched by TypoOnr first and
                                            // falls back to the numeric Onr; entries with an empty
                                            // name are ignored.
                                            pushTags update = pushTagsToTranslate.Where(w => w.TypoOnr == item.onr).FirstOrDefault();

                                            if (update == null)
                                                update = pushTagsToTranslate.Where(w => w.Onr == item.onrAsInt).FirstOrDefault();

                                            if (update != null)
                                            {
                                                // The stored row is replaced by deleting it and
                                                // re-adding it with the new name.
                                                SqlDatabase.gemeindePushTagDel(update);
                                                update.Bez = item.bez;
                                                SqlDatabase.gemeindePushTagAdd(update);
                                            }
                                        }
                                    }
                                }
                            }

                            // The language is stored even when nothing needed translating or the
                            // request returned nothing, so the next load skips this step until the
                            // language changes again.
                            SqlDatabase.setSetting<int>(_currentGnr, userSetting.SettingType.PushTagSprache, connection.SprachId);
                        }
                    }
                }));
            }

            // Blocks until every job has finished. A job that throws makes Task.WaitAll throw an
            // AggregateException here, before any layout is built.
            Task.WaitAll(tasksToWait.ToArray());

            // The first merged row is always a general-info entry on these two screens. It is
            // backed by the standard interest when one exists, and by a generic label otherwise.
            if (data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.push || data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.pushinterressen)
            {
                string bez = "";
                int typoOnr = int.MinValue;

                if (interessenPushItems != null)
                {
                    // The standard interest is moved out of the interest list into this general
                    // item, with its onr becoming standardTypoOnr, so it shows up once and in the
                    // general style.
                    if (interessenPushItems.Any(a => a.IsStandard))
                    {
                        pushInteressenItem existed = interessenPushItems.Where(f => f.IsStandard).FirstOrDefault();
                        typoOnr = existed.onrAsInt;
                        bez = existed.Bezeichnung;

                        interessenPushItems.Remove(existed);
                    }
                    else
                    {
                        // The generic label names either a region or a municipality, depending on
                        // App.IsShell. standardTypoOnr then stays int.MinValue, so the merged loop
                        // does not treat this item as general info.
                        bez = string.Format(AppResourceTexts.lblPushGenericInfo, App.IsShell(_currentGnr) ? AppResourceTexts.lblRegion : AppResourceTexts.lblGemeinde);
                    }
                }
                else
                {
                    bez = string.Format(AppResourceTexts.lblPushGenericInfo, App.IsShell(_currentGnr) ? AppResourceTexts.lblRegion : AppResourceTexts.lblGemeinde);
                }

                allgemeinePushItems.Add(new pushItem()
                {
                    bez = bez,
                    standardTypoOnr = typoOnr
                });
            }

            if (pushList != null && pushList.Any())
            {
                // Each tile-detail entry becomes one item. An entry only receives its group name
                // when another entry with a different tile guid carries the same label, which lets
                // rows with the same label be told apart.
                foreach (jsonPushListItem item in pushList[0].kacheldetail)
                {
                    pushItem it = new pushItem();
                    it.loadFromJson(_currentGnr, false, item);
                    it.bez = it.bez;

                    if (pushList[0].kacheldetail.Where(w => w.kachelgid != it.kachelGid && w.icontext == it.bez).Any())
                    {
                        it.gruppenName = item.gruppenName;
                    }

                    allgemeinePushItems.Add(it);
                }
            }

            // The page header text depends on the function the view was opened for.
            if (data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.pushstrasse)
            {
                LoadStartElements(null, AppResourceTexts.nachrichtendienstStrasse);
            }
            else if (data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.pushinterressen)
            {
                LoadStartElements(null, AppResourceTexts.nachrichtendienstInteressen);
            }
            else
            {
                LoadStartElements(null, AppResourceTexts.lblPushVerwaltenHeader);
            }

            bool hasInteressenVereine = interessenPushVereine.Any();
            bool hasBonus = pushBonusList.Any();

            // The street entry needs street push switched on in the configuration, a municipality
            // other than App.IndependentGnr, and either the full push screen or the street screen.
            bool hasStrassenItem = Tools.instanceConfig.HasStrassenPush && App.IndependentGnr != _currentGnr
                && (data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.push || data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.pushstrasse);

            if (hasStrassenItem)
            {
                var pushStrassen = new TorreviaIconDetailtem(null, AppResourceTexts.lblStrasseReminder, true, null, true);
                // Tapping the entry opens the street search view instead of showing switches here.
                pushStrassen.Tapped += (s, e) =>
                {
                    OnSwitchContent(this, new LoadContentEventArgs()
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.pushstrassesearch
                    });

                };

                this.addContainer(ContainerType.Content, pushStrassen, false, false, true);
            }

            // The section is built when any item list has entries, or, on the push and
            // notification screens, when some local tag is a detail tag (an Onr set, or a
            // FunktionTypId together with a TypoOnr or a full address).
            if (allgemeinePushItems.Any() || interessenPushItems.Any() || interessenPushVereine.Any() || pushBonusList.Any() ||
                ((data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.push || data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.pushbenachrichtigungen) &&
                pushTags.Any(x => x.Onr > 0 || x.FunktionTypId > 0 && (!string.IsNullOrEmpty(x.TypoOnr) || !string.IsNullOrEmpty(x.HnrId) && !string.IsNullOrEmpty(x.StrassenName) && !string.IsNullOrEmpty(x.Hausnummer)))))
            {
                // Both sources are copied into fresh pushItem objects with their source type set,
                // so the matching rules below and the badge logic can tell them apart without
                // changing the originals.
                _mergedPushItems = new List<pushItem>();
                _mergedPushItems.AddRange(_allgemeinePushItems.Select(p => new pushItem()
                {
                    bez = p.bez,
                    funktiontypid = p.funktiontypid,
                    standardTypoOnr = p.standardTypoOnr,
                    kachelGid = p.kachelGid,
                    sourceType = PushSourceType.Allgemein
                }));
                // Interests without a positive onr get int.MinValue, so no TypoOnr is derived for
                // them.
                _mergedPushItems.AddRange(_interessenPushItems.Select(p => new pushItem()
                {
                    bez = p.Bezeichnung,
                    standardTypoOnr = p.onrAsInt > 0 ? p.onrAsInt : int.MinValue,
                    kachelGid = Guid.Empty,
                    sourceType = PushSourceType.Interessen
                }));
                // Used as the merged badge total and to decide whether the expander starts open:
                // with 8 items it opens, with 9 it starts collapsed.
                _totalCountMerged = _mergedPushItems.Count;

                Grid gridGemeinde = new Grid()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    ColumnDefinitions = { new ColumnDefinition() { Width = GridLength.Star } }
                };

                // Maps each merged row item to the tag it currently shows. The toggle handler
                // replaces entries here and UpdateOtherBadge counts them, so the keys must be the
                // very objects handed to addNotificationRow.
                var dictGemeindePushTagToItemList = new Dictionary<pushItem, pushTags>();
                // The local table is read again here instead of reusing the earlier snapshot, so
                // changes made by the sync job are included.
                var gemeindePushTags = SqlDatabase.gemeindePushList(Tools.instanceConfig.Gnr) ?? new List<pushTags>();

                foreach (var p in _mergedPushItems.OrderBy(x => x.bez))
                {
                    // General info means a positive standard TypoOnr, no tile guid and source
                    // Allgemein, the same test as IsAllgemeineInfosInMerged.
                    bool isAllgemeineInfosInMerged = (p.standardTypoOnr > 0 && p.kachelGid == Guid.Empty && p.sourceType == PushSourceType.Allgemein);

                    pushTags passendesTag = null;
                    if (isAllgemeineInfosInMerged)
                    {
                        int wantedTypoOnr = p.standardTypoOnr;
                        // Tag lookup for general info: first the tag carrying the standard
                        // TypoOnr, then the standard-pattern tag, and finally a new unsaved tag,
                        // which leaves the switch off.
                        passendesTag = gemeindePushTags
                            .FirstOrDefault(x => x.Gnr == Tools.instanceConfig.Gnr && x.TypoOnr == wantedTypoOnr.ToString());

                        if (passendesTag == null)
                        {
                            passendesTag = gemeindePushTags
                                .FirstOrDefault(x => x.Gnr == Tools.instanceConfig.Gnr && x.Onr < 1 && x.FunktionTypId < 1 && string.IsNullOrEmpty(x.TypoOnr) && string.IsNullOrEmpty(x.HnrId));
                        }

                        if (passendesTag == null)
                        {
                            passendesTag = new pushTags
                            {
                                Gnr = Tools.instanceConfig.Gnr,
                                Onr = 0,
                                FunktionTypId = 0,
                                TypoOnr = wantedTypoOnr.ToString(),
                                KachelGid = Guid.Empty,
                                Bez = p.bez
                            };
                        }
                    }
                    else
                    {
                        // Tile items copied above carry source Allgemein, so they and the interest
                        // items go through the default branch below.
                        switch (p.sourceType)
                        {
                            case PushSourceType.Kachel:
                                // 1) Bevorzugt über kachelGid
                                if (p.kachelGid != Guid.Empty)
                                {
                                    passendesTag = gemeindePushTags.FirstOrDefault(x =>
                                        x.Onr == 0 &&
                                        string.IsNullOrEmpty(x.TypoOnr) &&       // nicht als Interesse setzen
                                        x.KachelGid == p.kachelGid &&
                                        string.IsNullOrEmpty(x.HnrId));
                                }

                                // 2) Fallback: synthetischen Tag bauen
                                if (passendesTag == null)
                                {
                                    passendesTag = new pushTags
                                    {
                                        Gnr = Tools.instanceConfig.Gnr,
                                        Onr = 0,
                                        TypoOnr = p.standardTypoOnr > 0 ? p.standardTypoOnr.ToString() : null,
                                        KachelGid = p.kachelGid,
                                        FunktionTypId = p.funktiontypid,
                                        Bez = p.bez
                                    };
                                }
                                break;

                            default:
                                // Default branch lookup order: TypoOnr equal to the standard onr,
                                // then a matching FunktionTypId, then a new unsaved tag. For
                                // example, an interest with onr 55 finds the stored tag whose
                                // TypoOnr is "55".
                                if (p.standardTypoOnr > 0)
                                {
                                    // Interesse-typische Items
                                    passendesTag = gemeindePushTags.FirstOrDefault(x => x.TypoOnr == p.standardTypoOnr.ToString());
                                }

                                if (passendesTag == null && p.funktiontypid > 0)
                                {
                                    // Bonus-/Feature-Items
                                    passendesTag = gemeindePushTags.FirstOrDefault(x => x.FunktionTypId == p.funktiontypid);
                                }

                                if (passendesTag == null)
                                {
                                    passendesTag = new pushTags
                                    {
                                        Gnr = Tools.instanceConfig.Gnr,
                                        Onr = 0,
                                        TypoOnr = p.standardTypoOnr > 0 ? p.standardTypoOnr.ToString() : null,
                                        KachelGid = Guid.Empty,
                                        FunktionTypId = p.funktiontypid,
                                        Bez = p.bez
                                    };
                                }
                                break;
                        }
                    }

                    // The indexer overwrites instead of throwing if the same object were added
                    // twice.
                    dictGemeindePushTagToItemList[p] = passendesTag;
                }

                // Only tags that already have a database record (DataRecordId > 0) count as
                // active; synthetic tags count as inactive.
                int cntGemeindeObjektActivate = dictGemeindePushTagToItemList.Values.Count(t => t != null && t.DataRecordId > 0);

                string tagLabel = AppResourceTexts.lblReminderAllgemein;

                // The badge reads "(active/total)", for example "(3/10)" when three of ten merged
                // rows are on.
                TorreviaExpander gemeindeExpander = new TorreviaExpander(null, tagLabel, gridGemeinde, hasExpanded: _totalCountMerged < 9, badgeText: $"({cntGemeindeObjektActivate}/{_totalCountMerged})");

                // Rows use the same ordering by label as the lookup loop, and each row takes its
                // tag from the map built above.
                foreach (pushItem p in _mergedPushItems.OrderBy(x => x.bez))
                {
                    var gemeindePushTag = dictGemeindePushTagToItemList[p];
                    addNotificationRow(gridGemeinde, p, p.bez, null, gemeindePushTag, typoOnr: p.standardTypoOnr, tagMap: dictGemeindePushTagToItemList, expander: gemeindeExpander);
                }

                _mergedExpander = gemeindeExpander;
                this.addContainer(ContainerType.Content, gemeindeExpander, false, false, true);

                if (data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.push || data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.pushbenachrichtigungen)
                {
                    // Detail tags with an Onr but whose FunktionTypId is events, bonuswelt or
                    // bonusweltgutschein are left out here; those belong to the bonus partner
                    // section.
                    if (pushTags.Where(x =>
                        (x.Onr > 0 && string.IsNullOrEmpty(x.TypoOnr) &&
                        !(new List<int>
                        {
                        (int)Gem2GoHttpConnection.Gem2GoFunktion.events,
                        (int)Gem2GoHttpConnection.Gem2GoFunktion.bonuswelt,
                        (int)Gem2GoHttpConnection.Gem2GoFunktion.bonusweltgutschein
                        }.Contains(x.FunktionTypId))) ||
                        (x.FunktionTypId > 0 && (x.TypoOnr != null ||
                        (x.HnrId != null && x.StrassenName != null && x.Hausnummer != null)))).Any())
                    {
                        // The extended list is consulted only to classify a tag as a waste date,
                        // via a matching Onr, Gnr and OnrGnr with Objekttyp "MUELLKALENDER".
                        List<pushTagsExtended> pushTagsExtended = SqlDatabase.gemeindePushListExtended(Tools.instanceConfig.Gnr);

                        if (pushTagsExtended == null) pushTagsExtended = new List<pushTagsExtended>();

                        Grid gridTeminNotify = new Grid()
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            ColumnDefinitions = { new ColumnDefinition() { Width = GridLength.Star } }
                        };
                        Grid gridAbfuhrtermineNotify = new Grid()
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            ColumnDefinitions = { new ColumnDefinition() { Width = GridLength.Star } }
                        };

                        var dictTerminPushTagToItemList = new Dictionary<pushItem, pushTags>();
                        var dictMuellPushTagToItemList = new Dictionary<pushItem, pushTags>();

                        int cntTermineTotal = 0;
                        int cntTermineNotIntro = 0;
                        int cntAbfuhrTotal = 0;
                        int cntAbfuhrNotIntro = 0;

                        string tagLabelabfuhr = AppResourceTexts.lblReminderTermin;

                        // Both expanders start with "(0/0)" badges; the real counts are written
                        // once their rows are added.
                        TorreviaExpander terminExpander = new TorreviaExpander(null, tagLabelabfuhr, gridTeminNotify, hasExpanded: false, badgeText: $"({cntTermineNotIntro}/{cntTermineTotal})");
                        string tagLabelSammeltermine = AppResourceTexts.lblAbfuhrtermineReminder;

                        TorreviaExpander muellExpander = new TorreviaExpander(null, tagLabelSammeltermine, gridAbfuhrtermineNotify, hasExpanded: false, badgeText: $"({cntAbfuhrNotIntro}/{cntAbfuhrTotal})");

                        // Button that leads to the waste calendar intro on its street page; it is
                        // attached only when the waste grid receives rows.
                        var addAbfuhrterminAsTorreviaIcon = new TorreviaIconButton(AppResourceTexts.lblStrasseHinzufuegen, FontAwesome.FAPlus, "ColorWhite", "ColorPrimary")
                        {
                            Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)),
                            VerticalOptions = LayoutOptions.Center,
                        };
                        addAbfuhrterminAsTorreviaIcon.Tapped += delegate
                        {
                            // The bottom filter sheet event is raised before the view switch.
                            OnSwitchContent(null, new LoadBottomFilterSheetEventArgs());
                            OnSwitchContent(this, new LoadContentEventArgs()
                            {
                                Target = LoadContentEventArgs.SwitchTarget.GenericView,
                                TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderintro,
                                SourceItemData = new intromuellItem()
                                {
                                    MuellIntroPage = intromuellItem.eMuellIntroPage.Street,
                                    HideBackButton = true
                                }
                            });
                        };

                        foreach (pushTags p in pushTags.Where(x =>
                            (x.Onr > 0 && string.IsNullOrEmpty(x.TypoOnr) &&
                            !(new List<int>
                            {
                            (int)Gem2GoHttpConnection.Gem2GoFunktion.events,
                            (int)Gem2GoHttpConnection.Gem2GoFunktion.bonuswelt,
                            (int)Gem2GoHttpConnection.Gem2GoFunktion.bonusweltgutschein
                            }.Contains(x.FunktionTypId))) ||
                            (x.FunktionTypId > 0 && (x.TypoOnr != null ||
                            (x.HnrId != null && x.StrassenName != null && x.Hausnummer != null)))))
                        {
                            // Waste tags are skipped here because the next loop lists them in
                            // their own expander.
                            if (p.FunktionTypId == (int)Gem2GoHttpConnection.Gem2GoFunktion.muellkalender ||
                                pushTagsExtended.Any(a => a.Onr == p.Onr && a.Gnr == p.Gnr && a.OnrGnr == p.OnrGnr && a.Objekttyp == "MUELLKALENDER"))
                            {
                                continue;
                            }

                            string dateExt = null;

                            // Date subtitle rules: a real date (Year > 2000) older than
                            // yesterday's midnight deletes the tag in the background and hides the
                            // row; a later real date is shown in local time as dd.MM.yyyy; an
                            // unset date is shown without conversion, and DateTime.MinValue is
                            // replaced by the "all dates" text.
                            if (p.FunktionTypId != FunktionTypIdOhneDatum)
                            {

                                if (p.ObjektAktionsDatum.Year > 2000)
                                {
                                    if (p.ObjektAktionsDatum < DateTime.Now.AddDays(-1).Date)
                                    {
                                        // pushTags aktualisieren wenn datum in der vergagenheit liegt( Termine !! )
                                        Task.Factory.StartNew(async () => { SqlDatabase.gemeindePushTagDel(p); });
                                        // The row is skipped straight away and does not wait for
                                        // the background delete.
                                        continue;
                                    }
                                    else
                                    {
                                        dateExt = p.ObjektAktionsDatum.ToLocalTime().ToString("dd.MM.yyyy");
                                    }
                                }
                                else
                                {
                                    dateExt = p.ObjektAktionsDatum.ToString("dd.MM.yyyy");
                                }

                                if (p.ObjektAktionsDatum == DateTime.MinValue)
                                {
                                    dateExt = AppResourceTexts.lblAllDate;
                                }
                            }

                            // Totals count only rows that are actually shown; deleted past dates
                            // are excluded.
                            cntTermineTotal++;

                            if (p.DataRecordId > 0)
                            {
                                cntTermineNotIntro++;
                            }

                            // The numeric TypoOnr becomes the row's typo onr and is 0 when it is
                            // missing or not a number, so the toggle then falls back to the tag's
                            // own TypoOnr.
                            pushItem item = new pushItem()
                            {
                                bez = p.Bez,
                                sourceType = PushSourceType.Termin,
                                kachelGid = p.KachelGid,
                                standardTypoOnr = !string.IsNullOrEmpty(p.TypoOnr) && int.TryParse(p.TypoOnr, out int typoOnrInt) ? typoOnrInt : 0
                            };
                            dictTerminPushTagToItemList[item] = p;
                            // gnr 0 makes the toggle send no AdditionalValue; isDetail adds the
                            // reminder time under the date.
                            addNotificationRow(gridTeminNotify, item, p.Bez, subTitle: dateExt, pushTag: p, isDetail: true, typoOnr: item.standardTypoOnr, gnr: 0, tagMap: dictTerminPushTagToItemList, expander: terminExpander);
                        }

                        // Waste rows are sorted by name and follow the same date rules as the
                        // appointments.
                        foreach (pushTags p in pushTags.Where(x => x.FunktionTypId == (int)Gem2GoHttpConnection.Gem2GoFunktion.muellkalender ||
                                                   pushTagsExtended.Any(a => a.Onr == x.Onr && a.Gnr == x.Gnr && a.OnrGnr == x.OnrGnr && a.Objekttyp == "MUELLKALENDER"))
                                                   .OrderBy(o => o.Bez))
                        {
                            string dateExt = null;
                            if (p.FunktionTypId != FunktionTypIdOhneDatum)
                            {
                                if (p.ObjektAktionsDatum.Year > 2000)
                                {
                                    if (p.ObjektAktionsDatum < DateTime.Now.AddDays(-1).Date)
                                    {
                                        // pushTags aktualisieren wenn datum in der vergagenheit liegt( Termine !! )
                                        Task.Factory.StartNew(async () => { SqlDatabase.gemeindePushTagDel(p); });
                                        continue;
                                    }
                                    else
                                    {
                                        dateExt = p.ObjektAktionsDatum.ToLocalTime().ToString("dd.MM.yyyy");
                                    }
                                }
                                else
                                {
                                    dateExt = p.ObjektAktionsDatum.ToString("dd.MM.yyyy");
                                }

                                if (p.ObjektAktionsDatum == DateTime.MinValue)
                                {
                                    dateExt = AppResourceTexts.lblAllDate;
                                }
                            }

                            cntAbfuhrTotal++;
                            if (p.DataRecordId > 0)
                            {
                                cntAbfuhrNotIntro++;
                            }

                            // Waste items never carry a typo onr, so their toggle calls
                            // setInteresse only when the tag itself has a TypoOnr.
                            pushItem item = new pushItem()
                            {
                                bez = p.Bez,
                                kachelGid = p.KachelGid,
                                standardTypoOnr = 0,
                                sourceType = PushSourceType.Muell
                            };
                            dictMuellPushTagToItemList[item] = p;
                            addNotificationRow(gridAbfuhrtermineNotify, item, p.Bez, subTitle: dateExt, pushTag: p, isDetail: true, typoOnr: item.standardTypoOnr, gnr: 0, tagMap: dictMuellPushTagToItemList, expander: muellExpander);
                        }

                        // Each expander is added only when it received at least one row; the badge
                        // is written first so it shows the final counts.
                        if (gridTeminNotify.Children.Count > 0)
                        {
                            terminExpander.BadgeText = $"({cntTermineNotIntro}/{cntTermineTotal})";
                            this.addContainer(ContainerType.Content, terminExpander, false, false, true);
                        }

                        if (gridAbfuhrtermineNotify.Children.Count > 0)
                        {
                            muellExpander.BadgeText = $"({cntAbfuhrNotIntro}/{cntAbfuhrTotal})";

                            // The add-street button is placed after the last waste row.
                            gridAbfuhrtermineNotify.Add(addAbfuhrterminAsTorreviaIcon, 0, gridAbfuhrtermineNotify.RowDefinitions.Count + 1);

                            this.addContainer(ContainerType.Content, muellExpander, false, false, true);
                        }
                    }
                }

                if (interessenPushVereine != null & hasInteressenVereine)
                {
                    // Club interests are grouped per club, keyed by club id, the club's
                    // municipality and the club name.
                    var groupedByVerein = interessenPushVereine.GroupBy(x => new { x.GsOnr, x.onrGnrAsInt, x.GSBezeichnung });

                    bool addHeader = false;
                    foreach (var groupedVerein in groupedByVerein)
                    {
                        var filteredGsInteressen = interessenPushVereine
                                                        .Where(w => w.GsOnr == groupedVerein.Key.GsOnr && w.onrGnrAsInt == groupedVerein.Key.onrGnrAsInt)
                                                        .OrderBy(o => o.Bezeichnung)
                                                        .ToList();

                        // A club is shown when a stored tag without a house number matches one of
                        // its interests by club id and TypoOnr, or when the view was opened for
                        // this club through data.DetailOnr.
                        var activeAny = pushTags.Any(x => string.IsNullOrEmpty(x.HnrId) && filteredGsInteressen.Any(a => a.GsOnr == x.Onr && a.onr == x.TypoOnr));

                        var existsPushInterestContent = data != null && data.DetailOnr > 0 && data.DetailOnr == groupedVerein.Key.GsOnr;

                        if (activeAny || existsPushInterestContent)
                        {
                            // The "my clubs" header is added once, before the first club that is
                            // shown.
                            if (addHeader == false)
                            {
                                this.addContainer(ContainerType.Content, CreateSectionHeader(AppResourceTexts.lblReminderHeaderMeineVereine, true), false, false, true);
                                addHeader = true;
                            }

                            Grid gridVerein = new Grid()
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                ColumnDefinitions = { new ColumnDefinition() { Width = GridLength.Star } }
                            };

                            var dictPushPerVerein = new Dictionary<pushItem, pushTags>();

                            int cntVotalPushperVerein = filteredGsInteressen.Count;
                            int cntActivePushVereine = 0;

                            pushInteressenItem lastGsInteresse = filteredGsInteressen.LastOrDefault();

                            TorreviaExpander expander = new TorreviaExpander(null, groupedVerein.Key.GSBezeichnung, gridVerein, hasExpanded: false, badgeText: $"({cntActivePushVereine}/{cntVotalPushperVerein})");

                            foreach (pushInteressenItem p in filteredGsInteressen)
                            {
                                // Matching needs Onr equal to the club id and TypoOnr equal to the
                                // interest onr; otherwise a new unsaved tag is used and the switch
                                // starts off.
                                var passendesTag = pushTags.FirstOrDefault(x => x.Onr == p.GsOnr && x.TypoOnr == p.onr && string.IsNullOrEmpty(x.HnrId));

                                if (passendesTag == null) 
                                {
                                    passendesTag = new pushTags()
                                    {
                                        Gnr = _currentGnr,
                                        TypoOnr = p.onr,
                                        Onr = p.GsOnr,
                                        Bez = p.Bezeichnung
                                    };
                                }

                                if (passendesTag.DataRecordId > 0)
                                {
                                    cntActivePushVereine++;
                                }

                                // A TypoOnr that is not a number becomes 0, so the toggle falls
                                // back to the tag's TypoOnr.
                                pushItem pushSubitem = new pushItem()
                                {
                                    bez = p.Bezeichnung,
                                    sourceType = PushSourceType.Verein,
                                    standardTypoOnr = int.TryParse(p.onr, out int typoOnrInt) ? typoOnrInt : 0
                                };
                                dictPushPerVerein[pushSubitem] = passendesTag;

                                // Passing the club id as gnr makes the toggle send it as
                                // AdditionalValue.
                                addNotificationRow(gridVerein, pushSubitem, p.Bezeichnung, null, passendesTag, typoOnr: pushSubitem.standardTypoOnr, gnr: p.GsOnr, tagMap: dictPushPerVerein, expander: expander);

                                // Below the last interest of the club, a button opens the club's
                                // gelbeseite entry with its onr and municipality.
                                if (p == lastGsInteresse)
                                {
                                    var goToGs = new TorreviaIconButton(AppResourceTexts.lblZumVerein)
                                    {
                                        Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)),
                                        VerticalOptions = LayoutOptions.Center,
                                    };
                                    goToGs.Tapped += delegate
                                    {

                                        gelbeseiteItem gs = new gelbeseiteItem();
                                        gs.onr = groupedVerein.Key.GsOnr.ToString();
                                        gs.onrgnr = groupedVerein.Key.onrGnrAsInt.ToString();

                                        OnSwitchContent(this, new LoadContentEventArgs()
                                        {
                                            Target = LoadContentEventArgs.SwitchTarget.GenericView,
                                            TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite,
                                            SourceItemData = gs
                                        });
                                    };

                                    gridVerein.RowDefinitions.Add(new RowDefinition()
                                    {
                                        Height = GridLength.Auto
                                    });

                                    // The button takes the newly added last row.
                                    gridVerein.Add(goToGs, 0, gridVerein.RowDefinitions.Count - 1);
                                }
                            }

                            expander.BadgeText = $"({cntActivePushVereine}/{cntVotalPushperVerein})";
                            this.addContainer(ContainerType.Content, expander, false, false, true);

                            if (existsPushInterestContent)
                            {
                                // The last child is the navigation button just added.
                                scrollToView = gridVerein.Children.LastOrDefault();
                            }
                        }
                    }
                }

                if (pushBonusList != null & hasBonus)
                {
                    // Tags of every municipality are loaded, so bonus subscriptions stored under
                    // another municipality can be found.
                    List<pushTags> allPushTagsGemeinde = SqlDatabase.getAllPushTags();
                    bool addHeader = false;

                    foreach (pushItem pushBonus in pushBonusList)
                    {
                        List<pushTags> existingPushBonusTags = null;
                        List<pushTags> pushTagsToAdd = new List<pushTags>();

                        List<pushTags> otherGnrBonusTags = null;
                        if (allPushTagsGemeinde.Any())
                        {
                            // Tags stored under a municipality other than the instance's own for
                            // the same partner (Onr) and partner municipality (OnrGnr).
                            otherGnrBonusTags = allPushTagsGemeinde.Where(
                                w => w.Gnr != Tools.instanceConfig.Gnr && w.OnrGnr == pushBonus.onrGnrAsInt && w.Onr == pushBonus.onrAsInt).ToList();
                        }

                        int targetBonusTag = 0;
                        // Another municipality's tags are used only when at least one of them is
                        // active for one of the three bonus functions; the rows then bind to that
                        // municipality (targetBonusTag). Otherwise the three tags are built for
                        // _currentGnr and matched against the local snapshot.
                        if (pushBonus.onrGnrAsInt > 0 && otherGnrBonusTags != null && otherGnrBonusTags.Any())
                        {
                            existingPushBonusTags = otherGnrBonusTags;

                            // The first matching tag's municipality becomes the owner of the three
                            // row tags.
                            int foundtag = otherGnrBonusTags.FirstOrDefault().Gnr;

                            // Each partner always gets three rows: coupons, news and events,
                            // identified by FunktionTypId.
                            pushTagsToAdd.Add(new pushTags() { Onr = pushBonus.onrAsInt, Gnr = foundtag, FunktionTypId = (int)Gem2GoHttpConnection.Gem2GoFunktion.bonusweltgutschein, OnrGnr = pushBonus.onrGnrAsInt, Bez = AppResourceTexts.lblPushCoupons });
                            pushTagsToAdd.Add(new pushTags() { Onr = pushBonus.onrAsInt, Gnr = foundtag, FunktionTypId = (int)Gem2GoHttpConnection.Gem2GoFunktion.bonuswelt, OnrGnr = pushBonus.onrGnrAsInt, Bez = AppResourceTexts.lblPushNews });
                            pushTagsToAdd.Add(new pushTags() { Onr = pushBonus.onrAsInt, Gnr = foundtag, FunktionTypId = (int)Gem2GoHttpConnection.Gem2GoFunktion.events, OnrGnr = pushBonus.onrGnrAsInt, Bez = AppResourceTexts.lblPushVeranstaltungen });

                            // Wenn Bonusweltitem von anderem ort
                            if (!existingPushBonusTags.Any(x => x.DataRecordId > 0 && x.Onr == pushBonus.onrAsInt && x.OnrGnr == pushBonus.onrGnrAsInt && pushTagsToAdd.Any(a => a.FunktionTypId == x.FunktionTypId)))
                            {
                                existingPushBonusTags = pushTags;
                                pushTagsToAdd.Clear();
                                pushTagsToAdd.Add(new pushTags() { Onr = pushBonus.onrAsInt, Gnr = _currentGnr, FunktionTypId = (int)Gem2GoHttpConnection.Gem2GoFunktion.bonusweltgutschein, OnrGnr = pushBonus.onrGnrAsInt, Bez = AppResourceTexts.lblPushCoupons });
                                pushTagsToAdd.Add(new pushTags() { Onr = pushBonus.onrAsInt, Gnr = _currentGnr, FunktionTypId = (int)Gem2GoHttpConnection.Gem2GoFunktion.bonuswelt, OnrGnr = pushBonus.onrGnrAsInt, Bez = AppResourceTexts.lblPushNews });
                                pushTagsToAdd.Add(new pushTags() { Onr = pushBonus.onrAsInt, Gnr = _currentGnr, FunktionTypId = (int)Gem2GoHttpConnection.Gem2GoFunktion.events, OnrGnr = pushBonus.onrGnrAsInt, Bez = AppResourceTexts.lblPushVeranstaltungen });
                            }
                            else
                            {
                                targetBonusTag = foundtag;
                            }
                        }
                        else
                        {
                            // Partner without tags elsewhere: rows are matched against the local
                            // snapshot under the current municipality, and targetBonusTag stays 0.
                            existingPushBonusTags = pushTags;
                            pushTagsToAdd.Add(new pushTags() { Onr = pushBonus.onrAsInt, Gnr = _currentGnr, FunktionTypId = (int)Gem2GoHttpConnection.Gem2GoFunktion.bonusweltgutschein, OnrGnr = pushBonus.onrGnrAsInt, Bez = AppResourceTexts.lblPushCoupons });
                            pushTagsToAdd.Add(new pushTags() { Onr = pushBonus.onrAsInt, Gnr = _currentGnr, FunktionTypId = (int)Gem2GoHttpConnection.Gem2GoFunktion.bonuswelt, OnrGnr = pushBonus.onrGnrAsInt, Bez = AppResourceTexts.lblPushNews });
                            pushTagsToAdd.Add(new pushTags() { Onr = pushBonus.onrAsInt, Gnr = _currentGnr, FunktionTypId = (int)Gem2GoHttpConnection.Gem2GoFunktion.events, OnrGnr = pushBonus.onrGnrAsInt, Bez = AppResourceTexts.lblPushVeranstaltungen });
                        }

                        var existsPushInterestContent = data != null && data.DetailOnr > 0 && data.DetailOnr == pushBonus.onrAsInt;

                        // A partner appears only when one of its three tags is active, or when the
                        // view was opened for this partner through data.DetailOnr.
                        if (existingPushBonusTags.Any(x => x.DataRecordId > 0 && x.Onr == pushBonus.onrAsInt && x.OnrGnr == pushBonus.onrGnrAsInt && pushTagsToAdd.Any(a => a.FunktionTypId == x.FunktionTypId)) || existsPushInterestContent)
                        {
                            if (addHeader == false)
                            {
                                this.addContainer(ContainerType.Content, CreateSectionHeader(AppResourceTexts.lblReminderHeaderMeinNetzwerk, true), false, false, true);
                                addHeader = true;
                            }

                            Grid gridHeader = new Grid()
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                ColumnDefinitions = { new ColumnDefinition() { Width = GridLength.Star } }
                            };

                            var dictPushBonusTagToItemList = new Dictionary<pushItem, pushTags>();

                            // The total is the number of rows built for the partner, three with
                            // the current code.
                            int cntTagBonustotal = pushTagsToAdd.Count;
                            int cntActiveTagBonus = 0;

                            TorreviaExpander expanderbonus = new TorreviaExpander(null, pushBonus.bez, gridHeader, hasExpanded: false, badgeText: $"({cntActiveTagBonus}/{cntTagBonustotal})");

                            foreach (pushTags pushTagToAdd in pushTagsToAdd)
                            {
                                // The stored tag is matched by Onr, OnrGnr and FunktionTypId;
                                // without a match the new unsaved tag is shown and the switch
                                // starts off.
                                pushTags targetTag = existingPushBonusTags.Where(x => x.Onr == pushTagToAdd.Onr && x.OnrGnr == pushTagToAdd.OnrGnr && x.FunktionTypId == pushTagToAdd.FunktionTypId).FirstOrDefault();

                                if (targetTag == null) targetTag = pushTagToAdd;

                                if (targetTag.DataRecordId > 0)
                                {
                                    cntActiveTagBonus++;
                                }

                                pushItem pushItem = new pushItem()
                                {
                                    funktiontypid = targetTag.FunktionTypId,
                                    bez = targetTag.Bez,
                                    sourceType = PushSourceType.Bonus
                                };

                                dictPushBonusTagToItemList[pushItem] = targetTag;

                                // targetBonusTag is 0 for local partners, so only rows bound to
                                // another municipality send it as AdditionalValue.
                                addNotificationRow(gridHeader, pushItem, targetTag.Bez, null, targetTag, gnr: targetBonusTag, tagMap: dictPushBonusTagToItemList, expander: expanderbonus);
                            }

                            // The navigation button carries the partner's onr and municipality to
                            // the partner company view.
                            gelbeseiteItem gs = new gelbeseiteItem();
                            gs.onr = pushBonus.onr;
                            gs.onrgnr = pushBonus.onrgnr;

                            var goToGs = new TorreviaIconButton(AppResourceTexts.lblPushZumUnternehmen)
                            {
                                Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)),
                                VerticalOptions = LayoutOptions.Center,
                            };
                            goToGs.Tapped += delegate
                            {
                                OnSwitchContent(this, new LoadContentEventArgs()
                                {
                                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                                    TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.bonusweltunternehmen,
                                    SourceItemData = gs
                                });
                            };

                            gridHeader.RowDefinitions.Add(new RowDefinition()
                            {
                                Height = GridLength.Auto
                            });

                            gridHeader.Add(goToGs, 0, gridHeader.RowDefinitions.Count - 1);

                            expanderbonus.BadgeText = $"({cntActiveTagBonus}/{cntTagBonustotal})";
                            this.addContainer(ContainerType.Content, expanderbonus, false, false, true);

                            if (existsPushInterestContent)
                            {
                                scrollToView = gridHeader.Children.LastOrDefault();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Diese Methode fügt einen Abschnitts-Header hinzu, mit doppelter Top-Margin auf Wunsch.
        /// </summary>
        /// <param name="title">Der anzuzeigende Titel.</param>
        /// <param name="doubleTopMargin">Gibt an, ob die Top-Margin verdoppelt werden soll.</param>
        /// <returns>Eine View, die den Header-Container enthält.</returns>
        private View CreateSectionHeader(string title, bool doubleTopMargin = false)
        {
            TextLabel tmpLbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader);
            tmpLbl.Text = title;

            // Doubling applies only to the top padding; the bottom padding always uses the normal
            // spacing.
            double topMargin = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop);
            if (doubleTopMargin)
            {
                topMargin *= 2;
            }

            return new StackLayout()
            {
                Padding = new Thickness(0, topMargin, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)),
                Children = { tmpLbl }
            };
        }

        /// <summary>
        /// Adds one auto-height row holding a switch whose initial state is "tag has a database
        /// record". The toggle handler updates the server interest, raises the action event and
        /// PushesChanged, cleans up general-info tags when switching off, re-reads the local tags,
        /// then refreshes tagMap and the expander badge. typoOnr wins over the tag's TypoOnr for
        /// the server call; a positive gnr is sent as AdditionalValue.
        /// </summary>
        private void addNotificationRow(
    Grid grid,
    pushItem item,
    string label,
    string subTitle,
    pushTags pushTag,
    bool isDetail = false,
    int typoOnr = int.MinValue,
    int gnr = int.MinValue,
    Dictionary<pushItem, pushTags> tagMap = null,
    TorreviaExpander expander = null)
        {
            // The row definition is added first, so Count - 1 at the end is the index of this new
            // row.
            grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });

            TextLabel lblSubTitel = null;
            // Without a subtitle the switch shows only its label.
            if (!string.IsNullOrEmpty(subTitle))
            {
                lblSubTitel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                lblSubTitel.Text = subTitle;
                lblSubTitel.HorizontalTextAlignment = TextAlignment.Start;

                if (isDetail)
                {
                    // Detail rows add the reminder text on a second line when GetRemindTime finds
                    // one; other rows get a smaller italic subtitle (font size divided by 1.2).
                    string remindTime = GetRemindTime(pushTag);
                    if (!string.IsNullOrEmpty(remindTime)) lblSubTitel.Text += "\r\n" + remindTime;
                }
                else
                {
                    lblSubTitel.CustomFont = TextLabel.FontStyle.PoppinsItalic;
                    lblSubTitel.FontSize /= 1.2;
                }
            }

            // The tag is stored as the switch's value; the action event later sends
            // swPush.selectedObj.Value.
            var filterItem = new TorreviaFilterObj
            {
                IsSelected = pushTag.DataRecordId > 0,
                Value = pushTag
            };

            var swPush = new TorreviaPushSwitch(label, new List<TorreviaFilterObj> { filterItem }, false, null, lblSubTitel)
            {
                VerticalOptions = LayoutOptions.Center
            };

            swPush.Toogled += async (s, e) =>
            {
                // Server errors are only logged; the local steps in finally still run, so the
                // local state follows the switch even when the server call fails.
                try
                {
                    // defensiv: DB/Connection könnten crashen
                    if (!string.IsNullOrEmpty(conn.SessionId) &&
                        (!string.IsNullOrEmpty(pushTag.TypoOnr) || typoOnr > 0))
                    {
                        // A positive typoOnr argument wins over the tag's TypoOnr; for example, a
                        // club row with typoOnr 55 sends "55". Rows with neither skip the server
                        // call.
                        await conn.setInteresse(typoOnr > 0 ? typoOnr.ToString() : pushTag.TypoOnr, e.Value);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"[TOGGLE][ERROR] {ex}");
                }
                finally
                {
                    // AdditionalValue holds the gnr only when it is positive; the default
                    // int.MinValue and the 0 passed by appointment and waste rows give null.
                    OnSwitchContent(s, new ActionLoadEventArgs()
                    {
                        ActionValue = swPush.selectedObj.Value,
                        TypeOfAction = e.Value ? ActionType.PushTagAdd : ActionType.PushTagDel,
                        AdditionalValue = gnr > 0 ? new List<int> { gnr } : null
                    });

                    // Subscribers receive the view's function and the new value, with no count.
                    OnPushesChanged(curFunktion, e.Value);

                    // ► Vor dem Lesen: Sonderfall "AllgemeineInfos" hart aufräumen
                    try
                    {
                        // Switching general info off deletes its tags directly: the mapped tag
                        // when it is the stored standard-pattern tag of _currentGnr, and any
                        // stored tag of _currentGnr that carries the standard TypoOnr.
                        if (IsAllgemeineInfosInMerged(item) && e.Value == false)
                        {
                            // falls der exakte Tag aus tagMap bekannt ist, direkt löschen
                            if (tagMap != null && item != null && tagMap.TryGetValue(item, out var tagObj) && tagObj != null)
                            {
                                if (tagObj.Gnr == _currentGnr &&
                                    tagObj.Onr < 1 &&
                                    tagObj.FunktionTypId < 1 &&
                                    string.IsNullOrEmpty(tagObj.TypoOnr) &&
                                    string.IsNullOrEmpty(tagObj.HnrId) &&
                                    tagObj.DataRecordId > 0)
                                {
                                    SqlDatabase.gemeindePushTagDel(tagObj);
                                }
                            }

                            // sicherheitshalber: weitere Reste in der DB entfernen
                            var all = SqlDatabase.getAllPushTags() ?? new List<pushTags>();
                            string wanted = item?.standardTypoOnr > 0 ? item.standardTypoOnr.ToString() : null;

                            if (!string.IsNullOrEmpty(wanted))
                            {
                                var leftover = all.FirstOrDefault(x => x.Gnr == _currentGnr && x.TypoOnr == wanted);
                                if (leftover != null && leftover.DataRecordId > 0)
                                    SqlDatabase.gemeindePushTagDel(leftover);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine($"[TOGGLE][CLEANUP][ERROR] {ex}");
                    }

                    // ► Read-After-Write mit Settle: warten bis DB den erwarteten Zustand zeigt
                    var refreshed = await ReadTagsWithSettleAsync(
                        checkMerged: AffectsMerged(item),
                        mergedItem: item,
                        wantActive: e.Value);

                    // tagMap aktualisieren
                    if (item != null && tagMap != null && tagMap.ContainsKey(item))
                    {
                        var original = tagMap[item];
                        // Looks up the refreshed tag with the rules for the row's source type.
                        var updated = FindRefreshedTag(item, original, refreshed, _currentGnr);

                        // If no refreshed tag is found, the original is kept and marked as deleted
                        // (DataRecordId 0), so the badge counts it as off.
                        tagMap[item] = updated ?? original;
                        if (updated == null)
                            tagMap[item].DataRecordId = 0; // gelöscht
                    }

                    // Badge aktualisieren
                    if (AffectsMerged(item))
                        UpdateMergedBadge(refreshed);
                    else
                        UpdateOtherBadge(tagMap, expander);
                }
            };

            // The switch goes into column 0 of the row added at the start of this method.
            Microsoft.Maui.Controls.GridExtensions.Add(grid, swPush, 0, grid.RowDefinitions.Count - 1);
        }

        /// <summary>
        /// Finds the fresh copy of a row's tag in a full tag list. The source type decides which
        /// fields must match; the first hit wins, and null means no stored tag exists. For example,
        /// a bonus row for news matches Gnr, Onr, OnrGnr and the news FunktionTypId.
        /// </summary>
        private pushTags FindRefreshedTag(
    pushItem item,
    pushTags original,
    List<pushTags> updatedAllTags,
    int gnrParam)
        {
            // Any null input means no match.
            if (item == null || original == null || updatedAllTags == null) return null;

            // Wenn im Original kein Gnr gesetzt ist, den Fetch-Gnr als Ausweichlösung nehmen
            int targetGnr = original.Gnr > 0 ? original.Gnr : _currentGnr;

            // 1) Bonus-Fälle: feste Kombination (Gnr, Onr, OnrGnr, FTID)
            if (item.sourceType == PushSourceType.Bonus)
            {
                // Bonus rows match the fixed combination of municipality, partner, partner
                // municipality and function id, which separates the coupon, news and events rows
                // of one partner.
                foreach (var x in updatedAllTags)
                {
                    if (x.Gnr == targetGnr &&
                        x.Onr == original.Onr &&
                        x.OnrGnr == original.OnrGnr &&
                        x.FunktionTypId == original.FunktionTypId)
                    {
                        return x;
                    }
                }
                return null;
            }

            // 2) Kachel: bevorzugt über KachelGid (Onr=0, FTID verschieden, TypoOnr mag null sein)
            if (item.sourceType == PushSourceType.Kachel && item.kachelGid != Guid.Empty)
            {
                // Tile rows with a guid also require the same guid and an empty TypoOnr. When
                // nothing matches, the later checks run, ending with the generic match.
                foreach (var x in updatedAllTags)
                {
                    if (x.Gnr == targetGnr &&
                        x.Onr == original.Onr &&
                        x.OnrGnr == original.OnrGnr &&            // meist 0
                        x.FunktionTypId == original.FunktionTypId &&
                        x.KachelGid == original.KachelGid &&
                        string.IsNullOrEmpty(x.TypoOnr))
                    {
                        return x;
                    }
                }
                // wenn nicht gefunden, nicht fallbacken – der Check ist gezielt über kachelGid
            }

            // 3) AllgemeineInfos (Standard-TypoOnr, Onr/FTID < 1)
            if (IsAllgemeineInfosInMerged(item))
            {
                // General info is first looked up by its standard TypoOnr under _currentGnr and
                // then as the standard-pattern tag, the same order used when the rows were built.
                string wanted = item.standardTypoOnr.ToString();

                // primär: Tag mit der Standard-TypoOnr
                foreach (var x in updatedAllTags)
                {
                    if (x.TypoOnr == wanted && x.Gnr == _currentGnr)
                        return x;
                }

                foreach (var x in updatedAllTags)
                {
                    if (x.Gnr == _currentGnr && x.Onr < 1 && x.FunktionTypId < 1 && string.IsNullOrEmpty(x.TypoOnr) && string.IsNullOrEmpty(x.HnrId))
                        return x;
                }

                return null;
            }

            // 4) Interessen (TypoOnr==<onr>, GsOnr kann >0 sein)
            if (item.sourceType == PushSourceType.Interessen && item.standardTypoOnr > 0)
            {
                string wanted = item.standardTypoOnr.ToString();

                foreach (var x in updatedAllTags)
                {
                    // Interest rows match by TypoOnr alone, with no municipality condition, so a
                    // tag stored under any municipality counts.
                    if (x.TypoOnr == wanted)
                    {
                        return x; // keine Gnr-Bedingung, analog zu IsActiveForMerged (reines Match über TypoOnr)
                    }
                }
                return null;
            }

            // 5) Verein (wie Interessen, aber GsOnr muss matchen)
            if (item.sourceType == PushSourceType.Verein && item.standardTypoOnr > 0)
            {
                string wanted = item.standardTypoOnr.ToString();

                foreach (var x in updatedAllTags)
                {
                    // Club rows additionally require the club id in Onr, because the same interest
                    // onr can exist for several clubs.
                    if (x.TypoOnr == wanted && x.Onr == original.Onr)
                        return x;
                }
                return null;
            }

            // 6) Müllkalender (Typo ignorieren, aber über Felder matchen)
            if (item.sourceType == PushSourceType.Muell)
            {
                // Waste rows match on ids plus the full address and ignore TypoOnr.
                foreach (var x in updatedAllTags)
                {
                    if (x.Gnr == targetGnr &&
                        x.Onr == original.Onr &&
                        x.OnrGnr == original.OnrGnr &&          // meist 0
                        x.FunktionTypId == original.FunktionTypId &&
                        x.HnrId == original.HnrId &&
                        x.StrassenName == original.StrassenName &&
                        x.Hausnummer == original.Hausnummer)
                    {
                        return x;
                    }
                }
                return null;
            }

            // 7) Termin (alle Felder wie im Original-Tag: TypoOnr, Adresse, FTID)
            if (item.sourceType == PushSourceType.Termin)
            {
                foreach (var x in updatedAllTags)
                {
                    // Appointment rows require every identifying field of the original tag,
                    // TypoOnr and address included.
                    if (x.Gnr == targetGnr &&
                        x.Onr == original.Onr &&
                        x.OnrGnr == original.OnrGnr &&
                        x.TypoOnr == original.TypoOnr &&
                        x.HnrId == original.HnrId &&
                        x.StrassenName == original.StrassenName &&
                        x.Hausnummer == original.Hausnummer &&
                        x.FunktionTypId == original.FunktionTypId)
                    {
                        return x;
                    }
                }
                return null;
            }

            // 8) Fallback: generischer Match (Gnr, Onr, OnrGnr, FTID)
            foreach (var x in updatedAllTags)
            {
                // Sources without their own rule, such as tile items that carry source Allgemein,
                // match on municipality, Onr, OnrGnr and FunktionTypId.
                if (x.Gnr == targetGnr &&
                    x.Onr == original.Onr &&
                    x.OnrGnr == original.OnrGnr &&
                    x.FunktionTypId == original.FunktionTypId)
                {
                    return x;
                }
            }

            return null;
        }


        /// <summary>
        /// Reads the local tags up to maxAttempts times, waiting delayMs after each read that does
        /// not yet show the expected state, and returns the last read. With the defaults the worst
        /// case is four reads and four waits, about 600 ms.
        /// </summary>
        private async Task<List<pushTags>> ReadTagsWithSettleAsync(
    bool checkMerged,
    pushItem mergedItem,
    bool wantActive,
    int maxAttempts = 4,
    int delayMs = 150)
        {
            List<pushTags> tags = null;
            for (int i = 0; i < maxAttempts; i++)
            {
                tags = SqlDatabase.getAllPushTags() ?? new List<pushTags>();

                // Without checkMerged the first read is returned at once.
                if (!checkMerged || IsActiveForMerged(mergedItem, tags) == wantActive)
                    break;

                // ConfigureAwait(false) lets the rest of this method run off the UI thread; the
                // badge setters marshal to the main thread themselves.
                await Task.Delay(delayMs).ConfigureAwait(false); // leicht warten
            }
            // With maxAttempts of 0 the loop never runs and an empty list is returned.
            return tags ?? new List<pushTags>();
        }

        /// <summary>
        /// Badge for the non-merged expanders: total is the number of rows in the map and active
        /// counts tags with a database record. For example, three bonus rows with one stored tag
        /// give "(1/3)".
        /// </summary>
        private static void UpdateOtherBadge(Dictionary<pushItem, pushTags> tagMap, TorreviaExpander expander)
        {
            if (expander == null || tagMap == null) return;

            int active = 0, total = 0;
            foreach (var kv in tagMap)
            {
                total++;
                var pt = kv.Value;
                if (pt != null && pt.DataRecordId > 0) active++;
            }

            // The text is set on the main thread because the toggle handler may continue on
            // another thread.
            MainThread.BeginInvokeOnMainThread(() =>
                expander.BadgeText = $"({active}/{total})");
        }

        /// <summary>
        /// General info, tile and interest rows use the merged badge; club, bonus, appointment and
        /// waste rows use the badge of their own expander.
        /// </summary>
        private static bool AffectsMerged(pushItem p) =>
            p != null && (IsAllgemeineInfosInMerged(p) || p.sourceType == PushSourceType.Kachel || p.sourceType == PushSourceType.Interessen);


        private void UpdateMergedBadge(List<pushTags> refreshedTags)
        {
            // The total stays the count taken during loading; only the active count is recomputed
            // from the fresh tags.
            int total = _totalCountMerged;
            int active = _mergedPushItems == null ? 0 :
                 _mergedPushItems.Count(p => IsActiveForMerged(p, refreshedTags));

            if (_mergedExpander != null)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                    _mergedExpander.BadgeText = $"({active}/{total})");
            }
        }

        /// <summary>
        /// General info is recognised by a positive standard TypoOnr, no tile guid and source
        /// Allgemein.
        /// </summary>
        private static bool IsAllgemeineInfosInMerged(QuaroRix.Sql.pushItem p) =>
            p != null && p.standardTypoOnr > 0 && p.kachelGid == Guid.Empty && p.sourceType == QuaroRix.Sql.PushSourceType.Allgemein;

        /// <summary>
        /// Decides from a fresh tag list whether a merged row is on. The rules mirror
        /// FindRefreshedTag for general info, tiles and interests, and every other source type
        /// returns false.
        /// </summary>
        private bool IsActiveForMerged(pushItem p, List<pushTags> tags)
        {
            if (p == null || tags == null) return false;

            //Allgemeine Infos (Gnr=_currentGnr, TypoOnr==Standard-TypoOnr, sonst Onr<1, Funktion<1)
            if (IsAllgemeineInfosInMerged(p))
            {
                // Without a positive standard TypoOnr the row counts as off.
                string wanted = p.standardTypoOnr > 0 ? p.standardTypoOnr.ToString() : null;
                if (string.IsNullOrEmpty(wanted)) return false;

                var t = tags.FirstOrDefault(x =>
                    x.Gnr == _currentGnr &&
                    x.TypoOnr == wanted);

                // A tag with the standard TypoOnr decides the result, even when the
                // standard-pattern tag is also present.
                if (t != null) return t.DataRecordId > 0;

                var fb = tags.FirstOrDefault(x =>
                    x.Gnr == _currentGnr &&
                    x.Onr < 1 &&
                    x.FunktionTypId < 1 &&
                    string.IsNullOrEmpty(x.TypoOnr) &&
                    string.IsNullOrEmpty(x.HnrId));

                return fb != null && fb.DataRecordId > 0;
            }

            // Kachel
            if (p.sourceType == PushSourceType.Kachel)
            {
                if (p.kachelGid != Guid.Empty)
                {
                    // A tile row is on only when a stored tag with Onr 0, no TypoOnr, no HnrId and
                    // the same tile guid has a record.
                    var t = tags.FirstOrDefault(x =>
                        x.Onr == 0 &&
                        string.IsNullOrEmpty(x.TypoOnr) &&
                        x.KachelGid == p.kachelGid &&
                        string.IsNullOrEmpty(x.HnrId));
                    return t != null && t.DataRecordId > 0;
                }
                return false;
            }

            // Interessen
            if (p.sourceType == PushSourceType.Interessen)
            {
                if (p.standardTypoOnr > 0)
                {
                    string wanted = p.standardTypoOnr.ToString();
                    // The first tag with the wanted TypoOnr decides; when none exists, a tag with
                    // the same FunktionTypId is checked next.
                    var t = tags.FirstOrDefault(x => x.TypoOnr == wanted);
                    if (t != null) return t.DataRecordId > 0;
                }

                if (p.funktiontypid > 0)
                {
                    var t = tags.FirstOrDefault(x => x.FunktionTypId == p.funktiontypid);
                    if (t != null) return t.DataRecordId > 0;
                }
                return false;
            }

            return false;
        }


        /// <summary>
        /// Builds the reminder line for a detail row from the day difference between the push date
        /// and the object's date. Only the offsets 0, -1, -2, -5 and -7 produce text, followed by
        /// the push time. For example, a push two days before the date gives -2, so "Reminder: "
        /// plus the two-day text and HH:mm. Any other offset returns an empty string.
        /// </summary>
        private string GetRemindTime(pushTags pushTag)
        {
            string bez = "";

            try
            {
                // Stays int.MaxValue only if an exception stops the calculation, and that value
                // matches no case.
                int dayDiff = int.MaxValue;

                DateTime dt = pushTag.PushDate;
                if (dt.Year > 2000)
                {
                    dt = dt.ToLocalTime();
                    DateTime dateValue = pushTag.ObjektAktionsDatum.ToLocalTime();
                    // Both values are cut to their local calendar day before subtracting, so the
                    // time of day does not change the day count.
                    dayDiff = (int)Math.Floor(new DateTime(dt.Year, dt.Month, dt.Day).Subtract(new DateTime(dateValue.Year, dateValue.Month, dateValue.Day)).TotalDays);
                }
                else
                {
                    dt = dt.ToLocalTime();
                    // Without a real push date, the count is taken from the fixed reference date
                    // in the code, so only a push date within a few days of that reference yields
                    // text.
                    dayDiff = (int)Math.Floor((dt - new DateTime(2000, 1, 1)).TotalDays);
                }

                switch (dayDiff)
                {
                    case 0:
                        bez = AppResourceTexts.lblPushDateCurrent;
                        break;
                    case -1:
                        bez = AppResourceTexts.lblPushDateOneDay;
                        break;
                    case -2:
                        bez = AppResourceTexts.lblPushDateTwoDay;
                        break;
                    case -5:
                        bez = AppResourceTexts.lblPushDateFiveDay;
                        break;
                    case -7:
                        bez = AppResourceTexts.lblPushDateWeek;
                        break;
                }

                // The push time is shown in local 24-hour HH:mm format after the label.
                if (!string.IsNullOrEmpty(bez)) bez = AppResourceTexts.lblReminder + ": " + bez + " " + dt.ToString("HH:mm");

            }
            catch (Exception ex)
            {
                // Conversion errors are only logged, and the caller then receives an empty string,
                // so the subtitle keeps just its date.
                Log.Invoke("could not parse PushTime: " + ex.ToString());
            }

            return bez;
        }
    }
}
