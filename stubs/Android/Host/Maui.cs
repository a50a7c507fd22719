// Part of the stand-in of the Android host: MAUI's Android-only types (MauiApplication, MauiAppCompatActivity, Platform.CurrentActivity) and the platform services MAUI gets from Android (main thread, dispatcher, preferences, device info, share, launcher and map as the intents they start, and the clipboard).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;

namespace Microsoft.Maui
{
	/// <summary>The Android application of a MAUI app: builds the MauiApp when Android creates it.</summary>
	public abstract partial class MauiApplication : global::Android.App.Application, IPlatformApplication
	{
		protected MauiApplication (IntPtr handle, JniHandleOwnership ownership) : base (handle, ownership) { }

		public static MauiApplication Current { get; private set; }

		public IServiceProvider Services { get; protected set; }
		public IApplication Application { get; protected set; }

		protected abstract MauiApp CreateMauiApp ();

		public override void OnCreate ()
		{
			Current = this;
			HostPlatform.Init ();
			var mauiApp = CreateMauiApp ();
			Services = mauiApp.Services;
			IPlatformApplication.Current = this;
			Application = Services.GetRequiredService<IApplication> ();
			base.OnCreate ();
		}
	}

	/// <summary>The activity that shows a MAUI window: OnCreate creates the app's window with its page.</summary>
	public partial class MauiAppCompatActivity : global::AndroidX.AppCompat.App.AppCompatActivity
	{
		public IWindow Window { get; private set; }

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			var app = MauiApplication.Current;
			var context = WindowHandlers.CreateContext (app.Services);
			Window = app.Application.CreateWindow (new ActivationState (context));
			if (Window is Microsoft.Maui.Controls.Element window)
				WindowHandlers.Attach (window, context);
		}
	}

	/// <summary>Installs the platform side of MAUI's services, as MAUI's Android build does for itself.</summary>
	static class HostPlatform
	{
		static bool done;

		public static void Init ()
		{
			if (done)
				return;
			done = true;
			var looper = Device.MainLooper;
			if (looper.Thread == null)
				looper.Prepare ();
			DispatcherProvider.SetCurrent (new LooperDispatcherProvider ());
			var essentials = typeof (Microsoft.Maui.ApplicationModel.MainThread).Assembly;
			Set (essentials, "Microsoft.Maui.ApplicationModel.MainThread", "SetCustomImplementation",
				new Func<bool> (() => looper.IsCurrent), new Action<Action> (a => looper.Post (a)));
			Set (essentials, "Microsoft.Maui.Storage.Preferences", "SetDefault", new FilePreferences ("shared_prefs"));
			Set (essentials, "Microsoft.Maui.Storage.SecureStorage", "SetDefault", new FileSecureStorage ());
			Set (essentials, "Microsoft.Maui.Devices.DeviceInfo", "SetCurrent", new PhoneInfo ());
			Set (essentials, "Microsoft.Maui.Networking.Connectivity", "SetCurrent", new Online ());
			Set (essentials, "Microsoft.Maui.Accessibility.SemanticScreenReader", "SetDefault", new ScreenReader ());
			Set (essentials, "Microsoft.Maui.ApplicationModel.DataTransfer.Share", "SetDefault", new ShareIntent ());
			Set (essentials, "Microsoft.Maui.ApplicationModel.Launcher", "SetDefault", new ViewIntent ());
			Set (essentials, "Microsoft.Maui.ApplicationModel.Map", "SetDefault", new MapIntent ());
			Set (essentials, "Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard", "SetDefault", new DeviceClipboard ());
			Microsoft.Maui.Controls.DependencyService.Register<Microsoft.Maui.Controls.Internals.IFontNamedSizeService, FontNamedSizes> ();
		}

		static void Set (Assembly assembly, string type, string method, params object [] args)
			=> assembly.GetType (type).GetMethod (method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke (null, args);

		sealed class LooperDispatcherProvider : IDispatcherProvider
		{
			readonly LooperDispatcher main = new LooperDispatcher ();
			public IDispatcher GetForCurrentThread () => main;
		}

		sealed class LooperDispatcher : IDispatcher
		{
			public bool IsDispatchRequired => !Device.MainLooper.IsCurrent;

			public bool Dispatch (Action action) { Device.MainLooper.Post (action); return true; }

			public bool DispatchDelayed (TimeSpan delay, Action action)
			{
				Device.MainLooper.Begin ();
				Task.Delay (delay).ContinueWith (_ => { Device.MainLooper.Post (action); Device.MainLooper.End (); });
				return true;
			}

			public IDispatcherTimer CreateTimer () => new Timer ();
		}

		sealed class Timer : IDispatcherTimer
		{
			System.Threading.Timer timer;
			public TimeSpan Interval { get; set; }
			public bool IsRepeating { get; set; } = true;
			public bool IsRunning => timer != null;
			public event EventHandler Tick;

			public void Start ()
			{
				Stop ();
				timer = new System.Threading.Timer (_ => Device.MainLooper.PostTimer (() => {
					if (!IsRunning) return;
					if (!IsRepeating) Stop ();
					Tick?.Invoke (this, EventArgs.Empty);
				}), null, Interval, IsRepeating ? Interval : System.Threading.Timeout.InfiniteTimeSpan);
			}

			public void Stop () { timer?.Dispose (); timer = null; }
		}

		/// <summary>Preferences in a file of the app's data folder (shared_prefs), one per shared name.</summary>
		sealed class FilePreferences : IPreferences
		{
			readonly string folder;
			public FilePreferences (string folder) { this.folder = System.IO.Path.Combine (Device.DataDir, folder); }

			string File (string sharedName) => System.IO.Path.Combine (folder, (string.IsNullOrEmpty (sharedName) ? Device.PackageName + "_preferences" : sharedName) + ".json");

			Dictionary<string, string> Load (string sharedName)
			{
				var f = File (sharedName);
				return System.IO.File.Exists (f) ? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>> (System.IO.File.ReadAllText (f)) : new Dictionary<string, string> ();
			}

			void Save (string sharedName, Dictionary<string, string> values)
			{
				System.IO.Directory.CreateDirectory (folder);
				System.IO.File.WriteAllText (File (sharedName), System.Text.Json.JsonSerializer.Serialize (values));
			}

			public bool ContainsKey (string key, string sharedName = null) { lock (this) return Load (sharedName).ContainsKey (key); }

			public void Remove (string key, string sharedName = null)
			{
				lock (this) { var v = Load (sharedName); v.Remove (key); Save (sharedName, v); }
			}

			public void Clear (string sharedName = null) { lock (this) Save (sharedName, new Dictionary<string, string> ()); }

			public void Set<T> (string key, T value, string sharedName = null)
			{
				lock (this) {
					var v = Load (sharedName);
					if (value == null) v.Remove (key);
					else v [key] = value is DateTime d ? d.ToBinary ().ToString () : value is DateTimeOffset o ? o.ToString ("O") : Convert.ToString (value, System.Globalization.CultureInfo.InvariantCulture);
					Save (sharedName, v);
				}
			}

			public T Get<T> (string key, T defaultValue, string sharedName = null)
			{
				string s;
				lock (this)
					if (!Load (sharedName).TryGetValue (key, out s))
						return defaultValue;
				object r = typeof (T) == typeof (DateTime) ? DateTime.FromBinary (long.Parse (s))
					: typeof (T) == typeof (DateTimeOffset) ? DateTimeOffset.Parse (s, System.Globalization.CultureInfo.InvariantCulture)
					: Convert.ChangeType (s, typeof (T), System.Globalization.CultureInfo.InvariantCulture);
				return (T) r;
			}
		}

		/// <summary>The device's keystore: values in their own preferences file.</summary>
		sealed class FileSecureStorage : ISecureStorage
		{
			/// <summary>
			/// Values are written as plain JSON text in a file of the app's data folder, where MAUI
			/// encrypts them with a key held in the Android keystore.
			/// </summary>
			readonly FilePreferences store = new FilePreferences ("secure");
			public Task<string> GetAsync (string key) => Task.FromResult (store.Get<string> (key, null));
			public Task SetAsync (string key, string value) { store.Set (key, value); return Task.CompletedTask; }
			public bool Remove (string key) { var had = store.ContainsKey (key); store.Remove (key); return had; }
			public void RemoveAll () => store.Clear ();
		}

		sealed class PhoneInfo : IDeviceInfo
		{
			/// <summary>
			/// Model and Name are fixed text in this stub, where MAUI reads the model from the
			/// device's build properties and the name from its settings.
			/// </summary>
			public string Model => "AndroidHost";
			public string Manufacturer => Build.Manufacturer;
			public string Name => "AndroidHost";
			public string VersionString => Version.ToString ();
			/// <summary>
			/// The version is 14 from SDK 34 up and 13 below, where MAUI parses the release string
			/// the device reports; idiom and device type are fixed as a physical phone, where MAUI
			/// detects tablets, TVs and emulators.
			/// </summary>
			public Version Version => new Version (Device.SdkInt >= 34 ? 14 : 13, 0);
			public DevicePlatform Platform => DevicePlatform.Android;
			public DeviceIdiom Idiom => DeviceIdiom.Phone;
			public DeviceType DeviceType => DeviceType.Physical;
		}

		/// <summary>Share as on Android: a SEND intent with the link, in the system's chooser.</summary>
		sealed class ShareIntent : IShare
		{
			public Task RequestAsync (ShareTextRequest request)
			{
				var send = new Intent (Intent.ActionSend).SetType ("text/plain").PutExtra (Intent.ExtraText, request.Uri);
				Device.Application.StartActivity (Intent.CreateChooser (send, request.Title ?? "").SetFlags (ActivityFlags.ClearTop | ActivityFlags.NewTask));
				return Task.CompletedTask;
			}

			/// <summary>
			/// File shares throw in this stub; MAUI's Android share sends files through a SEND
			/// intent.
			/// </summary>
			public Task RequestAsync (ShareFileRequest request) => throw new NotSupportedException ("the app shares no files");
			public Task RequestAsync (ShareMultipleFilesRequest request) => throw new NotSupportedException ("the app shares no files");
		}

		/// <summary>Launcher as on Android: a VIEW intent with the uri.</summary>
		sealed class ViewIntent : ILauncher
		{
			public Task<bool> OpenAsync (Uri uri)
			{
				Device.Application.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse (uri.OriginalString)).SetFlags (ActivityFlags.ClearTop | ActivityFlags.NewTask));
				return Task.FromResult (true);
			}

			/// <summary>
			/// Checking whether a uri can be opened throws here, where MAUI asks the package
			/// manager for an activity that handles it.
			/// </summary>
			public Task<bool> CanOpenAsync (Uri uri) => throw new NotSupportedException ("the app only opens");
			public Task<bool> TryOpenAsync (Uri uri) => throw new NotSupportedException ("the app only opens");
			public Task<bool> OpenAsync (OpenFileRequest request) => throw new NotSupportedException ("the app opens no files");
		}

		/// <summary>Map as on Android: a VIEW intent with a geo: uri, the place's name in brackets.</summary>
		sealed class MapIntent : IMap
		{
			public Task OpenAsync (double latitude, double longitude, MapLaunchOptions options)
			{
				var at = latitude.ToString (System.Globalization.CultureInfo.InvariantCulture) + "," + longitude.ToString (System.Globalization.CultureInfo.InvariantCulture);
				var uri = "geo:" + at + "?q=" + at + (string.IsNullOrWhiteSpace (options?.Name) ? "" : "(" + Uri.EscapeDataString (options.Name) + ")");
				Device.Application.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse (uri)).SetFlags (ActivityFlags.ClearTop | ActivityFlags.NewTask));
				return Task.CompletedTask;
			}

			/// <summary>
			/// Opening by placemark throws here, where MAUI builds a geo: query from the address.
			/// </summary>
			public Task OpenAsync (Placemark placemark, MapLaunchOptions options) => throw new NotSupportedException ("the app opens places by location");
			public Task<bool> TryOpenAsync (double latitude, double longitude, MapLaunchOptions options) => throw new NotSupportedException ("the app opens places by location");
			public Task<bool> TryOpenAsync (Placemark placemark, MapLaunchOptions options) => throw new NotSupportedException ("the app opens places by location");
		}

		/// <summary>The clipboard as on Android: the system keeps the text last copied.</summary>
		sealed class DeviceClipboard : IClipboard
		{
			public bool HasText => Device.Copied.Count > 0;
			public Task SetTextAsync (string text) { lock (Device.Copied) Device.Copied.Add (text); return Task.CompletedTask; }
			public Task<string> GetTextAsync () => Task.FromResult (Device.Copied.LastOrDefault ());
			/// <summary>
			/// The change event never fires in this stub, unlike MAUI, which raises it when the
			/// primary clip changes.
			/// </summary>
			public event EventHandler<EventArgs> ClipboardContentChanged { add { } remove { } }
		}

		sealed class Online : IConnectivity
		{
			/// <summary>
			/// Connectivity is fixed at Wi-Fi with internet access, and its change event never
			/// fires, where MAUI reads the network state from the system's connectivity service.
			/// </summary>
			public IEnumerable<ConnectionProfile> ConnectionProfiles => new [] { ConnectionProfile.WiFi };
			public NetworkAccess NetworkAccess => NetworkAccess.Internet;
			public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged { add { } remove { } }
		}
	}
}

namespace AndroidHost
{
	public static partial class Device
	{
		/// <summary>The texts copied to the clipboard, the last one on it.</summary>
		public static readonly List<string> Copied = new List<string> ();
	}
}

namespace Microsoft.Maui.ApplicationModel
{
	public static partial class PlatformExtensions
	{
		static global::Android.App.Activity current;

		extension (Platform)
		{
			/// <summary>The activity the app works with: the one given to Init, else the one in front.</summary>
			public static global::Android.App.Activity CurrentActivity => current ?? Device.TopActivity;

			public static void Init (global::Android.App.Activity activity, Bundle bundle) => current = activity;
		}
	}
}
