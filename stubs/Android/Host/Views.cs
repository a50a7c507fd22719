// Part of the stand-in of the Android host: views, layout inflation, toasts, text input and the keyboard (Android.Views, Android.Widget, Android.Text).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using AndroidHost;

namespace Android.Views
{
	public enum ImportantForAccessibility { Auto = 0, Yes = 1, No = 2, NoHideDescendants = 4 }

	public partial class View
	{
		readonly List<IOnAttachStateChangeListener> attachListeners = new List<IOnAttachStateChangeListener> ();

		public View (Context context) { Context = context; }

		public Context Context { get; private set; }
		public int Id { get; set; } = -1;
		public ImportantForAccessibility ImportantForAccessibility { get; set; }
		public IBinder WindowToken => IsAttachedToWindow ? WindowBinder.Instance : null;
		public bool IsAttachedToWindow { get; private set; }
		public ViewGroup Parent { get; internal set; }

		public void AddOnAttachStateChangeListener (IOnAttachStateChangeListener listener) => attachListeners.Add (listener);

		/// <summary>The window shows or drops the view (and its children).</summary>
		public virtual void DispatchAttachedToWindow (bool attached)
		{
			if (IsAttachedToWindow == attached)
				return;
			IsAttachedToWindow = attached;
			foreach (var l in attachListeners.ToArray ())
				if (attached) l.OnViewAttachedToWindow (this); else l.OnViewDetachedFromWindow (this);
		}

		/// <summary>
		/// Unlike Android, whose findViewById gives null for -1 (no id), an id of -1 here finds the
		/// first view without an id, this one included.
		/// </summary>
		public View FindViewById (int id) => Id == id ? this : (this as ViewGroup)?.Children.Select (c => c.FindViewById (id)).FirstOrDefault (v => v != null);

		public partial interface IOnAttachStateChangeListener
		{
			void OnViewAttachedToWindow (View attachedView);
			void OnViewDetachedFromWindow (View detachedView);
		}
	}

	public partial interface IBinder { }

	sealed class WindowBinder : Java.Lang.Object, IBinder
	{
		internal static readonly WindowBinder Instance = new WindowBinder ();
	}

	public abstract partial class ViewGroup
	{
		internal readonly List<View> Children = new List<View> ();

		protected ViewGroup (Context context) : base (context) { }

		public int ChildCount => Children.Count;
		public View GetChildAt (int index) => Children [index];

		public virtual void AddView (View child)
		{
			// A child that already has a parent is moved here; Android's addView throws
			// IllegalStateException for it.
			child.Parent?.RemoveView (child);
			Children.Add (child);
			child.Parent = this;
			if (IsAttachedToWindow)
				child.DispatchAttachedToWindow (true);
		}

		public virtual void RemoveView (View child)
		{
			if (Children.Remove (child)) {
				child.Parent = null;
				child.DispatchAttachedToWindow (false);
			}
		}

		public override void DispatchAttachedToWindow (bool attached)
		{
			base.DispatchAttachedToWindow (attached);
			foreach (var c in Children.ToArray ())
				c.DispatchAttachedToWindow (attached);
		}
	}

	/// <summary>Builds the views of a layout resource (res/layout/NAME.xml next to the app) by element name, with android:id taken from the resource ids.</summary>
	public abstract partial class LayoutInflater
	{
		protected LayoutInflater (Context context) { Context = context; }

		public Context Context { get; }

		public static LayoutInflater From (Context context) => new PhoneLayoutInflater (context);

		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			var name = _Microsoft.Android.Resource.Designer.ResourceConstant.NameOf (typeof (_Microsoft.Android.Resource.Designer.ResourceConstant.Layout), resource)
				?? throw new InvalidOperationException ("no layout resource 0x" + resource.ToString ("x"));
			var file = System.IO.Path.Combine (AppContext.BaseDirectory, "res", "layout", name + ".xml");
			var view = Create (XElement.Load (file));
			if (attachToRoot && root != null)
				root.AddView (view);
			// Android returns root when root is given and attachToRoot is true; this stub always
			// returns the inflated view.
			return view;
		}

		View Create (XElement e)
		{
			XNamespace android = "http://schemas.android.com/apk/res/android";
			var typeName = e.Name.LocalName.Contains ('.') ? e.Name.LocalName : "android.widget." + e.Name.LocalName;
			// An unknown tag becomes a FrameLayout here, where Android throws an InflateException.
			var type = typeof (View).Assembly.GetTypes ().FirstOrDefault (t => string.Equals (t.FullName, typeName, StringComparison.OrdinalIgnoreCase)
				&& t.GetConstructor (new [] { typeof (Context) }) != null) ?? typeof (Android.Widget.FrameLayout);
			var view = (View) Activator.CreateInstance (type, Context);
			var id = (string) e.Attribute (android + "id");
			if (id != null)
				view.Id = _Microsoft.Android.Resource.Designer.ResourceConstant.IdOf (id.Substring (id.IndexOf ('/') + 1));
			foreach (var child in e.Elements ())
				((ViewGroup) view).AddView (Create (child));
			return view;
		}

		sealed class PhoneLayoutInflater : LayoutInflater
		{
			public PhoneLayoutInflater (Context context) : base (context) { }
		}
	}
}

namespace Android.Views.InputMethods
{
	public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1 }

	public partial class InputMethodManager : Java.Lang.Object
	{
		internal static readonly InputMethodManager Instance = new InputMethodManager ();
		public bool HideSoftInputFromWindow (Android.Views.IBinder windowToken, HideSoftInputFlags flags) => windowToken != null;
	}
}

namespace Android.Widget
{
	public partial class FrameLayout
	{
		public FrameLayout (Context context) : base (context) { }
	}

	public partial class TextView
	{
		public TextView (Context context) : base (context) { }
		public Android.Text.InputTypes InputType { get; set; }
		public Android.Text.Method.ITransformationMethod TransformationMethod { get; set; }
		public string Text { get; set; } = "";
	}

	public partial class EditText : TextView
	{
		public EditText (Context context) : base (context) { }
	}

	public enum ToastLength { Short = 0, Long = 1 }

	/// <summary>A short message at the bottom of the screen: the device keeps its text.</summary>
	public partial class Toast : Java.Lang.Object
	{
		readonly string text;
		Toast (string text) { this.text = text; }

		/// <summary>
		/// The duration is ignored here; Android keeps a toast on screen for a short or long time
		/// by it.
		/// </summary>
		public static Toast MakeText (Context context, string text, ToastLength duration) => new Toast (text);

		public void Show ()
		{
			lock (Device.Toasts) Device.Toasts.Add (text);
			Device.Log ("toast: " + text);
		}
	}
}

namespace Android.Text
{
	[Flags]
	public enum InputTypes { ClassText = 1, TextVariationPassword = 0x80 }
}

namespace Android.Text.Method
{
	public partial interface ITransformationMethod { }

	public partial class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod { }
}
