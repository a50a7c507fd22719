/*
 * Holds one found item of a lost-property office. The base class's loadFromJson takes over the ids
 * and then calls loadJsonData, which copies the fields of a jsonFundamtListItem. loadTypen is a
 * separate step that is run with the whole answer. It walks from TypId up through the answer's
 * categories, then stores the path in FundamtTyps and its names in KategorieText. The title is the
 * description, and the subtitle is the date or, when there is none, the office.
 */
using QuaroRix.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One found item of the lost-property office, with the office that keeps it and its category
    /// path (FundamtTyps, top category first).
    /// </summary>
    public class fundamtItem : itemBase
    {
        private string _Bezeichnung;
        private string _Text;
        private int _TypId = int.MinValue;
        private DateTime _Datum;
        private string _Fundbuero;
        private string _Strasse;
        private string _Ort;
        private string _Tel;
        private string _Fax;
        private string _Email;
        private string _Meldungstext;
        /// <summary>
        /// Starts as an empty list; loadTypen replaces the whole list instead of adding to it.
        /// </summary>
        private List<fundamtFilterItem> _FundamtTyps = new List<fundamtFilterItem>();

        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public string Text { get => _Text; set => SetProperty(ref _Text, value); }
        /// <summary>int.MinValue when the item has no category.</summary>
        public int TypId { get => _TypId; set => SetProperty(ref _TypId, value); }
        public DateTime Datum { get => _Datum; set => SetProperty(ref _Datum, value); }
        public string Fundbuero { get => _Fundbuero; set => SetProperty(ref _Fundbuero, value); }
        public string Strasse { get => _Strasse; set => SetProperty(ref _Strasse, value); }
        public string Ort { get => _Ort; set => SetProperty(ref _Ort, value); }
        public string Tel { get => _Tel; set => SetProperty(ref _Tel, value); }
        public string Fax { get => _Fax; set => SetProperty(ref _Fax, value); }
        public string Email { get => _Email; set => SetProperty(ref _Email, value); }
        /// <summary>The office's notice that comes with the list.</summary>
        public string Meldungstext { get => _Meldungstext; set => SetProperty(ref _Meldungstext, value); }
        public List<fundamtFilterItem> FundamtTyps { get => _FundamtTyps; set => SetProperty(ref _FundamtTyps, value); }

        /// <summary>
        /// Takes the item's category and its parents from the answer's categories, top first; a
        /// category the answer does not hold ends the path.
        /// </summary>
        public void loadTypen(jsonFundamt fundamt)
        {
            List<fundamtFilterItem> typen = new List<fundamtFilterItem>();
            // Each step looks up typId in fundamt.filter, puts the found category in front and
            // moves on to its vorgaengertypid. Example: TypId 12 with parent 3, and 3 with parent
            // int.MinValue, gives [3, 12]. The loop also ends when filter is null or when typId
            // matches the TypId of an item already taken, so a parent chain that loops back stops.
            int typId = TypId;
            while (typId != int.MinValue && fundamt?.filter != null && typen.All(t => t.TypId != typId))
            {
                jsonFundamtTyp typ = fundamt.filter.FirstOrDefault(f => f.typid == typId);
                if (typ == null) { break; }
                fundamtFilterItem item = new fundamtFilterItem();
                // Each category item is loaded with this item's own Gnr.
                item.loadFromJson(Gnr, true, typ);
                typen.Insert(0, item);
                typId = typ.vorgaengertypid;
            }
            FundamtTyps = typen;
            // The names are joined with a comma and a space, for example "A, B".
            KategorieText = string.Join(", ", typen.Select(t => t.Bezeichnung));
        }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            // An unset date (DateTime.MinValue) shows the office instead; otherwise 3 March 2024,
            // for example, shows as 03.03.2024.
            return Datum == DateTime.MinValue ? Fundbuero : Datum.ToString("dd.MM.yyyy");
        }

        protected override string getImage()
        {
            return null;
        }

        protected override DateTime getItemDate()
        {
            return Datum;
        }

        /// <summary>
        /// Only a jsonFundamtListItem is read; any other source returns false and leaves the fields
        /// as they were.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonFundamtListItem json)
            {
                Bezeichnung = json.bez;
                Text = json.text;
                TypId = json.typid;
                Datum = json.datum;
                Fundbuero = json.fundbuero;
                Strasse = json.strasse;
                Ort = json.ort;
                Tel = json.tel;
                Fax = json.fax;
                Email = json.email;
                Oeffnungszeiten = json.oeffnungszeiten;
                return true;
            }

            return false;
        }
    }
}
