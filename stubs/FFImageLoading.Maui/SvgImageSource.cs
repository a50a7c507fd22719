// Stand-in of FFImageLoading.Maui's SvgImageSource: the SVG file's text with the given strings (e.g. colours) replaced, as an image stream.
using System.Text;

namespace FFImageLoading.Maui
{
    public class SvgImageSource : StreamImageSource
    {
        /// <summary>An SVG file of the app package (or a path), read when the image is loaded.</summary>
        public SvgImageSource(string file, int vectorWidth, int vectorHeight, bool useDipUnits, Dictionary<string, string> replaceStringMap = null)
            : this(ImageSource.FromFile(file), vectorWidth, vectorHeight, useDipUnits, replaceStringMap)
        {
        }

        public SvgImageSource(ImageSource source, int vectorWidth, int vectorHeight, bool useDipUnits, Dictionary<string, string> replaceStringMap = null)
        {
            ImageSource = source;
            VectorWidth = vectorWidth;
            VectorHeight = vectorHeight;
            UseDipUnits = useDipUnits;
            ReplaceStringMap = replaceStringMap ?? new Dictionary<string, string>();
            // In this stub, Stream yields the SVG text itself as UTF-8 bytes, and VectorWidth,
            // VectorHeight and UseDipUnits are only stored; FFImageLoading instead renders the SVG
            // to a bitmap of that size.
            Stream = OpenAsync;
        }

        public ImageSource ImageSource { get; }
        public int VectorWidth { get; }
        public int VectorHeight { get; }
        public bool UseDipUnits { get; }
        public Dictionary<string, string> ReplaceStringMap { get; }

        /// <summary>The SVG text with every key of ReplaceStringMap replaced by its value.</summary>
        public async Task<string> GetSvgTextAsync(CancellationToken token = default)
        {
            string text;
            switch (ImageSource)
            {
                case FileImageSource file:
                    using (var stream = File.Exists(file.File) ? File.OpenRead(file.File) : await FileSystem.OpenAppPackageFileAsync(file.File))
                    using (var reader = new StreamReader(stream))
                        text = await reader.ReadToEndAsync(token);
                    break;
                case StreamImageSource streamSource:
                    using (var stream = await streamSource.Stream(token))
                    using (var reader = new StreamReader(stream))
                        text = await reader.ReadToEndAsync(token);
                    break;
                case UriImageSource uri:
                    using (var client = new HttpClient())
                        text = await client.GetStringAsync(uri.Uri, token);
                    break;
                default:
                    throw new NotSupportedException("SVG source " + ImageSource?.GetType().Name);
            }
            foreach (var pair in ReplaceStringMap)
                text = text.Replace(pair.Key, pair.Value, StringComparison.OrdinalIgnoreCase);
            return text;
        }

        async Task<Stream> OpenAsync(CancellationToken token) => new MemoryStream(Encoding.UTF8.GetBytes(await GetSvgTextAsync(token)));
    }
}
