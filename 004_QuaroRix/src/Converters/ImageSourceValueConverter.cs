/*
 * Rewrites image URLs of getimage.ashx and getremoteimage.ashx handlers so they ask for a
 * thumbnail sized for the current screen, and converts such strings in bindings into a resized
 * URL, an ImageSource or a has-image flag. Convert passes the string and
 * PreferedWidth/PreferedHeight to getResizedImageUrl. That method scales the size by display
 * density, may round it to a predefined size, parses the query and rebuilds it with mode, size and
 * cropping. The public flags are combined with the per-call arguments, so one converter's settings
 * affect every URL it produces.
 */
using QuaroRix.Data;
using System.Globalization;
using System.Text.RegularExpressions;


namespace QuaroRix.Converters
{
    public class ImageSourceValueConverter : IValueConverter
	{
        /// <summary>
        /// When true, exact sizing applies on every call, because this field is OR'd with the
        /// useExaktSize argument.
        /// </summary>
        public bool UseExaktSize = false;

        /// <summary>
        /// Requested size in layout units; getResizedImageUrl multiplies it by the display density
        /// before rounding or use.
        /// </summary>
        public int PreferedWidth { get; set; }
        public int PreferedHeight { get; set; }

        /// <summary>
        /// Must be true together with the per-call useCentering argument for the URL to get
        /// cropping=CENTER.
        /// </summary>
        public bool UseCentering = true;

        /// <summary>
        /// Must be true together with the usePredefined argument for sizes to be rounded to
        /// PredefinedSizes.preDefinedImgSizes.
        /// </summary>
        public bool UsePredefined = true;

        public ImageSourceValueConverter()
        {
        }

        /// <summary>Asks for images of the given size (in layout units).</summary>
        public ImageSourceValueConverter(Size preferedSize)
        {
            // The casts truncate, so a width of 127.9 becomes 127.
            PreferedWidth = (int)preferedSize.Width;
            PreferedHeight = (int)preferedSize.Height;
        }

        private static readonly RegexOptions regexOptions = RegexOptions.Compiled;

        // example url: getimage.ashx?fileid=28625&mode=T&width=128&height=128&cropping=CENTER&cts=637122579832800000
        private static readonly Regex RegexUrl = new Regex(@"^([^\?]+)\?(((\w+)=([^&]+))&?)+", regexOptions);

