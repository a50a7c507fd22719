/*
 * Shows the news list belonging to one gelbeseiteItem, with optional municipality and interest
 * filter combos. loadListData fetches that entry's news and the club interest list from the
 * server, narrows the interest list and the locally stored push tags to the entry, and uses the
 * push tags to preselect interests. It then builds newsItem objects, fills OriginalList through
 * one filter predicate, and wires each combo so a selection change rebuilds OriginalList from
 * newsItems and calls FilterList. selFilterVal and selFilterValObj hold the current selections,
 * and every filter pass reads both of them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;

namespace QuaroRix.Views;

public class newsFromGsListView : MasterListView
{
    #region VARIABLES_PRIVATE

    /// <summary>
    /// Unfiltered set built on each load; OriginalList is refilled from it on each filter pass, so
    /// narrowing a filter and widening it again restores the hidden items.
    /// </summary>
    private List<newsItem> newsItems;
    private TorreviaFilterCombo comboNewsFilter;
    private TorreviaFilterCombo comboNewsInteresseFilter;
    /// <summary>
    /// Selected municipality values, compared against each item's onrGnrAsInt; null means no
    /// municipality filter.
    /// </summary>
    private List<int> selFilterVal;
    /// <summary>
    /// Push tag rows from the local database, reduced during load to those of the shown entry with
    /// an empty HnrId; their TypoOnr decides which interests start selected.
    /// </summary>
    private List<pushTags> pushTags;
    /// <summary>
    /// Selected interest values, where 0 stands for the standard interest and also admits items
    /// without interests; it starts empty so the load can append the preselection.
    /// </summary>
    private List<int> selFilterValObj = new();

    #endregion VARIABLES_PRIVATE

    #region CONSTRUKTOR

    public newsFromGsListView() : base(true, true, null, eListImageTyp.Standard)
    {
    }

    #endregion CONSTRUKTOR

    #region EVENT_METHODS

    public override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }

    #endregion EVENT_METHODS

    #region OVERRIDE_METHODS

    protected override bool ListHasSubtitle()
    {
        return true;
    }

    protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
        return Gem2GoHttpConnection.Gem2GoFunktion.news;
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        // Runs only when ListItems is exactly a gelbeseiteItem; the exact type comparison also
        // rejects subclasses, and any other input leaves the list untouched.
        if (data.ListItems is { } && data.ListItems.GetType() == typeof(gelbeseiteItem))
        {
            // Blocks on .Result until the server answers; the entry's onr and onrGnr select whose
            // news is returned.
            var result =
                connection.getDataList<jsonNewsListItem>(
                    Gem2GoHttpConnection.Gem2GoFunktion.newslistgelbeseite.ToString(), new[]
                    {
                        new KeyValuePair<string, string>("detailonr",
                            ((gelbeseiteItem) data.ListItems).onrAsInt.ToString()),
                        new KeyValuePair<string, string>("onrgnr",
                            ((gelbeseiteItem) data.ListItems).onrGnrAsInt.ToString()),
                        new KeyValuePair<string, string>("isVerein", "true")
                    }).Result;
            if (result is not null)
            {
                var pushListInteressenVereine = connection.getDataList<jsonInteressenItem>("interessenlistvereine", null).Result;
                if (pushListInteressenVereine is not null && pushListInteressenVereine.Any())
                {
                    // The interest list is narrowed to the entries whose gsonr and onrGnrAsInt
                    // match the shown entry.
                    pushListInteressenVereine =
                        pushListInteressenVereine
                            .Where(w => w.gsonr == ((gelbeseiteItem) data.ListItems).onrAsInt &&
                                        w.onrGnrAsInt == ((gelbeseiteItem) data.ListItems).onrGnrAsInt).ToList();
                }

                pushTags = SqlDatabase.gemeindePushList(Tools.instanceConfig.Gnr);
                if (pushTags is not null && pushTags.Any())
                {
                    // Only rows for this entry that have no HnrId count as its push subscriptions.
                    pushTags = pushTags.Where(w => w.Onr == ((gelbeseiteItem) data.ListItems).onrAsInt && w.OnrGnr == ((gelbeseiteItem) data.ListItems).onrGnrAsInt && string.IsNullOrEmpty(w.HnrId)).ToList();
                }


                var filter = GetGmdFilter(connection, result, userSetting.SettingType.NewsGmdFilter);
                if (filter is not null)
                {
                    if (filter.Any(a => a.IsSelected))
                    {
                        // Only the first selected municipality becomes the preselection, matching
                        // the single value that the combo handler persists.
                        selFilterVal = new List<int>()
                            {(int) filter.FirstOrDefault(f => f.IsSelected).Value};
                    }
                }

                List<TorreviaFilterObj> filterObj = null;
                if (result is not null && result.Count > 0)
                {
                    var newsTags = result.SelectMany(s=>s.interessen);
                    // Grouping by an anonymous key collapses duplicate tags, so each interest topic yields
                    // one group however many news items carry it.
                    var filterList = newsTags.GroupBy(x => new { onrAsInt = x });
                    if (pushListInteressenVereine is not null && filterList is not null)
                    {
                        // filterObj stays null when the interest list could not be loaded, and
                        // then no interest combo is created.
                        filterObj = new();
                        // The standard interest always goes first with Value 0.
                        if (pushListInteressenVereine.Any(a => a.isStandard))
                        {
                            filterObj.Add(new TorreviaFilterObj()
                            {
                                Value = 0,
                                Text =
                                    pushListInteressenVereine.FirstOrDefault(f => f.isStandard).bez
                            });
                            if (pushTags is not null &&
                                pushTags.Any(a => a.TypoOnr ==
                                                    pushListInteressenVereine.FirstOrDefault(f =>
                                                        f.isStandard).onr))
                                selFilterValObj.Add(0);
                        }

                        // Only interests that at least one news item carries are offered, sorted
                        // by bez, so the combo lists no topic without matching news.
                        var interests = pushListInteressenVereine.Where(w =>
                                                                            filterList is not null &&
                                                                            filterList.Any(a =>
                                                                                a.Key.onrAsInt.Equals(
                                                                                    w.onrAsInt)))
                                                                        .OrderBy(o => o.bez).ToList();

                        if (interests is not null && interests.Any())
                        {
                            foreach (var interesse in interests)
                            {
                                if (filterList.Any(a =>
                                        a.Key.onrAsInt.Equals(interesse.onrAsInt)))
                                {
                                    filterObj.Add(new TorreviaFilterObj()
                                    {
                                        Value = interesse.onrAsInt,
                                        Text =
                                            interesse.bez
                                    });
                                    // An interest starts selected when any push tag's TypoOnr
                                    // equals its onr, and its combo value is onrAsInt.
                                    if (pushTags is not null &&
                                        pushTags.Any(a => a.TypoOnr ==
                                                          interesse.onr))
                                        selFilterValObj.Add(interesse.onrAsInt);
                                }
                            }
                        }
                    }
                }

                newsItems = new();
                string headertext = null;
                foreach (var item in result)
                {
                    if (headertext == null && !string.IsNullOrEmpty(item.typtext))
                    {
                        headertext = item.typtext;
                    }

                    var n = new newsItem();
                    n.loadFromJson(connection.Gnr, true, item);
                    SetGemeindename(filter, n);
                    newsItems.Add(n);
                }

                // At this point OriginalList holds every item; the filter pass below replaces it
                // when any filter combo exists.
                OriginalList.AddRange(newsItems);
                if (filter is not null)
                {
                    comboNewsFilter = new TorreviaFilterCombo(AppResourceTexts.lblGemeinde, filter,
                        AppResourceTexts.lblKeineAuswahl, true, false, true);
                    comboNewsFilter.SwitchContent += (s, e) => OnSwitchContent(s, e);
                    comboNewsFilter.SelectionChanged += (s, e) =>
                    {
                        OriginalList.Clear();
                        selFilterVal = comboNewsFilter.SelectedItems != null
                            ? comboNewsFilter.SelectedItems.Select(b => (int) b.Value).ToList()
                            : null;
                        // Persists only the first selected value, or 0 when the selection is null,
                        // so the next load can restore a single municipality.
                        SqlDatabase.setSetting(connection.Gnr, userSetting.SettingType.NewsGmdFilter,
                            selFilterVal != null ? selFilterVal.FirstOrDefault() : 0);

                        // An item passes when its onrGnrAsInt is selected or there is no
                        // municipality filter, and when there is no interest filter, or 0 is
                        // selected and the item has no interests, or any of its interests is
                        // selected; with selFilterValObj [0, 17], items with no interests or with
                        // [17, 3] pass, while [3] is dropped.
                        OriginalList.AddRange(newsItems.Where(w => (selFilterVal is null || selFilterVal.Any(a => a == w.onrGnrAsInt)) && (selFilterValObj is null ||(selFilterValObj.Any(a=>a==0) && (w.Interessen== null || !w.Interessen.Any())) ||  (w.Interessen is not null && w.Interessen.Any(a=>selFilterValObj.Any(x=>x==a)))) ));
                        FilterList();
                    };
                    filters.Add(comboNewsFilter);
                }


                if (filterObj is not null)
                {
                    comboNewsInteresseFilter = new TorreviaFilterCombo(AppResourceTexts.lblInteresse, filterObj,
                        AppResourceTexts.lblKeineAuswahl, true, false, true);
                    comboNewsInteresseFilter.SwitchContent += (s, e) => OnSwitchContent(s, e);
                    comboNewsInteresseFilter.SelectionChanged += (s, e) =>
                    {
                        OriginalList.Clear();
                        // Values stored here are the combo Value fields (interest ids, 0 for
                        // standard), replacing the preselection collected during load.
                        selFilterValObj = comboNewsInteresseFilter.SelectedItems != null
                            ? comboNewsInteresseFilter.SelectedItems.Select(b => (int) b.Value).ToList()
                            : null;
                        
                        // Same predicate as the municipality handler; this selection is not
                        // persisted as a setting.
                        OriginalList.AddRange(newsItems.Where(w => (selFilterVal is null || selFilterVal.Any(a => a == w.onrGnrAsInt)) && (selFilterValObj is null ||(selFilterValObj.Any(a=>a==0) && (w.Interessen== null || !w.Interessen.Any())) ||  (w.Interessen is not null && w.Interessen.Any(a=>selFilterValObj.Any(x=>x==a)))) ));
                        FilterList();
                    };
                    filters.Add(comboNewsInteresseFilter);
                }


                if (filters.Any())
                {
                    // An empty list would reject every item, because neither the 0 check nor the
                    // interest match can succeed, so an empty preselection is turned into "no
                    // interest filter".
                    if (selFilterValObj is not null && !selFilterValObj.Any())
                        selFilterValObj = null;
                    OriginalList.Clear();
                    OriginalList.AddRange(newsItems.Where(w => (selFilterVal is null || selFilterVal.Any(a => a == w.onrGnrAsInt)) && (selFilterValObj is null ||(selFilterValObj.Any(a=>a==0) && (w.Interessen== null || !w.Interessen.Any())) ||  (w.Interessen is not null && w.Interessen.Any(a=>selFilterValObj.Any(x=>x==a)))) ));
                }

                // Items is filled on the main thread because it backs the displayed list.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                });
            }
        }
    }

    #endregion OVERRIDE_METHODS
}
