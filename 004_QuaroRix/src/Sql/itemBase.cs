using QuaroRix.Data;
using QuaroRix.Json;
using SQLite;
using System;
using System.Globalization;

namespace QuaroRix.Sql
{
    /// <summary>
    /// Base of every list and detail item: the display texts come from the abstract getters, the
    /// data from loadJsonData, which loadFromJson calls after taking over the ids of the source.
    /// </summary>
    public abstract class itemBase : BindableBase
    {
        /// <summary>
        /// Image shape chosen from ImgW/ImgH; the lower-case and German names are the same values.
        /// </summary>
        public enum ImageAspect
        {
            Square = 0,
            Portrait = 1,
            Landscape = 2,
            Full = Square,
            quadrat = Square,
            quadratic = Square,
            quadratisch = Square,
            portrait = Portrait,
            vertical = Portrait,
            landscape = Landscape,
            horizontal = Landscape
        }

        /// <summary>
        /// Opening state as the server sends it in "open".
        /// </summary>
        public enum Oeffnungsstatus
        {
            unknown = -1,
            closed = 0,
            open = 1
        }

        private int _Gnr;
        private string _onr = string.Empty;
        private string _onrgnr = string.Empty;
        private string _id = string.Empty;
        private string _Pid;
        private string _objLink;
        private string _Ot;
        private string _Pot;
        private int _ImgW;
        private int _ImgH;
        private ImageAspect _eImageAspect = ImageAspect.Landscape;
        private string _KategorieText;
        private double _Latitude = double.NaN;
        private double _Longitude = double.NaN;
        private string _Distance;
        private string _GemeindeName;
        private string _SeachText;
        private string _Oeffnungszeiten;
        private Oeffnungsstatus _eOeffnungsstatus = Oeffnungsstatus.unknown;
        private string _FormattedDate;

        #region stored values
        /// <summary>
        /// Row key of the item types kept as SQLite tables (menuItem, gemeindeKonfig, ...).
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int DataRecordId { get; set; }
        public int Gnr { get => _Gnr; set => SetProperty(ref _Gnr, value); }
        public string onr { get => _onr; set => SetProperty(ref _onr, value); }
        public string onrgnr { get => _onrgnr; set => SetProperty(ref _onrgnr, value); }
        public string id { get => _id; set => SetProperty(ref _id, value); }
        public string Pid { get => _Pid; set => SetProperty(ref _Pid, value); }
        /// <summary>The onr of the object the item links to (feed entries keep their target here).</summary>
        public string objLink { get => _objLink; set => SetProperty(ref _objLink, value); }
        public string Ot { get => _Ot; set => SetProperty(ref _Ot, value); }
        public string Pot { get => _Pot; set => SetProperty(ref _Pot, value); }
        public int ImgW { get => _ImgW; set => SetProperty(ref _ImgW, value); }
        public int ImgH { get => _ImgH; set => SetProperty(ref _ImgH, value); }
        public ImageAspect eImageAspect { get => _eImageAspect; set => SetProperty(ref _eImageAspect, value); }
        public string KategorieText { get => _KategorieText; set { SetProperty(ref _KategorieText, value); OnPropertyChanged(nameof(HasKategorieText)); } }
        public double Latitude { get => _Latitude; set => SetProperty(ref _Latitude, value); }
        public double Longitude { get => _Longitude; set => SetProperty(ref _Longitude, value); }
        public virtual string Distance { get => _Distance; set => SetProperty(ref _Distance, value); }
        public string GemeindeName { get => _GemeindeName; set { SetProperty(ref _GemeindeName, value); OnPropertyChanged(nameof(GemeindeNameVisible)); } }
        public string SeachText { get => getSeachText(); set => SetProperty(ref _SeachText, value); }
        public string Oeffnungszeiten { get => _Oeffnungszeiten; set => SetProperty(ref _Oeffnungszeiten, value); }
        public Oeffnungsstatus eOeffnungsstatus { get => _eOeffnungsstatus; set => SetProperty(ref _eOeffnungsstatus, value); }
        public string FormattedDate { get => _FormattedDate; set { SetProperty(ref _FormattedDate, value); OnPropertyChanged(nameof(HasFormattedDate)); } }
        #endregion

