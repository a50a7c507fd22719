// A detail's phone and mail rows start the dialer and the mail app; a push token the service gets is the one registered after a restart.
using Gem2Go;
using QuaroRix.Data;
using Xunit;

namespace Gem2Go.Tests;

public class ContactRowsTests : IClassFixture<AppHeadFixture>
{
    readonly AppHeadFixture app;

    public ContactRowsTests(AppHeadFixture app) { this.app = app; }

    [Fact]
    public void TheContactRowsOfADetailDialThePersonAndOpenTheMail()
    {
        string output = app.Run("wait Quicklinks", "link gem2go://detailview?category=sprechzeiten&gnr=99001&onr=9201", "tap 0123 45601",
            "link gem2go://detailview?category=eventmarkt&gnr=99001&onr=7701", "tap markt@seebach.example");

        Assert.Contains("started: Intent { act=android.intent.action.DIAL dat=tel:012345601 }", AppHeadFixture.After(output, "tap 0123 45601"));
        Assert.Contains("started: Intent { act=android.intent.action.SENDTO dat=mailto:markt@seebach.example }", AppHeadFixture.After(output, "tap markt@seebach.example"));
    }

    [Fact]
    public void ATokenGivenToOnNewTokenIsRegisteredWithTheServerAfterARestart()
    {
        string device = app.NewDevice();
        string token = Guid.NewGuid().ToString("N") + ":APA91b" + Guid.NewGuid().ToString("N");
        // The service runs in the device's process, on its database, as the host calls it.
        SqlDatabase.openDatabase(Path.Combine(device, "sqlite.db"));
        new FBMessagingService().OnNewToken(token);

        app.RunOn(device, "wait Quicklinks");

        Assert.Contains("\"regid\":\"" + token + "\"", File.ReadAllText(Path.Combine(app.StoreDir, "push.jsonl")));
    }
}
