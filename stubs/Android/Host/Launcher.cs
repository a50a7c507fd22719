// Part of the stand-in of the Android host: what Android does to run the app (create its application, start its launcher activity, deliver intents and push messages, back, taps, answers to permission and photo requests) and what the screen shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Handlers.Compatibility;

namespace AndroidHost
{
	public sealed class Launcher
	{
		readonly Assembly app;
		readonly Dictionary<Element, IVisualElementRenderer> renderers = new Dictionary<Element, IVisualElementRenderer> ();
		readonly Dictionary<ItemsView, List<(object item, View view)>> realized = new Dictionary<ItemsView, List<(object, View)>> ();
		readonly HashSet<View> groupRows = new HashSet<View> ();   // group headers of grouped lists: not selectable
		readonly Dictionary<ItemsView, View> emptyViews = new Dictionary<ItemsView, View> ();
		int shownToasts, shownNotifications, shownIntents, shownCalls, shownCopies;
		InputView focused;   // the text field last tapped: the keyboard types into it

		public TextWriter Out { get; set; } = Console.Out;

		/// <summary>The app's assembly (its manifest: [Application], [Activity(MainLauncher = true)], the push [Service]).</summary>
		public Launcher (Assembly app) { this.app = app; }

		/// <summary>Android's part of a start: the app's process gets its data folder, its application is created, then its launcher activity.</summary>
		public void Start (string dataDir = null)
		{
			Device.DataDir = Path.GetFullPath (dataDir ?? Device.DataDir);
			Directory.CreateDirectory (Device.DataDir);
			// The app's home folder (files, databases, cache) is its data folder, as on the device.
			Environment.SetEnvironmentVariable ("HOME", Device.DataDir);
			Environment.SetEnvironmentVariable ("XDG_CONFIG_HOME", Path.Combine (Device.DataDir, ".config"));
			Device.LoadPermissions ();
			Device.MainLooper.Prepare ();

			var appType = app.GetTypes ().First (t => t.GetCustomAttribute<ApplicationAttribute> () != null);
			Device.LauncherActivity = app.GetTypes ().First (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true);
			var application = (Android.App.Application) Activator.CreateInstance (appType, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
			Device.Application = application;
			application.OnCreate ();
			Device.StartActivity (new Intent (Intent.ActionMain) { Component = Device.LauncherActivity });
			Settle ();
		}

		/// <summary>Runs the main thread until the app is idle, then brings the native views up to date.</summary>
		public void Settle (int quietMs = 600)
		{
			for (int i = 0; i < 3; i++) {
				Device.MainLooper.RunUntilIdle (quietMs);
				Layout ();
				if (!Realize ())
					break;
			}
		}

		/// <summary>The window's layout pass: the page in front is measured and placed on the whole screen (in device-independent units).</summary>
		void Layout ()
		{
			if (CurrentPage is not IView page)
				return;
			var screen = new Microsoft.Maui.Graphics.Rect (0, 0, Device.WidthPixels / (double) Device.Density, Device.HeightPixels / (double) Device.Density);
			page.Measure (screen.Width, screen.Height);
			page.Arrange (screen);
		}

		/// <summary>The page in front: the top modal page, else the window's page.</summary>
		public Page CurrentPage {
			get {
				var window = Microsoft.Maui.Controls.Application.Current?.Windows.FirstOrDefault ();
				return window?.Navigation.ModalStack.LastOrDefault () ?? window?.Page;
			}
		}

		/// <summary>Runs one step; returns false for an unknown step.</summary>
		public bool Step (string line)
		{
			line = line.Trim ();
			if (line.Length == 0 || line.StartsWith ("#"))
				return true;
			var sp = line.IndexOf (' ');
			var cmd = sp < 0 ? line : line.Substring (0, sp);
			var arg = sp < 0 ? "" : line.Substring (sp + 1).Trim ();
			switch (cmd) {
			case "link":
				Device.DeliverIntent (new Intent (Intent.ActionView, Android.Net.Uri.Parse (arg)) { Component = Device.LauncherActivity });
				break;
			case "push":
				Push (arg);
				break;
			case "token":
				Firebase.Messaging.FirebaseMessaging.Instance.NewToken (PushService (), arg);
				break;
			case "notification":
				if (!Device.TapNotification (arg.Length > 0 ? int.Parse (arg) : -1)) Say ("no notification");
				break;
			case "back":
				Device.PressBack ();
				break;
			case "nfc":
				// A tag held to the reader: Android hands it to the activity in front (foreground dispatch), its id as hex digits.
				Device.DeliverIntent (new Intent ("android.nfc.action.TAG_DISCOVERED") { Component = Device.LauncherActivity }.PutExtra ("android.nfc.extra.ID", arg));
				break;
			case "tap":
				if (!Tap (arg)) Say ("nothing shows \"" + arg + "\"");
				break;
			case "type":
				if (!Type (arg)) Say ("no text field");
				break;
			case "grant":
			case "deny":
				if (!Device.AnswerPermissions (cmd == "grant")) Say ("no permission request");
				break;
			case "photo":
				if (!Device.AnswerResult (arg.Length == 0 || arg == "cancel" ? null : Path.GetFullPath (arg))) Say ("no photo request");
				break;
			case "camera":
				if (!Camera (arg)) Say ("no camera on screen");
				break;
			case "wait":
				var until = DateTime.UtcNow.AddSeconds (30);
				while (!Shows (arg) && DateTime.UtcNow < until)
					Settle (200);
				if (!Shows (arg)) Say ("nothing shows \"" + arg + "\" after 30 s");
				break;
			case "screen":
				break;
			default:
				return false;
			}
			Settle ();
			Print ();
			return true;
		}

		/// <summary>A push message comes in: "alert|link|foto", given to the app's messaging service on a background thread.</summary>
		public void Push (string message)
		{
			var parts = message.Split ('|');
			var data = new Dictionary<string, string> { ["alert"] = parts [0] };
			if (parts.Length > 1 && parts [1].Length > 0) data ["link"] = parts [1];
			if (parts.Length > 2 && parts [2].Length > 0) data ["foto"] = parts [2];
			var service = PushService ();
			var msg = new Firebase.Messaging.RemoteMessage ("0:" + DateTime.UtcNow.Ticks, data);
			Device.MainLooper.Begin ();
			Task.Run (() => {
				try { service.OnMessageReceived (msg); } catch (Exception e) { Device.Log ("push service: " + e); } finally { Device.MainLooper.End (); }
			});
		}

		/// <summary>The app's push service (the one whose intent filter takes Firebase's messaging events), created as Android creates a service.</summary>
		Firebase.Messaging.FirebaseMessagingService PushService ()
			=> (Firebase.Messaging.FirebaseMessagingService) Activator.CreateInstance (app.GetTypes ().First (t => t.GetCustomAttributes<IntentFilterAttribute> ().Any (f => f.Actions.Contains ("com.google.firebase.MESSAGING_EVENT"))));

		void Say (string s) => Out.WriteLine ("! " + s);

		// ---- the screen ----

		sealed class Node
		{
			public Element Element;
			public string Text;
			public object Item;       // the item of a list row
			public ItemsView List;
			public List<Node> Children = new List<Node> ();
		}

		/// <summary>The visible elements of the current page, lists with their rows.</summary>
		Node Tree (Element e)
		{
			if (e is VisualElement ve && !ve.IsVisible)
				return null;
			// An element moved a whole screen aside (a parked view or sheet) is off the display.
			if (e is VisualElement moved && (Math.Abs (moved.TranslationX) >= Device.WidthPixels / (double) Device.Density || Math.Abs (moved.TranslationY) >= Device.HeightPixels / (double) Device.Density))
				return null;
			var n = new Node { Element = e, Text = TextOf (e) };
			IEnumerable<Element> children;
			if (e is ItemsView iv)
				children = Rows (iv) is var rows && rows.Count == 0 && Empty (iv) is View empty ? new Element [] { empty } : rows.Select (r => (Element) r.view);
			else if (e is ListView)
				children = Enumerable.Empty<Element> ();
			else if (e is NavigationPage np)
				children = new Element [] { np.CurrentPage };
			else if (e is TabbedPage tp)
				children = new Element [] { tp.CurrentPage };
			else if (e is FlyoutPage fp)
				children = fp.IsPresented ? new Element [] { fp.Flyout, fp.Detail } : new Element [] { fp.Detail };
			else
				children = ((IVisualTreeElement) e).GetVisualChildren ().OfType<Element> ();
			foreach (var c in children) {
				var cn = Tree (c);
				if (cn == null) continue;
				if (e is ItemsView items && !groupRows.Contains (c) && c != Empty (items)) { cn.List = items; cn.Item = c.BindingContext; }
				n.Children.Add (cn);
			}
			return n;
		}

		/// <summary>The rows of a list, made from its item template the way the platform's list does; a grouped list shows each group's header (where it has one) and its items.</summary>
		List<(object item, View view)> Rows (ItemsView list)
		{
			var grouped = list as GroupableItemsView;
			var entries = new List<(object item, DataTemplate template, bool group)> ();
			foreach (var item in (list.ItemsSource as IEnumerable)?.Cast<object> () ?? Enumerable.Empty<object> ()) {
				if (grouped?.IsGrouped != true) { entries.Add ((item, list.ItemTemplate, false)); continue; }
				if (grouped.GroupHeaderTemplate != null) entries.Add ((item, grouped.GroupHeaderTemplate, true));
				foreach (var child in (item as IEnumerable)?.Cast<object> () ?? Enumerable.Empty<object> ())
					entries.Add ((child, list.ItemTemplate, false));
			}
			if (realized.TryGetValue (list, out var rows) && rows.Select (r => r.item).SequenceEqual (entries.Select (x => x.item)))
				return rows;
			rows = new List<(object, View)> ();
			foreach (var (item, itemTemplate, group) in entries) {
				var template = itemTemplate is DataTemplateSelector sel ? sel.SelectTemplate (item, list) : itemTemplate;
				var content = template?.CreateContent ();
				var view = content as View ?? (content as ViewCell)?.View ?? new Label { Text = item?.ToString () };
				view.BindingContext = item;
				view.Parent = list;
				rows.Add ((item, view));
				if (group) groupRows.Add (view);
			}
			realized [list] = rows;
			// Every row is on screen, the last ones too: the list asks for more, as the platform's list does when it shows rows within the threshold of the end.
			if (list.RemainingItemsThreshold >= 0 && rows.Count > 0)
				list.SendRemainingItemsThresholdReached ();
			return rows;
		}

		/// <summary>What a list with no rows shows, as the platform's list does: its EmptyView (a view, else its text) or the view of its EmptyViewTemplate; null where it has none.</summary>
		View Empty (ItemsView list)
		{
			if (list.EmptyView is View || (list.EmptyView == null && list.EmptyViewTemplate == null))
				return list.EmptyView as View;
			if (!emptyViews.TryGetValue (list, out var view)) {
				view = list.EmptyViewTemplate?.CreateContent () as View ?? new Label { Text = list.EmptyView.ToString () };
				view.BindingContext = list.EmptyView;
				view.Parent = list;
				emptyViews [list] = view;
			}
			return view;
		}

		static string TextOf (Element e) => e switch {
			Label l => l.FormattedText != null ? string.Concat (l.FormattedText.Spans.Select (s => s.Text)) : l.Text,
			Button b => b.Text,
			Entry en => string.IsNullOrEmpty (en.Text) ? en.Placeholder : en.Text,
			Editor ed => string.IsNullOrEmpty (ed.Text) ? ed.Placeholder : ed.Text,
			SearchBar sb => string.IsNullOrEmpty (sb.Text) ? sb.Placeholder : sb.Text,
			Picker p => p.SelectedItem?.ToString () ?? p.Title,
			DatePicker dp => dp.Date?.ToString ("dd.MM.yyyy") + (dp.IsOpen ? " (open: type a date)" : ""),
			Switch s => s.IsToggled ? "[on]" : "[off]",
			CheckBox c => c.IsChecked ? "[x]" : "[ ]",
			Microsoft.Maui.Controls.Maps.Map m => "<map: " + string.Join (", ", m.Pins.Select (p => p.Label)) + ">",
			WebView w => w.Source is UrlWebViewSource u ? "<web " + u.Url + ">" : w.Source is HtmlWebViewSource h ? "<html " + Strip (h.Html) + ">" : null,
			Page pg => pg.Title,
			_ => null,
		};

		static string Strip (string html)
		{
			var text = System.Text.RegularExpressions.Regex.Replace (html ?? "", "<(style|script)[^>]*>.*?</\\1>|<[^>]*>", " ", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			text = System.Net.WebUtility.HtmlDecode (System.Text.RegularExpressions.Regex.Replace (text, @"\s+", " ")).Trim ();
			return text.Length > 200 ? text.Substring (0, 200) + "..." : text;
		}

		static bool Tappable (Node n) => n.Element is Button || n.Element is ImageButton || n.Element is Switch || n.Element is DatePicker || n.List != null
			|| (n.Element is View v && v.GestureRecognizers.OfType<TapGestureRecognizer> ().Any ());

		/// <summary>The screen as text: one line per element that shows text or can be tapped, indented by nesting.</summary>
		public string Screen ()
		{
			var sb = new StringBuilder ();
			var page = CurrentPage;
			sb.AppendLine ("== " + (page == null ? "(no page)" : page.GetType ().Name) + (Device.InBackground ? " (in the background)" : ""));
			if (page != null)
				Write (sb, Tree (page), 0);
			foreach (var d in Device.Dialogs.ToArray ())
				sb.AppendLine ("  " + d);
			return sb.ToString ();
		}

		void Write (StringBuilder sb, Node n, int depth)
		{
			if (n == null) return;
			var shown = !string.IsNullOrWhiteSpace (n.Text) || (Tappable (n) && n.Children.Count == 0);
			if (shown) {
				sb.Append (' ', 2 * depth + 2).Append (n.Element.GetType ().Name);
				if (!string.IsNullOrWhiteSpace (n.Text)) sb.Append (": ").Append (n.Text.Replace ("\n", " / "));
				if (Tappable (n)) sb.Append (" [tap]");
				sb.AppendLine ();
			}
			foreach (var c in n.Children)
				Write (sb, c, shown ? depth + 1 : depth);
		}

		public bool Shows (string text) => Screen ().Contains (text);

		public void Print ()
		{
			foreach (var t in Device.Toasts.Skip (shownToasts).ToArray ()) Out.WriteLine ("toast: " + t);
			shownToasts = Device.Toasts.Count;
			foreach (var n in Device.Notifications.Skip (shownNotifications).ToArray ()) Out.WriteLine ("notification: " + n);
			shownNotifications = Device.Notifications.Count;
			foreach (var i in Device.StartedIntents.Skip (shownIntents).ToArray ()) Out.WriteLine ("started: " + i);
			shownIntents = Device.StartedIntents.Count;
			foreach (var c in Device.Copied.Skip (shownCopies).ToArray ()) Out.WriteLine ("copied: " + c?.TrimEnd ().Replace ("\n", " / "));
			shownCopies = Device.Copied.Count;
			// What the app asked of the Java libraries it binds (the SDKs draw nothing here).
			var calls = Android.Runtime.StandInVm.Calls;
			foreach (var c in calls.Skip (shownCalls).Where (c => c.Kind != "new" && !new [] { "android/", "androidx/", "java/", "javax/", "kotlin/", "com/google/" }.Any (c.Class.StartsWith)))
				Out.WriteLine ("java: " + c.Class.Replace ('/', '.') + "." + c.Member);
			shownCalls = calls.Count;
			foreach (var p in Device.PendingPermissions) Out.WriteLine ("asks for permission: " + string.Join (", ", p.permissions) + " (answer: grant | deny)");
			foreach (var r in Device.PendingResults) Out.WriteLine ("waits for a result: " + r.intent + " (answer: photo FILE | photo cancel)");
			Out.Write (Screen ());
			Out.Flush ();
		}

		/// <summary>Taps what shows the text, the Nth such element with "TEXT #N" (a dialog button first): a text field takes the keyboard, a button is clicked, a switch toggled, a date picker opened, a list row selected, a tap recognizer fired.</summary>
		public bool Tap (string text)
		{
			var nth = System.Text.RegularExpressions.Regex.Match (text, @"^(.*?)\s+#(\d+)$");
			var index = nth.Success ? int.Parse (nth.Groups [2].Value) - 1 : 0;
			if (nth.Success)
				text = nth.Groups [1].Value;
			foreach (var d in Device.Dialogs.ToArray ())
				if (d.Press (text))
					return true;
			var page = CurrentPage;
			if (page == null)
				return false;
			var all = new List<(Node node, List<Node> path)> ();
			Collect (Tree (page), new List<Node> (), all);
			var hits = all.Where (x => x.node.Text?.Trim () == text).ToList ();
			if (hits.Count == 0)
				hits = all.Where (x => x.node.Text != null && x.node.Text.Contains (text)).ToList ();
			if (index >= hits.Count)
				return false;
			var hit = hits [index];
			var chain = hit.path.Append (hit.node).Reverse ();
			foreach (var n in chain) {
				if (n.Element is InputView input && input.IsEnabled) { focused = input; input.Focus (); return true; }
				if (n.Element is Switch sw && sw.IsEnabled) { sw.IsToggled = !sw.IsToggled; return true; }
				if (n.Element is DatePicker dp && dp.IsEnabled) { dp.IsOpen = true; return true; }
				if (n.Element is Button b && b.IsEnabled) { ((IButtonController) b).SendClicked (); return true; }
				if (n.Element is ImageButton ib && ib.IsEnabled) { ((IButtonController) ib).SendClicked (); return true; }
				// A link in a web page: the page asks its view whether to follow it, as Android's WebView does on a tap.
				if (n.Element is WebView w && w.Source is HtmlWebViewSource html && System.Text.RegularExpressions.Regex.Matches (html.Html ?? "", "<a\\s[^>]*href=[\"']([^\"']+)[\"'][^>]*>(.*?)</a>", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase).FirstOrDefault (a => Strip (a.Groups [2].Value) == text) is System.Text.RegularExpressions.Match link) {
					var url = System.Net.WebUtility.HtmlDecode (link.Groups [1].Value);
					((IWebViewController) w).SendNavigating (new WebNavigatingEventArgs (WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url));
					return true;
				}
				if (n.Element is View v && v.GestureRecognizers.OfType<TapGestureRecognizer> ().FirstOrDefault () is TapGestureRecognizer tap) {
					var send = typeof (TapGestureRecognizer).GetMethods (BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).First (m => m.Name == "SendTapped");
					send.Invoke (tap, send.GetParameters ().Select ((p, i) => i == 0 ? (object) v : null).ToArray ());
					return true;
				}
				if (n.List != null) {
					if (n.List is SelectableItemsView s && s.SelectionMode != SelectionMode.None)
						s.SelectedItem = n.Item;
					return true;
				}
			}
			return false;
		}

		/// <summary>The camera sees the picture in FILE: its grey values go as one frame to the camera view on screen.</summary>
		public bool Camera (string file)
		{
			var page = CurrentPage;
			if (page == null)
				return false;
			var all = new List<(Node node, List<Node> path)> ();
			Collect (Tree (page), new List<Node> (), all);
			var camera = all.Select (x => x.node.Element).Select (e => (view: e, deliver: e.GetType ().GetMethod ("DeliverFrame", new [] { typeof (byte []), typeof (int), typeof (int) }))).FirstOrDefault (c => c.deliver != null);
			if (camera.view == null)
				return false;
			using var bitmap = SkiaSharp.SKBitmap.Decode (Path.GetFullPath (file));
			var grey = new byte [bitmap.Width * bitmap.Height];
			for (int y = 0; y < bitmap.Height; y++)
				for (int x = 0; x < bitmap.Width; x++) {
					var c = bitmap.GetPixel (x, y);
					grey [y * bitmap.Width + x] = (byte) ((c.Red * 299 + c.Green * 587 + c.Blue * 114) / 1000);
				}
			camera.deliver.Invoke (camera.view, new object [] { grey, bitmap.Width, bitmap.Height });
			return true;
		}

		/// <summary>The keyboard: types the text key by key into the text field last tapped, else the first one on screen.</summary>
		public bool Type (string text)
		{
			var page = CurrentPage;
			if (page == null)
				return false;
			var all = new List<(Node node, List<Node> path)> ();
			Collect (Tree (page), new List<Node> (), all);
			// An open date picker takes the date (dd.MM.yyyy) and is confirmed with its OK button (the picker's own, where it has one).
			var picker = all.Select (x => x.node.Element).OfType<DatePicker> ().FirstOrDefault (p => p.IsOpen);
			if (picker != null && DateTime.TryParseExact (text, "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var date)) {
				picker.Date = date;
				if (picker.GetType ().GetMethod ("ConfirmSelection", System.Type.EmptyTypes) is MethodInfo ok) ok.Invoke (picker, null); else picker.IsOpen = false;
				return true;
			}
			var fields = all.Select (x => x.node.Element).OfType<InputView> ().Where (f => f.IsEnabled && !f.IsReadOnly).ToList ();
			var field = fields.FirstOrDefault (f => f == focused || f.IsFocused) ?? fields.FirstOrDefault ();
			if (field == null)
				return false;
			// Key by key, as a person types.
			field.Text = "";
			foreach (var c in text) {
				field.Text += c;
				Settle (250);
			}
			if (field is Entry entry)
				entry.SendCompleted ();
			return true;
		}

		static void Collect (Node n, List<Node> path, List<(Node, List<Node>)> all)
		{
			if (n == null) return;
			all.Add ((n, path));
			var next = path.Append (n).ToList ();
			foreach (var c in n.Children)
				Collect (c, next, all);
		}

		// ---- native views of elements that have a renderer ----

		/// <summary>Creates the renderer of each element on screen whose handler is a compatibility renderer, and drops those of elements that left; true when something changed.</summary>
		bool Realize ()
		{
			var page = CurrentPage;
			var activity = Device.TopActivity;
			var services = MauiApplication.Current?.Services;
			if (page == null || activity == null || services == null)
				return false;
			var factory = (Microsoft.Maui.IMauiHandlersFactory) services.GetService (typeof (Microsoft.Maui.IMauiHandlersFactory));
			var onScreen = new List<Element> ();
			var all = new List<(Node, List<Node>)> ();
			Collect (Tree (page), new List<Node> (), all);
			bool changed = false;
			foreach (var (node, _) in all) {
				var e = node.Element;
				onScreen.Add (e);
				if (renderers.ContainsKey (e))
					continue;
				Type handler = null;
				try { handler = factory?.GetHandlerType (e.GetType ()); } catch { }
				if (handler == null || !typeof (IVisualElementRenderer).IsAssignableFrom (handler))
					continue;
				var r = (IVisualElementRenderer) Activator.CreateInstance (handler, (Context) activity);
				renderers [e] = r;
				r.SetElement ((VisualElement) e);
				r.View.DispatchAttachedToWindow (true);
				changed = true;
			}
			foreach (var gone in renderers.Keys.Except (onScreen).ToList ()) {
				var r = renderers [gone];
				renderers.Remove (gone);
				r.View.DispatchAttachedToWindow (false);
				((IDisposable) r.View).Dispose ();
				changed = true;
			}
			return changed;
		}

		/// <summary>Runs the launcher: options, then steps from the arguments or, with none, from standard input.</summary>
		public static int Main (Assembly app, string [] args)
		{
			string data = null;
			var steps = new List<string> ();
			for (int i = 0; i < args.Length; i++) {
				if (args [i] == "--data") data = args [++i];
				else if (args [i] == "--sdk") Device.SdkInt = int.Parse (args [++i]);
				else steps.Add (args [i]);
			}
			var launcher = new Launcher (app);
			var killed = false;
			Device.Killed = () => killed = true;
			launcher.Start (data);
			launcher.Print ();
			IEnumerable<string> input = steps.Count > 0 ? steps : ReadLines ();
			foreach (var step in input) {
				launcher.Out.WriteLine ("> " + step);
				if (!launcher.Step (step))
					launcher.Say ("unknown step (link URL | push ALERT|LINK|FOTO | token ID | notification [N] | back | nfc ID | tap TEXT [#N] | type TEXT | grant | deny | photo FILE | camera FILE | wait TEXT | screen)");
				if (killed)
					break;
			}
			return 0;
		}

		static IEnumerable<string> ReadLines ()
		{
			string line;
			while ((line = Console.ReadLine ()) != null)
				yield return line;
		}
	}
}
