/*
 * Maps JSON records into bindable itemBase subclasses that supply title, subtitle and image
 * through overrides. amtstafelItem is filled by loadJsonData from a jsonAmtstafelListItem. It
 * converts dates, builds a plain-text preview and an image aspect on list loads, and formats a
 * date-range subtitle on demand. amtstafelSolnorenListItem groups amtstafelSolnorenItem entries,
 * which in turn carry solnorenAnhaenge attachments; the parents build these children directly with
 * object initializers instead of calling their loadJsonData. Each loadJsonData returns false
 * before assigning anything when the source is not a JSON type it expects.
 */
using QuaroRix.Json;
using System.Text.RegularExpressions;
using static QuaroRix.Sql.itemBase;

namespace QuaroRix.Sql
{
    /// <summary>
    /// Holds one entry. Every property goes through SetProperty except Typolist, and members marked
    /// SQLite.Ignore are excluded from sqlite-net's table mapping.
    /// </summary>
    public class amtstafelItem : itemBase
    {
        string _Bezeichnung;
        DateTime _Datum;
        bool _hideDate;
        int _objektlink;
        int _typid;
        DateTime _datumvon;
        DateTime _datumbis;
        string _text;
        string _kurztext;
        string _datei;
        string _dateibez;
        string _dateisize;
        string _DateiExtension;
        string _objekttyp;
        string _Foto;
        int _GsOnr;
        string _P;
        string _PLogo;
        DateTime _AenderungsDatum;
        List<typoItem> _Typolist;
        /// <summary>
        /// Starts as true, so a new item reports a reminder until something sets it to false.
        /// </summary>
        bool _HasReminder = true;
        string _VorschauText;


        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public DateTime Datum { get => _Datum; set => SetProperty(ref _Datum, value); }
        public bool HideDate { get => _hideDate; set => SetProperty(ref _hideDate, value); }
        public int Objektlink { get => _objektlink; set => SetProperty(ref _objektlink, value); }
        public int TypId { get => _typid; set => SetProperty(ref _typid, value); }
        public DateTime DatumVon { get => _datumvon; set => SetProperty(ref _datumvon, value); }
        public DateTime DatumBis { get => _datumbis; set => SetProperty(ref _datumbis, value); }
        public string Text { get => _text; set => SetProperty(ref _text, value); }
        public string KurzText { get => _kurztext; set => SetProperty(ref _kurztext, value); }
        public string Datei { get => _datei; set => SetProperty(ref _datei, value); }
        public string DateiBez { get => _dateibez; set => SetProperty(ref _dateibez, value); }
        public string DateiSize { get => _dateisize; set => SetProperty(ref _dateisize, value); }
        public string DateiExtension { get => _DateiExtension; set => SetProperty(ref _DateiExtension, value); }
        public string ObjektTyp { get => _objekttyp; set => SetProperty(ref _objekttyp, value); }
        public string Foto { get => _Foto; set => SetProperty(ref _Foto, value); }
        public int GsOnr { get => _GsOnr; set => SetProperty(ref _GsOnr, value); }
        /// <summary>
        /// Falls back to Tools.instanceConfig.MobileName when no value is stored, so P is empty
        /// only if that name is empty too; the setter stores the raw value, so assigning an empty
        /// string brings the fallback back.
        /// </summary>
        public string P { get => String.IsNullOrEmpty(_P) ? Tools.instanceConfig.MobileName : _P; set => SetProperty(ref _P, value); }
        public string PLogo { get => _PLogo; set => SetProperty(ref _PLogo, value); }
        [SQLite.Ignore]
        public DateTime AenderungsDatum { get => _AenderungsDatum; set => SetProperty(ref _AenderungsDatum, value); }
        /// <summary>
        /// Assigned directly rather than through SetProperty; loadJsonData leaves it null when the
        /// JSON has no typo entries.
        /// </summary>
        public List<typoItem> Typolist { get => _Typolist; set => _Typolist = value; }
        protected override string getTitle()
        {
            return Bezeichnung;
        }

