/*
 * Sends single tracking events as JSON to the server's "newsadoo/" endpoint. The constructor fixes
 * the identity that every event of an instance carries. It takes the process-wide Tools.SessionId,
 * creating it first if it is still empty. It also builds a lowercase referrer from push and device
 * data. trackAction wraps one NewsadooRequestBodyJson, with a nested NewsadooContext topic, in a
 * list and POSTs it. The method is async void and catches every exception, so callers get neither
 * a result nor an error.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace QuaroRix.Data;
public class NewsadooTracking
{
    /// <summary>
    /// trackAction sends the member names through ToString, so renaming a member changes the string
    /// the server receives.
    /// </summary>
    public enum NewsadooAction { click, viewEnter }
    public enum NewsadooObjType {article_card, fb_card }

    /// <summary>
    /// Read once per instance, so a later change to Gem2GoHttpConnection.ServerBaseUrl does not
    /// affect trackers that already exist.
    /// </summary>
    readonly string BaseUrl = Gem2GoHttpConnection.ServerBaseUrl + "newsadoo/";

    string ReferrerId = null;
    Guid SessionId;

    private readonly HttpClient httpClient;

    public NewsadooTracking()
    {
        httpClient = new HttpClient();
        httpClient.Timeout = new TimeSpan(0, 0, 30);
        // The first tracker creates the shared session Guid, and later instances reuse it for as
        // long as Tools.SessionId keeps that value.
        if (Tools.SessionId == Guid.Empty) Tools.SessionId = Guid.NewGuid();
        SessionId = Tools.SessionId;
        // For example, hub "Hub1", platform "Android" and version "14" give "hub1-android-14".
        ReferrerId = ($"{Gem2GoHttpConnection.AppPushHubId}-{Gem2GoHttpConnection.AppPushPlatform}-{Microsoft.Maui.Devices.DeviceInfo.VersionString}").ToLower();
    }

    public async void trackAction(int objId, NewsadooAction action, NewsadooObjType objType)
    {
        Uri uri = null;
        try
        {
            uri = new Uri(BaseUrl + "api/a");
            // The body is a JSON array even for a single event.
            var rbl = new List<NewsadooRequestBodyJson>();
            NewsadooRequestBodyJson nrbj = new NewsadooRequestBodyJson();
            nrbj.action = action.ToString();
            nrbj.deviceId = Gem2GoHttpConnection.AppUniqueDeviceId;
            nrbj.objId = objId;
            nrbj.objType = objType.ToString();
            nrbj.referrer = ReferrerId;
            // Round-trip ISO 8601 format; because the time is UTC it ends in "Z".
            nrbj.requestTime = DateTime.UtcNow.ToString("O");
            nrbj.sessionId = SessionId.ToString();
            nrbj.context = new NewsadooContext() { topic = Tools.instanceConfig.NewsadooTopicId };
            rbl.Add(nrbj);
            // Json.NET honours [DataContract], so only [DataMember] properties are written, using
            // their lowercase names as the JSON keys.
            var requestBody = Newtonsoft.Json.JsonConvert.SerializeObject(rbl);
            using (var requestMessage = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                var content = new StringContent(requestBody, System.Text.Encoding.UTF8, "application/json");
                requestMessage.Content = content;

                // The response status and body are not read.
                await httpClient.SendAsync(requestMessage);
            }
        }
        catch (Exception exc)
        { }
    }
}

[DataContract]
public class NewsadooRequestBodyJson
{
    [DataMember]
    public string action {  get; set; }
    [DataMember]
    public NewsadooContext context { get; set; }
    [DataMember]
    public string deviceId { get; set; }
    [DataMember]
    public int objId { get; set; }
    [DataMember]
    public string objType { get; set; }
    [DataMember]
    public string referrer { get; set; }
    [DataMember]
    public string requestTime { get; set; }
    [DataMember]
    public string sessionId { get; set; }
}

[DataContract]
public class NewsadooContext
{
    [DataMember]
    public int topic { get; set; }
}
