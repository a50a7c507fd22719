/*
 * Turns a fee entry from a jsonGebuehrListItem into bindable properties: title and text, metadata
 * of an attached file, responsibility and extra-page references, inclusive and exclusive euro
 * amounts, and a flat list of persons. loadJsonData is the only place that fills these fields, and
 * it acts only when the source is a jsonGebuehrListItem. In detail mode (jsonIsList false) it
 * appends the Tools.QuelleHtml result to the text; list mode keeps the text as delivered. getTitle
 * shows Bezeichnung, while the subtitle and image are always null.
 */
using QuaroRix.Json;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace QuaroRix.Sql
{
    public class gebuehrItem : itemBase
    {
        private string _bez;
        private string _text;
        /// <summary>
        /// Stays null, not an empty list, when the source has no persons; only loadJsonData assigns
        /// it.
        /// </summary>
        private List<personItem> _personen;
        private string _datei;
        private string _dateibez;
        private string _dateisize;
        private string _dateiExtension;

        private int _zustaendigkeitOnr;
        private bool _nurzustaendigkeit;
        private int _zusatzseiteOnr;
        private string _zustaendigkeitBez;
        private string _zusatzseiteBez;


        private string _euroexclusiveText;
        /// <summary>
        /// The euro amounts and their labels are kept as strings copied verbatim from the JSON; no
        /// parsing or formatting happens here.
        /// </summary>
        private string _euroexclusive;
        private string _zusatzeuroexcl;

        private string _euroinclusiveText;
        private string _euroinclusive;
        private string _zusatzeuroincl;

        /// <summary>
        /// Copied from the JSON; this class does not read it.
        /// </summary>
        private bool _shownachkomma;


        public string Bezeichnung
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        public string text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        public List<personItem> personen
        {
            get { return _personen; }
            set { SetProperty(ref _personen, value); }
        }


        public string datei
        {
            get { return _datei; }
            set { SetProperty(ref _datei, value); }
        }

        public string dateibez
        {
            get { return _dateibez; }
            set { SetProperty(ref _dateibez, value); }
        }

        public string dateisize
        {
            get { return _dateisize; }
            set { SetProperty(ref _dateisize, value); }
        }
        public string dateiExtension
        {
            get { return _dateiExtension; }
            set { SetProperty(ref _dateiExtension, value); }
        }

        public int zustaendigkeitOnr
        {
            get { return _zustaendigkeitOnr; }
            set { SetProperty(ref _zustaendigkeitOnr, value); }
        }

        public bool nurzustaendigkeit
        {
            get { return _nurzustaendigkeit; }
            set { SetProperty(ref _nurzustaendigkeit, value); }
        }

        public int zusatzseiteOnr
        {
            get { return _zusatzseiteOnr; }
            set { SetProperty(ref _zusatzseiteOnr, value); }
        }

        public string zustaendigkeitBez
        {
            get { return _zustaendigkeitBez; }
            set { SetProperty(ref _zustaendigkeitBez, value); }
        }

        public string zusatzseiteBez
        {
            get { return _zusatzseiteBez; }
            set { SetProperty(ref _zusatzseiteBez, value); }
        }

        public string euroexclusiveText
        {
            get { return _euroexclusiveText; }
            set { SetProperty(ref _euroexclusiveText, value); }
        }

        public string euroexclusive
        {
            get { return _euroexclusive; }
            set { SetProperty(ref _euroexclusive, value); }
        }

        public string zusatzeuroexcl
        {
            get { return _zusatzeuroexcl; }
            set { SetProperty(ref _zusatzeuroexcl, value); }
        }


        public string euroinclusiveText
        {
            get { return _euroinclusiveText; }
            set { SetProperty(ref _euroinclusiveText, value); }
        }

        public string euroinclusive
        {
            get { return _euroinclusive; }
            set { SetProperty(ref _euroinclusive, value); }
        }

        public string zusatzeuroincl
        {
            get { return _zusatzeuroincl; }
            set { SetProperty(ref _zusatzeuroincl, value); }
        }

        public bool shownachkomma
        {
            get { return _shownachkomma; }
            set { SetProperty(ref _shownachkomma, value); }
        }
        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            return null;
        }

        protected override string getImage()
        {
            return null;
        }

        /// <summary>
        /// Returns false and changes nothing when the source is any other jsonDataItem type, so
        /// callers can tell whether this item accepted the data.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonGebuehrListItem)
            {
                jsonGebuehrListItem json = source as jsonGebuehrListItem;

                this.Bezeichnung = json.bez;
                // List mode keeps the raw text; single-item mode gets the extra HTML appended
                // below.
                if (jsonIsList)
                {
                    this.text = json.text;
                }
                else
                {
                    // Tools.QuelleHtml receives this item and DateTime.MinValue; if json.text is
                    // null, string concatenation treats it as empty and only the appended part
                    // remains.
                    this.text = json.text + Tools.QuelleHtml(this, DateTime.MinValue);
                }
                this.datei = json.datei;
                this.dateibez = json.dateibez;
                this.dateisize = json.dateisize;
                this.dateiExtension = json.dateiextension;
                this.zustaendigkeitOnr = json.zustaendigkeitonr;
                this.nurzustaendigkeit = json.nurzustaendigkeit;
                this.zusatzseiteOnr = json.zusatzseiteOnr;
                this.zustaendigkeitBez = json.zustaendigkeitBez;
                // Several JSON names differ from the property names (zusatzBez to zusatzseiteBez,
                // inklusive/exklusive to inclusive/exclusive), so keep these pairs aligned when
                // either side is renamed.
                this.zusatzseiteBez = json.zusatzBez;
                this.euroinclusiveText = json.euroinklusivetext;
                this.euroinclusive = json.euroinklusive;
                this.zusatzeuroincl = json.zusatzeuroinkl;
                this.euroexclusiveText = json.euroexklusivetext;
                this.euroexclusive = json.euroexklusive;
                this.zusatzeuroexcl = json.zusatzeuroexkl;
                this.shownachkomma = json.shownachkomma;

                // Reset first so that reloading an item whose new data has no persons does not
                // keep the previous list.
                this.personen = null;
                // A null or empty JSON list leaves personen null rather than an empty list.
                if (json.personen != null && json.personen.Count > 0)
                {
                    this.personen = new List<personItem>();
                    // Flattens the nested groups: each group carries its own person array, and
                    // groups with a null array are skipped. For example, groups holding 2, null
                    // and 1 persons give 3 personItems in source order.
                    foreach (jsonFuehrungsPersonListItem fuehrungsPersonListItem in json.personen)
                    {
                        if (fuehrungsPersonListItem.person == null)
                        {
                            continue;
                        }
                        foreach (jsonPersonListItem item in fuehrungsPersonListItem.person)
                        {
                            var person = new personItem();
                            // Each person is loaded with the parent source's onrGnrAsInt rather
                            // than an id of its own.
                            person.loadFromJson(source.onrGnrAsInt, true, item);
                            this.personen.Add(person);
                        }
                    }
                }


                return true;
            }
            return false;
        }

    }
}
