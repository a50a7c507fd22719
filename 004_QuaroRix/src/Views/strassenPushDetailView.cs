using QuaroRix.BelraZo;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
    /// <summary>
    /// Choosing the street for the street push messages: the user picks a street and a house
    /// number of the full street list; the address is stored for the municipality and the street
    /// push settings open with it.
    /// </summary>
    public class strassenPushDetailView : MasterDetailView
    {
        private busyIndicatorView busyLoader;
        private Gem2GoHttpConnection connection;
        private List<jsonMuellkalenderStrassen> streets;
        private TorreviaFilterCombo comboBoxStrassen;
        private TorreviaFilterCombo comboBoxHnr;

        public strassenPushDetailView(busyIndicatorView busyLoader) : base(false, null, true, false)
        {
            this.busyLoader = busyLoader;
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            this.connection = connection;
            // The same full street list the sign-in form of televoting reads.
            var strassenList = connection.getDataList<jsonPushStrassen>("strassenlistfull", null).Result;
            LoadStartElements(null, AppResourceTexts.lblStrasseReminder);
            if (strassenList == null || !strassenList.Any() || strassenList[0].strassen == null)
            {
                return;
            }
            streets = strassenList[0].strassen;

            var streetList = streets.Select(s => new TorreviaFilterObj() { Value = s.onrAsInt, Text = s.bez }).ToList();
            comboBoxStrassen = new TorreviaFilterCombo(AppResourceTexts.lblStrasse, streetList, AppResourceTexts.frmChooseStreet, false, true, true, TorreviaFilterCombo.Mode.DropDown);
            comboBoxStrassen.SwitchContent += (s, e) => OnSwitchContent(s, e);
            comboBoxHnr = new TorreviaFilterCombo(AppResourceTexts.lblHausnummer, new List<TorreviaFilterObj>(), AppResourceTexts.lblKeineAuswahl, false, true, true, TorreviaFilterCombo.Mode.DropDown);
            comboBoxHnr.SwitchContent += (s, e) => OnSwitchContent(s, e);

            // Each street choice rebuilds the house-number list from that street's numbers.
            comboBoxStrassen.SelectionChanged += (s, e) =>
            {
                var street = SelectedStreet();
                comboBoxHnr.Source = street != null && street.hnrs != null
                    ? street.hnrs.Select(h => new TorreviaFilterObj() { Value = h.onrAsInt, Text = h.bez }).ToList()
                    : new List<TorreviaFilterObj>();
            };

            TorreviaIconButton button = new TorreviaIconButton(AppResourceTexts.lblSpeichern);
            button.Tapped += (s, e) => SaveStreet();

            VerticalStackLayout form = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) };
            form.Children.Add(comboBoxStrassen);
            form.Children.Add(comboBoxHnr);
            form.Children.Add(button);
            addContainer(ContainerType.FormInput, form);
        }

        private jsonMuellkalenderStrassen SelectedStreet()
        {
            return streets.FirstOrDefault(f => f.onrAsInt.Equals(comboBoxStrassen.SelectedItem.Value));
        }

        /// <summary>
        /// Stores the chosen street (replacing the municipality's earlier one) and opens the
        /// street push settings with it; without a street and a house number nothing happens.
        /// </summary>
        private void SaveStreet()
        {
            var street = SelectedStreet();
            var hnr = street?.hnrs?.FirstOrDefault(f => f.onrAsInt.Equals(comboBoxHnr.SelectedItem.Value));
            if (street == null || hnr == null)
            {
                return;
            }

            var item = new pushStrassenSaveItem()
            {
                Gnr = connection.Gnr,
                onr = street.onr,
                StrBezeichnung = street.bez,
                HnrBezeichnung = hnr.bez,
                HnrOnr = hnr.onr
            };
            SqlDatabase.gemeindeStrassenItemSet(item);

            OnSwitchContent(this, new LoadContentEventArgs()
            {
                Target = LoadContentEventArgs.SwitchTarget.GenericView,
                TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.pushstrasse,
                SourceItemData = item
            });
        }
    }
}
