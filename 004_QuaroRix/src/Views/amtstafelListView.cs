/*
 * Builds the list of notice-board entries for one tile. loadListData fetches JSON entries for the
 * tile's guid, keeps only those with no end date or one not yet passed, and wraps them as
 * amtstafelItem objects. When any entry carries typo records, a category combo is added; its
 * selection is held in selFilterValObj. Both the first load and each selection change rebuild
 * OriginalList through FilterAmtstafelList before FilterList runs. DoSwitchContent opens PDF
 * attachments as files and sends other taps to the generic detail view.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
    public class amtstafelListView : MasterListView
    {
        private TorreviaFilterCombo comboBoxAmtstafel;
        /// <summary>
        /// Onr values of the selected categories; null until the combo reports a selection, or when
        /// it reports none, which FilterAmtstafelList treats as no filtering.
        /// </summary>
        private List<int> selFilterValObj;
        /// <summary>
        /// Every non-expired entry from the last load; the filter always starts from this list, so
        /// OriginalList can be cleared and refilled without fetching again.
        /// </summary>
        private List<amtstafelItem> amtstafelItems;
        private ListTemplateSelector templateSelector;

        public amtstafelListView(eListImageTyp imageTyp = eListImageTyp.Standard) : base(true, true, imageTyp: imageTyp)
        {
        }

        protected override bool ListHasSubtitle()
        {
            return true;
        }

        public override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.amtstafel;
        }

        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            // Only list taps lead anywhere; any other event type returns without navigating.
            if (e is Microsoft.Maui.Controls.ItemTappedEventArgs)
            {
                amtstafelItem item = (amtstafelItem)((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item;
                // An entry counts as PDF when both file URL and extension are set and the
                // extension contains "pdf" in any case, e.g. "PDF" or ".pdf"; these open the file
                // directly and return early.
                if (!string.IsNullOrEmpty(item.Datei) && !string.IsNullOrEmpty(item.DateiExtension) &&
                    item.DateiExtension.Contains("pdf", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The entry itself is passed as Item only when it has a text or a short text,
                    // so an entry with neither opens as a bare file.
                    OnSwitchContent(sender, new ActionLoadEventArgs()
                    {
                        TypeOfAction = ActionType.File,
                        ActionValue = new FileData()
                        {
                            FileUrl = item.Datei,
                            FileSize = item.DateiSize,
                            FileBez = item.DateiBez,
                            FileExtension = item.DateiExtension,
                            Item = string.IsNullOrEmpty(item.Text) && string.IsNullOrEmpty(item.KurzText) ? null : item,
                            TargetFunktion = ItemTappedFunction(),
                            SenderItem = item
                        },
                        Header = lblHeader.Text
                    });
                    return;
                }
                // Non-PDF entries, including those without any file, open in the generic view with
                // the tapped entry as source.
                OnSwitchContent(sender, new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    SourceItemData = item,
                    TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.amtstafel
                });
            }
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            templates.connection = connection;
            // The handler is removed before it is added, so reloading the list on the same instance
            // keeps a single OnSwitchContent call per click.
            templates.Clicked -= OnSwitchContent;
            templates.Clicked += OnSwitchContent;
            // Blocks on .Result until the entries for this tile's guid arrive; a null result skips
            // the whole build and leaves OriginalList as it was.
            List<jsonAmtstafelListItem> list = connection
                .getDataList<jsonAmtstafelListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;
            if (list != null)
            {
                List<TorreviaFilterObj> filter = null;
                if (list != null && list.Count() > 0)
                {
                    //get all Typo
                    var typeTextLists = list.Where(w => w.typolist != null)
                        .SelectMany(s => s.typolist)
                        .GroupBy(x => new { x.onrAsInt, x.bez }).OrderBy(o => o.Key.bez).ToList();
                    // Grouping on both onr and bez merges a category shared by several entries
                    // into one option, ordered by bez; e.g. entries with {2,"B"} and
                    // {2,"B"},{1,"A"} give two options, A then B.
                    if (typeTextLists != null && typeTextLists.Count() > 0)
                    {
                        filter = new List<TorreviaFilterObj>();
                        foreach (var item in typeTextLists)
                        {
                            filter.Add(new TorreviaFilterObj
                            {
                                Value = item.Key.onrAsInt,
                                Text = item.Key.bez
                            });
                        }
                    }
                }

                string widgetText = "";
                amtstafelItems = new List<amtstafelItem>();
                foreach (jsonAmtstafelListItem item in list)
                {
                    // DateTime.MinValue marks an entry with no end date, which is always kept;
                    // other entries stay while their end is not before the current UTC time.
                    if (item.datumbis == DateTime.MinValue || item.datumbis >= DateTime.UtcNow)
                    {
                        amtstafelItem newItem = new amtstafelItem();
                        newItem.SubTitleFormat = AppResourceTexts.lblAmtstafelAushangVom;
                        newItem.loadFromJson(connection.Gnr, true, item);
                        // Only the first kept entry with a non-empty amtstafelText supplies the
                        // header text; with none, the header gets an empty string.
                        if (!string.IsNullOrEmpty(item.amtstafelText) && string.IsNullOrEmpty(widgetText))
                        {
                            widgetText = item.amtstafelText;
                        }
                        newItem.Kid = data.KachelId;
                        // Bookmarks match on both onr and Gnr, so equal onr values under different
                        // Gnr stay apart.
                        newItem.IsBookmarked = Tools.bookmarkItems.Any(a => a.onrAsInt == newItem.onrAsInt && a.onrGnrAsInt == newItem.onrGnrAsInt);
                        amtstafelItems.Add(newItem);
                    }
                }
                AddInfoHeader(widgetText);
                OriginalList.AddRange(amtstafelItems);

                if(filter != null)
                {
                    comboBoxAmtstafel = new TorreviaFilterCombo(AppResourceTexts.lblKategorie, filter, AppResourceTexts.lblKeineAuswahl, true, false);
                    comboBoxAmtstafel.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
                    // Each change re-reads the selected values and rebuilds OriginalList from
                    // amtstafelItems, then FilterList reapplies the view's own filtering.
                    comboBoxAmtstafel.SelectionChanged += (s, e) =>
                                       {
                                           selFilterValObj = comboBoxAmtstafel.SelectedItems != null ? comboBoxAmtstafel.SelectedItems.Select(a => (int)a.Value).ToList() : null;
                                           OriginalList.Clear();
                                           OriginalList.AddRange(FilterAmtstafelList());
                                           FilterList();
                                       };
                    filters.Add(comboBoxAmtstafel);
                }
                // filters may hold more than this combo; whenever any filter exists, OriginalList
                // is rebuilt here, and with no selection yet that still keeps every entry.
                if(filters.Any())
                {
                    OriginalList.Clear();
                    OriginalList.AddRange(FilterAmtstafelList());
                }
                // FilterList is queued to the main thread, so it runs after this method returns
                // rather than inline.
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => FilterList());
            }
        }

        private IEnumerable<amtstafelItem> FilterAmtstafelList()
        {
            // Null selection keeps all. A selection without 0 keeps only entries whose typos match
            // a selected value. With 0 selected, entries with no typos are kept too; e.g.
            // selection [0,5] keeps an untyped entry and one typed 5 but drops one typed 3.
            return amtstafelItems.Where(w => selFilterValObj != null &&
               (!selFilterValObj.Any(a => a == 0) || (w.Typolist != null && w.Typolist.Any())) ?
                   w.Typolist != null && w.Typolist.Any(a => selFilterValObj.Any(x => x == a.onrAsInt)) : true);
        }

        protected override Microsoft.Maui.Controls.DataTemplate GetTemplate()
        {
            if (EListImageTyp == eListImageTyp.KeinFoto)
            {
                return templates.BasicListTemplate(true, false, false, true, true, true, false);
            }
            else
            {
                // Built on the first call only; later calls return the same selector.
                if (templateSelector == null)
                {
                    templateSelector = new ListTemplateSelector();
                    templateSelector.PortraitTemplate = templates.PortraitTemplate(true, false, false, false, true, true,false);
                    templateSelector.LandscapeTemplate = templates.LandscapeDocumentTemplate(true);
                    templateSelector.SquareTemplate = templates.SquareTemplate(true, false, false, false, true, true, false);
                }
                return templateSelector;
            }
        }
    }
}