        [SQLite.Ignore]
        public string SubTitleFormat { get; set; }
        [SQLite.Ignore]
        public string VorschauText { get => _VorschauText; set => SetProperty(ref _VorschauText, value); }
        [SQLite.Ignore]
        public bool HasVorschauText => !string.IsNullOrWhiteSpace(VorschauText);
        [SQLite.Ignore]
        public bool HasPLogo => !String.IsNullOrEmpty(PLogo);
        /// <summary>
        /// First character of P, or an empty string when a logo exists or P is empty.
        /// </summary>
        [SQLite.Ignore]
        public string PLetter => HasPLogo || String.IsNullOrEmpty(P) ? "" : P.Substring(0, 1);
        /// <summary>
        /// True only when there is no logo and PLetter produced a character, so a logo and a letter
        /// are never both flagged.
        /// </summary>
        [SQLite.Ignore]
        public bool HasPLetter => !HasPLogo && !String.IsNullOrEmpty(PLetter);
        [SQLite.Ignore]
        public bool HasP => !String.IsNullOrWhiteSpace(P);
        [SQLite.Ignore]
        public bool HasReminder { get => _HasReminder; set => SetProperty(ref _HasReminder, value); }
        protected override string getSubTitle()
        {
            // HideDate yields null, which differs from the empty string returned when no date is
            // usable.
            if (HideDate)
                return null;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // A day equal to DateTime.MinValue or MaxValue counts as unset and is skipped. Datum
            // is formatted as stored because loadJsonData already converted it to local time.
            if (Datum.Date != DateTime.MinValue.Date && Datum.Date != DateTime.MaxValue.Date)
                sb.AppendFormat(SubTitleFormat, Datum.ToString("dd.MM.yyyy"));

                // DatumVon and DatumBis are kept as they came from the JSON and converted to local
                // time only here. DatumVon is appended with no separator after any Datum text.
                if (DatumVon.Date != DateTime.MinValue.Date && DatumVon.Date != DateTime.MaxValue.Date)
                sb.Append(DatumVon.ToLocalTime().ToString("dd.MM.yyyy"));

            // The " - " separator is added only when text precedes DatumBis, so a range prints as
            // dd.MM.yyyy - dd.MM.yyyy and a lone end date prints without a leading dash.
            if (DatumBis.Date != DateTime.MinValue.Date && DatumBis.Date != DateTime.MaxValue.Date)
                sb.AppendFormat("{0}{1}", sb.Length > 0 ? " - " : "", DatumBis.ToLocalTime().ToString("dd.MM.yyyy"));

            return sb.ToString();
        }

        protected override string getImage()
        {
            return Foto;
        }

        public override string getObjektlinkUrl()
        {
            return buildObjektlinkUrl(Objektlink, ObjektTyp, null);
        }
        protected override DateTime getItemDate()
        {
            return Datum;
        }

