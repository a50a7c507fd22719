using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using QuaroRix.Helpers;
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
        public static gemeindeFavorite currentFav = new gemeindeFavorite();
        public static List<gemeindeFavorite> currentFavs;
        public static jsonBenutzer jsonBenutzer;
        public static List<bookmarkItem> bookmarkItems;
        public static PiwikTracking piwikTracker;
        public static NewsadooTracking newsadooTracker;
        public static jsonGmdKonfig jsonConfig;
        /// <summary>The municipalities the app offers.</summary>
        public static List<gemeindeListItem> gemeinden;
        public static List<feedItem> feedItems = new List<feedItem>();
        /// <summary>Draws shown in the municipality's feed.</summary>
        public static List<feedItem> FeedGewinnspiele = new List<feedItem>();
        /// <summary>Entries of the reduced app's feed and the banners (Störer) mixed into the feed.</summary>
        public static List<feedItem> FeedLightItems = new List<feedItem>();
        public static List<feedItem> StoererItems = new List<feedItem>();
        /// <summary>Groups of the open municipality's menu; their tiles carry the group's onr as GroupId.</summary>
        public static List<menuGroup> instanceMenuGroups;
        public static List<stoererItem> savedStoererItems;
        public static List<pushTags> pushTags;
        public static List<pushTags> pushTagsGemeinde;
        public static List<jsonInteressenItem> jsonVereinsInteressen;

        /// <summary>Where the open municipality is; null while none is open or it has no position.</summary>
        public static App.GpsLocation gemeindeLocation =>
            instanceConfig == null || (instanceConfig.Latitude == 0 && instanceConfig.Longitude == 0) ? null : new App.GpsLocation { lat = instanceConfig.Latitude, lng = instanceConfig.Longitude };

        public static bool HasBonusWorld => instanceConfig?.HasBonusWelt == true;
        public static bool HasTalberexWorld => instanceConfig?.HasTalberexWelt == true;
        public static bool HasGemCardWorld => instanceConfig?.HasGemCard == true;
        public static bool HasTelsarixWorld => instanceConfig?.HasTelsarix == true;
        public static bool HasJalravoWorld => instanceConfig?.HasJalravo == true;
        public static bool HasHandyparkenWorld => instanceConfig?.HasHandyParken == true;
        public static bool HasMeinAmtWorld => instanceConfig?.HasMeinAmt == true;
        public static bool HasVereinsmanager => instanceConfig?.HasVereinsmanager == true;

        /// <summary>A world is named as its tile in the municipality's menu, else by its standard name.</summary>
        static string WorldName(Gem2GoHttpConnection.Gem2GoFunktion funktion, string standardName) =>
            instanceMenuItems?.FirstOrDefault(m => m.KachelFunktion == funktion && !string.IsNullOrEmpty(m.Text))?.Text ?? standardName;

        public static string BonusWorldName => WorldName(Gem2GoHttpConnection.Gem2GoFunktion.bonuswelt, "Bonuswelt");
        public static string VereinWorldName => WorldName(Gem2GoHttpConnection.Gem2GoFunktion.vereinsmanager, "Vereinsmanager");
        public static string TalberexWorldName => WorldName(Gem2GoHttpConnection.Gem2GoFunktion.talberexwelt, "Talberex");
        public static string GemCardWorldName => WorldName(Gem2GoHttpConnection.Gem2GoFunktion.gemcardwelt, "GemCard");
        public static string JalravoWorldName => WorldName(Gem2GoHttpConnection.Gem2GoFunktion.jalravowelt, "Jalravo");
        public static string TelteviaWorldName => WorldName(Gem2GoHttpConnection.Gem2GoFunktion.teltevia, "Teltevia");
        public static string HandyparkenWorldName => WorldName(Gem2GoHttpConnection.Gem2GoFunktion.telteviahandyparken, "Handyparken");
        public static string MeinAmtWorldName => WorldName(Gem2GoHttpConnection.Gem2GoFunktion.meinamt, "Mein Amt");
        public static string TelsarixWorldName => "Telsarix";

        public static TalberexAccessApi TalberexApiInstance = new TalberexAccessApi();
        public static TelsarixAccessApi TelsarixApiInstance = new TelsarixAccessApi();
        public static GemCardAccessApi GemCardApiInstance = new GemCardAccessApi();

        /// <summary>Web address the app's shared links and relative image paths start with: the content server.</summary>
        public static string instanceRootDomain = Gem2GoHttpConnection.ServerUrl;

        /// <summary>The providers other municipalities' entries come from, by their municipality number.</summary>
        static readonly Dictionary<int, jsonDatenquelle> datenquellen = new Dictionary<int, jsonDatenquelle>();

        public static bool DatenquelleContainsKey(int gnr) => datenquellen.ContainsKey(gnr);

        /// <summary>
        /// Loads the data source of the municipality gnr (int.MinValue: all data sources the server
        /// has) so QuelleHtml can name it.
        /// </summary>
        public static async Task GetDatenquelleList(Gem2GoHttpConnection connection, int gnr)
        {
            List<jsonDatenquelleList> lists = gnr == int.MinValue
                ? await connection.getDataList<jsonDatenquelleList>("datenquelle")
                : await connection.getDataList<jsonDatenquelleList>("datenquelle", new KeyValuePair<string, string>("onrgnr", gnr.ToString()));
            if (lists == null)
                return;
            lock (datenquellen)
            {
                foreach (jsonDatenquelle quelle in lists.Where(l => l.datenquellen != null).SelectMany(l => l.datenquellen))
                {
                    if (int.TryParse(quelle.id, out int quelleGnr))
                        datenquellen[quelleGnr] = quelle;
                    else if (gnr > 0)
                        datenquellen[gnr] = quelle;
                }
            }
        }

        /// <summary>
        /// The source line under an entry that comes from another municipality, e.g.
        /// "&lt;p&gt;&lt;i&gt;Quelle: Musterdorf, 01.02.2025&lt;/i&gt;&lt;/p&gt;" (the name links to the
        /// provider's page when it has one); empty for the open municipality's own entries and for
        /// sources not loaded.
        /// </summary>
        public static string QuelleHtml(itemBase item, DateTime date = default)
        {
            int sourceGnr = item?.onrGnrAsInt ?? 0;
            jsonDatenquelle quelle;
            lock (datenquellen)
            {
                if (sourceGnr <= 0 || sourceGnr == item.Gnr || !datenquellen.TryGetValue(sourceGnr, out quelle))
                    return string.Empty;
            }
            string name = !string.IsNullOrEmpty(quelle.providername) ? quelle.providername : quelle.bez;
            if (!string.IsNullOrEmpty(quelle.providerurl))
                name = "<a href=\"" + quelle.providerurl + "\">" + name + "</a>";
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
                MsgId = Guid.TryParse(Value("msgid"), out Guid msgId) ? msgId : Guid.Empty,
                PushId = IntValue("pushid"),
                Header = Value("header"),
                Link = Value("url"),
                Onrs = Value("onrs"),
            };
            // The payment provider's return link (gem2go://vas-request?code=...) opens the handy-parking payment view.
            if (param.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.undefined && url.Contains("vas-request"))
                param.Funktion = Gem2GoHttpConnection.Gem2GoFunktion.telteviahandyparken;
            param.isPush = param.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.push || param.MsgId != Guid.Empty || param.PushId > 0;
            return param;
        }

        /// <summary>Texts of the chat assistant in the chosen chat language, by id; null until loaded.</summary>
        public static Dictionary<string, string> copilotTexts;

        /// <summary>Loads the assistant's texts for the chat language the user chose (German by default), once.</summary>
        public static async Task<bool> LoadCopilotTexts(Gem2GoHttpConnection connection)
        {
            if (copilotTexts != null)
                return true;
            string language = SqlDatabase.getSetting(0, userSetting.SettingType.CopilotLanguage, "de");
            List<jsonTextListItem> texts = await connection.getDataList<jsonTextListItem>("copilottexte", new KeyValuePair<string, string>("sprache", language));
            if (texts == null)
                return false;
            copilotTexts = texts.Where(t => !string.IsNullOrEmpty(t.id)).GroupBy(t => t.id).ToDictionary(g => g.Key, g => g.First().text);
            return true;
        }

        /// <summary>An assistant text by its id; empty while the texts are not loaded or the id is unknown.</summary>
        public static string GetCopilotTextById(string id)
        {
            return copilotTexts != null && copilotTexts.TryGetValue(id, out string text) ? text : string.Empty;
        }

        /// <summary>Loads the list of municipalities the app offers, once (stored for the next start).</summary>
        public static void LoadGemeindeList()
        {
            if (gemeinden == null || !gemeinden.Any())
                gemeinden = new GemeindeData(App.IndependentGnr).GetGemeindeList(false, true);
        }

        /// <summary>Drops what was kept for the municipality that was open before another one loads.</summary>
        public static void CleanUpOnGemeindeLoad()
        {
            feedItems.Clear();
            savedStoererItems = null;
            bookmarkItems = null;
            pushTagsGemeinde = null;
            jsonVereinsInteressen = null;
            copilotTexts = null;
            FeedGewinnspiele.Clear();
            FeedLightItems.Clear();
            StoererItems.Clear();
        }

        /// <summary>Loads the clubs' interest groups the user can follow (null when the server has none).</summary>
        public static async Task<List<jsonInteressenItem>> LoadVereinsInteressenAsync(Gem2GoHttpConnection connection)
        {
            jsonVereinsInteressen = await connection.getDataList<jsonInteressenItem>(Gem2GoHttpConnection.Gem2GoFunktion.interessenlistvereine.ToString());
            return jsonVereinsInteressen;
        }

        /// <summary>Makes a favourite municipality the current one.</summary>
        public static void ChangeCurrentFav(gemeindeFavorite favorite)
        {
            currentFav = favorite;
        }

        /// <summary>Loads the data of the user logged in with the connection (null when nobody is).</summary>
        public static async Task LoadBenutzer(Gem2GoHttpConnection connection)
        {
            jsonBenutzer = await connection.getDataEntry<jsonBenutzer>(Gem2GoHttpConnection.Gem2GoFunktion.getbenutzer.ToString());
        }

        /// <summary>
        /// Switches between portrait and landscape as the user chose: the layout follows, the choice
        /// is kept for the next start and the device turns the screen.
        /// </summary>
        public static void SwitchOrientation(bool landscape)
        {
            LayoutDimensions.Instance.isUserLandscape = landscape;
            SqlDatabase.setSetting(0, userSetting.SettingType.LayoutSettings_isUserLandscape, landscape);
            App.SetFixedScreenOrientation?.Invoke(landscape);
        }

        /// <summary>
        /// The lead times a reminder can have, as the days before the date (0 the same day, -1 the
        /// day before ... -7 a week before).
        /// </summary>
        public static List<TorreviaFilterObj> GetVorlaufZeitList()
        {
            return new List<TorreviaFilterObj>
            {
                new TorreviaFilterObj { Value = 0, Text = AppResourceTexts.lblPushDateCurrent },
                new TorreviaFilterObj { Value = -1, Text = AppResourceTexts.lblPushDateOneDay },
                new TorreviaFilterObj { Value = -2, Text = AppResourceTexts.lblPushDateTwoDay },
                new TorreviaFilterObj { Value = -5, Text = AppResourceTexts.lblPushDateFiveDay },
                new TorreviaFilterObj { Value = -7, Text = AppResourceTexts.lblPushDateWeek },
            };
        }

        /// <summary>The languages the chat assistant answers in (the app's languages), by their code.</summary>
        public static List<TorreviaFilterObj> GetCopilotLanguages()
        {
            return new List<TorreviaFilterObj>
            {
                new TorreviaFilterObj { Value = "de", Text = "Deutsch" },
                new TorreviaFilterObj { Value = "it", Text = "Italiano" },
            };
        }

        /// <summary>The language levels the chat assistant can answer in, from simple to complex.</summary>
        public static List<TorreviaFilterObj> GetCopilotNiveau()
        {
            return Enum.GetValues<CopilotLanguageLevel>().Select(level => new TorreviaFilterObj
            {
                Value = (int)level,
                Text = typeof(CopilotLanguageLevel).GetField(level.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)
                    .Cast<System.ComponentModel.DescriptionAttribute>().Select(d => char.ToUpper(d.Description[0]) + d.Description.Substring(1)).FirstOrDefault() ?? level.ToString(),
            }).ToList();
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
            /// <summary>The card shown for the logged-in user in the profile; its name is set from the stored login.</summary>
        public static loginItem LoginItem = new loginItem();

        /// <summary>What a logged-in user can do from the profile: open the own page on the portal, log out.</summary>
        public static List<ActionBarItem> LoggedInActionButtons => new List<ActionBarItem>
        {
            new ActionBarItem { Text = "Meine Seite", FontChar = FontAwesome.FAUser, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.htmlView },
            new ActionBarItem { Text = AppResourceTexts.frmLogout, FontChar = FontAwesome.FASignOut, KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.logout },
        };

        /// <summary>The profile's benefits: the municipality's promotions as a row of cards.</summary>
        public BelraZo.TorreviaDXCollectionView GetBenefitsCollectionView(Templates.TorreviaTemplates templates)
        {
            int width = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.7);
            var view = new BelraZo.TorreviaDXCollectionView
            {
                SelectionMode = SelectionMode.None,
                Orientation = DevExpress.Maui.CollectionView.LayoutOrientation.Horizontal,
                ItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                IsScrollBarVisible = false,
                ItemTemplate = templates.ProfilStoererTemplate(width, width / 2, 80),
                ItemsSource = StoererItems,
            };
            return view;
        }

        /// <summary>
        /// Keeps the app's list of favourite municipalities in step with the table: the municipality
        /// just loaded becomes the current favourite, used now; with remove it leaves the list (its
        /// row is deleted by the caller).
        /// </summary>
        public static void SetFavorit(int gnr, bool remove = false)
        {
            if (gnr <= 0)
                return;
            if (!remove)
            {
                gemeindeFavorite favorite = SqlDatabase.gemeindeFavoriteGetList()?.FirstOrDefault(f => f.Gnr == gnr);
                if (favorite == null)
                    SqlDatabase.gemeindeFavoriteAddFavorite(favorite = new gemeindeFavorite { Gnr = gnr, LastUsed = DateTime.UtcNow });
                else
                {
                    favorite.LastUsed = DateTime.UtcNow;
                    SqlDatabase.gemeindeFavoriteUpdate(favorite);
                }
            }
            currentFavs = SqlDatabase.gemeindeFavoriteGetList()?.Where(f => !remove || f.Gnr != gnr).ToList();
            if (!remove)
                currentFav = currentFavs?.FirstOrDefault(f => f.Gnr == gnr) ?? currentFav;
            else if (currentFav?.Gnr == gnr)
                currentFav = currentFavs?.FirstOrDefault();
        }

        /// <summary>The name of a feed category (a negative key of the feed), as its entries carry it; null when none does.</summary>
        public static string GetFeedKategorieName(int kid)
        {
            return feedItems?.FirstOrDefault(f => (f.Kid == kid || f.Kmnid == kid) && !string.IsNullOrEmpty(f.KategorieText))?.KategorieText;
        }

        /// <summary>Counts the news feed's entries being shown (in the list or on the start page) with the extra tracker of those entries.</summary>
        public static void TrackNewsadooExtraFunktion(bool inList)
        {
            int extraPiwikId = feedItems?.FirstOrDefault(f => f.Ot == "NEWSADOO" && f.Extrapiwikid > 0)?.Extrapiwikid ?? 0;
            piwikTracker?.trackExtraAction(extraPiwikId, "v1?view=newsadoo" + (inList ? "list" : "feed"),
                new List<string> { inList ? "Newsadoo Liste" : "Newsadoo Startseite", instanceConfig?.MobileName + " GEM2GO" });
        }

        /// <summary>Type lists loaded by their category id (e.g. JALRAVO_FRACTION).</summary>
        public static Dictionary<string, List<jsonTyp>> jsonTypList = new Dictionary<string, List<jsonTyp>>();

        /// <summary>Loads the types of a category once and keeps them in jsonTypList; null when the server has none.</summary>
        public static async Task<List<jsonTyp>> LoadTypListFromKatIdAsync(Gem2GoHttpConnection connection, string katId)
        {
            lock (jsonTypList)
            {
                if (jsonTypList.TryGetValue(katId, out List<jsonTyp> known))
                    return known;
            }
            List<jsonTyp> types = await connection.getDataList<jsonTyp>(Gem2GoHttpConnection.Gem2GoFunktion.typolist.ToString(), new KeyValuePair<string, string>("katid", katId));
            if (types != null)
                lock (jsonTypList)
                    jsonTypList[katId] = types;
            return types;
        }

        /// <summary>The municipality whose bonus world the open one shares (a neighbour); the open one when it shares none.</summary>
        public static int GetBonusNeighborsGemeinde()
        {
            return SqlDatabase.neighboursBonusGemeindeGetList()?.FirstOrDefault(n => n.Gnr > 0)?.Gnr ?? instanceConfig?.Gnr ?? 0;
        }

        /// <summary>Forgets the bonus neighbours stored for a municipality (the login they came with ended).</summary>
        public static void ClearBonusNeighborsGemeinde(int gnr)
        {
            foreach (neighboursBonus neighbour in SqlDatabase.gemeindeNeighboursBonusGetList(gnr) ?? new List<neighboursBonus>())
                SqlDatabase.gemeindeNeighboursBonusDel(neighbour);
            foreach (neighboursBonusGemeinde gemeinde in SqlDatabase.neighboursBonusGemeindeGetList() ?? new List<neighboursBonusGemeinde>())
                SqlDatabase.neighboursBonusGemeindeDel(gemeinde);
        }

        /// <summary>Outside ids (card numbers) linked to users of the municipality, as the server knows them.</summary>
        public static List<jsonBenutzerFids> benutzerFids = new List<jsonBenutzerFids>();

        public static async Task LoadBenutzerFidsAsync(Gem2GoHttpConnection connection)
        {
            benutzerFids = await connection.getDataList<jsonBenutzerFids>(Gem2GoHttpConnection.Gem2GoFunktion.getfidbenutzer.ToString()) ?? new List<jsonBenutzerFids>();
        }

        /// <summary>An outside id can be linked to a user unless it is linked to another user already.</summary>
        public static bool CanLinkBenutzerFid(int userOnr, string fid, BenutzerFIdTyp typ)
        {
            return !benutzerFids.Any(f => f.FidTyp == typ && f.fremdid == fid && f.benutzeronr != userOnr);
        }

        /// <summary>Records that the server linked an outside id to the user.</summary>
        public static void LinkBenutzerFid(int userOnr, string fid, BenutzerFIdTyp typ)
        {
            if (!benutzerFids.Any(f => f.FidTyp == typ && f.fremdid == fid && f.benutzeronr == userOnr))
                benutzerFids.Add(new jsonBenutzerFids { benutzeronr = userOnr, typid = (int)typ, fremdid = fid });
        }

        /// <summary>The assistant's first message when it explains a content, in the chat language; {0} is its name.</summary>
        public static string CopilotFirstExplanationQuestion(CopilotOutputLanguage language) => language switch
        {
            CopilotOutputLanguage.It => "Ciao, sono {0}. Vuoi che ti spieghi questo contenuto in parole semplici?",
            CopilotOutputLanguage.En => "Hello, I am {0}. Shall I explain this content to you in simple words?",
            _ => "Hallo, ich bin {0}. Soll ich dir diesen Inhalt in einfachen Worten erklären?",
        };

        /// <summary>The assistant's first message in a knowledge chat, in the chat language; {0} is its name.</summary>
        public static string CopilotFirstKnowledgeAnswer(CopilotOutputLanguage language) => language switch
        {
            CopilotOutputLanguage.It => "Ciao, sono {0}, l'assistente digitale del tuo comune. Come posso aiutarti?",
            CopilotOutputLanguage.En => "Hello, I am {0}, the digital assistant of your municipality. How can I help you?",
            _ => "Hallo, ich bin {0}, der digitale Assistent deiner Gemeinde. Wie kann ich dir helfen?",
        };
            /// <summary>
        /// The coming waste collections at a subscribed address: the subscription takes the
        /// street list's current names and is saved, then the waste calendar's dates of the
        /// address's waste types (as far as the subscription's filter keeps them) are read, from
        /// today on; with nextOnly only the next date of each waste type. Empty when the address is
        /// no longer in the street list.
        /// </summary>
        public static List<kalenderItem> SaveAbfallkalenderAbosToSQL(userMuellSettings setting, List<jsonMuellkalenderStrassen> strassenListe, bool nextOnly)
        {
            List<kalenderItem> result = new List<kalenderItem>();
            jsonMuellkalenderStrassen strasse = strassenListe?.FirstOrDefault(s => s.hnrs != null && s.hnrs.Any(h => h.onrAsInt == setting.HnrId));
            if (strasse == null)
                return result;
            jsonMuellkalenderStrassenHnr hnr = strasse.hnrs.First(h => h.onrAsInt == setting.HnrId);
            setting.Onr = strasse.onrAsInt;
            setting.StrassenName = strasse.bez;
            setting.Hausnummer = hnr.bez;
            setting.Ort = strasse.ort;
            setting.Plz = strasse.plz;
            SqlDatabase.gemeindeMuellSettingUpdate(setting);

            menuItem tile = instanceMenuItems?.FirstOrDefault(m => m.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist);
            List<int> filter = (setting.KalenderFilter ?? "").Split(';').Select(f => int.TryParse(f, out int onr) ? onr : int.MinValue).Where(onr => onr != int.MinValue).ToList();
            Gem2GoHttpConnection connection = new Gem2GoHttpConnection(setting.Gnr, (int)App.CurrentLanguage);
            List<jsonKalenderListItem> kalender = connection.getDataList<jsonKalenderListItem>(Gem2GoHttpConnection.Gem2GoFunktion.kalenderlist.ToString(),
                new KeyValuePair<string, string>("kachelgid", (tile?.KachelGid ?? Guid.Empty).ToString()),
                new KeyValuePair<string, string>("kachelid", (tile?.KachelId ?? 0).ToString()),
                new KeyValuePair<string, string>("typ", ""),
                new KeyValuePair<string, string>("typeids", hnr.muellkalendertypoonrs != null ? string.Join(",", hnr.muellkalendertypoonrs) : "")).Result;
            foreach (jsonKalenderListItem entry in (kalender ?? new List<jsonKalenderListItem>()).SelectMany(k => k.kalenderitems ?? new List<jsonKalenderListItem> { k }))
            {
                if (filter.Any() && !filter.Contains(entry.onrAsInt))
                    continue;
                foreach (VeranstaltungDatum date in (entry.dates ?? new List<VeranstaltungDatum>()).Where(d => d.dtVon.Date >= DateTime.Today).OrderBy(d => d.dtVon).Take(nextOnly ? 1 : int.MaxValue))
                {
                    kalenderItem item = new kalenderItem();
                    item.loadFromJson(setting.Gnr, true, entry);
                    item.time = null;
                    item.Strasse = setting.StrassenName;
                    item.Hnr = setting.Hausnummer;
                    item.BeginnDate = date.dtVon;
                    result.Add(item);
                }
            }
            return result;
        }
            /// <summary>The push messages of the device (the message list binds to it), newest first.</summary>
        public static QuaroRix.Helpers.RangeObservableCollection<notificationItem> notifications = new QuaroRix.Helpers.RangeObservableCollection<notificationItem>();

        /// <summary>
        /// Loads the push messages sent to this device (from the cache only with fromCache): the
        /// unread dot follows them; with fillList the messages not listed yet join notifications.
        /// </summary>
        public static async Task GetNewNotifications(Gem2GoHttpConnection connection, bool fromCache, bool fillList)
        {
            KeyValuePair<string, string>[] args =
            {
                new KeyValuePair<string, string>("pgid", Gem2GoHttpConnection.PushGid ?? Guid.Empty.ToString()),
                new KeyValuePair<string, string>("deviceId", Uri.EscapeDataString(Gem2GoHttpConnection.AppUniqueDeviceId ?? Gem2GoHttpConnection.DeviceRegistrationId ?? "")),
            };
            string funktion = Gem2GoHttpConnection.Gem2GoFunktion.notification.ToString();
            List<jsonNotificationListItem> list = fromCache ? await connection.getDataListFromCacheOnly<jsonNotificationListItem>(funktion, args) : await connection.getDataList<jsonNotificationListItem>(funktion, args);
            if (list == null)
                return;
            List<notificationItem> items = list.Select(json => { var item = new notificationItem(); item.loadFromJson(connection.Gnr, true, json); return item; }).OrderByDescending(i => i.Datum).ToList();
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (fillList)
                    foreach (notificationItem item in items.Where(i => !notifications.Any(n => n.MsgId == i.MsgId)))
                        notifications.Insert(notifications.Count(n => n.Datum > item.Datum), item);
                hasNewNotificationsIndicator.IsVisible = items.Any(i => !i.Gelesen);
            });
        }
            /// <summary>The NFC reader's prompts in the app's language (German, or Italian).</summary>
        public static void SetNFCLanguage()
        {
            bool italian = App.CurrentLanguage == App.Language.Italian;
            Plugin.NFC.CrossNFC.Current.SetConfiguration(new Plugin.NFC.NfcConfiguration
            {
                DefaultLanguageCode = italian ? "it" : "de",
                Messages = new Plugin.NFC.UserDefinedMessages
                {
                    NFCDialogAlertMessage = italian ? "Avvicina il telefono alla carta" : "Halte dein Telefon an die Karte",
                    NFCErrorRead = italian ? "Errore di lettura. Riprova." : "Lesefehler. Bitte versuche es erneut.",
                    NFCSuccessRead = italian ? "Lettura riuscita" : "Erfolgreich gelesen",
                },
            });
        }
    }
}
