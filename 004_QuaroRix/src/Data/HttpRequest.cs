/*
 * Base class for the app's data requests. It builds request URLs from a base address and query
 * pairs, sends them through lazily created shared HttpClient instances, and reads JSON answers
 * with Newtonsoft.Json. When a caching flag is on, GET answers are also written to files named
 * after the request. Those files are read first if they are fresh enough, and again as a fallback
 * when the status or the request fails. The static flags EnableCaching and EnableOfflineMode apply
 * to every instance, while ForceCaching, ExtendedKioskCacheTimeMinutes and the two base URLs are
 * set per instance before a call. The four JSON GET methods retry a cancelled request up to three
 * times, and failures are recorded in LastError and LastStatusCode.
 */
using static QuaroRix.Data.FileInfo;
using QuaroRix.Json;
using Microsoft.Maui.Networking;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection.PortableExecutable;
using System.Text;
using System.Text.RegularExpressions;


using System.Threading.Tasks;
using System.Web;

namespace QuaroRix.Data
{
    /// <summary>
    /// Class HttpRequest
    /// </summary>
    public abstract class HttpRequest : IHttpRequestData
    {
        /// <summary>
        /// One handler is shared by all three clients below; it is created on first use and then
        /// kept for the life of the process.
        /// </summary>
        private static HttpClientHandler _httpClientHandler;
        /// <summary>
        /// The three clients differ only in timeout: 20 seconds for general requests, 5 for
        /// generateAccess.axd calls and 30 for the BaseUrlAppIo endpoints. Each is created on the
        /// first read of its property and then reused by every instance.
        /// </summary>
        private static HttpClient _httpClient;
        private static HttpClient _httpClientAccess;
        private static HttpClient _httpClientAppIo;
        private static HttpClientHandler ClientHandler()
        {
            if (_httpClientHandler == null)
            {
                _httpClientHandler = new HttpClientHandler();
            }

            return _httpClientHandler;
        }

        protected static HttpClient httpClient { get { if (_httpClient == null) { _httpClient = new HttpClient(ClientHandler()) { Timeout = new TimeSpan(0, 0, 20) }; } return _httpClient; } }
        protected static HttpClient httpClientAccess { get { if (_httpClientAccess == null) { _httpClientAccess = new HttpClient(ClientHandler()) { Timeout = new TimeSpan(0, 0, 5) }; } return _httpClientAccess; } }
        protected static HttpClient httpClientAppIo { get { if (_httpClientAppIo == null) { _httpClientAppIo = new HttpClient(ClientHandler()) { Timeout = new TimeSpan(0, 0, 30) }; } return _httpClientAppIo; } }
        /// <summary>
        /// Static, so turning it on affects every request object. GETs then read and write cache
        /// files, and when the device reports no network access they serve cached data instead of
        /// sending.
        /// </summary>
        public static bool EnableCaching = false;
        /// <summary>
        /// Static. When true, no GET is sent and every GET answers from its cache file of any age.
        /// postData and authenticateDataIO then return null at once.
        /// </summary>
        public static bool EnableOfflineMode = false;

        /// <summary>
        /// Per instance. It turns on cache reads and writes like EnableCaching and raises the
        /// freshness window of cached answers from 5 to 10 minutes. On its own it does not switch
        /// to cache-only mode when the network is gone.
        /// </summary>
        public bool ForceCaching = false;
        /// <summary>
        /// Cache age in minutes that replaces the 5 or 10 minute window when it is greater than
        /// zero; the default int.MinValue keeps it off. getJson and getJsonDataEntry do not apply
        /// it to requests whose query values contain kioskplaylist, and getJson also excludes
        /// feedlist.
        /// </summary>
        public int ExtendedKioskCacheTimeMinutes = int.MinValue;

        /// <summary>
        /// Prefix for buildUri. The script name is appended by plain concatenation, so any
        /// separator between the two must already be part of one of them.
        /// </summary>
        public string BaseUrl = null;
        /// <summary>
        /// Prefix for getJsonDataIO, postJsonDataIOEntry, authenticateDataIO and APIRequest, joined
        /// to the sub-URL by plain concatenation.
        /// </summary>
        public string BaseUrlAppIo = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpRequest"/> class.
        /// </summary>
        public HttpRequest()
        {
        }


        #region Private Methods

        /// <summary>
        /// Joins BaseUrl, the script name and the query pairs. Keys and values are inserted as
        /// given, without escaping, and duplicate keys are kept. A null or empty list gives no
        /// question mark.
        /// </summary>
        private Uri buildUri(string scriptName, List<KeyValuePair<string, string>> queryParams)
        {
            // The replacement list exists only inside this method; callers that passed null still
            // hold null afterwards.
            if (queryParams == null) { queryParams = new List<KeyValuePair<string, string>>(); }

            string paramList = null;

            if (queryParams != null && queryParams.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> pair in queryParams)
                {
                    sb.AppendFormat("&{0}={1}", pair.Key, pair.Value);
                }
                // Example: pairs (a,1) and (b,2) build "&a=1&b=2", and ToString(1, Length - 1)
                // drops the leading ampersand, leaving "a=1&b=2".
                paramList = sb.ToString(1, sb.Length - 1);
            }

            return new Uri(this.BaseUrl + scriptName + (paramList != null ? "?" + paramList : ""));
        }

