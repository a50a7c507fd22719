/*
 * Mirrors a Java enum with two constants, ONBOARDING and VAS, as a C# wrapper. Its constants,
 * entries, per-constant type string, valueOf and values are all read from the Java side through
 * JNI. The wrapper caches no managed copy, so each access to Onboarding or Vas reads the Java
 * static field again and wraps the result. ValueOf turns a C# string into a Java string for the
 * lookup. Values copies the Java array into a managed array.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Telteviasdk.Features.Webview.Common {
	// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.features.webview.common']/class[@name='ViewContextType']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/features/webview/common/ViewContextType", DoNotGenerateAcw=true)]
	public sealed partial class ViewContextType : global::Java.Lang.Enum {


		/// <summary>
		/// The lookup key "NAME.Ltype;" identifies the static field by both its name and its type
		/// descriptor.
		/// </summary>
		[global::Android.Runtime.Register ("ONBOARDING")]
		public static global::AT.Teltevia.Sdk.Telteviasdk.Features.Webview.Common.ViewContextType Onboarding {
			get {
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Features.Webview.Common.ViewContextType> (_members.StaticFields.GetObjectValue ("ONBOARDING.Lat/teltevia/sdk/telteviasdk/features/webview/common/ViewContextType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Reads the VAS constant in the same way as Onboarding.
		/// </summary>
		[global::Android.Runtime.Register ("VAS")]
		public static global::AT.Teltevia.Sdk.Telteviasdk.Features.Webview.Common.ViewContextType Vas {
			get {
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Features.Webview.Common.ViewContextType> (_members.StaticFields.GetObjectValue ("VAS.Lat/teltevia/sdk/telteviasdk/features/webview/common/ViewContextType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Gives the JNI class handle held by _members, the same handle that ThresholdClass
		/// returns.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when it wraps an existing Java enum constant.
		/// </summary>
		internal ViewContextType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.features.webview.common']/class[@name='ViewContextType']/method[@name='getEntries' and count(parameter)=0]"
		public static unsafe global::Kotlin.Enums.IEnumEntries Entries {
			// Returns the Kotlin EnumEntries list of this enum's constants, fetched by a static
			// call with no arguments.
			[global::Android.Runtime.Register ("getEntries", "()Lkotlin/enums/EnumEntries;", "")]
			get {
				const string __id = "getEntries.()Lkotlin/enums/EnumEntries;";
		
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::Kotlin.Enums.IEnumEntries> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.features.webview.common']/class[@name='ViewContextType']/method[@name='getType' and count(parameter)=0]"
		public unsafe string Type {
			[global::Android.Runtime.Register ("getType", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getType.()Ljava/lang/String;";
		
				// A nonvirtual call invokes this class's own getType directly, without looking up
				// an override.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converts the Java string to a C# string and releases the local reference; a null
				// Java string becomes null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.features.webview.common']/class[@name='ViewContextType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/features/webview/common/ViewContextType;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Features.Webview.Common.ViewContextType ValueOf (string value)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/features/webview/common/ViewContextType;";
			// NewString creates a local reference that must be freed by hand, which is why the
			// finally block deletes it.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// A name that matches no constant makes Java's valueOf throw
				// IllegalArgumentException, which reaches the caller as an exception; the local
				// string is still deleted.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Features.Webview.Common.ViewContextType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.features.webview.common']/class[@name='ViewContextType']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lat/teltevia/sdk/telteviasdk/features/webview/common/ViewContextType;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Features.Webview.Common.ViewContextType[] Values ()
		{
			const string __id = "values.()[Lat/teltevia/sdk/telteviasdk/features/webview/common/ViewContextType;";
			try {
			
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Java's values() returns a new array on each call, and GetArray copies its
				// elements into a new managed array typed as ViewContextType.
				return (global::AT.Teltevia.Sdk.Telteviasdk.Features.Webview.Common.ViewContextType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AT.Teltevia.Sdk.Telteviasdk.Features.Webview.Common.ViewContextType));
			} finally {
			}
		}

		/// <summary>
		/// The member table for this enum class, shared by every field read and method call above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/telteviasdk/features/webview/common/ViewContextType", typeof (ViewContextType));
	}
}
