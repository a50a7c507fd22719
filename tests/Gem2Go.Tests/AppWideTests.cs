/*
 * Tests the app-wide static helpers directly in this process, without the launcher: link and
 * function parsing in Tools, text conversions, the ThemeColor singleton, kiosk orientation and
 * playlists, and the favourite and card bookkeeping. Every test reads or writes static state (the
 * theme, Tools.instanceConfig, App callbacks, App.KioskGnr, the open database). Tests that change
 * such a value put it back in a finally block. The constructor runs the host platform's Init
 * through reflection before each test, so theme changes reach their bindings as they do in the
 * app.
 */
using QuaroRix;
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Sql;
using Xunit;

namespace Gem2Go.Tests;

// Theme, open municipality and database are static: the class runs alone with the others that use them.
[Collection(nameof(DataLayerTests))]
public class AppWideTests
{
    // Bound theme values tell their bindings on the host's main thread, as in the app.
    public AppWideTests() => typeof(AndroidHost.Device).Assembly.GetType("Microsoft.Maui.HostPlatform").GetMethod("Init").Invoke(null, null);

    [Fact]
    public void DeepLinkIsReadIntoTheContentItOpens()
    {
        // Query keys are read by name, not by position: onr=5, onrgnr=7 and gnr=42 end up as Onr
        // 5, OnrGnr 7 and Gnr 42, and onrgnr is kept apart from onr and gnr even though the names
        // share letters.
        App.AppStartParameter param = Tools.GetStartParameter("gem2go://detailview?category=news&onr=5&onrgnr=7&gnr=42");
        Assert.Equal(Gem2GoHttpConnection.Gem2GoFunktion.news, param.Funktion);
        Assert.Equal((42, 5, 7), (param.Gnr, param.Onr, param.OnrGnr));

        // A fragment instead of a query, and a second "?" inside the link, as the content writes them.
        Assert.Equal(Gem2GoHttpConnection.Gem2GoFunktion.lebenslage, Tools.GetStartParameter("gem2go:///#category=lebenslage&gnr=3").Funktion);
        // With the second "?", the category value stops at it, so "gelbeseite?onr=8" still gives
        // gelbeseite and Onr 8.
        App.AppStartParameter gelbeSeite = Tools.GetStartParameter("gem2go://detailview?category=gelbeseite?onr=8&gnr=9");
        Assert.Equal((Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite, 8, 9), (gelbeSeite.Funktion, gelbeSeite.Onr, gelbeSeite.Gnr));

        // A link without a known function only switches the municipality; no link opens the start.
        Assert.Equal(Gem2GoHttpConnection.Gem2GoFunktion.undefined, Tools.GetStartParameter("gem2go://open?category=nosuchthing&gnr=4").Funktion);
        // A null link gives null, not an empty start parameter.
        Assert.Null(Tools.GetStartParameter(null));
    }

    [Fact]
    public void TileFunctionIsReadFromItsFunctionText()
    {
        // Anything after "?" is ignored when reading the function. A numeric text like "12" gives
        // undefined rather than being taken as an enum index.
        Assert.Equal(Gem2GoHttpConnection.Gem2GoFunktion.news, Tools.GetFunktion("news?typ=3"));
        Assert.Equal(Gem2GoHttpConnection.Gem2GoFunktion.undefined, Tools.GetFunktion("12"));
        // The cast picks the string overload of GetFunktion.
        Assert.Equal(Gem2GoHttpConnection.Gem2GoFunktion.undefined, Tools.GetFunktion((string)null));
    }

    [Fact]
    public void VideoLinksBecomeTheirPlayersEmbedAddress()
    {
        // The video id is taken from v=, and the t=3 time parameter is dropped from the embed
        // address.
        Assert.Contains("src=\"https://www.youtube.com/embed/abc_1\"", Tools.GetVideoUrlForWebView("https://www.youtube.com/watch?v=abc_1&t=3", 320, 180));
        // Short youtu.be links give the same embed form. Passing true appends autoplay=1&mute=1.
        Assert.Contains("src=\"https://www.youtube.com/embed/xyz?autoplay=1&mute=1\"", Tools.GetVideoUrlForWebView("https://youtu.be/xyz", 320, 180, true));
        Assert.Contains("src=\"https://player.vimeo.com/video/4711\"", Tools.GetVideoUrlForWebView("https://vimeo.com/4711", 320, 180));
        // Other links are embedded as given. A height of 186.6 is rounded to 187, not cut to 186.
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
        // A null markdown text gives an empty string, not null.
        Assert.Equal(string.Empty, Tools.ConvertMarkdownToHtml(null));
    }

    [Fact]
    public void QuotedPrintableVCardFieldIsDecoded()
    {
        // The soft line break "=\n" joins the two halves of the word, and the escaped byte pair is
        // decoded as one UTF-8 character.
        Assert.Equal("Gemeindeamt Grünbach", Tools.DecodeQuotedPrintable("Gemeindeamt Gr=C3=BC=\nnbach", "UTF-8"));
    }

    [Fact]
    public void ReferenceMarkerBecomesNumberGlyph()
    {
        // Markers are matched regardless of case ([R1] and [r3] both map to glyphs).
        Assert.Equal("\ue0ee", Tools.GetReferenceIcon("[R1]"));
        Assert.Equal("\ue0f0", Tools.GetReferenceIcon("[r3]"));
        // A two-digit marker is returned unchanged, and text without a marker gives an empty
        // string.
        Assert.Equal("[R12]", Tools.GetReferenceIcon("[R12]"));
        Assert.Equal(string.Empty, Tools.GetReferenceIcon("Quelle"));
    }

