using QuaroRix;
using QuaroRix.Data;
using Xunit;

namespace Gem2Go.Tests;

public class AppWideTests
{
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
        Assert.Equal("\ue0f0", Tools.GetReferenceIcon("[R3]"));
        Assert.Equal("[Quelle]", Tools.GetReferenceIcon("[Quelle]"));
    }

    [Fact]
    public void OnlyTheLastOccurrenceIsReplaced()
    {
        Assert.Equal("a.json/b_7.json", Tools.ReplaceLastOccurrence("a.json/b.json", ".json", "_7.json"));
        Assert.Equal("abc", Tools.ReplaceLastOccurrence("abc", ".json", "x"));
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
