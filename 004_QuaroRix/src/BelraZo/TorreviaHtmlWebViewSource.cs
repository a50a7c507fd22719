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
}
