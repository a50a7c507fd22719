// Part of the stand-in of the Android host: Context, Intent, receivers, content resolver and resources (Android.Content*).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.OS;
using Android.Runtime;
using AndroidHost;

namespace Android.Content
{
	public partial class Context : Java.Lang.Object
	{
		public const string LocationService = "location";
		public const string NotificationService = "notification";
		public const string InputMethodService = "input_method";

		public Context () { }
		public Context (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// With no application set, the context stands in as its own application context.
		/// </summary>
		public virtual Context ApplicationContext => (Context) Device.Application ?? this;
		public virtual string PackageName => Device.PackageName;
		public virtual ContentResolver ContentResolver => ContentResolver.Instance;
		public virtual PackageManager PackageManager => PackageManager.Instance;
		public virtual Resources Resources => Resources.System;
		public virtual AssetManager Assets => AssetManager.Instance;

		public virtual Java.Lang.Object GetSystemService (string name) => name switch {
			LocationService => Locations.LocationManager.Instance,
			NotificationService => NotificationManager.Instance,
			InputMethodService => Views.InputMethods.InputMethodManager.Instance,
			_ => null,
		};

		public virtual void StartActivity (Intent intent)
		{
			// An intent with an action counts as handled and is only recorded. Android throws
			// ActivityNotFoundException when no installed app matches the action.
			if (intent.Component != null) {
				Device.DeliverIntent (intent);
				return;
			}
			if (intent.Action == null)
				throw new ActivityNotFoundException ("No Activity found to handle " + intent);
			Device.StartedIntents.Add (intent);
			Device.Log ("started " + intent);
		}

		public virtual Java.IO.File GetExternalFilesDir (string type)
		{
			var dir = System.IO.Path.Combine (Device.DataDir, "files", type ?? "");
			System.IO.Directory.CreateDirectory (dir);
			return new Java.IO.File (dir);
		}
	}

	public partial class ContextWrapper : Context
	{
		public ContextWrapper () { }
		public ContextWrapper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public partial class ActivityNotFoundException : Exception
	{
		public ActivityNotFoundException (string message) : base (message) { }
	}

	/// <summary>Receives broadcasts that match the filter it was registered with.</summary>
	public abstract partial class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive (Context context, Intent intent);
	}

	public partial class IntentFilter : Java.Lang.Object
	{
		public IntentFilter (string action) { Actions.Add (action); }
		public List<string> Actions { get; } = new List<string> ();
	}

	public partial class Intent
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ActionMain = "android.intent.action.MAIN";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string ExtraIntent = "android.intent.extra.INTENT";
		public const string ExtraTitle = "android.intent.extra.TITLE";
		public const string ExtraLocalOnly = "android.intent.extra.LOCAL_ONLY";
		public const string ExtraText = "android.intent.extra.TEXT";

		readonly Dictionary<string, object> extras = new Dictionary<string, object> ();

		public Intent () { }
		public Intent (string action) { Action = action; }
		public Intent (string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent (Context context, Type type) { Component = type; }

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string Type { get; private set; }
		public ActivityFlags Flags { get; set; }
		/// <summary>The activity, service or receiver class the intent names explicitly.</summary>
		public Type Component { get; set; }
		/// <summary>
		/// This is always a new Bundle, even when no extras were put. Android's getExtras returns
		/// null in that case.
		/// </summary>
		public Bundle Extras => new Bundle (extras);

		public Intent SetAction (string action) { Action = action; return this; }
		/// <summary>
		/// The type is kept here. Android's setData clears any type set earlier.
		/// </summary>
		public Intent SetData (Android.Net.Uri data) { Data = data; return this; }
		/// <summary>
		/// Data is kept here. Android's setType clears any data set earlier, so the order of
		/// SetData and SetType changes the result there but not here.
		/// </summary>
		public Intent SetType (string type) { Type = type; return this; }
		public Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }
		public Intent SetFlags (ActivityFlags flags) { Flags = flags; return this; }

		public Intent PutExtra (string name, string value) { extras [name] = value; return this; }
		public Intent PutExtra (string name, int value) { extras [name] = value; return this; }
		public Intent PutExtra (string name, bool value) { extras [name] = value; return this; }
		public Intent PutExtra (string name, Java.Lang.Object value) { extras [name] = value; return this; }

