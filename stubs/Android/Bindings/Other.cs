// Part of the stand-in of the Android host: framework types of org.json and the resource designer that the bindings name (no members beyond what is called).
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Json
{
	[Register ("org/json/JSONObject", DoNotGenerateAcw = true)]
	public partial class JSONObject : global::Java.Lang.Object
	{
		public JSONObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace _Microsoft.Android.Resource.Designer
{
	public partial class Resource
	{
	}
}
