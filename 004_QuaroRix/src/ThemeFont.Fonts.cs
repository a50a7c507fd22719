namespace QuaroRix;

/// <summary>
/// The font families the theme starts with: the aliases MauiProgram registers for the app's
/// fonts, and the font-face rules that let styled web content use the same families.
/// </summary>
public partial class ThemeFont
{
    private string _regular = "PoppinsRegular";
    private string _bold = "PoppinsBold";
    private string _italic = "PoppinsItalic";
    private string _webfont = "@font-face { font-family: PoppinsRegular; src: url('PoppinsRegular.ttf'); } @font-face { font-family: PoppinsBold; src: url('PoppinsSemiBold.ttf'); } @font-face { font-family: PoppinsItalic; src: url('PoppinsItalic.ttf'); }";
}
