// Part of the stand-in of the Android host: MAUI's compatibility renderers (an element shown by a native view) and the color conversion they use.
using System;
using System.ComponentModel;
using Android.Content;
using Microsoft.Maui.Controls.Platform;

namespace Microsoft.Maui.Controls.Handlers.Compatibility
{
	/// <summary>A native view group that shows one element and follows its property changes.</summary>
	public abstract partial class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, IVisualElementRenderer, IElementHandler where TElement : VisualElement
	{
		protected VisualElementRenderer (Context context) : base (context) { }

		object IElementHandler.PlatformView => this;
		IElement IElementHandler.VirtualView => Element;
		public IMauiContext MauiContext { get; private set; }
		void IElementHandler.SetMauiContext (IMauiContext mauiContext) => MauiContext = mauiContext;
		void IElementHandler.SetVirtualView (IElement view) => SetElement ((VisualElement) view);
		void IElementHandler.UpdateValue (string property) => OnElementPropertyChanged (Element, new PropertyChangedEventArgs (property));
		void IElementHandler.Invoke (string command, object args) { }
		void IElementHandler.DisconnectHandler () => SetElement (null);

		public TElement Element { get; private set; }

		VisualElement IVisualElementRenderer.Element => Element;
		global::Android.Views.View IVisualElementRenderer.View => this;

		public void SetElement (VisualElement element)
		{
			var old = Element;
			if (old != null)
				old.PropertyChanged -= ElementPropertyChanged;
			Element = (TElement) element;
			if (Element != null)
				Element.PropertyChanged += ElementPropertyChanged;
			OnElementChanged (new ElementChangedEventArgs<TElement> (old, Element));
		}

		void ElementPropertyChanged (object sender, PropertyChangedEventArgs e) => OnElementPropertyChanged (sender, e);

		protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e) { }

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e) { }

		protected override void Dispose (bool disposing)
		{
			if (disposing && Element != null)
				Element.PropertyChanged -= ElementPropertyChanged;
			base.Dispose (disposing);
		}
	}

	/// <summary>A renderer whose native control is one view.</summary>
	public abstract partial class ViewRenderer<TElement, TPlatformView> : VisualElementRenderer<TElement> where TElement : View where TPlatformView : global::Android.Views.View
	{
		protected ViewRenderer (Context context) : base (context) { }

		public TPlatformView Control { get; private set; }

		protected void SetNativeControl (TPlatformView control)
		{
			if (Control != null)
				RemoveView (Control);
			Control = control;
			AddView (control);
		}
	}

	/// <summary>What the host's window needs of a renderer: the element it shows and its native view.</summary>
	public partial interface IVisualElementRenderer
	{
		VisualElement Element { get; }
		global::Android.Views.View View { get; }
		void SetElement (VisualElement element);
	}
}

namespace Microsoft.Maui.Controls.Compatibility.Platform.Android
{
	public abstract partial class VisualElementRenderer<TElement> : Microsoft.Maui.Controls.Handlers.Compatibility.VisualElementRenderer<TElement> where TElement : VisualElement
	{
		protected VisualElementRenderer (Context context) : base (context) { }
	}

	public abstract partial class ViewRenderer<TView, TNativeView> : Microsoft.Maui.Controls.Handlers.Compatibility.ViewRenderer<TView, TNativeView> where TView : View where TNativeView : global::Android.Views.View
	{
		protected ViewRenderer (Context context) : base (context) { }
	}

	public static partial class ColorExtensions
	{
		public static global::Android.Graphics.Color ToAndroid (this Microsoft.Maui.Graphics.Color self)
		{
			self.ToRgba (out var r, out var g, out var b, out var a);
			return global::Android.Graphics.Color.Argb32 (a, r, g, b);
		}
	}
}

namespace Android
{
	/// <summary>The framework's own resources (android.R); the payment view names it in a using static.</summary>
	public sealed partial class Resource
	{
	}
}

namespace _Microsoft.Android.Resource.Designer
{
	public partial class Resource : ResourceConstant
	{
	}

	/// <summary>The app's resource ids (what aapt would generate from 003_Gem2Go/Resources).</summary>
	public partial class ResourceConstant
	{
		public partial class Layout
		{
			public const int fragment_teltevia = 0x7f0d0001;
		}

		public partial class Id
		{
			public const int teltevia_fragment_container = 0x7f0a0001;
		}

		public partial class Raw
		{
			public const int ahandyparken = 0x7f110001;
		}

		/// <summary>The name of a resource id of the given kind (Layout, Id, Raw).</summary>
		public static string NameOf (Type kind, int id)
		{
			foreach (var f in kind.GetFields ())
				if (f.IsLiteral && (int) f.GetRawConstantValue () == id)
					return f.Name;
			return null;
		}

		public static int IdOf (string name) => (int) (typeof (Id).GetField (name)?.GetRawConstantValue () ?? -1);
	}
}
