using Microsoft.Maui.Devices;

namespace QuaroRix.BelraZo;

/// <summary>
/// HtmlWebViewSource für eine einheitliche, interne Darstellung auf diversen Browsern und mobilen Geräten
/// </summary>	
public class TorreviaHtmlWebViewSource : HtmlWebViewSource
{
    /// <summary>
    /// Font scale must still be multiplied by reduzeFaktor before use.
    /// </summary>
    double scaleFactorFont; // muss mit _layoutDimension.reduzeFaktor multipliziert werden
    /// <summary>
    /// Start empty so any concatenation into the page adds nothing by default.
    /// </summary>
    string styleSettings = "";
    string additionalJs = "";

    /// <summary>
    /// Wraps the body HTML into a page with the app's font, text and link colours on the given
    /// background; usePadding adds the content margins, center centres the text, and
    /// extraScripts goes into the head.
    /// </summary>
    public TorreviaHtmlWebViewSource(string htmlBody, Color backgroundColor, bool usePadding, bool center, string extraScripts)
    {
        var layoutLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
        scaleFactorFont = layoutLabel.FontSize;
        additionalJs = extraScripts ?? "";
        var fontSize = (scaleFactorFont * LayoutDimensions.Instance.reduzeFaktor).ToString(System.Globalization.CultureInfo.InvariantCulture);
        var padding = usePadding ? LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft).ToString(System.Globalization.CultureInfo.InvariantCulture) : "0";
        styleSettings = "body{margin:0;padding:0 " + padding + "px;font-family:'" + layoutLabel.FontFamily + "',sans-serif;font-size:" + fontSize + "px;"
            + "color:" + ThemeColor.Instance.ColorDetailText.ToArgbHex() + ";background-color:" + (backgroundColor ?? Colors.Transparent).ToArgbHex() + ";"
            + (center ? "text-align:center;" : "") + "word-wrap:break-word;}"
            + "a{color:" + ThemeColor.Instance.ColorPrimary.ToArgbHex() + ";}img,iframe,video{max-width:100%;height:auto;}";
        Html = "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><meta name=\"viewport\" content=\"width=device-width, initial-scale=1\">"
            + "<style>" + styleSettings + "</style>" + additionalJs + "</head><body>" + htmlBody + "</body></html>";
    }
}
