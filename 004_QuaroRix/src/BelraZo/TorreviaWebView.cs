/*
 * A WebView that shows either an HTML body string or a URL. Assigning HtmlBodyContent rewrites
 * certain links and may append a refresh marker. The constructor's PropertyChanged handler then
 * wraps the stored body in a TorreviaHtmlWebViewSource, using the current background colour and
 * the padding and centering options. For a URL source with cookies enabled, it loads cookies from
 * App.GetCookies and reloads them after each navigation. Each Navigating event goes through
 * CheckNavigation, whose true result cancels the navigation.
 */
using CommunityToolkit.Maui.Core;
using DevExpress.Maui.Core;
using QuaroRix.Data;
using QuaroRix.Views;
using Microsoft.Maui.Controls;
using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;

namespace QuaroRix.BelraZo
{
    public class TorreviaWebView : WebView
    {
        /// <summary>
        /// No change callback is given; the constructor reacts to this property through
        /// PropertyChanged instead.
        /// </summary>
        public static readonly BindableProperty HtmlBodyContentProperty = BindableProperty.Create(propertyName: "HtmlBodyContent", typeof(string), typeof(TorreviaWebView), propertyChanged: null);

        public event NavigateTo OnNavigateTo;

        public event LoadStarted OnLoadStarted;

        public event LoadFinished OnLoadFinished;

        /// <summary>
        /// The returned value becomes WebNavigatingEventArgs.Cancel, so a handler returns true to
        /// stop the WebView from loading the link itself.
        /// </summary>
        public delegate bool NavigateTo(object sender, Uri to);

        public delegate void LoadStarted(object sender, Uri to);

        public delegate void LoadFinished(object sender, Uri to);

        public string HtmlBodyContent
        {
            get { return (string)GetValue(HtmlBodyContentProperty); }
            set
            {
                // Every new body marks the view as loading for the first time again.
                isInitialLoad = true;
                value = value?.Replace("href=\"http://#", "href=\"gem2go://");
                // RefreshWebView must already be true when the body is assigned, otherwise no
                // marker div is appended.
                if (RefreshWebView && !string.IsNullOrEmpty(value))
                {
                    value = value + "<div class=\"torreviaWebViewRefresh\"></div>";
                }
                SetValue(HtmlBodyContentProperty, value);
            }
        }

        public bool _LoadMetaData;
        public bool LoadMetaData
        {
            get
            {
                return this._LoadMetaData;
            }
            set
            {
                _LoadMetaData = value;
            }
        }

        public string UserAgentData { get; set; }

        public bool AllowZoom { get; set; }

        public string ExtraScripts { get; set; }

        private bool _detectUserAgentData = false;
        public bool DetectUserAgentData
        {
            get
            {
                return _detectUserAgentData;
            }
            set
            {
                _detectUserAgentData = value;
            }
        }
        private bool _AllowLinkKlick = true;
        public bool AllowLinkKlick { 
            get
            {
                return _AllowLinkKlick;
            }
            set
            {
                _AllowLinkKlick = value;
            }
        }

        public bool isInitialLoad = true;

        private bool _NoWebViewResize = false;
        public bool NoWebViewResize
        {
            get
            {
                return _NoWebViewResize;
            }
            set
            {
                _NoWebViewResize = value;
            }
        }

        private bool _NoBounces = false;
        public bool NoBounces
        {
            get
            {
                return _NoBounces;
            }
            set
            {
                _NoBounces = value;
            }
        }

        private bool _SetFocusable = false;
        public bool SetFocusable
        {
            get
            {
                return _SetFocusable;
            }
            set
            {
                _SetFocusable = value;
            }
        }

        /// <summary>
        /// Removes every leading copy of trimString, e.g. ("aaab", "a") gives "b"; an empty
        /// trimString returns target unchanged, which also prevents an endless loop since every
        /// string starts with "".
        /// </summary>
        public string TrimStart(string target, string trimString)
        {
            if (string.IsNullOrEmpty(trimString)) { return target; }

            string result = target;
            while (result.StartsWith(trimString))
            {
                result = result.Substring(trimString.Length);
            }

            return result;
        }

        /// <summary>
        /// Removes every trailing copy of trimString, e.g. ("x--", "-") gives "x"; an empty
        /// trimString returns target unchanged.
        /// </summary>
        public string TrimEnd(string target, string trimString)
        {
            if (string.IsNullOrEmpty(trimString)) { return target; }

            string result = target;
            while (result.EndsWith(trimString))
            {
                result = result.Substring(0, result.Length - trimString.Length);
            }

            return result;
        }

        public bool Center { get; set; }

        public bool IsDirectSource { get; set; }

        public bool useCustomPreDraw { get; set; }

        private bool _usePadding = true;
        /// <summary>
        /// Read-only; fixed by the constructor's usePadding argument.
        /// </summary>
        public bool UsePadding { get { return _usePadding; } }

        public bool RefreshWebView { get; set; }

        public bool UseCookies { get; set; }

