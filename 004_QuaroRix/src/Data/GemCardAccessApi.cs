using Newtonsoft.Json;

namespace QuaroRix.Data
{
    /// <summary>
    /// Client of the GemCard (city card) service: GET requests on paths below the municipality's
    /// service address, answered as JSON. Used through Tools.GemCardApiInstance.
    /// </summary>
    public class GemCardAccessApi
    {
        static System.Net.Http.HttpClient _httpClient = null;

        /// <summary>
        /// Address pattern of the service, read from GEMCARD_SERVER_URL; {0} is the municipality
        /// number, e.g. http://127.0.0.1:5080/gemcard/{0}/api/.
        /// </summary>
        public static string ServerUrl = Environment.GetEnvironmentVariable("GEMCARD_SERVER_URL");

        /// <summary>Sent as X-API-KEY with every request; read from GEMCARD_API_KEY.</summary>
        public static string ApiKey = Environment.GetEnvironmentVariable("GEMCARD_API_KEY");

        /// <summary>Set it with connection to take the address of the connection's municipality on the next call.</summary>
        public bool InitBaseUrl = false;
        public Gem2GoHttpConnection connection;
        private string BaseUrl;

        protected static System.Net.Http.HttpClient httpClient
        {
            get
            {
                if (_httpClient == null)
                {
                    _httpClient = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(15) };
                }
                return _httpClient;
            }
        }

        /// <summary>
        /// Reads path (e.g. "secure/customers/search?identifier=..&amp;pin=..") as T. A timeout is
        /// tried again up to three times; any other failure or a non-success status gives default(T).
        /// </summary>
        public async Task<T> getJson<T>(string path, int errors = 0)
        {
            try
            {
                if (InitBaseUrl && connection != null)
                {
                    BaseUrl = string.Format(ServerUrl ?? "", connection.Gnr);
                    InitBaseUrl = false;
                }

                using (var hrm = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, new Uri(BaseUrl + path)))
                {
                    hrm.Headers.Add("X-API-KEY", ApiKey ?? "");
                    var response = await httpClient.SendAsync(hrm);
                    if (!response.IsSuccessStatusCode)
                    {
                        return default(T);
                    }
                    return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                if (ex is TaskCanceledException && errors < 3)
                {
                    await Task.Delay(500);
                    return await getJson<T>(path, ++errors);
                }
                return default(T);
            }
        }
    }
}
