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
    /// Setting up the waste calendar: the user picks a street and a house number of the waste
    /// calendar's street list; the address is saved as a waste setting (all waste types) and the
    /// waste calendar opens for it.
    /// </summary>
    public class muellkalenderIntroDetailView : MasterDetailView
    {
        private busyIndicatorView busyLoader;
        private Gem2GoHttpConnection connection;
        private List<jsonMuellkalenderStrassen> strassenListe;
        private TorreviaFilterCombo comboBoxStrassen;
        private TorreviaFilterCombo comboBoxHnr;

        public muellkalenderIntroDetailView(busyIndicatorView busyLoader) : base(false, null, true, false)
        {
            this.busyLoader = busyLoader;
            // The base leaves the shared scroll view out of this page (it lays out its own content):
            // the address form is shown in it.
            slMain.Children.Add(scrollView);
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            this.connection = connection;
            strassenListe = connection.getDataList<jsonMuellkalenderStrassen>(Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist.ToString()).Result;
            string title = data.SourceItem is intromuellItem intro ? intro.Title : AppResourceTexts.lblStrasseHinzufuegen;
            LoadStartElements(null, title);
            if (strassenListe == null || !strassenListe.Any())
            {
                return;
            }

            var streets = strassenListe.Select(s => new TorreviaFilterObj() { Value = s.onrAsInt, Text = s.bezWithFraktion }).ToList();
            comboBoxStrassen = new TorreviaFilterCombo(AppResourceTexts.lblStrasse, streets, AppResourceTexts.frmChooseStreet, false, true, true, TorreviaFilterCombo.Mode.DropDown);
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

            TorreviaIconButton button = new TorreviaIconButton(AppResourceTexts.lblWeiter);
            button.Tapped += (s, e) => SaveAddress();

            VerticalStackLayout form = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) };
            form.Children.Add(comboBoxStrassen);
            form.Children.Add(comboBoxHnr);
            form.Children.Add(button);
            addContainer(ContainerType.FormInput, form);
        }

        private jsonMuellkalenderStrassen SelectedStreet()
        {
            return strassenListe.FirstOrDefault(f => f.onrAsInt.Equals(comboBoxStrassen.SelectedItem.Value));
        }

        /// <summary>
        /// Saves the chosen address and opens the waste calendar; without a street and a house
        /// number nothing happens.
        /// </summary>
        private void SaveAddress()
        {
            var street = SelectedStreet();
            var hnr = street?.hnrs?.FirstOrDefault(f => f.onrAsInt.Equals(comboBoxHnr.SelectedItem.Value));
            if (street == null || hnr == null)
            {
                return;
            }

            int gnr = connection.Gnr;
            var settings = SqlDatabase.gemeindeMuellSettingList(gnr);
            if (settings == null || !settings.Any(a => a.HnrId == hnr.onrAsInt))
            {
                SqlDatabase.gemeindeMuellSettingAdd(new userMuellSettings()
                {
                    Gnr = gnr,
                    Onr = street.onrAsInt,
                    HnrId = hnr.onrAsInt,
                    StrassenName = street.bez,
                    Hausnummer = hnr.bez,
                    Ort = street.ort,
                    Plz = street.plz,
                    KalenderFilter = "",
                    LastAdded = DateTime.Now
                });
            }
            SqlDatabase.setSetting<Int32>(gnr, userSetting.SettingType.SelectedMullkalenderHnr, hnr.onrAsInt);

            OnSwitchContent(this, new LoadContentEventArgs()
            {
                IgnoreUserTapped = true,
                Target = LoadContentEventArgs.SwitchTarget.GenericView,
                TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist
            });
        }
    }
}
