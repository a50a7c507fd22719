// Part of the stand-in of the Android host: Firebase (app, cloud messaging, analytics) and Google Play services as the device has them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;
using AndroidHost;

namespace Firebase
{
	public partial class FirebaseApp : Java.Lang.Object
	{
		static FirebaseApp instance;
		public static FirebaseApp InitializeApp (Context context) => instance ??= new FirebaseApp ();
	}
}

namespace Firebase.Messaging
{
	/// <summary>The app's push service: the device calls it when a token is made or a message comes in.</summary>
	public abstract partial class FirebaseMessagingService : Android.App.Service
	{
		public virtual void OnNewToken (string token) { }
		public virtual void OnMessageReceived (RemoteMessage message) { }
	}

	public partial class RemoteMessage : Java.Lang.Object
	{
		readonly Notification notification;

		public RemoteMessage (string messageId, IDictionary<string, string> data, Notification notification = null)
		{
			MessageId = messageId;
			Data = data ?? new Dictionary<string, string> ();
			this.notification = notification;
		}

		public string MessageId { get; }
		public IDictionary<string, string> Data { get; }
		public Notification GetNotification () => notification;

		public partial class Notification : Java.Lang.Object
		{
			public Notification (string title, string body) { Title = title; Body = body; }
			public string Title { get; }
			public string Body { get; }
		}
	}

	/// <summary>The device's registration with the push service: one token per app install, kept in the app's data folder.</summary>
	public partial class FirebaseMessaging : Java.Lang.Object
	{
		public static FirebaseMessaging Instance { get; } = new FirebaseMessaging ();

		public Android.Gms.Tasks.Task GetToken ()
		{
			var file = System.IO.Path.Combine (Device.DataDir, "fcm-token");
			if (!System.IO.File.Exists (file)) {
				System.IO.Directory.CreateDirectory (Device.DataDir);
				System.IO.File.WriteAllText (file, Guid.NewGuid ().ToString ("N") + ":APA91b" + Guid.NewGuid ().ToString ("N"));
			}
			return Android.Gms.Tasks.Task.FromResult ((Java.Lang.Object) System.IO.File.ReadAllText (file));
		}

		/// <summary>The push service gives the install a new token: it is kept and handed to the app's service on a background thread, as Firebase does.</summary>
		public void NewToken (FirebaseMessagingService service, string token)
		{
			System.IO.Directory.CreateDirectory (Device.DataDir);
			System.IO.File.WriteAllText (System.IO.Path.Combine (Device.DataDir, "fcm-token"), token);
			Device.MainLooper.Begin ();
			System.Threading.Tasks.Task.Run (() => {
				try { service.OnNewToken (token); } catch (Exception e) { Device.Log ("push service: " + e); } finally { Device.MainLooper.End (); }
			});
		}
	}
}

namespace Firebase.Analytics
{
	/// <summary>Logged events are kept on the device.</summary>
	public partial class FirebaseAnalytics : Java.Lang.Object
	{
		static readonly FirebaseAnalytics instance = new FirebaseAnalytics ();
		public static FirebaseAnalytics GetInstance (Context context) => instance;

		public void LogEvent (string name, Android.OS.Bundle parameters)
		{
			lock (Device.Events) Device.Events.Add ((name, parameters));
		}
	}
}

namespace AndroidHost
{
	public static partial class Device
	{
		/// <summary>Analytics events the app logged.</summary>
		public static readonly List<(string name, Android.OS.Bundle parameters)> Events = new List<(string, Android.OS.Bundle)> ();
	}
}

namespace Android.Gms.Tasks
{
	public partial class Task : Java.Lang.Object
	{
		internal System.Threading.Tasks.Task<Java.Lang.Object> Inner;
		public static Task FromResult (Java.Lang.Object result) => new Task { Inner = System.Threading.Tasks.Task.FromResult (result) };
		public bool IsComplete => Inner.IsCompleted;
		public Java.Lang.Object Result => Inner.Result;
	}
}

namespace Android.Gms.Extensions
{
	public static partial class TasksExtensions
	{
		public static TaskAwaiter<Java.Lang.Object> GetAwaiter (this Android.Gms.Tasks.Task task) => task.Inner.GetAwaiter ();
	}
}

namespace Android.Gms.Common
{
	public partial class ConnectionResult : Java.Lang.Object
	{
		public const int Success = 0;
		public const int ServiceMissing = 1;
	}

	public partial class GoogleApiAvailabilityLight : Java.Lang.Object
	{
		/// <summary>Play services are on the device unless the launcher says otherwise.</summary>
		public static bool Installed = true;
		public int IsGooglePlayServicesAvailable (Context context) => Installed ? ConnectionResult.Success : ConnectionResult.ServiceMissing;
	}

	public partial class GoogleApiAvailability : GoogleApiAvailabilityLight
	{
		public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability ();
	}
}

namespace Java.IO
{
	public partial class File
	{
		public static readonly string Separator = "/";

		readonly string path;

		public File (string pathname) { path = pathname; }

		public string Path => path;
		public string AbsolutePath => System.IO.Path.GetFullPath (path);
		public string Name => System.IO.Path.GetFileName (path);
		public bool Exists () => System.IO.File.Exists (path) || System.IO.Directory.Exists (path);
		public bool Mkdirs () { System.IO.Directory.CreateDirectory (path); return true; }
	}
}
