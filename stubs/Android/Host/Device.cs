// Part of the stand-in of the Android host: the device itself (main looper, activity stack, permissions, media, notifications) that the launcher drives.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace AndroidHost
{
	/// <summary>The main thread's message queue: work posted from any thread runs on the thread that pumps it.</summary>
	public sealed class Looper : SynchronizationContext
	{
		readonly BlockingCollection<(Action action, bool timer)> queue = new BlockingCollection<(Action, bool)> ();
		int busy;

		public Thread Thread { get; private set; }

		public bool IsCurrent => Thread == System.Threading.Thread.CurrentThread;

		/// <summary>Makes the calling thread the main thread.</summary>
		public void Prepare ()
		{
			Thread = System.Threading.Thread.CurrentThread;
			SetSynchronizationContext (this);
		}

		public void Post (Action action) => queue.Add ((action, false));

		/// <summary>A timer tick: it runs like other work but doesn't keep the device from counting as idle.</summary>
		public void PostTimer (Action action) => queue.Add ((action, true));

		public override void Post (SendOrPostCallback d, object state) => queue.Add ((() => d (state), false));

		public override void Send (SendOrPostCallback d, object state)
		{
			if (IsCurrent) { d (state); return; }
			using var done = new ManualResetEventSlim ();
			queue.Add ((() => { try { d (state); } finally { done.Set (); } }, false));
			done.Wait ();
		}

		public override SynchronizationContext CreateCopy () => this;

		/// <summary>Work that runs off the main thread and counts as pending until it ends (a request, a delay).</summary>
		public void Begin () => Interlocked.Increment (ref busy);
		public void End () => Interlocked.Decrement (ref busy);

		/// <summary>Runs queued work until nothing has come (and nothing was pending) for quietMs, or maxMs have passed.</summary>
		public void RunUntilIdle (int quietMs = 400, int maxMs = 20000)
		{
			var start = DateTime.UtcNow;
			var lastWork = DateTime.UtcNow;
			while ((DateTime.UtcNow - start).TotalMilliseconds < maxMs) {
				if (queue.TryTake (out var work, 20)) {
					try { work.action (); } catch (Exception e) { Device.Log ("error on the main thread: " + e); }
					if (!work.timer)
						lastWork = DateTime.UtcNow;
				} else if (busy > 0)
					lastWork = DateTime.UtcNow;
				else if ((DateTime.UtcNow - lastWork).TotalMilliseconds >= quietMs)
					break;
			}
		}
	}

	/// <summary>What the launcher can see of and do to the device.</summary>
	public static partial class Device
	{
		/// <summary>Called when the app kills its own process.</summary>
		public static Action Killed;

		public static readonly Looper MainLooper = new Looper ();

		/// <summary>The API level of the device (Build.VERSION.SdkInt).</summary>
		public static int SdkInt = 34;
		public static string PackageName = "at.gem2go.app";
		public static int WidthPixels = 1080, HeightPixels = 2340;
		public static float Density = 2.75f;

		/// <summary>Where the app's files live (its data folder).</summary>
		public static string DataDir = System.IO.Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".android-host");

		public static Action<string> Log = s => Console.Error.WriteLine ("[android] " + s);

		public static Application Application { get; internal set; }

		/// <summary>The started activities, the top one last.</summary>
		public static readonly List<Activity> Activities = new List<Activity> ();
		public static Activity TopActivity => Activities.LastOrDefault ();
		public static bool InBackground { get; internal set; }

		/// <summary>Intents the app started that no activity of the app handles (dialer, browser, settings, chooser ...).</summary>
		public static readonly List<Intent> StartedIntents = new List<Intent> ();
		/// <summary>Requests for a result (request code, intent) that wait for an answer.</summary>
		public static readonly List<(Activity activity, int requestCode, Intent intent)> PendingResults = new List<(Activity, int, Intent)> ();
		/// <summary>Permission requests (request code, permissions) that wait for an answer.</summary>
		public static readonly List<(Activity activity, int requestCode, string [] permissions)> PendingPermissions = new List<(Activity, int, string [])> ();

		static readonly HashSet<string> granted = new HashSet<string> ();
		static readonly HashSet<string> deniedOnce = new HashSet<string> ();

		public static readonly List<string> Toasts = new List<string> ();
		public static readonly List<Notification> Notifications = new List<Notification> ();
		/// <summary>Background work handed to WorkManager (worker type, input data) and what it returned.</summary>
		public static readonly List<(Type worker, AndroidX.Work.Data input, string result)> Work = new List<(Type, AndroidX.Work.Data, string)> ();

		public static bool IsGranted (string permission) { lock (granted) return granted.Contains (permission); }
		public static bool WasDenied (string permission) { lock (granted) return deniedOnce.Contains (permission); }

		/// <summary>The user's answers to permission requests, kept in the device folder (a line "granted P" or "denied P" each) as the device keeps them across starts.</summary>
		static string PermissionsFile => System.IO.Path.Combine (DataDir, "permissions.txt");

		/// <summary>Takes up the answers kept in the device folder (at the start of the app's process).</summary>
		public static void LoadPermissions ()
		{
			if (!System.IO.File.Exists (PermissionsFile))
				return;
			lock (granted)
				foreach (var line in System.IO.File.ReadAllLines (PermissionsFile))
					(line.StartsWith ("granted ") ? granted : deniedOnce).Add (line.Substring (line.IndexOf (' ') + 1));
		}

		/// <summary>Answers the oldest permission request: the user grants or denies all it asks for.</summary>
		public static bool AnswerPermissions (bool grant)
		{
			if (PendingPermissions.Count == 0)
				return false;
			var (activity, code, perms) = PendingPermissions [0];
			PendingPermissions.RemoveAt (0);
			lock (granted) {
				foreach (var p in perms)
					if (grant) granted.Add (p); else deniedOnce.Add (p);
				System.IO.File.WriteAllLines (PermissionsFile, granted.Select (p => "granted " + p).Concat (deniedOnce.Select (p => "denied " + p)));
			}
			activity.OnRequestPermissionsResult (code, perms, perms.Select (p => grant ? Permission.Granted : Permission.Denied).ToArray ());
			return true;
		}

		/// <summary>Answers the oldest request for a result; a file becomes a picked image (gallery) or the photo the camera wrote.</summary>
		public static bool AnswerResult (string file)
		{
			if (PendingResults.Count == 0)
				return false;
			var (activity, code, intent) = PendingResults [0];
			PendingResults.RemoveAt (0);
			if (file == null) {
				activity.PerformActivityResult (code, Result.Canceled, null);
				return true;
			}
			var target = intent.Action == Intent.ActionChooser ? intent.GetParcelableExtra (Intent.ExtraIntent) as Intent ?? intent : intent;
			if (target.Action == Android.Provider.MediaStore.ActionImageCapture) {
				var output = target.GetParcelableExtra (Android.Provider.MediaStore.ExtraOutput) as Android.Net.Uri;
				var path = output != null ? MediaFiles.PathOf (output) : null;
				if (path != null)
					System.IO.File.Copy (file, path, true);
				activity.PerformActivityResult (code, Result.Ok, new Intent ());
			} else {
				activity.PerformActivityResult (code, Result.Ok, new Intent ().SetData (MediaFiles.Add (file)));
			}
			return true;
		}

		/// <summary>Taps a posted notification: its pending intent is sent.</summary>
		public static bool TapNotification (int index = -1)
		{
			Notification n;
			lock (Notifications) {
				if (Notifications.Count == 0)
					return false;
				n = Notifications [index < 0 ? Notifications.Count - 1 : index];
				Notifications.Remove (n);
			}
			n.ContentIntent?.Send ();
			return true;
		}

		/// <summary>Delivers an intent the way Android does for a singleTask activity: OnNewIntent when it runs, else a new start.</summary>
		public static void DeliverIntent (Intent intent)
		{
			var top = TopActivity;
			if (top != null && !top.IsFinishing) {
				InBackground = false;
				top.PerformNewIntent (intent);
				top.PerformResume ();
			} else
				StartActivity (intent);
		}

		/// <summary>Creates the activity the intent names (the launcher activity when it names none) and runs OnCreate, OnStart and OnResume.</summary>
		public static Activity StartActivity (Intent intent)
		{
			var type = intent.Component ?? LauncherActivity;
			var activity = (Activity) Activator.CreateInstance (type);
			activity.Attach (Application, intent);
			Activities.Add (activity);
			InBackground = false;
			activity.PerformCreate (null);
			activity.PerformResume ();
			return activity;
		}

		/// <summary>The activity whose [Activity] attribute says MainLauncher (the manifest's launcher entry).</summary>
		public static Type LauncherActivity { get; set; }

		public static void PressBack ()
		{
			(TopActivity as AndroidX.Activity.ComponentActivity)?.OnBackPressedDispatcher.OnBackPressed ();
		}

		public static void Grant (string permission) { lock (granted) granted.Add (permission); }
	}

	/// <summary>The device's media store: files the user can pick, each with an id and a content uri.</summary>
	public static class MediaFiles
	{
		static readonly List<(long id, string path)> files = new List<(long, string)> ();

		public static Android.Net.Uri Add (string path)
		{
			lock (files) {
				var id = files.Count + 1000;
				files.Add ((id, System.IO.Path.GetFullPath (path)));
				return Android.Net.Uri.Parse ("content://com.android.providers.media.documents/document/image%3A" + id);
			}
		}

		public static string PathOf (long id) { lock (files) return files.Where (f => f.id == id).Select (f => f.path).FirstOrDefault (); }

		/// <summary>The file behind a file provider uri (content://PKG.fileprovider/files/PATH) or a file: uri.</summary>
		public static string PathOf (Android.Net.Uri uri)
		{
			var s = uri.ToString ();
			if (s.StartsWith ("file://"))
				return s.Substring (7);
			var i = s.IndexOf (".fileprovider/files");
			return i < 0 ? null : Uri.UnescapeDataString (s.Substring (i + ".fileprovider/files".Length));
		}

		public static long IdOf (Android.Net.Uri uri)
		{
			var last = Uri.UnescapeDataString (uri.LastPathSegment ?? "");
			return long.TryParse (last.Split (':').Last (), out var id) ? id : -1;
		}
	}
}
