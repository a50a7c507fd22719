/*
 * Builds and sends the app's requests to one municipality's content server. Reads go through
 * query, which puts type, gnr and sprachid first, appends the caller's pairs and then the session
 * id, and hands that list with getData.axd to the inherited getJson helpers. Writes turn their
 * fields into string pairs with F, wrap them in send as form or multipart content, and post them
 * to setData.axd with a query built the same way. The static fields hold device and push values
 * shared by all connections, while Gnr, SprachId, SessionId and UserOnr belong to one instance.
 * setLogin and setLogout change the session, so later requests of the same instance carry it or
 * drop it.
 */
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
        /// <summary>
        /// query and send use a member's ToString() as the type value, so the member names are the
        /// exact strings the server receives: feedback goes out as type=feedback, and renaming a
        /// member changes the request. Several senders pass literal type strings instead.
        /// </summary>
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

        /// <summary>
        /// The values 0 to 2 are unrelated to the server's status codes; BonusweltUserStatus maps
        /// those codes onto them.
        /// </summary>
        public enum eBonusweltUserStatus { INVALID = 0, VALID = 1, BLOCKED = 2 }

        /// <summary>
        /// setPush sends this as an integer hubid, so gem2go goes out as 1.
        /// </summary>
        public enum PushHub { gem2go = 1 }

        /// <summary>
        /// setPush sends this as an integer platformid, so android goes out as 1.
        /// </summary>
        public enum PushPlatform { android = 1 }

        #endregion

        #region static settings
        /// <summary>
        /// Base address of the content server, ending in "/". Read from GEM2GO_SERVER_URL; the start
        /// or a test may set it. There is no built-in host.
        /// </summary>
        public static string ServerUrl = Environment.GetEnvironmentVariable("GEM2GO_SERVER_URL");

        /// <summary>ServerUrl ending in "/"; the tracking paths (stats/, newsadoo/) hang below it too.</summary>
        public static string ServerBaseUrl { get => string.IsNullOrEmpty(ServerUrl) || ServerUrl.EndsWith("/") ? ServerUrl ?? "" : ServerUrl + "/"; }

        /// <summary>Sent as X-API-KEY with every request; read from GEM2GO_API_KEY.</summary>
        public static string IfCode = Environment.GetEnvironmentVariable("GEM2GO_API_KEY");

        /// <summary>Interface version, one digit per version part ("100" is 1.0.0).</summary>
        public static string IfVersion = "100";
        /// <summary>
        /// Device and push values shared by all connections. The senders read them when they are
        /// called, so a value set after a connection was built still reaches the server, and one
        /// still null goes out as an empty field through F.
        /// </summary>
        public static string IfDevice = "Android";
        public static string UserAgent = null;
        public static int AndroidApi = 0;
        public static string manufactor = null;
        public static bool isPlayServiceAvailable = false;
        public static bool IsHuaweiMobileServicesAvailable = false;
        /// <summary>
        /// Many of the writes send this as deviceid; while it is null, the server receives an empty
        /// deviceid.
        /// </summary>
        public static string AppUniqueDeviceId = null;
        public static string DeviceRegistrationId = null;
        public static string PushGid = null;
        public static PushHub AppPushHubId = PushHub.gem2go;
        public static PushPlatform AppPushPlatform = PushPlatform.android;
        #endregion

        #region instance values
        /// <summary>
        /// query sends Gnr and SprachId with each request as gnr and sprachid; the parameterless
        /// constructor leaves both at 0, and 0 is sent as is.
        /// </summary>
        public int Gnr { get; set; }
        public int SprachId { get; set; }
        public string RootDomain { get; set; }
        /// <summary>
        /// The stored login or setLogin sets it, and setLogout clears it. While it is non-empty,
        /// query appends it as sessionid.
        /// </summary>
        public string SessionId { get; set; }
        /// <summary>
        /// int.MinValue marks that no user is known. The profile and bonus senders send it as
        /// useronr regardless, so without a login they post -2147483648.
        /// </summary>
        public int UserOnr { get; set; } = int.MinValue;
        public int OnrGnr { get; set; } = int.MinValue;
        public int PlayerOnr { get; set; } = int.MinValue;
        public int BonusStatusTypId { get; set; }
        public bool IsValidToEditBonussystem { get; set; }
        /// <summary>
        /// Stored id 3901 and 0 give INVALID; 0 is also the default before any login. Id 3903 gives
        /// BLOCKED, and any other id, such as 3902, gives VALID.
        /// </summary>
        public eBonusweltUserStatus BonusweltUserStatus { get => BonusStatusTypId == 3901 || BonusStatusTypId == 0 ? eBonusweltUserStatus.INVALID : BonusStatusTypId == 3903 ? eBonusweltUserStatus.BLOCKED : eBonusweltUserStatus.VALID; }
        #endregion

        /// <summary>
        /// Gnr and SprachId 0 with no root domain; because loadUserLogin defaults to true, a login
        /// stored for gnr 0 is still taken over if the database is ready.
        /// </summary>
        public Gem2GoHttpConnection() : this(0, 0)
        {
        }

        /// <summary>
        /// Passes no root domain and leaves loadUserLogin at its default, so the login stored for
        /// gnr is loaded.
        /// </summary>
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

            // BaseUrl is copied from ServerBaseUrl at construction, so a later change of ServerUrl
            // only affects connections built afterwards. With ServerUrl null, BaseUrl is "" and
            // BaseUrlAppIo is just "appio/".
            BaseUrl = ServerBaseUrl;
            BaseUrlAppIo = BaseUrl + "appio/";

            // The IsInitialized check lets connections be built before the database is ready. Such
            // a connection starts without a session, and UserOnr stays int.MinValue.
            if (loadUserLogin && SqlDatabase.IsInitialized())
            {
                userLoging login = SqlDatabase.userLoginGet(gnr);
                // When nothing is stored for gnr, the session fields keep their defaults.
                if (login != null)
                {
                    SessionId = login.SessionId;
                    // From here on, UserOnr is the useronr that the profile and bonus senders
                    // post.
                    UserOnr = login.BenutzerOnr;
                    BonusStatusTypId = login.BonusStatusTypId;
                    IsValidToEditBonussystem = login.IsValidToEditBonussystem;
                }
            }
        }

        #region reading
        /// <summary>
        /// type, gnr and sprachid first, then the caller's pairs (escaped by the callers, as buildUri
        /// inserts them as given), then the session when logged in.
        /// </summary>
        private List<KeyValuePair<string, string>> query(string funktion, KeyValuePair<string, string>[] args)
        {
            // A caller pair whose key matches one of these, e.g. a second gnr, is appended rather
            // than replacing it, so the query then holds both.
            List<KeyValuePair<string, string>> q = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("type", funktion),
                new KeyValuePair<string, string>("gnr", Gnr.ToString()),
                new KeyValuePair<string, string>("sprachid", SprachId.ToString())
            };

            if (args != null)
            {
                // Pairs with a null key are dropped, which also skips any default(KeyValuePair) a
                // caller passes.
                q.AddRange(args.Where(a => a.Key != null));
            }

            // A sessionid supplied by the caller wins; the connection's own session is added only
            // when no pair has that key. send passes no args, so writes carry the session whenever
            // one is set.
            if (!string.IsNullOrEmpty(SessionId) && !q.Any(a => a.Key == "sessionid"))
            {
                q.Add(new KeyValuePair<string, string>("sessionid", SessionId));
            }

            return q;
        }

        /// <summary>
        /// Reads a list of T from getData.axd through the inherited getJson, leaving its cache
        /// flags at their defaults.
        /// </summary>
        public Task<List<T>> getDataList<T>(string funktion, params KeyValuePair<string, string>[] args) where T : IJsonDataBase
        {
            return getJson<T>("getData.axd", query(funktion, args));
        }

        /// <summary>As getDataList; with loadWithoutCache no cached answer is taken, the list is fetched anew.</summary>
        internal Task<List<T>> getDataListLoad<T>(string funktion, bool loadWithoutCache, KeyValuePair<string, string>[] args) where T : IJsonDataBase
        {
            // loadWithoutCache is passed straight to getJson as its third argument.
            return getJson<T>("getData.axd", query(funktion, args), loadWithoutCache);
        }

        public Task<List<T>> getDataListFromCacheOnly<T>(string funktion, params KeyValuePair<string, string>[] args) where T : IJsonDataBase
        {
            // Sets useCacheOnly, so the helper is asked only for an answer it already holds.
            return getJson<T>("getData.axd", query(funktion, args), useCacheOnly: true);
        }

        public Task<T> getDataEntry<T>(string funktion, params KeyValuePair<string, string>[] args) where T : IJsonDataBase
        {
            // Reads a single entry rather than a list; the query is built the same way as for
            // lists.
            return getJsonDataEntry<T>("getData.axd", query(funktion, args));
        }

        public Task<T> getDataFromCacheOnly<T>(string funktion, params KeyValuePair<string, string>[] args) where T : IJsonDataBase
        {
            // The single-entry counterpart of getDataListFromCacheOnly.
            return getJsonDataEntry<T>("getData.axd", query(funktion, args), useCacheOnly: true);
        }

        public Task<Stream> getStreamFromUrl(string url, bool instantUseCache = false, int timeoutInSeconds = 45)
        {
            // Passes url on as given, with no type, gnr or session query. The timeout defaults to
            // 45 seconds.
            return getStream(url, instantUseCache, timeoutInSeconds);
        }

        public Task<T> postDataIOEntry<T>(string subUrl, HttpContent dataToPost = null) where T : IJsonDataBase
        {
            // Hands subUrl and the optional content to postJsonDataIOEntry; unlike send, it builds
            // no type/gnr/sprachid query.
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
            // Files switch the body to multipart. With none, or with a null or empty array, the
            // fields go as a URL-encoded form.
            if (files != null && files.Length > 0)
            {
                MultipartFormDataContent multipart = new MultipartFormDataContent();
                foreach (KeyValuePair<string, string> f in fields)
                {
                    // A null value becomes an empty string so the field still appears; the field
                    // key is the part name.
                    multipart.Add(new StringContent(f.Value ?? ""), f.Key);
                }
                for (int i = 0; i < files.Length; i++)
                {
                    // A null slot is skipped but keeps its index, so files {a, null, b} go out as
                    // parts file0 and file2.
                    if (files[i] == null) { continue; }
                    // Rewinds the stream so that one just written is sent from its start. A stream
                    // that cannot seek throws here.
                    files[i].Seek(0, SeekOrigin.Begin);
                    // The part is named file plus its index. Its file name falls back to that part
                    // name when fileNames is null, too short or null at that index, e.g. file1
                    // when fileNames has one element.
                    multipart.Add(new StreamContent(files[i]), "file" + i, fileNames != null && fileNames.Length > i && fileNames[i] != null ? fileNames[i] : "file" + i);
                }
                content = multipart;
            }
            else
            {
                // The same null-to-empty rule as in the multipart branch.
                content = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value ?? "")));
            }

            // The fields travel in the body. type, gnr, sprachid and any session go in the
            // setData.axd query, built as for reads but with no caller pairs.
            return postData("setData.axd", query(funktion, null), content);
        }

        /// <summary>
        /// Formats with the invariant culture, so a double like 48.2 stays "48.2" rather than
        /// "48,2". Bools become True or False, enums become their member name, and null becomes an
        /// empty string.
        /// </summary>
        private static KeyValuePair<string, string> F(string key, object value)
        {
            return new KeyValuePair<string, string>(key, value == null ? "" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }

        private static int firstStatus(List<jsonStatusResponse> res)
        {
            // Only the first answer counts. A null or empty answer list gives -1, which the
            // int-returning senders pass on.
            return res != null && res.Count > 0 ? res[0].status : -1;
        }

        /// <summary>
        /// Sends the feedback form; the result is the server's number for it, 0 or less on failure.
        /// </summary>
        public async Task<int> setFeedback(string name, string email, string telefon, string anschrift, string betreff, string text, Stream[] files, string[] fileNames)
        {
            // The six text fields go first as form or multipart parts; files and fileNames reach
            // send unchanged.
            return firstStatus(await send(Gem2GoFunktion.feedback.ToString(), new[] { F("name", name), F("email", email), F("telefon", telefon), F("anschrift", anschrift), F("betreff", betreff), F("text", text) }, files, fileNames));
        }

        /// <summary>
        /// Registers this device's push subscriptions (pushTags.getPushTag, one a line) for gnr, or
        /// for this connection's Gnr when gnr is 0.
        /// </summary>
        public async Task<bool> setPush(List<pushTags> tags, bool isInitialRegister, bool needReset, int gnr = 0)
        {
            // A gnr of 0 or less falls back to this connection's Gnr, e.g. setPush(tags, true,
            // false) on a connection with Gnr 5 sends pushgnr=5. A null tag list sends an empty
            // tags field.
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
            // Success needs a first answer that reports success; a status alone is not enough.
            return res != null && res.Count > 0 && res[0].success;
        }

        public async Task<bool> setInteresse(string typoOnr, bool active)
        {
            // active goes out as True or False through F.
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
            // The session is taken over only with a non-empty response and either success or a
            // positive onr. Otherwise SessionId and UserOnr keep their previous values, so a
            // failed login leaves an existing session in place.
            if (res != null && res.Count > 0 && !string.IsNullOrEmpty(res[0].response) && (res[0].success || res[0].onrAsInt > 0))
            {
                SessionId = res[0].response;
                UserOnr = res[0].onrAsInt;
            }
            return res;
        }

        public async Task<bool> setLogout(bool background)
        {
            // Without a session, no request is made. Either way the session and user are cleared
            // locally, so the result only tells whether the server confirmed the logout.
            List<jsonStatusResponse> res = string.IsNullOrEmpty(SessionId) ? null : await send(Gem2GoFunktion.logout.ToString(), new[] { F("useronr", UserOnr) });
            SessionId = null;
            UserOnr = int.MinValue;
            return res != null && res.Count > 0 && res[0].success;
        }

        public async Task<bool> setNotavailable()
        {
            // Posts only the device id; the result follows the same first-answer success rule as
            // setPush.
            List<jsonStatusResponse> res = await send(Gem2GoFunktion.notavailable.ToString(), new[] { F("deviceid", AppUniqueDeviceId) });
            return res != null && res.Count > 0 && res[0].success;
        }

        public async Task<int> setAnfrage(string name, string email, string telefon, string anschrift, string betreff, string text, double latitude, double longitude, Stream[] files, string[] fileNames, int antwortOnr = 0, int typoOnr = 0)
        {
            // lat and lng are written with a dot through F. antwortOnr and typoOnr default to 0
            // and are then sent as 0.
            return firstStatus(await send(Gem2GoFunktion.anfrage.ToString(), new[] { F("name", name), F("email", email), F("telefon", telefon), F("anschrift", anschrift), F("betreff", betreff), F("text", text), F("lat", latitude), F("lng", longitude), F("antwortonr", antwortOnr), F("typoonr", typoOnr), F("deviceid", AppUniqueDeviceId) }, files, fileNames));
        }

        public Task<List<jsonStatusResponse>> testPush()
        {
            // The type is push plus "test", i.e. pushtest, a name that is not a Gem2GoFunktion
            // member.
            return send(Gem2GoFunktion.push.ToString() + "test", new[] { F("deviceid", AppUniqueDeviceId), F("regid", DeviceRegistrationId) });
        }
        /// <summary>
        /// Reduces the answer list to its first entry, or null when there is none; sendOk and the
        /// single-answer senders build on it.
        /// </summary>
        private async Task<jsonStatusResponse> sendEntry(string funktion, params KeyValuePair<string, string>[] fields)
        {
            List<jsonStatusResponse> res = await send(funktion, fields);
            return res != null && res.Count > 0 ? res[0] : null;
        }

        /// <summary>
        /// True only when a first answer exists and reports success; no answer counts as false.
        /// </summary>
        private async Task<bool> sendOk(string funktion, params KeyValuePair<string, string>[] fields)
        {
            jsonStatusResponse res = await sendEntry(funktion, fields);
            return res != null && res.success;
        }

        /// <summary>
        /// The identity fields shared by the televoting calls, with the device id last. Callers add
        /// onr (and keys) with Append, which keeps this order.
        /// </summary>
        private KeyValuePair<string, string>[] person(string vname, string nname, string plz, string ort, string strasse, string hnr, string gebDatum, string sicherheitscode)
        {
            return new[] { F("vorname", vname), F("nachname", nname), F("plz", plz), F("ort", ort), F("strasse", strasse), F("hnr", hnr), F("gebdatum", gebDatum), F("sicherheitscode", sicherheitscode), F("deviceid", AppUniqueDeviceId) };
        }

        public Task<List<jsonStatusResponse>> setTelevotingAccessJson(int onr, string vorname, string nachname, string plz, string ort, string strasse, string hnr, string gebDatum, string sicherheitscode)
        {
            // Append yields an IEnumerable, which send accepts directly as its fields.
            return send("televotingaccess", person(vorname, nachname, plz, ort, strasse, hnr, gebDatum, sicherheitscode).Append(F("onr", onr)));
        }

        /// <summary>keys are the chosen options; null only checks whether this person may vote.</summary>
        public Task<List<jsonStatusResponse>> setTelevotingJson(int onr, List<int> keys, string vorname, string nachname, string plz, string ort, string strasse, string hnr, string gebDatum, string sicherheitscode)
        {
            // keys become a comma list, e.g. [3, 7] gives "3,7"; null gives an empty keys field.
            return send(Gem2GoFunktion.televoting.ToString(), person(vorname, nachname, plz, ort, strasse, hnr, gebDatum, sicherheitscode).Append(F("onr", onr)).Append(F("keys", keys == null ? null : string.Join(",", keys))));
        }

        public Task<List<jsonStatusResponse>> registerUser(string username, string password, string email, int anrede, string titel, string vorname, string nachname, string htitel, string plz, string ort, string strasse, string hnr, string mobil, string web, int teilnahmebedingungOnr, string userAgent)
        {
            // Sends no useronr, because the account does not exist yet; query still adds a session
            // if this connection has one.
            return send("registeruser", new[] { F("username", username), F("password", password), F("email", email), F("anrede", anrede), F("titel", titel), F("vorname", vorname), F("nachname", nachname), F("htitel", htitel), F("plz", plz), F("ort", ort), F("strasse", strasse), F("hnr", hnr), F("mobil", mobil), F("web", web), F("teilnahmebedingung", teilnahmebedingungOnr), F("useragent", userAgent), F("deviceid", AppUniqueDeviceId) });
        }

        public Task<List<jsonStatusResponse>> userForgotPwd(string userOrMail)
        {
            // userOrMail goes out under the single key user, whichever of the two it is.
            return send("userforgotpwd", new[] { F("user", userOrMail) });
        }

        public Task<List<jsonStatusResponse>> updateUserEmail(string email)
        {
            // These account updates identify the user only by this connection's UserOnr, set by
            // setLogin or by the stored login.
            return send("updateuseremail", new[] { F("useronr", UserOnr), F("email", email) });
        }

        public Task<List<jsonStatusResponse>> updateUserPwd(string username, string password, bool changeUserName)
        {
            // changeUserName goes out as True or False.
            return send("updateuserpwd", new[] { F("useronr", UserOnr), F("username", username), F("password", password), F("changeusername", changeUserName) });
        }

        public Task<List<jsonStatusResponse>> updateUserData(string titel, string vorname, string nachname, string htitel, string strasse, string plz, string ort, string mobil, string web)
        {
            return send("updateuserdata", new[] { F("useronr", UserOnr), F("titel", titel), F("vorname", vorname), F("nachname", nachname), F("htitel", htitel), F("strasse", strasse), F("plz", plz), F("ort", ort), F("mobil", mobil), F("web", web) });
        }

        public Task<List<jsonStatusResponse>> updateUser(int anrede, string titel, string vorname, string nachname, string htitel, string plz, string ort, string strasse, string hnr, string mobil, string web)
        {
            return send("updateuser", new[] { F("useronr", UserOnr), F("anrede", anrede), F("titel", titel), F("vorname", vorname), F("nachname", nachname), F("htitel", htitel), F("plz", plz), F("ort", ort), F("strasse", strasse), F("hnr", hnr), F("mobil", mobil), F("web", web) });
        }

        public Task<List<jsonStatusResponse>> registerHPC(string email, string vorname, string nachname, string plz, string ort, string strasse, string hnr, string tel, string kundennummer, string gebDatum)
        {
            // Posts no device id or user number; the person is described only by these fields.
            return send(Gem2GoFunktion.hpcregister.ToString(), new[] { F("email", email), F("vorname", vorname), F("nachname", nachname), F("plz", plz), F("ort", ort), F("strasse", strasse), F("hnr", hnr), F("tel", tel), F("kundennummer", kundennummer), F("gebdatum", gebDatum) });
        }

        public Task<List<jsonStatusResponse>> setFidToUser(string fid, Helpers.BenutzerFIdTyp typ)
        {
            // typ is an enum, so F sends its member name.
            return send("setfidtouser", new[] { F("useronr", UserOnr), F("fid", fid), F("typ", typ) });
        }

        public Task<List<jsonStatusResponse>> registerJalravoUser(string code)
        {
            // Links by code and device, not by UserOnr.
            return send("registerjalravouser", new[] { F("code", code), F("deviceid", AppUniqueDeviceId) });
        }

        public Task<List<jsonStatusResponse>> updateJalravoRfId(int regId, string bezeichnung, bool delete)
        {
            // delete goes out as True or False, next to regid and the new name.
            return send("updatejalravorfid", new[] { F("regid", regId), F("bez", bezeichnung), F("delete", delete), F("deviceid", AppUniqueDeviceId) });
        }

        public Task<jsonStatusResponse> setCashCoupon(int onr, int onrgnr, string userAgent)
        {
            // The bonus calls return the first answer itself, so callers can read both its status
            // and its response.
            return sendEntry("cashcoupon", F("onr", onr), F("onrgnr", onrgnr), F("useronr", UserOnr), F("useragent", userAgent));
        }

        public Task<jsonStatusResponse> setCashStempelpass(int onr, int onrgnr, string userAgent)
        {
            return sendEntry("cashstempelpass", F("onr", onr), F("onrgnr", onrgnr), F("useronr", UserOnr), F("useragent", userAgent));
        }

        public Task<jsonStatusResponse> setCollectStempelpass(int qrOnr, int onrgnr, string userAgent)
        {
            // qrOnr goes out as qronr; onrgnr names the municipality the pass belongs to, next to
            // this connection's own gnr.
            return sendEntry("collectstempelpass", F("qronr", qrOnr), F("onrgnr", onrgnr), F("useronr", UserOnr), F("useragent", userAgent));
        }

        public Task<jsonStatusResponse> setBonusPromotion(string promotionId, string userAgent)
        {
            // promotionId is a string and goes out unchanged.
            return sendEntry("bonuspromotion", F("promotionid", promotionId), F("useronr", UserOnr), F("useragent", userAgent));
        }

        public Task<jsonStatusResponse> setBonusQrPromotion(int promotionOnr, string userAgent)
        {
            return sendEntry("bonusqrpromotion", F("promotiononr", promotionOnr), F("useronr", UserOnr), F("useragent", userAgent));
        }

        /// <summary>The user's new bonus status (3902 member), or 0 and less when refused.</summary>
        public async Task<int> setJoinBonusProgram(int teilnahmebedingungOnr, string userAgent, bool rejoin)
        {
            jsonStatusResponse res = await sendEntry("joinbonusprogram", F("useronr", UserOnr), F("teilnahmebedingung", teilnahmebedingungOnr), F("useragent", userAgent), F("rejoin", rejoin));
            // A missing answer gives -1; otherwise the server's status is passed on unchanged.
            return res != null ? res.status : -1;
        }

        public Task<bool> LeaveBonusProgram()
        {
            // Only the user number is posted; the result is true just when the first answer
            // reports success.
            return sendOk("leavebonusprogram", F("useronr", UserOnr));
        }

        /// <summary>The number of the started transaction, null when refused.</summary>
        public async Task<string> setStartTransaktion(int fahrgastOnr, int praemieOnr, float betrag)
        {
            // betrag is a float, which F writes with a dot, e.g. 12.5f goes out as "12.5".
            jsonStatusResponse res = await sendEntry("starttransaktion", F("useronr", UserOnr), F("fahrgastonr", fahrgastOnr), F("praemieonr", praemieOnr), F("betrag", betrag));
            // A failed or missing answer gives null rather than the response text.
            return res != null && res.success ? res.response : null;
        }

        public async Task<int> setStopTransaktion(string transaktionsnummer, bool cancel)
        {
            jsonStatusResponse res = await sendEntry("stoptransaktion", F("transaktionsnummer", transaktionsnummer), F("cancel", cancel));
            // Returns the first answer's status, or -1 without one; cancel goes out as True or
            // False.
            return res != null ? res.status : -1;
        }

        public Task<jsonStatusResponse> setVaAnmeldungVerein(int onr, int code, string anmerkung, int vaanmeldeOnr, string termin)
        {
            // termin goes out as the given string, next to this connection's UserOnr.
            return sendEntry(Gem2GoFunktion.veranstaltunganmeldung.ToString(), F("onr", onr), F("code", code), F("anmerkung", anmerkung), F("vaanmeldeonr", vaanmeldeOnr), F("termin", termin), F("useronr", UserOnr));
        }

        public Task<bool> setSchnitzelJagdGeraetePoi(int poiOnr, string nickname, string email)
        {
            // Sends no useronr; the player is named only by nickname, email and device.
            return sendOk("schnitzeljagdgeraetepoi", F("poionr", poiOnr), F("nickname", nickname), F("email", email), F("deviceid", AppUniqueDeviceId));
        }

        public Task<bool> setBeaconDiscovered(string instanceId, float distance, bool inRange)
        {
            // distance is written with the invariant culture, e.g. 1.5f gives "1.5".
            return sendOk("beacondiscovered", F("instanceid", instanceId), F("distance", distance), F("inrange", inRange), F("deviceid", AppUniqueDeviceId));
        }

        public Task<bool> setPushGelesen(Guid msgId, int onr, int objektOnr, int pushId, string typ)
        {
            // msgid goes out in Guid's default hyphenated form through F.
            return sendOk("pushgelesen", F("msgid", msgId), F("onr", onr), F("objektonr", objektOnr), F("pushid", pushId), F("typ", typ), F("deviceid", AppUniqueDeviceId));
        }

        /// <summary>Reports that the push msgId reached this device.</summary>
        public Task<bool> setPushEmpfangsDatum(Guid msgId, int pushId, string pgid)
        {
            // pgid comes from the caller, not from the static PushGid.
            return sendOk("pushempfangsdatum", F("msgid", msgId), F("pushid", pushId), F("pgid", pgid), F("deviceid", AppUniqueDeviceId));
        }

        /// <summary>Sets the daily hours (on to off) in which the subscription with this token gets pushes.</summary>
        public Task<bool> setPushOnOffZeit(string token, TimeSpan on, TimeSpan off)
        {
            // Times are written as hh:mm, e.g. 7.5 hours gives "07:30". The format drops a
            // TimeSpan's day part, so 1 day 2 hours gives "02:00".
            return sendOk("pushonoffzeit", F("token", token), F("on", on.ToString(@"hh\:mm")), F("off", off.ToString(@"hh\:mm")), F("deviceid", AppUniqueDeviceId));
        }

        public Task<bool> setKioskLastSeen(int playerOnr, int kioskGnr)
        {
            // Identifies the kiosk by the given numbers only, not by device or user.
            return sendOk("kiosklastseen", F("playeronr", playerOnr), F("kioskgnr", kioskGnr));
        }

        public async Task<int> setSendLink(string link, string email)
        {
            jsonStatusResponse res = await sendEntry("sendlink", F("link", link), F("email", email));
            // The status of the first answer, or -1 without one.
            return res != null ? res.status : -1;
        }

        public Task<bool> setUserToClub(string token)
        {
            // Joins the user by token; the result follows the first-answer success rule.
            return sendOk("usertoclub", F("token", token), F("useronr", UserOnr));
        }

        /// <summary>Tells the server the user signed in to Talberex with this card (rfid, client); called without them on the sign-out.</summary>
        public Task<bool> setUserLoggedInForTalberex(string rfid = null, string clientId = null, bool loggedOut = true)
        {
            // loggedOut defaults to true, so the call without arguments reports the sign-out with
            // empty rfid and clientid; a sign-in must pass false.
            return sendOk("userloggedinfortalberex", F("useronr", UserOnr), F("rfid", rfid), F("clientid", clientId), F("loggedout", loggedOut));
        }
        #endregion
    }

    /// <summary>getDataList(funktion, loadWithoutCache, args); an extension, so calls with target-typed new(...) pairs still bind to the instance getDataList.</summary>
    public static class Gem2GoHttpConnectionExtensions
    {
        /// <summary>
        /// Forwards to the internal getDataListLoad, e.g. getDataList&lt;T&gt;("newslist", true,
        /// pair) passes loadWithoutCache as true.
        /// </summary>
        public static Task<List<T>> getDataList<T>(this Gem2GoHttpConnection connection, string funktion, bool loadWithoutCache, params KeyValuePair<string, string>[] args) where T : IJsonDataBase
        {
            return connection.getDataListLoad<T>(funktion, loadWithoutCache, args);
        }
    }
}
