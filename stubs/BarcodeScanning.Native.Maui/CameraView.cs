// Stand-in of BarcodeScanning.Native.Maui: the camera view; the host feeds it frames, which ZXing.Net decodes, and found codes raise OnDetectionFinished.
using ZXing;
using ZXing.Common;

namespace BarcodeScanning
{
    /// <summary>
    /// Only QRCode exists in this stub; the library's BarcodeFormats also names many other formats,
    /// such as Code128 and Ean13.
    /// </summary>
    [Flags]
    public enum BarcodeFormats { None = 0, QRCode = 1 }

    /// <summary>
    /// This stub's result keeps only raw value and bytes; the library's result also carries the
    /// display value, format and bounding boxes.
    /// </summary>
    public class BarcodeResult
    {
        public string RawValue { get; init; }
        public byte[] RawBytes { get; init; }
    }

    public class OnDetectionFinishedEventArg : EventArgs
    {
        public OnDetectionFinishedEventArg(IReadOnlyList<BarcodeResult> barcodeResults) => BarcodeResults = barcodeResults;
        public IReadOnlyList<BarcodeResult> BarcodeResults { get; }
    }

    /// <summary>The camera preview. While CameraEnabled, every frame delivered by the host is decoded.</summary>
    public class CameraView : View
    {
        static readonly (BarcodeFormats Own, ZXing.BarcodeFormat ZXing)[] formatMap =
        {
            (BarcodeFormats.QRCode, ZXing.BarcodeFormat.QR_CODE),
        };

        public static readonly BindableProperty CameraEnabledProperty =
            BindableProperty.Create(nameof(CameraEnabled), typeof(bool), typeof(CameraView), false);
        public static readonly BindableProperty BarcodeSymbologiesProperty =
            BindableProperty.Create(nameof(BarcodeSymbologies), typeof(BarcodeFormats), typeof(CameraView), BarcodeFormats.QRCode);

        public event EventHandler<OnDetectionFinishedEventArg> OnDetectionFinished;

        public bool CameraEnabled { get => (bool)GetValue(CameraEnabledProperty); set => SetValue(CameraEnabledProperty, value); }
        public BarcodeFormats BarcodeSymbologies { get => (BarcodeFormats)GetValue(BarcodeSymbologiesProperty); set => SetValue(BarcodeSymbologiesProperty, value); }

        /// <summary>A camera frame of 8-bit grey values, row by row; returns the codes found in it.</summary>
        public IReadOnlyList<BarcodeResult> DeliverFrame(byte[] luminance, int width, int height)
        {
            if (!CameraEnabled) return Array.Empty<BarcodeResult>();
            var reader = new BarcodeReaderGeneric
            {
                Options = new DecodingOptions
                {
                    TryHarder = true,
                    PossibleFormats = formatMap.Where(m => BarcodeSymbologies.HasFlag(m.Own)).Select(m => m.ZXing).ToList(),
                },
            };
            var found = reader.DecodeMultiple(new RGBLuminanceSource(luminance, width, height, RGBLuminanceSource.BitmapFormat.Gray8)) ?? Array.Empty<Result>();
            var results = found.Select(r => new BarcodeResult
            {
                RawValue = r.Text,
                RawBytes = r.RawBytes,
            }).ToList();
            if (results.Count > 0) OnDetectionFinished?.Invoke(this, new OnDetectionFinishedEventArg(results));
            return results;
        }
    }
}