        public TorreviaWebView(bool center = false, bool useCookies = false, bool usePadding = true, string url = null)
        {
            this.UseCookies = useCookies;
            // The background follows the theme colour, and because the HTML source embeds the
            // colour, each change rebuilds the source below.
            this.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            this.PropertyChanged += (s, e) =>
            {
                
                // center and usePadding are the values captured from the constructor, not the
                // current Center property, while ExtraScripts is read at rebuild time and so must
                // be set before the body.
                if (e.PropertyName == TorreviaWebView.HtmlBodyContentProperty.PropertyName ||
                    e.PropertyName == WebView.BackgroundColorProperty.PropertyName)
                {
                    // The view stays hidden while there is no body to show.
                    this.IsVisible = !string.IsNullOrEmpty(this.HtmlBodyContent);
                    if (!string.IsNullOrEmpty(this.HtmlBodyContent))
                    {
                        this.Source = new TorreviaHtmlWebViewSource(this.HtmlBodyContent, this.BackgroundColor, usePadding, center, ExtraScripts);
                    }
                }
                else if (e.PropertyName == WebView.SourceProperty.PropertyName)
                {
                    // Exact type comparison, so only a plain UrlWebViewSource gets cookies.
                    if (this.Source.GetType() == typeof(UrlWebViewSource))
                    {
                        // Uses the captured constructor argument, not the UseCookies property.
                        if (useCookies)
                        {
                            // Each new URL source replaces the whole container, dropping earlier
                            // cookies.
                            this.Cookies = new CookieContainer();
                            var loadedCookies = App.GetCookies(((UrlWebViewSource)this.Source).Url);
                            if (loadedCookies != null)
                            {
                                try
                                {
                                    this.Cookies.Add(loadedCookies);
                                }
                                catch (Exception ex)
                                {
                                    // A rejected cookie collection is only logged; the new, empty
                                    // container stays in place.
                                    Logger.Log(ex.ToString());
                                }
                            }
                        }
                    }

                }
            };
            this.Navigating += WebView_Navigating;
            this.Navigated += WebView_Navigated;
            _usePadding = usePadding;
            this.HorizontalOptions = LayoutOptions.FillAndExpand;
            Center = center;
        }

        private void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            // Cookies are refreshed only if a container already exists, that is, after the cookie
            // branch of the source handler has run.
            if (this.Cookies != null)
            {
                this.Cookies = new CookieContainer();
                var loadedCookies = App.GetCookies(e.Url);
                if ( loadedCookies != null)
                {
                    try
                    {
                        this.Cookies.Add(loadedCookies);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex.ToString());
                    }
                }
            }
        }

        private void WebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(e.Url))
            {
                // File URLs and the exact URL of the current source are always allowed, so the
                // page's own load never reaches OnNavigateTo.
                if (e.Url.StartsWith("file://") || (this.Source != null && this.Source.GetType() == typeof(UrlWebViewSource) && ((UrlWebViewSource)this.Source).Url == e.Url))
                {
                    e.Cancel = false;
                    return;
                }
                e.Cancel = CheckNavigation(new Uri(e.Url));
            }
            else
            {
                // A blank URL is always cancelled.
                e.Cancel = true;
            }
        }

        public bool HasNavigateToEvent
        {
            get
            {
                return this.OnNavigateTo != null;
            }
        }

        /// <summary>
        /// Returns true to cancel. When link clicks are disallowed or no OnNavigateTo handler is
        /// attached, every navigation that reaches here is blocked.
        /// </summary>
        public bool CheckNavigation(Uri to)
        {
            if (this.AllowLinkKlick && this.OnNavigateTo != null)
            {
                // Anchor links are handled here by scrolling the nearest ScrollView ancestor
                // instead of navigating.
                if (to.ToString().StartsWith("scrollinapptoanchor://"))
                {
                    var link = to.ToString();
                    var abs_x = this.X;
                    var abs_y = this.Y;
                    ScrollView scrollView = null;
                    // Adds up the X/Y of each ancestor to find the view's offset. The walk stops
                    // below a MainPageViewContainer or the App, and it records the first
                    // ScrollView met.
                    if (this.Parent.GetType() != typeof(App))
                    {
                        var par = (VisualElement)this.Parent;
                        while (par != null)
                        {
                            abs_x += par.X;
                            abs_y += par.Y;
                            if (par.Parent.GetType() == typeof(MainPageViewContainer) || par.Parent.GetType() == typeof(App))
                            {
                                par = null;
                            }
                            else
                            {
                                if (scrollView == null && par.Parent.GetType() == typeof(ScrollView))
                                {
                                    scrollView = (ScrollView)par.Parent;
                                }
                                par = (VisualElement)par.Parent;
                            }
                        }
                    }

                    link = Regex.Replace(link, @"[^\d]", "");
                    int yPos = 0;
                    int.TryParse(link, out yPos);
                    if (scrollView != null && yPos > 0)
                    {
                        // Not awaited and not animated; the method returns immediately.
                        scrollView.ScrollToAsync(0, abs_y + yPos, false);
                    }
                    // The anchor link itself is always cancelled.
                    return true;
                }
                Logger.Log("CheckNavigation true");
                return this.OnNavigateTo(this, to);
            }
            Logger.Log("CheckNavigation false");
            return true;
        }

        /// <summary>
        /// Raises OnLoadStarted, if anyone subscribed, with a null Uri.
        /// </summary>
        public void HtmlLoadStarted()
        {
            this.OnLoadStarted?.Invoke(this, null);
        }
        /// <summary>
        /// Raises OnLoadFinished, if anyone subscribed, with a null Uri.
        /// </summary>
        public void HtmlLoadFinished()
        {
            this.OnLoadFinished?.Invoke(this, null);
        }

        public void ResizeWebView()
        {
            RefreshHeight();
        }

        public void RefreshHeight()
        {
        }
    }
}
