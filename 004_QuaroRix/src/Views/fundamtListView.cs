/*
 * Shows a list of entries fetched through Gem2GoHttpConnection in one of two modes, chosen by
 * Tools.instanceConfig.NewFundamt. In the older mode, loadListData fetches every entry for a
 * stored type and builds category and subcategory combos from the response's filter tree. The
 * loaded items are then filtered locally whenever those combos change. In the newer mode the list
 * starts with a single message row, and the search icon opens a bottom sheet (ShowSearch) whose
 * category, subcategory, radius and text choices SearchFundamt sends to the server, replacing the
 * list with the results. The fields fundamt, fundamtKatId, fundamtSubKatId and fundamtSearch carry
 * the latest response and choices between these calls, so ShowSearch needs fundamt to have been
 * set first.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using System.Threading.Tasks;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Sql.userSetting;

namespace QuaroRix.Views;

public class fundamtListView : MasterListView
{
    /// <summary>
    /// Search choices kept across openings of the search sheet. ShowSearch preselects combo entries
    /// from them and restores the text, and SearchFundamt overwrites the two ids with the
    /// selections current when the button is tapped.
    /// </summary>
    string fundamtSearch = "", fundamtKatId = "", fundamtSubKatId = "";
    /// <summary>
    /// Items built from the latest response. In the older mode the subcategory handler copies
    /// subsets of them into OriginalList, and in the newer mode SearchFundamt rebuilds them from
    /// each search result.
    /// </summary>
    List<fundamtItem> fundamtItems;
    busyIndicatorView busyView;
    /// <summary>
    /// The combos are shared by both modes: in the older mode their values are int type ids with 0
    /// meaning all, and in the newer mode ShowSearch recreates them with string ids, where "" means
    /// no choice.
    /// </summary>
    TorreviaFilterCombo comboFundamtTyp, comboFundamtTypSub, comboFundamtUmkreis;
    Gem2GoHttpConnection connection;
    TorreviaSearch search;
    ListItemAndNoEntryTemplateSelector templateSelector;
    /// <summary>
    /// Latest response in the newer mode, read by ShowSearch for its filter tree and replaced by
    /// every search. The older branch of loadListData declares a local with the same name, so it
    /// never sets this field.
    /// </summary>
    List<jsonFundamt> fundamt;

    /// <summary>
    /// busyView defaults to null, but SearchFundamt calls setLoading on it, so the newer-mode
    /// search requires a non-null indicator.
    /// </summary>
    public fundamtListView(busyIndicatorView busyView = null) : base(true, !Tools.instanceConfig.NewFundamt)
    {
        this.busyView = busyView;
    }

    /// <summary>
    /// In the older mode a tap opens the detail function for the item; in the newer mode the
    /// undefined function is returned instead.
    /// </summary>
    protected override Gem2GoFunktion ItemTappedFunction()
    {
        if (!Tools.instanceConfig.NewFundamt)
        {
            return Gem2GoFunktion.fundamt;
        }
        else
        {
            return Gem2GoFunktion.undefined;
        }
    }

    public override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }

    /// <summary>
    /// Fills OriginalList from the server. The newer mode loads only a message row and wires the
    /// search icon, while the older mode loads all items and sets up local category filtering.
    /// </summary>
    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        this.connection = connection;

        if (Tools.instanceConfig.NewFundamt)
        {
            // Removing the handler before adding it keeps repeated loads from attaching
            // OnSwitchContent more than once.
            templates.Clicked -= OnSwitchContent;
            templates.Clicked += OnSwitchContent;

            // int.MinValue from getSetting is treated as no stored radius, so the first load uses
            // 30, the same default as ShowSearch and SearchFundamt.
            int lastUmkreisTyp = SqlDatabase.getSetting<int>(connection.Gnr, SettingType.FundamtUmkreisNew);
            if (lastUmkreisTyp == int.MinValue)
            {
                lastUmkreisTyp = 30;
            }

            // .Result blocks this call until the request finishes. A null response leaves the list
            // and search icon unchanged.
            fundamt = connection.getDataList<jsonFundamt>(data.Funktion.ToString(), new KeyValuePair<string, string>("typ", lastUmkreisTyp.ToString())).Result;

            if (fundamt != null)
            {
                // Clearing first keeps a reload from stacking a second tap handler, which would
                // open the sheet twice.
                imgSearch.GestureRecognizers.Clear();

                TapGestureRecognizer tapSearch = new TapGestureRecognizer();
                tapSearch.Tapped += (s, e) =>
                {
                    ShowSearch();
                };

                imgSearch.GestureRecognizers.Add(tapSearch);

                // Until a search runs, the list holds exactly one noEntryItem carrying the
                // server's message text, shown through the no-entry template from GetTemplate.
                OriginalList.Clear();

                var item = new noEntryItem();
                item.Bezeichnung = fundamt[0].meldungstext;
                OriginalList.Add(item);

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    FilterList();
                });
            }
        }
        else
        {
            // Same int.MinValue convention as above: with no stored type, 4081 is requested first
            // and hasLastTyp records that the default was used.
            int lastTyp = SqlDatabase.getSetting<int>(connection.Gnr, SettingType.FundamtUmkreis);
            bool hasLastTyp = lastTyp != int.MinValue;
            if (lastTyp == int.MinValue)
            {
                lastTyp = 4081;
            }

            List<jsonFundamt> fundamt = connection.getDataList<jsonFundamt>(data.Funktion.ToString(), new KeyValuePair<string, string>("typ", lastTyp.ToString())).Result;

            // Fallback applies only when nothing was stored. Example: no setting, the 4081 request
            // returns an empty fundamt list, so 4082 is fetched and stored, and later loads
            // request 4082 directly. If 4081 returns entries, nothing is stored and the next load
            // tries 4081 again.
            if (!hasLastTyp)
            {
                if (fundamt != null)
                {
                    if (fundamt[0].fundamt == null || !fundamt[0].fundamt.Any())
                    {
                        lastTyp = 4082;
                        fundamt = connection.getDataList<jsonFundamt>(data.Funktion.ToString(), new KeyValuePair<string, string>("typ", lastTyp.ToString())).Result;
                        SqlDatabase.setSetting<int>(connection.Gnr, SettingType.FundamtUmkreis, lastTyp);
                    }
                }
            }

            if (fundamt != null)
            {
                fundamtItems = new List<fundamtItem>();

                // A null entry list still falls through to build the combos, leaving fundamtItems
                // empty.
                if (fundamt[0].fundamt != null)
                foreach (var item in fundamt[0].fundamt)
                {
                    var ankling = new fundamtItem();
                    ankling.loadFromJson(connection.Gnr, true, item);
                    ankling.loadTypen(fundamt[0]);
                    ankling.Meldungstext = fundamt[0].meldungstext;
                    fundamtItems.Add(ankling);
                }

                List<TorreviaFilterObj> FundamtTypen = new List<TorreviaFilterObj>();
                // Top-level categories are filter entries with no parent, marked by
                // vorgaengertypid equal to int.MinValue, sorted by name.
                foreach (var item in fundamt[0].filter.Where(w => w.vorgaengertypid == int.MinValue).OrderBy(o => o.bez))
                {
                    FundamtTypen.Add(new TorreviaFilterObj() { Value = item.typid, Text = item.bez });
                }

                comboFundamtTyp = new TorreviaFilterCombo(AppResourceTexts.lblKategorie, FundamtTypen);
                comboFundamtTyp.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
                filters.Add(comboFundamtTyp);
                // Changing the category rebuilds the subcategory source as an "all" entry with
                // value 0 followed by that category's children sorted by name.
                comboFundamtTyp.SelectionChanged += (s, e) =>
                {
                    int typId = (int)comboFundamtTyp.SelectedItem.Value;

                    List<TorreviaFilterObj> typensub = new List<TorreviaFilterObj>();
                    typensub.Add(new TorreviaFilterObj() { Value = 0, Text = AppResourceTexts.lblAlle });
                    foreach (var item in fundamt[0].filter.Where(w => w.vorgaengertypid.Equals(typId)).OrderBy(o => o.bez))
                    {
                        typensub.Add(new TorreviaFilterObj() { Value = item.typid, Text = item.bez });
                    }
                    comboFundamtTypSub.Source = typensub;
                    // Resets the subcategory to the "all" entry, which the subcategory handler
                    // treats as every child type of the chosen category.
                    comboFundamtTypSub.SetSelectedValue(typensub.FirstOrDefault().Value);
                };

                comboFundamtTypSub = new TorreviaFilterCombo(AppResourceTexts.lblUnterkategorie);
                comboFundamtTypSub.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
                filters.Add(comboFundamtTypSub);
                // Recomputes the visible list from fundamtItems. A positive subcategory id keeps
                // items of exactly that type, while 0 or no selection keeps items whose type is
                // any child of the selected category, sorted by name in both cases.
                comboFundamtTypSub.SelectionChanged += (s, e) =>
                {
                    OriginalList.Clear();

                    int vorgaengerId = (int)comboFundamtTyp.SelectedItem.Value;
                    int typId = comboFundamtTypSub.SelectedItem == null ? 0 : (int)comboFundamtTypSub.SelectedItem.Value;

                    if (typId > 0)
                    {
                        OriginalList.AddRange(fundamtItems.Where(w => w.TypId.Equals(typId)).OrderBy(o => o.Bezeichnung).ToList());
                    }
                    else
                    {
                        // For each item, this scans the filter list for an entry with the selected
                        // parent and the item's type, so items whose type is missing from the
                        // filter tree never appear.
                        OriginalList.AddRange(fundamtItems.Where(w => fundamt[0].filter.Where(f => f.vorgaengertypid == vorgaengerId && f.typid.Equals(w.TypId)).Any()).OrderBy(o => o.Bezeichnung).ToList());
                    }

                    FilterList();
                };

                // Chooses the starting category. Example: categories A, B and C sorted by name,
                // with items only under B. A matches none, so the loop over B and C selects B.
                // With no items at all, the else branch selects A.
                if (fundamtItems.Any() && fundamtItems.Any(w => fundamt[0].filter.Where(f => f.vorgaengertypid == (int)FundamtTypen.FirstOrDefault().Value && f.typid.Equals(w.TypId)).Any()) == false)
                {
                    foreach (var fundamtTyp in FundamtTypen.Skip(1))
                    {
                        if (fundamtItems.Any(w => fundamt[0].filter.Where(f => f.vorgaengertypid == (int)fundamtTyp.Value && f.typid.Equals(w.TypId)).Any()))
                        {
                            // The selection is queued to the main thread, and break stops at the
                            // first category that has items.
                            MainThread.BeginInvokeOnMainThread(() => comboFundamtTyp.SetSelectedValue(fundamtTyp.Value));
                            break;
                        }
                    }
                }
                else
                {
                    MainThread.BeginInvokeOnMainThread(() => comboFundamtTyp.SetSelectedValue(FundamtTypen.FirstOrDefault().Value));
                }
            }
        }
    }

    /// <summary>
    /// Builds the newer-mode search sheet from fundamt[0].filter and the stored choices, then hands
    /// the layout to OnSwitchContent as a bottom filter sheet. Each call creates new combos and
    /// replaces the fields, so handlers from earlier sheets stay on the discarded controls.
    /// </summary>
    public  void ShowSearch()
    {
        VerticalStackLayout layout = new VerticalStackLayout();

        List<TorreviaFilterObj> filterKats = new List<TorreviaFilterObj>();
        filterKats.Add(new TorreviaFilterObj() { Value = "", Text = AppResourceTexts.lblKeineAuswahl });
        // Root categories here are entries whose string parent id is empty. An entry is
        // preselected when its id equals fundamtKatId, and the leading "no selection" entry
        // carries "".
        foreach (var item in fundamt[0].filter.Where(w => w.svorgaengertypid == ""))
        {
            filterKats.Add(new TorreviaFilterObj() { Value = item.stypid, Text = item.bez, IsSelected = fundamtKatId == item.stypid });
        }

        comboFundamtTyp = new TorreviaFilterCombo(AppResourceTexts.lblKategorie, filterKats);
        comboFundamtTyp.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft)
                                                , (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop)
                                                , LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)
                                                , (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));

        comboFundamtTyp.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
        // Stores the chosen category immediately and refills the subcategory combo. The previously
        // chosen subcategory is reselected when it belongs to the new category; otherwise the "no
        // selection" entry is selected.
        comboFundamtTyp.SelectionChanged += (s, e) =>
        {
            fundamtKatId = (string)comboFundamtTyp.SelectedItem.Value;

            List<TorreviaFilterObj> filterSubKats = new List<TorreviaFilterObj>();
            filterSubKats.Add(new TorreviaFilterObj() { Value = "", Text = AppResourceTexts.lblKeineAuswahl });
            
            // The fundamtKatId != "" test makes the "no selection" category yield no subcategories
            // at all.
            foreach (var item in fundamt[0].filter.Where(w => fundamtKatId != "" && w.svorgaengertypid == fundamtKatId).OrderBy(o => o.bez))
            {
                filterSubKats.Add(new TorreviaFilterObj() { Value = item.stypid, Text = item.bez, IsSelected = fundamtSubKatId == item.stypid });
            }
                
            comboFundamtTypSub.Source = filterSubKats;
            if (filterSubKats.Any(w => w.IsSelected))
            {
                comboFundamtTypSub.SetSelectedValue(filterSubKats.FirstOrDefault(f => f.IsSelected).Value);
            }
            else
            {
                comboFundamtTypSub.SetSelectedValue(filterSubKats.FirstOrDefault().Value);
            }
        };
        
        layout.Children.Add(comboFundamtTyp);
        
        comboFundamtTypSub = new TorreviaFilterCombo(AppResourceTexts.lblUnterkategorie);
        comboFundamtTypSub.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft)
                                                , (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop)
                                                , LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)
                                                , (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));

        comboFundamtTypSub.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
        comboFundamtTypSub.SelectionChanged += (s, e) =>
        {
            fundamtSubKatId = (string)comboFundamtTypSub.SelectedItem.Value;
        };

        layout.Children.Add(comboFundamtTypSub);
        
        // Reads the category combo's current selection and fills the subcategory list once up
        // front, so reopening the sheet shows the previous subcategory without a category change.
        var styp = (string)comboFundamtTyp.SelectedItem.Value;
        List<TorreviaFilterObj> filterSubKat = new List<TorreviaFilterObj>();
        filterSubKat.Add(new TorreviaFilterObj() { Value = "", Text = AppResourceTexts.lblKeineAuswahl });
        foreach (var item in fundamt[0].filter.Where(w => styp != "" && w.svorgaengertypid == styp).OrderBy(o => o.bez))
        {
            filterSubKat.Add(new TorreviaFilterObj() { Value = item.stypid, Text = item.bez, IsSelected = fundamtSubKatId == item.stypid });
        }
        
        comboFundamtTypSub.Source = filterSubKat;
        if (filterSubKat.Any(w => w.IsSelected))
        {
            comboFundamtTypSub.SetSelectedValue(filterSubKat.FirstOrDefault(f => f.IsSelected).Value);
        }
        else
        {
            comboFundamtTypSub.SetSelectedValue(filterSubKat.FirstOrDefault().Value);
        }
        
        // Radius choices in kilometres. The stored value is preselected only when it matches one
        // of them, and an unknown stored value leaves all six unmarked.
        List<TorreviaFilterObj> filterUmkreis = new List<TorreviaFilterObj>();
        filterUmkreis.Add(new TorreviaFilterObj() { Value = 1, Text = "1km" });
        filterUmkreis.Add(new TorreviaFilterObj() { Value = 5, Text = "5km" });
        filterUmkreis.Add(new TorreviaFilterObj() { Value = 10, Text = "10km" });
        filterUmkreis.Add(new TorreviaFilterObj() { Value = 20, Text = "20km" });
        filterUmkreis.Add(new TorreviaFilterObj() { Value = 30, Text = "30km" });
        filterUmkreis.Add(new TorreviaFilterObj() { Value = 50, Text = "50km" });

        int lastUmkreisTyp = SqlDatabase.getSetting<int>(connection.Gnr, SettingType.FundamtUmkreisNew);
        if (lastUmkreisTyp == int.MinValue)
        {
            lastUmkreisTyp = 30;
        }
        if (filterUmkreis.Any(f => (int)f.Value == lastUmkreisTyp))
        {
            filterUmkreis.FirstOrDefault(f => (int)f.Value == lastUmkreisTyp).IsSelected = true;
        }

        comboFundamtUmkreis = new TorreviaFilterCombo(AppResourceTexts.lblFundamtUmkreis, filterUmkreis);
        comboFundamtUmkreis.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft)
                                                , (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop)
                                                , LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)
                                                , (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));

        comboFundamtUmkreis.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
        // A radius change is persisted at once under FundamtUmkreisNew, before any search is run,
        // and loadListData also reads it on later loads.
        comboFundamtUmkreis.SelectionChanged += (s, e) =>
        {
            int typ = (int)comboFundamtUmkreis.SelectedItem.Value;
            SqlDatabase.setSetting<int>(connection.Gnr, SettingType.FundamtUmkreisNew, typ);
        };

        layout.Children.Add(comboFundamtUmkreis);

        search = new TorreviaSearch(AppResourceTexts.lblSuchePlaceholder, fundamtSearch);
        // Keeps the typed text for the next opening and switches the search icon to its plus
        // variant while the text is non-empty.
        search.TextChanged += (s, e) =>
        {
            fundamtSearch = e.NewTextValue;
            imgSearch.Text = string.IsNullOrEmpty(fundamtSearch) ? FontAwesome.FASearch : FontAwesome.FASearchPlus;
        };
        search.Completed += (s, e) => { };

        layout.Children.Add(search);

        TorreviaIconButton btnSearch = new TorreviaIconButton(AppResourceTexts.lblSuchen);
        btnSearch.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft)
                                    , (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop)
                                    , LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)
                                    , (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));

        btnSearch.Tapped += (s, e) =>
        {
            SearchFundamt();
        };

        layout.Children.Add(btnSearch);

        // Shows the assembled controls as a bottom sheet titled with the search label.
        OnSwitchContent(null, new LoadBottomFilterSheetEventArgs()
        {
            Meldung = AppResourceTexts.lblSuche,
            Content = layout,
        });
    }

    /// <summary>
    /// Validates the sheet's choices, fetches matching entries on a background task, then rebuilds
    /// the list on the main thread. Each validation failure shows an info sheet and returns without
    /// touching the list or the busy state.
    /// </summary>
    void SearchFundamt()
    {
        search.SetUnfocus();

        var searchText = (search != null && search.input.Text != null ? search.input.Text : "").Trim();

        fundamtKatId = (string)comboFundamtTyp.SelectedItem.Value;
        fundamtSubKatId = (string)comboFundamtTypSub.SelectedItem.Value;

        // The subcategory is required, and the "no selection" entry's "" value fails this check
        // even when a category is chosen.
        if (string.IsNullOrEmpty(fundamtSubKatId))
        {
            OnSwitchContent(this, new LoadBottomInfoSheetEventArgs() { Meldung = AppResourceTexts.errSelectKategorieUndUnterkategorie });
            return;
        }

        if (string.IsNullOrWhiteSpace(searchText))
        {
            OnSwitchContent(this, new LoadBottomInfoSheetEventArgs() { Meldung = AppResourceTexts.errEnterSuchbefriff });
            return;
        }

        // Turned off only in the final main-thread callback, after the list has been refreshed.
        busyView.setLoading(true);

        // StartNew with an async lambda is not awaited, so SearchFundamt returns while the request
        // is still running.
        Task.Factory.StartNew(async () =>
        {
            int lastUmkreisTyp = SqlDatabase.getSetting<int>(connection.Gnr, SettingType.FundamtUmkreisNew);
            if (lastUmkreisTyp == int.MinValue)
            {
                lastUmkreisTyp = 30;
            }

            // The text is percent-encoded before it is passed as a parameter; for example "red
            // bag" is sent as "red%20bag".
            fundamt = await connection.getDataList<jsonFundamt>(Gem2GoFunktion.fundamtlist.ToString()
                                                                ,  new KeyValuePair<string, string>("typ", lastUmkreisTyp.ToString())
                                                                ,  new KeyValuePair<string, string>("fundamtSubKatId", fundamtSubKatId)
                                                                ,  new KeyValuePair<string, string>("search", Uri.EscapeDataString(searchText))
                                                                );

            // List changes happen on the main thread. OriginalList and fundamtItems are cleared
            // even when the response is null, which leaves the list empty.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                OriginalList.Clear();
                fundamtItems = new List<fundamtItem>();

                if (fundamt != null)
                {
                    // Results are shown newest first by datum. A null fundamt[0].fundamt adds no
                    // results.
                    if (fundamt[0].fundamt != null)
                    foreach (var item in fundamt[0].fundamt.OrderByDescending(o => o.datum))
                    {
                        var ankling = new fundamtItem();
                        ankling.loadFromJson(connection.Gnr, true, item);
                        ankling.loadTypen(fundamt[0]);
                        ankling.Meldungstext = fundamt[0].meldungstext;
                        fundamtItems.Add(ankling);
                    }

                    OriginalList.AddRange(fundamtItems);

                    // The message row is appended after all results, so it also appears when the
                    // search returns entries.
                    var noEntry = new noEntryItem();
                    noEntry.Bezeichnung = fundamt[0].meldungstext;
                    OriginalList.Add(noEntry);
                }

                // A second queued callback refreshes the filtered view, sends empty filter-sheet
                // args, and clears the busy indicator.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    FilterList();
                    OnSwitchContent(null, new LoadBottomFilterSheetEventArgs());
                    busyView.setLoading(false);
                });
            });
        });
    }

    /// <summary>
    /// The newer mode needs a selector because its list mixes result items with the noEntryItem
    /// row, while the older mode uses one basic template.
    /// </summary>
    protected override DataTemplate GetTemplate()
    {
        if (Tools.instanceConfig.NewFundamt)
        {
            // The selector is created once and reused on later calls, keeping the same template
            // instances.
            if (templateSelector == null)
            {
                templateSelector = new ListItemAndNoEntryTemplateSelector();
                templateSelector.ListTemplate = templates.FundamtTemplate();
                templateSelector.NoEntryTemplate = templates.NoEntryWebViewTemplate();
            }

            return templateSelector;
        }
        else
        {
            return templates.BasicListTemplate(true, false, false, true, true, true, true);
        }
    }
}
