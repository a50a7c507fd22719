/*
 * Builds the configuration object on the Java side from 31 positional arguments. The public
 * constructor turns each string and the language list into a JNI local reference and places every
 * argument in a slot whose index matches its parameter number. It then creates the Java object,
 * binds this wrapper to it, and frees the local references whether or not creation succeeded. The
 * internal constructor instead wraps a Java object that already exists and skips all of this.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Models {

	/// <summary>
	/// The settings the SDK is initialized with (FennoFenSdk.Companion.Initialize). The constructor takes them
	/// positionally, in the order the Java constructor declares.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/models/FennoFenConfig", DoNotGenerateAcw=true)]
	public sealed partial class FennoFenConfig : global::Java.Lang.Object {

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

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenConfig", typeof (FennoFenConfig));

		/// <summary>
		/// Wraps an existing Java object; no Java constructor runs.
		/// </summary>
		internal FennoFenConfig (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The descriptor lists the Java parameter types in order: Ljava/lang/String; is a string,
		/// Z a boolean, Ljava/util/List; the language list. Changing a parameter means changing
		/// this string, __id and the argument slots together.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lat/teltevia/sdk/telteviasdk/public/models/FennoFenEnvironment;Ljava/lang/String;ZLandroid/location/Location;ZLjava/lang/String;Ljava/lang/String;Ljava/util/List;ZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZZZZLjava/lang/String;Lat/teltevia/sdk/token/BCDomain;ZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Z)V", "")]
		public unsafe FennoFenConfig (string? p0, string? p1, string? p2, global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenEnvironment? p3, string? p4, bool p5, global::Android.Locations.Location? p6, bool p7, string? p8, string? p9, global::System.Collections.Generic.IList<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenLanguage>? p10, bool p11, string? p12, string? p13, string? p14, string? p15, string? p16, bool p17, bool p18, bool p19, bool p20, string? p21, global::AT.Teltevia.Sdk.Token.BCDomain? p22, bool p23, string? p24, string? p25, string? p26, string? p27, string? p28, string? p29, bool p30) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lat/teltevia/sdk/telteviasdk/public/models/FennoFenEnvironment;Ljava/lang/String;ZLandroid/location/Location;ZLjava/lang/String;Ljava/lang/String;Ljava/util/List;ZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZZZZLjava/lang/String;Lat/teltevia/sdk/token/BCDomain;ZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Z)V";

			// base was given IntPtr.Zero, so a handle can be present here only if one was bound
			// during base construction; returning then keeps that object instead of creating a
			// second one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Only string and list parameters need conversion into local references; object
			// parameters already carry a handle and booleans pass by value.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			IntPtr native_p8 = JNIEnv.NewString (p8);
			IntPtr native_p9 = JNIEnv.NewString (p9);
			// The language list is converted into a Java list held as a local reference, freed
			// together with the strings.
			IntPtr native_p10 = global::Android.Runtime.JavaList<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenLanguage>.ToLocalJniHandle (p10);
			IntPtr native_p12 = JNIEnv.NewString (p12);
			IntPtr native_p13 = JNIEnv.NewString (p13);
			IntPtr native_p14 = JNIEnv.NewString (p14);
			IntPtr native_p15 = JNIEnv.NewString (p15);
			IntPtr native_p16 = JNIEnv.NewString (p16);
			IntPtr native_p21 = JNIEnv.NewString (p21);
			IntPtr native_p24 = JNIEnv.NewString (p24);
			IntPtr native_p25 = JNIEnv.NewString (p25);
			IntPtr native_p26 = JNIEnv.NewString (p26);
			IntPtr native_p27 = JNIEnv.NewString (p27);
			IntPtr native_p28 = JNIEnv.NewString (p28);
			IntPtr native_p29 = JNIEnv.NewString (p29);
			try {
				// 31 slots, one per parameter, indexed by parameter number: slot 3 takes the
				// environment handle, slot 10 the list, slot 22 the domain handle and slot 30 the
				// last boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [31];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				// Object parameters are passed by their existing handles, with null sent as a zero
				// handle, so they create no local reference and leave nothing to free.
				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (p6 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p6).Handle);
				__args [7] = new JniArgumentValue (p7);
				__args [8] = new JniArgumentValue (native_p8);
				__args [9] = new JniArgumentValue (native_p9);
				__args [10] = new JniArgumentValue (native_p10);
				__args [11] = new JniArgumentValue (p11);
				__args [12] = new JniArgumentValue (native_p12);
				__args [13] = new JniArgumentValue (native_p13);
				__args [14] = new JniArgumentValue (native_p14);
				__args [15] = new JniArgumentValue (native_p15);
				__args [16] = new JniArgumentValue (native_p16);
				__args [17] = new JniArgumentValue (p17);
				__args [18] = new JniArgumentValue (p18);
				__args [19] = new JniArgumentValue (p19);
				__args [20] = new JniArgumentValue (p20);
				__args [21] = new JniArgumentValue (native_p21);
				__args [22] = new JniArgumentValue (p22 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p22).Handle);
				__args [23] = new JniArgumentValue (p23);
				__args [24] = new JniArgumentValue (native_p24);
				__args [25] = new JniArgumentValue (native_p25);
				__args [26] = new JniArgumentValue (native_p26);
				__args [27] = new JniArgumentValue (native_p27);
				__args [28] = new JniArgumentValue (native_p28);
				__args [29] = new JniArgumentValue (native_p29);
				__args [30] = new JniArgumentValue (p30);
				// StartCreateInstance creates the Java object from the descriptor and this
				// object's runtime type; SetHandle then binds this wrapper to it and takes over
				// the returned local reference, before FinishCreateInstance is called with the
				// same descriptor and arguments.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Runs even when creation throws, so every local reference made above is released;
				// JNI limits how many local references a native frame may hold.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p4);
				JNIEnv.DeleteLocalRef (native_p8);
				JNIEnv.DeleteLocalRef (native_p9);
				JNIEnv.DeleteLocalRef (native_p10);
				JNIEnv.DeleteLocalRef (native_p12);
				JNIEnv.DeleteLocalRef (native_p13);
				JNIEnv.DeleteLocalRef (native_p14);
				JNIEnv.DeleteLocalRef (native_p15);
				JNIEnv.DeleteLocalRef (native_p16);
				JNIEnv.DeleteLocalRef (native_p21);
				JNIEnv.DeleteLocalRef (native_p24);
				JNIEnv.DeleteLocalRef (native_p25);
				JNIEnv.DeleteLocalRef (native_p26);
				JNIEnv.DeleteLocalRef (native_p27);
				JNIEnv.DeleteLocalRef (native_p28);
				JNIEnv.DeleteLocalRef (native_p29);
				// The argument slots hold raw handles of p3, p6 and p22; KeepAlive keeps those
				// wrappers reachable until the Java call has returned, so they cannot be collected
				// and their handles released mid-call.
				global::System.GC.KeepAlive (p3);
				global::System.GC.KeepAlive (p6);
				global::System.GC.KeepAlive (p22);
			}
		}
	}
}
