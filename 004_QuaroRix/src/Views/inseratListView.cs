/*
 * Shows a list of ads fetched from the server and lets the user narrow it with up to four filter
 * combos: municipality, category, rubric and ad type. loadListData fetches the data once, builds
 * each combo's entries from the first result element, restores the last saved choice per filter
 * from the local settings and keeps the full converted list in inserate. Each combo's selection
 * handler stores the new choice in a field, saves it, rebuilds OriginalList from inserate through
 * the FilterList(inseratItem) predicate, then calls the base FilterList(). The four selection
 * fields are shared state read by that predicate, with 0 or null meaning no restriction.
 */
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using static QuaroRix.Sql.userSetting;

namespace QuaroRix.Views;

/// <summary>
/// Liste von Inseraten <br/>
/// Die Einträge können nach den Gemeinden gefiltert werden
/// </summary>
public class inseratListView : MasterListView
{
    /// <summary>
    /// Full, unfiltered set of converted ads; every filter change rebuilds OriginalList from it, so
    /// it must stay complete after loading.
    /// </summary>
    private List<inseratItem> inserate = null;

    private TorreviaFilterCombo comboInseratTypoFilterList = null;
    private TorreviaFilterCombo comboInseratRubrikFilterList = null;
    private TorreviaFilterCombo comboInseratInseratTypFilterList = null;
    private TorreviaFilterCombo comboInserateFilter = null;

    /// <summary>
    /// Gemeinde: Valuelist wegen Mehrfachauswahl
    /// </summary>
    private List<int> selFilterValGnr = null;
    /// <summary>
    /// A value of 0 stands for the "Alle" entry and lets every ad through; loadListData sets these
    /// fields only when a saved setting matches an offered entry.
    /// </summary>
    private int selFilterValTypoOnr = 0;
    private int selFilterValRubrikTypId = 0;
    private int selFilterValInseratTyp = 0;

    public inseratListView() : base(true, true, null, MasterListView.eListImageTyp.Standard)
    {
    }

    /// <summary>
    /// Rückgabewert der gedrückten Liste
    /// </summary>
    protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        => Gem2GoHttpConnection.Gem2GoFunktion.inserat;

    public override bool OnBackButtonPressed()
        => base.OnBackButtonPressed();