    [Fact]
    public void OnlyTheLastOccurrenceIsReplaced()
    {
        // Only the final ".json" is replaced, so the folder part "a.json/" stays as it is.
        Assert.Equal("a.json/b_7.json", Tools.ReplaceLastOccurrence("a.json/b.json", ".json", "_7.json"));
        // With no occurrence, the input comes back unchanged.
        Assert.Equal("abc", Tools.ReplaceLastOccurrence("abc", ".json", "x"));
    }

    [Fact]
    public void DarkModeSwapsBaseColoursAndTellsTheStatusBar()
    {
        int statusBarCalls = 0;
        // ChangeStatusBarTheme is a static callback. Each ChangeMode call invokes it once, so the
        // two calls below count 2.
        App.ChangeStatusBarTheme = () => statusBarCalls++;
        try
        {
            // Dark mode swaps the base colours: ColorWhite gets the layout's black and ColorBlack
            // gets its white.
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
            // Clearing the callback keeps later ChangeMode calls in other tests from hitting this
            // counter.
            App.ChangeStatusBarTheme = null;
        }
    }

    [Fact]
    public void KioskOrientationFollowsKioskFlagOnlyInKioskMode()
    {
        // KioskGnr is static. It is saved here and restored in the finally block.
        int kiosk = App.KioskGnr;
        try
        {
            LayoutDimensions.Instance.isLandscape = true;
            LayoutDimensions.Instance.isKioskLandscape = false;

            // KioskGnr 0 means not kiosk mode, so isLandscape returns the value that was set
            // (true).
            App.KioskGnr = 0;
            Assert.True(LayoutDimensions.Instance.isLandscape);

            // A non-zero KioskGnr makes isLandscape follow isKioskLandscape (false) instead.
            App.KioskGnr = 12345;
            Assert.False(LayoutDimensions.Instance.isLandscape);
        }
        finally
        {
            App.KioskGnr = kiosk;
            LayoutDimensions.Instance.isLandscape = false;
        }
    }

    [Fact]
    public void YearlyKioskPlaylistPlaysOnlyInItsSeason()
    {
        // A yearly window that starts today counts as in time. One that starts tomorrow does not.
        Assert.True(new jsonKioskPlaylist { repeatyearly = true, datumvon = DateTime.Today, datumbis = DateTime.Today.AddDays(1) }.isInTime);
        Assert.False(new jsonKioskPlaylist { repeatyearly = true, datumvon = DateTime.Today.AddDays(1), datumbis = DateTime.Today.AddDays(2) }.isInTime);
    }

    [Fact]
    public void MunicipalityColoursReachTheTheme()
    {
        gemeindeKonfig open = Tools.instanceConfig;
        try
        {
            // ChangeMode reads the open configuration: BackgroundColor becomes ColorPrimary and
            // LightTextColor becomes ColorAction.
            Tools.instanceConfig = new gemeindeKonfig { BackgroundColor = "#123456", LightTextColor = "#0A0B0C" };
            ThemeColor.Instance.ChangeMode(ThemeColor.ThemeMode.Light);
            Assert.Equal(Color.FromArgb("#123456"), ThemeColor.Instance.ColorPrimary);
            Assert.Equal(Color.FromArgb("#0A0B0C"), ThemeColor.Instance.ColorAction);

            // A municipality that sets no colour keeps the standard one.
            Tools.instanceConfig = new gemeindeKonfig();
            ThemeColor.Instance.ChangeMode(ThemeColor.ThemeMode.Light);
            // With BackgroundColor unset, ChangeMode falls back to the fixed standard primary
            // colour.
            Assert.Equal(Color.FromArgb("CB0037"), ThemeColor.Instance.ColorPrimary);
        }
        finally
        {
            Tools.instanceConfig = open;
        }
    }

    [Fact]
    public void LoadedMunicipalityBecomesTheCurrentFavouriteAndARemovedOneLeaves()
    {
        // The favourites live in the static database, so a fresh file is opened for this test
        // alone.
        SqlDatabase.openDatabase(Path.Combine(Directory.CreateTempSubdirectory("appwide-db").FullName, "sqlite.db"));
        Tools.SetFavorit(11);
        Tools.SetFavorit(22);
        // The most recently set municipality becomes current and heads the list: 11 then 22 gives
        // current 22 and the list 22, 11.
        Assert.Equal(22, Tools.currentFav.Gnr);
        Assert.Equal(new[] { 22, 11 }, Tools.currentFavs.Select(f => f.Gnr));

        // A true second argument removes 22, and the current favourite falls back to the remaining
        // 11.
        Tools.SetFavorit(22, true);
        Assert.Equal(11, Tools.currentFav.Gnr);
        Assert.Equal(new[] { 11 }, Tools.currentFavs.Select(f => f.Gnr));
    }

    [Fact]
    public void CardLinkedToAnotherUserCannotBeLinked()
    {
        // benutzerFids is static. Here card 4711 of this type is linked to user 1.
        Tools.benutzerFids = new List<jsonBenutzerFids> { new jsonBenutzerFids { benutzeronr = 1, typid = (int)BenutzerFIdTyp.Telsarix, fremdid = "4711" } };
        // The same card can't be linked to user 2, but its own user 1 may link it again.
        Assert.False(Tools.CanLinkBenutzerFid(2, "4711", BenutzerFIdTyp.Telsarix));
        Assert.True(Tools.CanLinkBenutzerFid(1, "4711", BenutzerFIdTyp.Telsarix));

        // LinkBenutzerFid adds to the same list, so the next check already sees 0815 as taken by
        // user 2.
        Tools.LinkBenutzerFid(2, "0815", BenutzerFIdTyp.Telsarix);
        Assert.False(Tools.CanLinkBenutzerFid(1, "0815", BenutzerFIdTyp.Telsarix));
    }
}
