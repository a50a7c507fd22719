// Part of the stand-in of the Android host: what MAUI's Android window gives its elements on a device (a handler with a native view each, the window's MAUI context with its animation manager, the frame ticker).
using System;
using System.Linq;
using Android.Content;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Handlers;

namespace AndroidHost
{
	/// <summary>The window's part: a MAUI context per window (a scope of the app's services with the window's animation manager) and a handler for each element that comes into the window.</summary>
	public static class WindowHandlers
	{
		/// <summary>The window's MAUI context, as the Android window makes it: a scope of the app's services that answers with the window's animation manager.</summary>
		public static IMauiContext CreateContext (IServiceProvider appServices)
			=> new MauiContext (new WindowServices (appServices.CreateScope ().ServiceProvider));

		/// <summary>Gives the window and everything in it a handler now and whenever an element comes in.</summary>
		public static void Attach (Element window, IMauiContext context)
		{
			window.DescendantAdded += (s, e) => GiveAll (e.Element, context);
			GiveAll (window, context);
		}

		/// <summary>Gives a handler to the element and its descendants that have none yet.</summary>
		public static void GiveAll (Element element, IMauiContext context)
		{
			Give (element, context);
			foreach (var child in ((IElementController) element).LogicalChildren.ToList ())
				GiveAll (child, context);
		}

		static void Give (Element element, IMauiContext context)
		{
			if (element.Handler != null || element is not IElement)
				return;
			// An element shown by a compatibility renderer gets its renderer from the launcher's window.
			Type registered = null;
			try { registered = context.Services.GetService<IMauiHandlersFactory> ()?.GetHandlerType (element.GetType ()); } catch { }
			if (registered != null && typeof (IVisualElementRenderer).IsAssignableFrom (registered))
				return;
			IElementHandler handler = element is IView ? new HostViewHandler () : new HostElementHandler ();
			handler.SetMauiContext (context);
			element.Handler = handler;
		}

		sealed class WindowServices : IServiceProvider
		{
			readonly IServiceProvider services;
			readonly IAnimationManager animations = new AnimationManager (new LooperTicker ());

			public WindowServices (IServiceProvider services) { this.services = services; }

			public object GetService (Type serviceType)
				=> serviceType == typeof (IAnimationManager) ? animations
				: serviceType == typeof (ITicker) ? animations.Ticker
				: services.GetService (serviceType);
		}
	}

	/// <summary>A view's handler: a plain native view of the window's activity (the host draws nothing).</summary>
	public sealed class HostViewHandler : ViewHandler<IView, global::Android.Views.View>
	{
		static readonly PropertyMapper<IView, HostViewHandler> Mapper = new PropertyMapper<IView, HostViewHandler> ();

		/// <summary>Focus as the window keeps it: one view at a time has it.</summary>
		static readonly CommandMapper<IView, HostViewHandler> Commands = new CommandMapper<IView, HostViewHandler> {
			[nameof (IView.Focus)] = (handler, view, args) => {
				if (focused != null && focused != view) focused.IsFocused = false;
				focused = view;
				view.IsFocused = true;
				(args as FocusRequest)?.SetResult (true);
			},
			[nameof (IView.Unfocus)] = (handler, view, args) => {
				if (focused == view) focused = null;
				view.IsFocused = false;
			},
			// A scroll view scrolls to the asked offset at once and reports the scroll finished.
			[nameof (IScrollView.RequestScrollTo)] = (handler, view, args) => {
				if (view is not IScrollView scroll || args is not ScrollToRequest request) return;
				scroll.HorizontalOffset = request.HorizontalOffset;
				scroll.VerticalOffset = request.VerticalOffset;
				scroll.ScrollFinished ();
			},
		};

		static IView focused;

		public HostViewHandler () : base (Mapper, Commands) { }

		protected override global::Android.Views.View CreatePlatformView () => new global::Android.Views.View ((Context) Device.TopActivity ?? Device.Application);

		/// <summary>The native view's measure: a layout measures its children, a text its lines (SkiaSharp's default font), an explicit size wins.</summary>
		public override Microsoft.Maui.Graphics.Size GetDesiredSize (double widthConstraint, double heightConstraint)
		{
			var size = Microsoft.Maui.Graphics.Size.Zero;
			if (VirtualView is ICrossPlatformLayout layout)
				size = layout.CrossPlatformMeasure (widthConstraint, heightConstraint);
			else if (VirtualView is IText text && !string.IsNullOrEmpty (text.Text)) {
				using var font = new SkiaSharp.SKFont { Size = (float) (text.Font.Size > 0 ? text.Font.Size : 14) };
				var width = font.MeasureText (text.Text);
				var lines = double.IsInfinity (widthConstraint) || widthConstraint <= 0 ? 1 : Math.Max (1, Math.Ceiling (width / widthConstraint));
				size = new Microsoft.Maui.Graphics.Size (Math.Min (width, double.IsInfinity (widthConstraint) ? width : widthConstraint), lines * font.Spacing);
			}
			return new Microsoft.Maui.Graphics.Size (VirtualView.Width >= 0 ? VirtualView.Width : size.Width, VirtualView.Height >= 0 ? VirtualView.Height : size.Height);
		}

		/// <summary>The native view's layout pass: a layout places its children in its frame.</summary>
		public override void PlatformArrange (Microsoft.Maui.Graphics.Rect frame)
		{
			base.PlatformArrange (frame);
			(VirtualView as ICrossPlatformLayout)?.CrossPlatformArrange (new Microsoft.Maui.Graphics.Rect (Microsoft.Maui.Graphics.Point.Zero, frame.Size));
		}
	}

	/// <summary>The handler of an element that is no view (the window, a gesture, a menu item).</summary>
	public sealed class HostElementHandler : ElementHandler<IElement, object>
	{
		static readonly PropertyMapper<IElement, HostElementHandler> Mapper = new PropertyMapper<IElement, HostElementHandler> ();

		public HostElementHandler () : base (Mapper) { }

		protected override object CreatePlatformElement () => new object ();
	}

	/// <summary>The display's frame clock: ticks MaxFps times a second on the main thread while animations run.</summary>
	sealed class LooperTicker : ITicker
	{
		System.Threading.Timer timer;

		public bool IsRunning => timer != null;
		public bool SystemEnabled => true;
		public int MaxFps { get; set; } = 60;
		public Action Fire { get; set; }

		public void Start ()
		{
			if (timer != null)
				return;
			timer = new System.Threading.Timer (_ => Device.MainLooper.PostTimer (() => { if (IsRunning) Fire?.Invoke (); }), null, 0, 1000 / MaxFps);
		}

		public void Stop ()
		{
			timer?.Dispose ();
			timer = null;
		}
	}
}
