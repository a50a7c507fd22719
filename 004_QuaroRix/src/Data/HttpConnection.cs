using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace QuaroRix.Data
{
    /// <summary>
    /// A connection to a full URL outside the municipality's API: a file's bytes, the answer to a
    /// JSON post.
    /// </summary>
    public class HttpConnection : HttpRequest
    {
        /// <summary>Whether the caller wants a failure shown; these requests show none.</summary>
        public bool ShowErrorMessage { get; set; } = true;

        /// <summary>The file at uri; null when it can't be loaded.</summary>
        public async Task<byte[]> GetByteArray(Uri uri)
        {
            using Stream stream = await getStream(uri.ToString());
            return ((MemoryStream)stream)?.ToArray();
        }

        /// <summary>Posts json to url and answers the text of the response.</summary>
        public async Task<string> GetResultFromJsonPost(string url, string json)
        {
            HttpResponseMessage response = await httpClient.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json"));
            return await response.Content.ReadAsStringAsync();
        }
    }
}
