/*
 * Turns the forms fetched from the server into list items and, when the forms carry more than one
 * typo, adds a filter combo to the view. loadListData fills the private List once and seeds
 * OriginalList from it. The combo's selection handler and the first display both rebuild
 * OriginalList from FilteredList, which reads the selection stored in selFilterValTypo. A tap on
 * an item opens either its attached file or its external link.
 */
namespace QuaroRix.Views;

using System;
using System.Collections.Generic;
using System.Linq;
using QuaroRix.Data;
using static QuaroRix.Data.Gem2GoHttpConnection;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;

using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;


public class formularListView : MasterListView
{
    /// <summary>
    /// Every form item from the last response, unfiltered; FilteredList always starts from this
    /// list, so OriginalList can be cleared and rebuilt without losing items.
    /// </summary>
    private List<formularItem> List;
    private TorreviaFilterCombo comboBoxKat;

    /// <summary>
    /// Selected typo ids from the combo; null until the selection first changes, and null means no
    /// typo filtering at all.
    /// </summary>
    private List<int> selFilterValTypo;

    public formularListView() : base(true, true, null, eListImageTyp.Standard)
    {
    }

    public override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }

    /// <summary>
    /// Only item taps are handled; a file takes precedence over an external link, and an item with
    /// neither does nothing.
    /// </summary>
    protected override void DoSwitchContent(object sender, EventArgs e)
    {
        if (e is Microsoft.Maui.Controls.ItemTappedEventArgs)
        {
            formularItem item = (formularItem)((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item;

            if (!string.IsNullOrEmpty(item.Datei))
            {
                OnSwitchContent(sender, new ActionLoadEventArgs()
                {
                    TypeOfAction = ActionType.File,
                    ActionValue = new FileData()
                    {
                        FileUrl = item.Datei,
                        FileSize = item.Dateisize,
                        FileBez = item.DateiBez,
                        FileExtension = item.Dateiextension
                    }
                });
            }
            else if (!string.IsNullOrEmpty(item.Externallink))
            {
                OnSwitchContent(sender, new ActionLoadEventArgs()
                {
                    TypeOfAction = ActionType.Web,
                    ActionValue = item.Externallink
                });
            }
        }
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        List<jsonFormularListItem> resultList;

        resultList = connection.getDataList<jsonFormularListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;

        if (resultList != null)
        {
            List<TorreviaFilterObj> filterStandard = null;

            if (resultList != null && resultList.Count > 0)
            {
                //ALL TYPOS FILTER
                var typoGroups = resultList.Where(w => w.typos != null).SelectMany(s => s.typos).GroupBy(x => new { id = x.onrAsInt, x.bez }).OrderBy(o => o.Key.bez).ToList();
                // Typos are grouped by id and name together, so one id with two names yields two
                // entries; with only one group there is nothing to choose, so no combo is built.
                // Example: forms tagged [A, B] and [A] give groups A and B, count 2, and a combo
                // with two options.
                if (typoGroups != null && typoGroups.Count() > 1)
                {
                    filterStandard = new List<TorreviaFilterObj>();
                    foreach (var filter in typoGroups)
                    {
                        filterStandard.Add(new TorreviaFilterObj()
                        {
                            Value = filter.Key.id,
                            Text = filter.Key.bez
                        });
                    }
                }
            }

            List = new List<formularItem>();
            foreach (var item in resultList)
            {
                formularItem itemData = new formularItem();
                itemData.loadFromJson(connection.Gnr, true, item);
                List.Add(itemData);
            }

            OriginalList.AddRange(List);

            //ALL TYPOS FILTER
            if (filterStandard != null)
            {
                comboBoxKat = new TorreviaFilterCombo(AppResourceTexts.lblKategorie, filterStandard, AppResourceTexts.lblKeineAuswahl, true, false, true, TorreviaFilterCombo.Mode.Default, null, false);
                comboBoxKat.SwitchContent += (object s, EventArgs e) =>
                {
                    OnSwitchContent(s, e);
                };
                // OriginalList is rebuilt from the full List under the new selection before
                // FilterList runs, so FilterList works on the typo-filtered set.
                comboBoxKat.SelectionChanged += (object s, ObjectEventArgs e) =>
                {
                    OriginalList.Clear();

                    selFilterValTypo = comboBoxKat.SelectedItems?.Select(a => (int)a.Value).ToList();

                    OriginalList.AddRange(FilteredList());

                    FilterList();
                };
                filters.Add(comboBoxKat);
            }

            // With selFilterValTypo still null on a first load, every item passes here, so
            // OriginalList keeps the same entries.
            if (filters.Any())
            {
                OriginalList.Clear();
                OriginalList.AddRange(FilteredList());
            }

            // Items is changed only on the main thread, and only after OriginalList has been fully
            // built.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                Items.AddRange(OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            });
        }
    }

    /// <summary>
    /// Keeps every item when no selection is stored; otherwise an item needs a typo among the
    /// selected ids, except that selecting id 0 also keeps items with no typos. Example: selection
    /// {3} keeps [3,5] and drops an item without typos; selection {0,3} keeps that item and drops
    /// [5].
    /// </summary>
    private IEnumerable<itemBase> FilteredList()
    {
        return List.Where(w =>
        {
            //Typo Filter
            if (this.selFilterValTypo != null)
            {
                if (!this.selFilterValTypo.Any(a => a == 0) || (w.TypoList != null && w.TypoList.Any()))
                {
                    return w.TypoList != null && w.TypoList.Any(a => this.selFilterValTypo.Any(x => x == a.onrAsInt));
                }
            }

            return true;
        });
    }

    protected override Gem2GoFunktion ItemTappedFunction() => Gem2GoFunktion.formular;
}
