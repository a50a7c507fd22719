// The app's jobs that rest on the host's steps (share, the clipboard, a new push token, switches, date pickers, grouped lists, the Nth match, NFC, the device kept across starts), run with the launcher from the start.
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

namespace Gem2Go.Tests;

/// <summary>
/// Each test runs the launched app through a script of steps on a device directory, then checks the
/// output that follows a chosen step.
/// </summary>
public class HostStepsTests : IClassFixture<AppHeadFixture>
{
    readonly AppHeadFixture app;

    public HostStepsTests(AppHeadFixture app) { this.app = app; }

    [Fact]
    public void SharingAFeedEntryStartsTheShareIntentAndTheAppGoesOn()
    {
        // The Bearbeiten tap after sharing checks that the app still reacts once the share intent
        // has started.
        string output = app.RunOn(app.NewDevice(), "wait Quicklinks", "tap Teilen", "tap Bearbeiten");

        string share = AppHeadFixture.After(output, "tap Teilen");
        // The share is a chooser wrapping a plain-text SEND whose text begins with the server's
        // app link.
        Assert.Contains("started: Intent { act=android.intent.action.CHOOSER extras={android.intent.extra.INTENT=Intent { act=android.intent.action.SEND typ=text/plain extras={android.intent.extra.TEXT=" + app.Url + "app/", share);
        Assert.Contains("Sie können höchstens vier Quicklinks wählen.", AppHeadFixture.After(output, "tap Bearbeiten"));
    }

    [Fact]
    public void CopyingTheAssistantsAnswerPutsItOnTheClipboardAndShowsTheConfirmation()
    {
        string output = app.RunOn(app.NewDevice(), "wait Quicklinks", "tap Erkunden", "wait Service", "tap Service", "wait Seebach-Assistent", "tap Seebach-Assistent",
            "wait Weiter", "tap Weiter", "wait Antwort kopiert", "tap Antwort kopiert");

        string copy = AppHeadFixture.After(output, "tap Antwort kopiert");
        Assert.Contains("copied: Hallo, ich bin Seebach-Assistent, der digitale Assistent deiner Gemeinde.", copy);
        Assert.Contains("TextLabel: In die Zwischenablage kopiert.", copy);
    }

    [Fact]
    public void ANewTokenFromFirebaseIsSentToTheServerAtTheNextStart()
    {
        string device = app.NewDevice();
        // A random token cannot match a record another test left in the shared push store.
        string token = Guid.NewGuid().ToString("N") + ":APA91b" + Guid.NewGuid().ToString("N");
        app.RunOn(device, "wait Quicklinks", "token " + token);
        // The same device directory keeps the token between the runs, so this second start is the
        // one that sends it.
        app.RunOn(device, "wait Quicklinks");

        Assert.Contains("\"regid\":\"" + token + "\"", File.ReadAllText(Path.Combine(app.StoreDir, "push.jsonl")));
    }

    [Fact]
    public void APushTopicSwitchedOffInTheIntroIsStoredAndTheDeviceKeepsItsIdAndPermissionAtTheNextStart()
    {
        string device = Directory.CreateTempSubdirectory("apphead-device").FullName;
        string store = Path.Combine(app.StoreDir, "push.jsonl");
        // The push store is shared by all tests, so only the records added after this count are
        // examined.
        int before = File.ReadAllLines(store).Length;
        // The intro is stepped through with the location granted, and the third topic switch is
        // turned off.
        app.RunOn(device, "grant", "tap Weiter", "type Seebach", "tap Seebach am Talgrund", "tap Weiter", "tap [on] #3", "tap Weiter", "wait Quicklinks");
        int between = File.ReadAllLines(store).Length;
        string again = app.RunOn(device, "wait Quicklinks");

        var sent = File.ReadAllLines(store).Skip(before).Select(l => JsonDocument.Parse(l).RootElement.GetProperty("fields")).ToList();
        string tags = sent.Last().GetProperty("tags").GetString();
        Assert.Contains("bez=Veranstaltungen", tags);
        Assert.DoesNotContain("bez=Nachrichten", tags);
        // More records than the first run wrote means the second start sent again.
        Assert.True(sent.Count > between - before);
        // All records carry one deviceid, so the device kept its id across both starts.
        Assert.Single(sent.Select(f => f.GetProperty("deviceid").GetString()).Distinct());
        Assert.DoesNotContain("asks for permission", again);
    }

