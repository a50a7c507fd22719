// Part of the stand-in of the Android host: the AndroidX libraries the app head calls (activity, back handling, fragments, dialogs, permissions, notifications, broadcasts, WorkManager).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using AndroidHost;

namespace AndroidX.Activity
{
	public partial class ComponentActivity : Android.App.Activity
	{
		public ComponentActivity () { OnBackPressedDispatcher = new OnBackPressedDispatcher (this); }

		public OnBackPressedDispatcher OnBackPressedDispatcher { get; }
	}

	public abstract partial class OnBackPressedCallback : Java.Lang.Object
	{
		protected OnBackPressedCallback (bool enabled) { Enabled = enabled; }
		public bool Enabled { get; set; }
		public abstract void HandleOnBackPressed ();
	}

	/// <summary>Hands a back press to the last enabled callback; with none, the activity finishes.</summary>
	public partial class OnBackPressedDispatcher : Java.Lang.Object
	{
		readonly Android.App.Activity activity;
		readonly List<OnBackPressedCallback> callbacks = new List<OnBackPressedCallback> ();

		internal OnBackPressedDispatcher (Android.App.Activity activity) { this.activity = activity; }

		/// <summary>
		/// The owner is ignored here; in AndroidX the callback is removed once the owner's
		/// lifecycle is destroyed, here it stays.
		/// </summary>
		public void AddCallback (Java.Lang.Object owner, OnBackPressedCallback onBackPressedCallback) => callbacks.Add (onBackPressedCallback);

		public void OnBackPressed ()
		{
			var cb = callbacks.LastOrDefault (c => c.Enabled);
			if (cb != null) cb.HandleOnBackPressed (); else activity.Finish ();
		}
	}
}

namespace AndroidX.Fragment.App
{
	public partial class FragmentActivity : AndroidX.Activity.ComponentActivity
	{
		public FragmentActivity () { SupportFragmentManager = new FragmentManager (this); }

		public FragmentManager SupportFragmentManager { get; }
	}

	public partial class Fragment
	{
		/// <summary>The id of the container view it was added to.</summary>
		public int ContainerId { get; internal set; }
	}

	public partial class DialogFragment : Fragment
	{
		public DialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		/// <summary>
		/// Does nothing here; in AndroidX it dismisses the dialog and removes the fragment at once.
		/// </summary>
		public void DismissNow () { }
	}

	/// <summary>The fragments of an activity; a transaction applies its steps in order, on the main thread for Commit.</summary>
	public partial class FragmentManager : Java.Lang.Object
	{
		readonly List<Fragment> fragments = new List<Fragment> ();
		internal FragmentManager (Android.App.Activity activity) { }

		public IList<Fragment> Fragments { get { lock (fragments) return fragments.ToList (); } }

		public FragmentTransaction BeginTransaction () => new FragmentTransaction (this);

		internal void Apply (List<(bool add, int container, Fragment fragment)> steps)
		{
			lock (fragments)
				foreach (var (add, container, fragment) in steps) {
					if (add) {
						fragments.RemoveAll (f => f.ContainerId == container);
						fragment.ContainerId = container;
						fragments.Add (fragment);
					} else
						fragments.Remove (fragment);
				}
		}
	}

	public partial class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<(bool add, int container, Fragment fragment)> steps = new List<(bool, int, Fragment)> ();

		internal FragmentTransaction (FragmentManager manager) { this.manager = manager; }

		public FragmentTransaction Replace (int containerViewId, Fragment fragment)
		{
			steps.Add ((true, containerViewId, fragment ?? throw new ArgumentNullException (nameof (fragment))));
			return this;
		}
		public FragmentTransaction Remove (Fragment fragment) { steps.Add ((false, 0, fragment)); return this; }

		/// <summary>
		/// AndroidX throws when a transaction is committed twice; here each Commit or CommitNow
		/// applies the same steps again.
		/// </summary>
		public int Commit ()
		{
			Device.MainLooper.Post (() => manager.Apply (steps));
			// AndroidX returns a negative number for a transaction not added to the back stack;
			// this stub always returns 0.
			return 0;
		}

		public void CommitNow () => manager.Apply (steps);
	}
}

namespace AndroidX.AppCompat.App
{
	public partial class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
	{
	}

	public partial class AlertDialog : Java.Lang.Object
	{
		public string Title { get; private set; }
		public string Message { get; private set; }
		internal readonly List<(string text, EventHandler<DialogClickEventArgs> handler, int which)> Buttons = new List<(string, EventHandler<DialogClickEventArgs>, int)> ();

