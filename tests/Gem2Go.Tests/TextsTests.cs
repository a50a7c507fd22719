// The app's texts as a new user sees them on the screens from the first start on.
using System.Text.RegularExpressions;
using QuaroRix.Texts;
using Xunit;

namespace Gem2Go.Tests;

public class TextsTests : IClassFixture<AppHeadFixture>
{
    readonly AppHeadFixture app;

    public TextsTests(AppHeadFixture app) { this.app = app; }

    [Fact]
    public void NoScreenFromTheStartShowsATextThatIsItsKeySplitIntoWords()
    {
        string output = app.FirstStart + app.Run("wait Quicklinks", "tap Erkunden", "wait Recyclinghof", "tap Recyclinghof", "wait Manuelle Eingabe", "back",
            "tap Biotonne", "wait QR-Code scannen", "back", "link gem2go://detailview?category=bonuswelt&gnr=99001", "wait Gratis Kaffee", "tap Gratis Kaffee im Seecafé",
            "wait Kassa", "back", "back", "tap Start", "tap Feedback", "wait Senden");

        // A key split into words: every word capitalised, the words together the key without its prefix (lbl, txt ...).
        static string Flat(string s) => Regex.Replace(s.ToLowerInvariant().Replace("ä", "ae").Replace("ö", "oe").Replace("ü", "ue").Replace("ß", "ss"), "[^a-z0-9]", "");
        var keys = typeof(AppResourceTexts).GetProperties().Select(p => Flat(Regex.Replace(p.Name, "^[a-z]+", ""))).ToHashSet();
        var shown = Regex.Matches(output, @"^  \w+: (?:<html )?(.+?)>?(?: \[tap\])?$", RegexOptions.Multiline).Select(m => m.Groups[1].Value.Trim()).Distinct().ToList();

        Assert.Contains("Manuelle Eingabe", shown);
        Assert.Empty(shown.Where(t => t.Contains(' ') && t.Split(' ', StringSplitOptions.RemoveEmptyEntries).All(w => char.IsUpper(w[0]) || char.IsDigit(w[0])) && keys.Contains(Flat(t))));
    }
}
