/*
 * Holds a gremium record that loadJsonData fills from a jsonGremiumItem. The load copies scalar
 * fields, including an attached file, three show flags and three groups of count, type id and
 * label. It also builds three lists of personItem (obmann, obmannStv, schriftfuehrer) from JSON
 * entries that each pair a funktion with a list of persons. jsonIsList only changes the text: a
 * detail load appends the HTML returned by Tools.QuelleHtml. The item shows bez as its title and
 * foto as its image.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class gremiumItem : itemBase
    {
        private string _bez;
        private string _text;
        private string _foto;
        private string _datei;
        private string _dateibez;
        private string _dateisize;
        private string _dateiExtension;
        private string _vorstandbez;
        /// <summary>
        /// These three flags are copied straight from JSON, and they are the only visibility
        /// switches this class keeps.
        /// </summary>
        private bool _showMitglieder;
        private bool _showMitgliederErsatz;
        private bool _showMitgliederBeratung;
        /// <summary>
        /// Three parallel groups follow: mitglieder, beratendemitglieder and mitgliederErsatz. Each
        /// group has a count, a type id and a label.
        /// </summary>
        private int _mitglieder;
        private int _mitgliederTypId;
        private string _mitgliederbez;
        private int _beratendemitglieder;
        private int _beratendemitgliederTypId;
        private string _beratendemitgliederbez;
        private int _mitgliederErsatz;
        /// <summary>
        /// This field, with its double underscore, backs the mitgliederErsatzTypId property.
        /// </summary>
        private int __mitgliederErsatzTypId;
        private string _mitgliederErsatzbez;

        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        public string text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        /// <summary>
        /// Bild in Gallery
        /// </summary>
        public string foto
        {
            get { return _foto; }
            set { SetProperty(ref _foto, value); }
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

        public string vorstandbez
        {
            get { return _vorstandbez; }
            set { SetProperty(ref _vorstandbez, value); }
        }

        public bool showMitglieder
        {
            get { return _showMitglieder; }
            set { SetProperty(ref _showMitglieder, value); }
        }
        public bool showMitgliederErsatz
        {
            get { return _showMitgliederErsatz; }
            set { SetProperty(ref _showMitgliederErsatz, value); }
        }
        public bool showMitgliederBeratung
        {
            get { return _showMitgliederBeratung; }
            set { SetProperty(ref _showMitgliederBeratung, value); }
        }

        public int mitglieder
        {
            get { return _mitglieder; }
            set { SetProperty(ref _mitglieder, value); }
        }

        public int mitgliederTypId
        {
            get { return _mitgliederTypId; }
            set { SetProperty(ref _mitgliederTypId, value); }
        }

        public string mitgliederbez
        {
            get { return _mitgliederbez; }
            set { SetProperty(ref _mitgliederbez, value); }
        }

        public int beratendemitglieder
        {
            get { return _beratendemitglieder; }
            set { SetProperty(ref _beratendemitglieder, value); }
        }

        public int beratendemitgliederTypId
        {
            get { return _beratendemitgliederTypId; }
            set { SetProperty(ref _beratendemitgliederTypId, value); }
        }

        public string beratendemitgliederbez
        {
            get { return _beratendemitgliederbez; }
            set { SetProperty(ref _beratendemitgliederbez, value); }
        }

        public int mitgliederErsatz
        {
            get { return _mitgliederErsatz; }
            set { SetProperty(ref _mitgliederErsatz, value); }
        }

        public int mitgliederErsatzTypId
        {
            get { return __mitgliederErsatzTypId; }
            set { SetProperty(ref __mitgliederErsatzTypId, value); }
        }

        public string mitgliederErsatzbez
        {
            get { return _mitgliederErsatzbez; }
            set { SetProperty(ref _mitgliederErsatzbez, value); }
        }


        /// <summary>
        /// This list is null when the JSON has no entries for it. loadJsonData builds it, and each
        /// personItem in it carries a Funktion.
        /// </summary>
        private List<personItem> _obmann;
        public List<personItem> obmann
        {
            get { return _obmann; }
            set { SetProperty(ref _obmann, value); }
        }

        private List<personItem> _obmannStv;
        public List<personItem> obmannStv
        {
            get { return _obmannStv; }
            set { SetProperty(ref _obmannStv, value); }
        }

        private List<personItem> _schriftfuehrer;
        public List<personItem> schriftfuehrer
        {
            get { return _schriftfuehrer; }
            set { SetProperty(ref _schriftfuehrer, value); }
        }

        protected override string getTitle()
        {
            return bez;
        }

        protected override string getSubTitle()
        {
            return null;
        }

        /// <summary>
        /// The image shown for this item is foto.
        /// </summary>
        protected override string getImage()
        {
            return foto;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonGremiumItem)
            {
                var item = source as jsonGremiumItem;

                bez = item.bez;

                // A list load keeps the raw text. A detail load appends the HTML from
                // Tools.QuelleHtml(this), which runs after bez is set and before the remaining
                // fields are copied.
                if (jsonIsList)
                {
                    text = item.text;
                }
                else
                {
                    text = item.text + Tools.QuelleHtml(this);
                }

                datei = item.datei;
                dateibez = item.dateibez;
                dateisize = item.dateisize;
                dateiExtension = item.dateiextension;
                vorstandbez = item.vorstandbez;

                // The JSON names differ from the property names here, for example
                // showmitgliederBerater goes into showMitgliederBeratung and ersatzmitglieder goes
                // into mitgliederErsatz.
                showMitglieder = item.showmitglieder;
                showMitgliederErsatz = item.showmitgliederErsatz;
                showMitgliederBeratung = item.showmitgliederBerater;

                mitglieder = item.mitglieder;
                mitgliederTypId = item.mitgliedertypid;
                mitgliederbez = item.mitgliederbez;

                mitgliederErsatz = item.ersatzmitglieder;
                mitgliederErsatzTypId = item.ersatzmitgliedertypid;
                mitgliederErsatzbez = item.ersatzmitgliederbez;

                beratendemitglieder = item.beratendemitglieder;
                beratendemitgliederTypId = item.beratendemitgliedertypid;
                beratendemitgliederbez = item.beratendemitgliederbez;

                // All three lists are reset before they are rebuilt, so reloading an item never
                // keeps persons from an earlier load.
                obmann = null;
                obmannStv = null;
                schriftfuehrer = null;

                // Each entry f is a function group whose persons all get f.funktion. For example,
                // group A with 2 persons followed by group B with a null person list gives obmann
                // 2 entries. If every group's person list is null, obmann ends up empty but not
                // null.
                if(item.obmann != null && item.obmann.Count > 0)
                {
                    obmann = new List<personItem>();
                    foreach (var f in item.obmann)
                    {
                        if (f.person == null)
                            continue;
                        foreach (var p in f.person)
                        {
                            var neuPerson = new personItem();
                            // Each person is loaded with the parent source's onrGnrAsInt and true
                            // as the flag passed to personItem.loadFromJson.
                            neuPerson.loadFromJson(source.onrGnrAsInt, true, p);
                            neuPerson.Funktion = f.funktion;
                            obmann.Add(neuPerson);
                        }
                    }
                }

                // obmannstv is filled with the same group-and-person flattening as obmann.
                if (item.obmannstv != null && item.obmannstv.Count > 0)
                {
                    obmannStv = new List<personItem>();
                    foreach (var f in item.obmannstv)
                    {
                        if (f.person == null)
                            continue;
                        foreach (var p in f.person)
                        {
                            var neuPerson = new personItem();
                            neuPerson.loadFromJson(source.onrGnrAsInt, true, p);
                            neuPerson.Funktion = f.funktion;
                            obmannStv.Add(neuPerson);
                        }
                    }
                }

                // schriftfuehrer is filled with the same group-and-person flattening as obmann.
                if (item.schriftfuehrer != null && item.schriftfuehrer.Count > 0)
                {
                    schriftfuehrer = new List<personItem>();
                    foreach (var f in item.schriftfuehrer)
                    {
                        if (f.person == null)
                            continue;
                        foreach (var p in f.person)
                        {
                            var neuPerson = new personItem();
                            neuPerson.loadFromJson(source.onrGnrAsInt, true, p);
                            neuPerson.Funktion = f.funktion;
                            schriftfuehrer.Add(neuPerson);
                        }
                    }
                }

                // Both branches copy item.foto, so jsonIsList has no effect on the image.
                if (jsonIsList)
                {
                    foto = item.foto;
                }
                else
                {
                    foto = item.foto;
                }

                return true;
            }

            // Any other source type returns false and leaves this item's fields as they were.
            return false;
        }
    }
}