		/// <summary>Presses the button with this text; the dialog closes.</summary>
		public bool Press (string text)
		{
			var b = Buttons.FirstOrDefault (x => x.text == text);
			if (b.text == null)
				return false;
			lock (Device.Dialogs) Device.Dialogs.Remove (this);
			b.handler?.Invoke (this, new DialogClickEventArgs (b.which));
			return true;
		}

		public override string ToString () => "Dialog [" + Title + "] " + Message + " " + string.Join (" ", Buttons.Select (b => "(" + b.text + ")"));

		public partial class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog = new AlertDialog ();

			public Builder (Context context) { }

			public Builder SetTitle (string title) { dialog.Title = title; return this; }
			public Builder SetMessage (string message) { dialog.Message = message; return this; }
			/// <summary>
			/// The view is dropped here; AndroidX shows it in the dialog.
			/// </summary>
			public Builder SetView (Android.Views.View view) { return this; }
			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons.Add ((text, handler, -1)); return this; }
			public Builder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons.Add ((text, handler, -3)); return this; }

			public AlertDialog Show ()
			{
				lock (Device.Dialogs) Device.Dialogs.Add (dialog);
				Device.Log ("dialog: " + dialog);
				return dialog;
			}
		}
	}
}

namespace AndroidHost
{
	public static partial class Device
	{
		/// <summary>Native dialogs that are open.</summary>
		public static readonly List<AndroidX.AppCompat.App.AlertDialog> Dialogs = new List<AndroidX.AppCompat.App.AlertDialog> ();
	}
}

namespace AndroidX.Core.App
{
	public static partial class ActivityCompat
	{
		/// <summary>True after the user denied the permission once (Android then wants the app to explain first).</summary>
		public static bool ShouldShowRequestPermissionRationale (Android.App.Activity activity, string permission) => Device.WasDenied (permission);

		/// <summary>The system asks the user; the answer comes later through OnRequestPermissionsResult.</summary>
		public static void RequestPermissions (Android.App.Activity activity, string [] permissions, int requestCode)
		{
			Device.PendingPermissions.Add ((activity, requestCode, permissions));
			Device.Log ("asks for permission: " + string.Join (", ", permissions));
		}
	}

	public partial class NotificationManagerCompat : Java.Lang.Object
	{
		public static NotificationManagerCompat From (Context context) => new NotificationManagerCompat ();

		public bool AreNotificationsEnabled () => NotificationManager.Instance.AreNotificationsEnabled ();

		public void Notify (int id, Notification notification) => NotificationManager.Instance.Notify (id, notification);
	}

	public partial class NotificationCompat
	{
		public partial class Builder : Java.Lang.Object
		{
			readonly Notification n = new Notification ();

			public Builder (Context context, string channelId) { n.ChannelId = channelId; }

			public Builder SetContentTitle (string title) { n.Title = title; return this; }
			public Builder SetContentText (string text) { n.Text = text; return this; }
			public Builder SetLargeIcon (string url) { n.LargeIcon = url; return this; }
			/// <summary>
			/// Both are dropped here; on Android a notification without a valid small icon is
			/// rejected when posted.
			/// </summary>
			public Builder SetSmallIcon (int icon) { return this; }
			public Builder SetAutoCancel (bool autoCancel) { return this; }
			public Builder SetContentIntent (PendingIntent intent) { n.ContentIntent = intent; return this; }
			/// <summary>
			/// Returns the same Notification each time, so later setter calls also change
			/// notifications already built; AndroidX builds a new one per call.
			/// </summary>
			public Notification Build () => n;
		}
	}
}

namespace AndroidX.Core.Content
{
	public static partial class ContextCompat
	{
		public static Permission CheckSelfPermission (Context context, string permission) => Device.IsGranted (permission) ? Permission.Granted : Permission.Denied;
	}

	public partial class FileProvider : Java.Lang.Object
	{
		public static Android.Net.Uri GetUriForFile (Context context, string authority, Java.IO.File file)
			=> Android.Net.Uri.Parse ("content://" + authority + "/files" + Uri.EscapeDataString (file.AbsolutePath).Replace ("%2F", "/"));
	}
}

namespace AndroidX.Core.Graphics.Drawable
{
	/// <summary>Only its namespace is named (a using in the payment view).</summary>
	public static partial class DrawableCompat { }
}

namespace AndroidX.LocalBroadcastManager.Content
{
	/// <summary>Broadcasts inside the app: a sent intent reaches the receivers whose filter names its action, on the main thread.</summary>
	public partial class LocalBroadcastManager : Java.Lang.Object
	{
		static readonly LocalBroadcastManager instance = new LocalBroadcastManager ();
		readonly List<(BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(BroadcastReceiver, IntentFilter)> ();
		Context context;

		public static LocalBroadcastManager GetInstance (Context context)
		{
			instance.context ??= context.ApplicationContext;
			return instance;
		}

		public void RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter) { lock (receivers) receivers.Add ((receiver, filter)); }

