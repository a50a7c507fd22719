// Most of the shared code names Tools without importing QuaroRix.Data, some as QuaroRix.Data.Tools:
// both reach the one class.
global using Tools = QuaroRix.Data.Tools;

using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Markdig;

namespace QuaroRix.Data
{
    /// <summary>
    /// App-wide helpers and the state the screens share (the open municipality, its menu, the
    /// world the user is in). The parts that need the data layer are in Tools.Data.cs.
    /// </summary>
    public partial class Tools
    {
        /// <summary>The "worlds" the app can switch into; each has its own action colours.</summary>
        public enum Worlds { Default, Bonuswelt, Talberex, Gemeindekarte }

        public static Worlds eWorlds = Worlds.Default;

        /// <summary>
        /// Colours of the open municipality: its configuration's background colour is the primary
        /// colour, its light and dark text colours are the action colour of each mode; the standard
        /// red while none is open or it sets none.
        /// </summary>
        public static Color PrimaryLight => GemeindeColor(instanceConfig?.BackgroundColor, "CB0037");
        public static Color PrimaryDark => GemeindeColor(instanceConfig?.BackgroundColor, "CB0037");
        public static Color LightAction => GemeindeColor(instanceConfig?.LightTextColor, "CB0037");
        public static Color DarkAction => GemeindeColor(instanceConfig?.DarkTextColor, "FF0046");

        static Color GemeindeColor(string value, string standard)
        {
            Color color = instanceConfig?.getColor(value);
            return color == null || color == Colors.Transparent ? Color.FromArgb(standard) : color;
        }

        /// <summary>Insets of the screen the content must keep clear of (notch, home bar).</summary>
        public static Thickness safeArea;

        /// <summary>One id per app run, created on first use by the trackers.</summary>
        public static Guid SessionId = Guid.Empty;

        public static int idleTimeout;
        public static AutoResetEvent areIdleTimer;
        public static bool KioskEndTask;
        /// <summary>reduzeFaktor of a kiosk shown in full screen: 1, or less to shrink the app into the screen.</summary>
        public static double KioskFullScreenFaktor = 1;
        public static bool MediaElementPlaying;
        public static bool IsBonusWorld => eWorlds == Worlds.Bonuswelt;
        public static bool IsTalberexWorld => eWorlds == Worlds.Talberex;
        public static bool IsGemeindekarteWorld => eWorlds == Worlds.Gemeindekarte;
        /// <summary>Set when a screen that needs a login was asked for: the login opens first.</summary>
        public static bool redirectToLogin;
        /// <summary>Seconds a photo of the kiosk slideshow stays before the next one.</summary>
        public static int nextFotoTimer;
        /// <summary>The reduced app (no login, no personal content): the open municipality has no app of its own.</summary>
        public static bool IsLight => instanceConfig != null && !instanceConfig.HasApp;
        public static bool ShowRating;
        public static bool reloadProfilImage;
        public static bool aliveTrigger;
        public static bool preFillTrigger;
        /// <summary>Names of the chat assistant in the open municipality, set with its configuration.</summary>
        public static string CopilotText;
        public static string Gem2GoCopilotText;
        /// <summary>Set when the push tags have been synchronised with the server.</summary>
        public static AutoResetEvent arePushTagSync;

        static View newNotificationsIndicator;
        /// <summary>Visible while there are unread messages: the bottom bar's dot binds to its IsVisible.</summary>
        public static View hasNewNotificationsIndicator => newNotificationsIndicator ??= new ContentView { IsVisible = false };

        /// <summary>Devices before Android 11 (API 30) get images pre-blurred by the server.</summary>
        public static bool IsAndroidLowerAp30()
        {
            return DeviceInfo.Platform == DevicePlatform.Android && App.SDKVersion != null && App.SDKVersion() < 30;
        }

        /// <summary>Numbers in the server's data are written with a decimal point.</summary>
        public static IFormatProvider numberFormatProvider = CultureInfo.InvariantCulture;

        static readonly MarkdownPipeline markdownPipeline = new MarkdownPipelineBuilder().UseAdvancedExtensions().Build();

        /// <summary>Markdown (as the chat answers come) to HTML, e.g. "**a**" gives "&lt;p&gt;&lt;strong&gt;a&lt;/strong&gt;&lt;/p&gt;\n".</summary>
        public static string ConvertMarkdownToHtml(string markdown)
        {
            return string.IsNullOrEmpty(markdown) ? string.Empty : Markdown.ToHtml(markdown, markdownPipeline);
        }

