/*
 * Holds one contact or address block as plain auto-properties, together with a linked routeItem
 * and itemBase. It never fills itself from JSON: the loader reports success without reading the
 * source. Title, subtitle and image all come back null, so callers set the properties directly.
 */
using QuaroRix.Helpers;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class ContactBlockData : itemBase
    {
        public string Header { get; set; }
        public string Bezeichnung { get; set; }
        public string TitelVorangestellt { get; set; }
        public string Vorname { get; set; }
        public string Nachname { get; set; }
        public string TitelNachgestellt { get; set; }
        public string Strasse { get; set; }
        public string Hausnummer { get; set; }
        public string Plz { get; set; }
        public string Ort { get; set; }
        public string Telefon1 { get; set; }
        public string Telefon2 { get; set; }
        public string Mobile { get; set; }
        public string FaxNummer { get; set; }
        public string EMail { get; set; }
        public string EMailPrivat { get; set; }
        public string PEC { get; set; }
        public string Web { get; set; }
        public string WebBez { get; set; }
        public string Link { get; set; }
        public string ObjBez { get; set; }
        public string HtmlText { get; set; }
        public routeItem RouteItem { get; set; }
        public itemBase Item { get; set; }

        public string FormattedStreet
        {
            get 
            {
                // Joins street and house number, then postal code and place, and puts ', ' between
                // the two parts only when the first part is non-blank; null parts concatenate as
                // empty. Example: Strasse 'Ring', Hausnummer '3', Plz '1010', Ort 'Graz' gives
                // 'Ring 3, 1010 Graz'. With no street or number it gives just '1010 Graz'.
                var firstLine = (Strasse + " " + Hausnummer).Trim();
                if(!string.IsNullOrWhiteSpace(firstLine))
                    firstLine += ", ";
                string secondLine = (Plz + " " + Ort).Trim();
                return firstLine + secondLine;
            }
        }

        protected override string getImage()
        {
            return null;
        }

        protected override string getSubTitle()
        {
            return null;
        }

        protected override string getTitle()
        {
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            return true;
        }
    }
}
