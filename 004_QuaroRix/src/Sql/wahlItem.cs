/*
 * Builds an election record from a jsonWahlListItem. The turnout counts are copied as they are,
 * and the nested results, districts and reference elections are each turned into their own item
 * types. The reference elections are wahlItem objects loaded by this same method, so nesting in
 * the JSON is followed recursively. A list load keeps the text as sent, while a detail load
 * appends the source HTML.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using System;
using System.Collections.Generic;

namespace QuaroRix.Sql
{
    public class wahlItem : itemBase
    {
        /// <summary>Bezeichnung der Wahl</summary>
        private string _Bezeichnung;
        /// <summary>Wahltag der Wahl</summary>
        private DateTime _Datum;
        /// <summary>Text zur ...</summary>
        private string _Text;

        /// <summary>Anzahl der Wahlberechtigten</summary>
        private int _Berechtigt;
        /// <summary>Anzahl der abgegeben Stimmen</summary>
        private int _Abgegeben;
        /// <summary>Anzahl der gültigen Stimmen</summary>
        private int _Gueltig;
        /// <summary>Anzahl der ungültigen Stimmen</summary>
        private int _Ungueltig;
        /// <summary>Anzahl der Stimmen mit Wahlkarten</summary>
        private int _Wahlkarten;
        /// <summary>Anzahl der Stimmen durch Wähler, die nicht in diesem Sprengel einen Hauptwohnsitz haben</summary>
        private int _FremdWahlkarten;
        /// <summary>Fremdwahlkarten sollen angezeigt werden</summary>
        private bool _ShowFremdWahlkarten;

        /// <summary>Liste der Wahlergebnisse</summary>
        private List<wahlErgebnissItem> _Ergebniss;
        /// <summary>Liste der Sprengeln</summary>
        private List<sprengelItem> _Sprengeln;
        /// <summary>Referenzwahl</summary>
        private List<wahlItem> _Refwahl;

        public string Bezeichnung
        {
            get { return _Bezeichnung; }
            set { SetProperty(ref _Bezeichnung, value); }
        }

        public DateTime Datum
        {
            get { return _Datum; }
            set { SetProperty(ref _Datum, value); }
        }

        /// <summary>Text zur ...</summary>
        public string Text
        {
            get { return _Text; }
            set { SetProperty(ref _Text, value); }
        }


        /// <summary>Anzahl der Wahlberechtigten</summary>
        public int Berechtigt
        {
            get { return _Berechtigt; }
            set { SetProperty(ref _Berechtigt, value); }
        }
        /// <summary>Anzahl der abgegeben Stimmen</summary>
        public int Abgegeben
        {
            get { return _Abgegeben; }
            set { SetProperty(ref _Abgegeben, value); }
        }
        /// <summary>Anzahl der gültigen Stimmen</summary>
        public int Gueltig
        {
            get { return _Gueltig; }
            set { SetProperty(ref _Gueltig, value); }
        }
        /// <summary>Anzahl der ungültigen Stimmen</summary>
        public int Ungueltig
        {
            get { return _Ungueltig; }
            set { SetProperty(ref _Ungueltig, value); }
        }
        /// <summary>Anzahl der Stimmen mit Wahlkarten</summary>
        public int Wahlkarten
        {
            get { return _Wahlkarten; }
            set { SetProperty(ref _Wahlkarten, value); }
        }

        /// <summary>Anzahl der Stimmen durch Wähler, die nicht in diesem Sprengel einen Hauptwohnsitz haben</summary>
        public int FremdWahlkarten
        {
            get { return _FremdWahlkarten; }
            set { SetProperty(ref _FremdWahlkarten, value); }
        }

        /// <summary>Fremdwahlkarten sollen angezeigt werden</summary>
        public bool ShowFremdWahlkarten
        {
            get { return _ShowFremdWahlkarten; }
            set { SetProperty(ref _ShowFremdWahlkarten, value); }
        }

        /// <summary>Liste der Wahlergebnisse</summary>
        public List<wahlErgebnissItem> Ergebniss
        {
            get { return _Ergebniss; }
            set { SetProperty(ref _Ergebniss, value); }
        }
        /// <summary>Liste der Sprengeln</summary>
        public List<sprengelItem> Sprengeln
        {
            get { return _Sprengeln; }
            set { SetProperty(ref _Sprengeln, value); }
        }
        /// <summary>Referenzwahl</summary>
        public List<wahlItem> Refwahl
        {
            get { return _Refwahl; }
            set { SetProperty(ref _Refwahl, value); }
        }


        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            // DateTime.MinValue and MaxValue count as no date and give a null subtitle. Any other
            // date is converted with ToLocalTime, which treats an Unspecified kind as UTC, and is
            // shown as dd.MM.yyyy.
            return Datum != DateTime.MinValue && Datum != DateTime.MaxValue ? Datum.ToLocalTime().ToString("dd.MM.yyyy") : null;
        }

        protected override string getImage()
        {
            return null;
        }
        /// <summary>
        /// Returns false and leaves the item unchanged for any other source type. Fields are set in
        /// order, so Bezeichnung and Datum already hold the new values when QuelleHtml(this) is
        /// called.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonWahlListItem)
            {
                jsonWahlListItem wahl = source as jsonWahlListItem;
                Bezeichnung = wahl.bez;
                // Datum is stored as sent; it is converted to local time only when the subtitle is
                // formatted.
                Datum = wahl.datum;
                if (jsonIsList)
                    Text = wahl.text;
                else
                    Text = wahl.text + QuaroRix.Data.Tools.QuelleHtml(this);

                Berechtigt = wahl.berechtigt;
                Abgegeben = wahl.abgegeben;
                Gueltig = wahl.gueltig;
                Ungueltig = wahl.ungueltig;
                Wahlkarten = wahl.wahlkarten;
                FremdWahlkarten = wahl.fremdwahlkarten;
                ShowFremdWahlkarten = wahl.showfremdwahlkarten;

                // Each list is cleared before it is rebuilt, so a reload never keeps children from
                // an earlier load. A missing or empty JSON list leaves the property null rather
                // than empty.
                Ergebniss = null;
                if (wahl.ergebniss != null && wahl.ergebniss.Count > 0)
                {
                    // Items keep the order of the JSON array.
                    Ergebniss = new List<wahlErgebnissItem>();
                    foreach (jsonWahlErgebnissItem wahlergebnis in wahl.ergebniss)
                    {
                        wahlErgebnissItem item = new wahlErgebnissItem();
                        // Children are loaded under this item's Gnr; a result item ignores the
                        // jsonIsList flag it is given.
                        item.loadFromJson(this.Gnr, false, wahlergebnis);
                        Ergebniss.Add(item);
                    }
                }

                Sprengeln = null;
                if (wahl.sprengeln != null && wahl.sprengeln.Count > 0)
                {
                    Sprengeln = new List<sprengelItem>();
                    foreach (jsonSprengelListItem wahlsprengel in wahl.sprengeln)
                    {
                        sprengelItem item = new sprengelItem();
                        item.loadFromJson(this.Gnr, false, wahlsprengel);
                        // Set after loadFromJson so each district carries the number of its
                        // election; the value is the JSON onrAsInt, not a field of this item.
                        item.WahlOnr = wahl.onrAsInt;
                        Sprengeln.Add(item);
                    }
                }

                Refwahl = null;
                if (wahl.refwahl != null && wahl.refwahl.Count > 0)
                {
                    Refwahl = new List<wahlItem>();
                    foreach (jsonWahlListItem refwahl in wahl.refwahl)
                    {
                        wahlItem item = new wahlItem();
                        // Reference elections are loaded with jsonIsList false, so their text also
                        // gets the source HTML, and each one builds its own nested lists. The
                        // recursion stops where a refwahl list is null or empty.
                        item.loadFromJson(this.Gnr, false, refwahl);
                        Refwahl.Add(item);
                    }
                }
                return true;
            }
            else return false;
        }
    }
}
