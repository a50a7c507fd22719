/*
 * Drives the SDK's Java bindings against StandInVm, which records each JNI call in StandInVm.Calls
 * (class, member, signature, arguments, target) and can call into managed peers with CallIn. The
 * first test checks what the bindings send to Java for Initialize, HandleDeepLinkIfNeeded and the
 * config constructor. The second test checks that a Java call on a C# implementation of a channel
 * callback interface reaches its C# method.
 */
using Android.Runtime;
using AT.Teltevia.Sdk.Telteviasdk.Public;
using AT.Teltevia.Sdk.Telteviasdk.Public.Models;
using AT.Teltevia.Sdk.Token;
using AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels;
using Xunit;

namespace Gem2Go.Tests;

public class BindingsTests
{
    [Fact]
    public void SdkInitializeAndDeepLinkReachTheVmAsTheBindingsDeclareThem()
    {
        // As TelteviaViewRenderer does: a config, a companion made with a null marker, Initialize with no legal provider.
        var application = new Android.App.Application(StandInVm.NewObject("android/app/Application"), JniHandleOwnership.TransferLocalRef);
        var config = new FennoFenConfig("gem2go", null, "GEM2GO", FennoFenEnvironment.Production, null, false, null, true, null, null,
            new List<FennoFenLanguage> { FennoFenLanguage.De }, true, null, null, null, null, null, false, false, true, true, null,
            BCDomain.Bce, false, "", null, null, null, null, null, false);
        var sdk = new FennoFenSdk.Companion(null);
        sdk.Initialize(application, config, null);
        sdk.HandleDeepLinkIfNeeded("gem2go://vas-request?code=1");

        // StandInVm.Calls is shared, so only calls whose target is this companion are kept.
        var calls = StandInVm.Calls.Where(c => ReferenceEquals(c.Target, sdk)).ToList();
        Assert.Equal(new[] { "initialize", "handleDeepLinkIfNeeded" }, calls.Select(c => c.Member));
        Assert.All(calls, c => Assert.Equal("at/teltevia/sdk/telteviasdk/public/FennoFenSdk$Companion", c.Class));
        // JNI signature with three object parameters and a void return. The null legal provider is
        // passed as null.
        Assert.Equal("(Landroid/app/Application;Lat/teltevia/sdk/telteviasdk/public/models/FennoFenConfig;Lat/teltevia/sdk/token/BCCustomLegalProvider;)V", calls[0].Signature);
        Assert.Equal(new object[] { application, config, null }, calls[0].Args);
        // The deep-link call returns a Java boolean (Z).
        Assert.Equal("(Ljava/lang/String;)Z", calls[1].Signature);
        Assert.Equal("gem2go://vas-request?code=1", calls[1].Args[0]);

        // The config's Java constructor is the <init> call recorded with the config's handle as
        // its target.
        var created = StandInVm.Calls.Single(c => c.Member == "<init>" && Equals(c.Target, config.Handle));
        Assert.Equal("at/teltevia/sdk/telteviasdk/public/models/FennoFenConfig", created.Class);
        // All 31 constructor arguments are forwarded, nulls included.
        Assert.Equal(31, created.Args.Length);
        // The enum argument is passed as the same managed Production peer, not just an equal
        // value.
        Assert.Same(FennoFenEnvironment.Production, created.Args[3]);
        Assert.NotSame(FennoFenEnvironment.Sandbox, created.Args[3]);
        Assert.Equal(new List<object> { FennoFenLanguage.De }, created.Args[10]);
    }

    sealed class MessageLog : Java.Lang.Object, ILib__IMessageCallback
    {
        public readonly List<Lib__Envelope> Seen = new();
        public void OnMessage(Lib__Envelope p0) => Seen.Add(p0);
    }

    [Fact]
    public void JavaReachesACSharpChannelCallbackThroughItsRegisteredConnector()
    {
        var log = new MessageLog();
        var envelope = Java.Lang.Object.GetObject<Lib__Envelope>(
            StandInVm.NewObject("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Envelope"), JniHandleOwnership.TransferLocalRef);

        // CallIn invokes onMessage on the Java side of log. The registered connector turns the
        // envelope handle back into the same managed instance and calls OnMessage.
        StandInVm.CallIn(log.Handle, "onMessage", "(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Envelope;)V", envelope);

        Assert.Same(envelope, Assert.Single(log.Seen));
    }
}
