// Part of the stand-in of the Android host: the Java.Lang peer base types (Object, Throwable, Exception, Enum, Class).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IJavaPeerable, IDisposable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		IntPtr handle;

		/// <summary>A .NET subclass: Java gets an object of the class generated for it, which calls back into .NET.</summary>
		public Object ()
		{
			SetHandle (StandInVm.NewObject (StandInVm.JavaNameOf (GetType ()), null, managed: true), JniHandleOwnership.TransferLocalRef);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference (handle);
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected virtual Type ThresholdType => _members.ManagedPeerType;

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value != IntPtr.Zero && (transfer & JniHandleOwnership.DoNotRegister) == 0)
				StandInVm.SetPeer (value, this);
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// Empty: the handle stays set and registered in the VM, whereas Android's Object.Dispose
		/// deletes the JNI reference and clears Handle.
		/// </summary>
		protected virtual void Dispose (bool disposing) { }

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> (T) StandInVm.GetObject (handle, transfer, typeof (T));

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> GetObject<T> (handle, transfer);

		/// <summary>
		/// Calls no Java toString(), unlike Android: a string gives its text, and any other object
		/// gives its class name and its handle in hex.
		/// </summary>
		public override string ToString ()
			=> StandInVm.ValueOf (handle) as string ?? (StandInVm.ClassOf (handle) ?? "java/lang/Object").Replace ('/', '.') + "@" + handle.ToString ("x");

		public static implicit operator Object (string value) => value == null ? null : new Object (JNIEnv.NewString (value), JniHandleOwnership.TransferLocalRef);
	}

	/// <summary>Java exceptions are .NET exceptions, as on Android.</summary>
	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public partial class Throwable : System.Exception, IJavaObject, IJavaPeerable, IDisposable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));

		IntPtr handle;

		public Throwable ()
		{
			SetHandle (StandInVm.NewObject (StandInVm.JavaNameOf (GetType ()), null, managed: true), JniHandleOwnership.TransferLocalRef);
		}

		public Throwable (string message) : base (message)
		{
			SetHandle (StandInVm.NewObject (StandInVm.JavaNameOf (GetType ()), null, managed: true), JniHandleOwnership.TransferLocalRef);
		}

		public Throwable (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference (handle);
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected virtual Type ThresholdType => _members.ManagedPeerType;

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value != IntPtr.Zero && (transfer & JniHandleOwnership.DoNotRegister) == 0)
				StandInVm.SetPeer (value, this);
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing) { }
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public partial class Exception : Throwable
	{
		public Exception () { }
		public Exception (string message) : base (message) { }
		public Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract partial class Enum : Object
	{
		protected Enum (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed partial class Class : Object
	{
		public Class (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public string Name => (StandInVm.ClassNameOfClass (Handle) ?? "").Replace ('/', '.');

		/// <summary>The Java class a managed type is bound to (or generated for).</summary>
		public static Class FromType (Type type) => new Class (StandInVm.FindClass (StandInVm.JavaNameOf (type)), JniHandleOwnership.DoNotRegister);
	}
}
