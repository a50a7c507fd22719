/*
 * Holds one premium redemption option, copied from a jsonPcardPraemieListItem. The base class
 * shows its name as the title and the amount as the subtitle.
 */
using QuaroRix.Json;
using SQLite;

namespace QuaroRix.Sql {
    /// <summary>
    /// Prämieneinlösung
    /// </summary>
    public class praemienItem : itemBase {
        private string _Bezeichnung;
        /// <summary>
        /// Bezeichnung
        /// </summary>
        public string Bezeichnung {
            get { return _Bezeichnung; }
            set { SetProperty(ref _Bezeichnung, value); }
        }
        private string _Text;
        /// <summary>
        /// Text
        /// </summary>
        public string Text {
            get { return _Text; }
            set { SetProperty(ref _Text, value); }
        }
        private float _Betrag;
        /// <summary>
        /// Betrag
        /// </summary>
        public float Betrag {
            get { return _Betrag; }
            set { SetProperty(ref _Betrag, value); }
        }
        /// <summary>
        /// Copied from the JSON sofortBuchen flag; nothing in this class reads it.
        /// </summary>
        private bool _SofortBuchen;
        /// <summary>
        /// ob das Prämiesoffort gebufcht wird
        /// </summary>
        public bool SofortBuchen {
            get {
                return _SofortBuchen;
            }
            set {
                SetProperty(ref _SofortBuchen, value);
            }
        }
        protected override string getTitle() {
            return this.Bezeichnung;
        }

        protected override string getSubTitle() {
            // float.ToString uses the current culture, so an amount of 5.5 shows as "€ 5.5" or "€
            // 5,5" depending on the device settings.
            return "€ " + this.Betrag.ToString();
        }

        protected override string getImage() {
            return null;
        }

        /// <summary>
        /// Defaults to white and is not set by loadJsonData, so it changes only when code assigns
        /// it.
        /// </summary>
        private Microsoft.Maui.Graphics.Color _Color = Microsoft.Maui.Graphics.Colors.White;
        /// <summary>
        /// Farbe
        /// </summary>
        public Microsoft.Maui.Graphics.Color Color {
            get {
                return this._Color;
            }
            set {
                this.SetProperty(ref this._Color, value);
            }
        }

        /// <summary>
        /// Returns false for any other JSON type and then changes no field.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) {
            if (source is jsonPcardPraemieListItem) {
                jsonPcardPraemieListItem jsonData = source as jsonPcardPraemieListItem;
                this.Bezeichnung = jsonData.bez;
                this.Text = jsonData.text;
                this.Betrag = jsonData.betrag;
                this.SofortBuchen = jsonData.sofortBuchen;
                return true;
            } else
                return false;
        }
    }
}
