/*
 * Fetches every accessibility entry of the municipality with no filter and converts each one into
 * a barrierefreiheitItem. The first entry's title becomes the page title, and each entry's text is
 * then added as a full-width web view. The busy indicator is turned off at the end.
 */
using QuaroRix.BelraZo;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;

namespace QuaroRix.Views
{
    /// <summary>
    /// The municipality's accessibility statement (barrierefreiheit), which MainPage opens from the
    /// kiosk's accessibility button: each entry's title and its text.
    /// </summary>
    public class barrierefreiheitDetailView : MasterDetailView
    {
        private busyIndicatorView busyLoader;

        public barrierefreiheitDetailView(busyIndicatorView busyLoader) : base(false, null, true, false)
        {
            this.busyLoader = busyLoader;
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // A null response is replaced by an empty list, so the page still builds with no
            // entries.
            List<barrierefreiheitItem> items = (connection.getDataList<jsonBarrierefreiheit>(data.Funktion.ToString()).Result ?? new List<jsonBarrierefreiheit>())
                .Select(j => { barrierefreiheitItem item = new barrierefreiheitItem(); item.loadFromJson(connection.Gnr, true, j); return item; }).ToList();

            // With no entries, the title is null.
            LoadStartElements(null, items.FirstOrDefault()?.Title);
            foreach (barrierefreiheitItem item in items)
            {
                addContainer(ContainerType.FullWidth, new TorreviaWebView(false, false, true) { HtmlBodyContent = item.Text });
            }
            // busyLoader may be null, which the null-conditional call tolerates.
            busyLoader?.setLoading(false);
        }
    }
}
