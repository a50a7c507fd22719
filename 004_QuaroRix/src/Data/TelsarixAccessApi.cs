/*
 * Sends JSON POST requests to an entry system and deserializes the reply into the caller's type.
 * The target system comes from an address pattern in an environment variable. It can be
 * re-resolved per call from the municipality info that a connection returns. Every request goes
 * through one lazily created HttpClient shared by all instances, and the API key is stamped onto
 * each body. Timeouts are retried a few times. Any other failure or a non-success status yields
 * default(T) instead of throwing.
 */
using QuaroRix.Json;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Text;

namespace QuaroRix.Data
{
    /// <summary>
    /// Request body posted to the entry system; the numeric fields are sent as 0 when left unset.
    /// </summary>
    [DataContract()]
    public class TelsarixReqBodyJson
    {
        [DataMember()]
        public string? ApiKey { get; set; }
        [DataMember()]
        public long Geb { get; set; } = 0;
        [DataMember()]
        public string? Tag { get; set; }
        [DataMember()]
        public string? Pin { get; set; }
        [DataMember()]
        public long PermissionId { get; set; } = 0;
    }

    public class TelsarixAccessApi
    {
        /// <summary>
        /// Static, so one handler and one client serve every instance; each is created on first use
        /// and then kept.
        /// </summary>
        static HttpClientHandler _httpClientHandler = null;
        static System.Net.Http.HttpClient _httpClient = null;
        private const string APIKey = "YOUR_API_KEY";
        /// <summary>
        /// When true and a connection is set, the next getJson call looks up the municipality and
        /// picks the system before sending, then clears the flag.
        /// </summary>
        public bool InitBaseUrl = false;
        public Gem2GoHttpConnection connection;
        /// <summary>
        /// Address pattern of the entry systems, read from TELSARIX_SERVER_URL; {0} is the system
        /// (demov6, or gde and the postal code), e.g. http://127.0.0.1:5080/telsarix/{0}/api.
        /// </summary>
        public static string ServerUrl = Environment.GetEnvironmentVariable("TELSARIX_SERVER_URL");
        /// <summary>
        /// A null ServerUrl formats against an empty pattern, so the resulting address is empty.
        /// </summary>
        static string SystemUrl(string system) => string.Format(ServerUrl ?? "", system);
        /// <summary>
        /// Requests go to demov6 until a lookup chooses another system.
        /// </summary>
        private string BaseUrl = SystemUrl("demov6");

        static HttpClientHandler ClientHandler()
        {
            if (_httpClientHandler == null)
            {
                _httpClientHandler = new HttpClientHandler();
            }

            return _httpClientHandler;
        }

        protected static System.Net.Http.HttpClient httpClient
        {
            get
            {
                if (_httpClient == null)
                {
                    // When the 15-second timeout expires, SendAsync throws TaskCanceledException,
                    // which getJson retries.
                    _httpClient = new System.Net.Http.HttpClient(ClientHandler())
                    {
                        Timeout = TimeSpan.FromSeconds(15)
                    };                
                }
                return _httpClient;
            }
        }

        public async Task<T> getJson<T>(string cmd, TelsarixReqBodyJson jsonBody, int errors = 0)
        {
            Uri fullpath = null;
            System.Net.Http.HttpResponseMessage response = null;
            MemoryStream memoryStreamMain = null;

            try
            {
                if (InitBaseUrl && connection != null)
                {
                    var dataList = await connection.getDataList<jsonGemeindeInfo>(Gem2GoHttpConnection.Gem2GoFunktion.gemeindeinfo.ToString(), new KeyValuePair<string, string>("onrgnr", connection.Gnr.ToString()));
                    // Gnr 3070 or 4, a missing list, or anything other than exactly one entry
                    // falls back to demov6.
                    if (connection.Gnr == 3070 || connection.Gnr == 4 ||
                        dataList == null || dataList.Count != 1)
                    {
                        BaseUrl = SystemUrl("demov6");
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(dataList[0].plz))
                        {
                            // The trimmed postal code names the system, e.g. plz " 1234" gives
                            // gde1234.
                            BaseUrl = SystemUrl("gde" + dataList[0].plz.Trim());
                        }
                        else
                        {
                            BaseUrl = SystemUrl("demov6");
                        }
                    }
                }

                // Cleared even when no lookup ran, so retries made after this point reuse the
                // chosen BaseUrl and do not query again.
                InitBaseUrl = false;
                fullpath = new Uri(BaseUrl + "/" + cmd);

                using (var hrm = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, fullpath))
                {
                    // Written onto the caller's object, so the passed body keeps the key
                    // afterwards.
                    jsonBody.ApiKey = APIKey;
                    var httpContent = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(jsonBody), Encoding.UTF8, "application/json");
                    hrm.Content = httpContent;
                    response = await httpClient.SendAsync(hrm);
                }

                // A non-success status returns default(T) without a retry.
                if (response.IsSuccessStatusCode)
                {
                    using (var responseStream = await response.Content.ReadAsStreamAsync())
                    {
                        responseStream.Seek(0, System.IO.SeekOrigin.Begin);

                        //  (1) alten Stream kopieren, und MemoryStream in diesem Ausnahmefall verwenden 
                        //      (für den Fall das >> responseStream schneller aus ist als >> responseStream.CopyToAsync

                        memoryStreamMain = new MemoryStream();
                        await responseStream.CopyToAsync(memoryStreamMain);
                        memoryStreamMain.Seek(0, System.IO.SeekOrigin.Begin);

                        using (var sr = new StreamReader(memoryStreamMain))
                        using (var reader = new Newtonsoft.Json.JsonTextReader(sr))
                        {
                            var ser = new Newtonsoft.Json.JsonSerializer();
                            return ser.Deserialize<T>(reader);
                        }
                    }
                }

                return default(T);
            }
            catch (Exception ex)
            {
                if (ex is TaskCanceledException)
                {
                    // errors counts earlier retries: values 0, 1 and 2 retry, so a call makes at
                    // most four attempts, each retry 500 ms after the last.
                    if (errors < 3)
                    {
                        await Task.Delay(500);
                        return await this.getJson<T>(cmd, jsonBody, ++errors);
                    }
                }

                // Something else went wrong
                return default(T);
            }
        }
    }
}