        /// <summary>
        /// Posts dataToPost to the buildUri address and reads the answer as a list of status
        /// entries. The client parameter lets a caller pick one of the shared clients or its own;
        /// without it the 20-second client is used.
        /// </summary>
        protected async Task<List<jsonStatusResponse>> postData(string scriptName, List<KeyValuePair<string, string>> queryParams, HttpContent dataToPost = null, HttpClient client = null)
        {
            try
            {
                // Null here means the request was not sent, which callers can tell apart from the
                // failure list with status -1 returned below.
                if (EnableOfflineMode || (EnableCaching && Connectivity.NetworkAccess == NetworkAccess.None)) { return null; }

                Uri u = buildUri(scriptName, queryParams);

                HttpResponseMessage response = null;

                using (HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Post, u))
                {
                    // The API key header is added only when IfCode is set, and the value is sent
                    // as it is.
                    if (Gem2GoHttpConnection.IfCode != null)
                    {
                        hrm.Headers.Add("X-API-KEY", Gem2GoHttpConnection.IfCode);
                    }

                    // A null dataToPost sends a POST with no content.
                    hrm.Content = dataToPost;

                    if (client != null)
                    {
                        response = await client.SendAsync(hrm);
                    }
                    else
                    {
                        response = await httpClient.SendAsync(hrm);
                    }
                }

                // A missing Content-Length passes, but a known length must exceed 2. An empty body
                // or a two-byte "[]" therefore counts as failure and gives the -1 list even with
                // status 200.
                if (response != null && response.IsSuccessStatusCode && (response.Content.Headers.ContentLength == null || response.Content.Headers.ContentLength > 2))
                {
                    using (Stream s = await response.Content.ReadAsStreamAsync())
                    {
                        // The body is buffered in memory before parsing, so the serializer reads
                        // from the buffer and not from the network stream.
                        MemoryStream ms = new MemoryStream();
                        await s.CopyToAsync(ms);
                        ms.Seek(0, SeekOrigin.Begin);

                        using (StreamReader jsr = new StreamReader(ms))
                        using (JsonTextReader jreader = new JsonTextReader(jsr))
                        {
                            JsonSerializer jser = new JsonSerializer();
                            return jser.Deserialize<List<jsonStatusResponse>>(jreader);
                        }
                    }
                }
                else
                {
                    return new List<jsonStatusResponse> { new jsonStatusResponse { status = -1, success = false } };
                }
            }
            catch (Exception)
            {
                // Exceptions, timeouts included, reach the caller unchanged, and LastError is not
                // set on this path.
                throw;
            }
        }


        /// <summary>
        /// Sends the same POST as postData, but always on the 20-second client and without the
        /// offline check, and it never parses the body. The result is one entry: status 0 and
        /// success true on success, or status -1 and success false. Success and body-length rules
        /// match postData.
        /// </summary>
        protected async Task<List<jsonStatusResponse>> postSimpleData(string scriptName, List<KeyValuePair<string, string>> queryParams, HttpContent dataToPost = null)
        {
            try
            {
                Uri u = buildUri(scriptName, queryParams);

                HttpResponseMessage response;

                using (HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Post, u))
                {
                    if (Gem2GoHttpConnection.IfCode != null)
                    {
                        hrm.Headers.Add("X-API-KEY", Gem2GoHttpConnection.IfCode);
                    }

                    hrm.Content = dataToPost;

                    response = await httpClient.SendAsync(hrm);
                }

                if (response != null && response.IsSuccessStatusCode && (response.Content.Headers.ContentLength == null || response.Content.Headers.ContentLength > 2))
                {
                    return new List<jsonStatusResponse> { new jsonStatusResponse { status = 0, success = true } };
                }
                else
                {
                    return new List<jsonStatusResponse> { new jsonStatusResponse { status = -1, success = false } };
                }
            }
            catch (Exception)
            {
                // Unlike postData, any exception, a timeout included, becomes the failure entry
                // instead of being thrown.
                return new List<jsonStatusResponse> { new jsonStatusResponse { status = -1, success = false } };
            }
        }

        /// <summary>
        /// Last failure of this instance: "ex|" plus the exception message, or "nonSuccess|" plus
        /// the status code. Successful calls never clear it.
        /// </summary>
        public string LastError { get; set; }
        /// <summary>
        /// Set from every response the GET methods receive, success or not; the POST methods do not
        /// set it.
        /// </summary>
        public HttpStatusCode LastStatusCode { get; set; }

        /// <summary>
        /// Loads a JSON array of T from BaseUrl + scriptName. When online it first tries the cache
        /// file if caching is on, then sends a GET, writes the body to the cache file and parses
        /// it. It returns null when nothing could be loaded without an exception, for example a
        /// non-success status with no cache. errors counts retries, so callers leave it at 0.
        /// </summary>
        protected async Task<List<T>> getJson<T>(string scriptName, List<KeyValuePair<string, string>> queryParams, bool loadWithoutCache = false, bool instantUseCache = false, bool useCacheOnly = false, int errors = 0) where T : IJsonDataBase
        {
            MemoryStream ms = null;
            Uri u = null;
            // Computed outside the try, so an exception from GetFileName reaches the caller
            // without the cache fallback. A null name means this request is neither read from nor
            // written to a cache file.
            StringBuilder fileName = GetFileName(scriptName, queryParams);

            try
            {

                u = buildUri(scriptName, queryParams);

                // Online branch. It is taken unless offline mode is on, or caching is on while the
                // device reports no network access at all. With caching off, the request is sent
                // even without network and fails into the catch below.
                if (!EnableOfflineMode && (!EnableCaching || Connectivity.NetworkAccess != NetworkAccess.None))
                {
                    {
                        // Maximum cache age: any age (int.MinValue) for useCacheOnly or
                        // instantUseCache. Otherwise it is ExtendedKioskCacheTimeMinutes when
                        // positive and no query value contains kioskplaylist or feedlist; failing
                        // that, 0 for loadWithoutCache, 10 with ForceCaching, else 5. Example: a
                        // kiosk time of 60 and a feedlist request with ForceCaching give 10. Age 0
                        // accepts only a file written at or after now, so in practice it skips the
                        // cache.
                        List<T> cachedList = (EnableCaching || ForceCaching) ? await GetCachedFile<T>(fileName, (useCacheOnly || instantUseCache ? int.MinValue : ((ExtendedKioskCacheTimeMinutes > 0) && !queryParams.Any(a => a.Value.Contains("kioskplaylist") || a.Value.Contains("feedlist")) ? ExtendedKioskCacheTimeMinutes : (loadWithoutCache ? 0 : (ForceCaching ? 10 : 5))))) : null;


                        // useCacheOnly returns whatever the cache gave, null included, and never
                        // sends a request.
                        if (useCacheOnly) { return cachedList; }

                        // An empty cached list counts as a miss, so the server is asked again.
                        if (cachedList != null && cachedList.Any())
                        {
                            return cachedList;
                        }
                    }

                    HttpResponseMessage response;

                    // generateAccess.axd uses the 5-second client and gets neither the no-cache
                    // nor the API key header.
                    if (scriptName.Contains("generateAccess.axd"))
                    {
                        using (HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Get, u))
                        {
                            response = await httpClientAccess.SendAsync(hrm);
                        }
                    }
                    else
                    {
                        using (HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Get, u))
                        {
                            // Asks intermediaries not to serve a stored copy when app caching is
                            // off or the request carries a sessionid key.
                            if (!EnableCaching || queryParams.Any(a => a.Key == "sessionid")) { hrm.Headers.Add("Cache-Control", "no-cache"); }

                            if (Gem2GoHttpConnection.IfCode != null)
                            {
                                hrm.Headers.Add("X-API-KEY", Gem2GoHttpConnection.IfCode);
                            }

                            response = await httpClient.SendAsync(hrm);
                        }
                    }

                    LastStatusCode = response.StatusCode;

                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream s = await response.Content.ReadAsStreamAsync())
                        {
                            // The body is copied to the cache file first and then read again for
                            // parsing. A null file name skips the write.
                            if (fileName != null)
                            {
                                using (Stream fs = NativeFile.Invoke(StreamMode.Write, fileName.ToString()).FileStream)
                                {
                                    await s.CopyToAsync(fs);
                                }
                            }

                            // Rewinds the response stream after the file copy so the copy into
                            // memory starts again from the first byte.
                            s.Seek(0, SeekOrigin.Begin);

                            ms = new MemoryStream();
                            await s.CopyToAsync(ms);

                            ms.Seek(0, SeekOrigin.Begin);

                            using (StreamReader jsr = new StreamReader(ms))
                            using (JsonTextReader jreader = new JsonTextReader(jsr))
                            {
                                JsonSerializer jser = new JsonSerializer();

                                // A body that is not a JSON array makes Deserialize throw. That
                                // exception goes through the catch and its cache fallback.
                                return jser.Deserialize<List<T>>(jreader);
                            }
                        }
                    }
                    else
                    {
                        // generateAccess.axd answers are never served from cache. For those
                        // requests the status goes only to LastStatusCode, and the method returns
                        // null without setting LastError.
                        if (scriptName.Contains("generateAccess.axd") == false)
                        {
                            // This fallback has no age limit, so a stale copy is returned rather
                            // than nothing.
                            List<T> cachedList = await GetCachedFile<T>(fileName);

                            if (cachedList != null)
                            {
                                return cachedList;
                            }

                            // For example, a 404 gives "nonSuccess|NotFound", because the status
                            // enum converts to its name.
                            LastError = "nonSuccess|" + response.StatusCode;
                        }
                    }
                }
                else
                {
                    // Offline path: only the cache file is used, at any age, and the result is
                    // null when there is none.
                    return await GetCachedFile<T>(fileName);
                }
            }
            catch (Exception ex)
            {
                // HttpClient timeouts surface as TaskCanceledException. With errors at 0, 1 and 2
                // the method retries, so at most four attempts are made. Each retry first returns
                // any cached copy, then waits 500 ms and calls itself with errors raised by one.
                if (ex is System.Threading.Tasks.TaskCanceledException && ((System.Threading.Tasks.TaskCanceledException)ex).CancellationToken != null && errors < 3)
                {
                    List<T> cachedList = await GetCachedFile<T>(fileName);

                    if (cachedList != null)
                    {
                        return cachedList;
                    }

                    await Task.Delay(500);
                    return await getJson<T>(scriptName, queryParams, loadWithoutCache, instantUseCache, useCacheOnly, ++errors);
                }

                // Other failures, or a fourth timeout, return the cache of any age when
                // EnableCaching or offline mode is on. ForceCaching alone does not enable this
                // fallback.
                if (EnableCaching || EnableOfflineMode)
                {
                    List<T> cachedList = await GetCachedFile<T>(fileName);

                    if (cachedList != null)
                    {
                        return cachedList;
                    }
                }

                LastError = "ex|" + ex.Message;

                // Rethrown with its original stack trace after LastError has been set.
                throw;
            }

            // Reached only after a non-success status with no usable cache, or for
            // generateAccess.axd.
            return null;
        }

        /// <summary>
        /// Same flow as getJson, but for a single JSON object of T. There is no loadWithoutCache
        /// option, any non-null cached entry counts as a hit, and the method returns default(T)
        /// when nothing could be loaded.
        /// </summary>
        protected async Task<T> getJsonDataEntry<T>(string scriptName, List<KeyValuePair<string, string>> queryParams, bool instantUseCache = false, bool useCacheOnly = false, int errors = 0) where T : IJsonDataBase
        {
            MemoryStream ms = null;
            Uri u = null;
            StringBuilder fileName = GetFileName(scriptName, queryParams);

            try
            {
                u = buildUri(scriptName, queryParams);

                if (!EnableOfflineMode && (!EnableCaching || Connectivity.NetworkAccess != NetworkAccess.None))
                {
                    {
                        T _cachedEntry;

                        // Requests with a query value equal to gmdconfigx skip the fresh-cache
                        // lookup and go to the server when online. If GetFileName gave them a
                        // name, their answer is still written to the file and still used as a
                        // fallback.
                        if ((EnableCaching || ForceCaching) && !queryParams.Any(a => a.Value == "gmdconfigx"))
                        {
                            // Same age choice as getJson, except that only kioskplaylist excludes
                            // the extended kiosk time and there is no 0-minute case.
                            _cachedEntry = await GetCachedFileEntry<T>(fileName, (useCacheOnly || instantUseCache ? int.MinValue : ((ExtendedKioskCacheTimeMinutes > 0) && !queryParams.Any(a => a.Value.Contains("kioskplaylist")) ? ExtendedKioskCacheTimeMinutes : (ForceCaching ? 10 : 5))));
                        }
                        else
                        {
                            _cachedEntry = default(T);
                        }

                        // With useCacheOnly set while caching is off or the request is gmdconfigx,
                        // this returns default(T) without sending a request.
                        if (useCacheOnly) { return _cachedEntry; }

                        if (_cachedEntry != null)
                        {
                            return _cachedEntry;
                        }
                    }

                    HttpResponseMessage response;

                    if (scriptName.Contains("generateAccess.axd"))
                    {
                        using (HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Get, u))
                        {
                            response = await httpClientAccess.SendAsync(hrm);
                        }
                    }
                    else
                    {
                        using (HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Get, u))
                        {
                            if (!EnableCaching || queryParams.Any(a => a.Key == "sessionid")) { hrm.Headers.Add("Cache-Control", "no-cache"); }

                            if (Gem2GoHttpConnection.IfCode != null)
                            {
                                hrm.Headers.Add("X-API-KEY", Gem2GoHttpConnection.IfCode);
                            }

                            response = await httpClient.SendAsync(hrm);
                        }
                    }

                    LastStatusCode = response.StatusCode;

                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream s = await response.Content.ReadAsStreamAsync())
                        {
                            if (fileName != null)
                            {
                                using (Stream fs = NativeFile.Invoke(StreamMode.Write, fileName.ToString()).FileStream)
                                {
                                    await s.CopyToAsync(fs);
                                }
                            }

                            s.Seek(0, SeekOrigin.Begin);

                            ms = new MemoryStream();
                            await s.CopyToAsync(ms);

                            ms.Seek(0, SeekOrigin.Begin);

                            using (StreamReader jsr = new StreamReader(ms))
                            using (JsonTextReader jreader = new JsonTextReader(jsr))
                            {
                                JsonSerializer jser = new JsonSerializer();

                                return jser.Deserialize<T>(jreader);
                            }
                        }
                    }
                    else
                    {
                        if (scriptName.Contains("generateAccess.axd") == false)
                        {
                            T _cachedEntry = await GetCachedFileEntry<T>(fileName);

                            if (_cachedEntry != null)
                            {
                                return _cachedEntry;
                            }

                            LastError = "nonSuccess|" + response.StatusCode;
                        }
                    }
                }
                else
                {
                    return await GetCachedFileEntry<T>(fileName);
                }
            }
            catch (Exception ex)
            {
                // Up to three timeout retries, 500 ms apart, without the cache lookup that getJson
                // does before each retry.
                if (ex is System.Threading.Tasks.TaskCanceledException && ((System.Threading.Tasks.TaskCanceledException)ex).CancellationToken != null && errors < 3)
                {
                    await Task.Delay(500);
                    return await getJsonDataEntry<T>(scriptName, queryParams, instantUseCache, useCacheOnly, ++errors);
                }

                if (EnableCaching || EnableOfflineMode)
                {
                    T _cachedEntry = await GetCachedFileEntry<T>(fileName);

                    if (_cachedEntry != null)
                    {
                        return _cachedEntry;
                    }
                }

                LastError = "ex|" + ex.Message;

                throw;
            }

            return default(T);
        }


        /// <summary>
        /// Loads a JSON array of T from BaseUrlAppIo + subUrl through the 30-second client, with
        /// the same cache-first, fetch, write and fallback flow as getJson. There is no API key
        /// header and no kiosk age. A non-success status always tries the cache before giving up.
        /// </summary>
        protected async Task<List<T>> getJsonDataIO<T>(string subUrl, bool instantUseCache = false, bool useCacheOnly = false, int errors = 0) where T : IJsonDataBase
        {
            Uri u = null;

            StringBuilder fileName = null;

            try
            {
                u = new Uri(BaseUrlAppIo + subUrl);

                if (EnableOfflineMode || ForceCaching || EnableCaching)
                {
                    fileName = new StringBuilder();
                    // Example: "news/list" becomes "news_list". Other characters, including ? and
                    // &, stay as they are.
                    fileName.Append(subUrl.Replace("/", "_"));

                    // Sehr lange Dateinamen führen zu Fehlern im DEV, desweiteren bringt das bei URLs nichts
                    if (fileName.Length > 200) { fileName = null; }

                    // Nicht caching für Push Nachrichten
                    if (subUrl.Contains("push/notification")) { fileName = null; }
                }


                // Same online test as getJson: cache-only only when offline mode is on, or when
                // caching is on and there is no network access.
                if (!EnableOfflineMode && (!EnableCaching || Connectivity.NetworkAccess != NetworkAccess.None))
                {
                    {
                        // Age: any for useCacheOnly or instantUseCache, otherwise 10 minutes with
                        // ForceCaching and 5 without.
                        List<T> cachedList = (EnableCaching || ForceCaching) ? await GetCachedFile<T>(fileName, (useCacheOnly || instantUseCache ? int.MinValue : (ForceCaching ? 10 : 5))) : null;


                        if (useCacheOnly) { return cachedList; }

                        if (cachedList != null && cachedList.Any())
                        {
                            return cachedList;
                        }
                    }

                    HttpResponseMessage response;

                    using (HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Get, u))
                    {
                        // Only the no-cache header is set; the IfCode key is not sent to this
                        // endpoint.
                        if (!EnableCaching) { hrm.Headers.Add("Cache-Control", "no-cache"); }

                        response = await httpClientAppIo.SendAsync(hrm);
                    }



                    LastStatusCode = response.StatusCode;

                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream s = await response.Content.ReadAsStreamAsync())
                        {
                            if (fileName != null)
                            {
                                using (Stream fs = NativeFile.Invoke(StreamMode.Write, fileName.ToString()).FileStream)
                                {
                                    await s.CopyToAsync(fs);
                                }
                            }

                            s.Seek(0, SeekOrigin.Begin);

                            // Parses straight from the rewound response stream, with no copy in
                            // memory in between.
                            using (TextReader jsr = new StreamReader(s))
                            using (JsonTextReader jreader = new JsonTextReader(jsr))
                            {
                                JsonSerializer jser = new JsonSerializer();

                                return jser.Deserialize<List<T>>(jreader);
                            }
                        }
                    }
                    else
                    {
                        // Fallback of any age. With a null file name (no caching flag, over 200
                        // characters, or push notifications) it gives null.
                        List<T> cachedList = await GetCachedFile<T>(fileName);

                        if (cachedList != null)
                        {
                            return cachedList;
                        }

                        LastError = "nonSuccess|" + response.StatusCode;
                    }
                }
                else
                {
                    return await GetCachedFile<T>(fileName);
                }
            }
            catch (Exception ex)
            {
                // Up to three timeout retries, 500 ms apart, as in getJsonDataEntry.
                if (ex is System.Threading.Tasks.TaskCanceledException && ((System.Threading.Tasks.TaskCanceledException)ex).CancellationToken != null && errors < 3)
                {
                    await Task.Delay(500);
                    return await getJsonDataIO<T>(subUrl, instantUseCache, useCacheOnly, ++errors);
                }

                if (EnableCaching || EnableOfflineMode)
                {
                    List<T> cachedList = await GetCachedFile<T>(fileName);

                    if (cachedList != null)
                    {
                        return cachedList;
                    }
                }

                LastError = "ex|" + ex.Message;

                throw ex;
            }

            return null;
        }

        /// <summary>
        /// Builds the cache file name for getJson and getJsonDataEntry, or null when the answer is
        /// not cached. Only getData.axd and gmdconfigx are cached, only when a caching flag is on,
        /// and never when a query value equals one of the listed names or a lastmodified key is
        /// present. The name is the remaining pairs as "&amp;key=value" in list order. Example:
        /// (typ, news) and (ts, 123) give "&amp;typ=news".
        /// </summary>
        protected StringBuilder GetFileName(string scriptName, List<KeyValuePair<string, string>> queryParams)
        {
            StringBuilder fileName = null;

            if (EnableOfflineMode || ForceCaching || EnableCaching)
            {
                if (scriptName == "getData.axd" || scriptName == "gmdconfigx")
                {
                    if (
                        !queryParams.Any(a => a.Value == "userinteressen") &&
                        !queryParams.Any(a => a.Value == "authentification") &&
                        !queryParams.Any(a => a.Value == "newpushes") &&
                        !queryParams.Any(a => a.Value == "newpushesinfo") &&
                        !queryParams.Any(a => a.Value == "pcard") &&
                        !queryParams.Any(a => a.Value == "televoting") &&
                        !queryParams.Any(a => a.Value == "bonusweltuserpunkte") &&
                        !queryParams.Any(a => a.Value == "bonusweltcoupon") &&
                        !queryParams.Any(a => a.Value == "bonusweltstempelpass") &&
                        !queryParams.Any(a => a.Value == "bonusweltgewinnspiel") &&
                        !queryParams.Any(a => a.Value == "bonusweltguthaben") &&
                        !queryParams.Any(a => a.Value == "getbenutzer") &&
                        !queryParams.Any(a => a.Value == "getfidbenutzer") &&
                        !queryParams.Any(a => a.Value == "veranstaltunganmeldung") &&
                        !queryParams.Any(a => a.Value == "anfragelist") &&
                        !queryParams.Any(a => a.Value == "interessenlistbenutzer") &&
                        !queryParams.Any(a => a.Value == "getmeineseiteurl") &&
                        !queryParams.Any(a => a.Key == "lastmodified")

                        )
                    {
                        foreach (KeyValuePair<string, string> pair in queryParams)
                        {
                            // These keys are left out of the name, so requests that differ only in
                            // them share one file.
                            if (
                                pair.Key != "tsh" &&
                                pair.Key != "ts" &&
                                pair.Key != "code" &&
                                pair.Key != "hubid" &&
                                pair.Key != "deviceRegId" &&
                                pair.Key != "pgid" &&
                                pair.Key != "platformid" &&
                                pair.Key != "lastmodified" &&
                                pair.Key != "appName"
                                )
                            {
                                // Created lazily, so if every pair is left out the result stays
                                // null and the request is not cached.
                                if (fileName == null) { fileName = new StringBuilder(); }

                                // For fotourl and dateiurl the value is unescaped and read as an
                                // absolute URI; if its fileid parameter is an integer, host plus
                                // id replaces the whole URL. Example: host h with fileid=42 gives
                                // "&fotourl=h42". A value that is not an absolute URI makes the
                                // Uri constructor throw out of this method.
                                if (pair.Key == "fotourl" || pair.Key == "dateiurl")
                                {
                                    int intOut = 0;
                                    Uri cachedUri = null;

                                    cachedUri = new Uri(Uri.UnescapeDataString(pair.Value));

                                    if (int.TryParse(HttpUtility.ParseQueryString(cachedUri.Query).Get("fileid"), out intOut))
                                    {
                                        fileName.AppendFormat("&{0}={1}", pair.Key, cachedUri.Host + intOut);
                                    }
                                    else
                                    {
                                        fileName.AppendFormat("&{0}={1}", pair.Key, pair.Value);
                                    }
                                }
                                else
                                {
                                    fileName.AppendFormat("&{0}={1}", pair.Key, pair.Value);
                                }

                                // Sehr lange Dateinamen führen zu Fehlern im DEV, desweiteren bringt das bei URLs nichts
                                if (fileName.Length > 200)
                                {
                                    // Over 200 characters the request is not cached at all; the
                                    // name is not shortened.
                                    fileName = null;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return fileName;
        }

        /// <summary>
        /// Loads a single JSON object of T from an absolute URL through the 20-second client, with
        /// no API key or cache-control header. The cache file name is the path and query with / .
        /// &amp; ? = each replaced by an underscore. For example, "/r/a.json?x=1" becomes
        /// "_r_a_json_x_1". Returns default(T) when nothing could be loaded.
        /// </summary>
        protected async Task<T> getRouteJson<T>(string url, int errors = 0) where T : IJsonDataBase
        {
            MemoryStream ms = null;

            StringBuilder fileName = null;

            Uri u = null;

            try
            {
                u = new Uri(url);

                if (EnableOfflineMode || ForceCaching || EnableCaching)
                {
                    if (fileName == null) { fileName = new StringBuilder(); }
                    fileName.Append(u.PathAndQuery.Replace("/", "_").Replace(".", "_").Replace("&", "_").Replace("?", "_").Replace("=", "_"));

                    // Sehr lange Dateinamen führen zu Fehlern im DEV, desweiteren bringt das bei URLs nichts
                    if (fileName.Length > 200) { fileName = null; }
                }

                if (!EnableOfflineMode && (!EnableCaching || Connectivity.NetworkAccess != NetworkAccess.None))
                {
                    T _cachedEntry;

                    if ((EnableCaching || ForceCaching))
                    {
                        // The fresh-cache age is ExtendedKioskCacheTimeMinutes when positive, with
                        // no kiosk exclusion, otherwise 10 or 5 minutes. This method has no
                        // any-age option.
                        _cachedEntry = await GetCachedFileSimple<T>(fileName, (ExtendedKioskCacheTimeMinutes > 0 ? ExtendedKioskCacheTimeMinutes : (ForceCaching ? 10 : 5)));
                    }
                    else
                    {
                        _cachedEntry = default(T);
                    }

                    if (_cachedEntry != null)
                    {
                        return _cachedEntry;
                    }

                    HttpResponseMessage response;

                    using (HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Get, u))
                    {
                        response = await httpClient.SendAsync(hrm);
                    }

                    LastStatusCode = response.StatusCode;

                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream s = await response.Content.ReadAsStreamAsync())
                        {
                            if (fileName != null)
                            {
                                using (Stream fs = NativeFile.Invoke(StreamMode.Write, fileName.ToString()).FileStream)
                                {
                                    await s.CopyToAsync(fs);
                                }
                            }

                            s.Seek(0, SeekOrigin.Begin);

                            ms = new MemoryStream();
                            await s.CopyToAsync(ms);

                            ms.Seek(0, SeekOrigin.Begin);

                            using (StreamReader jsr = new StreamReader(ms))
                            using (JsonTextReader jreader = new JsonTextReader(jsr))
                            {
                                JsonSerializer jser = new JsonSerializer();

                                return jser.Deserialize<T>(jreader);
                            }
                        }
                    }
                    else
                    {
                        _cachedEntry = await GetCachedFileSimple<T>(fileName);

                        if (_cachedEntry != null)
                        {
                            return _cachedEntry;
                        }

                        LastError = "nonSuccess|" + response.StatusCode;
                    }
                }
                else
                {
                    // Offline path: any-age cache. If there is none, execution falls through to
                    // return default(T) without setting LastError.
                    T _cachedEntry = await GetCachedFileSimple<T>(fileName);

                    if (_cachedEntry != null)
                    {
                        return _cachedEntry;
                    }
                }
            }
            catch (Exception ex)
            {
                // Up to three timeout retries, 500 ms apart, before the cache fallback below.
                if (ex is System.Threading.Tasks.TaskCanceledException && ((System.Threading.Tasks.TaskCanceledException)ex).CancellationToken != null && errors < 3)
                {
                    await Task.Delay(500);
                    return await getRouteJson<T>(url, ++errors);
                }

                // The cache fallback here reads the file as a single object, like the reads above.
                if (EnableCaching || EnableOfflineMode)
                {
                    T _cachedEntry = await GetCachedFileSimple<T>(fileName);

                    if (_cachedEntry != null)
                    {
                        return _cachedEntry;
                    }
                }

                LastError = "ex|" + ex.Message;

                throw;
            }

            return default(T);
        }

        /// <summary>
        /// Downloads the raw body of an absolute URL into a MemoryStream rewound to position 0,
        /// which the caller then owns. Each call builds its own client and handler, with
        /// timeoutInSeconds as the timeout. Unlike the JSON methods it has no timeout retry, and it
        /// returns null when neither the server nor the cache gave data.
        /// </summary>
        protected async Task<Stream> getStream(string url, bool instantUseCache = false, int timeoutInSeconds = 45)
        {
            MemoryStream ms = null;

            Uri u = null;

            string fileName = null;

            if (EnableOfflineMode || ForceCaching || EnableCaching)
            {
                // Example: "a/b.png" becomes "a_b_png". No length limit is applied to this name.
                fileName = Regex.Replace(url, "[^\\w]", "_");
            }

            try
            {
                u = new Uri(url);

                if (!EnableOfflineMode && (!EnableCaching || Connectivity.NetworkAccess != NetworkAccess.None))
                {
                    {
                        // Age: any for instantUseCache, otherwise the positive kiosk time,
                        // otherwise 10 or 5 minutes.
                        ms = (EnableCaching || ForceCaching) ? await GetStreamFile(fileName, (instantUseCache ? int.MinValue : (ExtendedKioskCacheTimeMinutes > 0 ? ExtendedKioskCacheTimeMinutes : (ForceCaching ? 10 : 5)))) : null;

                        if (ms != null)
                        {
                            return ms;
                        }
                    }

                    HttpClientHandler httpClientHandler = new HttpClientHandler();

                    using (var client = new HttpClient(httpClientHandler) { Timeout = new TimeSpan(0, 0, timeoutInSeconds) })
                    {
                        // Headers go on the per-call client's defaults, so they apply only to this
                        // one request.
                        if (!EnableCaching) { client.DefaultRequestHeaders.Add("Cache-Control", "no-cache"); }

                        if (Gem2GoHttpConnection.IfCode != null)
                        {
                            // Here the key is escaped with Uri.EscapeDataString before being sent.
                            client.DefaultRequestHeaders.Add("X-API-KEY", Uri.EscapeDataString(Gem2GoHttpConnection.IfCode));
                        }

                        HttpResponseMessage response = await client.GetAsync(u);

                        LastStatusCode = response.StatusCode;

                        if (response.IsSuccessStatusCode)
                        {
                            using (Stream s = await response.Content.ReadAsStreamAsync())
                            {
                                if (fileName != null)
                                {
                                    using (Stream fs = NativeFile.Invoke(StreamMode.Write, fileName).FileStream)
                                    {
                                        await s.CopyToAsync(fs);
                                    }
                                }

                                s.Seek(0, SeekOrigin.Begin);

                                ms = new MemoryStream();
                                await s.CopyToAsync(ms);

                                ms.Seek(0, SeekOrigin.Begin);

                                return ms;
                            }
                        }

                        // A non-success status falls back to the cache of any age. fileName is
                        // null when no caching flag is on, which gives null here.
                        ms = await GetStreamFile(fileName);

                        if (ms != null)
                        {
                            return ms;
                        }

                        LastError = "nonSuccess|" + response.StatusCode;
                    }
                }
                else
                {
                    ms = await GetStreamFile(fileName);

                    if (ms != null)
                    {
                        return ms;
                    }
                }

                // Reached after a non-success status with no cache, or offline with no cache.
                return null;
            }
            catch (Exception ex)
            {
                // Any exception, a timeout included, goes straight to the cache fallback and is
                // otherwise rethrown.
                if (EnableCaching || EnableOfflineMode)
                {
                    ms = await GetStreamFile(fileName);

                    if (ms != null)
                    {
                        return ms;
                    }
                }

                LastError = "ex|" + ex.Message;

                throw ex;
            }
        }


        /// <summary>
        /// Posts to BaseUrlAppIo + subUrl on the 30-second client and parses the answer as one T.
        /// It returns default(T) without sending whenever the device reports no network access,
        /// whatever the caching and offline flags say. It also returns default(T) for a non-success
        /// status or a body of two bytes or fewer.
        /// </summary>
        protected async Task<T> postJsonDataIOEntry<T>(string subUrl, HttpContent dataToPost = null) where T : IJsonDataBase
        {
            Uri u = null;
            try
            {
                if (Connectivity.NetworkAccess == NetworkAccess.None) { return default(T); }

                u = new Uri(BaseUrlAppIo + subUrl);

                HttpResponseMessage response = null;

                using (HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Post, u))
                {
                    hrm.Content = dataToPost;

                    response = await httpClientAppIo.SendAsync(hrm);
                }

                if (response != null && response.IsSuccessStatusCode && (response.Content.Headers.ContentLength == null || response.Content.Headers.ContentLength > 2))
                {
                    using (Stream s = await response.Content.ReadAsStreamAsync())
                    {
                        MemoryStream ms = new MemoryStream();
                        await s.CopyToAsync(ms);
                        ms.Seek(0, SeekOrigin.Begin);

                        using (StreamReader jsr = new StreamReader(ms))
                        using (JsonTextReader jreader = new JsonTextReader(jsr))
                        {
                            JsonSerializer jser = new JsonSerializer();
                            return jser.Deserialize<T>(jreader);
                        }
                    }
                }
                else
                {
                    return default(T);
                }
            }
            catch (Exception ex)
            {
                LastError = "ex|" + ex.Message;
                // LastError is set before the exception is rethrown to the caller.
                throw;
            }
        }


        /// <summary>
        /// Posts dataToPost to BaseUrlAppIo + subUrl and parses the answer as a jsonToken. It
        /// returns null without sending under the same offline rule as postData. A non-success
        /// status or a body of two bytes or fewer gives a token object whose Token is null, so
        /// callers can tell the two cases apart.
        /// </summary>
        protected async Task<jsonToken> authenticateDataIO(string subUrl, HttpContent dataToPost = null)
        {
            try
            {
                if (EnableOfflineMode || (EnableCaching && Connectivity.NetworkAccess == NetworkAccess.None)) { return null; }

                Uri u = new Uri(BaseUrlAppIo + subUrl);

                HttpResponseMessage response = null;

                using (HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Post, u))
                {
                    hrm.Content = dataToPost;

                    response = await httpClientAppIo.SendAsync(hrm);
                }

                if (response != null && response.IsSuccessStatusCode && (response.Content.Headers.ContentLength == null || response.Content.Headers.ContentLength > 2))
                {
                    using (Stream s = await response.Content.ReadAsStreamAsync())
                    {
                        MemoryStream ms = new MemoryStream();
                        await s.CopyToAsync(ms);
                        ms.Seek(0, SeekOrigin.Begin);

                        using (StreamReader jsr = new StreamReader(ms))
                        using (JsonTextReader jreader = new JsonTextReader(jsr))
                        {
                            JsonSerializer jser = new JsonSerializer();
                            return jser.Deserialize<jsonToken>(jreader);
                        }
                    }
                }
                else
                {
                    return new jsonToken { Token = null };
                }
            }
            catch (Exception)
            {
                // Exceptions are rethrown without setting LastError.
                throw;
            }
        }

        #endregion

        #region Api requests
        /// <summary>
        /// Chooses the HTTP verb for APIRequest.
        /// </summary>
        public enum HttpMethodType { GET, POST }

        /// <summary>Whether list answers are also kept in the app's JSON database; nothing turns it on.</summary>
        public static bool UseJsonDatabaseCache = false;

        /// <summary>
        /// True only when the platform reports full internet access; limited, local or unknown
        /// access counts as false.
        /// </summary>
        public static bool HasInetAccess()
        {
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }

        /// <summary>
        /// Filled by APIRequest from the last response, whatever its status.
        /// </summary>
        public string ReceivedString { get; private set; }
        public HttpStatusCode StatusCode { get; private set; }
        public System.Net.Http.Headers.HttpResponseHeaders ReceivedHeaders { get; private set; }
        public string GetReceivedString() { return ReceivedString; }
        /// <summary>
        /// A 304 Not Modified status is reported as a cached response.
        /// </summary>
        public bool IsResponseCached() { return StatusCode == HttpStatusCode.NotModified; }

        /// <summary>
        /// Sends path (below BaseUrlAppIo) with getValues as query and postData as JSON body, keeps
        /// status, headers and body, and calls done with this request, or with null on a failure.
        /// </summary>
        public async Task APIRequest(HttpMethodType method, string path, Dictionary<string, string> getValues, object postData, Action<IHttpRequestData[]> done)
        {
            try
            {
                // Keys and values are escaped, and a null value becomes empty. Example: q = "a b"
                // gives "?q=a%20b". No values give no question mark.
                string query = getValues != null && getValues.Count > 0 ? "?" + string.Join("&", getValues.Select(v => Uri.EscapeDataString(v.Key) + "=" + Uri.EscapeDataString(v.Value ?? ""))) : "";
                using (HttpRequestMessage hrm = new HttpRequestMessage(method == HttpMethodType.POST ? HttpMethod.Post : HttpMethod.Get, new Uri(BaseUrlAppIo + path + query)))
                {
                    // A non-null postData is sent as a UTF-8 JSON body even for GET.
                    if (postData != null) { hrm.Content = new StringContent(JsonConvert.SerializeObject(postData), Encoding.UTF8, "application/json"); }
                    HttpResponseMessage response = await httpClientAppIo.SendAsync(hrm);
                    // Status, headers and body are stored before done runs, so the callback can
                    // read them through the IHttpRequestData it receives.
                    StatusCode = response.StatusCode;
                    ReceivedHeaders = response.Headers;
                    ReceivedString = await response.Content.ReadAsStringAsync();
                    // done gets an array holding only this request for a 2xx or 304 status, and
                    // null for any other status.
                    done?.Invoke(response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.NotModified ? new IHttpRequestData[] { this } : null);
                }
            }
            catch (Exception ex)
            {
                // A failed send or read also reports null and is not rethrown. Status, headers and
                // body from an earlier call may remain.
                LastError = "ex|" + ex.Message;
                done?.Invoke(null);
            }
        }
        #endregion

        #region Write and Read Json

        /// <summary>
        /// Reads a cache file as a JSON array of T, but only when it exists and its last write time
        /// is within maxAgeInMinutes of now; the default int.MinValue accepts any age. Example: 5
        /// accepts a file written 3 minutes ago and rejects one written 7 minutes ago. A null name,
        /// a missing or old file, or any read or parse error gives null, so a damaged file behaves
        /// like a miss.
        /// </summary>
        protected static async Task<List<T>> GetCachedFile<T>(StringBuilder fileName, int maxAgeInMinutes = int.MinValue) where T : IJsonDataBase
        {
            if (fileName != null)
            {
                // StreamMode.WriteTime is used here to learn whether the file exists and when it
                // was last written, before any read.
                NativeFileInfo fileInfo = NativeFile.Invoke(StreamMode.WriteTime, fileName.ToString());

                if (fileInfo.FileExists && (maxAgeInMinutes == int.MinValue || fileInfo.LastWriteTime >= System.DateTime.Now.AddMinutes(-maxAgeInMinutes)))
                {
                    try
                    {
                        // The whole file is copied into memory and the file stream is closed
                        // before parsing starts.
                        MemoryStream msCached = new MemoryStream();

                        using (Stream fs = NativeFile.Invoke(StreamMode.Read, fileName.ToString()).FileStream)
                        {
                            await fs.CopyToAsync(msCached);
                        }

                        msCached.Seek(0, SeekOrigin.Begin);
                        using (StreamReader jsr = new StreamReader(msCached))
                        using (JsonTextReader jreader = new JsonTextReader(jsr))
                        {
                            JsonSerializer jser = new JsonSerializer();
                            return jser.Deserialize<List<T>>(jreader);
                        }
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same existence and age checks as GetCachedFile, but the file is read as a single T and
        /// every failure gives default(T).
        /// </summary>
        protected static async Task<T> GetCachedFileEntry<T>(StringBuilder fileName, int maxAgeInMinutes = int.MinValue) where T : IJsonDataBase
        {
            if (fileName != null)
            {
                NativeFileInfo fileInfo = NativeFile.Invoke(StreamMode.WriteTime, fileName.ToString());

                if (fileInfo.FileExists && (maxAgeInMinutes == int.MinValue || fileInfo.LastWriteTime >= System.DateTime.Now.AddMinutes(-maxAgeInMinutes)))
                {
                    try
                    {
                        MemoryStream msCached = new MemoryStream();

                        using (Stream fs = NativeFile.Invoke(StreamMode.Read, fileName.ToString()).FileStream)
                        {
                            await fs.CopyToAsync(msCached);
                        }

                        msCached.Seek(0, SeekOrigin.Begin);
                        using (StreamReader jsr = new StreamReader(msCached))
                        using (JsonTextReader jreader = new JsonTextReader(jsr))
                        {
                            JsonSerializer jser = new JsonSerializer();
                            return jser.Deserialize<T>(jreader);
                        }
                    }
                    catch (Exception)
                    {
                        return default(T);
                    }
                }
            }

            return default(T);
        }

        /// <summary>
        /// Reads exactly as GetCachedFileEntry does; it is private and is called only from
        /// getRouteJson.
        /// </summary>
        private static async Task<T> GetCachedFileSimple<T>(StringBuilder fileName, int maxAgeInMinutes = int.MinValue) where T : IJsonDataBase
        {
            if (fileName != null)
            {
                NativeFileInfo fileInfo = NativeFile.Invoke(StreamMode.WriteTime, fileName.ToString());

                if (fileInfo.FileExists && (maxAgeInMinutes == int.MinValue || fileInfo.LastWriteTime >= System.DateTime.Now.AddMinutes(-maxAgeInMinutes)))
                {
                    try
                    {
                        MemoryStream msCached = new MemoryStream();

                        using (Stream fs = NativeFile.Invoke(StreamMode.Read, fileName.ToString()).FileStream)
                        {
                            await fs.CopyToAsync(msCached);
                        }

                        msCached.Seek(0, SeekOrigin.Begin);
                        using (StreamReader jsr = new StreamReader(msCached))
                        using (JsonTextReader jreader = new JsonTextReader(jsr))
                        {
                            JsonSerializer jser = new JsonSerializer();
                            return jser.Deserialize<T>(jreader);
                        }
                    }
                    catch (Exception)
                    {
                        return default(T);
                    }
                }
            }

            return default(T);
        }

        /// <summary>
        /// Same existence and age checks, but returns the raw bytes as a MemoryStream at position 0
        /// without parsing; getStream uses it.
        /// </summary>
        private async Task<MemoryStream> GetStreamFile(string fileName, int maxAgeInMinutes = int.MinValue)
        {
            if (fileName != null)
            {
                NativeFileInfo fileInfo = NativeFile.Invoke(StreamMode.WriteTime, fileName);

                if (fileInfo.FileExists && (maxAgeInMinutes == int.MinValue || fileInfo.LastWriteTime >= System.DateTime.Now.AddMinutes(-maxAgeInMinutes)))
                {
                    try
                    {
                        MemoryStream msCached = new MemoryStream();

                        using (Stream fs = NativeFile.Invoke(StreamMode.Read, fileName).FileStream)
                        {
                            await fs.CopyToAsync(msCached);
                        }

                        msCached.Seek(0, SeekOrigin.Begin);

                        return msCached;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            return null;
        }

        #endregion
    }

    /// <summary>What an API request received: body, status and headers.</summary>
    public interface IHttpRequestData
    {
        string GetReceivedString();
        /// <summary>
        /// HttpRequest answers true here when the status was 304 Not Modified.
        /// </summary>
        bool IsResponseCached();
        System.Net.Http.Headers.HttpResponseHeaders ReceivedHeaders { get; }
    }
}
