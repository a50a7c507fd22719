using QuaroRix;
using QuaroRix.Data;
using Xunit;

namespace Gem2Go.Tests;

public class AppWideTests
{
    [Fact]
    public void DeepLinkIsReadIntoTheContentItOpens()
    {
        App.AppStartParameter param = Tools.GetStartParameter("gem2go://detailview?category=news&onr=5&onrgnr=7&gnr=42");
        Assert.Equal(Gem2GoHttpConnection.Gem2GoFunktion.news, param.Funktion);
        Assert.Equal((42, 5, 7), (param.Gnr, param.Onr, param.OnrGnr));

        // A fragment instead of a query, and a second "?" inside the link, as the content writes them.
        Assert.Equal(Gem2GoHttpConnection.Gem2GoFunktion.lebenslage, Tools.GetStartParameter("gem2go:///#category=lebenslage&gnr=3").Funktion);
        App.AppStartParameter gelbeSeite = Tools.GetStartParameter("gem2go://detailview?category=gelbeseite?onr=8&gnr=9");
        Assert.Equal((Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite, 8, 9), (gelbeSeite.Funktion, gelbeSeite.Onr, gelbeSeite.Gnr));

        // A link without a known function only switches the municipality; no link opens the start.
        Assert.Equal(Gem2GoHttpConnection.Gem2GoFunktion.undefined, Tools.GetStartParameter("gem2go://open?category=nosuchthing&gnr=4").Funktion);
        Assert.Null(Tools.GetStartParameter(null));
    }

    [Fact]
    public void TileFunctionIsReadFromItsFunctionText()
    {
        Assert.Equal(Gem2GoHttpConnection.Gem2GoFunktion.news, Tools.GetFunktion("news?typ=3"));
        Assert.Equal(Gem2GoHttpConnection.Gem2GoFunktion.undefined, Tools.GetFunktion("12"));
        Assert.Equal(Gem2GoHttpConnection.Gem2GoFunktion.undefined, Tools.GetFunktion((string)null));
    }

    [Fact]
    public void VideoLinksBecomeTheirPlayersEmbedAddress()
    {
        Assert.Contains("src=\"https://www.youtube.com/embed/abc_1\"", Tools.GetVideoUrlForWebView("https://www.youtube.com/watch?v=abc_1&t=3", 320, 180));
        Assert.Contains("src=\"https://www.youtube.com/embed/xyz?autoplay=1&mute=1\"", Tools.GetVideoUrlForWebView("https://youtu.be/xyz", 320, 180, true));
        Assert.Contains("src=\"https://player.vimeo.com/video/4711\"", Tools.GetVideoUrlForWebView("https://vimeo.com/4711", 320, 180));
        Assert.Contains("width=\"320\" height=\"187\" src=\"https://gemeinde.test/film.mp4\"", Tools.GetVideoUrlForWebView("https://gemeinde.test/film.mp4", 320, 186.6));
        Assert.Equal(string.Empty, Tools.GetVideoUrlForWebView(null, 320, 180));
    }

    [Fact]
    public void MarkdownAnswerBecomesHtml()
    {
        string html = Tools.ConvertMarkdownToHtml("**Müll** am *Montag*\n\n- Papier\n- Glas");

        Assert.Contains("<strong>Müll</strong>", html);
        Assert.Contains("<em>Montag</em>", html);
        Assert.Contains("<li>Papier</li>", html);
        Assert.Equal(string.Empty, Tools.ConvertMarkdownToHtml(null));
    }

    [Fact]
    public void QuotedPrintableVCardFieldIsDecoded()
    {
        Assert.Equal("Gemeindeamt Grünbach", Tools.DecodeQuotedPrintable("Gemeindeamt Gr=C3=BC=\nnbach", "UTF-8"));
    }

    [Fact]
    public void ReferenceMarkerBecomesNumberGlyph()
    {
        Assert.Equal("\ue0ee", Tools.GetReferenceIcon("[R1]"));
        Assert.Equal("\ue0f0", Tools.GetReferenceIcon("[r3]"));
        Assert.Equal("[R12]", Tools.GetReferenceIcon("[R12]"));
        Assert.Equal(string.Empty, Tools.GetReferenceIcon("Quelle"));
    }

    [Fact]
    public void OnlyTheLastOccurrenceIsReplaced()
    {
        Assert.Equal("a.json/b_7.json", Tools.ReplaceLastOccurrence("a.json/b.json", ".json", "_7.json"));
        Assert.Equal("abc", Tools.ReplaceLastOccurrence("abc", ".json", "x"));
    }

    [Fact]
    public void DarkModeSwapsBaseColoursAndTellsTheStatusBar()
    {
        int statusBarCalls = 0;
        App.ChangeStatusBarTheme = () => statusBarCalls++;
        try
        {
            ThemeColor.Instance.ChangeMode(ThemeColor.ThemeMode.Dark);
            Assert.Equal(LayoutSettings.getLayoutColor(LayoutSettings.LayoutColor.ColorBlack), ThemeColor.Instance.ColorWhite);
            Assert.Equal(LayoutSettings.getLayoutColor(LayoutSettings.LayoutColor.ColorWhite), ThemeColor.Instance.ColorBlack);

            ThemeColor.Instance.ChangeMode(ThemeColor.ThemeMode.Light);
            Assert.Equal(LayoutSettings.getLayoutColor(LayoutSettings.LayoutColor.ColorWhite), ThemeColor.Instance.ColorWhite);
            Assert.Equal(ThemeColor.ThemeMode.Light, ThemeColor.Instance.eThemeMode);
            Assert.Equal(2, statusBarCalls);
        }
        finally
        {
            App.ChangeStatusBarTheme = null;
        }
    }

    [Fact]
    public void KioskOrientationFollowsKioskFlagOnlyInKioskMode()
    {
        int kiosk = App.KioskGnr;
        try
        {
            LayoutDimensions.Instance.isLandscape = true;
            LayoutDimensions.Instance.isKioskLandscape = false;

            App.KioskGnr = 0;
            Assert.True(LayoutDimensions.Instance.isLandscape);

            App.KioskGnr = 12345;
            Assert.False(LayoutDimensions.Instance.isLandscape);
        }
        finally
        {
            App.KioskGnr = kiosk;
            LayoutDimensions.Instance.isLandscape = false;
        }
    }
}
