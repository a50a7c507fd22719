/*
 * Loads a single notification and shows its title, its date and its HTML body. loadDetailData asks
 * the server for data.Funktion with the detail ids, a push id and a device id, and blocks until
 * the reply arrives. Only a reply with exactly one entry builds a notificationItem; a null reply
 * or any other count adds nothing to the view.
 */
namespace QuaroRix.Views;

using Data;
using Sql;
using Json;
using Events;

public class mitteilungenDetailView : MasterDetailView
{
    /// <summary>
    /// Image Converter
    /// </summary>
    protected QuaroRix.Converters.ImageSourceValueConverter imageSrcConverterList;

    public mitteilungenDetailView() :
        base(false, "Mitteilungen", true, false)
    {
        // The converter is a square 7% of the container width, truncated to an int: a width of 400
        // gives 28 by 28.
        imageSrcConverterList = new QuaroRix.Converters.ImageSourceValueConverter
        {
            PreferedWidth = (int)(QuaroRix.LayoutDimensions.Instance.appContainerWidth * 0.07),
            PreferedHeight = (int)(QuaroRix.LayoutDimensions.Instance.appContainerWidth * 0.07)
        };
    }

    /// <summary>
    /// shareable
    /// </summary>
    public override bool CanShare()
    {
        return false;
    }

    /// <summary>
    /// Startdaten laden
    /// </summary>
    protected override void loadDetailData(
            Gem2GoHttpConnection connection, DetailLoadingData data)
    {
        Gem2GoHttpConnection.Gem2GoFunktion funktion = data.Funktion;

        // .Result blocks this thread until the request finishes. If the push id is null, the empty
        // GUID string is sent. The device id falls back to the registration id and is URL-escaped.
        List<jsonNotificationListItem> jsonNews = connection.getDataList<jsonNotificationListItem>(funktion.ToString(),
                new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()),
                new KeyValuePair<string, string>("pgid", Gem2GoHttpConnection.PushGid != null ? Gem2GoHttpConnection.PushGid : System.Guid.Empty.ToString()),
                new KeyValuePair<string, string>("deviceId", System.Uri.EscapeDataString(Gem2GoHttpConnection.AppUniqueDeviceId != null ? Gem2GoHttpConnection.AppUniqueDeviceId : Gem2GoHttpConnection.DeviceRegistrationId)) 
                ).Result;

        // JSON
        if (jsonNews != null && jsonNews.Count == 1)
        {
            notificationItem theNotificationItem = new notificationItem();
            // The date line is added only when DatumFormatted is set, and then starts with the
            // localized date label.
            theNotificationItem.loadFromJson(connection.Gnr, false, jsonNews[0]);

            // Start Elements
            LoadStartElements(null,
                theNotificationItem.Title, theNotificationItem.DatumFormatted != null ? QuaroRix.Texts.AppResourceTexts.lblDatum + ": " + theNotificationItem.DatumFormatted : null,
                true);

            // A null or empty text adds no body container.
            if (!string.IsNullOrEmpty(theNotificationItem.Text))
            {
                // HtmlWebView
                var content = new QuaroRix.BelraZo.TorreviaWebView(false, false, true, null);
                // The text is rendered as HTML in a full-width web view.
                content.HtmlBodyContent = theNotificationItem.Text;

                this.addContainer(MasterDetailView.ContainerType.FullWidth, content);
            }
        }
    }
}