		public void UnregisterReceiver (BroadcastReceiver receiver) { lock (receivers) receivers.RemoveAll (r => r.receiver == receiver); }

		public bool SendBroadcast (Intent intent)
		{
			List<BroadcastReceiver> to;
			// Only the action is matched here; AndroidX's IntentFilter match also checks data,
			// type and categories.
			lock (receivers) to = receivers.Where (r => r.receiver != null && r.filter.Actions.Contains (intent.Action)).Select (r => r.receiver).ToList ();
			foreach (var r in to)
				Device.MainLooper.Post (() => r.OnReceive (context, intent));
			return to.Count > 0;
		}
	}
}

namespace AndroidX.Work
{
	/// <summary>Key-value input of a work request.</summary>
	public partial class Data : Java.Lang.Object
	{
		readonly Dictionary<string, object> values;
		Data (Dictionary<string, object> values) { this.values = values; }

		public int GetInt (string key, int defaultValue) => values.TryGetValue (key, out var v) && v is int i ? i : defaultValue;
		public string GetString (string key) => values.TryGetValue (key, out var v) ? v as string : null;

		public override string ToString () => string.Join (", ", values.Select (kv => kv.Key + "=" + kv.Value));

		public partial class Builder : Java.Lang.Object
		{
			readonly Dictionary<string, object> values = new Dictionary<string, object> ();
			public Builder PutInt (string key, int value) { values [key] = value; return this; }
			public Builder PutString (string key, string value) { values [key] = value; return this; }
			public Data Build () => new Data (new Dictionary<string, object> (values));
		}
	}

	public partial class WorkerParameters : Java.Lang.Object
	{
		internal WorkerParameters (Data input) { InputData = input; }
		internal Data InputData { get; }
	}

	public abstract partial class ListenableWorker : Java.Lang.Object
	{
		protected ListenableWorker (Context context, WorkerParameters workerParams) { ApplicationContext = context; InputData = workerParams.InputData; }

		public Context ApplicationContext { get; }
		public Data InputData { get; }

		public partial class Result : Java.Lang.Object
		{
			readonly string name;
			Result (string name) { this.name = name; }
			public static Result InvokeSuccess () => new Result ("success");
			public static Result InvokeFailure () => new Result ("failure");
			public static Result InvokeRetry () => new Result ("retry");
			public override string ToString () => name;
		}
	}

	public abstract partial class Worker : ListenableWorker
	{
		protected Worker (Context context, WorkerParameters workerParams) : base (context, workerParams) { }
		public abstract Result DoWork ();
	}

	public abstract partial class WorkRequest : Java.Lang.Object
	{
		internal Type WorkerType;
		internal Data Input;
	}

	public partial class OneTimeWorkRequest : WorkRequest
	{
		public partial class Builder : Java.Lang.Object
		{
			readonly OneTimeWorkRequest request = new OneTimeWorkRequest ();
			public Builder (Type workerClass) { request.WorkerType = workerClass; }
			public Builder SetInputData (Data inputData) { request.Input = inputData; return this; }
			public OneTimeWorkRequest Build () => request;
		}
	}

	/// <summary>Runs each enqueued worker once on a background thread and keeps what it returned.</summary>
	public partial class WorkManager : Java.Lang.Object
	{
		static readonly WorkManager instance = new WorkManager ();
		Context context;

		public static WorkManager GetInstance (Context context)
		{
			instance.context ??= context.ApplicationContext;
			return instance;
		}

		public void Enqueue (WorkRequest request)
		{
			Device.MainLooper.Begin ();
			Task.Run (() => {
				string result;
				try {
					var worker = (Worker) Activator.CreateInstance (request.WorkerType, context, new WorkerParameters (request.Input));
					// A retry result is only recorded here; WorkManager would run the work again
					// after a backoff.
					result = worker.DoWork ()?.ToString ();
				} catch (Exception e) {
					result = "failure: " + e.Message;
				}
				lock (Device.Work) Device.Work.Add ((request.WorkerType, request.Input, result));
				Device.Log ("work " + request.WorkerType.Name + " (" + request.Input + "): " + result);
				Device.MainLooper.End ();
			});
		}
	}
}

namespace AndroidX.Biometric
{
	public partial class FingerprintDialogFragment : AndroidX.Fragment.App.DialogFragment
	{
		public FingerprintDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class BiometricFragment : AndroidX.Fragment.App.Fragment
	{
		public BiometricFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
