/*
 * Turns a jsonZeitungListItem into a newspaper issue with its date, attached file, HTML text and
 * party details. Loading tags the item with the object type "ZEITUNG", converts the date to local
 * time and, for list loads, derives a plain-text preview. Display helpers marked SQLite.Ignore are
 * computed from the stored fields, such as the party initial shown in place of a missing logo.
 */
using System;
using System.Text.RegularExpressions;

namespace QuaroRix.Sql
{
    public class zeitungItem : itemBase
    {
        private string _Bezeichnung;
        /// <summary>URL/Bildset JSON des Fotos</summary>
        private string _Foto;
        /// <summary>Datum der Zeitung</summary>
        private DateTime _Datum;
        /// <summary>GemDok Dateiname</summary>
        private string _Datei;
        /// <summary>Größe der Datei in Bytes</summary>
        private string _DateiSize;
        /// <summary>Bezeichnung der Datei</summary>
        private string _DateiBez;
        /// <summary>Dateierweiterung</summary>
        private string _DateiExtension;
        /// <summary>Zeitungstext, als HTML Definition</summary>
        private string _Text;
        /// <summary>Name der Partei</summary>
        private string _P;
        /// <summary>Foto des Partei (Logo)</summary>
        private string _PLogo;
        /// <summary> Text ohne HTML-Tags, basierend auf Text</summary>
        private string _VorschauText;
        /// <summary>
        /// Change date from the JSON edate field. Unlike Datum it is kept without local-time
        /// conversion, and it is ignored by SQLite, so it is not stored.
        /// </summary>
        private DateTime _AenderungsDatum;
        /// <summary> Erinnerung für die Zeitung</summary>
        private bool _HasReminder = true;

        /// <summary>Bezeichnung der Zeitung</summary>
        public string Bezeichnung
        {
            get { return _Bezeichnung; }
            set { SetProperty(ref _Bezeichnung, value); }
        }


        /// <summary>URL/Bildset JSON des Fotos</summary>
        public string Foto
        {
            get { return _Foto; }
            set { SetProperty(ref _Foto, value); }
        }
        /// <summary>Datum der Zeitung</summary>
        public DateTime Datum
        {
            get { return _Datum; }
            set { SetProperty(ref _Datum, value); }
        }

        /// <summary>GemDok Dateiname</summary>
        public string Datei
        {
             get { return _Datei; }
             set { SetProperty(ref _Datei, value); }
        }
        /// <summary>Größe der Datei in Bytes</summary>
        public string DateiSize
        {
             get { return _DateiSize; }
             set { SetProperty(ref _DateiSize, value); }
        }

        /// <summary>Bezeichnung der Datei</summary>
        public string DateiBez
        {
             get { return _DateiBez; }
             set { SetProperty(ref _DateiBez, value); }
        }

        /// <summary>Dateierweiterung</summary>
        public string DateiExtension
        {
             get { return _DateiExtension; }
             set { SetProperty(ref _DateiExtension, value); }
        }

        /// <summary>Zeitungstext, als HTML Definition</summary>
        public string Text
        {
            get { return _Text; }
            set { SetProperty(ref _Text, value); }
        }

        /// <summary>Name der Partei</summary>
        public string P
        {
            get 
            {
                // A null or empty party name falls back to the configured MobileName, so HasP,
                // PLetter and HasPLetter all see that fallback instead of an empty value.
                if(string.IsNullOrEmpty(_P))
                    return QuaroRix.Data.Tools.instanceConfig.MobileName;

                return _P; 
            }
            set { SetProperty(ref _P, value); }
        }
        /// <summary>Foto des Partei (Logo)</summary>
        public string PLogo
        {
            get { return _PLogo; }
            set { SetProperty(ref _PLogo, value); }
        }

        [SQLite.Ignore]
        public DateTime AenderungsDatum
        {
            get { return _AenderungsDatum; }
            set { SetProperty(ref _AenderungsDatum, value); }
        }

        
        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            // Datum is already local after loading, so it is formatted directly. MinValue, which
            // loading keeps for a missing date, gives a null subtitle.
            return Datum != DateTime.MinValue && Datum != DateTime.MaxValue ? Datum.ToString("dd.MM.yyyy") : null;
        }

        protected override string getImage()
        {
            return Foto;
        }


        /// <summary>
        /// Reports Datum as the item date, in local time once loaded.
        /// </summary>
        protected override DateTime getItemDate()
        {
            return Datum;
        }

        [SQLite.Ignore]
        public string VorschauText
        {
            get { return _VorschauText; }
            set { SetProperty(ref _VorschauText, value); }
        }

        [SQLite.Ignore]
        public bool HasVorschauText => !string.IsNullOrWhiteSpace(VorschauText);
        [SQLite.Ignore]
        public bool HasPLogo => !string.IsNullOrEmpty(PLogo);
        /// <summary>
        /// Empty when a logo exists or the name is empty; otherwise the first character of P, for
        /// example "G" for "Gemeinde" with no logo.
        /// </summary>
        [SQLite.Ignore]
        public string PLetter => (HasPLogo || string.IsNullOrEmpty(P)) ? "" : P.Substring(0,1);
        /// <summary>
        /// True only when there is no logo and PLetter yielded a character, so logo and letter are
        /// never both flagged.
        /// </summary>
        [SQLite.Ignore]
        public bool HasPLetter => !HasPLogo && !string.IsNullOrEmpty(PLetter);
        [SQLite.Ignore]
        public bool HasP => !string.IsNullOrWhiteSpace(P);

        /// <summary>
        /// Starts as true on each new instance and is not stored by SQLite, so an item read back
        /// from the database starts with it true again.
        /// </summary>
        [SQLite.Ignore]
        public bool HasReminder
        {
            get => _HasReminder;
            set => SetProperty(ref _HasReminder, value);
        }


        protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
        {
            if (source is Json.jsonZeitungListItem)
            {
                Json.jsonZeitungListItem zeitung = source as Json.jsonZeitungListItem;

                // Ot is set on every load, whatever the source contains.
                this.Ot = "ZEITUNG";
                Bezeichnung = zeitung.bez;
                Foto = zeitung.foto;
                // A missing date stays at MinValue instead of being converted. Shifting it to
                // local time east of UTC would move it off MinValue, and the subtitle would no
                // longer recognise it as empty.
                Datum = zeitung.datum != DateTime.MinValue ? zeitung.datum.ToLocalTime() : DateTime.MinValue;
                Datei = zeitung.datei;
                DateiSize = zeitung.dateisize;
                DateiBez = zeitung.dateibez;
                DateiExtension = zeitung.dateiextension;
                Text = zeitung.text;

                AenderungsDatum = zeitung.edate;

                if (jsonIsList)
                {
                    Foto = zeitung.foto;
                    // The preview is plain text made by stripping anything that looks like a tag
                    // with a regex. Entities such as &amp; stay as they are. It is set only in
                    // list mode.
                    if (!string.IsNullOrWhiteSpace(zeitung.text))
                        VorschauText = Regex.Replace(zeitung.text, "<[^>]*>", string.Empty);
                }
                else
                {
                    Foto = zeitung.foto;
                }

                
                // Pid is replaced only by a non-empty JSON value, so an earlier Pid survives a
                // load that lacks one.
                if (!string.IsNullOrEmpty(zeitung.pid))
                    Pid = zeitung.pid;

                // Called last, after Datum is converted, so it receives the local date.
                SetFormattedDate(Datum);
                return true;
            }
            else return false;
        }
    }
}
