// Part of the stand-in of the Android host: framework types of kotlin.* and kotlinx.* that the bindings name (no members beyond what is called).
using System;
using Android.Runtime;
using Java.Interop;

namespace Kotlin
{
	[Register ("kotlin/Function", "", "")]
	public partial interface IFunction : IJavaObject, IJavaPeerable { }
	[Register ("kotlin/Lazy", "", "")]
	public partial interface ILazy : IJavaObject, IJavaPeerable { }
	[Register ("kotlin/Pair", DoNotGenerateAcw = true)]
	public sealed partial class Pair : global::Java.Lang.Object
	{
		/// <summary>
		/// Kotlin's Pair is built from its two values, first and second; this stub has only the
		/// handle constructor and carries no values.
		/// </summary>
		public Pair (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("kotlin/LazyThreadSafetyMode", DoNotGenerateAcw = true)]
	public sealed partial class LazyThreadSafetyMode : global::Java.Lang.Enum
	{
		public LazyThreadSafetyMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Kotlin.Jvm.Functions
{
	[Register ("kotlin/jvm/functions/Function0", "", "")]
	public partial interface IFunction0 : global::Kotlin.IFunction, IJavaObject, IJavaPeerable { }
	[Register ("kotlin/jvm/functions/Function1", "", "")]
	public partial interface IFunction1 : global::Kotlin.IFunction, IJavaObject, IJavaPeerable { }
	[Register ("kotlin/jvm/functions/Function2", "", "")]
	public partial interface IFunction2 : global::Kotlin.IFunction, IJavaObject, IJavaPeerable { }
}

namespace Kotlin.Jvm.Internal
{
	[Register ("kotlin/jvm/internal/DefaultConstructorMarker", DoNotGenerateAcw = true)]
	public sealed partial class DefaultConstructorMarker : global::Java.Lang.Object
	{
		public DefaultConstructorMarker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Kotlin.Coroutines
{
	[Register ("kotlin/coroutines/Continuation", "", "")]
	public partial interface IContinuation : IJavaObject, IJavaPeerable { }
}

namespace Kotlin.Enums
{
	[Register ("kotlin/enums/EnumEntries", "", "")]
	public partial interface IEnumEntries : IJavaObject, IJavaPeerable { }
}

namespace Kotlin.Reflect
{
	[Register ("kotlin/reflect/KClass", "", "")]
	public partial interface IKClass : IJavaObject, IJavaPeerable { }
}

namespace Xamarin.KotlinX.Coroutines
{
	[Register ("kotlinx/coroutines/Deferred", "", "")]
	public partial interface IDeferred : IJavaObject, IJavaPeerable { }
}
