// Part of the stand-in of the Android host: the Java.Interop layer the bindings call; every call goes to StandInVm.
using System;
using Android.Runtime;

namespace Java.Interop
{
	public enum JniObjectReferenceType { Invalid = 0, Local = 1, Global = 2, WeakGlobal = 3 }

	public partial struct JniObjectReference
	{
		public IntPtr Handle { get; }
		public JniObjectReferenceType Type { get; }
		public bool IsValid => Handle != IntPtr.Zero;

		public JniObjectReference (IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Local)
		{
			Handle = handle;
			Type = handle == IntPtr.Zero ? JniObjectReferenceType.Invalid : type;
		}
	}

	/// <summary>One JNI argument (a jvalue): all fields share the same 8 bytes.</summary>
	[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Explicit)]
	public partial struct JniArgumentValue
	{
		[System.Runtime.InteropServices.FieldOffset (0)] bool z;
		[System.Runtime.InteropServices.FieldOffset (0)] sbyte b;
		[System.Runtime.InteropServices.FieldOffset (0)] char c;
		[System.Runtime.InteropServices.FieldOffset (0)] short s;
		[System.Runtime.InteropServices.FieldOffset (0)] int i;
		[System.Runtime.InteropServices.FieldOffset (0)] long j;
		[System.Runtime.InteropServices.FieldOffset (0)] float f;
		[System.Runtime.InteropServices.FieldOffset (0)] double d;
		[System.Runtime.InteropServices.FieldOffset (0)] IntPtr l;

		public JniArgumentValue (bool value) { this = default; z = value; }
		public JniArgumentValue (sbyte value) { this = default; b = value; }
		public JniArgumentValue (char value) { this = default; c = value; }
		public JniArgumentValue (short value) { this = default; s = value; }
		public JniArgumentValue (int value) { this = default; i = value; }
		public JniArgumentValue (long value) { this = default; j = value; }
		public JniArgumentValue (float value) { this = default; f = value; }
		public JniArgumentValue (double value) { this = default; d = value; }
		public JniArgumentValue (IntPtr value) { this = default; l = value; }
		public JniArgumentValue (JniObjectReference value) { this = default; l = value.Handle; }
		public JniArgumentValue (IJavaPeerable value) { this = default; l = value == null ? IntPtr.Zero : value.PeerReference.Handle; }

		/// <summary>Reads the value as the JNI type letter says (Z B C S I J F D, else a reference).</summary>
		internal object Read (char jniType, Func<IntPtr, object> reference) => jniType switch {
			'Z' => z, 'B' => b, 'C' => c, 'S' => s, 'I' => i, 'J' => j, 'F' => f, 'D' => d, _ => reference (l),
		};
	}

	public partial interface IJavaPeerable
	{
		JniObjectReference PeerReference { get; }
		JniPeerMembers JniPeerMembers { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
	public partial class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute (string [] typeParameters) { TypeParameters = typeParameters; }
		public string [] TypeParameters { get; }
	}

	/// <summary>The Java class a peer type is bound to.</summary>
	public partial class JniType
	{
		/// <summary>
		/// Keeps only the name, whereas Java.Interop's JniType looks the class up when constructed
		/// and throws if it is missing; PeerReference here gives a handle for any name.
		/// </summary>
		public JniType (string name) { Name = name; }
		public string Name { get; }
		public JniObjectReference PeerReference => new JniObjectReference (StandInVm.FindClass (Name), JniObjectReferenceType.Global);
	}

	/// <summary>The member table of one bound Java type: calls are keyed "name.signature".</summary>
	public partial class JniPeerMembers
	{
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface = false)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			IsInterface = isInterface;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			InstanceFields = new JniInstanceFields (this);
			StaticFields = new JniStaticFields (this);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public bool IsInterface { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }
	}

	public sealed unsafe partial class JniInstanceMethods
	{
		readonly JniPeerMembers members;
		internal JniInstanceMethods (JniPeerMembers members) { this.members = members; }

		public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
		{
			// A managed subclass (or implementor) of the bound type gets its own Java class, which calls back into .NET.
			bool managed = declaringType != members.ManagedPeerType;
			string cls = managed ? StandInVm.JavaNameOf (declaringType) : members.JniPeerTypeName;
			return new JniObjectReference (StandInVm.NewInstance (cls, constructorSignature, parameters, managed));
		}

		/// <summary>
		/// Empty here, since StartCreateInstance already made and recorded the object; in
		/// Java.Interop this step runs the Java constructor on the object allocated for a managed
		/// subclass.
		/// </summary>
		public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }

		/// <summary>
		/// No Java method runs: the call is recorded and answered with the return type's default,
		/// except abstract calls on a managed peer, which reach its .NET handler; virtual calls
		/// never reach a .NET override as they would on Android.
		/// </summary>
		object Call (string kind, string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> StandInVm.Invoke (kind, members.JniPeerTypeName, encodedMember, self?.PeerReference.Handle ?? IntPtr.Zero, parameters);

		public void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call ("virtual", encodedMember, self, parameters);
		public bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool) Call ("virtual", encodedMember, self, parameters);
		public int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (int) Call ("virtual", encodedMember, self, parameters);
		public long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (long) Call ("virtual", encodedMember, self, parameters);
		public float InvokeVirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (float) Call ("virtual", encodedMember, self, parameters);
		public double InvokeVirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (double) Call ("virtual", encodedMember, self, parameters);
		public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => new JniObjectReference ((IntPtr) Call ("virtual", encodedMember, self, parameters));

		public void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call ("nonvirtual", encodedMember, self, parameters);
		public bool InvokeNonvirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool) Call ("nonvirtual", encodedMember, self, parameters);
		public int InvokeNonvirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (int) Call ("nonvirtual", encodedMember, self, parameters);
		public long InvokeNonvirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (long) Call ("nonvirtual", encodedMember, self, parameters);
		public float InvokeNonvirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (float) Call ("nonvirtual", encodedMember, self, parameters);
		public double InvokeNonvirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (double) Call ("nonvirtual", encodedMember, self, parameters);
		public JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => new JniObjectReference ((IntPtr) Call ("nonvirtual", encodedMember, self, parameters));

		public void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call ("abstract", encodedMember, self, parameters);
		public bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool) Call ("abstract", encodedMember, self, parameters);
		public int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (int) Call ("abstract", encodedMember, self, parameters);
		public long InvokeAbstractInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (long) Call ("abstract", encodedMember, self, parameters);
		public float InvokeAbstractSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (float) Call ("abstract", encodedMember, self, parameters);
		public double InvokeAbstractDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (double) Call ("abstract", encodedMember, self, parameters);
		public JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => new JniObjectReference ((IntPtr) Call ("abstract", encodedMember, self, parameters));
	}

	public sealed unsafe partial class JniStaticMethods
	{
		readonly JniPeerMembers members;
		internal JniStaticMethods (JniPeerMembers members) { this.members = members; }

		object Call (string encodedMember, JniArgumentValue* parameters)
			=> StandInVm.Invoke ("static", members.JniPeerTypeName, encodedMember, IntPtr.Zero, parameters);

		public void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) => Call (encodedMember, parameters);
		public bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => (bool) Call (encodedMember, parameters);
		public int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) => (int) Call (encodedMember, parameters);
		public long InvokeInt64Method (string encodedMember, JniArgumentValue* parameters) => (long) Call (encodedMember, parameters);
		public double InvokeDoubleMethod (string encodedMember, JniArgumentValue* parameters) => (double) Call (encodedMember, parameters);
		public JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) => new JniObjectReference ((IntPtr) Call (encodedMember, parameters));
	}

	public sealed partial class JniInstanceFields
	{
		readonly JniPeerMembers members;
		internal JniInstanceFields (JniPeerMembers members) { this.members = members; }

		/// <summary>
		/// Reads only values set through SetValue, else the type's default; a handle the VM did not
		/// create throws KeyNotFoundException, unlike JNI, which reads the Java object's actual
		/// field.
		/// </summary>
		object Get (string encodedMember, IJavaPeerable self) => StandInVm.GetField (members.JniPeerTypeName, encodedMember, self.PeerReference.Handle);
		void Set (string encodedMember, IJavaPeerable self, object value) => StandInVm.SetField (members.JniPeerTypeName, encodedMember, self.PeerReference.Handle, value);

		public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) => new JniObjectReference ((IntPtr) Get (encodedMember, self));
		public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => (bool) Get (encodedMember, self);
		public int GetInt32Value (string encodedMember, IJavaPeerable self) => (int) Get (encodedMember, self);
		public long GetInt64Value (string encodedMember, IJavaPeerable self) => (long) Get (encodedMember, self);
		public double GetDoubleValue (string encodedMember, IJavaPeerable self) => (double) Get (encodedMember, self);
		public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) => Set (encodedMember, self, value.Handle);
		public void SetValue (string encodedMember, IJavaPeerable self, bool value) => Set (encodedMember, self, value);
		public void SetValue (string encodedMember, IJavaPeerable self, int value) => Set (encodedMember, self, value);
		public void SetValue (string encodedMember, IJavaPeerable self, long value) => Set (encodedMember, self, value);
		public void SetValue (string encodedMember, IJavaPeerable self, double value) => Set (encodedMember, self, value);
	}

	public sealed partial class JniStaticFields
	{
		readonly JniPeerMembers members;
		internal JniStaticFields (JniPeerMembers members) { this.members = members; }

		/// <summary>
		/// Same for statics, except that a field typed as this class, or as a class nested in it,
		/// gets a new object on first read.
		/// </summary>
		object Get (string encodedMember) => StandInVm.GetField (members.JniPeerTypeName, encodedMember, IntPtr.Zero);

		public JniObjectReference GetObjectValue (string encodedMember) => new JniObjectReference ((IntPtr) Get (encodedMember));
		public bool GetBooleanValue (string encodedMember) => (bool) Get (encodedMember);
		public int GetInt32Value (string encodedMember) => (int) Get (encodedMember);
		public long GetInt64Value (string encodedMember) => (long) Get (encodedMember);
		public double GetDoubleValue (string encodedMember) => (double) Get (encodedMember);
		public void SetValue (string encodedMember, JniObjectReference value) => StandInVm.SetField (members.JniPeerTypeName, encodedMember, IntPtr.Zero, value.Handle);
	}
}
