/*
 * Shows one funding entry. loadDetailData fetches the entry by its detail number and group number,
 * then adds an optional file action, the title and image, the HTML text, and tabs listing the
 * linked persons and forms. Taps inside those tabs go to the two-argument DoSwitchContent. It
 * opens a person through the generic view, a form whose URL points at getdocument.ashx as a file,
 * and any other form URL as a web page.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using System.Collections.Specialized;

namespace QuaroRix.Views
{
    public class foerderungDetailView : MasterDetailView
    {
        /// <summary>
        /// Stays null until loadDetailData receives at least one row.
        /// </summary>
        private foerderungItem itemData { get; set; }
        public foerderungDetailView() : base(false, null, true, false)
        {

        }
        public override bool CanShare()
        {
            return true;
        }

        /// <summary>
        /// Opens the tapped item in the generic view for the given function. It keeps the tile
        /// position of the current loader data, and the tapped item must be an itemBase or the cast
        /// throws.
        /// </summary>
        protected virtual void DoSwitchContent(object sender, EventArgs e, Gem2GoHttpConnection.Gem2GoFunktion fnkt)
        {
            if (e is ItemTappedEventArgs)
            {
                OnSwitchContent(sender, new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = fnkt,
                    KachelPosition = _loaderData.KachelPosition,
                    SourceItemData = (itemBase)((ItemTappedEventArgs)e).Item,
                });
            }
        }
        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            if (e is ItemTappedEventArgs)
            {
                object item = ((ItemTappedEventArgs)e).Item;
                // Exact type comparisons, so a subclass of personItem or formularItem matches
                // neither branch and the tap is ignored.
                if (item.GetType() == typeof(personItem))
                {
                    DoSwitchContent(sender, e, Gem2GoHttpConnection.Gem2GoFunktion.person);
                }
                else if (item.GetType() == typeof(formularItem))
                {
                    formularItem f = (formularItem)item;
                    // A form without a URL does nothing when tapped.
                    if (f.Url != null)
                    {
                        // Case-insensitive check: a URL such as ".../GetDocument.ashx?id=5" opens
                        // as a file with the form's name, size and extension, and any other URL
                        // opens as a web page.
                        if (f.Url.ToLower().Contains("getdocument.ashx"))
                        {
                            OnSwitchContent(this, new ActionLoadEventArgs { TypeOfAction = ActionType.File, ActionValue = new FileData { FileBez = f.Bezeichnung, FileUrl = f.Url, FileSize = f.Dateisize, FileExtension = f.Dateiextension } });
                        }
                        else
                        {
                            OnSwitchContent(this, new ActionLoadEventArgs { TypeOfAction = ActionType.Web, ActionValue = f.Url });
                        }
                    }
                }

            }

        }

        protected override void loadDetailData(QuaroRix.Data.Gem2GoHttpConnection connection, MasterDetailView.DetailLoadingData data)
        {

            // Blocks on .Result for the request, keyed by detailonr and onrgnr. Only the first
            // returned row is used, and a null or empty result leaves the page with no content.
            List<jsonFoerderungListItem> items = connection.getDataList<jsonFoerderungListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
            if (items != null && items.Count > 0)
            {
                this.itemData = new foerderungItem();
                this.itemData.loadFromJson(connection.Gnr, false, items[0]);

                if (!String.IsNullOrEmpty(this.itemData.datei))
                {
                    // The file action is added before LoadStartElements so hasActionBarItems
                    // already counts it. Its negated result is passed on as the last argument.
                    addActionBarItem(ActionType.File, new FileData { FileUrl = this.itemData.datei, FileSize = this.itemData.dateisize, FileBez = this.itemData.dateibez, FileExtension = this.itemData.dateiExtension, SenderItem = this.itemData, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.foerderung }, AppResourceTexts.lblFile, null, null, false);
                }

                LoadStartElements(this.itemData.Image, this.itemData.Title, null, !hasActionBarItems());

                addActionsGrid(false);

                // The web view is added only when the entry has text. On iOS it gets
                // NoWebViewResize and fill-and-expand layout options.
                if (!String.IsNullOrEmpty(this.itemData.text))
                {
                    TorreviaWebView wv = new TorreviaWebView(false, false, true, null)
                    {
                        NoBounces = true
                    };

                    if (DeviceInfo.Platform == DevicePlatform.iOS)
                    {
                        wv.NoWebViewResize = true;
                        wv.VerticalOptions = LayoutOptions.FillAndExpand;
                        wv.HorizontalOptions = LayoutOptions.FillAndExpand;
                    }

                    base.addContainer(ContainerType.FullWidth, wv, true, true, false);
                    wv.HtmlBodyContent = this.itemData.text;
                }


                List<groupTabItem> listGroupTabs = new List<groupTabItem>();
                TorreviaTemplates templates = new TorreviaTemplates();
                // One template set serves both tabs, and its Clicked event feeds the two-argument
                // DoSwitchContent.
                templates.Clicked += DoSwitchContent;

                if (this.itemData.personen != null && this.itemData.personen.Count > 0)
                {
                    groupTabItem pgroup = new groupTabItem(AppResourceTexts.lblMitarbeiter, templates.BasicTemplate());
                    pgroup.AddRange(this.itemData.personen, NotifyCollectionChangedAction.Add);
                    listGroupTabs.Add(pgroup);
                }

                if (this.itemData.formulare != null && this.itemData.formulare.Count > 0)
                {
                    groupTabItem fgroup = new groupTabItem(AppResourceTexts.lblFormulare, templates.BasicTemplate());
                    // The forms are copied one by one into a List<formularItem> before they are
                    // handed to AddRange.
                    List<formularItem> ftList = new List<formularItem>();
                    foreach (formularItem item in this.itemData.formulare)
                    {
                        ftList.Add(item);
                    }
                    fgroup.AddRange(ftList, NotifyCollectionChangedAction.Add);
                    listGroupTabs.Add(fgroup);
                }

                

                // The tab view is added only when at least one tab has items; with neither persons
                // nor forms nothing is added.
                if (listGroupTabs.Any())
                {
                    TorreviaTabView tabViews = new TorreviaTabView(listGroupTabs);
                    base.addContainer(ContainerType.FullWidth, tabViews, true, true, false);
                }

            }
        }
    }
}
