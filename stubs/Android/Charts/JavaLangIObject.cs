// Part of the stand-in of the Android host, for the chart bindings (002): Java.Lang.IObject, the Java object that their bound interfaces extend.
using System;

namespace Java.Lang
{
	public partial interface IObject : global::Android.Runtime.IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable
	{
	}
}