		public int GetIntExtra (string name, int defaultValue) => extras.TryGetValue (name, out var v) && v is int i ? i : defaultValue;
		public string GetStringExtra (string name) => extras.TryGetValue (name, out var v) ? v as string : null;
		public Java.Lang.Object GetParcelableExtra (string name) => extras.TryGetValue (name, out var v) ? v as Java.Lang.Object : null;
		public bool HasExtra (string name) => extras.ContainsKey (name);

		/// <summary>The activity that would handle it: some app on the device handles every action.</summary>
		public ComponentName ResolveActivity (PackageManager pm) => Action != null || Component != null ? new ComponentName (Device.PackageName, Action ?? Component.FullName) : null;

		public static Intent CreateChooser (Intent target, string title) => new Intent (ActionChooser).PutExtra (ExtraIntent, target).PutExtra (ExtraTitle, title);

		public override string ToString () => "Intent { " + string.Join (" ", new [] {
			Action != null ? "act=" + Action : null, Data != null ? "dat=" + Data : null, Type != null ? "typ=" + Type : null,
			Component != null ? "cmp=" + Component.FullName : null, extras.Count > 0 ? "extras={" + string.Join (", ", extras.Select (e => e.Key + "=" + e.Value)) + "}" : null }.Where (s => s != null)) + " }";
	}

	public partial class ComponentName : Java.Lang.Object
	{
		public ComponentName (string pkg, string cls) { PackageName = pkg; ClassName = cls; }
		public string PackageName { get; }
		public string ClassName { get; }
	}

	[Flags]
	public enum ActivityFlags
	{
		NoHistory = 0x40000000,
		SingleTop = 0x20000000,
		NewTask = 0x10000000,
		MultipleTask = 0x08000000,
		ClearTop = 0x04000000,
		NewDocument = 0x00080000,
	}

