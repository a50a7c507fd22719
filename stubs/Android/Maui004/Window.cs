// Stand-in of the Android window, system-bar and media-player view classes that 004's TorreviaMediaElement (BelraZo/TorreviaMediaElement.cs) uses for its fullscreen switch.
using System;
using Android.Content;

namespace Android.Views
{
	[Flags]
	public enum SystemUiFlags
	{
		Visible = 0,
		LowProfile = 1,
		HideNavigation = 2,
		Fullscreen = 4,
		LayoutStable = 256,
		LayoutHideNavigation = 512,
		LayoutFullscreen = 1024,
		Immersive = 2048,
	}

	public partial class View
	{
		public SystemUiFlags SystemUiFlags { get; set; }
		public WindowInsets RootWindowInsets => IsAttachedToWindow ? new WindowInsets (this) : null;
	}

	/// <summary>Which system bars a window shows: the bars that are not hidden.</summary>
	public partial class WindowInsets : Java.Lang.Object
	{
		readonly View view;
		internal WindowInsets (View view) => this.view = view;

		public static class Type
		{
			public static int StatusBars () => 1;
			public static int NavigationBars () => 2;
			public static int SystemBars () => StatusBars () | NavigationBars ();
		}

		/// <summary>
		/// True when any requested bar shows: SystemBars with only the status bar hidden gives true
		/// here, while Android's isVisible needs all of them visible.
		/// </summary>
		public bool IsVisible (int typeMask)
		{
			var flags = view.SystemUiFlags;
			if ((typeMask & Type.StatusBars ()) != 0 && !flags.HasFlag (SystemUiFlags.Fullscreen))
				return true;
			return (typeMask & Type.NavigationBars ()) != 0 && !flags.HasFlag (SystemUiFlags.HideNavigation);
		}
	}

	public partial interface IWindowInsetsController
	{
		void Hide (int types);
		void Show (int types);
	}

	/// <summary>An activity's window: its decor view and the controller of its system bars.</summary>
	public partial class Window : Java.Lang.Object, IWindowInsetsController
	{
		public Window (Context context) => DecorView = new Android.Widget.FrameLayout (context);
		public View DecorView { get; }
		public bool DecorFitsSystemWindows { get; set; } = true;
		public IWindowInsetsController InsetsController => this;

		public void Hide (int types)
		{
			if ((types & WindowInsets.Type.StatusBars ()) != 0)
				DecorView.SystemUiFlags |= SystemUiFlags.Fullscreen;
			if ((types & WindowInsets.Type.NavigationBars ()) != 0)
				DecorView.SystemUiFlags |= SystemUiFlags.HideNavigation;
		}

		public void Show (int types)
		{
			if ((types & WindowInsets.Type.StatusBars ()) != 0)
				DecorView.SystemUiFlags &= ~SystemUiFlags.Fullscreen;
			if ((types & WindowInsets.Type.NavigationBars ()) != 0)
				DecorView.SystemUiFlags &= ~SystemUiFlags.HideNavigation;
		}
	}
}

namespace Android.App
{
	public partial class Activity
	{
		Android.Views.Window window;
		public Android.Views.Window Window => window ??= new Android.Views.Window (this);
	}
}

namespace Android.Widget
{
	public partial class RelativeLayout : Android.Views.ViewGroup
	{
		public RelativeLayout (Context context) : base (context) { }
	}
}

namespace AndroidX.Core.View
{
	public static partial class WindowCompat
	{
		public static WindowInsetsControllerCompat GetInsetsController (Android.Views.Window window, Android.Views.View view) => new WindowInsetsControllerCompat (window);
		public static void SetDecorFitsSystemWindows (Android.Views.Window window, bool decorFitsSystemWindows) => window.DecorFitsSystemWindows = decorFitsSystemWindows;
	}

	public partial class WindowInsetsCompat : Java.Lang.Object
	{
		public static class Type
		{
			public static int StatusBars () => Android.Views.WindowInsets.Type.StatusBars ();
			public static int NavigationBars () => Android.Views.WindowInsets.Type.NavigationBars ();
			public static int SystemBars () => Android.Views.WindowInsets.Type.SystemBars ();
		}
	}

	public partial class WindowInsetsControllerCompat : Java.Lang.Object
	{
		public const int BehaviorDefault = 1;
		public const int BehaviorShowTransientBarsBySwipe = 2;
		readonly Android.Views.Window window;
		public WindowInsetsControllerCompat (Android.Views.Window window) => this.window = window;
		public int SystemBarsBehavior { get; set; } = BehaviorDefault;
		public void Hide (int types) => window.Hide (types);
		public void Show (int types) => window.Show (types);
	}
}

namespace AndroidX.Media3.UI
{
	/// <summary>The player view of a media element; it shows whether it is in fullscreen.</summary>
	public partial class PlayerView : Android.Widget.FrameLayout
	{
		public PlayerView (Context context) : base (context) { }
		public bool IsFullscreenButtonFullscreen { get; private set; }
		public void SetFullscreenButtonState (bool isFullscreen) => IsFullscreenButtonFullscreen = isFullscreen;
	}
}
