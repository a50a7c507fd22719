/*
 * Lists newspaper entries for a tile, with an optional municipality filter. loadListData fetches
 * entries for the tile GUID and type and builds zeitungItem objects with municipality names and
 * bookmark flags, keeping them in zeitungItems. It fills OriginalList through FilterZeitungList,
 * so a stored municipality choice applies before Items is filled on the main thread. The filter
 * combo shares selGnrs with FilterZeitungList; changing it saves the choice, rebuilds OriginalList
 * and calls FilterList.
 */
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using static QuaroRix.Data.Gem2GoHttpConnection;
using QuaroRix.Data;
using QuaroRix.Templates;
using QuaroRix.Texts;
namespace QuaroRix.Views;
#nullable enable

public class zeitungListView : MasterListView
{
    /// <summary>
    /// Full unfiltered result of the last load; FilterZeitungList always reads from here, never
    /// from OriginalList.
    /// </summary>
    List<zeitungItem>? zeitungItems;
    TorreviaFilterCombo? comboZeitungFilter;
    /// <summary>
    /// Municipality numbers to keep; null means no filtering.
    /// </summary>
    List<int>? selGnrs;
    public zeitungListView() : base(true, true)
    {

    }

    public override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }
    protected override Gem2GoFunktion ItemTappedFunction()
    {
        return Data.Gem2GoHttpConnection.Gem2GoFunktion.zeitung;
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        templates.connection = connection;
        // Handler is removed before it is attached, so loading the same instance twice keeps
        // OnSwitchContent subscribed once.
        templates.Clicked -= OnSwitchContent;
        templates.Clicked += OnSwitchContent;
        var tmpZeitungen = connection.getDataList<jsonZeitungListItem>
            (data.Funktion.ToString(), new("kachelgid", data.KachelGuid.ToString()), new("typ", data.TypoId.ToString())).Result;
        if (tmpZeitungen is not null)
        {
            List<TorreviaFilterObj>? gemeindeFilterItems = GetGmdFilter(connection, tmpZeitungen, userSetting.SettingType.ZeitungGmdFilter);
            if (gemeindeFilterItems is not null)
            {
                if (gemeindeFilterItems.Any(a => a.IsSelected))
                {
                    // Only the first selected filter entry is used, so selGnrs holds a single
                    // number taken from its Value.
                    selGnrs = [(int)gemeindeFilterItems.FirstOrDefault(f => f.IsSelected)!.Value!];
                }
            }
            zeitungItems = [];
            foreach (var zm in tmpZeitungen)
            {
                zeitungItem zi = new();
                zi.loadFromJson(connection.Gnr, true, zm);
                SetGemeindename(gemeindeFilterItems, zi, null);

                //Bookmark 
                zi.Kid = data.KachelId;
                // An entry counts as bookmarked when a saved bookmark has the same onr and onrGnr
                // pair.
                zi.IsBookmarked = Tools.bookmarkItems.Any(a => a.onrAsInt == zi.onrAsInt && a.onrGnrAsInt == zi.onrGnrAsInt);

                zeitungItems.Add(zi);
            }
            OriginalList.AddRange(zeitungItems);

            //filter vorbereiten
            if (gemeindeFilterItems is not null)
            {
                comboZeitungFilter = new(AppResourceTexts.lblGemeinde, gemeindeFilterItems, AppResourceTexts.lblKeineAuswahl);
                comboZeitungFilter.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
                comboZeitungFilter.SelectionChanged += (s, e) =>
                {
                    selGnrs = comboZeitungFilter.SelectedItems?.Select(a => (int)a.Value!).ToList();
                    // Persists the first selected number, or 0 when nothing is selected, under the
                    // newspaper filter setting for this Gnr.
                    QuaroRix.Data.SqlDatabase.setSetting(connection.Gnr, userSetting.SettingType.ZeitungGmdFilter, selGnrs?.FirstOrDefault() ?? 0);
                    OriginalList.Clear();
                    OriginalList.AddRange(FilterZeitungList());
                    FilterList();
                };
                filters.Add(comboZeitungFilter);
            }

            //Wenn verfuegbar verwende den vom User eingestellten Filter
            if (filters.Any())
            {
                // Runs whenever filters is non-empty, replacing the unfiltered OriginalList so a
                // saved selection shows on first display.
                OriginalList.Clear();
                OriginalList.AddRange(FilterZeitungList());
            }

            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
            {
                Items.AddRange(OriginalList);
            });
        }
    }

    IEnumerable<zeitungItem> FilterZeitungList()
    {
        // Example: selGnrs [12] keeps only items whose onrGnrAsInt is 12; with selGnrs null every
        // item passes.
        return zeitungItems!.Where(w => selGnrs is null || selGnrs.Any(a => a == w.onrGnrAsInt));
    }

    protected override DataTemplate GetTemplate()
    {
        return templates.PortraitTemplate(true, false, false, false, true, true, false);
    }
}
