/*
 * Shows one notdienstItem taken from the loading data: title and subtitle, an optional times
 * expander, an address contact block and optional HTML info. The item is kept in itemData, which
 * getOnMapClickData turns into a single map pin, so map data exists only after loadDetailData has
 * accepted an item.
 */
using QuaroRix.Data;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views;

public class notdienstDetailView : MasterDetailView
{

    private notdienstItem itemData { get; set; }

    public notdienstDetailView(string typId = null)
        : base(false, useToolbar: null, useNavigationBar: true)
    {
    }

    public override bool CanShare() { return true; }
    /// <summary>
    /// Returns null before an item is loaded; otherwise returns one pin with the item's coordinates
    /// and Title.
    /// </summary>
    public override mapViewData getOnMapClickData()
    {
        if (itemData == null)
            return null;

        mapViewData result = new mapViewData()
        {
            Pins = new List<mapViewDataPin>()
        };
        result.Pins.Add(new mapViewDataPin()
        {
            Latitude = itemData.Latitude,
            Longitude = itemData.Longitude,
            PinTitle = itemData.Title
        });
        return result;
    }

    protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
    {

        // Null data, or any other SourceItem type, leaves the view without a header or content.
        if (data != null && data.SourceItem is notdienstItem)
        {
            itemData = (data.SourceItem) as notdienstItem;

            // These settings are changed on the SourceItem object itself, since the as-cast keeps
            // the same reference.
            itemData.IsList = false;
            itemData.AllDayLongFormatString = AppResourceTexts.lblAllDay;
            itemData.UntilEndOfDayFormatString = AppResourceTexts.lblTimeFrom;

            // HEADER DATA
            base.LoadStartElements(null, itemData.Title, itemData.SubTitle, !hasActionBarItems());
            addActionsGrid(false);

            // The times expander and the info web view further down appear only for non-empty
            // strings.
            if (!string.IsNullOrEmpty(itemData.Zeiten))
            {
                addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAClock, AppResourceTexts.lblNotdienstZeiten, itemData.Zeiten, false);
            }

            // The address block is always added, whichever of its fields are empty.
            addContactBlock(new ContactBlockData() { Header = AppResourceTexts.contactAdress, 
                Vorname = itemData.Vorname, 
                Nachname = itemData.Name,
                TitelVorangestellt = itemData.Titel,
                Telefon1 = itemData.Tel,
                Strasse = itemData.Strasse,
                Hausnummer = itemData.HNr,
                Plz = itemData.Plz,
                Ort = itemData.Ort,
                Latitude = itemData.Latitude,
                Longitude = itemData.Longitude
            }, ContactBlockVerwendung.Adresse);


            if (!string.IsNullOrEmpty(itemData.Info))
            {
                TorreviaWebView webView = new TorreviaWebView(false, false, true);
                webView.HtmlBodyContent = (itemData.Info);
                addContainer(MasterDetailView.ContainerType.FullWidth, webView, true, true);
            }

        }

    }
}
