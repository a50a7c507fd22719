/*
 * Shows the detail page of a responsibility and routes taps on its related items. loadDetailData
 * fetches one record and adds a file action when that record carries a file. It then builds the
 * start area, the HTML text and up to four tabs of related entries, with taps in those tabs wired
 * to DoSwitchContent. DoSwitchContent inspects the exact runtime type of the tapped item and
 * either opens another generic view for the matching function or raises a web or file action.
 */
using QuaroRix.Json;
using QuaroRix.Sql;
using static QuaroRix.Data.Gem2GoHttpConnection;
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Templates;
using QuaroRix.Texts;
using QuaroRix.Events;

namespace QuaroRix.Views;
#nullable enable

public class zustaendigkeitDetailView : MasterDetailView
{
    #region private Methoden
    /// <summary>
    /// Record loaded by the last successful loadDetailData; stays null when the response is null or
    /// holds other than one entry.
    /// </summary>
    zustaendigkeitItem? itemData { get; set; } = null;
    #endregion

    public zustaendigkeitDetailView() : base(false, null, true)
    {
    }

    public override bool CanShare()
    {
        return true;
    }

    /// <summary>
    /// Opens the generic view for fnkt with the tapped item as source and the current tile position
    /// from _loaderData; events other than item taps are ignored.
    /// </summary>
    protected virtual void DoSwitchContent(object? sender, EventArgs e, Gem2GoFunktion fnkt)
    {
        if (e is ItemTappedEventArgs eItemTapped)
        {
            OnSwitchContent(sender, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = fnkt, KachelPosition = _loaderData.KachelPosition, SourceItemData = (itemBase)eItemTapped.Item });
        }
    }
    protected override void DoSwitchContent(object? sender, EventArgs e)
    {
        if (e is ItemTappedEventArgs eItemTapped)
        {
            var evItem = eItemTapped.Item;
            // Types are compared exactly, so an instance of a subclass matches none of these
            // branches and the tap does nothing.
            if (evItem.GetType() == typeof(personItem))
            {
                DoSwitchContent(sender, e, Gem2GoFunktion.person);
            }
            else if (evItem.GetType() == typeof(foerderungItem))
            {
                DoSwitchContent(sender, e, Gem2GoFunktion.foerderung);
            }
            else if (evItem.GetType() == typeof(formularItem))
            {
                formularItem fi = (formularItem)evItem;
                if (fi.Url is not null)
                {
                    // The check is case-insensitive: URLs containing getdocument.ashx are raised
                    // as file actions with name, size and extension, and all others as web
                    // actions. A null Url does nothing.
                    if (fi.Url.ToLower().Contains("getdocument.ashx"))
                    {
                        OnSwitchContent(this, new ActionLoadEventArgs() { TypeOfAction = ActionType.File, ActionValue = new FileData() { FileBez = fi.Bezeichnung, FileUrl = fi.Url, FileSize = fi.Dateisize, FileExtension = fi.Dateiextension } });
                        return;
                    }
                    OnSwitchContent(this, new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = fi.Url });
                }
            }
            else if (evItem.GetType() == typeof(zustaendigkeitItem))
            {
                // Unlike the other generic-view branches, this one sets no KachelPosition.
                OnSwitchContent(sender, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoFunktion.zustaendigkeit, SourceItemData = (itemBase)evItem });
            }
            else if (evItem.GetType() == typeof(verordnungItem))
            {
                DoSwitchContent(sender, e, Gem2GoFunktion.verordnung);
            }
            else if (evItem.GetType() == typeof(gebuehrItem))
            {
                // A fee marked nurzustaendigkeit with a positive zustaendigkeitOnr opens that
                // responsibility instead. Its onr is overwritten in place with that number, e.g.
                // zustaendigkeitOnr 57 makes onr "57", so the target loads that record.
                if (((gebuehrItem)evItem).nurzustaendigkeit && ((gebuehrItem)evItem).zustaendigkeitOnr > 0)
                {
                    gebuehrItem gi = (gebuehrItem)evItem;
                    gi.onr = gi.zustaendigkeitOnr.ToString();
                    OnSwitchContent(sender, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoFunktion.zustaendigkeit, SourceItemData = gi });
                }
                else
                {
                    OnSwitchContent(sender, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoFunktion.gebuehr, SourceItemData = (itemBase)evItem });
                }
            }
            else if (evItem.GetType() == typeof(zustaendigkeitObjectItem))
            {
                string? zotyp = ((zustaendigkeitObjectItem)evItem).ObjektTyp;
                if (!string.IsNullOrEmpty(zotyp))
                {
                    // An ObjektTyp starting with http is opened as a web address; any other
                    // non-empty value opens the foerderung view, and a null or empty one does
                    // nothing.
                    if (zotyp.StartsWith("http"))
                    {
                        OnSwitchContent(this, new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = zotyp });
                        return;
                    }
                    DoSwitchContent(sender, e, Gem2GoFunktion.foerderung);
                }
            }
        }
    }

    protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
    {
        var tmpList = connection.getDataList<jsonZustaendigkeitListItem>
            (data.Funktion.ToString(), new("detailonr", data.DetailOnr.ToString()), new("onrgnr", data.DetailOnrGnr.ToString())).Result;
        // Nothing is built unless exactly one record comes back.
        if (tmpList is not null && tmpList.Count == 1)
        {
            itemData = new();
            itemData.loadFromJson(connection.Gnr, false, tmpList[0]);
            if (!string.IsNullOrEmpty(itemData.Datei))
            {
                // The file action is added before LoadStartElements, because the subtitle only
                // wraps when no action bar items exist.
                addActionBarItem(ActionType.File, new FileData() { FileUrl = itemData.Datei, FileSize = itemData.DateiSize, FileBez = itemData.DateiBez, FileExtension = itemData.DateiExtension, SenderItem = itemData, TargetFunktion = Gem2GoFunktion.zustaendigkeit }, AppResourceTexts.lblFile);
            }
            //load DetailView Start-Bereich
            LoadStartElements(headerImage: itemData.Image, headerTitle: itemData.Title, headerSubTitleLineWrap: !hasActionBarItems());
            addActionsGrid();

            if (!string.IsNullOrEmpty(itemData.Text))
            {
                TorreviaWebView wview = new(false, false, true, null);
                wview.HtmlBodyContent = itemData.Text;
                addContainer(ContainerType.FullWidth, wview, true, true);
            }
            // Tabs appear in a fixed order (lblFoerderungen, lblMitarbeiter,
            // lblWeitereInformationen, then lblFormulare), and a null or empty collection adds no
            // tab.
            List<groupTabItem> groupTabItems = [];
            TorreviaTemplates templates = new();
            // Taps inside every tab go through the overridden DoSwitchContent above.
            templates.Clicked += DoSwitchContent;
            if (itemData.Foerderungen is not null)
            {
                if (itemData.Foerderungen.Count > 0)
                {
                    groupTabItem gti = new(AppResourceTexts.lblFoerderungen, templates.BasicTemplate(true));
                    gti.AddRange(itemData.Foerderungen);
                    groupTabItems.Add(gti);
                }
            }
            if (itemData.Personen is not null)
            {
                if (itemData.Personen.Count > 0)
                {
                    groupTabItem gti = new(AppResourceTexts.lblMitarbeiter, templates.BasicTemplate(true));
                    gti.AddRange(itemData.Personen);
                    groupTabItems.Add(gti);
                }
            }
            if (itemData.Objekts is not null)
            {
                if (itemData.Objekts.Count > 0)
                {
                    groupTabItem gti = new(AppResourceTexts.lblWeitereInformationen, templates.BasicTemplate(true));
                    gti.AddRange(itemData.Objekts);
                    groupTabItems.Add(gti);
                }
            }
            if (itemData.Formulare is not null)
            {
                if (itemData.Formulare.Count > 0)
                {
                    groupTabItem gti = new(AppResourceTexts.lblFormulare, templates.BasicTemplate(true));
                    // Each form entry is copied into a list typed as formularItem before being
                    // added to the tab.
                    List<formularItem> tmpList2 = [];
                    foreach (formularItem fi in itemData.Formulare)
                    {
                        tmpList2.Add(fi);
                    }
                    gti.AddRange(tmpList2);
                    groupTabItems.Add(gti);
                }
            }
            // The tab view is added only when at least one tab has entries.
            if (groupTabItems.Any())
            {
                TorreviaTabView tview = new(groupTabItems, true);
                addContainer(ContainerType.FullWidth, tview, true, true);
            }
        }
    }
}
