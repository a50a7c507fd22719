// Profil's "Abmelden" ends the session as the login view's logout does.
using Xunit;

namespace Gem2Go.Tests;

public class LogoutTests : IClassFixture<AppHeadFixture>
{
    readonly AppHeadFixture app;

    public LogoutTests(AppHeadFixture app) { this.app = app; }

    [Fact]
    public void AbmeldenInProfilLogsOutOnTheServerAndThePhoneAndShowsTheHome()
    {
        string device = app.NewDevice();
        // Logs in with the user's name and password, then confirms Abmelden with Ja.
        string output = app.RunOn(device, "wait Quicklinks", "tap Profil", "tap Anmelden", "tap Benutzername", "type anna.berger", "tap Passwort", "type seebach", "tap Anmelden",
            "wait Sie sind jetzt angemeldet", "tap Profil", "tap Abmelden", "tap Ja", "wait abgemeldet");

        string home = AppHeadFixture.After(output, "wait abgemeldet");
        Assert.Contains("TextLabel: Neuer Spielplatz am Seeufer eröffnet", home);
        Assert.Contains("TextLabel: Sie wurden abgemeldet.", home);
        Assert.DoesNotContain("Gemerkte Beiträge", home);   // the Profil view is left
        // The last logout record on the server carries the user's onr.
        Assert.Contains("\"useronr\":\"7001\"", File.ReadAllLines(Path.Combine(app.StoreDir, "logout.jsonl")).Last());

        // A fresh run on the same device shows the Profil logged out, so the phone dropped the
        // session too.
        string profil = AppHeadFixture.After(app.RunOn(device, "wait Quicklinks", "tap Profil"), "tap Profil");
        Assert.Contains("TextLabel: Neu registrieren", profil);
        Assert.DoesNotContain("anna.berger", profil);
    }
}
