/*
 * Shows the weather detail page. loadDetailData requests weather records for the detail's onr and
 * onrgnr and converts each into a wetterItem. Only when at least one record arrived does it build
 * the start area with the weather title, a weather view over all items and a centered attribution
 * label below it.
 */
using QuaroRix.Helpers;
using static QuaroRix.Data.Gem2GoHttpConnection;
using QuaroRix.Data;
using QuaroRix.Sql;
using QuaroRix.Json;
using QuaroRix.Texts;
using QuaroRix.BelraZo;

namespace QuaroRix.Views;
#nullable enable

public class wetterDetailView : MasterDetailView
{
    List<wetterItem>? items;
    List<groupTabItem>? groupTabItems;
    public wetterDetailView() : base(false, null, true)
    {
    }

    protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
    {
        var tmp = connection.getDataList<jsonWetterInfo>
            (data.Funktion.ToString(), [new("detailonr", data.DetailOnr.ToString()), new("onrgnr", data.DetailOnrGnr.ToString())]).Result;
        // items is reset to an empty list on each load, so a null or empty response leaves the
        // page without any content containers.
        items = [];
        if (tmp is not null && tmp.Count > 0)
        {
            foreach (var wetter in tmp)
            {
                wetterItem wi = new();
                wi.loadFromJson(connection.Gnr, false, wetter);
                items.Add(wi);
            }
        }

        //load DetailView Start-Bereich
        if (items.Count > 0)
        {
            this.LoadStartElements(null, AppResourceTexts.lblWetter, null, true, false,
                true, null, false, null, null);

            var wview = new TorreviaWeatherView(items);
            addContainer(ContainerType.Content, wview, true, true);

            var label = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            label.Text = $"© UBIMET GmbH";
            label.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            addContainer(ContainerType.Content, label, true, true);
        }
    }
}
