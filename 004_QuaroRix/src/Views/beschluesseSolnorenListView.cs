/*
 * Lists resolutions and filters them with two combo boxes, one for type and one for year. The full
 * parsed list is kept in beschluesseList, and the current choices are kept in selArt and selYear.
 * Both the initial load and every combo change rebuild OriginalList from FilterBeschluesseList,
 * and FilterList then applies it. A synthetic "Top 25" type entry is inserted and preselected; it
 * ignores the type filter and caps the result at 25 items.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
    public class beschluesseSolnorenListView : MasterListView
    {
        /// <summary>
        /// Unfiltered parsed items; FilterBeschluesseList always reads from this list, never from
        /// OriginalList.
        /// </summary>
        List<beschluesseSolnorenItem> beschluesseList = null!;
        TorreviaFilterCombo comboBoxArt = null!;
        TorreviaFilterCombo comboBoxYear = null!;

        /// <summary>
        /// An empty string means no restriction for this filter; "25" in selArt means the first 25
        /// matches of any type.
        /// </summary>
        string selArt = "";
        string selYear = "";

        public beschluesseSolnorenListView()
            : base(true, true, null, eListImageTyp.Standard)
        {
        }

        public override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction() => Gem2GoHttpConnection.Gem2GoFunktion.beschluessesgv;
        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // Proceeds only when the first response entry exists and carries a beschluesse list.
            // The filter lists and the items are all read from that first entry.
            if (connection.getDataList<jsonBeschluesseSolnorenListItem>(data.Funktion.ToString(), null).Result is var jsonBeschluesseSolnorenListItems && jsonBeschluesseSolnorenListItems != null && jsonBeschluesseSolnorenListItems.Any() && jsonBeschluesseSolnorenListItems[0].beschluesse != null)
            {
                List<TorreviaFilterObj> ArtFilter = new List<TorreviaFilterObj>();
                foreach (var item in jsonBeschluesseSolnorenListItems[0].filterart)
                {
                    ArtFilter.Add(new TorreviaFilterObj { Value = item.value, Text = item.bez });

                    // The "Top 25" entry is inserted directly after the entry with an empty value.
                    // For values ["", "A"], the order becomes "", "25", "A", with "25" selected.
                    if (item.value == "")
                    {
                        ArtFilter.Add(new TorreviaFilterObj { Value = "25", Text = $"Top 25", IsSelected = true });
                    }
                }

                if (ArtFilter.Count > 0)
                {
                    // If no empty-value entry existed, nothing was preselected, so the first entry
                    // becomes the default.
                    if (!ArtFilter.Any(a => a.IsSelected))
                    {
                        ArtFilter.FirstOrDefault().IsSelected = true;
                    }
                    selArt = ArtFilter.FirstOrDefault(f => f.IsSelected).Value as string;
                }

                int selectedIndex = 0;
                bool foundValue = false;
                List<TorreviaFilterObj> YearFilter = new List<TorreviaFilterObj>();
                // Counts the leading entries with empty values so that the first entry with a real
                // year is preselected. Values ["", "2024", "2023"] give index 1, which selects
                // "2024".
                foreach (var item in jsonBeschluesseSolnorenListItems[0].filteryear)
                {
                    YearFilter.Add(new TorreviaFilterObj { Value = item.value, Text = item.bez });
                    if (!foundValue && string.IsNullOrEmpty(item.value))
                    {
                        selectedIndex++;
                    }
                    else
                    {
                        foundValue = true;
                    }
                }
                // If every value was empty, the count would equal the list length and point past
                // the end, so it falls back to index 0.
                if (!foundValue)
                {
                    selectedIndex = 0;
                }

                if (YearFilter.Any())
                {
                    YearFilter[selectedIndex].IsSelected = true;
                    selYear = (string)YearFilter[selectedIndex].Value;
                }

                beschluesseList = new List<beschluesseSolnorenItem>();
                foreach (var item in jsonBeschluesseSolnorenListItems[0].beschluesse)
                {
                    var solnorenItem = new beschluesseSolnorenItem();
                    solnorenItem.loadFromJson(connection.Gnr, true, item);
                    beschluesseList.Add(solnorenItem);
                }
                OriginalList.AddRange(beschluesseList);

                comboBoxArt = new TorreviaFilterCombo(AppResourceTexts.lblImmobilienArt, ArtFilter);
                comboBoxArt.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
                // Each selection change clears OriginalList and refills it from the full list
                // using both current selections. Changing one combo therefore keeps the other
                // combo's choice.
                comboBoxArt.SelectionChanged += (s, e) =>
                {
                    OriginalList.Clear();
                    selArt = comboBoxArt.SelectedItem.Value as string;

                    OriginalList.AddRange(FilterBeschluesseList());
                    FilterList();
                };

                filters.Add(comboBoxArt);

                comboBoxYear = new TorreviaFilterCombo(AppResourceTexts.lblYear, YearFilter);
                comboBoxYear.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
                comboBoxYear.SelectionChanged += (s, e) =>
                {
                    OriginalList.Clear();
                    selYear = comboBoxYear.SelectedItem.Value as string;

                    OriginalList.AddRange(FilterBeschluesseList());
                    FilterList();
                };

                filters.Add(comboBoxYear);

                if (filters.Any())
                {
                    OriginalList.Clear();
                    OriginalList.AddRange(FilterBeschluesseList());
                }

                MainThread.BeginInvokeOnMainThread(() => { FilterList(); });
            }
        }

        /// <summary>
        /// An item matches when its department equals the type and its date string contains the
        /// year; an empty selection matches everything. For example, selArt "25" with selYear
        /// "2024" gives the first 25 items whose Datum contains "2024".
        /// </summary>
        IEnumerable<beschluesseSolnorenItem> FilterBeschluesseList()
            => beschluesseList.Where(x => (x.Abteilung == selArt || selArt == "" || selArt == "25") && (x.Datum.Contains(selYear) || selYear == "")).Take(selArt == "25" ? 25 : Int32.MaxValue);
    }
}
