/*
 * Shows one additional page. loadDetailData requests the record for the detail's onr and onrgnr;
 * only when exactly one comes back does it build the start area from that record's image and
 * title. If the page text is non-empty, it also adds a full-width web view rendering that HTML.
 */
using QuaroRix.Json;
using QuaroRix.Sql;
using static QuaroRix.Data.Gem2GoHttpConnection;
using QuaroRix.Data;
using QuaroRix.BelraZo;
using Microsoft.Maui;
using Microsoft.Maui.Devices;

namespace QuaroRix.Views;
#nullable enable

public class zusatzseiteDetailView : MasterDetailView
{
    /// <summary>
    /// When true, the third base constructor argument is passed as false; the value is also kept in
    /// this public field.
    /// </summary>
    public bool isSheet = false;
    public zusatzseiteDetailView(bool isSheet = false) : base(false, null, !isSheet)
    {
        this.isSheet = isSheet;
    }

    public override bool CanShare()
    {
        return true;
    }

    protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
    {
        var tmpList = connection.getDataList<jsonZusatzseiteListItem>
            (data.Funktion.ToString(), [new("detailonr", data.DetailOnr.ToString()), new("onrgnr", data.DetailOnrGnr.ToString())]).Result;
        if (tmpList is not null && tmpList.Count == 1)
        {
            zusatzseiteItem zi = new();
            zi.loadFromJson(connection.Gnr, false, tmpList[0]);
            LoadStartElements(zi.Image, zi.Title, null, true, true);
            if (!string.IsNullOrEmpty(zi.ZusatzseiteText))
            {
                // Bouncing is turned off for this web view on every platform.
                TorreviaWebView wview = new(false, false, true, null) { NoBounces = true };
                //für ios muss die height auf 0 mit fill and expand gesetzt werden
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    wview.NoWebViewResize = true;
                    wview.VerticalOptions = LayoutOptions.FillAndExpand;
                    wview.HorizontalOptions = LayoutOptions.FillAndExpand;
                }
                wview.HtmlBodyContent = zi.ZusatzseiteText;
                addContainer(ContainerType.FullWidth, wview, true, true);
            }
        }
    }
}