        #region display values
        [Ignore] public int onrAsInt { get { int.TryParse(_onr, out int i); return i; } }
        [Ignore] public int onrGnrAsInt { get { int.TryParse(_onrgnr, out int i); return i; } }
        [Ignore] public int objLinkAsInt { get { int.TryParse(_objLink, out int i); return i; } }
        [Ignore] public string Title { get => getTitle(); }
        [Ignore] public string SubTitle { get => getSubTitle(); }
        [Ignore] public bool SubTitleVisible { get => !string.IsNullOrEmpty(getSubTitle()); }
        [Ignore] public string Image { get => getImage(); }
        [Ignore] public bool HasImage { get => !string.IsNullOrEmpty(getImage()); }
        [Ignore] public bool HasKategorieText { get => !string.IsNullOrEmpty(KategorieText); }
        [Ignore] public bool HasFormattedDate { get => !string.IsNullOrEmpty(FormattedDate); }
        [Ignore] public bool GemeindeNameVisible { get => !string.IsNullOrEmpty(GemeindeName); }
        [Ignore] public string Address { get => getAddress(); }
        [Ignore] public bool AddressAvailable { get => !string.IsNullOrEmpty(getAddress()); }
        [Ignore] public DateTime ItemDate { get => getItemDate(); }
        [Ignore] public object DateListViewDate { get => getDateListViewDate(); }
        [Ignore] public string OrtFilter { get => getOrtFilter(); }
        [Ignore] public string GroupText { get => getGroupText(); }
        [Ignore] public string ObjektlinkUrl { get => getObjektlinkUrl(); }
        [Ignore] public string FormattedStatus { get => eOeffnungsstatus == Oeffnungsstatus.unknown ? null : Oeffnungszeiten; }
        private int _Kid;
        /// <summary>The tile (KachelId) the entry was listed under.</summary>
        [Ignore] public int Kid { get => _Kid; set => SetProperty(ref _Kid, value); }
        private bool _IsBookmarked;
        [Ignore] public bool IsBookmarked { get => _IsBookmarked; set { SetProperty(ref _IsBookmarked, value); OnPropertyChanged(nameof(BookmarkedFont)); } }
        /// <summary>The bookmark icon is solid for a bookmarked item, light otherwise.</summary>
        [Ignore] public string BookmarkedFont { get => IsBookmarked ? "FontAwesomeSolid" : "FontAwesomeLight"; }
        private bool _ShowOnlyInKalender;
        /// <summary>Entries only the calendar shows, not the grouped list.</summary>
        [Ignore] public bool ShowOnlyInKalender { get => _ShowOnlyInKalender; set => SetProperty(ref _ShowOnlyInKalender, value); }
        private Color _Color;
        /// <summary>The accent colour calendar lists show the entry in.</summary>
        [Ignore] public Color Color { get => _Color; set => SetProperty(ref _Color, value); }
        private Helpers.TorreviaFilterObjTemplate _KategorieFilterItem;
        [Ignore] public Helpers.TorreviaFilterObjTemplate KategorieFilterItem { get => _KategorieFilterItem; set => SetProperty(ref _KategorieFilterItem, value); }
        [Ignore] public bool FormattedStatusVisible { get => !string.IsNullOrEmpty(FormattedStatus); }
        /// <summary>The open state as the server words it (opentext), for items that keep it; else null.</summary>
        [Ignore] public virtual string OpenStatus { get => null; }
        /// <summary>The theme colour the open state shows in: ColorSuccess when open, ColorError when closed, null when unknown.</summary>
        [Ignore] public string OpenColorText { get => eOeffnungsstatus == Oeffnungsstatus.open ? "ColorSuccess" : eOeffnungsstatus == Oeffnungsstatus.closed ? "ColorError" : null; }
        #endregion