        /// <summary>
        /// Returns null for null input. Returns the rewritten URL for a recognised handler URL with
        /// a usable id, and the unchanged currentUrl in every other case.
        /// </summary>
        public string getResizedImageUrl(string currentUrl, int width, int height, bool useCentering = true, bool usePredefined = true, bool useExaktSize = false)
        {
            if (currentUrl == null)
            {
                return null;
            }

            // The text 'ignorecenter' anywhere in the URL, even inside a value, turns off centre
            // cropping for this call.
            if (currentUrl.Contains("ignorecenter"))
            {
                useCentering = false;
            }




            // Converts layout units to pixels: with a density of 2, 128 × 128 becomes 256 × 256,
            // and fractional results are truncated.
            width = (int)(width * LayoutDimensions.Instance.appDisplayDensity);
            height = (int)(height * LayoutDimensions.Instance.appDisplayDensity);

            useExaktSize = useExaktSize || UseExaktSize;

            if (!useExaktSize)
            {

                if (usePredefined && UsePredefined)
                {
                    // Picks the smallest predefined size not below the width. FirstOrDefault gives
                    // 0 when none is large enough, and the check below then uses the last list
                    // entry. With a list of 64, 128 and 512, a width of 200 becomes 512, and so
                    // does 600.
                    int gemWidth = PredefinedSizes.preDefinedImgSizes.Where(w => w >= width).OrderBy(o  => o).FirstOrDefault();

                    if (gemWidth <= 0)
                    {
                        gemWidth = PredefinedSizes.preDefinedImgSizes.LastOrDefault();
                    }

                    // Height is rounded on its own, so the rounded pair need not keep the
                    // requested aspect ratio.
                    int gemHeight = PredefinedSizes.preDefinedImgSizes.Where(w => w >= height).OrderBy(o => o).FirstOrDefault();
                    if (gemHeight <= 0)
                    {
                        gemHeight = PredefinedSizes.preDefinedImgSizes.LastOrDefault();
                    }

                    width = gemWidth;
                    height = gemHeight;
                }
            }


            var centering = "";

            // Exact sizing turns centring off and selects the APPFEEDSTART cropping value instead.
            if (useExaktSize)
            {
                useCentering = false;
                centering = "APPFEEDSTART";
            }


            Match m = RegexUrl.Match(currentUrl);
            if (m.Success)
            {
                if (m.Groups.Count > 1)
                {
                    // GET IMAGE
                    if (m.Groups[1].Value.ToLower().EndsWith("getimage.ashx"))
                    {
                        int fileId = 0;
                        long cts = 0;
                        bool bl = false;
                        int i = 0;
                        // Keys are compared case-insensitively. Other keys, such as width, height
                        // or mode, are dropped and replaced by the recomputed values. A value that
                        // fails to parse leaves its variable at 0 or false.
                        for (; i < m.Groups[4].Captures.Count; i++)
                        {
                            if (m.Groups[4].Captures[i].Value.ToLower() == "fileid")
                            {
                                int.TryParse(m.Groups[5].Captures[i].Value, out fileId);
                            }
                            else if (m.Groups[4].Captures[i].Value.ToLower() == "cts")
                            {
                                long.TryParse(m.Groups[5].Captures[i].Value, out cts);
                            }
                            else if (m.Groups[4].Captures[i].Value.ToLower() == "bl")
                            {
                                bool.TryParse(m.Groups[5].Captures[i].Value, out bl);
                            }
                        }

                        // A fileid that is missing or unparseable leaves fileId at 0, so the URL
                        // falls through unchanged. Cropping is CENTER when both centring flags
                        // hold, APPFEEDSTART for exact size, and empty otherwise.
                        if (fileId != 0 && fileId != int.MinValue)
                        {
                            return String.Format("{0}?fileid={1}&mode=T&width={2}&height={3}&cropping={4}&cts={5}{6}", m.Groups[1].Value, fileId, width, height, (useCentering && UseCentering ? "CENTER" : (useExaktSize ? centering : "")), cts, bl ? "&bl=true" : "");
                        }
                    }

                    // GET REMOTE IMAGE
                    else if (m.Groups[1].Value.ToLower().EndsWith("getremoteimage.ashx"))
                    {
                        int objId = 0;
                        string id = null;
                        bool bl = false;
                        int i = 0;
                        for (; i < m.Groups[4].Captures.Count; i++)
                        {
                            if (m.Groups[4].Captures[i].Value.ToLower() == "objid")
                            {
                                int.TryParse(m.Groups[5].Captures[i].Value, out objId);
                            }
                            else if (m.Groups[4].Captures[i].Value.ToLower() == "id")
                            {
                                id = m.Groups[5].Captures[i].Value;
                            }
                            else if (m.Groups[4].Captures[i].Value.ToLower() == "bl")
                            {
                                bool.TryParse(m.Groups[5].Captures[i].Value, out bl);
                            }
                        }

                        // A remote image with a positive objid and a non-empty id keeps its id and
                        // gets only the new mode and size, without cts or cropping.
                        if (objId > 0 && !String.IsNullOrEmpty(id))
                        {
                            return String.Format("{0}?id={1}&objid={2}&mode=T&width={3}&height={4}{5}", m.Groups[1].Value, id, objId, width, height, bl ? "&bl=true" : "");
                        }
                        else
                        {
                            // Otherwise the query is read again as a fileid URL. bl is reset
                            // because the first loop may have set it. Here exact size gives an
                            // empty cropping value, since centring was already switched off above.
                            int fileId = 0;
                            long cts = 0;
                            bl = false;
                            i = 0;
                            for (; i < m.Groups[4].Captures.Count; i++)
                            {
                                if (m.Groups[4].Captures[i].Value.ToLower() == "fileid")
                                {
                                    int.TryParse(m.Groups[5].Captures[i].Value, out fileId);
                                }
                                else if (m.Groups[4].Captures[i].Value.ToLower() == "cts")
                                {
                                    long.TryParse(m.Groups[5].Captures[i].Value, out cts);
                                }
                                else if (m.Groups[4].Captures[i].Value.ToLower() == "bl")
                                {
                                    bool.TryParse(m.Groups[5].Captures[i].Value, out bl);
                                }
                            }

                            if (fileId != 0 && fileId != int.MinValue)
                            {
                                return String.Format("{0}?fileid={1}&mode=T&width={2}&height={3}&cropping={4}&cts={5}{6}", m.Groups[1].Value, fileId, width, height, (useCentering && UseCentering ? "CENTER" : ""), cts, bl ? "&bl=true" : "");
                            }
                        }
                    }
                }
            }

            return currentUrl;
        }


        /// <summary>
        /// Null input gives null for string and ImageSource targets and false for bool. A string
        /// gives a resized URL, a non-empty flag or an ImageSource. Every other value and target
        /// combination throws NotImplementedException.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
			{
				if (targetType == typeof(string))
				{
					return null;
				}

                if (targetType == typeof(bool))
                {
                    return false;
                }

                if (targetType == typeof(ImageSource))
                {
                    return null;
                }
            }
			else
			{
				if (value is string)
				{
					if (targetType == typeof(string))
					{
                        return getResizedImageUrl((string)value, PreferedWidth, PreferedHeight);
                    }

                    if (targetType == typeof(bool))
                    {
                        return !String.IsNullOrEmpty((string)value);
                    }

                    if (targetType == typeof(ImageSource))
                    {
                        // An empty string yields no image rather than a Uri. A non-empty string,
                        // including one returned unchanged, is passed to the Uri constructor and
                        // so must be an absolute URI.
                        if (String.IsNullOrEmpty((string)value))
                        {
                            return null;
                        }

                        return ImageSource.FromUri(new Uri(getResizedImageUrl((string)value, PreferedWidth, PreferedHeight)));
                    }
				}
			}

			throw new NotImplementedException();
		}

		/// <summary>
		/// Converting back throws, so bindings that use this converter have to be one-way.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
        }
    }
}