        /// <summary>
        /// Copies a jsonAmtstafelListItem into this item. jsonIsList separates list loads, which
        /// build the preview text and image aspect, from detail loads, which append
        /// Tools.QuelleHtml output to Text.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonAmtstafelListItem)
            {
                jsonAmtstafelListItem json = source as jsonAmtstafelListItem;
                // Ot is fixed to AMTSTAFEL_CONTENT for every entry loaded this way, whatever the
                // JSON carries.
                Ot = "AMTSTAFEL_CONTENT";
                Bezeichnung = json.bez;
                // Converts to local time but keeps DateTime.MinValue unchanged, so the unset value
                // still matches the check in getSubTitle.
                Datum = json.datum != DateTime.MinValue ? json.datum.ToLocalTime() : DateTime.MinValue;
                HideDate = json.hideDate;
                Objektlink = json.objektlink;
                TypId = json.typid;
                ObjektTyp = json.objekttyp;
                DatumVon = json.datumvon;
                DatumBis = json.datumbis;
                // new DateTime() is DateTime.MinValue, so QuelleHtml receives the minimum date.
                Text = jsonIsList ? json.text : json.text + Tools.QuelleHtml(this, new DateTime());
                KurzText = json.kurztext;
                Datei = json.datei;
                DateiBez = json.dateibez;
                DateiSize = json.dateisize;
                DateiExtension = json.dateiextension;
                Foto = json.foto;
                AenderungsDatum = json.edate;
                // Reset first so that a reload without typo entries drops an older list. The list
                // is built only when entries exist, so consumers see null, never an empty list.
                Typolist = null;
                if (json.typolist != null && json.typolist.Count > 0)
                {
                    Typolist = new List<typoItem>();
                    foreach (jsonTypoListItem typo in json.typolist)
                    {
                        typoItem it = new typoItem();
                        // Each typoItem gets this item's Gnr and the same list flag as the parent
                        // load.
                        it.loadFromJson(Gnr, jsonIsList, typo);
                        Typolist.Add(it);
                    }
                }
                // kurztext takes precedence over text, and when both are blank VorschauText keeps
                // its previous value. The pattern removes everything from a < to the next >, so
                // HTML entities such as &amp; remain.
                if (jsonIsList)
                {
                    // create shorter VorschauText by removing alle HTML-Tags
                    if (!string.IsNullOrWhiteSpace(json.kurztext))
                        VorschauText = Regex.Replace(json.kurztext, "<[^>]*>", string.Empty);
                    else if (!string.IsNullOrWhiteSpace(json.text))
                        VorschauText = Regex.Replace(json.text, "<[^>]*>", string.Empty);

                    // Both sizes must be positive; otherwise ImgW, ImgH and eImageAspect keep
                    // their earlier values.
                    if (json.imgw > 0 && json.imgh > 0)
                    {
                        ImgW = json.imgw;
                        ImgH = json.imgh;
                        // Tolerance is 5% of the longer side. Example: 1000 wide by 960 high gives
                        // a delta of 50 and a difference of 40, so Square; 1000 wide by 900 high
                        // gives a difference of 100 and width wins, so Landscape.
                        var delta = (ImgH > ImgW ? ImgH : ImgW) * 0.05;
                        var isAlmostSquare = Math.Abs(ImgW - ImgH) < delta;
                        eImageAspect = isAlmostSquare ? ImageAspect.Square : ImgH > ImgW ? ImageAspect.Portrait : ImageAspect.Landscape;
                    }
                }
                // A missing pid keeps any Pid already set.
                if (!string.IsNullOrEmpty(json.pid))
                    Pid = json.pid;

                // Runs after Datum is assigned so that it receives the converted local date.
                SetFormattedDate(Datum);
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Groups amtstafelSolnorenItem entries under a TypId and Bezeichnung, with no subtitle or
    /// image.
    /// </summary>
    public class amtstafelSolnorenListItem : itemBase
    {
        string _TypId;
        string _Bezeichnung;
        List<amtstafelSolnorenItem> _Amtstafeln;

        public string TypId { get => _TypId; set => SetProperty(ref _TypId, value); }
        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public List<amtstafelSolnorenItem> Amtstafeln { get => _Amtstafeln; set => SetProperty(ref _Amtstafeln, value); }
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

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonAmtstafelSolnorenListItem)
            {
                jsonAmtstafelSolnorenListItem json = source as jsonAmtstafelSolnorenListItem;

                TypId = json.typeid;
                Bezeichnung = json.bez;
                // The child list is replaced on every load. json.amtstafeln must not be null,
                // because a foreach over null throws NullReferenceException.
                Amtstafeln = new List<amtstafelSolnorenItem>();
                foreach (jsonAmtstafelSolnorenItem json_item in json.amtstafeln)
                {
                    // Children are built with initializers rather than loadFromJson, so Datei,
                    // DateiTyp and Anhaenge stay unset. onrgnr and onr come from the parent JSON,
                    // not from each child entry.
                    Amtstafeln.Add(new amtstafelSolnorenItem()
                    {
                        Bezeichnung = json_item.bez,
                        Abteilung = json_item.division,
                        Datum = json_item.datum,
                        DatumVon = json_item.onlinevon,
                        DatumBis = json_item.onlinebis,
                        Nr = json_item.nr,
                        DokumentId = json_item.documentId,
                        onrgnr = json.onrgnr,
                        onr = json.onr
                    });
                }
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// One document whose dates stay as strings from the JSON; the subtitle is the Datum string
    /// unparsed.
    /// </summary>
    public class amtstafelSolnorenItem : itemBase
    {
        string _DokumentId;
        string _Bezeichnung;
        int _Nr;
        string _Datum;
        string _DatumVon;
        string _DatumBis;
        string _Datei;
        string _DateiTyp;
        string _Abteilung;
        List<solnorenAnhaenge> _Anhaenge;

        public string DokumentId { get => _DokumentId; set => SetProperty(ref _DokumentId, value); }
        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public int Nr { get => _Nr; set => SetProperty(ref _Nr, value); }
        public string Datum { get => _Datum; set => SetProperty(ref _Datum, value); }
        public string DatumVon { get => _DatumVon; set => SetProperty(ref _DatumVon, value); }
        public string DatumBis { get => _DatumBis; set => SetProperty(ref _DatumBis, value); }
        public string Datei { get => _Datei; set => SetProperty(ref _Datei, value); }
        public string DateiTyp { get => _DateiTyp; set => SetProperty(ref _DateiTyp, value); }
        public string Abteilung { get => _Abteilung; set => SetProperty(ref _Abteilung, value); }
        public List<solnorenAnhaenge> Anhaenge { get => _Anhaenge; set => SetProperty(ref _Anhaenge, value); }
        protected override string getTitle()
        {
            return Bezeichnung;
        }
        protected override string getSubTitle()
        {
            return Datum;
        }

        protected override string getImage()
        {
            return null;
        }

        /// <summary>
        /// Accepts jsonAmtstafelSolnorenItem or jsonBeschluesseSolnorenItem and maps both field for
        /// field in the same way. json.anhaenge must not be null in either branch.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonAmtstafelSolnorenItem)
            {
                jsonAmtstafelSolnorenItem json = source as jsonAmtstafelSolnorenItem;

                DokumentId = json.documentId;
                Bezeichnung = json.bez;
                Nr = json.nr;
                Datum = json.datum;
                DatumVon = json.onlinevon;
                DatumBis = json.onlinebis;
                Datei = json.dateiname;
                DateiTyp = json.fileextenstion;
                Abteilung = json.division;
                // Attachments are rebuilt on each load and take onrgnr and onr from each
                // attachment entry; solnorenAnhaenge.loadJsonData does not set those two fields.
                Anhaenge = new List<solnorenAnhaenge>();
                foreach (jsonSolnorenAnhänge json_item in json.anhaenge)
                {
                    Anhaenge.Add(new solnorenAnhaenge()
                    {
                        Bezeichnung = json_item.bez,
                        Datei = json_item.dateiname,
                        DateiTyp = json_item.fileextenstion,
                        onrgnr = json_item.onrgnr,
                        onr = json_item.onr
                    });
                }
                return true;
            }
            else if (source is jsonBeschluesseSolnorenItem)
            {
                jsonBeschluesseSolnorenItem json = source as jsonBeschluesseSolnorenItem;

                DokumentId = json.documentId;
                Bezeichnung = json.bez;
                Nr = json.nr;
                Datum = json.datum;
                DatumVon = json.onlinevon;
                DatumBis = json.onlinebis;
                Datei = json.dateiname;
                DateiTyp = json.fileextenstion;
                Abteilung = json.division;
                // Same attachment mapping as the first branch, so a change to one branch needs the
                // same change in the other.
                Anhaenge = new List<solnorenAnhaenge>();
                foreach (jsonSolnorenAnhänge json_item in json.anhaenge)
                {
                    Anhaenge.Add(new solnorenAnhaenge()
                    {
                        Bezeichnung = json_item.bez,
                        Datei = json_item.dateiname,
                        DateiTyp = json_item.fileextenstion,
                        onrgnr = json_item.onrgnr,
                        onr = json_item.onr
                    });
                }
                return true;
            }

            return false;
        }
    }
    /// <summary>
    /// Attachment record whose title is Bezeichnung, with no subtitle or image.
    /// </summary>
    public class solnorenAnhaenge : itemBase
    {
        string _Bezeichnung;
        string _Datei;
        string _DateiTyp;

        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public string Datei { get => _Datei; set => SetProperty(ref _Datei, value); }
        public string DateiTyp { get => _DateiTyp; set => SetProperty(ref _DateiTyp, value); }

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
            return Bezeichnung;
        }

        /// <summary>
        /// Maps only the name, file name and extension; onrgnr and onr are filled only by the
        /// parents' initializers.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonSolnorenAnhänge)
            {
                jsonSolnorenAnhänge json = source as jsonSolnorenAnhänge;

                Bezeichnung = json.bez;
                Datei = json.dateiname;
                DateiTyp = json.fileextenstion;

                return true;
            }

            return false;
        }
    }
}
