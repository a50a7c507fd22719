// The app head's jobs, run through the Android host's launcher as Android runs the app.
// Off (GEM2GO_APP_HEAD) until 003_Gem2Go's MainApplication, MainActivity and FBMessagingService are in the build.
#if GEM2GO_APP_HEAD
using Android.Runtime;
using AndroidHost;
using QuaroRix.Data;
using QuaroRix.Sql;
using Xunit;

namespace Gem2Go.Tests;

/// <summary>One app per test class: Android's part (application, launcher activity) runs once.</summary>
public sealed class AppHeadFixture
{
    public Launcher Launcher { get; }

    public AppHeadFixture()
    {
        Launcher = new Launcher(typeof(MainActivity).Assembly) { Out = TextWriter.Null };
        Launcher.Start(Path.Combine(Path.GetTempPath(), "gem2go-apphead-" + Guid.NewGuid().ToString("N")));
        Step("grant");
    }

    /// <summary>A step on this test's thread, which is the app's main thread while it runs.</summary>
    public void Step(string step)
    {
        Device.MainLooper.Prepare();
        Assert.True(Launcher.Step(step), step);
    }
}

public class AppHeadTests : IClassFixture<AppHeadFixture>
{
    readonly AppHeadFixture app;

    public AppHeadTests(AppHeadFixture app) { this.app = app; }

    [Fact]
    public void TheAppStartsWithItsMainPageInTheLauncherActivity()
    {
        Assert.IsType<MainActivity>(Device.TopActivity);
        Assert.IsType<QuaroRix.Views.MainPage>(app.Launcher.CurrentPage);
    }

    [Fact]
    public void APushMessageIsStoredNotifiedAndOpenedWhenTapped()
    {
        var msgId = Guid.NewGuid();
        app.Step($"push Neuer Spielplatz|gem2go://detailview?category=news&gnr=99001&onr=5001&msgid={msgId}&pushid=42|");

        Assert.Contains(Device.Notifications, n => n.Text == "Neuer Spielplatz");
        Assert.Contains(SqlDatabase.GetPushMsgList(), m => m.MsgId == msgId);

        app.Step("notification");
        Assert.Equal(42, SqlDatabase.getSetting(0, userSetting.SettingType.push_msg_opened_detail, -1));
        app.Step("wait Spielplatz am Seeufer");
        Assert.True(app.Launcher.Shows("Spielplatz am Seeufer"));
    }

    [Fact]
    public void BackAtTheHomeMovesTheAppToTheBackground()
    {
        for (int i = 0; i < 10 && !Device.InBackground; i++)
            app.Step("back");
        Assert.True(Device.InBackground);
    }

    [Fact]
    public void ThePaymentViewStartsTheSdkThroughTheBindings()
    {
        app.Step("link gem2go://vas-request?code=https://go.teltevia.com/app/TELTEVIA_APP_ID");
        Assert.Contains(StandInVm.Calls, c => c.Member == "initialize" && c.Class.Contains("FennoFenSdk"));
        Assert.Contains(StandInVm.Calls, c => c.Member == "handleDeepLinkIfNeeded");
    }
}
#endif
