// Stand-in of ZXing.Net.Maui's barcode types: formats, results and the detection event, mapped onto ZXing.Net's.
namespace ZXing.Net.Maui
{
    /// <summary>
    /// Only QR codes exist here, while ZXing.Net.Maui's BarcodeFormat also lists other symbologies.
    /// </summary>
    public enum BarcodeFormat { QrCode }

    static class BarcodeFormatExtensions
    {
        public static ZXing.BarcodeFormat ToZXing(this BarcodeFormat format) => format switch
        {
            BarcodeFormat.QrCode => ZXing.BarcodeFormat.QR_CODE,
            _ => throw new NotSupportedException(format.ToString()),
        };
    }

    public class BarcodeResult
    {
        public string Value { get; init; }
        public byte[] Raw { get; init; }
        public PointF[] PointsOfInterest { get; init; } = Array.Empty<PointF>();

        internal static BarcodeResult FromZXing(ZXing.Result result) => new BarcodeResult
        {
            Value = result.Text,
            Raw = result.RawBytes,
            PointsOfInterest = (result.ResultPoints ?? Array.Empty<ResultPoint>()).Where(p => p != null).Select(p => new PointF(p.X, p.Y)).ToArray(),
        };
    }

    public class BarcodeDetectionEventArgs : EventArgs
    {
        public BarcodeDetectionEventArgs(BarcodeResult[] results) => Results = results;
        public BarcodeResult[] Results { get; }
    }
}
