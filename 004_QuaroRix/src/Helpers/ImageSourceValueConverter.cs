/*
 * Turns image URLs bound from the UI into sized thumbnail URLs. Convert passes string values to
 * getResizedImageUrl with PreferedWidth and PreferedHeight, or maps them to a bool or an
 * ImageSource. getResizedImageUrl scales the size by display density, may snap it to a predefined
 * size, then splits the URL with RegexUrl and rebuilds it for getimage.ashx or getremoteimage.ashx
 * paths; any other URL comes back unchanged. UseCentering and UsePredefined are ANDed with the
 * matching arguments, while UseExaktSize is ORed in.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using QuaroRix.Data;

namespace QuaroRix.Helpers
{
    public class ImageSourceValueConverter : IValueConverter
    {
        private static readonly RegexOptions regexOptions = RegexOptions.Compiled;
        /// <summary>
        /// Group 1 is everything before the first '?', and each key=value pair adds one capture to
        /// group 4 (key) and group 5 (value) at the same index; e.g.
        /// "host/getimage.ashx?fileid=12&amp;cts=99" gives keys fileid, cts and values 12, 99.
        /// </summary>
        private static readonly Regex RegexUrl = new Regex(@"^([^\?]+)\?(((\w+)=([^&]+))&?)+", regexOptions);

        public bool UseCentering = true;

        public bool UsePredefined = true;

        /// <summary>
        /// Because it is ORed with the argument, setting it forces exact sizing on every call.
        /// </summary>
        public bool UseExaktSize = false;

        /// <summary>
        /// Logical sizes used by Convert and multiplied by display density; left at 0, snapping
        /// picks the first ascending predefined size that is at least 0.
        /// </summary>
        public int PreferedWidth { get; set; }

        public int PreferedHeight { get; set; }

        public string getResizedImageUrl(string currentUrl, int width, int height, bool useCentering = true, bool usePredefined = true, bool useExaktSize = false)
        {
            if (currentUrl == null)
                return null;

            // Case-sensitive substring test on the whole URL, so "ignorecenter" in the path or
            // query turns centering off.
            if(currentUrl.Contains("ignorecenter"))
                useCentering = false;

            // The cast truncates: 151 logical pixels at density 1.5 give (int)226.5 = 226.
            width = (int)(width * LayoutDimensions.Instance.appDisplayDensity);
            height = (int)(height * LayoutDimensions.Instance.appDisplayDensity);
            useExaktSize = useExaktSize || UseExaktSize;

            // & binds tighter than &&, so this reads (!useExaktSize & usePredefined) &&
            // UsePredefined: snapping runs only without exact sizing and with both predefined
            // switches on.
            if (!useExaktSize & usePredefined && UsePredefined)
            {
                // the nearest bigger defined width. if that wid is lower than the wid parameter then return the higher predef width.
                var currentWidth = PredefinedSizes.preDefinedImgSizes.Where(w => w >= width).OrderBy(o => o).FirstOrDefault();
                // FirstOrDefault gives 0 when no predefined size is large enough, so the list's
                // last entry is used; e.g. with sizes 240, 320, 480 a width of 300 becomes 320 and
                // 600 becomes 480.
                if (currentWidth <= 0)
                {
                    currentWidth = PredefinedSizes.preDefinedImgSizes.LastOrDefault();
                }

                var currentHeight = PredefinedSizes.preDefinedImgSizes.Where(w => w >= height).OrderBy(o => o).FirstOrDefault();
                if (currentHeight <= 0)
                {
                    currentHeight = PredefinedSizes.preDefinedImgSizes.LastOrDefault();
                }

                width = currentWidth;
                height = currentHeight;
            }

            var appprefix = "";
            // Exact sizing also turns centering off, so the getimage.ashx rewrite below gets
            // cropping=APPFEEDSTART instead of CENTER or empty.
            if (useExaktSize)
            {
                useCentering = false;
                appprefix = "APPFEEDSTART";
            }

            var mRegForUrl = RegexUrl.Match(currentUrl);
            // Without a '?' followed by a key=value pair the match fails and the URL is returned
            // as is.
            if (mRegForUrl.Success && mRegForUrl.Groups.Count > 1)
            {
                // The path test ignores case; the rebuilt URL keeps the path but drops every query
                // key except fileid and cts.
                var isCitizenportal = mRegForUrl.Groups[1].Value.ToLower().EndsWith("getimage.ashx");
                if (isCitizenportal)
                {
                    var fileid = 0;
                    long cts = 0;
                    // A repeated key keeps its last value, and TryParse leaves 0 for a bad value.
                    for (int i = 0; i < mRegForUrl.Groups[4].Captures.Count; i++)
                    {
                        if (mRegForUrl.Groups[4].Captures[i].Value.ToLower() == "fileid")
                            int.TryParse(mRegForUrl.Groups[5].Captures[i].Value, out fileid);
                        else if (mRegForUrl.Groups[4].Captures[i].Value.ToLower() == "cts")
                            long.TryParse(mRegForUrl.Groups[5].Captures[i].Value, out cts);
                    }

                    // A missing or unparsable fileid stays 0 and skips the rewrite; since a path
                    // cannot end with both names, the original URL is then returned.
                    if (fileid != 0 && fileid != Int32.MinValue)
                    {
                        return string.Format(
                       "{0}?fileid={1}&mode=T&width={2}&height={3}&cropping={4}&cts={5}",
                       mRegForUrl.Groups[1].Value, fileid, width, height, useCentering && UseCentering ? "CENTER" : useExaktSize ? appprefix : "", cts);
                    }
                }

                var isRemoteImageMgmnt = mRegForUrl.Groups[1].Value.ToLower().EndsWith("getremoteimage.ashx");
                if (isRemoteImageMgmnt)
                {
                    var objid = 0;
                    string id = null;


                    for (int i = 0; i < mRegForUrl.Groups[4].Captures.Count; i++)
                    {
                        if (mRegForUrl.Groups[4].Captures[i].Value.ToLower() == "objid")
                            int.TryParse(mRegForUrl.Groups[5].Captures[i].Value, out objid);
                        else if (mRegForUrl.Groups[4].Captures[i].Value.ToLower() == "id")
                            id = mRegForUrl.Groups[5].Captures[i].Value;
                    }

                    // Needs objid above 0 and a non-empty id; this form carries no cropping or
                    // cts.
                    if (objid > 0 && !string.IsNullOrEmpty(id))
                    {
                        return string.Format(
                       "{0}?id={1}&objid={2}&mode=T&width={3}&height={4}",
                       mRegForUrl.Groups[1].Value, id, objid, width, height);
                    }
                    else
                    {
                        // Falls back to fileid and cts as in the getimage.ashx branch, but
                        // cropping is only CENTER or empty, never the exact-size prefix.
                        var _fileid = 0;
                        long cts = 0;
                        for (int i = 0; i < mRegForUrl.Groups[4].Captures.Count; i++)
                        {
                            if (mRegForUrl.Groups[4].Captures[i].Value.ToLower() == "fileid")
                                int.TryParse(mRegForUrl.Groups[5].Captures[i].Value, out _fileid);
                            else if (mRegForUrl.Groups[4].Captures[i].Value.ToLower() == "cts")
                                long.TryParse(mRegForUrl.Groups[5].Captures[i].Value, out cts);
                        }

                        if (_fileid != 0 && _fileid != Int32.MinValue)
                        {
                            return string.Format(
                           "{0}?fileid={1}&mode=T&width={2}&height={3}&cropping={4}&cts={5}",
                           mRegForUrl.Groups[1].Value, _fileid, width, height, useCentering && UseCentering ? "CENTER" : "", cts);
                        }
                    }
                }
            }
            return currentUrl;
        }

        /// <summary>
        /// A null value gives null for string and ImageSource targets and false for bool; any other
        /// value type or target type reaches the NotImplementedException.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                if (targetType == typeof(string))
                    return null;
                else if (targetType == typeof(bool))
                    return false;
                else if (targetType == typeof(Microsoft.Maui.Controls.ImageSource))
                    return null;
            }
            else if (value is string)
            {
                if (targetType == typeof(string))
                    return getResizedImageUrl((string)value, PreferedWidth, PreferedHeight);
                else if (targetType == typeof(bool))
                    return !string.IsNullOrEmpty((string)value);
                else if (targetType == typeof(Microsoft.Maui.Controls.ImageSource))
                    return Microsoft.Maui.Controls.ImageSource.FromUri(new Uri(getResizedImageUrl((string)value, PreferedWidth, PreferedHeight)));
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// One-way converter: any binding that writes back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