    [Fact]
    public void TheEventListModeShowsTheEventsAsRows()
    {
        string output = app.RunOn(app.NewDevice(), "wait Quicklinks", "tap Veranstaltungen", "tap \uf03a");

        // Grouped by day: the day's header, then its events.
        string list = AppHeadFixture.After(output, "tap \uf03a");
        // The day header is tomorrow's date, and the event follows indented beneath it.
        Assert.Contains("TextLabel: " + DateTime.Today.AddDays(1).ToString("dddd, d. MMMM yyyy", new System.Globalization.CultureInfo("de-DE")) + "\n  TextLabel: Bauernmarkt\n", list);
    }

    [Fact]
    public void AQuicklinkIsAddedWithTheArrowOfItsRow()
    {
        string output = app.RunOn(app.NewDevice(), "wait Quicklinks", "tap Bearbeiten", "tap \uf077 #5", "tap Speichern");

        // The editor lists the links, the chosen ones first; the arrow of the fifth row takes it among the chosen.
        string editor = AppHeadFixture.After(output, "tap Bearbeiten");
        // Matches are counted from the editor's hint onwards; index 4 is the fifth row's title.
        string fifth = Regex.Matches(editor.Substring(editor.IndexOf("Quicklinks wählen.")), @"(?m)^ +TextLabel: (.+)$")[4].Groups[1].Value;
        // The home's quicklinks are the text between the edit button and the "Alle" label.
        static string Quicklinks(string home) => home.Substring(home.IndexOf("Bearbeiten [tap]"), home.IndexOf("TextLabel: Alle") - home.IndexOf("Bearbeiten [tap]"));
        Assert.DoesNotContain("TextLabel: " + fifth + "\n", Quicklinks(AppHeadFixture.After(output, "wait Quicklinks")));
        Assert.Contains("TextLabel: " + fifth + "\n", Quicklinks(AppHeadFixture.After(output, "tap Speichern")));
    }

    [Fact]
    public void AnNfcCardRegistersAtTheRecyclinghofWhoseTransactionsAreShownForATypedDateRange()
    {
        // Dates are typed in the same dd.MM.yyyy form the date pickers show.
        string Day(int days) => DateTime.Today.AddDays(days).ToString("dd.MM.yyyy");

        // Card 100200300: its tag id, the bytes as the reader reports them (least significant first).
        string output = AppHeadFixture.Launch(app.NewDevice(), new Dictionary<string, string> { ["GEM2GO_SERVER_URL"] = app.Url, ["TALBEREX_SERVER_URL"] = app.Url.TrimEnd('/') },
            new[] { "wait Quicklinks", "tap Erkunden", "wait Recyclinghof", "tap Recyclinghof", "wait NFC aktiv", "nfc 6CEFF805", "tap Kundennummer", "type 4711", "tap Registrieren", "wait Recyclinghof Auslastung",
                "wait Buchungen", "tap Buchungen", "wait 1001", "tap " + DateTime.Today.AddMonths(-2).ToString("dd.MM.yyyy"), "type " + Day(-10), "tap " + Day(0), "type " + Day(-4), "tap Suchen" });

        Assert.Contains("Entry: 100200300", AppHeadFixture.After(output, "nfc 6CEFF805"));
        Assert.Contains("TextLabel: 100200300", AppHeadFixture.After(output, "wait Recyclinghof Auslastung"));
        // The range typed runs from ten days ago to four days ago.
        string range = AppHeadFixture.After(output, "tap Suchen");
        Assert.Contains("DatePicker: " + Day(-10), range);
        // Only transactions inside that range remain, in this order.
        Assert.Equal(new[] { "1003", "1004" }, Regex.Matches(range, @"TextLabel: (10\d\d)\n").Select(m => m.Groups[1].Value));
    }
}
