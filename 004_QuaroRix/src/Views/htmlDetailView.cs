using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Plugin.NFC;
using System;

namespace QuaroRix.Views
{
    public class htmlDetailView : MasterDetailView
    {
        /// <summary>
        /// Set only when the TorreviaWebView path is taken. One call of loadDetailData creates
        /// either wr or wvr, never both.
        /// </summary>
        TorreviaWebView wvr;
        WebView wr;
        bool useMauiWebView = false;
        /// <summary>
        /// Reset to null at the start of each load. It stays null when no source yields a URL, and
        /// then no web view is built.
        /// </summary>
        public htmlLinkItem itemData { get; set; }
        /// <summary>
        /// Holds the URL as resolved, before the space and umlaut replacement that is later applied
        /// to itemData.Url.
        /// </summary>
        public string currentUrl = "";
        public htmlDetailView() : base(useLayoutScroll: false)
        {
        }

        /// <summary>
        /// Returns true after stepping back in the MAUI WebView's history, so the view stays open.
        /// When wr is null (the TorreviaWebView path) or has no history, the base handling runs
        /// instead.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            if (wr != null)
            {
                if (wr.CanGoBack)
                {
                    wr.GoBack();
                    return true;
                }
            }
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Sources are tried in order: a ready htmlLinkItem, then an AppStartParameter with a
        /// non-empty Link, then a server lookup for data.Funktion.
        /// </summary>
        protected override void loadDetailData(Data.Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            itemData = null;
            if (data.SourceItem is htmlLinkItem)
            {
                itemData = data.SourceItem as htmlLinkItem;
            }
            else if (data.SourceItem != null && data.SourceItem.GetType() == typeof(App.AppStartParameter) && !string.IsNullOrEmpty(((App.AppStartParameter)data.SourceItem).Link))
            {
                itemData = new htmlLinkItem();
                itemData.Url = ((App.AppStartParameter)data.SourceItem).Link;
            }
            else
            {
                // Blocks on Result. Only a list with exactly one entry gives an item. A null
                // result, an empty list or several entries leave itemData null and the view empty.
                System.Threading.Tasks.Task<System.Collections.Generic.List<Json.jsonHtmlLink>> t = connection.getDataList<Json.jsonHtmlLink>(data.Funktion.ToString());
                if (t.Result != null)
                {
                    System.Collections.Generic.List<Json.jsonHtmlLink> liHl = t.Result;
                    if (liHl.Count == 1)
                    {
                        itemData = new htmlLinkItem();
                        itemData.loadFromJson(connection.Gnr, false, liHl[0]);
                    }
                }
            }
            QuaroRix.Data.Logger.Log("htmlDetailView: itemData " + (itemData == null ? "<NULL>" : "nicht null: " + itemData.Url));
            if (itemData != null)
            {
                currentUrl = itemData.Url;
                // A URL containing this host hides the bottom navigation bar and sets an extra
                // title. On iOS the same host also selects the MAUI WebView below.
                if (currentUrl.Contains("citizen-office.example"))
                {
                    ShowBotNavigationBar = false;
                    additionalTitle = Tools.MeinAmtWorldName;
                }
                // The lambda reads the itemData field when it runs on the main thread, not when it
                // is queued.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (!string.IsNullOrEmpty(itemData.additionalHeader))
                    {
                        LoadStartElements(null, itemData.additionalHeader, null, false, false, true);
                    }
                    // The plain MAUI WebView is used when the item asks for it, or on iOS for the
                    // citizen-office login pages. Everything else uses TorreviaWebView with its
                    // link-click callback.
                    if (itemData.UseMauiWebview || (Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.iOS && (itemData.Url.Contains("citizen-office.example") || itemData.Url.Contains("bff-rc.citizen-office.example/signin-oidc-idaustria-gem2go") || itemData.Url.Contains("bff.citizen-office.example/signin-oidc-idaustria-gem2go"))))
                    {
                        wr = new WebView();
                        // A social-media login at this path gets a fixed user agent string instead
                        // of the default one.
                        if (itemData.IsSocialMediaLogin && itemData.Url.Contains("oauthlogin.gem2go.example/oauthlogin/googleplus"))
                        {
                            wr.UserAgent = "Chrome";
                        }
                        wr.VerticalOptions = LayoutOptions.FillAndExpand;
                        wr.HorizontalOptions = LayoutOptions.FillAndExpand;
                        // Spaces become %20 and umlauts become HTML entities, e.g. "a bä" turns
                        // into "a%20b&auml;". The other path applies the same mapping to the start
                        // URL and to every link.
                        itemData.Url = itemData.Url.Replace(" ", "%20").Replace("ä", "&auml;").Replace("Ä", "&Auml;").Replace("ö", "&ouml;").Replace("Ö", "&Ouml;").Replace("ü", "&uuml;").Replace("Ü", "&Uuml;");
                        wr.Navigating += (s, e) =>
                        {
                            System.Console.WriteLine("Url: " + urlForLog(e.Url));
                            if (itemData.IsSocialMediaLogin)
                            {
                                if (e.Url != null && e.Url.Contains("meineseite/auth/login?isapp=true&loginsession="))
                                {
                                    string url = e.Url;
                                    try
                                    {
                                        // ParseQueryString receives the whole URL, so the first
                                        // key also carries the path. loginsession is still found
                                        // by name because it follows isapp=true in the matched
                                        // pattern.
                                        string loginSession = System.Web.HttpUtility.ParseQueryString(url).Get("loginsession");
                                        // Only the first character of pid is passed on. If pid is
                                        // missing or empty, the pid parameter is left out, as on
                                        // the TorreviaWebView path.
                                        string pid = System.Web.HttpUtility.ParseQueryString(url).Get("pid");
                                        if (!string.IsNullOrEmpty(loginSession))
                                        {
                                            url = "gem2go://detailview?category=login&loginsession=" + loginSession + (string.IsNullOrEmpty(pid) ? "" : "&pid=" + pid.Substring(0, 1)) + "&gnr=" + connection.Gnr.ToString();
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        QuaroRix.Data.Logger.Log("Fehler beim auslesen der LoginSession: " + ex.Message);
                                    }
                                    // If parsing fails or loginsession is empty, url keeps its
                                    // http form and nothing is opened.
                                    if (url.StartsWith("gem2go://"))
                                    {
                                        base.OnSwitchContent(this, new LoadBottomExternalSheetEventArgs());
                                        base.OnSwitchContent(this, new LoadContentByUrlEventArgs() { Url = url });
                                        QuaroRix.Data.Logger.Log("intern Link: " + urlForLog(url));
                                    }
                                    e.Cancel = true;
                                }
                            }
                        };
                        // Source is set after the Navigating handler is attached, so the first
                        // navigation also passes through it.
                        wr.Source = itemData.Url;
                        slMain.Children.Add(wr);

                    }
                    else
                    {
                        wvr = new TorreviaWebView(false, true, false)
                        {
                            AllowLinkKlick = true,
                            NoWebViewResize = true,
                            NoBounces = true,
                            LoadMetaData = true,
                            IsDirectSource = true,
                            SetFocusable = true
                        };
                        wvr.VerticalOptions = LayoutOptions.FillAndExpand;
                        wvr.HorizontalOptions = LayoutOptions.FillAndExpand;
                        //Mobile - Newsadoo war ein gültiges Klick-Item; für die Webcomponente jedoch ungültig
                        if (Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.Android)
                        {
                            if (itemData.Url.Contains("newsadoo"))
                            {
                                itemData.Url = itemData.Url.Replace("%C3%9F", "ss");
                            }
                        }
                        itemData.Url = itemData.Url.Replace(" ", "%20").Replace("ä", "&auml;").Replace("Ä", "&Auml;").Replace("ö", "&ouml;").Replace("Ö", "&Ouml;").Replace("ü", "&uuml;").Replace("Ü", "&Uuml;");
                        wvr.Source = itemData.Url;
                        slMain.Children.Add(wvr);
                        // Start of the two-second window checked in the handler below.
                        DateTime loadTime = DateTime.UtcNow;
                        // Returns true wherever the link is handed elsewhere or, for non-http
                        // schemes, just stopped. Returns false for the start URL, for relative or
                        // malformed URLs, for about:blank and for the first early link to an http
                        // page.
                        wvr.OnNavigateTo += new TorreviaWebView.NavigateTo((object sender, Uri u) =>
                        {
                            // Uses the same mapping as itemData.Url, so the comparison with
                            // itemData.Url below matches the start page.
                            string sUri = u.ToString().Replace(" ", "%20").Replace("ä", "&auml;").Replace("Ä", "&Auml;").Replace("ö", "&ouml;").Replace("Ö", "&Ouml;").Replace("ü", "&uuml;").Replace("Ü", "&Uuml;");
                            QuaroRix.Data.Logger.Log("Link: " + urlForLog(sUri));
                            if (sUri.Contains("meineseite/auth/login?isapp=true"))
                            {
                                try
                                {
                                    // Unlike the MAUI path, only the Uri's query part is parsed,
                                    // and pid is not added to the link.
                                    var loginSession = System.Web.HttpUtility.ParseQueryString(u.Query).Get("loginsession");
                                    if (!string.IsNullOrEmpty(loginSession))
                                    {
                                        sUri = "gem2go://detailview?category=login&loginsession=" + loginSession + "&gnr=" + connection.Gnr.ToString();
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    QuaroRix.Data.Logger.Log("Fehler beim auslesen der LoginSession: " + ex.Message);
                                }
                            }
                            // Because the URL contains this host, checkInstalledApp takes its
                            // first branch. Without a matching package the link falls through to
                            // the checks below.
                            if (sUri.Contains("eid.oesterreich.gv.at") && checkInstalledApp(sUri))
                            {
                                App.GetUriLauncher(sUri);
                                return true;
                            }
                            if (sUri.StartsWith("gem2go://"))
                            {
                                base.OnSwitchContent(this, new LoadBottomExternalSheetEventArgs());
                                base.OnSwitchContent(this, new LoadContentByUrlEventArgs() { Url = sUri });
                                QuaroRix.Data.Logger.Log("intern Link: " + urlForLog(sUri));
                                return true;
                            }
                            else if (sUri.StartsWith("intent://") && sUri.Contains("gem2go"))
                            {
                                base.OnSwitchContent(this, new LoadBottomExternalSheetEventArgs());
                                base.OnSwitchContent(this, new LoadContentByUrlEventArgs() { Url = sUri.Replace("intent://", "gem2go://") });
                                QuaroRix.Data.Logger.Log("intern Link: " + urlForLog(sUri));
                                return true;
                            }
                            else if (sUri != itemData.Url && Uri.IsWellFormedUriString(sUri, UriKind.Absolute))
                            {
                                if ((DateTime.UtcNow - loadTime).TotalSeconds < 2)
                                {
                                    loadTime = DateTime.MinValue;
                                    return !sUri.StartsWith("http");
                                }
                                // Links to this media path, or links containing /print/pdf/, open
                                // in the PDF view through a dateiItem.
                                if (sUri.Contains("municipal-fair.example/media/") || sUri.Contains("/print/pdf/"))
                                {
                                    OnSwitchContent(this, new LoadContentEventArgs()
                                    {
                                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                                        TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.pdf,
                                        SourceItemData = new Sql.dateiItem() { datei = sUri }
                                    });
                                    return true;
                                }
                                else if (sUri.StartsWith("about:blank"))
                                {
                                    // Ignorieren.
                                    // viele Frameworks (Bootstrap, WordPress-Themes, etc.) benutzen about:blank für Platzhalter, Modals oder Iframes -< das ist nicht zwingend eine "echte" Navigation.
                                    //         MAUI störte sich daran und blockiert dies defaultmässig -> daher dieser Abfang!!
                                    return false;
                                }
                                else if (!sUri.StartsWith("http"))
                                {
                                    // Other schemes, e.g. mailto:, return true without anything
                                    // being opened here.
                                    return true;
                                }
                                else
                                {
                                    // Any other http(s) link opens in a new html detail view
                                    // instead of navigating in place.
                                    OnSwitchContent(this, new LoadContentEventArgs()
                                    {
                                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                                        TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.htmlView,
                                        SourceItemData = new htmlLinkItem() { Url = sUri }
                                    });
                                    return true;
                                }
                            }
                            return false;
                        });
                    }
                });
            }
        }

        private static string urlForLog(string url)
        {
            if (string.IsNullOrEmpty(url)) return url;
            int queryIndex = url.IndexOf('?');
            return queryIndex >= 0 ? url.Substring(0, queryIndex) : url;
        }

        /// <summary>
        /// Matches the eID host in the URL to package ids and reports whether one of them is
        /// installed. Hosts are checked in this order and the first match wins; any other URL falls
        /// back to the last package.
        /// </summary>
        private bool checkInstalledApp(string url)
        {
            if (url.Contains("eid.oesterreich.gv.at"))
            {
                return App.IsPackageInstalled("at.gv.oe.app");
            }
            else if (url.Contains("eid2.oesterreich.gv.at"))
            {
                return (App.IsPackageInstalled("at.gv.oe.app.q") || App.IsPackageInstalled("at.gv.oe.app") || App.IsPackageInstalled("at.asitplus.eidappandroid"));
            }
            else if (url.Contains("eid3.oesterreich.gv.at"))
            {
                return (App.IsPackageInstalled("at.gv.oe.app.t") || App.IsPackageInstalled("at.asitplus.eidappandroid"));
            }
            else
            {
                return App.IsPackageInstalled("at.asitplus.eidappandroid");
            }
        }
    }
}
