// Run from the start with the launcher: a gem2go link reached inside the app (a scanned QR code) opens its entry.
using System.Runtime.InteropServices;
using SkiaSharp;
using Xunit;

namespace Gem2Go.Tests;

public class InAppLinksTests : IClassFixture<AppHeadFixture>
{
    readonly AppHeadFixture app;

    public InAppLinksTests(AppHeadFixture app) { this.app = app; }

    [Fact]
    public void AScannedQrCodeWithANewsLinkOpensThatNews()
    {
        string device = app.NewDevice(), code = device + "-qr.png";
        // The QR code holds a gem2go news link; 300 pixels with a margin of 2.
        var pixels = new ZXing.BarcodeWriterPixelData { Format = ZXing.BarcodeFormat.QR_CODE, Options = new ZXing.Common.EncodingOptions { Width = 300, Height = 300, Margin = 2 } }.Write("gem2go://detailview?category=news&onr=5001");
        using (var bitmap = new SKBitmap(pixels.Width, pixels.Height, SKColorType.Bgra8888, SKAlphaType.Premul))
        {
            // The bitmap is sized from the writer's pixel data, so the copied bytes fill its
            // buffer.
            Marshal.Copy(pixels.Pixels, 0, bitmap.GetPixels(), pixels.Pixels.Length);
            File.WriteAllBytes(code, bitmap.Encode(SKEncodedImageFormat.Png, 100).ToArray());
        }

        // The scan entry is tapped again after the permission is granted, then the camera reads
        // the image file.
        string output = app.RunOn(device, "wait Quicklinks", "tap Erkunden", "tap \ue5e9", "tap QR-Code scannen", "grant", "tap QR-Code scannen", "camera " + code);

        // The news page's HTML appears after the camera step.
        Assert.Contains("<html Der Spielplatz am Seeufer", AppHeadFixture.After(output, "camera " + code));
    }
}
