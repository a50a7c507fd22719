/*
 * Shows a news list fetched by data.Funktion, data.KachelGuid and data.TypoId, with an optional
 * municipality filter. loadListData hooks the shared templates to the connection, builds newsItem
 * objects tagged with data.KachelId and their bookmark state, adds an info header from the first
 * non-empty typtext, and fills OriginalList, narrowing it when a stored municipality is
 * preselected. A combo selection rebuilds OriginalList from newsItems, persists the choice and
 * calls FilterList. GetTemplate hands out a single template selector that is built lazily and then
 * reused.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace QuaroRix.Views;

public class newsListView : MasterListView
{
    #region VARIABLES_PRIVATE

    /// <summary>
    /// Unfiltered items of the last load; the combo handler always rebuilds OriginalList from this
    /// list.
    /// </summary>
    private List<newsItem> newsItems;
    private Gem2GoHttpConnection connection;
    private TorreviaFilterCombo comboNewsFilter;
    /// <summary>
    /// Selected municipality values, matched against each item's onrGnrAsInt; null means no
    /// municipality filter.
    /// </summary>
    private List<int> selFilterValGnr;
    private ListTemplateSelector templateSelector;

    #endregion VARIABLES_PRIVATE

    #region CONSTRUKTOR

    public newsListView() : base(true, true, null, eListImageTyp.Standard)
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
        // The Clicked subscription is removed before it is added, so repeated loads keep one handler.
        templates.connection = connection;
        templates.Clicked -= OnSwitchContent;
        templates.Clicked += OnSwitchContent;
        this.connection = connection;
        // Blocks on .Result until the server returns the news for this KachelGuid and TypoId.
        var result =
            connection.getDataList<jsonNewsListItem>(data.Funktion.ToString(), new[]
                {
                    new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()),
                    new KeyValuePair<string, string>("typ", data.TypoId.ToString())
                }
            ).Result;
        if (result is not null)
        {
            var filter = GetGmdFilter(connection, result, userSetting.SettingType.NewsGmdFilter);
            if (filter is not null)
            {
                if (filter.Any(a => a.IsSelected))
                {
                    // Only the first selected municipality becomes the preselection, matching the
                    // single value the handler persists.
                    selFilterValGnr = new List<int>() {(int) filter.FirstOrDefault(f => f.IsSelected).Value};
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

                var sni = new newsItem();
                sni.loadFromJson(connection.Gnr, true, item);
                sni.Kid = data.KachelId;
                // An item counts as bookmarked when an entry in Tools.bookmarkItems has the same
                // onrAsInt and onrGnrAsInt.
                sni.IsBookmarked =
                    Tools.bookmarkItems.Any(a => a.onrAsInt == sni.onrAsInt && a.onrGnrAsInt == sni.onrGnrAsInt);
                SetGemeindename(filter, sni);
                newsItems.Add(sni);
            }

            AddInfoHeader(headertext);
            OriginalList.AddRange(newsItems);
            if (filter is not null)
            {
                comboNewsFilter = new TorreviaFilterCombo(AppResourceTexts.lblGemeinde, filter,
                    AppResourceTexts.lblKeineAuswahl, true, false, true);
                comboNewsFilter.SwitchContent += (s, e) => OnSwitchContent(s, e);
                comboNewsFilter.SelectionChanged += (s, e) =>
                {
                    OriginalList.Clear();
                    selFilterValGnr = comboNewsFilter.SelectedItems != null
                        ? comboNewsFilter.SelectedItems.Select(b => (int) b.Value).ToList()
                        : null;
                    // Stores the first selected value, or 0 when the selection is null, as the
                    // municipality setting for the next load.
                    SqlDatabase.setSetting(connection.Gnr, userSetting.SettingType.NewsGmdFilter,
                        selFilterValGnr != null ? selFilterValGnr.FirstOrDefault() : 0);

                    OriginalList.AddRange(newsItems.Where(w => selFilterValGnr is null || selFilterValGnr.Any(a => a == w.onrGnrAsInt) ));

                    FilterList();
                };
                filters.Add(comboNewsFilter);
            }

            // Without a preselection OriginalList already holds every item, so it is rebuilt only
            // when a stored municipality narrows it.
            if (filters.Any() && selFilterValGnr is not null)
            {
                OriginalList.Clear();
                OriginalList.AddRange(
                    newsItems.Where(w => selFilterValGnr is null || selFilterValGnr.Any(a => a == w.onrGnrAsInt)));
            }

            // Items is filled on the main thread because it backs the displayed list.
            MainThread.BeginInvokeOnMainThread(() => { Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add); }
            );
        }
    }

    protected override DataTemplate GetTemplate()
    {
        // Built on the first call and cached, so later calls return the same selector; all three
        // orientation templates use identical flags.
        if (templateSelector == null)
        {
            templateSelector = new ListTemplateSelector();
            templateSelector.PortraitTemplate = templates.PortraitTemplate(false, false, false,
                false, true, true, false);
            templateSelector.LandscapeTemplate = templates.LandscapeTemplate(false, false, false,
                false, true, true, false);
            templateSelector.SquareTemplate = templates.SquareTemplate(false, false, false,
                false, true, true, false);
        }

        return templateSelector;
    }

    #endregion OVERRIDE_METHODS
}
