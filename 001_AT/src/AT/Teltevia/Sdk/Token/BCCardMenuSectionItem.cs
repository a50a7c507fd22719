/*
 * Wraps a Java menu-section item object so .NET code can use it through JNI. Every constructor,
 * property and method converts its arguments into JNI argument values, calls the matching Java
 * member through the shared static _members table by a "name.signature" key, and turns the
 * returned reference back into a managed string, bool or peer object. No field data is kept on the
 * managed side; the wrapper holds only the Java handle, so each property read is a new JNI call.
 * The nested Creator wraps the Java factory that rebuilds instances from a Parcel, and it pairs
 * with WriteToParcel on the outer class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token {
	/// <summary>
	/// The JNI class name here must match the Java class exactly. DoNotGenerateAcw=true means the
	/// build emits no Java-side wrapper, because this managed type only binds a Java class that
	/// already exists.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/BCCardMenuSectionItem", DoNotGenerateAcw=true)]
	public sealed class BCCardMenuSectionItem : global::Java.Lang.Object, global::Android.OS.IParcelable, global::Java.IO.ISerializable {
		/// <summary>
		/// This is the JNI class handle resolved through _members. Other bindings can use it when
		/// they need this class's jclass.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "Allowed for generated code.")]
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
		/// The runtime uses this constructor when it wraps a Java reference that already exists,
		/// for example from GetObject. The transfer argument decides whether the new peer takes
		/// ownership of that reference.
		/// </summary>
		internal BCCardMenuSectionItem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "Allowed for generated code.")]
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Lat/teltevia/sdk/token/BCCardItemLayout;Lat/teltevia/sdk/token/BCCardItemBanner;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lat/teltevia/sdk/token/BCCardMenuItemType;Z)V", "")]
		public unsafe BCCardMenuSectionItem (string? itemId, global::AT.Teltevia.Sdk.Token.BCCardItemLayout? layout, global::AT.Teltevia.Sdk.Token.BCCardItemBanner? banner, string? iconUrl, string? iconDarkModeUrl, string? menuItemUrl, string? displayTitle, string? displayMessage, global::AT.Teltevia.Sdk.Token.BCCardMenuItemType? itemType, bool toggleEnabled) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java instance is already bound to this peer, so the
			// constructor must not create a second one.
			if (Handle != IntPtr.Zero)
				return;

			// Six Java strings are created before the try block, and the finally block releases
			// all six local references. Object arguments need no such step because they already
			// carry handles.
			IntPtr native_itemId = JNIEnv.NewString (itemId);
			IntPtr native_iconUrl = JNIEnv.NewString (iconUrl);
			IntPtr native_iconDarkModeUrl = JNIEnv.NewString (iconDarkModeUrl);
			IntPtr native_menuItemUrl = JNIEnv.NewString (menuItemUrl);
			IntPtr native_displayTitle = JNIEnv.NewString (displayTitle);
			IntPtr native_displayMessage = JNIEnv.NewString (displayMessage);
			try {
				// The ten slots must follow the order and types of the JNI signature string
				// exactly. A mismatch is not caught at compile time and would make the Java
				// constructor read the wrong values.
				var __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue (native_itemId);
				// A null managed argument becomes a null Java reference (IntPtr.Zero). A non-null
				// argument passes the wrapper's existing handle.
				__args [1] = new JniArgumentValue (layout is null ? IntPtr.Zero : ((global::Java.Lang.Object) layout).Handle);
				__args [2] = new JniArgumentValue (banner is null ? IntPtr.Zero : ((global::Java.Lang.Object) banner).Handle);
				__args [3] = new JniArgumentValue (native_iconUrl);
				__args [4] = new JniArgumentValue (native_iconDarkModeUrl);
				__args [5] = new JniArgumentValue (native_menuItemUrl);
				__args [6] = new JniArgumentValue (native_displayTitle);
				__args [7] = new JniArgumentValue (native_displayMessage);
				__args [8] = new JniArgumentValue (itemType is null ? IntPtr.Zero : ((global::Java.Lang.Object) itemType).Handle);
				// The bool fills the trailing Z (boolean) slot of the signature.
				__args [9] = new JniArgumentValue (toggleEnabled);
				// StartCreateInstance is given the runtime type of this object along with the
				// signature and the arguments. It returns the reference to the new Java object.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lat/teltevia/sdk/token/BCCardItemLayout;Lat/teltevia/sdk/token/BCCardItemBanner;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lat/teltevia/sdk/token/BCCardMenuItemType;Z)V", ((object) this).GetType (), __args);
				// SetHandle binds the new reference to this peer before FinishCreateInstance runs.
				// TransferLocalRef lets the peer take over the local reference instead of leaking
				// it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance completes construction using the same signature and
				// arguments as StartCreateInstance. The two calls must agree.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lat/teltevia/sdk/token/BCCardItemLayout;Lat/teltevia/sdk/token/BCCardItemBanner;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lat/teltevia/sdk/token/BCCardMenuItemType;Z)V", this, __args);
			} finally {
				// Local references come from a limited per-thread JNI table. Freeing them here
				// keeps repeated construction from exhausting that table, even when construction
				// throws.
				JNIEnv.DeleteLocalRef (native_itemId);
				JNIEnv.DeleteLocalRef (native_iconUrl);
				JNIEnv.DeleteLocalRef (native_iconDarkModeUrl);
				JNIEnv.DeleteLocalRef (native_menuItemUrl);
				JNIEnv.DeleteLocalRef (native_displayTitle);
				JNIEnv.DeleteLocalRef (native_displayMessage);
				// KeepAlive keeps the managed wrappers reachable until the JNI call has returned,
				// so their handles cannot be released while Java is still reading them.
				GC.KeepAlive (layout);
				GC.KeepAlive (banner);
				GC.KeepAlive (itemType);
			}
		}

		/// <summary>
		/// This table is shared by every instance. It resolves and caches Java method IDs from the
		/// "name.signature" keys used below, so each key must match the Java member exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/BCCardMenuSectionItem", typeof (BCCardMenuSectionItem));

		public unsafe global::AT.Teltevia.Sdk.Token.BCCardItemBanner? Banner {
			[global::Android.Runtime.Register ("getBanner", "()Lat/teltevia/sdk/token/BCCardItemBanner;", "")]
			get {
				const string __id = "getBanner.()Lat/teltevia/sdk/token/BCCardItemBanner;";
				// A getter with no parameters passes null for the argument pointer.
				// InvokeNonvirtual calls this exact Java class's implementation rather than
				// dispatching to an override.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetObject takes ownership of the returned local reference and returns a managed
				// peer for it, typed as the nullable banner wrapper.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.BCCardItemBanner> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This value is a Kotlin Function0. It is not among the constructor or Copy parameters, so
		/// this setter is the only shown way to give an item an action block after it is created.
		/// </summary>
		public unsafe global::Kotlin.Jvm.Functions.IFunction0? CustomActionBlock {
			[global::Android.Runtime.Register ("getCustomActionBlock", "()Lkotlin/jvm/functions/Function0;", "")]
			get {
				const string __id = "getCustomActionBlock.()Lkotlin/jvm/functions/Function0;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "Allowed for generated code.")]
			[global::Android.Runtime.Register ("setCustomActionBlock", "(Lkotlin/jvm/functions/Function0;)V", "")]
			set {
				const string __id = "setCustomActionBlock.(Lkotlin/jvm/functions/Function0;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// Passing null stores a null Java reference, which clears the block on the
					// Java side as far as this call is concerned.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the function object alive until the setter call has finished.
					GC.KeepAlive (value);
				}
			}
		}

		public unsafe string? DisplayMessage {
			[global::Android.Runtime.Register ("getDisplayMessage", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getDisplayMessage.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetString converts the Java string into a managed string. Because of
				// TransferLocalRef it also releases the local reference, so callers have nothing
				// to free.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string? DisplayTitle {
			[global::Android.Runtime.Register ("getDisplayTitle", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getDisplayTitle.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string? IconDarkModeUrl {
			[global::Android.Runtime.Register ("getIconDarkModeUrl", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getIconDarkModeUrl.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string? IconUrl {
			[global::Android.Runtime.Register ("getIconUrl", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getIconUrl.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string? ItemId {
			[global::Android.Runtime.Register ("getItemId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getItemId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ItemType returns a managed peer for the Java item-type object, or null if no reference
		/// comes back.
		/// </summary>
		public unsafe global::AT.Teltevia.Sdk.Token.BCCardMenuItemType? ItemType {
			[global::Android.Runtime.Register ("getItemType", "()Lat/teltevia/sdk/token/BCCardMenuItemType;", "")]
			get {
				const string __id = "getItemType.()Lat/teltevia/sdk/token/BCCardMenuItemType;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.BCCardMenuItemType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::AT.Teltevia.Sdk.Token.BCCardItemLayout? Layout {
			[global::Android.Runtime.Register ("getLayout", "()Lat/teltevia/sdk/token/BCCardItemLayout;", "")]
			get {
				const string __id = "getLayout.()Lat/teltevia/sdk/token/BCCardItemLayout;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.BCCardItemLayout> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string? MenuItemUrl {
			[global::Android.Runtime.Register ("getMenuItemUrl", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getMenuItemUrl.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ToggleEnabled and CustomActionBlock are the only properties with setters; every other
		/// value can be changed only by building a new item through Copy or the constructor.
		/// </summary>
		public unsafe bool ToggleEnabled {
			[global::Android.Runtime.Register ("getToggleEnabled", "()Z", "")]
			get {
				const string __id = "getToggleEnabled.()Z";
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			[global::Android.Runtime.Register ("setToggleEnabled", "(Z)V", "")]
			set {
				const string __id = "setToggleEnabled.(Z)V";
				// The setter uses no try/finally because a bool argument holds no managed object
				// that needs KeepAlive.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "Allowed for generated code.")]
		[global::Android.Runtime.Register ("compare", "(Lat/teltevia/sdk/token/BCCardMenuSectionItem;)Z", "")]
		public unsafe bool Compare (global::AT.Teltevia.Sdk.Token.BCCardMenuSectionItem? other)
		{
			const string __id = "compare.(Lat/teltevia/sdk/token/BCCardMenuSectionItem;)Z";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((other == null) ? IntPtr.Zero : ((global::Java.Lang.Object) other).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (other);
			}
		}

		/// <summary>
		/// Component1 through Component10 each call the Java method of the same name with no
		/// arguments. Their return types follow the constructor parameter positions: a string, a
		/// layout, a banner, five strings, an item type and a bool.
		/// </summary>
		[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
		public unsafe string? Component1 ()
		{
			const string __id = "component1.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Component10 returns a raw JNI boolean, so no reference conversion or release is needed.
		/// </summary>
		[global::Android.Runtime.Register ("component10", "()Z", "")]
		public unsafe bool Component10 ()
		{
			const string __id = "component10.()Z";
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		[global::Android.Runtime.Register ("component2", "()Lat/teltevia/sdk/token/BCCardItemLayout;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.BCCardItemLayout? Component2 ()
		{
			const string __id = "component2.()Lat/teltevia/sdk/token/BCCardItemLayout;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.BCCardItemLayout> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("component3", "()Lat/teltevia/sdk/token/BCCardItemBanner;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.BCCardItemBanner? Component3 ()
		{
			const string __id = "component3.()Lat/teltevia/sdk/token/BCCardItemBanner;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.BCCardItemBanner> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("component4", "()Ljava/lang/String;", "")]
		public unsafe string? Component4 ()
		{
			const string __id = "component4.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("component5", "()Ljava/lang/String;", "")]
		public unsafe string? Component5 ()
		{
			const string __id = "component5.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("component6", "()Ljava/lang/String;", "")]
		public unsafe string? Component6 ()
		{
			const string __id = "component6.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("component7", "()Ljava/lang/String;", "")]
		public unsafe string? Component7 ()
		{
			const string __id = "component7.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("component8", "()Ljava/lang/String;", "")]
		public unsafe string? Component8 ()
		{
			const string __id = "component8.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("component9", "()Lat/teltevia/sdk/token/BCCardMenuItemType;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.BCCardMenuItemType? Component9 ()
		{
			const string __id = "component9.()Lat/teltevia/sdk/token/BCCardMenuItemType;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.BCCardMenuItemType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "Allowed for generated code.")]
		[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;Lat/teltevia/sdk/token/BCCardItemLayout;Lat/teltevia/sdk/token/BCCardItemBanner;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lat/teltevia/sdk/token/BCCardMenuItemType;Z)Lat/teltevia/sdk/token/BCCardMenuSectionItem;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.BCCardMenuSectionItem? Copy (string? itemId, global::AT.Teltevia.Sdk.Token.BCCardItemLayout? layout, global::AT.Teltevia.Sdk.Token.BCCardItemBanner? banner, string? iconUrl, string? iconDarkModeUrl, string? menuItemUrl, string? displayTitle, string? displayMessage, global::AT.Teltevia.Sdk.Token.BCCardMenuItemType? itemType, bool toggleEnabled)
		{
			// The key joins the Java method name and its full JNI signature, including the item
			// return type after the closing parenthesis.
			const string __id = "copy.(Ljava/lang/String;Lat/teltevia/sdk/token/BCCardItemLayout;Lat/teltevia/sdk/token/BCCardItemBanner;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lat/teltevia/sdk/token/BCCardMenuItemType;Z)Lat/teltevia/sdk/token/BCCardMenuSectionItem;";
			// String marshalling follows the same rule as in the constructor: six local references
			// are created here and released in finally.
			IntPtr native_itemId = JNIEnv.NewString (itemId);
			IntPtr native_iconUrl = JNIEnv.NewString (iconUrl);
			IntPtr native_iconDarkModeUrl = JNIEnv.NewString (iconDarkModeUrl);
			IntPtr native_menuItemUrl = JNIEnv.NewString (menuItemUrl);
			IntPtr native_displayTitle = JNIEnv.NewString (displayTitle);
			IntPtr native_displayMessage = JNIEnv.NewString (displayMessage);
			try {
				var __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue (native_itemId);
				__args [1] = new JniArgumentValue ((layout == null) ? IntPtr.Zero : ((global::Java.Lang.Object) layout).Handle);
				__args [2] = new JniArgumentValue ((banner == null) ? IntPtr.Zero : ((global::Java.Lang.Object) banner).Handle);
				__args [3] = new JniArgumentValue (native_iconUrl);
				__args [4] = new JniArgumentValue (native_iconDarkModeUrl);
				__args [5] = new JniArgumentValue (native_menuItemUrl);
				__args [6] = new JniArgumentValue (native_displayTitle);
				__args [7] = new JniArgumentValue (native_displayMessage);
				__args [8] = new JniArgumentValue ((itemType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) itemType).Handle);
				__args [9] = new JniArgumentValue (toggleEnabled);
				// The instance call goes to this object's Java copy method, which returns a
				// reference to the item it produces.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The result is wrapped as a new or existing managed peer, which takes ownership
				// of the local reference.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.BCCardMenuSectionItem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_itemId);
				JNIEnv.DeleteLocalRef (native_iconUrl);
				JNIEnv.DeleteLocalRef (native_iconDarkModeUrl);
				JNIEnv.DeleteLocalRef (native_menuItemUrl);
				JNIEnv.DeleteLocalRef (native_displayTitle);
				JNIEnv.DeleteLocalRef (native_displayMessage);
				GC.KeepAlive (layout);
				GC.KeepAlive (banner);
				GC.KeepAlive (itemType);
			}
		}

		/// <summary>
		/// Forwards the Parcelable contents query to the Java implementation and returns its int
		/// result unchanged.
		/// </summary>
		[global::Android.Runtime.Register ("describeContents", "()I", "")]
		public unsafe int DescribeContents ()
		{
			const string __id = "describeContents.()I";
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Hands serialization to the Java implementation, which writes this item into dest.
		/// Creator.CreateFromParcel is the matching reader on the other side.
		/// </summary>
		[global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		public unsafe void WriteToParcel (global::Android.OS.Parcel? dest, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
		{
			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((dest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dest).Handle);
				__args [1] = new JniArgumentValue ((int) flags);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (dest);
			}
		}

		/// <summary>
		/// Wraps the Java nested class BCCardMenuSectionItem$Creator, which implements Android's
		/// parcelable creator contract for the outer type. It keeps its own _members table keyed to
		/// the nested class name.
		/// </summary>
		[global::Android.Runtime.Register ("at/teltevia/sdk/token/BCCardMenuSectionItem$Creator", DoNotGenerateAcw=true)]
		public sealed class Creator : global::Java.Lang.Object, global::Android.OS.IParcelableCreator {
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "Allowed for generated code.")]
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
			/// Used by the runtime to wrap a Creator reference that already exists on the Java
			/// side.
			/// </summary>
			internal Creator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "Allowed for generated code.")]
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Creator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// As in the outer constructor, a handle that is already set means no new Java
				// object is created.
				if (Handle != IntPtr.Zero)
					return;

				// The no-argument constructor uses the "()V" signature and passes null for its
				// arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "Allowed for generated code.")]
			[global::Android.Runtime.Register ("createFromParcel", "(Landroid/os/Parcel;)Lat/teltevia/sdk/token/BCCardMenuSectionItem;", "")]
			public unsafe global::Java.Lang.Object? CreateFromParcel (global::Android.OS.Parcel? parcel)
			{
				const string __id = "createFromParcel.(Landroid/os/Parcel;)Lat/teltevia/sdk/token/BCCardMenuSectionItem;";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((parcel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parcel).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// The returned reference is wrapped as a general Java.Lang.Object peer, which
					// takes ownership of the local reference.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (parcel);
				}
			}

			/// <summary>
			/// Size is passed to Java as a JNI int, and Java allocates the array.
			/// </summary>
			[global::Android.Runtime.Register ("newArray", "(I)[Lat/teltevia/sdk/token/BCCardMenuSectionItem;", "")]
			public unsafe global::Java.Lang.Object?[]? NewArray (int size)
			{
				const string __id = "newArray.(I)[Lat/teltevia/sdk/token/BCCardMenuSectionItem;";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (size);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// GetArray copies the Java array into a managed BCCardMenuSectionItem array and
				// releases the local reference. Array covariance then lets that array be returned
				// as Java.Lang.Object?[].
				global::Java.Lang.Object?[]? __retval = (global::AT.Teltevia.Sdk.Token.BCCardMenuSectionItem?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AT.Teltevia.Sdk.Token.BCCardMenuSectionItem));
				return __retval;
			}

			/// <summary>
			/// This table is separate from the outer class's table because the nested Java class
			/// resolves its methods under its own JNI name.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/BCCardMenuSectionItem$Creator", typeof (BCCardMenuSectionItem.Creator));
		}
	}
}
