/*
 * Holds one feed entry and fills it from a jsonFeed. loadJsonData copies the JSON fields into the
 * properties and derives the link target, tap function, image aspect, category label and formatted
 * date. The title, subtitle, image and date overrides hand these values to the base class. When
 * the entry was built with a connection, LoadDetail fetches the entry's detail once on a
 * background task and passes the result to loadFromJson, which refills the same properties. IsBusy
 * stays true until that fetch ends.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One entry of the start page feed (news, events, bonus offers of the municipality and its
    /// network), read from jsonFeed; P/PLogo name the publisher, TBez the network category.
    /// </summary>
    public class feedItem : itemBase
    {
        private string _Eid;
        private string _Eot;
        private string _Bezeichnung;
        private string _Text;
        private string _Img;
        private DateTime _Start;
        private DateTime _Ende;
        private DateTime _Datum;
        private DateTime _AenderungsDatum;
        private string _P;
        private string _PLogo;
        private int _TId;
        private string _TOt;
        private string _TBez;
        private int _Kmnid;
        private NewsadooTracking.NewsadooObjType _NewsadooObjType;
        private string _NewsadooOrganizationLogo;
        private string _NewsadooOrganizationLogoUrl;
        private string _ExternalLink;
        private Gem2GoHttpConnection.Gem2GoFunktion _KachelFunktion;
        private Gem2GoHttpConnection.Gem2GoFunktion _Funktion;
        private string _KachelName;
        private menuItem _MenuItem;
        private bool _LightDummy;
        private bool _HasReminder;
        private string _Filepath;
        private bool _HasQuickLink;
        private bool _HasActionBar;
        private bool _HideInAlleList;
        private bool _IsDublicate;
        private bool _IsStörer;
        private bool _IsBusy;
        private itemBase _SenderItem;
        private int _Extrapiwikid;
        private string _Objekttypbez;
        private string _Piwikortname;
        private string _HintText;
        private bool _Pin;
        /// <summary>
        /// Only the second constructor sets this. An entry built with the parameterless constructor
        /// keeps it null, so LoadDetail returns at once.
        /// </summary>
        private readonly Gem2GoHttpConnection connection;
        private readonly bool fromCache;
        /// <summary>
        /// Guards LoadDetail against a second fetch. It is set as soon as a fetch starts, not when
        /// it succeeds.
        /// </summary>
        private bool detailLoaded;
        private string _HintText2;

        public string Eid { get => _Eid; set => SetProperty(ref _Eid, value); }
        public string Eot { get => _Eot; set => SetProperty(ref _Eot, value); }
        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public string Text { get => _Text; set => SetProperty(ref _Text, value); }
        public string Img { get => _Img; set => SetProperty(ref _Img, value); }
        public DateTime Start { get => _Start; set => SetProperty(ref _Start, value); }
        public DateTime Ende { get => _Ende; set => SetProperty(ref _Ende, value); }
        public DateTime Datum { get => _Datum; set => SetProperty(ref _Datum, value); }
        public DateTime AenderungsDatum { get => _AenderungsDatum; set => SetProperty(ref _AenderungsDatum, value); }
        public string P { get => _P; set => SetProperty(ref _P, value); }
        public string PLogo { get => _PLogo; set => SetProperty(ref _PLogo, value); }
        public int TId { get => _TId; set => SetProperty(ref _TId, value); }
        public string TOt { get => _TOt; set => SetProperty(ref _TOt, value); }
        public string TBez { get => _TBez; set => SetProperty(ref _TBez, value); }
        public int Kmnid { get => _Kmnid; set => SetProperty(ref _Kmnid, value); }
        public NewsadooTracking.NewsadooObjType NewsadooObjType { get => _NewsadooObjType; set => SetProperty(ref _NewsadooObjType, value); }
        public string NewsadooOrganizationLogo { get => _NewsadooOrganizationLogo; set => SetProperty(ref _NewsadooOrganizationLogo, value); }
        public string NewsadooOrganizationLogoUrl { get => _NewsadooOrganizationLogoUrl; set => SetProperty(ref _NewsadooOrganizationLogoUrl, value); }
        /// <summary>
        /// Has no field of its own: it is true whenever the logo string is non-empty.
        /// </summary>
        public bool HasNewsadooOrganizationLogo { get => !string.IsNullOrEmpty(NewsadooOrganizationLogo); }
        public string ExternalLink { get => _ExternalLink; set => SetProperty(ref _ExternalLink, value); }
        public Gem2GoHttpConnection.Gem2GoFunktion KachelFunktion { get => _KachelFunktion; set => SetProperty(ref _KachelFunktion, value); }
        public Gem2GoHttpConnection.Gem2GoFunktion Funktion { get => _Funktion; set => SetProperty(ref _Funktion, value); }
        public string KachelName { get => _KachelName; set => SetProperty(ref _KachelName, value); }
        public menuItem MenuItem { get => _MenuItem; set => SetProperty(ref _MenuItem, value); }
        public bool LightDummy { get => _LightDummy; set => SetProperty(ref _LightDummy, value); }
        public bool HasReminder { get => _HasReminder; set => SetProperty(ref _HasReminder, value); }
        public string Filepath { get => _Filepath; set => SetProperty(ref _Filepath, value); }
        public bool HasQuickLink { get => _HasQuickLink; set => SetProperty(ref _HasQuickLink, value); }
        public bool HasActionBar { get => _HasActionBar; set => SetProperty(ref _HasActionBar, value); }
        public bool HideInAlleList { get => _HideInAlleList; set => SetProperty(ref _HideInAlleList, value); }
        public bool IsDublicate { get => _IsDublicate; set => SetProperty(ref _IsDublicate, value); }
        public bool IsStörer { get => _IsStörer; set => SetProperty(ref _IsStörer, value); }
        public bool IsBusy { get => _IsBusy; set => SetProperty(ref _IsBusy, value); }
        public itemBase SenderItem { get => _SenderItem; set => SetProperty(ref _SenderItem, value); }
        public int Extrapiwikid { get => _Extrapiwikid; set => SetProperty(ref _Extrapiwikid, value); }
        public string Objekttypbez { get => _Objekttypbez; set => SetProperty(ref _Objekttypbez, value); }
        public string Piwikortname { get => _Piwikortname; set => SetProperty(ref _Piwikortname, value); }
        /// <summary>The two texts a hint entry (Störer) shows in turn.</summary>
        public string HintText { get => _HintText; set => SetProperty(ref _HintText, value); }
        public string HintText2 { get => _HintText2; set => SetProperty(ref _HintText2, value); }

        /// <summary>Pinned entries are shown among the most important information.</summary>
        public bool Pin { get => _Pin; set => SetProperty(ref _Pin, value); }

        /// <summary>
        /// Builds an entry without a connection, so it is filled only through the JSON it is loaded
        /// from.
        /// </summary>
        public feedItem()
        {
        }

        /// <summary>With a connection, LoadDetail can fetch the entry's detail (from the cache only when fromCache).</summary>
        public feedItem(Gem2GoHttpConnection connection, bool fromCache = false)
        {
            this.connection = connection;
            this.fromCache = fromCache;
        }

        /// <summary>
        /// Fetches the entry's detail (feeddetail by id) once, in the background, and takes it
        /// over; IsBusy is set until it is there. Without a connection nothing is fetched.
        /// </summary>
        public void LoadDetail()
        {
            // An empty id returns without setting detailLoaded, so a later call can still fetch
            // once the id is known.
            if (detailLoaded || connection == null || string.IsNullOrEmpty(id)) { return; }
            // The flag is set before the task starts, so a call made while a fetch is still
            // running returns at the first check. An exception in the fetch leaves the flag set,
            // so that entry is not fetched again.
            detailLoaded = true;
            IsBusy = true;
            // The task is not awaited: the caller goes on at once, and IsBusy and the properties
            // change later from the background thread.
            Task.Run(async () =>
            {
                try
                {
                    KeyValuePair<string, string> key = new KeyValuePair<string, string>("id", id);
                    // Both calls ask the feeddetail function with the single key "id". fromCache
                    // picks the cache-only call instead of getDataEntry.
                    jsonFeed json = fromCache
                        ? await connection.getDataFromCacheOnly<jsonFeed>(Gem2GoHttpConnection.Gem2GoFunktion.feeddetail.ToString(), key)
                        : await connection.getDataEntry<jsonFeed>(Gem2GoHttpConnection.Gem2GoFunktion.feeddetail.ToString(), key);
                    // A null result leaves every property as it was. The detail is loaded as a
                    // single entry, not a list, under the entry's own Gnr.
                    if (json != null) { loadFromJson(Gnr, false, json); }
                }
                catch (Exception ex)
                {
                    // The exception is logged, not rethrown. With no logger assigned it is
                    // dropped.
                    Logger.Log?.Invoke("feedItem.LoadDetail: " + ex.Message);
                }
                finally
                {
                    // Sits in finally so IsBusy drops back to false on failure as well.
                    IsBusy = false;
                }
            });
        }

        /// <summary>
        /// The label of the entry within the user's network: its category, else its publisher.
        /// </summary>
        public string GetMeinNetzwerkBez()
        {
            // With TBez "Sport" the label is "Sport". With TBez empty or null it falls back to the
            // publisher in P.
            return !string.IsNullOrEmpty(TBez) ? TBez : P;
        }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            return P;
        }

        protected override string getImage()
        {
            return Img;
        }

        protected override DateTime getItemDate()
        {
            // DateTime.MinValue means the JSON had no start. The entry then dates by Datum, which
            // holds the feed's sort date.
            return Start != DateTime.MinValue ? Start : Datum;
        }

        /// <summary>
        /// Returns true only for a jsonFeed source. Any other source changes nothing and returns
        /// false.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonFeed json)
            {
                Kid = json.kid;
                Pin = json.pin;
                Ot = json.ot;
                Eid = json.eid;
                // The entry's target object is "onr-onrgnr" in eid.
                if (!string.IsNullOrEmpty(json.eid)) { objLink = json.eid.Split('-')[0]; }
                Eot = json.eot;
                // A tap opens the entry by its own type (NEWS the news, VERANSTALTUNG the event ...).
                KachelFunktion = Tools.GetFunktion(!string.IsNullOrEmpty(json.ot) ? json.ot : json.eot);
                Bezeichnung = json.name;
                Text = json.text;
                Img = json.img;
                Start = json.start;
                Ende = json.end;
                Datum = json.sort;
                ExternalLink = json.el;
                P = json.p;
                PLogo = json.pimg;
                TId = json.tid;
                TOt = json.tot;
                TBez = json.t;
                Kmnid = json.kmnid;
                // A missing or unknown nt falls back to article_card.
                NewsadooObjType = Enum.TryParse(json.nt, out NewsadooTracking.NewsadooObjType nt) ? nt : NewsadooTracking.NewsadooObjType.article_card;
                NewsadooOrganizationLogo = json.nimg;
                NewsadooOrganizationLogoUrl = json.nurl;
                ImgW = json.imgw;
                ImgH = json.imgh;
                // 400x400 gives Square, 300x600 Portrait, 600x300 Landscape. Zero or missing sizes
                // (0x0) fail the ImgW > 0 test and are not taller than wide, so they count as
                // Landscape.
                eImageAspect = ImgW > 0 && ImgW == ImgH ? ImageAspect.Square : (ImgH > ImgW ? ImageAspect.Portrait : ImageAspect.Landscape);
                // Must come after TBez and P are assigned above, since the label is built from
                // them.
                KategorieText = GetMeinNetzwerkBez();
                // Without a start date SetFormattedDate is not called, so any earlier formatted
                // date stays.
                if (Start != DateTime.MinValue) { SetFormattedDate(Start); }
                return true;
            }

            return false;
        }
    }
}