        /// <summary>Replaces only the last occurrence of find; the text is returned unchanged without one.</summary>
        public static string ReplaceLastOccurrence(string source, string find, string replace)
        {
            int place = source.LastIndexOf(find, StringComparison.Ordinal);
            return place < 0 ? source : source.Remove(place, find.Length).Insert(place, replace);
        }

        /// <summary>
        /// Decodes quoted-printable text (as vCard fields come): "=C3=BC" in UTF-8 gives "ü", a
        /// soft line break "=" at a line end is dropped.
        /// </summary>
        public static string DecodeQuotedPrintable(string input, string charSet)
        {
            if (string.IsNullOrEmpty(input))
                return input;
            Encoding encoding = Encoding.GetEncoding(charSet);
            input = Regex.Replace(input, "=\r?\n", "");
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < input.Length; i++)
            {
                if (input[i] == '=' && i + 2 < input.Length && Uri.IsHexDigit(input[i + 1]) && Uri.IsHexDigit(input[i + 2]))
                {
                    bytes.Add(Convert.ToByte(input.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                    bytes.AddRange(encoding.GetBytes(input[i].ToString()));
            }
            return encoding.GetString(bytes.ToArray());
        }

        /// <summary>
        /// HTML that plays a video inside a web view of the given size: YouTube and Vimeo links are
        /// turned into their players' embed addresses (e.g. youtu.be/abc gives
        /// https://www.youtube.com/embed/abc), other links are embedded as they are. Empty without a link.
        /// </summary>
        public static string GetVideoUrlForWebView(string url, double width, double height, bool autoplay = false)
        {
            if (string.IsNullOrEmpty(url))
                return string.Empty;
            string src = url;
            Match youTube = Regex.Match(url, @"(?:youtube\.com/(?:watch\?(?:.*&)?v=|embed/|shorts/)|youtu\.be/)([A-Za-z0-9_-]+)");
            Match vimeo = Regex.Match(url, @"vimeo\.com/(?:video/)?(\d+)");
            if (youTube.Success)
                src = "https://www.youtube.com/embed/" + youTube.Groups[1].Value;
            else if (vimeo.Success)
                src = "https://player.vimeo.com/video/" + vimeo.Groups[1].Value;
            if (autoplay)
                src += (src.Contains('?') ? "&" : "?") + "autoplay=1" + (youTube.Success || vimeo.Success ? "&mute=1" : "");
            return string.Format(CultureInfo.InvariantCulture, "<iframe width=\"{0:0}\" height=\"{1:0}\" src=\"{2}\" frameborder=\"0\" allow=\"autoplay; fullscreen\" allowfullscreen></iframe>", width, height, src);
        }

        /// <summary>Text of a caption without markup and surplus white space.</summary>
        public static string CleanupString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return Regex.Replace(Regex.Replace(text, "<[^>]+>", " "), @"\s+", " ").Trim();
        }

        /// <summary>
        /// The icon of a chat reference marker: "[R1]" ... "[R9]" (also "[r3]") give the numbers 1 to 9
        /// in a circle, a higher number keeps its marker; text that is no marker gives an empty string.
        /// </summary>
        public static string GetReferenceIcon(string reference)
        {
            Match match = Regex.Match(reference ?? "", @"^\[R(\d+)\]$", RegexOptions.IgnoreCase);
            if (!match.Success)
                return string.Empty;
            int number = int.Parse(match.Groups[1].Value);
            return number >= 1 && number <= 9 ? char.ConvertFromUtf32(0xE0EE + number - 1) : reference;
        }

        /// <summary>
        /// FontAwesome glyphs sit lower than their box on some platforms: the label's height is
        /// fixed to its font size so it lines up with the text beside it.
        /// </summary>
        public static void FixFontawesomeHeight(Label label)
        {
            if (label != null && label.FontSize > 0)
                label.HeightRequest = label.FontSize * 1.2;
        }

        /// <summary>Closes the info sheet shown modally over the window, when one is open.</summary>
        public static async Task safePopModalInfoSheetAsync()
        {
            INavigation navigation = Application.Current?.Windows.FirstOrDefault()?.Page?.Navigation;
            if (navigation != null && navigation.ModalStack.Count > 0)
                await navigation.PopModalAsync();
        }

        /// <summary>Writes the stack of view containers to the log (debugging of navigation).</summary>
        public void printViewContainerInfo<T>(string action, IList<T> viewContainers)
        {
            Logger.Log($"ViewContainers {action}: {viewContainers?.Count.ToString() ?? "null"}");
        }

        public void LogViewContainerStatus<T>(IList<T> viewContainers, string caller)
        {
            Logger.Log($"ViewContainers at {caller}: {viewContainers?.Count.ToString() ?? "null"}");
        }
    }
}
