using QuaroRix.BelraZo;
using QuaroRix.Data;
using QuaroRix.Sql;

namespace QuaroRix.Views
{
    /// <summary>
    /// The location of an address (addresslocation, from a contact block) or the town map
    /// (ortsplan): the address text and a map with one pin. Without coordinates on the source item
    /// the pin is the municipality's own position.
    /// </summary>
    public class adresseDetailView : MasterDetailView
    {
        private busyIndicatorView busyLoader;
        private itemBase itemData;

        public adresseDetailView(busyIndicatorView busyLoader) : base(false, null, true, false)
        {
            this.busyLoader = busyLoader;
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            ContactBlockData contact = data.SourceItem as ContactBlockData;
            // Contacts count their coordinates only when both are above zero (as addContactBlock
            // does); otherwise the town's position is shown.
            itemData = contact != null && contact.Latitude > 0 && contact.Longitude > 0 ? contact : Tools.instanceConfig;

            string title = contact != null ? (!string.IsNullOrEmpty(contact.Bezeichnung) ? contact.Bezeichnung : contact.Header) : Tools.instanceConfig?.Title;
            LoadStartElements(null, title);

            if (contact != null)
            {
                addContactBlock(contact, ContactBlockVerwendung.AdresseLocation);
            }

            if (itemData != null)
            {
                MapView mapview = new MapView(connection, busyLoader, Tools.instanceConfig.HasWikitude, Tools.instanceConfig.HasBaseMap, false, true,
                    (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.9));
                mapview.LoadDetailData(getOnMapClickData(), (s, e) => false, (s, e) => false);
                addContainer(ContainerType.FullWidth, mapview);
            }
        }

        public override mapViewData getOnMapClickData()
        {
            if (itemData == null)
            {
                return null;
            }

            mapViewData mapData = new mapViewData()
            {
                Pins = new List<mapViewDataPin>(),
            };
            mapData.Pins.Add(new mapViewDataPin()
            {
                Latitude = itemData.Latitude,
                Longitude = itemData.Longitude,
                PinTitle = itemData.Title,
            });
            return mapData;
        }
    }
}