    /// <summary>
    /// Lädt die Inserate und erstellt die Filter
    /// </summary>
    /// <param name="connection"></param>
    /// <param name="data"></param>
    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        // Blocks on .Result until the server answers; KachelGuid, KachelId and TypoId of the load
        // data are sent as the request values.
        List<jsonInserat> result = connection.getDataList<jsonInserat>(data.Funktion.ToString(), new KeyValuePair<string, string>[]
        {
            new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()),
            new KeyValuePair<string, string>("kachelid", data.KachelId.ToString()),
            new KeyValuePair<string, string>("typ", data.TypoId.ToString())
        }).Result;
        // Only the first result element is used, and its inserate and filterkat feed both the
        // filters and the list; a null or empty result leaves the view empty.
        if (result != null && result.Count > 0)
        {
            // *********** Filterung hierfür erstellen
            bool firstSelected = false;
            List<TorreviaFilterObj> gemeindeFilterList = GetGmdFilter(connection, result[0].inserate, userSetting.SettingType.InseratGmdFilter);
            if(gemeindeFilterList != null)
            {
                // Only one municipality is restored, the first selected entry, which matches the
                // single value the selection handler saves.
                if (gemeindeFilterList.Any(a => a.IsSelected))
                    selFilterValGnr = new List<int>() { (int)gemeindeFilterList.FirstOrDefault(f => f.IsSelected).Value };
            }
            
            firstSelected = false;
            int indexTypo = 0;
            List<TorreviaFilterObj> dataTypefilterList = null;
            if (result[0].filterkat != null && result[0].filterkat.Count() > 0)
            {
                // The default -1 matches no entry, so without a saved setting nothing is
                // preselected and the category filter stays at 0.
                int selTypoOnr = SqlDatabase.getSetting<int>(connection.Gnr, SettingType.InseratTypo, -1);
                dataTypefilterList = [new TorreviaFilterObj { Value = 0, Text = AppResourceTexts.lblAlle }];
                foreach (jsonTypoListItem typ in result[0].filterkat.OrderBy(o => o.bez))
                {
                    dataTypefilterList.Add(new TorreviaFilterObj { Value = typ.onrAsInt, Text = typ.bez });
                    // indexTypo counts entries up to and including the saved one, i.e. its
                    // position behind "Alle": with sorted onr values 3, 7, 9 and a saved 7, entry
                    // 3 gives 1, entry 7 gives 2 and sets the filter to 7; without a match it ends
                    // at the entry count.
                    if (!firstSelected && typ.onrAsInt != selTypoOnr)
                    {
                        indexTypo++;
                    }
                    else if (!firstSelected)
                    {
                        indexTypo++;
                        firstSelected = true;
                        selFilterValTypoOnr = typ.onrAsInt;
                    }
                }
            }

            firstSelected = false;
            int indexRubrik = 0;
            List<TorreviaFilterObj> rubrikTypefilterList = null;
            // Grouping is by id and name together, so an id that appears with two different names
            // yields two entries with the same Value.
            var groupsRubrik = result[0].inserate.GroupBy(x => new { x.rubriktypid, x.rubriktypbez });
            // The rubric combo needs at least two groups; with a single rubric no combo is created
            // and selFilterValRubrikTypId keeps its value.
            if (groupsRubrik != null && groupsRubrik.Count() > 1)
            {
                int selRubrikTypId = SqlDatabase.getSetting<int>(connection.Gnr, SettingType.InseratRubrik, -1);
                rubrikTypefilterList = [new TorreviaFilterObj { Value = 0, Text = AppResourceTexts.lblAlle }];
                foreach (var r in groupsRubrik.OrderBy(o => o.Key.rubriktypbez))
                {
                    rubrikTypefilterList.Add(new TorreviaFilterObj { Value = r.Key.rubriktypid, Text = r.Key.rubriktypbez });
                    if (!firstSelected && r.Key.rubriktypid != selRubrikTypId)
                    {
                        indexRubrik++;
                    }
                    else if (!firstSelected)
                    {
                        indexRubrik++;
                        firstSelected = true;
                        selFilterValRubrikTypId = r.Key.rubriktypid;
                    }
                }
            }

            firstSelected = false;
            int indexInseratTyp = 0;
            List<TorreviaFilterObj> inseratTypefilterList = null;
            var groupsInseratTyp = result[0].inserate.GroupBy(x => new { x.inserattypid, x.inserattypbez });
            if (groupsInseratTyp != null && groupsInseratTyp.Count() > 0)
            {
                int inseratTypeId = SqlDatabase.getSetting<int>(connection.Gnr, SettingType.InseratTyp, -1);
                inseratTypefilterList = [new TorreviaFilterObj { Value = 0, Text = AppResourceTexts.lblAlle }];
                // Unlike category and rubric, ad types are ordered by id rather than by name.
                foreach (var it in groupsInseratTyp.OrderBy(o => o.Key.inserattypid))
                {
                    inseratTypefilterList.Add(new TorreviaFilterObj { Value = it.Key.inserattypid, Text = it.Key.inserattypbez });
                    if (!firstSelected && it.Key.inserattypid != inseratTypeId)
                    {
                        indexInseratTyp++;
                    }
                    else if (!firstSelected)
                    {
                        indexInseratTyp++;
                        firstSelected = true;
                        selFilterValInseratTyp = it.Key.inserattypid;
                    }
                }
            }


            // *********** Daten
            firstSelected = false;
            inserate = [];
            foreach (jsonInseratListItem item in result[0].inserate)
            {
                inseratItem inserat = new inseratItem();
                // gemeindeFilterList may be null here and is passed on as it is.
                inserat.loadFromJson(connection.Gnr, true, item);

                // Gemeindenamen suchen
                SetGemeindename(gemeindeFilterList, inserat, null);
                inserate.Add(inserat);
            }

            // OriginalList first receives every ad; it is replaced by the filtered subset further
            // down once any filter combo exists.
            OriginalList.AddRange(inserate);

            // *********** Combos
            if (gemeindeFilterList != null)
            {
                comboInserateFilter = new TorreviaFilterCombo(AppResourceTexts.lblGemeinde, gemeindeFilterList, AppResourceTexts.lblKeineAuswahl, true);
                comboInserateFilter.SwitchContent += (s, e) => OnSwitchContent(s, e);
                comboInserateFilter.SelectionChanged += (object sender, Events.ObjectEventArgs e) =>
                {
                    OriginalList.Clear();
                    // No selected items yields null, which the predicate treats as all
                    // municipalities.
                    selFilterValGnr = comboInserateFilter.SelectedItems != null ? comboInserateFilter.SelectedItems.Select(a => (int)a.Value).ToList() : null;
                    // Only the first selected municipality is persisted, or 0 when none is
                    // selected, so a multiple selection is restored as a single one on the next
                    // load.
                    SqlDatabase.setSetting(connection.Gnr, SettingType.InseratGmdFilter, selFilterValGnr != null ? selFilterValGnr.FirstOrDefault() : 0);   // Nur zum Speichern ausgewählt
                    // The selection field is updated before this rebuild because the predicate
                    // reads it.
                    OriginalList.AddRange(inserate.Where(w => FilterList(w)));
                    FilterList();
                };

                filters.Add(comboInserateFilter);
            }

            if (dataTypefilterList != null)
            {
                comboInseratTypoFilterList = new TorreviaFilterCombo(AppResourceTexts.lblKategorie, dataTypefilterList, null, false);
                comboInseratTypoFilterList.SwitchContent += (s, e) => OnSwitchContent(s, e);
                comboInseratTypoFilterList.SelectionChanged += (object sender, Events.ObjectEventArgs e) =>
                {
                    OriginalList.Clear();
                    // Choosing "Alle" gives Value 0, which lifts the category restriction.
                    selFilterValTypoOnr = (int)comboInseratTypoFilterList.SelectedItem.Value;
                    SqlDatabase.setSetting(connection.Gnr, SettingType.InseratTypo, selFilterValTypoOnr);
                    OriginalList.AddRange(inserate.Where(w => FilterList(w)));
                    FilterList();
                };

                filters.Add(comboInseratTypoFilterList);
            }

            if (rubrikTypefilterList != null)
            {
                comboInseratRubrikFilterList = new TorreviaFilterCombo(AppResourceTexts.lblRubrik, rubrikTypefilterList, null, false);
                comboInseratRubrikFilterList.SwitchContent += (s, e) => OnSwitchContent(s, e);
                comboInseratRubrikFilterList.SelectionChanged += (object sender, Events.ObjectEventArgs e) =>
                {
                    OriginalList.Clear();
                    // The same pattern as the category handler: field, setting, rebuilt
                    // OriginalList, then the base FilterList().
                    selFilterValRubrikTypId = (int)comboInseratRubrikFilterList.SelectedItem.Value;
                    SqlDatabase.setSetting(connection.Gnr, SettingType.InseratRubrik, selFilterValRubrikTypId);
                    OriginalList.AddRange(inserate.Where(w => FilterList(w)));
                    FilterList();
                };

                filters.Add(comboInseratRubrikFilterList);
            }

            if (inseratTypefilterList != null)
            {
                comboInseratInseratTypFilterList = new TorreviaFilterCombo(AppResourceTexts.lblTyp, inseratTypefilterList, null, false);
                comboInseratInseratTypFilterList.SwitchContent += (s, e) => OnSwitchContent(s, e);
                comboInseratInseratTypFilterList.SelectionChanged += (object sender, Events.ObjectEventArgs e) =>
                {
                    OriginalList.Clear();
                    // The saved type id is read back on the next load and matched against the
                    // offered type groups.
                    selFilterValInseratTyp = (int)comboInseratInseratTypFilterList.SelectedItem.Value;
                    SqlDatabase.setSetting(connection.Gnr, SettingType.InseratTyp, selFilterValInseratTyp);
                    OriginalList.AddRange(inserate.Where(w => FilterList(w)));
                    FilterList();
                };

                filters.Add(comboInseratInseratTypFilterList);
            }

            
            // Narrows the initial list with the restored selection fields, so saved filters take
            // effect before the first display.
            if (filters.Any())
            {
                OriginalList.Clear();
                OriginalList.AddRange(inserate.Where(w => FilterList(w)));
            }

            // Queues the add onto the UI thread, so the bound Items collection is changed there
            // whatever thread loadListData runs on.
            MainThread.BeginInvokeOnMainThread(() => Items.AddRange(OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add));
        }
    }

    /// <summary>
    /// Predicate combining all four filters with AND; an ad is shown only if municipality, type,
    /// rubric and category each pass.
    /// </summary>
    private bool FilterList(inseratItem w)
    {
        bool inseratTypeOk = false;
        bool rubrikTypeOk = false;
        // A null list passes every municipality, while an empty non-null list matches none.
        bool gemeindeOk = (selFilterValGnr == null || selFilterValGnr.Any(a => a == w.Gnr));
        bool typoOk = false;
        // The remaining checks run only when the municipality passes; otherwise their flags stay
        // false and the ad is rejected.
        if (gemeindeOk)
        {
            // A positive filter value requires equality, 0 accepts every ad and a negative value
            // accepts none; e.g. filter 4 keeps only ads with InseratTypId 4.
            if (selFilterValInseratTyp > 0 && w.InseratTypId == selFilterValInseratTyp)
                inseratTypeOk = true;
            else if (selFilterValInseratTyp == 0)
                inseratTypeOk = true;

            if (selFilterValRubrikTypId > 0 && w.RubrikTypId == selFilterValRubrikTypId)
                rubrikTypeOk = true;
            else if (selFilterValRubrikTypId == 0)
                rubrikTypeOk = true;

            // An ad can carry several categories and passes if any of its onr values matches, e.g.
            // TypoOnrList 2 and 5 passes filter 5 but not filter 3.
            if (selFilterValTypoOnr > 0)
                typoOk = w.TypoOnrList.Any(a => a.onrAsInt == selFilterValTypoOnr);
            else if (selFilterValTypoOnr == 0)
                typoOk = true;
        }

        return gemeindeOk && inseratTypeOk && rubrikTypeOk && typoOk;
    }
}