        protected abstract string getTitle();
        protected abstract string getSubTitle();
        protected abstract string getImage();
        protected abstract bool loadJsonData(bool jsonIsList, jsonDataItem source);

        public virtual string getObjektlinkUrl() { return null; }
        protected virtual string getAddress() { return null; }
        protected virtual DateTime getItemDate() { return DateTime.MinValue; }
        protected virtual string getOrtFilter() { return null; }
        protected virtual object getDateListViewDate() { return getItemDate(); }
        protected virtual string getSeachText() { return _SeachText ?? getTitle(); }
        protected virtual string getGroupText() { return null; }

        /// <summary>
        /// Takes gnr and the ids of the source, then lets the item read its own fields. Returns
        /// what loadJsonData returns: false when the source is not the type the item reads.
        /// </summary>
        public bool loadFromJson(int gnr, bool jsonIsList, jsonDataItem source)
        {
            if (source == null) { return false; }

            Gnr = gnr;
            onr = source.onr;
            onrgnr = source.onrgnr;
            id = source.id;
            if (!string.IsNullOrEmpty(source.pid)) { Pid = source.pid; }
            if (!string.IsNullOrEmpty(source.pot)) { Pot = source.pot; }
            if (!string.IsNullOrEmpty(source.objekttyp) && Ot == null) { Ot = source.objekttyp; }
            if (source.objektlink != 0) { objLink = source.objektlink.ToString(); }

            return loadJsonData(jsonIsList, source);
        }

        /// <summary>
        /// The detail link of a linked object: "&lt;objekttyp&gt;&amp;onr=&lt;objektlink&gt;", with
        /// "&amp;onrgnr=" when given; null without a link target or type.
        /// </summary>
        protected string buildObjektlinkUrl(int objektlink, string objekttyp, string onrgnr = null)
        {
            if (objektlink == 0 || string.IsNullOrEmpty(objekttyp)) { return null; }

            return objekttyp + "&onr=" + objektlink.ToString() + (string.IsNullOrEmpty(onrgnr) ? "" : "&onrgnr=" + onrgnr);
        }

        /// <summary>The address of url scaled to width x height, as the image converter builds it.</summary>
        public string getResizedImageUrl(string url, int width, int height, bool useCentering = true, bool usePredefined = true, bool useExaktSize = false)
        {
            return new Converters.ImageSourceValueConverter().getResizedImageUrl(url, width, height, useCentering, usePredefined, useExaktSize);
        }

        /// <summary>
        /// Shows the date as dd.MM.yyyy, with the time when it is not midnight.
        /// </summary>
        public void SetFormattedDate(DateTime date)
        {
            FormattedDate = date == DateTime.MinValue ? null : date.ToString(date.TimeOfDay == TimeSpan.Zero ? "dd.MM.yyyy" : "dd.MM.yyyy HH:mm", CultureInfo.GetCultureInfo("de-DE"));
        }

        /// <summary>
        /// Parses "#RGB", "#RRGGBB", "#AARRGGBB" (with or without "#"); anything else gives Transparent.
        /// </summary>
        public Color getColor(string color)
        {
            string normalized = getColorStringNormalized(color);
            if (normalized == null) { return Colors.Transparent; }
            return Color.FromArgb(normalized);
        }

        /// <summary>
        /// Returns the colour as "#RRGGBB" or "#AARRGGBB", or null when it is no hex colour.
        /// </summary>
        public string getColorStringNormalized(string color)
        {
            if (string.IsNullOrWhiteSpace(color)) { return null; }

            string hex = color.Trim().TrimStart('#');
            foreach (char c in hex)
            {
                if (!Uri.IsHexDigit(c)) { return null; }
            }

            if (hex.Length == 3) { hex = string.Concat(hex[0], hex[0], hex[1], hex[1], hex[2], hex[2]); }

            return hex.Length == 6 || hex.Length == 8 ? "#" + hex.ToUpperInvariant() : null;
        }
    }
}
