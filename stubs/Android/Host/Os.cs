// Part of the stand-in of the Android host: Bundle, Build, Process, Uri, system properties and settings (Android.OS, Android.Net, Android.Provider, Java.Lang).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using AndroidHost;

namespace Android.OS
{
	public partial class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values;

		public Bundle () { values = new Dictionary<string, object> (); }
		internal Bundle (Dictionary<string, object> values) { this.values = new Dictionary<string, object> (values); }

		public void PutString (string key, string value) => values [key] = value;
		public string GetString (string key) => values.TryGetValue (key, out var v) ? v as string : null;
		public ICollection<string> KeySet () => values.Keys;
	}

	public enum BuildVersionCodes { Lollipop = 21, O = 26, R = 30, Tiramisu = 33, UpsideDownCake = 34 }

	public static partial class Build
	{
		/// <summary>
		/// Fixed here; Android's Build.MANUFACTURER names the device's maker.
		/// </summary>
		public static string Manufacturer => "AndroidHost";
		public static string Serial => "unknown";

		public static partial class VERSION
		{
			public static BuildVersionCodes SdkInt => (BuildVersionCodes) Device.SdkInt;
		}
	}

	public static partial class Process
	{
		public static int MyPid () => System.Environment.ProcessId;

		/// <summary>Ends the app's process: here the launcher is told, and it stops.</summary>
		public static void KillProcess (int pid)
		{
			// Any pid fires Device.Killed here; Android's killProcess ends only the process with
			// that pid.
			Device.Log ("process " + pid + " killed");
			Device.Killed?.Invoke ();
		}
	}

	public static partial class Environment
	{
		public const string DirectoryPictures = "Pictures";
	}
}

namespace Android.Net
{
	public partial class Uri : Java.Lang.Object
	{
		readonly string text;
		Uri (string text) { this.text = text; }

		public static Uri Parse (string uriString) => new Uri (uriString);

		public string Scheme => text.Contains (':') ? text.Substring (0, text.IndexOf (':')) : null;

		public string LastPathSegment {
			get {
				var s = text;
				var q = s.IndexOfAny (new [] { '?', '#' });
				if (q >= 0) s = s.Substring (0, q);
				var parts = s.Substring (s.IndexOf (':') + 1).TrimStart ('/').Split ('/');
				return parts.Length > 1 || !s.Contains ("//") ? System.Uri.UnescapeDataString (parts.Last ()) : null;
			}
		}

		public override string ToString () => text;
	}
}

namespace Android.Provider
{
	public static partial class MediaStore
	{
		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
		public const string ExtraOutput = "output";

		public static partial class Images
		{
			public static partial class Media
			{
				public static Android.Net.Uri InternalContentUri => Android.Net.Uri.Parse ("content://media/internal/images/media");
				public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse ("content://media/external/images/media");

				public static Android.Database.ICursor Query (ContentResolver cr, Android.Net.Uri uri, string [] projection) => cr.Query (uri, projection, null, null, null);
			}
		}

		public static partial class Files
		{
			public static partial class FileColumns
			{
				public const string Id = "_id";
				public const string Data = "_data";
				public const string DisplayName = "_display_name";
			}
		}
	}

	public static partial class ContactsContract
	{
		public const string Authority = "com.android.contacts";

		public static partial class RawContacts
		{
			public static Android.Net.Uri ContentUri => Android.Net.Uri.Parse ("content://com.android.contacts/raw_contacts");
		}

		public static partial class Data
		{
			public static Android.Net.Uri ContentUri => Android.Net.Uri.Parse ("content://com.android.contacts/data");
		}
	}

	public static partial class CalendarContract
	{
		public static partial class Events
		{
			public static Android.Net.Uri ContentUri => Android.Net.Uri.Parse ("content://com.android.calendar/events");

			public static partial class InterfaceConsts
			{
				public const string Id = "_id";
			}
		}

		public static partial class Calendars
		{
			public static Android.Net.Uri ContentUri => Android.Net.Uri.Parse ("content://com.android.calendar/calendars");

			public static partial class InterfaceConsts
			{
				public const string Id = "_id";
				public const string CalendarDisplayName = "calendar_displayName";
			}
		}
	}

	public static partial class Settings
	{
		public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";

		public static partial class Secure
		{
			public const string AndroidId = "android_id";

			/// <summary>The device's settings: the Android id (16 hex digits) is derived from the device folder, the same at every start of it.</summary>
			public static string GetString (ContentResolver resolver, string name)
				=> name == AndroidId ? System.Convert.ToHexString (System.Security.Cryptography.SHA256.HashData (System.Text.Encoding.UTF8.GetBytes (Device.DataDir))).Substring (0, 16).ToLowerInvariant () : null;
		}
	}
}

namespace Java.Lang
{
	public static partial class JavaSystem
	{
		/// <summary>
		/// Only http.agent has a value here; Java's System.getProperty also returns other defined
		/// properties, such as line.separator.
		/// </summary>
		public static string GetProperty (string name) => name == "http.agent"
			? "Dalvik/2.1.0 (Linux; U; Android " + AndroidHost.Device.SdkInt + "; AndroidHost)" : null;
	}
}
