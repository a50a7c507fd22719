/*
 * Holds one entry of the bonus list (a coupon, stamp pass or prize draw, or a feed news or event
 * entry shown in the same list) as a bindable model whose setters go through SetProperty of
 * itemBase. loadJsonData fills it from a jsonBonusPraemienlist: it copies the plain fields, builds
 * child gelbeseiteItem and fotogalerieItem lists, takes publisher data from the first business
 * entry and then from a sender feed if present, and classifies the image shape. When built with a
 * connection and not already marked loaded, the first read of IsBusy (or NotIsBusy) starts a
 * background task that loads the feed detail from cache and then from the server, copies it onto
 * the item and clears IsBusy. The remaining getters derive display values such as icons, initials,
 * date parts and visibility flags from the stored fields.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

namespace QuaroRix.Sql
{
    /// <summary>
    /// Each stored property is a backing field plus a setter through SetProperty; computed
    /// properties are read-only and recalculate from those fields on every read.
    /// </summary>
    public class bonusPraemienItem : itemBase
    {
        /// <summary>
        /// Null when the parameterless constructor is used, and then the IsBusy getter never starts
        /// the background feed-detail load.
        /// </summary>
        private Gem2GoHttpConnection connection;

        /// <summary>
        /// Flag um live-Request zu verhindern, auch wenn offline
        /// </summary>
        private bool fromCacheOnly = false;

        private string _Bezeichnung;
        private DateTime _Datum;
        private DateTime _GueltigBis;
        private DateTime _GueltigAb;
        private string _text;
        private string _Disclaimer;
        private decimal _Punkte;
        private int _Anzahl;
        private int _AnzahlProBenutzer;
        private string _Rabattcode;
        private int _CooldownTypId;
        private int _CooldownCount;
        private int _AnzahlEingeloest;
        private string _Foto;
        private string _MapIcon;
        private string _MapIconDesc;
        /// <summary>
        /// Starts as true, so a new item reports a reminder until something sets it otherwise.
        /// </summary>
        private bool _HasReminder = true;
        private bool _IsFavorit;
        private int _UserPunkte;

        private bool _IsCouponAktiv;

        private double _Progress;

        private string _P;
        private string _PLogo;
        private string _VorschauText;
        private System.Drawing.Color _BonusAreaColor;

        private List<gelbeseiteItem> _GelbeSeiteList;
        private List<fotogalerieItem> _Fotos;

        private string _Distance;
        private string _GelbeseiteName;
        private int _GelbeseiteOnr;
        private string _GelbeseiteOrt;
        private bool _IsGelbeseiteFavorit;
        /// <summary>
        /// Elapsed time since GueltigAb, or the value the server sent, as assigned in loadJsonData.
        /// </summary>
        private long _Ticks;
        private feedItem _FeedItem;
        private string _NewsadooOrganizationLogo;
        private string _NewsadooOrganizationLogoUrl;

        /// <summary>
        /// Coupon: GueltigAb
        /// </summary>
        private DateTime _AenderungsDatum;

        /// <summary>
        /// Supplying a connection enables the lazy feed-detail load that the IsBusy getter starts
        /// on its first read.
        /// </summary>
        public bonusPraemienItem(Data.Gem2GoHttpConnection connection, bool fromCacheOnly = false) : base()
        {
            this.connection = connection;
            this.fromCacheOnly = fromCacheOnly;
        }

        /// <summary>
        /// Without a connection IsBusy stays true unless loadJsonData receives json.loaded or
        /// something sets it directly.
        /// </summary>
        public bonusPraemienItem() : base()
        {
        }

        public string Bezeichnung
        {
            get
            {
                return _Bezeichnung;
            }

            set
            {
                SetProperty(ref _Bezeichnung, value);
            }
        }

        public DateTime Datum
        {
            get
            {
                return _Datum;
            }

            set
            {
                SetProperty(ref _Datum, value);
            }
        }

        public DateTime GueltigBis
        {
            get
            {
                return _GueltigBis;
            }

            set
            {
                SetProperty(ref _GueltigBis, value);
            }
        }

        public DateTime GueltigAb
        {
            get
            {
                return _GueltigAb;
            }

            set
            {
                SetProperty(ref _GueltigAb, value);
            }
        }

        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                SetProperty(ref _text, value);
            }
        }

        public string Disclaimer
        {
            get
            {
                return _Disclaimer;
            }

            set
            {
                SetProperty(ref _Disclaimer, value);
            }
        }

        public decimal Punkte
        {
            get
            {
                return _Punkte;
            }

            set
            {
                SetProperty(ref _Punkte, value);
            }
        }

        public int Anzahl
        {
            get
            {
                return _Anzahl;
            }

            set
            {
                SetProperty(ref _Anzahl, value);
            }
        }

        public int AnzahlProBenutzer
        {
            get
            {
                return _AnzahlProBenutzer;
            }

            set
            {
                SetProperty(ref _AnzahlProBenutzer, value);
            }
        }

        public string Rabattcode
        {
            get
            {
                return _Rabattcode;
            }

            set
            {
                SetProperty(ref _Rabattcode, value);
            }
        }

        public int CooldownTypId
        {
            get
            {
                return _CooldownTypId;
            }

            set
            {
                SetProperty(ref _CooldownTypId, value);
            }
        }

        public int CooldownCount
        {
            get
            {
                return _CooldownCount;
            }

            set
            {
                SetProperty(ref _CooldownCount, value);
            }
        }

        public int AnzahlEingeloest
        {
            get
            {
                return _AnzahlEingeloest;
            }

            set
            {
                SetProperty(ref _AnzahlEingeloest, value);
            }
        }

        public string Foto
        {
            get
            {
                return _Foto;
            }

            set
            {
                SetProperty(ref _Foto, value);
            }
        }

        public string MapIcon
        {
            get
            {
                return _MapIcon;
            }

            set
            {
                SetProperty(ref _MapIcon, value);
            }
        }

        public string MapIconDesc
        {
            get
            {
                return _MapIconDesc;
            }

            set
            {
                SetProperty(ref _MapIconDesc, value);
            }
        }

        public bool IsFavorit
        {
            get
            {
                return _IsFavorit;
            }

            set
            {
                SetProperty(ref _IsFavorit, value);
            }
        }

        /// <summary>
        /// AbstandOben & -Unten 0 / 3
        /// </summary>
        public double Spacing
        {
            get
            {
                // Returns 0 when a distance text is shown and 3 when it is not, so a row with
                // distance gets no extra top and bottom spacing.
                return DistanceAvailable ? 0 : 3;
            }
        }

        public string PunkteString
        {
            get
            {
                // The cast truncates toward zero, so 12.7 points gives "12"; zero and negative
                // values both give "0".
                if (Punkte > decimal.Zero)
                {
                    return ((int)Punkte).ToString();
                }

                return "0";
            }
        }

        public int UserPunkte
        {
            get
            {
                return _UserPunkte;
            }

            set
            {
                SetProperty(ref _UserPunkte, value);
            }
        }

        public bool IsCouponAktiv
        {
            get
            {
                return _IsCouponAktiv;
            }

            set
            {
                SetProperty(ref _IsCouponAktiv, value);
            }
        }

        public double Progress
        {
            get
            {
                return _Progress;
            }

            set
            {
                SetProperty(ref _Progress, value);
            }
        }

        public string P
        {
            get
            {
                // An empty or null stored value falls back to the configured MobileName, so HasP,
                // PLetter and the UI see that name instead of nothing.
                if (string.IsNullOrEmpty(_P))
                {
                    return Tools.instanceConfig.MobileName;
                }

                return _P;
            }

            set
            {
                SetProperty(ref _P, value);
            }
        }

        public string PLogo
        {
            get
            {
                return _PLogo;
            }

            set
            {
                SetProperty(ref _PLogo, value);
            }
        }

        public string VorschauText
        {
            get
            {
                return _VorschauText;
            }

            set
            {
                SetProperty(ref _VorschauText, value);
            }
        }

        public System.Drawing.Color BonusAreaColor
        {
            get
            {
                return _BonusAreaColor;
            }

            set
            {
                SetProperty(ref _BonusAreaColor, value);
            }
        }

        public bool BonusAreaProgressColorIsVisible
        {
            get
            {
                // Only coupons show the progress colour; stamp passes, prize draws and feed
                // entries return false.
                return Funktion == Gem2GoHttpConnection.Gem2GoFunktion.bonusweltcoupon;
            }
        }

        /// <summary>
        /// Drives TypIcon, the category labels and the object-type code; set by loadJsonData from
        /// the list JSON or by the background load from the feed detail.
        /// </summary>
        public Gem2GoHttpConnection.Gem2GoFunktion Funktion
        {
            get;
            set;
        }

        public string TypIcon
        {
            get
            {
                // Returns a fixed glyph string for each of the three bonus kinds and an empty
                // string for any other Funktion, which makes TypIconVisible false.
                switch(Funktion)
                {
                    case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltcoupon: return "\uf145";
                    case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass: return "\uf5bf";
                    case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltgewinnspiel: return "\uf091";
                }

                return "";
            }
        }

        public bool TypIconVisible
        {
            get
            {
                return !string.IsNullOrEmpty(TypIcon);
            }
        }
        /// <summary>
        /// Assigned directly without SetProperty, unlike most properties here; loadJsonData resets
        /// it to null before rebuilding it.
        /// </summary>
        public List<gelbeseiteItem> GelbeSeiteList
        {
            get
            {
                return _GelbeSeiteList;
            }

            set
            {
                _GelbeSeiteList = value;
            }
        }

        /// <summary>
        /// Also assigned without SetProperty; loadJsonData sets it to null and then to a new list
        /// when the JSON has photos.
        /// </summary>
        public List<fotogalerieItem> Fotos
        {
            get
            {
                return _Fotos;
            }

            set
            {
                _Fotos = value;
            }
        }

        public string Distance
        {
            get
            {
                return _Distance;
            }

            set
            {
                SetProperty(ref _Distance, value);
            }
        }

        public bool DistanceAvailable
        {
            get
            {
                // True for any non-empty text; Spacing depends on this flag.
                return !string.IsNullOrEmpty(Distance);
            }
        }

        public bool SubVisible
        {
            get
            {
                // The sub line shows only when a business name is set.
                return !string.IsNullOrEmpty(GelbeseiteName);
            }
        }

        public string GelbeseiteName
        {
            get
            {
                return _GelbeseiteName;
            }

            set
            {
                SetProperty(ref _GelbeseiteName, value);
            }
        }

        public int GelbeseiteOnr
        {
            get
            {
                return _GelbeseiteOnr;
            }

            set
            {
                SetProperty(ref _GelbeseiteOnr, value);
            }
        }

        public string GelbeseiteOrt
        {
            get
            {
                return _GelbeseiteOrt;
            }

            set
            {
                SetProperty(ref _GelbeseiteOrt, value);
            }
        }

        public bool IsGelbeseiteFavorit
        {
            get
            {
                return _IsGelbeseiteFavorit;
            }

            set
            {
                SetProperty(ref _IsGelbeseiteFavorit, value);
            }
        }

        /// <summary>
        /// Set in loadJsonData either to the elapsed time since GueltigAb or to the ticks value
        /// supplied by the server.
        /// </summary>
        public long Ticks
        {
            get
            {
                return _Ticks;
            }

            set
            {
                SetProperty(ref _Ticks, value);
            }
        }

        /// <summary>
        /// Created only in loadJsonData when the sender is a jsonFeed; the background load
        /// refreshes it only if it already exists.
        /// </summary>
        public feedItem FeedItem
        {
            get
            {
                return _FeedItem;
            }

            set
            {
                SetProperty(ref _FeedItem, value);
            }
        }

        /// <summary>
        /// Ignore keeps this property out of the SQLite table mapping, as with the other properties
        /// marked this way.
        /// </summary>
        [Ignore]
        public string NewsadooOrganizationLogo
        {
            get
            {
                return _NewsadooOrganizationLogo;
            }

            set
            {
                SetProperty(ref _NewsadooOrganizationLogo, value);
            }
        }

        [Ignore]
        public bool HasNewsadooOrganizationLogo
        {
            get
            {
                // Whitespace-only logo names count as no logo.
                return !string.IsNullOrWhiteSpace(_NewsadooOrganizationLogo);
            }
        }

        [Ignore]
        public string NewsadooOrganizationLogoUrl
        {
            get
            {
                return _NewsadooOrganizationLogoUrl;
            }

            set
            {
                SetProperty(ref _NewsadooOrganizationLogoUrl, value);
            }
        }

        /// <summary>
        /// The base class uses this as the item title, which is the Bezeichnung.
        /// </summary>
        protected override string getTitle()
        {
            return Bezeichnung;
        }

        [Ignore]
        public string SubTitleFormat
        {
            get; set;
        }
        /// <summary>
        /// This type has no subtitle, so the base class gets null.
        /// </summary>
        protected override string getSubTitle()
        {
            return null;
        }

        /// <summary>
        /// The base class takes the Foto URL or path as the item image.
        /// </summary>
        protected override string getImage()
        {
            return Foto;
        }

        [Ignore]
        public bool HasPLogo
        {
            get
            {
                return !string.IsNullOrEmpty(PLogo);
            }
        }

        [Ignore]
        public string PLetter
        {
            get
            {
                // An initial is shown only as a replacement for a missing logo: empty when PLogo
                // is set or P is empty, otherwise the first character, so P "Markt" gives "M".
                if (HasPLogo || string.IsNullOrEmpty(P))
                {
                    return "";
                }

                return P.Substring(0, 1);
            }
        }

        [Ignore]
        public bool HasPLetter
        {
            get
            {
                // Checks HasPLogo again on top of PLetter, so a logo always hides the letter.
                return !HasPLogo && !string.IsNullOrEmpty(PLetter);
            }
        }

        public bool HasP
        {
            // Reads P through its getter, so the MobileName fallback counts; it is false only when
            // both are empty or whitespace.
            get { return !string.IsNullOrWhiteSpace(P); }
        }

        [Ignore]
        public bool HasReminder
        {
            get
            {
                return _HasReminder;
            }

            set
            {
                SetProperty(ref _HasReminder, value);
            }
        }

        /// <summary>
        /// Whitespace-only preview text counts as none.
        /// </summary>
        public bool HasVorschauText
        {
            get
            {
                return !string.IsNullOrWhiteSpace(VorschauText);
            }
        }

        [Ignore]
        public DateTime AenderungsDatum
        {
            get
            {
                return _AenderungsDatum;
            }

            set
            {
                SetProperty(ref _AenderungsDatum, value);
            }
        }
        /// <summary>
        /// Singular labels used as KategorieText in loadJsonData when there is no sender feed; any
        /// other Funktion gives an empty string.
        /// </summary>
        private string GetFunktionBez()
        {
            switch(Funktion)
            {
                case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltcoupon:
                    return "Gutschein";
                case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass:
                    return "Stempelpass";
                case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltgewinnspiel:
                    return "Gewinnspiel";
                case Gem2GoHttpConnection.Gem2GoFunktion.news:
                    return "News";
                case Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung:
                    return "Veranstaltungen";
                case Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite:
                    return "Unternehmen";
            }

            return "";
        }

        /// <summary>
        /// Plural variants of the same labels for tab headers, with the same empty result for other
        /// Funktion values.
        /// </summary>
        public string GetTabHeaderFunktionBez()
        {
            switch (Funktion)
            {
                case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltcoupon:
                    return "Gutscheine";
                case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass:
                    return "Stempelpässe";
                case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltgewinnspiel:
                    return "Gewinnspiele";
                case Gem2GoHttpConnection.Gem2GoFunktion.news:
                    return "News";
                case Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung:
                    return "Veranstaltungen";
                case Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite:
                    return "Unternehmen";
            }

            return "";
        }

        /// <summary>
        /// Object-type codes assigned to Ot in loadJsonData when no sender feed supplies one; other
        /// Funktion values give an empty string.
        /// </summary>
        private string GetObjektTyp()
        {
            switch (Funktion)
            {
                case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltcoupon:
                    return "BONUS_COUPON";
                case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass:
                    return "BONUS_STEMPELPASS";
                case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltgewinnspiel:
                    return "BONUS_GEWINNSPIEL";
                case Gem2GoHttpConnection.Gem2GoFunktion.news:
                    return "NEWS";
                case Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung:
                    return "VERANSTALTUNG";
                case Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite:
                    return "GELBESEITE";
            }

            return "";
        }

        [Ignore]
        public bool NotIsBusy
        {
            // The getter always derives from IsBusy and never reads _NotIsBusy, so reading it can
            // start the background load just as reading IsBusy does.
            get
            {
                return !IsBusy;
            }
            // Setting this goes through SetProperty on _NotIsBusy; the value returned by the
            // getter still comes from IsBusy.
            set
            {
                SetProperty(ref _NotIsBusy, value);
            }
        }
        bool _NotIsBusy;

        /// <summary>
        /// Guards the lazy load: the IsBusy getter sets it before starting the task, and
        /// loadJsonData sets it from json.loaded, so at most one load starts from the getter.
        /// </summary>
        bool _IsLoaded = false;
        [Ignore]
        public bool IsBusy
        {
            get
            {
                // The flag is set before the task starts, so later reads return the current
                // _IsBusy at once instead of starting another load. The task is not awaited and
                // the getter returns immediately.
                if (!_IsLoaded && connection != null)
                {
                    _IsLoaded = true;
                    Task.Factory.StartNew(async () =>
                    {
                        // The cached copy of the feed detail for this id is tried first, so the
                        // item can show stored data before any network reply.
                        jsonFeed json = await connection.getDataFromCacheOnly<jsonFeed>(Gem2GoHttpConnection.Gem2GoFunktion.feeddetail.ToString(), new KeyValuePair<string, string>("id", id));
                        if (json != null)
                        {
                            // The sender data is refreshed only when loadJsonData already created
                            // a FeedItem; otherwise only the fields below are updated.
                            if (FeedItem != null)
                            {
                                FeedItem.loadFromJson(
                                    Gnr,
                                    true,
                                    json);

                                KategorieText = FeedItem.GetMeinNetzwerkBez();
                                Ot = FeedItem.Ot;
                                PLogo = FeedItem.PLogo;
                                P = FeedItem.P;
                                Pid = FeedItem.Pid;
                                Pot = FeedItem.Pot;
                                NewsadooOrganizationLogo = FeedItem.NewsadooOrganizationLogo;
                                NewsadooOrganizationLogoUrl = FeedItem.NewsadooOrganizationLogoUrl;
                            }

                            // From here on the fields are taken from the detail JSON, whether or
                            // not a FeedItem exists.
                            onr = json.onr;
                            onrgnr = json.onrgnr;
                            // The detail can only be a feed entry: ot "NEWSADOO" maps to news and
                            // every other value to an event.
                            Funktion = json.ot == "NEWSADOO" ? Gem2GoHttpConnection.Gem2GoFunktion.news : Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung;
                            Bezeichnung = json.name;
                            Start = json.start;

                            if (!string.IsNullOrEmpty(json.img))
                            {
                                // A relative image path is joined to the configured domain with
                                // the domain's trailing slash removed, so domain "D/" and img
                                // "/a.jpg" give "D/a.jpg"; an empty img leaves Foto as it was.
                                if (!json.img.StartsWith("http"))
                                {
                                    Foto = Tools.instanceConfig.Domain.TrimEnd('/') + json.img;
                                }
                                else
                                {
                                    Foto = json.img;
                                }
                            }

                            // edate is converted to UTC unless it is MinValue, which is kept as is
                            // to mean no date; AenderungsDatum and the formatted date follow it.
                            GueltigAb = json.edate != DateTime.MinValue ? json.edate.ToUniversalTime() : DateTime.MinValue;
                            AenderungsDatum = GueltigAb;

                            SetFormattedDate(AenderungsDatum);
                            // Clearing IsBusy after a cache hit lets the UI show the cached
                            // content while the server request below is still running.
                            IsBusy = false;
                        }
                        // Next the same detail comes from the server, and its values overwrite the
                        // cached ones through the same copy steps.
                        json = await connection.getDataEntry<jsonFeed>(Gem2GoHttpConnection.Gem2GoFunktion.feeddetail.ToString(), new KeyValuePair<string, string>("id", id));
                        if (json != null)
                        {
                            if (FeedItem != null)
                            {
                                FeedItem.loadFromJson(
                                    Gnr,
                                    true,
                                    json);

                                KategorieText = FeedItem.GetMeinNetzwerkBez();
                                Ot = FeedItem.Ot;
                                PLogo = FeedItem.PLogo;
                                P = FeedItem.P;
                                Pid = FeedItem.Pid;
                                Pot = FeedItem.Pot;
                                NewsadooOrganizationLogo = FeedItem.NewsadooOrganizationLogo;
                                NewsadooOrganizationLogoUrl = FeedItem.NewsadooOrganizationLogoUrl;
                            }

                            onr = json.onr;
                            onrgnr = json.onrgnr;
                            Funktion = json.ot == "NEWSADOO" ? Gem2GoHttpConnection.Gem2GoFunktion.news : Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung;
                            Bezeichnung = json.name;
                            Start = json.start;

                            if (!string.IsNullOrEmpty(json.img))
                            {
                                if (!json.img.StartsWith("http"))
                                {
                                    Foto = Tools.instanceConfig.Domain.TrimEnd('/') + json.img;
                                }
                                else
                                {
                                    Foto = json.img;
                                }
                            }

                            GueltigAb = json.edate != DateTime.MinValue ? json.edate.ToUniversalTime() : DateTime.MinValue;
                            AenderungsDatum = GueltigAb;

                            // The formatted date is rebuilt from the server's edate.
                            SetFormattedDate(AenderungsDatum);
                        }
                        // Both flags are set whether or not either request returned data, so the
                        // busy state ends even when nothing could be loaded.
                        IsBusy = false;
                        NotIsBusy = true;
                    });
                }
            
                return _IsBusy;
            }

            set
            {
                SetProperty(ref _IsBusy, value);
            }
        }
        /// <summary>
        /// Starts as busy; it becomes false through the background load or through loadJsonData
        /// when json.loaded is set.
        /// </summary>
        private bool _IsBusy = true;

        [Ignore]
        public bool IsLoaded
        {
            // Read-only view of the guard flag; true once the background load has started or the
            // JSON said the item is fully loaded.
            get
            {
                return _IsLoaded;
            }
        }

        [Ignore]
        public string StartMonth
        {
            get
            {
                // MinValue stands for no start date and gives an empty string; otherwise "MMM"
                // gives the abbreviated month name in the current culture.
                if (Start != DateTime.MinValue)
                {
                    return Start.ToString("MMM");
                }

                return "";
            }
        }


        [Ignore]
        public string StartDay
        {
            get
            {
                if (Start != DateTime.MinValue)
                {
                    // "dd" always gives two digits, so day 5 becomes "05"; MinValue again gives an
                    // empty string.
                    return Start.ToString("dd");
                }

                return "";
            }
        }

        [Ignore]
        public bool HasDate
        {
            get
            {
                // The same MinValue test as StartMonth and StartDay.
                return Start != DateTime.MinValue;
            }
        }

        [Ignore]
        public DateTime Start
        {
            get
            {
                return _Start;
            }

            set
            {
                SetProperty(ref _Start, value);
            }
        }
        private DateTime _Start;
        string _ortfilter;
        protected override string getOrtFilter()
        {
            // The trimmed town is computed on the first call and cached; prefixing "" turns a null
            // town into "", so the result is never null, and later changes to GelbeseiteOrt do not
            // reach the cached value.
            if (_ortfilter == null)
            {
                _ortfilter = ("" + GelbeseiteOrt).Trim();
            }
            return _ortfilter;
        }
        /// <summary>
        /// Only a jsonBonusPraemienlist source is accepted; any other type returns false and leaves
        /// the item untouched.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonBonusPraemienlist)
            {
                jsonBonusPraemienlist json = source as jsonBonusPraemienlist;

                Bezeichnung = json.bez;
                Datum = json.datum;
                Start = json.start;
                GueltigAb = json.gueltigAb;
                // AenderungsDatum gets the local time of gueltigAb, but MinValue is passed through
                // unchanged so it still means no date.
                AenderungsDatum = json.gueltigAb != DateTime.MinValue ? json.gueltigAb.ToLocalTime() : json.gueltigAb;
                // Ticks defaults to the age of the entry: with gueltigAb two hours ago it is
                // 72,000,000,000. A json.ticks other than long.MinValue replaces that value.
                Ticks = (DateTime.Now - json.gueltigAb.ToLocalTime()).Ticks;
                if (json.ticks != long.MinValue)
                {
                    Ticks = json.ticks;
                }
                GueltigBis = json.gueltigBis;
                Text = json.text;
                Disclaimer = json.disclaimer;
                P = json.p;
                Punkte = json.punkte;
                Anzahl = json.anzahl;
                AnzahlProBenutzer = json.anzahlprobenutzer;
                Rabattcode = json.rabattcode;
                CooldownTypId = json.cooldownTypId;
                CooldownCount = json.cooldownCount;
                Foto = json.foto;
                AnzahlEingeloest = json.anzahleingeloest;
                // Reset first so that a reloaded item keeps no old business list when the new JSON
                // has none or an empty one.
                GelbeSeiteList = null;
                IsFavorit = json.IsFavorit;
                UserPunkte = json.UserPunkte;
                Progress = json.Progress;
                IsGelbeseiteFavorit = json.IsGelbeseiteFavorit;
                GelbeseiteName = json.GelbeseiteName;
                GelbeseiteOnr = json.GelbeseiteOnr;
                GelbeseiteOrt = json.GelbeseiteOrt;

                BonusAreaColor = json.BonusAreaColor;
                IsCouponAktiv = json.IsCouponAktiv;
                Distance = json.Distance;
                MapIcon = json.mapicon;
                MapIconDesc = json.mapicondesc;
                Funktion = json.Funktion;
                // The business list is built only for a non-empty gslist, so an empty list in the
                // JSON leaves GelbeSeiteList null.
                if (json.gslist != null && json.gslist.Count > 0)
                {
                    GelbeSeiteList = new List<gelbeseiteItem>();
                    foreach (jsonGelbeSeiteListItem item in json.gslist)
                    {
                        gelbeseiteItem sItem = new gelbeseiteItem();
                        sItem.loadFromJson(Gnr, jsonIsList, item);
                        GelbeSeiteList.Add(sItem);
                    }
                }

                // Unlike the business list, a non-null but empty photo array yields an empty list
                // rather than null.
                Fotos = null;
                
                if (json.fotos != null)
                {
                    Fotos = new List<fotogalerieItem>();
                    foreach (jsonFotogalerieListItem item in json.fotos)
                    {
                        fotogalerieItem fItem = new fotogalerieItem();
                        fItem.loadFromJson(Gnr, jsonIsList, item);
                        Fotos.Add(fItem);
                    }
                }

                // An explicit pid takes priority; otherwise a business number builds "onr-gnr",
                // using the business's own gnr when positive and this item's Gnr otherwise, e.g.
                // onr 42, gnr 0, Gnr 7 gives "42-7". With neither, Pid keeps its previous value.
                if (!string.IsNullOrEmpty(json.pid))
                {
                    Pid = json.pid;
                }
                else if (json.GelbeseiteOnr > 0)
                {
                    Pid = "" + json.GelbeseiteOnr + "-" + (json.GelbeseiteOnrGnr > 0 ? json.GelbeseiteOnrGnr : Gnr);
                }

                // The first business supplies the coordinates, logo and publisher name, replacing
                // the P set from json.p above, and marks the publisher type as a business entry.
                if (GelbeSeiteList != null && GelbeSeiteList.Count > 0)
                {
                    Latitude = GelbeSeiteList.FirstOrDefault().Latitude;
                    Longitude = GelbeSeiteList.FirstOrDefault().Longitude;
                    PLogo = GelbeSeiteList.FirstOrDefault().Logo;
                    P = GelbeSeiteList.FirstOrDefault().Bez;
                    Pot = "GELBESEITE";

                }

                // A feed sender runs after the business step, so its publisher, logo and ids
                // replace the business values; without it the labels and object type come from
                // Funktion.
                if (json.senderItem != null && json.senderItem is jsonFeed)
                {
                    FeedItem = new feedItem();
                    FeedItem.loadFromJson(Gnr, jsonIsList, json.senderItem);

                    KategorieText = FeedItem.GetMeinNetzwerkBez();
                    Ot = FeedItem.Ot;
                    PLogo = FeedItem.PLogo;
                    P = FeedItem.P;
                    Pid = FeedItem.Pid;
                    Pot = FeedItem.Pot;
                    NewsadooOrganizationLogo = FeedItem.NewsadooOrganizationLogo;
                    NewsadooOrganizationLogoUrl = FeedItem.NewsadooOrganizationLogoUrl;
                }
                else
                {
                    KategorieText = GetFunktionBez();

                    Ot = GetObjektTyp();
                }

                // The display date is built from AenderungsDatum, the local-time gueltigAb set
                // above.
                SetFormattedDate(AenderungsDatum);

                // An item marked loaded ends the busy state at once, and because _IsLoaded is now
                // true the IsBusy getter will not start the background load.
                _IsLoaded = json.loaded;
                if (_IsLoaded)
                {
                    IsBusy = false;
                    NotIsBusy = true;
                }

                
                // Sizes are used only when both are positive. The item counts as square when the
                // sides differ by less than 5% of the longer side: 1000x960 has tolerance 50 and
                // difference 40, so it is square, while 1000x900 differs by 100 and, being wider,
                // is landscape.
                if (json.imgw > 0 && json.imgh > 0)
                {
                    ImgW = json.imgw;
                    ImgH = json.imgh;

                    //Abweichung vom wieviel Prozent als quadrat angesehen wird
                    double quadratAbweichung = (ImgH > ImgW ? ImgH : ImgW) * 0.05;
                    bool isQuadrat = Math.Abs(ImgW - ImgH) < quadratAbweichung;

                    eImageAspect = isQuadrat ? ImageAspect.quadrat : (ImgH > ImgW ? ImageAspect.portrait : ImageAspect.landscape);
                }

                // Returns true once all fields from this source have been applied.
                return true;
            }

            return false;
        }

    }
}
