using System;
using System.Collections.Generic;
using SQLite;
using QuaroRix;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    /// <summary>Item for storing the televoting entries in the Sql 'cache'</summary>
    public class televotingItem : itemBase
    {
        /// <summary>Store the name for the televoting</summary>
        private String _bez;
        ///<inheritdoc/>
        public String bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        /// <summary>Store the text for the televoting</summary>
        private String _text;
        ///<inheritdoc/>
        public String text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        /// <summary>Store the voting typ (single oder mutliple vote gallery)</summary>
        private Int32 _votingtyp;
        ///<inheritdoc/>
        public Int32 votingtyp
        {
            get { return _votingtyp; }
            set { SetProperty(ref _votingtyp, value); }
        }

        /// <summary>Store the Sicherheitsstufe (unique device, unique person)</summary>
        private Int32 _sicherheitsstufe;
        ///<inheritdoc/>
        public Int32 sicherheitsstufe
        {
            get { return _sicherheitsstufe; }
            set { SetProperty(ref _sicherheitsstufe, value); }
        }

        /// <summary>Store the sperre time at which the device can vote only once again</summary>
        private Int32 _gueltigkeitsdauersekunden;
        ///<inheritdoc/>
        public Int32 gueltigkeitsdauersekunden
        {
            get { return _gueltigkeitsdauersekunden; }
            set { SetProperty(ref _gueltigkeitsdauersekunden, value); }
        }

        /// <summary>Store the decimal places / restquotas</summary>
        private Int32 _decimalplaces;
        ///<inheritdoc/>
        public Int32 decimalplaces
        {
            get { return _decimalplaces; }
            set { SetProperty(ref _decimalplaces, value); }
        }

        /// <summary>Flag whether the data should be displayed or not</summary>
        private Boolean _showergebnis;
        ///<inheritdoc/>
        public Boolean showergebnis
        {
            get { return _showergebnis; }
            set { SetProperty(ref _showergebnis, value); }
        }

        /// <summary>Store date time value of the telvoting</summary>
        private String _datum;
        ///<inheritdoc/>
        public String datum
        {
            get { return _datum; }
            set { SetProperty(ref _datum, value); }
        }

        /// <summary>Flag whether the voting has alraedy ended</summary>
        private Boolean _abgelaufen;
        ///<inheritdoc/>
        public Boolean abgelaufen
        {
            get { return _abgelaufen; }
            set { SetProperty(ref _abgelaufen, value); }
        }

        /// <summary>Store whether the device can vote or not. Rel. 67.1</summary>
        private Boolean _canvote;
        ///<inheritdoc/>
        public Boolean canvote
        {
            get { return _canvote; }
            set { SetProperty(ref _canvote, value); }
        }

        /// <summary>Store itext for alreadu voted. Rel. 67.1</summary>
        private String _textalreadyvoted;
        ///<inheritdoc/>
        public String textalreadyvoted
        {
            get { return _textalreadyvoted; }
            set { SetProperty(ref _textalreadyvoted, value); }
        }

        /// <summary>Store text for vote success. Rel. 67.1</summary>
        private String _textvotesuccess;
        ///<inheritdoc/>
        public String textvotesuccess
        {
            get { return _textvotesuccess; }
            set { SetProperty(ref _textvotesuccess, value); }
        }

        /// <summary>Store a list with the werte (choices) of the voting</summary>
        private List<televotingItemWert> _Werte;
        ///<inheritdoc/>
        public List<televotingItemWert> Werte {
            get { return _Werte; }
            set { SetProperty(ref _Werte, value); }
        }

        ///<inheritdoc/>
        protected override String getTitle()
        {
            return bez;
        }

        ///<inheritdoc/>
        protected override String getSubTitle()
        {
            return datum;
        }

        ///<inheritdoc/>
        protected override String getImage()
        {
            return null;
        }

        ///<inheritdoc/>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            // Any other JSON type returns false and leaves every field as it was, so the caller
            // can tell the record was not filled.
            if (source is jsonTelevotingListItem)
            {
                var item = source as jsonTelevotingListItem;
                this.bez = item.bez;

                // List loads keep the plain text. Single-item loads get the HTML from
                // Tools.QuelleHtml appended, so text differs between the two kinds of load.
                if (jsonIsList == true)
                    this.text = item.text;
                else
                    this.text = item.text + Tools.QuelleHtml(this);

                this.votingtyp = item.votingtyp;
                this.sicherheitsstufe = item.sicherheitsstufe;
                this.gueltigkeitsdauersekunden = item.gueltigkeitsdauersekunden;
                this.showergebnis = item.showergebnis;
                this.decimalplaces = item.decimalplaces;
                this.datum = item.datum;
                this.abgelaufen = item.abgelaufen;

                this.canvote = item.canvote;
                this.textalreadyvoted = item.textalreadyvoted;
                this.textvotesuccess = item.textvotesuccess;

                // Reset first so a reload without choices drops the old ones. An empty or missing
                // werte list leaves Werte null, never an empty list, so readers must check for
                // null.
                Werte = null;
                if (item.werte != null && item.werte.Count > 0)
                {
                    Werte = new List<televotingItemWert>();
                    foreach (jsonTelevotingListItemWertItem wItem in item.werte)
                    {
                        televotingItemWert wSqlItem = new televotingItemWert();
                        // Children take this.Gnr, so Gnr must already be set on this item. They
                        // are always loaded as non-list, whatever jsonIsList was for the parent.
                        wSqlItem.loadFromJson(this.Gnr, false, wItem);
                        Werte.Add(wSqlItem);
                    }
                }

                // Returning true tells the caller that all fields and the child choices now come
                // from the source.
                return true;
            }

            return false;
        }
    }

    /// <summary>Item for storing the televoting match in the Sql 'cache'</summary>
    public class televotingItemWert : itemBase
    {
        /// <summary>Store a name for the verteting item</summary>
        private String _Bezeichnung;
        ///<inheritdoc/>
        public String Bezeichnung {
            get { return _Bezeichnung; }
            set { SetProperty(ref _Bezeichnung, value); }
        }

        /// <summary>Store a colo for the verteing item</summary>
        private String _Farbe;
        ///<inheritdoc/>
        public String Farbe {
            get { return _Farbe; }
            set { SetProperty(ref _Farbe, value); }
        }

        /// <summary>Store the votes for the match</summary>
        private Int32 _Anzahl;
        ///<inheritdoc/>
        public Int32 Anzahl {
            get { return _Anzahl; }
            set { SetProperty(ref _Anzahl, value); }
        }

        ///<inheritdoc/>
        protected override String getTitle()
        {
            return Bezeichnung;
        }

        ///<inheritdoc/>
        protected override String getSubTitle()
        {
            return null;
        }

        ///<inheritdoc/>
        protected override String getImage()
        {
            return null;
        }

        ///<inheritdoc/>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            // Only this JSON type fills a choice. Any other type returns false and nothing is
            // changed.
            if (source is jsonTelevotingListItemWertItem)
            {
                var item = source as jsonTelevotingListItemWertItem;
                this.Bezeichnung = item.bez;
                this.Farbe = item.farbe;
                this.Anzahl = item.anzahl;
                // The choice keeps the server onr, so a vote can be matched back to it.
                this.onr = item.onr;
                return true;
            }
            return false;
        }

    }
}