	public partial class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which) { Which = which; }
		public int Which { get; }
	}

	/// <summary>Column values for an insert or update.</summary>
	public partial class ContentValues : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object> ();
		public void Put (string key, string value) => Values [key] = value;
		public void Put (string key, int value) => Values [key] = value;
		public void Put (string key, long value) => Values [key] = value;
	}

	public partial class ContentProviderOperation : Java.Lang.Object
	{
		public Android.Net.Uri Uri { get; private set; }
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object> ();
		internal readonly Dictionary<string, int> BackReferences = new Dictionary<string, int> ();

		public static Builder NewInsert (Android.Net.Uri uri) => new Builder (new ContentProviderOperation { Uri = uri });

		public partial class Builder : Java.Lang.Object
		{
			readonly ContentProviderOperation op;
			internal Builder (ContentProviderOperation op) { this.op = op; }
			public Builder WithValue (string key, Java.Lang.Object value) { op.Values [key] = value; return this; }
			public Builder WithValue (string key, string value) { op.Values [key] = value; return this; }
			public Builder WithValue (string key, int value) { op.Values [key] = value; return this; }
			public Builder WithValueBackReference (string key, int previousResult) { op.BackReferences [key] = previousResult; return this; }
			public ContentProviderOperation Build () => op;
		}
	}

	public partial class ContentProviderResult : Java.Lang.Object
	{
		public ContentProviderResult (Android.Net.Uri uri) { Uri = uri; }
		public Android.Net.Uri Uri { get; }
	}

	/// <summary>The device's content providers: the media store (files the user picked), contacts and calendars, as in-memory tables.</summary>
	public partial class ContentResolver : Java.Lang.Object
	{
		internal static readonly ContentResolver Instance = new ContentResolver ();
		readonly Dictionary<string, List<Dictionary<string, object>>> tables = new Dictionary<string, List<Dictionary<string, object>>> ();

		/// <summary>The rows of a provider table (content://authority/path), e.g. for the launcher to show what was saved.</summary>
		public List<Dictionary<string, object>> Rows (string uri)
		{
			lock (tables) {
				if (!tables.TryGetValue (uri, out var rows))
					tables [uri] = rows = new List<Dictionary<string, object>> ();
				return rows;
			}
		}

		public ICursor Query (Android.Net.Uri uri, string [] projection, string selection, string [] selectionArgs, string sortOrder)
		{
			var s = uri.ToString ();
			if (s.StartsWith ("content://media/") || s.StartsWith ("content://com.android.providers.media")) {
				// A picked document answers with its id; the image tables answer "_id = N" with the file.
				var id = s.Contains ("/document/") ? MediaFiles.IdOf (uri) : SelectedId (selection);
				var path = MediaFiles.PathOf (id);
				if (path == null)
					return new MatrixCursor (new [] { "_id" }, new List<object []> ());
				var row = new Dictionary<string, object> { ["_id"] = "image:" + id, ["document_id"] = "image:" + id, ["_data"] = path, ["_display_name"] = System.IO.Path.GetFileName (path) };
				var cols = projection ?? row.Keys.ToArray ();
				return new MatrixCursor (cols, new List<object []> { cols.Select (c => row.TryGetValue (c, out var v) ? v : null).ToArray () });
			}
			var rows = Rows (s.TrimEnd ('/')).Where (r => Matches (r, selection, selectionArgs)).ToList ();
			// Only the exact order "_id ASC" is applied. Any other sortOrder leaves rows in
			// insertion order, where Android passes the order to the provider.
			if (sortOrder == "_id ASC")
				rows = rows.OrderBy (r => Convert.ToInt64 (r ["_id"])).ToList ();
			var columns = projection ?? rows.SelectMany (r => r.Keys).Distinct ().ToArray ();
			return new MatrixCursor (columns, rows.Select (r => columns.Select (c => r.TryGetValue (c, out var v) ? v : null).ToArray ()).ToList ());
		}

		static long SelectedId (string selection)
		{
			var m = System.Text.RegularExpressions.Regex.Match (selection ?? "", @"_id\s*=\s*(\d+)");
			return m.Success ? long.Parse (m.Groups [1].Value) : -1;
		}

		/// <summary>Understands "col = value" terms joined by AND, with ? taken from the arguments in order.</summary>
		static bool Matches (Dictionary<string, object> row, string selection, string [] args)
		{
			if (string.IsNullOrWhiteSpace (selection))
				return true;
			int arg = 0;
			foreach (var term in System.Text.RegularExpressions.Regex.Split (selection, @"\s+AND\s+", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) {
				var parts = term.Split ('=', 2);
				var col = parts [0].Trim ();
				var val = parts [1].Trim ();
				if (val == "?")
					val = args [arg++];
				if (!row.TryGetValue (col, out var have) || Convert.ToString (have, System.Globalization.CultureInfo.InvariantCulture) != val)
					return false;
			}
			return true;
		}

		public Android.Net.Uri Insert (Android.Net.Uri uri, ContentValues values)
		{
			var rows = Rows (uri.ToString ().TrimEnd ('/'));
			lock (rows) {
				var row = new Dictionary<string, object> (values.Values) { ["_id"] = (long) rows.Count + 1 };
				rows.Add (row);
				return Android.Net.Uri.Parse (uri.ToString ().TrimEnd ('/') + "/" + row ["_id"]);
			}
		}

		public int Update (Android.Net.Uri uri, ContentValues values, string where, string [] selectionArgs)
		{
			var rows = Rows (uri.ToString ().TrimEnd ('/')).Where (r => Matches (r, where, selectionArgs)).ToList ();
			foreach (var r in rows)
				foreach (var kv in values.Values)
					r [kv.Key] = kv.Value;
			return rows.Count;
		}

		/// <summary>
		/// The authority is ignored and every operation is run as an insert. A back reference
		/// receives the last path segment of the earlier result's URI as a string. For example,
		/// after a first insert gives .../5, it receives "5" rather than the long id Android
		/// supplies.
		/// </summary>
		public ContentProviderResult [] ApplyBatch (string authority, IList<ContentProviderOperation> operations)
		{
			var results = new List<ContentProviderResult> ();
			foreach (var op in operations) {
				var values = new ContentValues ();
				foreach (var kv in op.Values)
					values.Values [kv.Key] = kv.Value;
				foreach (var kv in op.BackReferences)
					values.Values [kv.Key] = results [kv.Value].Uri.LastPathSegment;
				results.Add (new ContentProviderResult (Insert (op.Uri, values)));
			}
			return results.ToArray ();
		}
	}
}

namespace Android.Content.PM
{
	public enum Permission { Denied = -1, Granted = 0 }

	public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

