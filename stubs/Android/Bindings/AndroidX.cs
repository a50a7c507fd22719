// Part of the stand-in of the Android host: framework types of androidx.* and Google Material that the bindings name (no members beyond what is called).
using System;
using Android.Runtime;
using Java.Interop;

namespace AndroidX.AppCompat.Widget
{
	[Register ("androidx/appcompat/widget/AppCompatButton", DoNotGenerateAcw = true)]
	public partial class AppCompatButton : global::Android.Widget.Button
	{
		public AppCompatButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("androidx/appcompat/widget/AppCompatTextView", DoNotGenerateAcw = true)]
	public partial class AppCompatTextView : global::Android.Widget.TextView
	{
		public AppCompatTextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace AndroidX.ConstraintLayout.Widget
{
	[Register ("androidx/constraintlayout/widget/ConstraintLayout", DoNotGenerateAcw = true)]
	public partial class ConstraintLayout : global::Android.Views.ViewGroup
	{
		public ConstraintLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("androidx/constraintlayout/widget/Guideline", DoNotGenerateAcw = true)]
	public partial class Guideline : global::Android.Views.View
	{
		public Guideline (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace AndroidX.CoordinatorLayout.Widget
{
	[Register ("androidx/coordinatorlayout/widget/CoordinatorLayout", DoNotGenerateAcw = true)]
	public partial class CoordinatorLayout : global::Android.Views.ViewGroup
	{
		public CoordinatorLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace AndroidX.CardView.Widget
{
	[Register ("androidx/cardview/widget/CardView", DoNotGenerateAcw = true)]
	public partial class CardView : global::Android.Widget.FrameLayout
	{
		public CardView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Google.Android.Material.Card
{
	[Register ("com/google/android/material/card/MaterialCardView", DoNotGenerateAcw = true)]
	public partial class MaterialCardView : global::AndroidX.CardView.Widget.CardView
	{
		public MaterialCardView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace AndroidX.Fragment.App
{
	[Register ("androidx/fragment/app/Fragment", DoNotGenerateAcw = true)]
	public partial class Fragment : global::Java.Lang.Object
	{
		/// <summary>
		/// AndroidX's Fragment has a public no-argument constructor; this stub has only the handle
		/// constructor, so a subclass must chain to it with a Java reference.
		/// </summary>
		public Fragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("androidx/fragment/app/FragmentContainerView", DoNotGenerateAcw = true)]
	public partial class FragmentContainerView : global::Android.Widget.FrameLayout
	{
		public FragmentContainerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace AndroidX.Lifecycle
{
	[Register ("androidx/lifecycle/ViewModel", DoNotGenerateAcw = true)]
	public abstract partial class ViewModel : global::Java.Lang.Object
	{
		/// <summary>
		/// AndroidX's ViewModel is made through a no-argument constructor; here a subclass can only
		/// chain to this handle constructor.
		/// </summary>
		protected ViewModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("androidx/lifecycle/ViewModelStore", DoNotGenerateAcw = true)]
	public partial class ViewModelStore : global::Java.Lang.Object
	{
		public ViewModelStore (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("androidx/lifecycle/ViewModelStoreOwner", "", "")]
	public partial interface IViewModelStoreOwner : IJavaObject, IJavaPeerable { }
	[Register ("androidx/lifecycle/ViewModelProvider", DoNotGenerateAcw = true)]
	public partial class ViewModelProvider : global::Java.Lang.Object
	{
		public ViewModelProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("androidx/lifecycle/ViewModelProvider$Factory", "", "")]
		public partial interface IFactory : IJavaObject, IJavaPeerable { }
	}
}

namespace AndroidX.Lifecycle.ViewModels
{
	[Register ("androidx/lifecycle/viewmodel/CreationExtras", DoNotGenerateAcw = true)]
	public abstract partial class CreationExtras : global::Java.Lang.Object
	{
		protected CreationExtras (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace AndroidX.ViewBinding
{
	[Register ("androidx/viewbinding/ViewBinding", "", "")]
	public partial interface IViewBinding : IJavaObject, IJavaPeerable { }
}
