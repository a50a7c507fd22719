// Stand-in of ZXing.Net.Maui.Controls: a view that draws Value as a barcode (encoded by ZXing.Net) and a camera reader view fed with frames.
using ZXing.Common;
using ZXing.Net.Maui;

namespace ZXing.Net.Maui.Controls
{
    /// <summary>Draws Value as a barcode of Format, its modules scaled to the view.</summary>
    public class BarcodeGeneratorView : GraphicsView, IDrawable
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(string), typeof(BarcodeGeneratorView), null, propertyChanged: Redraw);
        public static readonly BindableProperty FormatProperty =
            BindableProperty.Create(nameof(Format), typeof(BarcodeFormat), typeof(BarcodeGeneratorView), BarcodeFormat.QrCode, propertyChanged: Redraw);
        public static readonly BindableProperty BarcodeMarginProperty =
            BindableProperty.Create(nameof(BarcodeMargin), typeof(int), typeof(BarcodeGeneratorView), 1, propertyChanged: Redraw);

        public BarcodeGeneratorView() => Drawable = this;

        public string Value { get => (string)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public BarcodeFormat Format { get => (BarcodeFormat)GetValue(FormatProperty); set => SetValue(FormatProperty, value); }
        /// <summary>Quiet zone around the code, in modules.</summary>
        public int BarcodeMargin { get => (int)GetValue(BarcodeMarginProperty); set => SetValue(BarcodeMarginProperty, value); }

        static void Redraw(BindableObject b, object o, object n) => ((BarcodeGeneratorView)b).Invalidate();

        /// <summary>The module matrix of Value (null when there is no value).</summary>
        BitMatrix Encode()
        {
            if (string.IsNullOrEmpty(Value)) return null;
            var hints = new Dictionary<EncodeHintType, object> { [EncodeHintType.MARGIN] = BarcodeMargin, [EncodeHintType.CHARACTER_SET] = "UTF-8" };
            return new MultiFormatWriter().encode(Value, Format.ToZXing(), 0, 0, hints);
        }

        public void Draw(ICanvas canvas, RectF rect)
        {
            var matrix = Encode();
            if (matrix == null || matrix.Width == 0 || matrix.Height == 0) return;
            float cell = Math.Min(rect.Width / matrix.Width, rect.Height / matrix.Height);
            float left = rect.Left + (rect.Width - cell * matrix.Width) / 2, top = rect.Top + (rect.Height - cell * matrix.Height) / 2;
            canvas.FillColor = Colors.Black;
            for (int y = 0; y < matrix.Height; y++)
                for (int x = 0; x < matrix.Width; x++)
                    if (matrix[x, y]) canvas.FillRectangle(left + x * cell, top + y * cell, cell, cell);
        }
    }

    /// <summary>
    /// The camera view of the reader. There is no camera here: the host feeds it frames (grey values),
    /// which ZXing.Net decodes; a found code raises BarcodesDetected while IsDetecting.
    /// </summary>
    public class CameraBarcodeReaderView : View
    {
        public static readonly BindableProperty IsDetectingProperty =
            BindableProperty.Create(nameof(IsDetecting), typeof(bool), typeof(CameraBarcodeReaderView), true);

        public event EventHandler<BarcodeDetectionEventArgs> BarcodesDetected;

        public bool IsDetecting { get => (bool)GetValue(IsDetectingProperty); set => SetValue(IsDetectingProperty, value); }

        /// <summary>A camera frame of 8-bit grey values, row by row; returns what was detected.</summary>
        public BarcodeResult[] DeliverFrame(byte[] luminance, int width, int height)
        {
            if (!IsDetecting) return Array.Empty<BarcodeResult>();
            var reader = new BarcodeReaderGeneric { Options = new DecodingOptions { TryHarder = true } };
            var found = reader.DecodeMultiple(new RGBLuminanceSource(luminance, width, height, RGBLuminanceSource.BitmapFormat.Gray8));
            var results = (found ?? Array.Empty<Result>()).Select(BarcodeResult.FromZXing).ToArray();
            if (results.Length > 0) BarcodesDetected?.Invoke(this, new BarcodeDetectionEventArgs(results));
            return results;
        }
    }
}
