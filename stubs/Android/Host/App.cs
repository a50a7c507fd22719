// Part of the stand-in of the Android host: activities, the application, services, pending intents and notifications (Android.App).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using AndroidHost;

namespace Android.App
{
	public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

	[AttributeUsage (AttributeTargets.Class)]
	public sealed partial class ApplicationAttribute : Attribute { }

	[AttributeUsage (AttributeTargets.Class)]
	public sealed partial class ActivityAttribute : Attribute
	{
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public bool HardwareAccelerated { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public bool ResizeableActivity { get; set; }
		public string Label { get; set; }
		public string Icon { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed partial class ServiceAttribute : Attribute
	{
		public bool Exported { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed partial class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string [] actions) { Actions = actions; }
		public string [] Actions { get; }
		public string [] Categories { get; set; }
		public string DataScheme { get; set; }
		public string DataHost { get; set; }
		public string DataPathPrefix { get; set; }
		public bool AutoVerify { get; set; }
	}

	public partial class Application
	{
		/// <summary>The application context of the running app.</summary>
		public static Context Context => Device.Application;

		public virtual void OnCreate () { }
	}

	public partial class Activity : ContextWrapper
	{
		bool created;

		public Activity () { }
		public Activity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Intent Intent { get; set; }
		public Application Application { get; private set; }
		public bool IsFinishing { get; private set; }
		public ScreenOrientation RequestedOrientation { get; set; }
		public Views.View CurrentFocus => null;
		public Views.LayoutInflater LayoutInflater => Views.LayoutInflater.From (this);
		public override Context ApplicationContext => Application ?? base.ApplicationContext;

		internal void Attach (Application application, Intent intent)
		{
			Application = application;
			Intent = intent;
		}

		protected virtual void OnCreate (Bundle savedInstanceState) { created = true; }
		protected virtual void OnResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnDestroy () { }
		protected virtual void OnNewIntent (Intent intent) { }
		protected virtual void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Permission [] grantResults) { }
		public virtual void OnConfigurationChanged (Content.Res.Configuration newConfig) { }

		public void PerformCreate (Bundle savedInstanceState) => OnCreate (savedInstanceState);
		public void PerformResume () => OnResume ();
		public void PerformPause () => OnPause ();
		/// <summary>
		/// Finish reaches here and runs OnDestroy at once, with no OnPause before it. In Android,
		/// finishing only requests the close, and onPause, onStop and onDestroy follow later from
		/// the lifecycle.
		/// </summary>
		public void PerformDestroy () { IsFinishing = true; OnDestroy (); Device.Activities.Remove (this); }
		public void PerformNewIntent (Intent intent) => OnNewIntent (intent);
		internal void PerformActivityResult (int requestCode, Result resultCode, Intent data) => OnActivityResult (requestCode, resultCode, data);

		/// <summary>
		/// Nothing is launched here: the request is only recorded and logged. Android starts the
		/// target activity and later calls OnActivityResult with its result.
		/// </summary>
		public void StartActivityForResult (Intent intent, int requestCode)
		{
			Device.PendingResults.Add ((this, requestCode, intent));
			Device.Log ("waits for a result (" + requestCode + "): " + intent);
		}

		public void RunOnUiThread (Action action)
		{
			if (Device.MainLooper.IsCurrent) action (); else Device.MainLooper.Post (action);
		}

		/// <summary>
		/// The result is always true, whatever nonRoot is. Android returns false when nonRoot is
		/// false and the activity is not the root of its task.
		/// </summary>
		public bool MoveTaskToBack (bool nonRoot)
		{
			Device.InBackground = true;
			OnPause ();
			return true;
		}

		public virtual void Finish () { PerformDestroy (); }
	}

	public partial class Service : ContextWrapper
	{
		public Service () { }
		public Service (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Flags]
	public enum PendingIntentFlags { UpdateCurrent = 0x08000000, Immutable = 0x04000000, OneShot = 0x40000000 }

	/// <summary>An intent handed to the system to be sent later (when a notification is tapped).</summary>
	public partial class PendingIntent : Java.Lang.Object
	{
		PendingIntent (Intent intent) { Intent = intent; }
		public Intent Intent { get; }

		/// <summary>
		/// The context, request code and flags are ignored, so every call builds a new
		/// PendingIntent. Android matches existing pending intents by request code and applies
		/// flags such as UpdateCurrent and OneShot.
		/// </summary>
		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent (intent);

		public void Send () => Device.DeliverIntent (Intent);
	}

	public enum NotificationImportance { Unspecified = -1000, None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }

	public partial class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel (string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
		public string Id { get; }
		public string Name { get; }
		public NotificationImportance Importance { get; set; }
	}

	/// <summary>A posted notification as the status bar shows it.</summary>
	public partial class Notification : Java.Lang.Object
	{
		public int Id { get; internal set; }
		public string ChannelId { get; internal set; }
		public string Title { get; internal set; }
		public string Text { get; internal set; }
		public string LargeIcon { get; internal set; }
		public PendingIntent ContentIntent { get; internal set; }

		public override string ToString () => "[" + Title + "] " + Text + (ContentIntent != null ? " -> " + ContentIntent.Intent : "");
	}

	public partial class NotificationManager : Java.Lang.Object
	{
		internal static readonly NotificationManager Instance = new NotificationManager ();
		readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel> ();

		/// <summary>
		/// An existing id keeps its channel unchanged here. Android updates the name of an existing
		/// channel.
		/// </summary>
		public void CreateNotificationChannel (NotificationChannel channel)
		{
			lock (channels)
				if (!channels.ContainsKey (channel.Id))
					channels [channel.Id] = channel;
		}

		public NotificationChannel GetNotificationChannel (string channelId)
		{
			lock (channels) return channels.TryGetValue (channelId, out var c) ? c : null;
		}

		public bool AreNotificationsEnabled () => Device.SdkInt < 33 || Device.IsGranted (Manifest.Permission.PostNotifications);

		/// <summary>Posts (or replaces) the notification with this id; shown only while the app may post notifications.</summary>
		public void Notify (int id, Notification notification)
		{
			if (!AreNotificationsEnabled () || (notification.ChannelId != null && GetNotificationChannel (notification.ChannelId) == null)) {
				Device.Log ("notification not shown: " + notification);
				return;
			}
			notification.Id = id;
			lock (Device.Notifications) {
				Device.Notifications.RemoveAll (n => n.Id == id);
				Device.Notifications.Add (notification);
			}
			Device.Log ("notification: " + notification);
		}
	}

	namespace Roles
	{
		/// <summary>Only its namespace is named (a using in the push service).</summary>
		public partial class RoleManager : Java.Lang.Object { }
	}
}

namespace Android
{
	public static partial class Manifest
	{
		public static partial class Permission
		{
			public const string Camera = "android.permission.CAMERA";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
			public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
			public const string ReadMediaImages = "android.permission.READ_MEDIA_IMAGES";
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
			public const string WriteContacts = "android.permission.WRITE_CONTACTS";
			public const string WriteCalendar = "android.permission.WRITE_CALENDAR";
			public const string ReadCalendar = "android.permission.READ_CALENDAR";
			public const string BluetoothScan = "android.permission.BLUETOOTH_SCAN";
			public const string BluetoothConnect = "android.permission.BLUETOOTH_CONNECT";
			public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
		}
	}
}