	public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, SensorLandscape = 6, SensorPortrait = 7, FullUser = 13 }

	[Flags]
	public enum ConfigChanges { Orientation = 0x80, ScreenLayout = 0x100, UiMode = 0x200, ScreenSize = 0x400, Density = 0x1000 }

	[Flags]
	public enum PackageInfoFlags : long { Activities = 1 }

	public partial class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }
	}

	/// <summary>The installed packages: this app only, unless the launcher installs more.</summary>
	public partial class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new PackageManager ();
		public static readonly HashSet<string> Installed = new HashSet<string> ();

		/// <summary>
		/// The flags are ignored, so the returned info holds only the package name. Android fills
		/// in activities and other details when flags ask for them.
		/// </summary>
		public PackageInfo GetPackageInfo (string packageName, Android.Content.PM.PackageInfoFlags flags)
		{
			if (packageName != Device.PackageName && !Installed.Contains (packageName))
				throw new NameNotFoundException (packageName);
			return new PackageInfo { PackageName = packageName };
		}

		public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags) => GetPackageInfo (packageName, (Android.Content.PM.PackageInfoFlags) (long) flags.Value);

		public partial class NameNotFoundException : Exception
		{
			public NameNotFoundException (string name) : base (name) { }
		}

		public sealed partial class PackageInfoFlags : Java.Lang.Object
		{
			public long Value { get; private set; }
			public static PackageInfoFlags Of (long value) => new PackageInfoFlags { Value = value };
		}
	}
}

namespace Android.Content.Res
{
	public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

	[Flags]
	public enum UiMode { NightNo = 0x10, NightYes = 0x20, NightMask = 0x30 }

	public partial class Configuration : Java.Lang.Object
	{
		/// <summary>
		/// These values are fixed defaults and never follow the device. The orientation stays
		/// Portrait, night mode stays off, and the screen sizes in dp stay zero until code sets
		/// them. Android's configuration reflects the current device state.
		/// </summary>
		public Orientation Orientation { get; set; } = Orientation.Portrait;
		public UiMode UiMode { get; set; } = UiMode.NightNo;
		public int ScreenHeightDp { get; set; }
		public int ScreenWidthDp { get; set; }
	}

	public partial class Resources : Java.Lang.Object
	{
		public static Resources System { get; } = new Resources ();
		public Util.DisplayMetrics DisplayMetrics => new Util.DisplayMetrics { WidthPixels = Device.WidthPixels, HeightPixels = Device.HeightPixels, Density = Device.Density };
		public Configuration Configuration { get; } = new Configuration ();
	}

	/// <summary>The app's assets (fonts); files are looked up next to the app.</summary>
	public partial class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager Instance = new AssetManager ();
	}
}

namespace Android.Util
{
	public partial class DisplayMetrics : Java.Lang.Object
	{
		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
		public float Density { get; set; }
	}
}

namespace Android.Database
{
	public partial interface ICursor : IDisposable
	{
		int Count { get; }
		bool MoveToFirst ();
		bool MoveToNext ();
		int GetColumnIndex (string columnName);
		int GetColumnIndexOrThrow (string columnName);
		string GetString (int columnIndex);
		long GetLong (int columnIndex);
	}

	/// <summary>A cursor over rows held in memory.</summary>
	public partial class MatrixCursor : Java.Lang.Object, ICursor
	{
		readonly string [] columns;
		readonly List<object []> rows;
		int pos = -1;

		/// <summary>
		/// The row list is taken as given. Android's MatrixCursor takes only the columns, and rows
		/// are added afterwards with AddRow.
		/// </summary>
		public MatrixCursor (string [] columns, List<object []> rows) { this.columns = columns; this.rows = rows; }

		public int Count => rows.Count;
		public bool MoveToFirst () { pos = 0; return rows.Count > 0; }
		public bool MoveToNext () { pos++; return pos < rows.Count; }
		public int GetColumnIndex (string columnName) => Array.IndexOf (columns, columnName);
		public int GetColumnIndexOrThrow (string columnName) => GetColumnIndex (columnName) is int i && i >= 0 ? i : throw new ArgumentException ("column '" + columnName + "' does not exist");
		public string GetString (int columnIndex) => Convert.ToString (rows [pos] [columnIndex], global::System.Globalization.CultureInfo.InvariantCulture);
		public long GetLong (int columnIndex) => Convert.ToInt64 (rows [pos] [columnIndex]);
	}
}
