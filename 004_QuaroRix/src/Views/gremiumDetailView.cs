/*
 * Builds the detail page for one gremium record. loadDetailData fetches the record, then fetches
 * up to three person lists in parallel, one per member type id. It waits for all of them, then
 * adds a header, an optional HTML text block and a tab view to the page. Tabs are built from the
 * board persons stored on the record and from the three fetched lists, and any tab that would be
 * empty is left out. A tap on a person in any tab reaches DoSwitchContent through the template's
 * Clicked event and opens the generic person view.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using System.Collections.Specialized;

namespace QuaroRix.Views;

public class gremiumDetailView : MasterDetailView
{
    /// <summary>
    /// Holds the record built by loadDetailData. It stays unset until a fetch returns at least one
    /// entry.
    /// </summary>
    gremiumItem itemData { get; set;}

    public gremiumDetailView() : base(false, null, true, false)
    {
    }

    /// <summary>
    /// Returns true unconditionally, so sharing is offered even before itemData has been loaded.
    /// </summary>
    public override bool CanShare()
    {
        return true;
    }

    /// <summary>
    /// Raises OnSwitchContent to the generic view with the given function, passing the current tile
    /// position and the tapped item as the source. Other EventArgs types are ignored. The cast to
    /// itemBase throws if a tapped item is not one.
    /// </summary>
    protected virtual void DoSwitchContent(object sender, EventArgs e, Gem2GoHttpConnection.Gem2GoFunktion fnkt)
    {
        if (e is ItemTappedEventArgs ettp)
        {
            OnSwitchContent(sender, new Events.LoadContentEventArgs() { Target = Events.LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = fnkt, KachelPosition = _loaderData.KachelPosition, SourceItemData = (itemBase)ettp.Item });
        }

    }

    /// <summary>
    /// The check compares exact runtime types, so only items whose type is exactly personItem are
    /// forwarded; subclasses and all other item types do nothing.
    /// </summary>
    protected override void DoSwitchContent(object sender, EventArgs e)
    {
        if (e is ItemTappedEventArgs args)
            if (args.Item.GetType() == typeof(personItem))
            {
                DoSwitchContent(sender, e, Gem2GoHttpConnection.Gem2GoFunktion.person);
            }
    }


    protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
    {
        // Blocks on .Result until the request completes. If the result is null or empty, the whole
        // method adds nothing to the page.
        List<jsonGremiumItem> gremiumlist = connection.getDataList<jsonGremiumItem>(data.Funktion.ToString(),
                new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;

        if (gremiumlist != null && gremiumlist.Count > 0)
        {
            this.itemData = new gremiumItem();
            // Only the first returned entry is used; any further entries are ignored.
            itemData.loadFromJson(connection.Gnr, false, gremiumlist[0]);

            List<personItem> MitgliederSqlList;
            List<personItem> ErsatzmitgliederSqlList;
            List<personItem> BeratendeMitgliederSqlList;

            MitgliederSqlList = new List<personItem>();
            ErsatzmitgliederSqlList = new List<personItem>();
            BeratendeMitgliederSqlList = new List<personItem>();

            // Each list below is written by exactly one task, and all tasks are awaited before any
            // list is read.
            List<Task> taskList = new();

            // Each show flag on the record decides whether its list is requested. The typ
            // parameter comes from the matching type id on the first JSON entry, while onrgnr is
            // the same value used for the record fetch.
            if (itemData.showMitglieder)
            {

                taskList.Add(Task.Run(async () =>
                {
                    var mitgliederJsonList = await connection.getDataList<jsonFuehrungsPersonListItem>(Gem2GoHttpConnection.Gem2GoFunktion.personlistgremium.ToString(),
                        new KeyValuePair<string, string>("detailonr", gremiumlist[0].onrAsInt.ToString()),
                        new KeyValuePair<string, string>("typ", gremiumlist[0].mitgliedertypid.ToString()),
                        new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()));

                    if (mitgliederJsonList != null)
                    {
                        foreach (jsonFuehrungsPersonListItem jsonitem in mitgliederJsonList)
                        {
                            fuehrungspersonItem newItem = new fuehrungspersonItem();
                            newItem.loadFromJson(connection.Gnr, true, jsonitem);
                            // Only the first Person of each entry is kept, and entries without a
                            // person are skipped. A result of three entries where one has an empty
                            // Person list yields two members.
                            if (newItem.Person != null && newItem.Person.Count > 0)
                            {
                                MitgliederSqlList.Add(newItem.Person[0]);
                            }
                        }
                    }
                }));
            } if (itemData.showMitgliederErsatz)
            {
                taskList.Add(Task.Run(async () =>
                {

                    var mitgliederErsatzPersonJsonList = await connection.getDataList<jsonFuehrungsPersonListItem>(Gem2GoHttpConnection.Gem2GoFunktion.personlistgremium.ToString(),
                        new KeyValuePair<string, string>("detailonr", gremiumlist[0].onrAsInt.ToString()),
                        new KeyValuePair<string, string>("typ", gremiumlist[0].ersatzmitgliedertypid.ToString()),
                        new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()));

                    if (mitgliederErsatzPersonJsonList != null)
                    {
                        foreach (jsonFuehrungsPersonListItem jsonitem in mitgliederErsatzPersonJsonList)
                        {
                            fuehrungspersonItem newItem = new fuehrungspersonItem();
                            newItem.loadFromJson(connection.Gnr, true, jsonitem);
                            if (newItem.Person != null && newItem.Person.Count > 0)
                            {
                                ErsatzmitgliederSqlList.Add(newItem.Person[0]);
                            }
                        };
                    }
                }));

            } if (itemData.showMitgliederBeratung)
            {
                taskList.Add(Task.Run(async () =>
                {
                    var mitgliederBeratendPersonJsonList = await connection.getDataList<jsonFuehrungsPersonListItem>(Gem2GoHttpConnection.Gem2GoFunktion.personlistgremium.ToString(),
                        new KeyValuePair<string, string>("detailonr", gremiumlist[0].onrAsInt.ToString()),
                        new KeyValuePair<string, string>("typ", gremiumlist[0].beratendemitgliedertypid.ToString()),
                        new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()));

                    if (mitgliederBeratendPersonJsonList != null)
                    {
                        foreach (jsonFuehrungsPersonListItem jsonitem in mitgliederBeratendPersonJsonList)
                        {
                            fuehrungspersonItem newItem = new fuehrungspersonItem();
                            newItem.loadFromJson(connection.Gnr, true, jsonitem);
                            if (newItem.Person != null && newItem.Person.Count > 0)
                            {
                                BeratendeMitgliederSqlList.Add(newItem.Person[0]);
                            }
                        }
                    }
                }));
            }

            // Blocks until every started fetch finishes. If any task throws, WaitAll raises an
            // AggregateException and none of the page content below is built.
            Task.WaitAll(taskList.ToArray());


            // The header is built only after the member fetches have completed.
            LoadStartElements(itemData.foto, itemData.Title, headerSubTitle: null,
                true, true, false, null);

            // The text block is added only when the record has non-empty HTML text.
            if (!String.IsNullOrEmpty(itemData.text))
            {
                TorreviaWebView text = new TorreviaWebView(false, false, true, null);
                text.HtmlBodyContent = itemData.text;
                addContainer(ContainerType.FullWidth, text, true, true, false);
            }



            // The board tab takes the first entry of obmann, obmannStv and schriftfuehrer, in that
            // order, skipping any field that is null or empty.
            List<personItem> vorstandList = new List<personItem>();

            if (itemData.obmann != null && itemData.obmann.Count > 0) { vorstandList.Add(itemData.obmann[0]); }

            if (itemData.obmannStv != null && itemData.obmannStv.Count > 0) { vorstandList.Add(itemData.obmannStv[0]); }

            if (itemData.schriftfuehrer != null && itemData.schriftfuehrer.Count > 0) { vorstandList.Add(itemData.schriftfuehrer[0]); }

            List<groupTabItem> groupTabs = new List<groupTabItem>();

            // One template instance serves all tabs. Its Clicked event is wired to the
            // two-argument DoSwitchContent override, which filters for person taps.
            TorreviaTemplates rt = new TorreviaTemplates();
            rt.Clicked += this.DoSwitchContent;

            if (vorstandList.Count > 0)
            {
                // KategorieText is overwritten with ParteiBez on each person before they are added
                // to the tab.
                vorstandList.ForEach(f => f.KategorieText = f.ParteiBez);
                // The tab title falls back to the resource label only when vorstandbez is null; an
                // empty string is kept as it is.
                groupTabItem newTab = new groupTabItem(itemData.vorstandbez ?? AppResourceTexts.lblVorstand, rt.BasicTemplate(true, true, false), Gem2GoHttpConnection.Gem2GoFunktion.person);
                newTab.AddRange(vorstandList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                groupTabs.Add(newTab);
            }

            // The null checks always pass here because all three lists were created above, so only
            // the count decides whether a tab is added.
            if (MitgliederSqlList != null && MitgliederSqlList.Count > 0)
            {
                MitgliederSqlList.ForEach(f => f.KategorieText = f.ParteiBez);
                groupTabItem newTab = new groupTabItem(itemData.mitgliederbez ?? AppResourceTexts.lblMitglieder, rt.BasicTemplate(true, true, false), Gem2GoHttpConnection.Gem2GoFunktion.person);
                newTab.AddRange(MitgliederSqlList, NotifyCollectionChangedAction.Add);
                groupTabs.Add(newTab);
            }

            if (ErsatzmitgliederSqlList != null && ErsatzmitgliederSqlList.Count > 0)
            {
                ErsatzmitgliederSqlList.ForEach(f => f.KategorieText = f.ParteiBez);
                groupTabItem newTab = new groupTabItem(itemData.mitgliederErsatzbez ?? AppResourceTexts.lblErsatzmitglieder, rt.BasicTemplate(true, true, false), Gem2GoHttpConnection.Gem2GoFunktion.person);
                newTab.AddRange(ErsatzmitgliederSqlList, NotifyCollectionChangedAction.Add);
                groupTabs.Add(newTab);
            }

            if (BeratendeMitgliederSqlList != null && BeratendeMitgliederSqlList.Count > 0)
            {
                BeratendeMitgliederSqlList.ForEach(f => f.KategorieText = f.ParteiBez);
                groupTabItem newTab = new groupTabItem(itemData.beratendemitgliederbez ?? AppResourceTexts.lblBeratendeMitglieder, rt.BasicTemplate(true, true, false), Gem2GoHttpConnection.Gem2GoFunktion.person);
                newTab.AddRange(BeratendeMitgliederSqlList, NotifyCollectionChangedAction.Add);
                groupTabs.Add(newTab);
            }

            // The tab view is added only when at least one tab has persons; otherwise the page
            // shows just the header and text.
            if (groupTabs.Any())
            {
                TorreviaTabView tabView = new(groupTabs, true, false, false, false, false, false);
                addContainer(ContainerType.FullWidth, tabView, true, true, false);
            }

        }


    }
}
