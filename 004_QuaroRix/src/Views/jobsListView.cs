/*
 * Lists job offers and lets the user narrow them by municipality, occupational field and
 * employment type. loadListData fetches all jobs once, converts them into jobList, restores the
 * saved municipality choice and builds the filter combos. The municipality combo is built only
 * when municipality entries exist. Each combo's SelectionChanged stores its value in a field
 * (selGnrs, typ or occupationTyp), clears OriginalList, refills it through FilterJobs from
 * jobList, and then calls FilterList. This way jobList keeps the full set and OriginalList holds
 * the filtered one. A tapped job is reported to the tracker on a background task and opens either
 * its external link or the job detail view.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using System.Text;
using System.Threading.Tasks;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using Microsoft.Maui.ApplicationModel;
using QuaroRix.Templates;

namespace QuaroRix.Views
{
    public class jobsListView : MasterListView
    {
        private TorreviaFilterCombo comboJobTyp;
        private TorreviaFilterCombo comboJobFilter;
        private TorreviaFilterCombo comboJobOccupationTyp;
        /// <summary>
        /// These are the municipality numbers a job must match, and null means no municipality
        /// restriction. The value comes from the saved setting at load time and from the
        /// municipality combo afterwards.
        /// </summary>
        private List<int>? selGnrs;
        /// <summary>
        /// This is the selected occupational field id. The value 0 is the "all" entry added to the
        /// combo and disables this criterion.
        /// </summary>
        private int typ = 0;
        /// <summary>
        /// This is the selected employment type id, where 0 again means the "all" entry and no
        /// restriction.
        /// </summary>
        private int occupationTyp = 0;
        /// <summary>
        /// This holds the full converted result of the last load. FilterJobs always reads from this
        /// list and never from OriginalList.
        /// </summary>
        List<jobListItem> jobList;



        public jobsListView() : base(true, true)
        {

        }
        /// <summary>
        /// This is the function that a tapped item opens. DoSwitchContent also uses it for jobs
        /// that have no external link.
        /// </summary>
        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.job;
        }

        public override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // The click handler is removed before it is attached, so loading more than once keeps
            // a single OnSwitchContent call per click.
            templates.connection = connection;
            templates.Clicked -= OnSwitchContent;
            templates.Clicked += OnSwitchContent;
            // .Result blocks until the response arrives. Only the first response element is used,
            // both for the jobs and for the filter entries.
            var r = connection.getDataList<jsonJobs>(data.Funktion.ToString()).Result;
            if (r != null && r.Count > 0)
            {
                // The municipality entries are built from the jobs together with the JobGmdFilter
                // setting type. When the result is null, no municipality combo is created and
                // selGnrs stays unset.
                var gmdlist = GetGmdFilter(connection, r[0].jobs, userSetting.SettingType.JobGmdFilter);
                if (gmdlist != null)
                {
                    if (gmdlist.Any(a => a.IsSelected))
                    {
                        // Only the first selected entry becomes the restriction, so selGnrs holds
                        // a single number here even if several entries are marked.
                        selGnrs = new List<int>() { (int)gmdlist.FirstOrDefault(f => f.IsSelected)!.Value! };
                    }
                }
                jobList = new List<jobListItem>();
                foreach (jsonJobListItem job in r[0].jobs)
                {
                    var obj = new jobListItem();
                    obj.loadFromJson(connection.Gnr, true, job);
                    obj.loadTypen(r[0]);
                    obj.loadJobTypen(r[0]);
                    SetGemeindename(gmdlist, obj);
                    jobList.Add(obj);
                }
                // OriginalList is first filled with every job unfiltered. Each combo change later
                // replaces its contents through FilterJobs.
                OriginalList.AddRange(jobList);
                List<TorreviaFilterObj> comboJobTypesItemsSource = new List<TorreviaFilterObj>();
                // Value 0 is the "all" entry, and FilterJobs reads 0 as no restriction for this
                // criterion.
                comboJobTypesItemsSource.Add(new TorreviaFilterObj() { Value = 0, Text = AppResourceTexts.lblAlle });
                foreach (var typ in r[0].filter)
                {
                    comboJobTypesItemsSource.Add(new TorreviaFilterObj() { Value = typ.typid, Text = typ.bez });
                }
                List<TorreviaFilterObj> comboJobOccupationTypesItemsSource = new List<TorreviaFilterObj>();
                // The employment type combo uses the same value-0 "all" entry as the occupational
                // field combo.
                comboJobOccupationTypesItemsSource.Add(new TorreviaFilterObj() { Value = 0, Text = AppResourceTexts.lblAlle });
                foreach (var typ in r[0].jobtyps)
                {
                    comboJobOccupationTypesItemsSource.Add(new TorreviaFilterObj() { Value = typ.typid, Text = typ.bez });
                }

                if (gmdlist != null)
                {
                    comboJobFilter = new TorreviaFilterCombo(AppResourceTexts.lblGemeinde, gmdlist, AppResourceTexts.lblKeineAuswahl, true);
                    comboJobFilter.SwitchContent += (s, e) =>
                    {
                        OnSwitchContent(s, e);
                    };
                    comboJobFilter.SelectionChanged += (s, e) =>
                    {
                        if (comboJobFilter.SelectedItems != null)
                        {
                            // Every selected municipality is kept here, unlike the single value
                            // that is restored at load time.
                            selGnrs = comboJobFilter.SelectedItems.Select(a => (int)a.Value!).ToList();
                        }
                        else selGnrs = null;
                        // Only one number is saved: the first selected municipality, or 0 when the
                        // selection is null or empty.
                        SqlDatabase.setSetting<int>(connection.Gnr, userSetting.SettingType.JobGmdFilter, selGnrs != null ? selGnrs.FirstOrDefault() : 0);
                        // Clearing must come before FilterJobs because FilterJobs only appends.
                        // Without the clear, the results of the previous filter would stay in the
                        // list.
                        OriginalList.Clear();
                        FilterJobs();
                        FilterList();
                    };
                    filters.Add(comboJobFilter);
                }
                comboJobTyp = new TorreviaFilterCombo(AppResourceTexts.lblBerufsfeldFilter, comboJobTypesItemsSource);
                comboJobTyp.SwitchContent += (s, e) =>
                {
                    OnSwitchContent(s, e);
                };
                comboJobTyp.SelectionChanged += (s, e) =>
                {
                    OriginalList.Clear();
                    // SelectedItem.Value is cast to int, so every entry of this combo must carry
                    // an int value.
                    typ = (int)comboJobTyp.SelectedItem.Value!;
                    FilterJobs();
                    FilterList();
                };
                filters.Add(comboJobTyp);
                comboJobOccupationTyp = new TorreviaFilterCombo(AppResourceTexts.lblBeschaeftigungsart, comboJobOccupationTypesItemsSource);
                comboJobOccupationTyp.SwitchContent += (s, e) =>
                {
                    OnSwitchContent(s, e);
                };
                comboJobOccupationTyp.SelectionChanged += (s, e) =>
                {
                    OriginalList.Clear();
                    occupationTyp = (int)comboJobOccupationTyp.SelectedItem.Value!;
                    FilterJobs();
                    FilterList();
                };
                filters.Add(comboJobOccupationTyp);
                if (filters.Any())
                {
                    // The initial selection of the "all" entry is posted to the main thread
                    // because it changes a UI control.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        comboJobTyp.SetSelectedValue(0);
                    });
                }
                else
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    Items.AddRange(OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add));
                }
            }
        }

        /// <summary>
        /// Appends to OriginalList the jobs from jobList that match all three criteria. The
        /// municipality must be in selGnrs, or selGnrs must be null. TypIds must contain typ, or
        /// typ must be 0. JobTypIds must contain occupationTyp, or occupationTyp must be 0; jobs
        /// with no JobTypIds fail any non-zero employment type. Example: with typ 5 and
        /// occupationTyp 0, every job whose TypIds contains 5 is kept, in jobList order.
        /// </summary>
        private void FilterJobs()
        {
            // The result is reordered only when no occupational field is chosen and at least one
            // job has DatenquelleId 83. In that case the jobs with DatenquelleId 83 come first,
            // and within each group the jobs are sorted by Datum, newest first. In every other
            // case the jobList order is kept.
            if (typ == 0)
            {
                if (jobList.Any(a => a.DatenquelleId == 83))
                {
                    OriginalList.AddRange(jobList.Where(x => (selGnrs == null || selGnrs.Contains(x.onrGnrAsInt))
                    && (typ == 0 || x.TypIds.Contains(typ))
                    && (occupationTyp == 0 || (x.JobTypIds != null && x.JobTypIds.Contains(occupationTyp)))
                    ).OrderByDescending(o => o.DatenquelleId == 83).ThenByDescending(t => t.Datum).ToList());
                    return;
                }
            }
            OriginalList.AddRange(jobList.Where(x => (selGnrs == null || selGnrs.Contains(x.onrGnrAsInt))
                && (typ == 0 || x.TypIds.Contains(typ))
                && (occupationTyp == 0 || (x.JobTypIds != null && x.JobTypIds.Contains(occupationTyp)))
                ).ToList());
        }


        protected override DataTemplate GetTemplate()
        {
            return templates.JobsTemplate();
        }

        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            if (e is ItemTappedEventArgs)
            {
                jobListItem item = (jobListItem)(e as ItemTappedEventArgs).Item;
                // Tracking runs on a separate task, so the navigation below does not wait for it.
                // Any exception in the tracking code is only logged.
                new TaskFactory().StartNew(() =>
                {
                    try
                    {
                        if (Tools.piwikTracker != null)
                        {
                            var sb = new StringBuilder();
                            //setparam
                            sb.AppendFormat("&onr={0}", item.onrAsInt);
                            // For an onr of 123, the action URL becomes "v1?view=job&onr=123".
                            string actionUrl = "v1?view=" + Gem2GoHttpConnection.Gem2GoFunktion.job.ToString() +
                                sb.ToString();
                            var actionNames = new List<string> { "Job Ansicht", item.Bezeichnung, Tools.instanceConfig.MobileName + " GEM2GO" };
                            Tools.piwikTracker.trackExtraAction(40, actionUrl, actionNames, null, item.DetailUrl);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Tracking not successful: " + ex.ToString());
                    }
                });


                // Jobs with a DetailUrl open as an external link built from a menuItem, which is
                // passed as both the source and the sender. Other jobs open the job detail view,
                // with the tapped item as the source and the list's own sender item as the sender.
                if (!string.IsNullOrEmpty(item.DetailUrl))
                {
                    menuItem miExternal = new menuItem()
                    {
                        Text = "Autor",
                        onrgnr = item.onrgnr,
                        Gnr = item.Gnr,
                        DetailOnr = item.onrAsInt,
                        ExternalLink = item.DetailUrl,
                        OpenNativ = true
                    };
                    OnSwitchContent(sender, new LoadContentEventArgs()
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.externallink,
                        KachelPosition = _loaderData.KachelPosition,
                        KachelId = _loaderData.KachelId,
                        KachelGid = _loaderData.KachelGuid,
                        SourceItemData = miExternal,
                        ShowAdditionalFilter = _loaderData.ShowAdditionalFilter,
                        SenderItem = miExternal
                    });
                }
                else
                {
                    OnSwitchContent(sender, new LoadContentEventArgs()
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = this.ItemTappedFunction(),
                        KachelPosition = _loaderData.KachelPosition,
                        KachelId = _loaderData.KachelId,
                        KachelGid = _loaderData.KachelGuid,
                        SourceItemData = (itemBase)((ItemTappedEventArgs)e).Item,
                        ShowAdditionalFilter = _loaderData.ShowAdditionalFilter,
                        SenderItem = _loaderData.SenderItem
                    });
                }
            }
        }

    }


}
