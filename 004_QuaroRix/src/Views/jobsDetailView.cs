/*
 * Shows one job offer as a detail page. When the loading data carries no jobListItem, the job is
 * fetched from the server by its detail number and municipality number, converted, and stored back
 * into data.SourceItem. Otherwise the item handed over from the list is used as is. From that item
 * the page is built top to bottom: an optional file action, the header, the action grid, the
 * contact block, icon rows for company, employment types and salary, an expander of occupational
 * fields, and the HTML teaser. If no jobListItem is available after fetching, nothing is added to
 * the page.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using QuaroRix.Views;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

namespace QuaroRix.Views

{
    public class jobsDetailView : MasterDetailView
    {
        private jobListItem itemData { get; set; }
        public jobsDetailView(string typId = null) : base(false, null, true, false)
        {
            
        }

        public override bool CanShare()
        {
            return true;
        }

        /// <summary>
        /// The fetch step and the build step run one after the other. The build step reads
        /// data.SourceItem, so after a successful fetch both paths go through the same rendering
        /// code.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            if (data != null)
            {
                if (data.SourceItem == null || data.SourceItem is not jobListItem)
                {
                    // The detail number and municipality number are sent as request parameters.
                    // .Result waits synchronously for the response, so the item is set before the
                    // build step below checks it.
                    var r = connection.getDataList<jsonJobs>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
                    if (r != null && r.Count > 0)
                    {
                        var jobs = new List<jobListItem>();
                        // Every job in the first result is converted, but only the first one is
                        // shown. If the response holds an empty jobs list, nothing is shown.
                        foreach (jsonJobListItem job in r[0].jobs)
                        {
                            var obj = new jobListItem();
                            obj.loadFromJson(connection.Gnr, false, job);
                            // Both type loaders receive the whole response object rather than the
                            // single job, so they read data from beyond the job's own fields.
                            obj.loadTypen(r[0]);
                            obj.loadJobTypen(r[0]);
                            jobs.Add(obj);
                        }
                        if (jobs.Count > 0) data.SourceItem = jobs[0];
                    }
                }

            }
            if (data != null && data.SourceItem is jobListItem)
            {
                itemData = data.SourceItem as jobListItem;
                if (!string.IsNullOrEmpty(itemData.Datei))
                {
                    // This action is added before the header is built because LoadStartElements
                    // below receives !hasActionBarItems(), so the header call depends on whether
                    // this file action exists.
                    addActionBarItem(ActionType.File, new FileData() { FileUrl = itemData.Datei, FileSize = itemData.Dateisize, FileBez = itemData.Dateibez, FileExtension = itemData.DateiExtension, SenderItem = itemData, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.job }, AppResourceTexts.lblFile);
                }
                // The date is converted to local time and printed as a two-digit day, a two-digit
                // month and a four-digit year, separated by dots.
                LoadStartElements(null, itemData.Title, itemData.Datum.ToLocalTime().ToString("dd.MM.yyyy"), !hasActionBarItems(), true, false);
                addActionsGrid();
                addContactBlock(new ContactBlockData() { Header = AppResourceTexts.contactAdress, Ort = itemData.Ortname, Web = itemData.DetailUrl, Latitude = itemData.Latitude, Longitude = itemData.Longitude }, MasterDetailView.ContactBlockVerwendung.Adresse);
                if (!string.IsNullOrEmpty(itemData.FirmenName))
                {
                    addContainerTorreviaIconDetail(MasterDetailView.ContainerType.Content, FontAwesome.FABuilding, itemData.FirmenName, false);
                }

                // Example: the values Full-time and Part-time are joined as "Full-time, Part-time,
                // ". The two TrimEnd calls then strip the trailing space and then the trailing
                // comma, leaving "Full-time, Part-time".
                if (itemData.JobTypIdsTyps != null && itemData.JobTypIdsTyps.Count > 0)
                {
                    var text = "";
                    foreach (var typ in itemData.JobTypIdsTyps)
                    {
                        text += typ.Value + ", ";
                    }
                    text = text.TrimEnd(' ').TrimEnd(',');
                    addContainerTorreviaIconDetail(MasterDetailView.ContainerType.Content, FontAwesome.FAClock, text, false);
                }
                if (!string.IsNullOrWhiteSpace(itemData.Salary))
                {
                    addContainerTorreviaIconDetail(MasterDetailView.ContainerType.Content, FontAwesome.FASackDollar, itemData.Salary, false);
                }
                
                    
                if (itemData.JobTyps != null && itemData.JobTyps.Count > 0)
                {
                    // Each occupational field gets its own label in a vertical stack. That stack
                    // becomes the body of a collapsible expander instead of a single joined line.
                    VerticalStackLayout text = new VerticalStackLayout();

                    foreach (var typ in itemData.JobTyps)
                    {
                        TextLabel lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                        lbl.Text = typ.Value;
                        text.Children.Add(lbl);
                    }
                    addContainerExpander(ContainerType.Content, FontAwesome.FAInfoCircle, AppResourceTexts.lblBerufsfelder, text, false, null, LayoutSettings.LabelLayout.None, LayoutSettings.IconTextLabelLayout.None, true);
                }
                if (!string.IsNullOrEmpty(itemData.Teaser))
                {
                    // The teaser is treated as HTML and rendered in a full-width web view, which
                    // is the last element added.
                    TorreviaWebView webView = new TorreviaWebView();
                    webView.HtmlBodyContent = itemData.Teaser;
                    addContainer(MasterDetailView.ContainerType.FullWidth, webView, true);
                }
            }
        }
    }
}
