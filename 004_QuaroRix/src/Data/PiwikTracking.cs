/*
 * Builds Piwik tracking-API GET requests as query strings and fires them at the server's stats
 * endpoints. A new instance has a random VisitorId and IsNewVisit set, but it sends nothing from
 * trackAction until setupTracker supplies a site id above zero. setupTracker stores the site ids,
 * resolution, user agent and campaign, and assembles a prefix that trackAction puts in front of
 * action names. trackAction can send to a per-instance site and to a global site. Afterwards it
 * clears the campaign and the new-visit flag, so only the first hit counts as a new visit.
 * trackExtraAction uses a caller-supplied site id and its own new-visit flag, and leaves the
 * campaign and IsNewVisit untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Text;
using System.Diagnostics.Tracing;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Json;

namespace QuaroRix.Data;
public class PiwikTracking
{
    public const string UrlHome = "v1?view=home";
    public const string ActionHome = "Startseite";
    public const string ActionMenu = "Menu";
    /// <summary>
    /// Sent as uid on every request, so each tracker instance appears as a separate visitor.
    /// </summary>
    public Guid VisitorId { get; private set; } = Guid.Empty;
    public bool IsNewVisit { get; private set; } = false;
    /// <summary>
    /// This flag is used only by trackExtraAction and is separate from IsNewVisit, so extra hits
    /// never reset the main new-visit state.
    /// </summary>
    public bool IsNewVisitExtra { get; private set; } = false;

    string _instanceName = null;
    /// <summary>
    /// A value of -1 means not configured; each send path runs only for ids greater than zero.
    /// </summary>
    int _piwikId = -1;
    int _globalPiwikId = -1;
    string _rootDomain;
    string _resolution = "";
    string _userAgent = "";
    string _campaignName = null;
    string _preActionName = null;
    /// <summary>
    /// int.MinValue is the "no kiosk player" sentinel, and the kiosk prefix is added only when the
    /// value is above zero.
    /// </summary>
    int _playerOnr = int.MinValue;

    public PiwikTracking(bool hasLogin = false, int gnr = 0)
    {
        httpClient = new HttpClient();
        httpClient.Timeout = new TimeSpan(0, 0, 30);
        VisitorId = Guid.NewGuid();
        IsNewVisit = true;
    }

    /// <summary>
    /// Can be called again to reconfigure. Every field is overwritten and the prefix is rebuilt
    /// from scratch. The parts are prepended in order: login data, then kiosk, then shell, then
    /// world. The result reads "world / shell / Kioskplayer N / user / age / ".
    /// </summary>
    public void setupTracker(string name, int piwikId, string rootDomain, int resolutionX, int resolutionY, string userAgent, int globalPiwikId, string campaign = null, bool hasLogin = false, string shellName = null, string worldName = null, int gnr = 0)
    {
        _instanceName = name;
        _piwikId = piwikId;
        _rootDomain = rootDomain;
        // For example, 1080 and 1920 become "1080x1920", which is sent as res.
        _resolution = resolutionX.ToString() + "x" + resolutionY.ToString();
        _userAgent = userAgent;
        _globalPiwikId = globalPiwikId;
        _campaignName = campaign;
        // The kiosk player number is read from the settings stored under key 0, not under gnr.
        _playerOnr = SqlDatabase.getSetting<int>(0, Sql.userSetting.SettingType.KioskPlayerOnr, int.MinValue);
        if (!string.IsNullOrEmpty(_campaignName))
        {
            // Supplying a campaign marks the next hit as a new visit again, even after earlier
            // hits.
            IsNewVisit = true;
        }
        // Reset here so that repeated setup calls do not stack prefixes.
        _preActionName = null;
        if (hasLogin == true)
        {
            // Each setting is split on ';' and only index 1 is used, so all three settings need at
            // least two parts or no login prefix is built.
            String[] authAlter = SqlDatabase.getSetting<string>(gnr, Sql.userSetting.SettingType.AuthentificationAlter, "").Split(';');
            String[] authUser = SqlDatabase.getSetting<string>(gnr, Sql.userSetting.SettingType.AuthentificationUser, "").Split(';');
            String[] authGeschlecht = SqlDatabase.getSetting<string>(gnr, Sql.userSetting.SettingType.AuthentificationGeschlecht, "").Split(';');
            if (authAlter.Length > 1 && authUser.Length > 1 && authGeschlecht.Length > 1)
            {
                // For example, user "x;u1" and age "x;30" give "u1 / 30 / ". The gender segment is
                // inserted only when gnr is 3091.
                _preActionName = authUser[1] + " / " + authAlter[1] + " / " + ((gnr == 3091) ? (authGeschlecht[1] + " / ") : "");
            }
        }
        if (_playerOnr > 0)
        {
            if (string.IsNullOrEmpty(_preActionName))
            {
                _preActionName = "Kioskplayer " + _playerOnr.ToString() + " / ";
            }
            else
            {
                _preActionName = "Kioskplayer " + _playerOnr.ToString() + " / " + _preActionName;
            }
        }
        if (!string.IsNullOrEmpty(shellName))
        {
            if (string.IsNullOrEmpty(_preActionName))
            {
                _preActionName = shellName + " / ";
            }
            else
            {
                _preActionName = shellName + " / " + _preActionName;
            }

        }
        if (!string.IsNullOrEmpty(worldName))
        {
            if (string.IsNullOrEmpty(_preActionName))
            {
                _preActionName = worldName + " / ";
            }
            else
            {
                _preActionName = worldName + " / " + _preActionName;
            }
        }
    }

    /// <summary>
    /// Sends up to two requests, awaited one after the other: the instance site first, then the
    /// global site. The flags at the end are cleared only after both sends finish. They are cleared
    /// even when neither site id is set and nothing was sent.
    /// </summary>
    public async void trackAction(string url = null, string actionName = null, string downloadUrl = null, string search = null, int searchCount = int.MinValue)
    {
        StringBuilder sb;

        if (_piwikId > 0)
        {
            sb = new StringBuilder(Gem2GoHttpConnection.ServerBaseUrl + "stats/piwik.php");
            sb.AppendFormat("?idsite={0}", _piwikId);
            // rec=1 is the Piwik parameter that makes the request get recorded.
            sb.AppendFormat("&rec=1");
            if (url != null)
            {
                // Absolute URLs pass through unchanged. Relative ones are placed under the root
                // domain, e.g. "news/1" becomes "<root>zentero-tracking/news/1".
                if (url.Contains("://"))
                {
                    sb.AppendFormat("&url={0}", Uri.EscapeDataString((url)));
                }
                else
                {
                    sb.AppendFormat("&url={0}", Uri.EscapeDataString((_rootDomain ?? "http://www.portal.example/") + "zentero-tracking/" + url));
                }
            }

            // A search hit suppresses download and action_name in this request, although the
            // global request below still sends download.
            if (!String.IsNullOrEmpty(search))
            {
                sb.AppendFormat("&search={0}", Uri.EscapeDataString(search));
                // The default int.MinValue leaves search_count out; zero is sent.
                if (searchCount >= 0) sb.AppendFormat("&search_count={0}", searchCount.ToString());
            }
            else
            {
                if (downloadUrl != null)
                {
                    sb.AppendFormat("&download={0}", Uri.EscapeDataString(downloadUrl));
                }
                if (!String.IsNullOrEmpty(actionName))
                {
                    // The prefix is prepended, for example "Kioskplayer 2 / " plus "Menu" gives
                    // "Kioskplayer 2 / Menu".
                    sb.AppendFormat("&action_name={0}", Uri.EscapeDataString((!string.IsNullOrEmpty(_preActionName) ? _preActionName : "") + actionName));
                }
                else if (!String.IsNullOrEmpty(_preActionName))
                {
                    // With no action name, the prefix alone becomes the action name.
                    sb.AppendFormat("&action_name={0}", Uri.EscapeDataString(_preActionName));
                }
            }
            sb.AppendFormat("&uid={0}", Uri.EscapeDataString(VisitorId.ToString()));
            sb.AppendFormat("&new_visit={0}", IsNewVisit ? 1 : 0);
            sb.AppendFormat("&res={0}", _resolution);
            // A user agent set per instance takes precedence over the global
            // Gem2GoHttpConnection.UserAgent; if both are empty, ua is omitted.
            if (!String.IsNullOrEmpty(_userAgent))
            {
                sb.AppendFormat("&ua={0}", Uri.EscapeDataString(_userAgent));
            }
            else if (!String.IsNullOrEmpty(Gem2GoHttpConnection.UserAgent))
            {
                sb.AppendFormat("&ua={0}", Uri.EscapeDataString(Gem2GoHttpConnection.UserAgent));
            }

            // Current ticks serve as Piwik's rand value, which keeps identical requests apart.
            sb.AppendFormat("&rand={0}", DateTime.Now.Ticks);

            if (!string.IsNullOrEmpty(_campaignName))
            {
                // _rcn and _rck are the Piwik campaign name and keyword; the action name is reused
                // as the keyword.
                sb.AppendFormat("&_rcn={0}", Uri.EscapeDataString(_campaignName));
                if (!String.IsNullOrEmpty(actionName))
                {
                    sb.AppendFormat("&_rck={0}", Uri.EscapeDataString(actionName));
                }
            }
            try
            {
                // The response is ignored, and a failure does not stop the global request below.
                await httpClient.GetAsync(sb.ToString());
            }
            catch (Exception exc)
            { }
        }
        if (_globalPiwikId > 0)
        {
            // Site id 5 is sent to the stats/extra path; every other global id uses the regular
            // path.
            if (_globalPiwikId == 5)
            {
                sb = new StringBuilder(Gem2GoHttpConnection.ServerBaseUrl + "stats/extra/piwik.php");
            }
            else
            {
                sb = new StringBuilder(Gem2GoHttpConnection.ServerBaseUrl + "stats/piwik.php");
            }
            sb.AppendFormat("?idsite={0}", _globalPiwikId);
            sb.AppendFormat("&rec=1");
            if (url != null)
            {
                if (url.Contains("://"))
                {
                    sb.AppendFormat("&url={0}", Uri.EscapeDataString((url)));
                }
                else
                {
                    sb.AppendFormat("&url={0}", Uri.EscapeDataString((_rootDomain ?? "http://www.portal.example/") + "zentero-tracking/" + url));
                }
            }
            if (downloadUrl != null)
            {
                sb.AppendFormat("&download={0}", Uri.EscapeDataString(downloadUrl));
            }
            if (!String.IsNullOrEmpty(search))
            {
                sb.AppendFormat("&search={0}", Uri.EscapeDataString(search));
                if (searchCount >= 0) sb.AppendFormat("&search_count={0}", searchCount.ToString());
            }
            else
            {
                // The global action name uses the instance name instead of the login or kiosk
                // prefix. For example, no name, _piwikId 17 and no action give "ID:17/-unknown-".
                sb.AppendFormat("&action_name={0}", Uri.EscapeDataString((String.IsNullOrEmpty(_instanceName) ? "ID:" + _piwikId.ToString() : _instanceName) + "/" + (!String.IsNullOrEmpty(actionName) ? actionName : "-unknown-")));
            }
            sb.AppendFormat("&uid={0}", Uri.EscapeDataString(VisitorId.ToString()));
            sb.AppendFormat("&new_visit={0}", IsNewVisit ? 1 : 0);
            sb.AppendFormat("&res={0}", _resolution);
            if (!String.IsNullOrEmpty(_userAgent))
            {
                sb.AppendFormat("&ua={0}", Uri.EscapeDataString(_userAgent));
            }
            else if (!String.IsNullOrEmpty(Gem2GoHttpConnection.UserAgent))
            {
                sb.AppendFormat("&ua={0}", Uri.EscapeDataString(Gem2GoHttpConnection.UserAgent));
            }
            sb.AppendFormat("&rand={0}", DateTime.Now.Ticks);

            if (!string.IsNullOrEmpty(_campaignName))
            {
                sb.AppendFormat("&_rcn={0}", Uri.EscapeDataString(_campaignName));
                if (!String.IsNullOrEmpty(actionName))
                {
                    sb.AppendFormat("&_rck={0}", Uri.EscapeDataString(actionName));
                }
            }

            try
            {
                await httpClient.GetAsync(sb.ToString());
            }
            catch (Exception exc)
            { }
        }
        _campaignName = null;   // after first usage we don't need it anymore;
        IsNewVisit = false;     // After first track this will be false;
    }

    /// <summary>
    /// Skipped when Tools.instanceConfig.Blnr is 11. This request carries no campaign or search
    /// data, and it adds the outgoing link as the link parameter.
    /// </summary>
    public async void trackExtraAction(int _extraPiwikId, string url = null, List<string> customTitleParts = null, string downloadUrl = null, string outgoingUrl = null)
    {
        if (_extraPiwikId > 0 && Tools.instanceConfig.Blnr != 11)
        {
            StringBuilder sb = new StringBuilder(Gem2GoHttpConnection.ServerBaseUrl + "stats/extra/piwik.php");
            sb.AppendFormat("?idsite={0}", _extraPiwikId);
            sb.AppendFormat("&rec=1");
            if (url != null)
            {
                if (url.Contains("://"))
                {
                    sb.AppendFormat("&url={0}", Uri.EscapeDataString((url)));
                }
                else
                {
                    sb.AppendFormat("&url={0}", Uri.EscapeDataString((_rootDomain ?? "http://www.portal.example/") + "zentero-tracking/" + url));
                }
            }
            if (downloadUrl != null)
            {
                sb.AppendFormat("&download={0}", Uri.EscapeDataString(downloadUrl));
            }
            if (!String.IsNullOrEmpty(outgoingUrl))
            {
                sb.AppendFormat("&link={0}", Uri.EscapeDataString(outgoingUrl));
            }
            // Parts are joined with "/", any '/' inside a part becomes '-', and null parts become
            // empty. For example, ["News","a/b"] gives "News/a-b". A null or empty list gives an
            // empty action_name.
            sb.AppendFormat("&action_name={0}", Uri.EscapeDataString((customTitleParts == null || customTitleParts.Count == 0 ? "" : String.Join("/", customTitleParts.Select(s => (s ?? "").Replace("/", "-"))) ?? "")));   // keine vollständigen Pfade!
            sb.AppendFormat("&uid={0}", Uri.EscapeDataString(VisitorId.ToString()));
            sb.AppendFormat("&new_visit={0}", IsNewVisitExtra ? 1 : 0);
            sb.AppendFormat("&res={0}", _resolution);
            if (!String.IsNullOrEmpty(_userAgent))
            {
                sb.AppendFormat("&ua={0}", Uri.EscapeDataString(_userAgent));
            }
            else if (!String.IsNullOrEmpty(Gem2GoHttpConnection.UserAgent))
            {
                sb.AppendFormat("&ua={0}", Uri.EscapeDataString(Gem2GoHttpConnection.UserAgent));
            }
            sb.AppendFormat("&rand={0}", DateTime.Now.Ticks);

            try
            {
                await httpClient.GetAsync(sb.ToString());
            }
            catch (Exception exc)
            {
            }
            // Cleared only when a request was attempted, whether or not it succeeded.
            IsNewVisitExtra = false;
        }
    }

    #region "Declares"
    /// <summary>
    /// One client per tracker, created in the constructor with a 30-second timeout and shared by
    /// all send methods.
    /// </summary>
    private readonly HttpClient httpClient;
    #endregion
}
