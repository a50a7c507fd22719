/*
 * Exposes a Java enum of PIN handling modes to managed code, with the constants DEFAULT,
 * PINCREATEDBYAPP and PINVERIFIEDBYAPP. Each constant property reads the matching static field of
 * the Java enum on every access and wraps the result. Entries, ValueOf and Values call the enum's
 * static methods. All of them use the shared static _members table, which holds the Java class and
 * finds fields and methods by "name.signature" keys.
 */
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Models {

/// <summary>
/// Binds to the existing Java enum class, so no Java wrapper class is produced for it.
/// </summary>
[global::Android.Runtime.RegisterAttribute("at/teltevia/sdk/telteviasdk/public/models/FennoFenPinHandlingMode", DoNotGenerateAcw=true)]
public sealed class FennoFenPinHandlingMode : global::Java.Lang.Enum {

	/// <summary>
	/// Reads the static Java field on every access, with no managed cache; GetObject takes over the
	/// returned local reference and wraps it as this class.
	/// </summary>
	[global::Android.Runtime.Register ("DEFAULT")]
	public static global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenPinHandlingMode Default {
		get {
			// The key pairs the field name with its JNI type, which is the enum class itself.
			const string __id = "DEFAULT.Lat/teltevia/sdk/telteviasdk/public/models/FennoFenPinHandlingMode;";
			var __rm = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenPinHandlingMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Same field read as Default, for the PINCREATEDBYAPP constant.
	/// </summary>
	[global::Android.Runtime.Register ("PINCREATEDBYAPP")]
	public static global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenPinHandlingMode Pincreatedbyapp {
		get {
			const string __id = "PINCREATEDBYAPP.Lat/teltevia/sdk/telteviasdk/public/models/FennoFenPinHandlingMode;";
			var __rm = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenPinHandlingMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Same field read as Default, for the PINVERIFIEDBYAPP constant.
	/// </summary>
	[global::Android.Runtime.Register ("PINVERIFIEDBYAPP")]
	public static global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenPinHandlingMode Pinverifiedbyapp {
		get {
			const string __id = "PINVERIFIEDBYAPP.Lat/teltevia/sdk/telteviasdk/public/models/FennoFenPinHandlingMode;";
			var __rm = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenPinHandlingMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	internal static new nint class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override nint ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Used by the runtime to wrap an existing Java constant; there is no public constructor,
	/// because Java enum constants cannot be created from outside the enum.
	/// </summary>
	internal FennoFenPinHandlingMode (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenPinHandlingMode", typeof (FennoFenPinHandlingMode));

	/// <summary>
	/// Calls the static getEntries method and wraps its result as Kotlin's EnumEntries interface, a
	/// read-only list of the enum's constants.
	/// </summary>
	public static unsafe global::Kotlin.Enums.IEnumEntries? Entries {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/enum[@name='FennoFenPinHandlingMode']/method[@name='getEntries' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getEntries", "()Lkotlin/enums/EnumEntries;", "")]
		get {
			const string __id = "getEntries.()Lkotlin/enums/EnumEntries;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::Kotlin.Enums.IEnumEntries> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/enum[@name='FennoFenPinHandlingMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenPinHandlingMode;", "")]
	public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenPinHandlingMode? ValueOf (string? value)
	{
		// Finds a constant by its exact, case-sensitive Java name, e.g. "DEFAULT" gives the
		// constant that Default returns, while "Default" matches nothing and makes Java's valueOf
		// throw.
		const string __id = "valueOf.(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenPinHandlingMode;";

		// The name is sent as a Java string local reference and deleted in the finally block,
		// whether the lookup succeeds or throws.
		global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenPinHandlingMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/enum[@name='FennoFenPinHandlingMode']/method[@name='values' and count(parameter)=0]"
	[global::Android.Runtime.Register ("values", "()[Lat/teltevia/sdk/telteviasdk/public/models/FennoFenPinHandlingMode;", "")]
	public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenPinHandlingMode[] Values ()
	{
		// Java's values method returns a new array on each call, in declaration order; GetArray
		// copies it into a managed array of wrappers whose element type is this class.
		const string __id = "values.()[Lat/teltevia/sdk/telteviasdk/public/models/FennoFenPinHandlingMode;";
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
		return (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenPinHandlingMode[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenPinHandlingMode));
	}

}
}
