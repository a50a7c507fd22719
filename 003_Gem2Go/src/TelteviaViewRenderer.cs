/*
 * Embeds the Teltevia SDK screen in a MAUI page and manages its lifetime across attach and detach.
 * Creating the control picks a deep link, builds the SDK config from location, theme and optional
 * bundled video and welcome text, and inflates the container layout. Detaching removes the SDK
 * fragment and any biometric prompts. A background loop then waits until the fragment is gone
 * before setting the element's Destroyed flag. The SDK companion and mode flags are static and
 * shared by all renderer instances.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Biometric;
using AT.Teltevia.Sdk.Telteviasdk.Public.Models;
using AT.Teltevia.Sdk.Telteviasdk.Public.Views.Teltevia;
using AT.Teltevia.Sdk.Token;
using Gem2Go.Platforms.Android;
using QuaroRix;
using static QuaroRix.Data.Logger;
using QuaroRix.BelraZo;
using Kotlin;
using Kotlin.Jvm.Functions;
using Kotlin.Jvm.Internal;
using Java.Lang;
using AndroidX.Fragment.App;
using FennoFenSdk = AT.Teltevia.Sdk.Telteviasdk.Public.FennoFenSdk;
using static Android.Resource;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.ApplicationModel;
using AndroidX.Core.Graphics.Drawable;
using View = Android.Views.View;

namespace Gem2Go
{
    /// <summary>
    /// Hosts the Teltevia SDK fragment inside a MAUI view; the SDK is configured when the native
    /// control is first created, and the fragment is added only after the view is attached to a
    /// window.
    /// </summary>
    public class TelteviaViewRenderer : ViewRenderer<TelteviaRender, View>, View.IOnAttachStateChangeListener
    {
        public string deepLink = "";

        FennoFenTelteviaFragment.Companion fennoFenFragment;
        TelteviaRender telteviaView;
        View view;
        MainActivity activity;
        private static AT.Teltevia.Sdk.Telteviasdk.Public.FennoFenSdk.Companion fennoFenSdk;
        private static DefaultConstructorMarker _constructor_marker;
        private FennoFenTelteviaFragment fragment;
        /// <summary>
        /// Selects the Production or Sandbox SDK environment when the config is built; because it
        /// is static, a change affects every renderer created afterwards.
        /// </summary>
        public static bool isProductive = true;
        private static IBCCustomLegalProvider bCCustomLegalProvider;
        /// <summary>
        /// Recomputed whenever a renderer creates its control, so the most recent renderer's deep
        /// link decides the value that all instances see.
        /// </summary>
        public static bool isHandyparken;

        public TelteviaViewRenderer(Context context) : base(context)
        {
            // Forces a full blocking collection of all generations before the renderer builds its
            // native view.
            System.GC.Collect(System.GC.MaxGeneration, System.GCCollectionMode.Forced);
        }

        protected override void OnElementChanged(
            Microsoft.Maui.Controls.Platform.ElementChangedEventArgs<TelteviaRender> e)
        {
            base.OnElementChanged(e);

            var oldElement = e.OldElement;
            if (e.NewElement != null)
            {
                // SDK initialization and layout inflation run only for the first element; a
                // replacement element reuses the existing control without reconfiguring the SDK.
                if (Control == null)
                {
                    activity = (MainActivity)Microsoft.Maui.ApplicationModel.Platform.CurrentActivity;
                    telteviaView = Element;
                    // A link waiting on the activity takes precedence over the element's deepLink,
                    // and it is cleared below so it is handled only once.
                    string deeplinkToHandle = " ";
                    if (activity.TelteViaUrlScheme != null)
                    {
                        deeplinkToHandle = activity.TelteViaUrlScheme;
                    }
                    else if (!string.IsNullOrWhiteSpace(telteviaView.deepLink))
                    {
                        deeplinkToHandle = telteviaView.deepLink;
                    }

                    // Only an exact match with this one link counts; it switches on the bundled
                    // video and the German and English welcome texts.
                    isHandyparken = deeplinkToHandle == "gem2go://vas-request?code=https://go.teltevia.com/app/TELTEVIA_APP_ID";
                    activity.TelteViaUrlScheme = null;
                    // The config's dark argument is true only when the theme mode is Auto; for any
                    // other mode it is false.
                    bool dark = ThemeColor.Instance.eThemeMode == ThemeColor.ThemeMode.Auto;
                    var googleCardTranslations = "";
                    if (isHandyparken)
                    {
                        googleCardTranslations = "{\r\n  \"de\": {\r\n    \"welcome\": {\r\n      \"title\": \"Digitale Parkscheine buchen\",\r\n      \"subtitle\": \"Günstig parken, ohne Guthaben aufzuladen. Deine Park-Lösung aus Österreich!\",\r\n      \"description\": \"So einfach geht’s:\",\r\n      \"step1\": \"Stadt und Kennzeichen eingeben\",\r\n      \"step2\": \"Bankkonto verbinden\",\r\n      \"next\": \"Fertig! Parkschein buchen, sicher bezahlen und sorgenfrei parken!\"\r\n    }\r\n  },\r\n  \"en\": {\r\n    \"welcome\": {\r\n      \"title\": \"Purchase digital parking tickets\",\r\n      \"subtitle\": \"Low-cost parking, no need to top up balances, and proudly Austrian!\",\r\n      \"description\": \"It’s simple: \",\r\n      \"step1\": \"Enter your city and license plate\",\r\n      \"step2\": \"Link your bank account\",\r\n      \"next\": \"Done! Book your ticket, Pay securely, and park worry-free!\"\r\n    }\r\n  }\r\n}";

                    }
                    // OverrideLocationData is true exactly when LocationData finds a location,
                    // since both run the same lookup. The language list holds German only, and the
                    // translations string stays empty unless the link matched.
                    var config = new FennoFenConfig("gem2go", null, "GEM2GO",
                        isProductive ? FennoFenEnvironment.Production : FennoFenEnvironment.Sandbox,
                       null, OverrideLocationData(), LocationData(), true, null, null, new List<FennoFenLanguage> { FennoFenLanguage.De }, true, Video(isHandyparken),
                       null, null, null, null, dark, false, true, true, null, BCDomain.Bce, false, googleCardTranslations, null, null, null, null, null, false);
                    // The static companion is rebuilt for every new control, replacing the
                    // instance shared through fennoFenSdk.
                    fennoFenSdk = new AT.Teltevia.Sdk.Telteviasdk.Public.FennoFenSdk.Companion(_constructor_marker);
                    fennoFenSdk.Initialize(activity.Application, config, bCCustomLegalProvider);
                    if (!string.IsNullOrEmpty(deeplinkToHandle))
                        fennoFenSdk.HandleDeepLinkIfNeeded(deeplinkToHandle);
                    // Inflating with attachToRoot false returns the layout unattached so it can be
                    // handed to SetNativeControl; it holds the container that InitViews fills.
                    view = ((Android.App.Activity)activity).LayoutInflater.Inflate(Resource.Layout.fragment_teltevia, this, false);
                    // Attach events are what trigger InitViews; without this listener the SDK
                    // fragment is never added.
                    view.AddOnAttachStateChangeListener(this);
                    SetNativeControl(view);

                    telteviaView.OnDismiss += () =>
                    {
                    };
                }
            }
        }

        public string Video(bool enabled)
        {
            if (enabled)
            {
                var resourceId = _Microsoft.Android.Resource.Designer.Resource.Raw.ahandyparken;
                try
                {
                    var uri = Android.Net.Uri.Parse($"android.resource://{Android.App.Application.Context.PackageName}/{resourceId}");
                    return uri.ToString();
                }
                catch (System.Exception)
                {

                    return "";
                }

            }
            else
                return null;
        }
        /// <summary>
        /// Creates a fresh SDK fragment on every call and replaces whatever the container holds;
        /// Commit schedules the transaction rather than running it at once. Both Java and .NET
        /// exceptions are logged and swallowed.
        /// </summary>
        void InitViews()
        {
            try
            {
                fennoFenFragment = new FennoFenTelteviaFragment.Companion(_constructor_marker);
                fragment = fennoFenFragment.CreateInstance(null);
                // activity stays null if this renderer never created its control; in that case the
                // fragment is created but not shown.
                if (activity != null && activity.SupportFragmentManager != null)
                {
                    activity.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.teltevia_fragment_container, fragment).Commit();
                }
            }
            catch (Java.Lang.Exception e)
            {
                Log.Invoke(e.ToString());
            }
            catch (System.Exception e)
            {
                Log.Invoke(e.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        bool TelteviaCardRender_OnBackButton()
        {
            return false;
        }

        public void OnViewAttachedToWindow(View attachedView)
        {
            // Waits 300 ms off the UI thread, then returns to the main thread for the fragment
            // transaction. The attachment is checked again so a view detached during the delay
            // gets no fragment.
            Task.Delay(300).ContinueWith(t =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (attachedView.IsAttachedToWindow)
                        InitViews();
                });
            });
        }

        public void OnViewDetachedFromWindow(View detachedView)
        {
            FingerprintDialogFragment? fRemove = null;
            BiometricFragment? bRemove = null;
            // Cleanup only runs once a fragment was created and the activity is known.
            if (fragment != null && activity != null && activity.SupportFragmentManager != null && fragment != null)
            {
                try
                {
                    // Leftover fingerprint and biometric prompt fragments are dismissed and
                    // removed synchronously with CommitNow. Any exception in this pass is ignored,
                    // so the SDK fragment is still removed.
                    foreach (var f in activity.SupportFragmentManager.Fragments)
                    {
                        if (f is FingerprintDialogFragment)
                        {
                            fRemove = (FingerprintDialogFragment)f;
                            ((FingerprintDialogFragment)f).DismissNow();
                            activity.SupportFragmentManager.BeginTransaction().Remove(f).CommitNow();
                        }
                        else if (f is BiometricFragment)
                        {
                            bRemove = (BiometricFragment)f;
                            activity.SupportFragmentManager.BeginTransaction().Remove(f).CommitNow();
                        }
                    }
                }
                catch (System.Exception) { }

                // This removal uses Commit, so it completes later; the background loop below waits
                // for it.
                activity.SupportFragmentManager.BeginTransaction().Remove(fragment).Commit();
            }

            if (telteviaView != null)
            {
                // Polls every 25 ms until the manager lists no FennoFenTelteviaFragment at all,
                // then forces a collection. It waits another second if a prompt fragment was
                // removed, and finally sets Destroyed on the element.
                Task.Factory.StartNew(async () =>
                {
                    while (activity != null && activity.SupportFragmentManager != null && activity.SupportFragmentManager.Fragments != null
                        && activity.SupportFragmentManager.Fragments.Any(a => a is FennoFenTelteviaFragment))
                    {
                        await Task.Delay(25);
                    }
                    System.GC.Collect(System.GC.MaxGeneration, System.GCCollectionMode.Forced);
                    if (bRemove != null || fRemove != null)
                    {
                        await Task.Delay(1000);
                    }

                    telteviaView.Destroyed = true;
                });
            }
            System.GC.Collect(System.GC.MaxGeneration, System.GCCollectionMode.Forced);
        }

        /// <summary>
        /// Tries QuaroRix.App.GetGpsLocation(false) first and falls back to Tools.gemeindeLocation;
        /// returns null when both are missing.
        /// </summary>
        public Android.Locations.Location LocationData()
        {
            QuaroRix.App.GpsLocation gpsLocation = null;
            gpsLocation = QuaroRix.App.GetGpsLocation(false);
            if (gpsLocation == null)
                gpsLocation = Tools.gemeindeLocation;
            if (gpsLocation != null)
            {
                return new Android.Locations.Location("")
                {
                    Latitude = gpsLocation.lat,
                    Longitude = gpsLocation.lng
                };
            }
            return null;
        }
        /// <summary>
        /// Repeats the lookup that LocationData uses and reports only whether a location exists.
        /// </summary>
        public bool OverrideLocationData()
        {
            QuaroRix.App.GpsLocation gpsLocation = null;
            gpsLocation = QuaroRix.App.GetGpsLocation(false);
            if (gpsLocation == null)
                gpsLocation = Tools.gemeindeLocation;
            if (gpsLocation != null)
            {
                return true;
            }
            return false;
        }
    }
}
