using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Texts;
using static QuaroRix.Data.NewsadooTracking;

namespace QuaroRix.Data
{
    public partial class Tools
    {
        /// <summary>Configuration of the open municipality.</summary>
        public static gemeindeKonfig instanceConfig;
        /// <summary>Tiles of the open municipality's menu.</summary>
        public static List<menuItem> instanceMenuItems;
        public static gemeindeFavorite currentFav;
        public static List<gemeindeFavorite> currentFavs;
        public static jsonBenutzer jsonBenutzer;
        public static List<bookmarkItem> bookmarkItems;
        public static PiwikTracking piwikTracker;
        public static NewsadooTracking newsadooTracker;
        public static TalberexAccessApi TalberexApiInstance = new TalberexAccessApi();
        public static TelsarixAccessApi TelsarixApiInstance = new TelsarixAccessApi();
        public static GemCardAccessApi GemCardApiInstance = new GemCardAccessApi();

        /// <summary>Web address the app's shared links and relative image paths start with: the content server.</summary>
        public static string instanceRootDomain = Gem2GoHttpConnection.ServerUrl;

        /// <summary>Names of the municipalities other municipalities' entries come from, by gnr.</summary>
        static readonly Dictionary<int, string> datenquellen = new Dictionary<int, string>();

        public static bool DatenquelleContainsKey(int gnr) => datenquellen.ContainsKey(gnr);

        /// <summary>
        /// The source line under an entry that comes from another municipality, e.g.
        /// "&lt;p&gt;&lt;i&gt;Quelle: Musterdorf, 01.02.2025&lt;/i&gt;&lt;/p&gt;"; empty for the open
        /// municipality's own entries and for sources not known.
        /// </summary>
        public static string QuelleHtml(itemBase item, DateTime date = default)
        {
            int sourceGnr = item?.onrGnrAsInt ?? 0;
            if (sourceGnr <= 0 || sourceGnr == item.Gnr || !datenquellen.TryGetValue(sourceGnr, out string name))
                return string.Empty;
            return "<p><i>" + AppResourceTexts.lblQuelle + ": " + name + (date > DateTime.MinValue ? ", " + date.ToString("dd.MM.yyyy") : "") + "</i></p>";
        }

        /// <summary>
        /// The function a tile's function text names (the part before "?", e.g. "news?typ=3" gives
        /// news); undefined for a name the app doesn't know.
        /// </summary>
        public static Gem2GoHttpConnection.Gem2GoFunktion GetFunktion(string funktion)
        {
            string name = (funktion ?? "").Split('?')[0].Trim();
            return Enum.TryParse(name, true, out Gem2GoHttpConnection.Gem2GoFunktion result) && !int.TryParse(name, out _)
                ? result : Gem2GoHttpConnection.Gem2GoFunktion.undefined;
        }

        /// <summary>The function with the given type id; undefined for an id the app doesn't know.</summary>
        public static Gem2GoHttpConnection.Gem2GoFunktion GetFunktion(int funktiontypid)
        {
            return Enum.IsDefined(typeof(Gem2GoHttpConnection.Gem2GoFunktion), funktiontypid)
                ? (Gem2GoHttpConnection.Gem2GoFunktion)funktiontypid : Gem2GoHttpConnection.Gem2GoFunktion.undefined;
        }

        /// <summary>
        /// Reads a gem2go link (gem2go://detailview?category=news&amp;onr=5&amp;gnr=42, also with
        /// "#category=" or a path only) into what the app opens: the function from category, the
        /// municipality, the entry and the other values the link carries. Null without a link.
        /// </summary>
        public static App.AppStartParameter GetStartParameter(string url)
        {
            if (string.IsNullOrEmpty(url))
                return null;

            string Value(string key)
            {
                Match m = Regex.Match(url, "[?&#]" + key + "=([^&#?]*)", RegexOptions.IgnoreCase);
                return m.Success ? WebUtility.UrlDecode(m.Groups[1].Value) : null;
            }
            int IntValue(string key) => int.TryParse(Value(key), out int i) ? i : 0;

            App.AppStartParameter param = new App.AppStartParameter
            {
                Funktion = GetFunktion(Value("category")),
                Gnr = IntValue("gnr"),
                Onr = IntValue("onr"),
                OnrGnr = IntValue("onrgnr"),
                PageId = IntValue("pid"),
                MenuKachelId = IntValue("kachelid"),
                InstanceId = Value("instanceid"),
                SenderOnr = IntValue("senderonr"),
                VmIntersseOnr = IntValue("interesseonr"),
                MsgId = IntValue("msgid"),
                PushId = IntValue("pushid"),
                Header = Value("header"),
                Link = Value("url"),
            };
            return param;
        }

        /// <summary>Counts an action on a news entry (card shown, link clicked) with the news tracker.</summary>
        public static void TrackNewsadooAction(int objId, NewsadooObjType objType, NewsadooAction action, string link = null)
        {
            newsadooTracker?.trackAction(objId, action, objType);
        }

        /// <summary>The message shown when a request of the connection failed, by its last status.</summary>
        public static string GetErrorTextForStatusCode(HttpRequest connection)
        {
            if (connection == null || connection.LastStatusCode == 0)
                return AppResourceTexts.errorNoConnection;
            return AppResourceTexts.dlgErrCouldNotLoadData;
        }
    }
}
