using QuaroRix.Json;
using QuaroRix.Sql;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace QuaroRix.Data
{
    /// <summary>
    /// The app's connection to the content server of one municipality (Gnr) in one language.
    /// Lists and entries are read through getData.axd with type=&lt;Gem2GoFunktion&gt;; what the app
    /// sends goes to setData.axd with the same type. The server's address comes from ServerUrl.
    /// </summary>
    public class Gem2GoHttpConnection : HttpRequest
    {
        #region enums
        public enum Gem2GoFunktion
        {
            Dokument,
            KioskDokument,
            None,
            Undefined,
            _undefined,
            abbreviations,
            abbreviationslist,
            abteilung,
            abteilunglist,
            addresslocation,
            amtlichertermin,
            amtlicherterminlist,
            amtstafel,
            amtstafellist,
            amtstafellistfromkat,
            amtstafelsgv,
            amtstafelsgvlist,
            amtswege,
            amtswegelist,
            anfrage,
            anfragekategorien,
            anfragelist,
            anfragetext,
            appsettings,
            archiv,
            archivlist,
            archivlistfromkat,
            asuthistory,
            asutpermissions,
            asutstartscan,
            asutwelt,
            ausschreibung,
            ausschreibunglist,
            ausschreibunglistfromkat,
            autopdf,
            award,
            barrierefreiheit,
            beacon,
            beaconlist,
            beschluessesgv,
            beschluessesgvlist,
            bildnachweislist,
            bonuswelt,
            bonusweltaffiliate,
            bonusweltcoupon,
            bonusweltcouponlist,
            bonusweltfaqlist,
            bonusweltgewinnspiel,
            bonusweltgewinnspiellist,
            bonusweltguthaben,
            bonusweltgutschein,
            bonusweltlogin,
            bonusweltnews,
            bonusweltnewslist,
            bonusweltqraffiliate,
            bonusweltqrkassascan,
            bonusweltqrscan,
            bonusweltstempelpass,
            bonusweltstempelpasscollect,
            bonusweltstempelpasslist,
            bonusweltunternehmen,
            bonusweltunternehmenlist,
            bonusweltveranstaltung,
            bonusweltveranstaltunglist,
            branchenlist,
            copilotChat,
            copilotDisclaimer,
            copilotExplanation,
            copilotSettings,
            couponlistgelbeseite,
            datei,
            dateilist,
            dateilistfromkat,
            datenschutz,
            datenschutzlist,
            detailkontakt,
            eventmarkt,
            eventmarktlist,
            events,
            externallink,
            faq,
            faqlist,
            feedback,
            feeddetail,
            feedlist,
            foerderung,
            foerderunglist,
            formular,
            formularlist,
            formularlistabteilung,
            formularlistgemeindebetrieb,
            fotogalerie,
            fotogalerielist,
            fuehrungspersonlist,
            fundamt,
            fundamtlist,
            gebuehr,
            gebuehrlist,
            gebuehrlistabteilung,
            gelbeseite,
            gemcardbetriebe,
            gemcardbookings,
            gemcardlogout,
            gemcardscan,
            gemcardshop,
            gemcardtransactionen,
            gemcardwelt,
            gemeindebetrieb,
            gemeindebetrieblist,
            gemeindebetrieblistfromkat,
            gemeindeinfo,
            getText,
            gewinnspielfeed,
            gremium,
            gremiumlist,
            gsbranchenlist,
            gsbycustombranche,
            gsbycustombranchen,
            gsbycustombranchenfilter,
            gsbyproduktkategorien,
            gslist,
            hpcregister,
            htmlView,
            immobilie,
            immobilienlist,
            impressum,
            infoheute,
            inserat,
            inseratlist,
            inseratlistfromkat,
            jalravoscandetail,
            jalravoscanlist,
            jalravowelt,
            job,
            joblist,
            kalender,
            kalenderTermine,
            kalenderlist,
            kalenderlistgelbeseite,
            kalendertyplist,
            kioskplaylist,
            kommunalvapushes,
            laufschrift,
            lebenslage,
            lebenslagelist,
            lebenslagepage,
            lebenslagetip,
            linklist,
            linklistfromkat,
            listenLibrary,
            login,
            logout,
            meinamt,
            menulist,
            muellkalender,
            muellkalenderintro,
            muellkalenderstrassenlist,
            newpushes,
            newpushesinfo,
            news,
            newsadoolist,
            newslist,
            newslistfromkat,
            newslistgelbeseite,
            newslistgelbeseiteforbonusslider,
            none,
            notLoggedIn,
            notavailable,
            notavailablemitteilungen,
            notavailableprofil,
            notdienst,
            notdienstlist,
            notification,
            notruf,
            notruflist,
            ortsplan,
            pcard,
            pdf,
            person,
            personlist,
            personlistabteilung,
            personlistgremium,
            poi,
            poikat,
            poilist,
            poilistfromthema,
            presseinfo,
            presseinfolist,
            produkt,
            push,
            pushbenachrichtigungen,
            pushinterressen,
            pushstrasse,
            pushstrassesearch,
            qrscan,
            quiz,
            rateapp,
            reviewObjekt,
            routes,
            routeskat,
            routeslist,
            routeslistfromthema,
            routespoilist,
            rss,
            schnitzeljagd,
            schnitzeljagdranking,
            schnitzeljagdreset,
            schnitzljagdPlan,
            sehenswuerdigkeit,
            sehenswuerdigkeitlist,
            settings,
            sitzungsprotokoll,
            sitzungsprotokolllist,
            snlogin,
            snprofil,
            snprofilRestart,
            sprechzeiten,
            sprengel,
            stempelpasslistgelbeseite,
            stempelsammeln,
            talberexwelt,
            talberexweltbuchungen,
            talberexweltprofil,
            talberexwelttarife,
            televoting,
            televotinglist,
            teltevia,
            telteviahandyparken,
            themalist,
            themalistfromkat,
            themalistpoi,
            themalistroutes,
            typolist,
            undefined,
            vapushtagadd,
            veranstaltung,
            veranstaltunglist,
            veranstaltunglistfromkat,
            veranstaltunglistgelbeseite,
            vereinnewslist,
            vereinsmanager,
            vereinvalist,
            verordnung,
            verordnunglist,
            verordnunglistabteilung,
            verordnunglistfromkat,
            video,
            videolist,
            videolistfromkat,
            wahl,
            wahllist,
            watching,
            wetter,
            zeitung,
            zeitunglist,
            zeitunglistfromkat,
            zusatzseite,
            zusatzseitelist,
            zusatzseitelistfromkat,
            zustaendigkeit,
            zustaendigkeitanfrage,
            zustaendigkeitlist,
            zustaendigkeitlistabteilung,
            gmdconfigx,
            getdomain,
            userinteressen,
            authentification,
            bonusweltuserpunkte,
            getbenutzer,
            getfidbenutzer,
            veranstaltunganmeldung,
            interessenlist,
            interessenlistbenutzer,
            interessenlistvereine,
            getmeineseiteurl,
            fotoinfo,
            suche,
            wetterstartseite,
            strassenlistfull,
            getgemeindepush,
            logintext,
            hpcform,
            bonusweltpushlist,
            bonusweltuserfavoriten,
            getappgewinnspiellist,
            getBonusWeltTeilnahmebedingungText
        }

        public enum eBonusweltUserStatus { INVALID = 0, VALID = 1, BLOCKED = 2 }

        public enum PushHub { gem2go = 1 }

        public enum PushPlatform { android = 1 }

        public enum Gem2GoDbTable { amtstafel, gemeinde, gemeindeSettings, menue, menueMobil }
        #endregion

        #region static settings
        /// <summary>
        /// Base address of the content server, ending in "/". Read from GEM2GO_SERVER_URL; the start
        /// or a test may set it. There is no built-in host.
        /// </summary>
        public static string ServerUrl = Environment.GetEnvironmentVariable("GEM2GO_SERVER_URL");

        /// <summary>Sent as X-API-KEY with every request; read from GEM2GO_API_KEY.</summary>
        public static string IfCode = Environment.GetEnvironmentVariable("GEM2GO_API_KEY");

        /// <summary>Interface version, one digit per version part ("100" is 1.0.0).</summary>
        public static string IfVersion = "100";
        public static string IfDevice = "Android";
        public static string UserAgent = null;
        public static int AndroidApi = 0;
        public static string manufactor = null;
        public static bool isPlayServiceAvailable = false;
        public static bool IsHuaweiMobileServicesAvailable = false;
        public static string AppUniqueDeviceId = null;
        public static string DeviceRegistrationId = null;
        public static string PushGid = null;
        public static PushHub AppPushHubId = PushHub.gem2go;
        public static PushPlatform AppPushPlatform = PushPlatform.android;
        #endregion

        #region instance values
        public int Gnr { get; set; }
        public int SprachId { get; set; }
        public string RootDomain { get; set; }
        public string SessionId { get; set; }
        public int UserOnr { get; set; } = int.MinValue;
        public int OnrGnr { get; set; } = int.MinValue;
        public int PlayerOnr { get; set; } = int.MinValue;
        public int BonusStatusTypId { get; set; }
        public bool IsValidToEditBonussystem { get; set; }
        public eBonusweltUserStatus BonusweltUserStatus { get => BonusStatusTypId == 3901 || BonusStatusTypId == 0 ? eBonusweltUserStatus.INVALID : BonusStatusTypId == 3903 ? eBonusweltUserStatus.BLOCKED : eBonusweltUserStatus.VALID; }
        #endregion

        public Gem2GoHttpConnection() : this(0, 0)
        {
        }

        public Gem2GoHttpConnection(int gnr, int sprachId) : this(gnr, sprachId, null)
        {
        }

        /// <summary>
        /// With loadUserLogin the login stored for gnr (session, user, bonus state) is taken over.
        /// </summary>
        public Gem2GoHttpConnection(int gnr, int sprachId, string rootDomain, bool loadUserLogin = true)
        {
            Gnr = gnr;
            SprachId = sprachId;
            RootDomain = rootDomain;

            string url = ServerUrl ?? "";
            BaseUrl = url.Length > 0 && !url.EndsWith("/") ? url + "/" : url;
            BaseUrlAppIo = BaseUrl + "appio/";

            if (loadUserLogin && SqlDatabase.IsInitialized())
            {
                userLoging login = SqlDatabase.userLoginGet(gnr);
                if (login != null)
                {
                    SessionId = login.SessionId;
                    UserOnr = login.BenutzerOnr;
                    BonusStatusTypId = login.BonusStatusTypId;
                    IsValidToEditBonussystem = login.IsValidToEditBonussystem;
                }
            }
        }

        #region reading
        /// <summary>
        /// type, gnr and sprachid first, then the caller's pairs, then the session when logged in.
        /// Values are escaped here, as buildUri inserts them as given.
        /// </summary>
        private List<KeyValuePair<string, string>> query(string funktion, KeyValuePair<string, string>[] args)
        {
            List<KeyValuePair<string, string>> q = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("type", funktion),
                new KeyValuePair<string, string>("gnr", Gnr.ToString()),
                new KeyValuePair<string, string>("sprachid", SprachId.ToString())
            };

            if (args != null)
            {
                q.AddRange(args.Where(a => a.Key != null).Select(a => new KeyValuePair<string, string>(a.Key, Uri.EscapeDataString(a.Value ?? ""))));
            }

            if (!string.IsNullOrEmpty(SessionId) && !q.Any(a => a.Key == "sessionid"))
            {
                q.Add(new KeyValuePair<string, string>("sessionid", Uri.EscapeDataString(SessionId)));
            }

            return q;
        }

        public Task<List<T>> getDataList<T>(string funktion, params KeyValuePair<string, string>[] args) where T : IJsonDataBase
        {
            return getJson<T>("getData.axd", query(funktion, args));
        }

        public Task<List<T>> getDataListFromCacheOnly<T>(string funktion, params KeyValuePair<string, string>[] args) where T : IJsonDataBase
        {
            return getJson<T>("getData.axd", query(funktion, args), useCacheOnly: true);
        }

        public Task<T> getDataEntry<T>(string funktion, params KeyValuePair<string, string>[] args) where T : IJsonDataBase
        {
            return getJsonDataEntry<T>("getData.axd", query(funktion, args));
        }

        public Task<T> getDataFromCacheOnly<T>(string funktion, params KeyValuePair<string, string>[] args) where T : IJsonDataBase
        {
            return getJsonDataEntry<T>("getData.axd", query(funktion, args), useCacheOnly: true);
        }

        public Task<Stream> getStreamFromUrl(string url, bool instantUseCache = false, int timeoutInSeconds = 45)
        {
            return getStream(url, instantUseCache, timeoutInSeconds);
        }

        public Task<T> postDataIOEntry<T>(string subUrl, HttpContent dataToPost = null) where T : IJsonDataBase
        {
            return postJsonDataIOEntry<T>(subUrl, dataToPost);
        }
        #endregion

        #region sending
        /// <summary>
        /// Posts the fields (and files) to setData.axd?type=funktion; null when offline.
        /// </summary>
        private Task<List<jsonStatusResponse>> send(string funktion, IEnumerable<KeyValuePair<string, string>> fields, Stream[] files = null, string[] fileNames = null)
        {
            HttpContent content;
            if (files != null && files.Length > 0)
            {
                MultipartFormDataContent multipart = new MultipartFormDataContent();
                foreach (KeyValuePair<string, string> f in fields)
                {
                    multipart.Add(new StringContent(f.Value ?? ""), f.Key);
                }
                for (int i = 0; i < files.Length; i++)
                {
                    if (files[i] == null) { continue; }
                    files[i].Seek(0, SeekOrigin.Begin);
                    multipart.Add(new StreamContent(files[i]), "file" + i, fileNames != null && fileNames.Length > i && fileNames[i] != null ? fileNames[i] : "file" + i);
                }
                content = multipart;
            }
            else
            {
                content = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value ?? "")));
            }

            return postData("setData.axd", query(funktion, null), content);
        }

        private static KeyValuePair<string, string> F(string key, object value)
        {
            return new KeyValuePair<string, string>(key, value == null ? "" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }

        private static int firstStatus(List<jsonStatusResponse> res)
        {
            return res != null && res.Count > 0 ? res[0].status : -1;
        }

        /// <summary>
        /// Sends the feedback form; the result is the server's number for it, 0 or less on failure.
        /// </summary>
        public async Task<int> setFeedback(string name, string email, string telefon, string anschrift, string betreff, string text, Stream[] files, string[] fileNames)
        {
            return firstStatus(await send(Gem2GoFunktion.feedback.ToString(), new[] { F("name", name), F("email", email), F("telefon", telefon), F("anschrift", anschrift), F("betreff", betreff), F("text", text) }, files, fileNames));
        }

        /// <summary>
        /// Registers this device's push subscriptions (pushTags.getPushTag, one a line) for gnr, or
        /// for this connection's Gnr when gnr is 0.
        /// </summary>
        public async Task<bool> setPush(List<pushTags> tags, bool isInitialRegister, bool needReset, int gnr = 0)
        {
            List<jsonStatusResponse> res = await send(Gem2GoFunktion.push.ToString(), new[]
            {
                F("pushgnr", gnr > 0 ? gnr : Gnr),
                F("deviceid", AppUniqueDeviceId),
                F("regid", DeviceRegistrationId),
                F("hubid", (int)AppPushHubId),
                F("platformid", (int)AppPushPlatform),
                F("pgid", PushGid),
                F("initial", isInitialRegister),
                F("reset", needReset),
                F("tags", string.Join("\n", (tags ?? new List<pushTags>()).Select(t => t.getPushTag())))
            });
            return res != null && res.Count > 0 && res[0].success;
        }

        public async Task<bool> setInteresse(string typoOnr, bool active)
        {
            List<jsonStatusResponse> res = await send(Gem2GoFunktion.pushinterressen.ToString(), new[] { F("deviceid", AppUniqueDeviceId), F("typoonr", typoOnr), F("active", active) });
            return res != null && res.Count > 0 && res[0].success;
        }

        /// <summary>
        /// Logs in; the first answer's response is the session id and onr the user's number. Both
        /// are taken over by this connection.
        /// </summary>
        public async Task<List<jsonStatusResponse>> setLogin(string username, string password, List<pushTags> pushTags, string loginSession, string pId)
        {
            List<jsonStatusResponse> res = await send(Gem2GoFunktion.login.ToString(), new[] { F("username", username), F("password", password), F("loginsession", loginSession), F("pid", pId), F("deviceid", AppUniqueDeviceId) });
            if (res != null && res.Count > 0 && !string.IsNullOrEmpty(res[0].response) && (res[0].success || res[0].onrAsInt > 0))
            {
                SessionId = res[0].response;
                UserOnr = res[0].onrAsInt;
            }
            return res;
        }

        public async Task<bool> setLogout(bool background)
        {
            List<jsonStatusResponse> res = string.IsNullOrEmpty(SessionId) ? null : await send(Gem2GoFunktion.logout.ToString(), new[] { F("useronr", UserOnr) });
            SessionId = null;
            UserOnr = int.MinValue;
            return res != null && res.Count > 0 && res[0].success;
        }

        public async Task<bool> setNotavailable()
        {
            List<jsonStatusResponse> res = await send(Gem2GoFunktion.notavailable.ToString(), new[] { F("deviceid", AppUniqueDeviceId) });
            return res != null && res.Count > 0 && res[0].success;
        }

        public async Task<int> setAnfrage(string name, string email, string telefon, string anschrift, string betreff, string text, double latitude, double longitude, Stream[] files, string[] fileNames)
        {
            return firstStatus(await send(Gem2GoFunktion.anfrage.ToString(), new[] { F("name", name), F("email", email), F("telefon", telefon), F("anschrift", anschrift), F("betreff", betreff), F("text", text), F("lat", latitude), F("lng", longitude) }, files, fileNames));
        }

        public Task<List<jsonStatusResponse>> testPush()
        {
            return send(Gem2GoFunktion.push.ToString() + "test", new[] { F("deviceid", AppUniqueDeviceId), F("regid", DeviceRegistrationId) });
        }
        #endregion
    }
}
