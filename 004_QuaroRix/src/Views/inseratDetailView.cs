/*
 * Shows one inserat entry. loadDetailData fetches the entry by its detail numbers and loads the
 * first returned record into an inseratItem. It then adds, in order, an optional file action, the
 * header, the action grid, an address block, an optional contact expander and an optional HTML
 * body.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views;

public class inseratDetailView : MasterDetailView
{
    /// <summary>
    /// Stays null until a load returns at least one record.
    /// </summary>
    private inseratItem itemData { get; set; } = null;

    public inseratDetailView()
        : base(false, null, true, false)
    {

    }

    /// <summary>
    /// Sharing is offered for every inserat, whether or not loading succeeded.
    /// </summary>
    public override bool CanShare()
    {
        return true;
    }

    protected override void loadDetailData(Gem2GoHttpConnection connection, MasterDetailView.DetailLoadingData data)
    {
        // The call blocks on .Result until the request finishes. The function name, detail number
        // and group number are sent as the query values.
        var res = connection.getDataList<Json.jsonInseratListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
            new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;

        // On a null or empty result nothing is added, so the page stays empty; extra records
        // beyond the first are ignored.
        if (res != null && res.Count > 0)
        {
            //Item-Daten zuweisen
            itemData = new inseratItem();
            itemData.loadFromJson(connection.Gnr, false, res[0]);

            if (!String.IsNullOrEmpty(itemData.Datei))
            {
                // The file action must be added before LoadStartElements, because its
                // !hasActionBarItems() argument depends on whether this action exists.
                addActionBarItem(ActionType.File,
                                new FileData()
                                {
                                    FileUrl = itemData.Datei,
                                    FileSize = itemData.DateiSize,
                                    FileBez = itemData.DateiBez,
                                    FileExtension = itemData.DateiExtension,
                                    SenderItem = itemData,
                                    TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.inserat
                                }, AppResourceTexts.lblFile);
            }


            // A subtitle is shown with the date label in front, e.g. "Datum: " plus the subtitle;
            // a null subtitle shows no line.
            LoadStartElements(itemData.Image, itemData.Title, itemData.SubTitle != null? AppResourceTexts.lblDatum + ": " + itemData.SubTitle : null, !hasActionBarItems(), true, false, null, false, null, null);

            addActionsGrid(false);

            //Addresse:
            addContactBlock(new ContactBlockData()
            { 
                Header = AppResourceTexts.contactAdress,
                EMail = itemData.Email, 
                Web = itemData.Link,
                WebBez = itemData.LinkBez
            }, ContactBlockVerwendung.Adresse);


            //Kontakt
            if (!String.IsNullOrEmpty(itemData.Kontakt))
            {
                // The contact text is rendered as HTML inside a collapsible block.
                addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAUserCircle, AppResourceTexts.lblKontakt, itemData.Kontakt, false);

            }

            if (!String.IsNullOrEmpty(itemData.Text))
            {
                // The body text goes into its own full-width web view after all other blocks.
                var tmp = new QuaroRix.BelraZo.TorreviaWebView(false, false, true) { HtmlBodyContent = itemData.Text };
                addContainer(ContainerType.FullWidth, tmp);
            }

        }
    }
}
