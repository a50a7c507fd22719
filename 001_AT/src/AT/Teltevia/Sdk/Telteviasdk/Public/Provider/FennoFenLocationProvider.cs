/*
 * Declares the managed side of a Java location-provider interface with three methods: get a
 * position at a requested accuracy, request location permission, and request the location service.
 * Each method returns void, so outcomes come back only through the Kotlin function objects passed
 * in: a success callback and an error callback. The Register attributes tie each C# method to its
 * Java name and JNI descriptor, and to a handler on IBCUiLocationProviderInvoker that links Java
 * calls to managed implementations. The interface extends Java ISerializable, so any
 * implementation is also a Java Serializable. DefaultImpls wraps the nested Java class of that
 * name, and its properties all read from one static peer-member table.
 */
using System;
using Android.Runtime;
using Java.Interop;

using Kotlin.Jvm.Functions;
using Java.IO;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Provider {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenLocationProvider']"
	[Register ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenLocationProvider", "", "AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiLocationProviderInvoker")]
	public partial interface IBCUiLocationProvider : global::Java.IO.ISerializable {

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenLocationProvider']/method[@name='getLocation' and count(parameter)=4 and parameter[1][@type='at.teltevia.sdk.telteviasdk.rust.dtos.LocationAccuracy'] and parameter[2][@type='kotlin.jvm.functions.Function1'] and parameter[3][@type='kotlin.jvm.functions.Function1'] and parameter[4][@type='boolean']]"
		[Register ("getLocation", "(Lat/teltevia/sdk/telteviasdk/rust/dtos/LocationAccuracy;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;Z)V", "GetGetLocation_Lat_teltevia_sdk_telteviasdk_rust_dtos_LocationAccuracy_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function1_ZHandler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiLocationProviderInvoker, ZalreRix")]
		void GetLocation (global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy desiredAccuracy, global::Kotlin.Jvm.Functions.IFunction1 success, global::Kotlin.Jvm.Functions.IFunction1 error, bool forceLocationRequest);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenLocationProvider']/method[@name='requestLocationPermission' and count(parameter)=2 and parameter[1][@type='kotlin.jvm.functions.Function0'] and parameter[2][@type='kotlin.jvm.functions.Function1']]"
		[Register ("requestLocationPermission", "(Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function1;)V", "GetRequestLocationPermission_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Handler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiLocationProviderInvoker, ZalreRix")]
		void RequestLocationPermission (global::Kotlin.Jvm.Functions.IFunction0 success, global::Kotlin.Jvm.Functions.IFunction1 error);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenLocationProvider']/method[@name='requestLocationService' and count(parameter)=2 and parameter[1][@type='kotlin.jvm.functions.Function0'] and parameter[2][@type='kotlin.jvm.functions.Function1']]"
		[Register ("requestLocationService", "(Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function1;)V", "GetRequestLocationService_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Handler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiLocationProviderInvoker, ZalreRix")]
		void RequestLocationService (global::Kotlin.Jvm.Functions.IFunction0 success, global::Kotlin.Jvm.Functions.IFunction1 error);

		[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenLocationProvider$DefaultImpls", DoNotGenerateAcw=true)]
		public sealed partial class DefaultImpls : global::Java.Lang.Object {
			/// <summary>
			/// Handle of the Java class this wrapper binds, read from the static peer table instead
			/// of being looked up by name on each use.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the runtime at this type's own table, so member lookups made through the base
			/// class resolve against the DefaultImpls Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Unlike per-instance wrappers that capture an object's runtime class, this returns
			/// the fixed class handle from the shared table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed type recorded when _members was built, which is DefaultImpls.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when the runtime wraps an existing Java reference; transfer decides whether
			/// this wrapper takes over that reference or leaves it with the caller.
			/// </summary>
			internal DefaultImpls (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Built once per type. The class path matches the one in the Register attribute above,
			/// and class_ref, JniPeerMembers, ThresholdClass and ThresholdType all depend on it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenLocationProvider$DefaultImpls", typeof (DefaultImpls));
		}
	}
}
