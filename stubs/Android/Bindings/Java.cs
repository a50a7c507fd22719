// Part of the stand-in of the Android host: framework types of java.* and javax.* that the bindings name (no members beyond what is called).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Cloneable", "", "")]
	public partial interface ICloneable : IJavaObject, IJavaPeerable { }
	[Register ("java/lang/Iterable", "", "")]
	public partial interface IIterable : IJavaObject, IJavaPeerable { }
}

namespace Java.IO
{
	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public partial class File : global::Java.Lang.Object
	{
		/// <summary>
		/// Java's File is made from a path, as new File(path); this stub offers only the handle
		/// constructor, so a File can only wrap an existing Java reference.
		/// </summary>
		public File (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/io/Writer", DoNotGenerateAcw = true)]
	public abstract partial class Writer : global::Java.Lang.Object
	{
		protected Writer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/io/Serializable", "", "")]
	public partial interface ISerializable : IJavaObject, IJavaPeerable { }
	[Register ("java/io/IOException", DoNotGenerateAcw = true)]
	public partial class IOException : global::Java.Lang.Exception
	{
		/// <summary>
		/// The Java IOException can be created with or without a message; here only the handle
		/// constructor exists, so code cannot create and throw one of its own.
		/// </summary>
		public IOException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Java.Math
{
	[Register ("java/math/BigInteger", DoNotGenerateAcw = true)]
	public partial class BigInteger : global::Java.Lang.Number
	{
		public BigInteger (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Java.Lang
{
	[Register ("java/lang/Number", DoNotGenerateAcw = true)]
	public abstract partial class Number : global::Java.Lang.Object
	{
		protected Number (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Java.Net
{
	[Register ("java/net/InetAddress", DoNotGenerateAcw = true)]
	public partial class InetAddress : global::Java.Lang.Object
	{
		public InetAddress (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/net/Socket", DoNotGenerateAcw = true)]
	public partial class Socket : global::Java.Lang.Object
	{
		public Socket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Java.Nio
{
	[Register ("java/nio/Buffer", DoNotGenerateAcw = true)]
	public abstract partial class Buffer : global::Java.Lang.Object
	{
		protected Buffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/nio/ByteBuffer", DoNotGenerateAcw = true)]
	public abstract partial class ByteBuffer : Buffer
	{
		protected ByteBuffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Java.Security
{
	[Register ("java/security/AlgorithmParameterGenerator", DoNotGenerateAcw = true)]
	public partial class AlgorithmParameterGenerator : global::Java.Lang.Object
	{
		public AlgorithmParameterGenerator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/security/AlgorithmParameters", DoNotGenerateAcw = true)]
	public partial class AlgorithmParameters : global::Java.Lang.Object
	{
		public AlgorithmParameters (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/security/KeyFactory", DoNotGenerateAcw = true)]
	public partial class KeyFactory : global::Java.Lang.Object
	{
		public KeyFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/security/KeyPairGenerator", DoNotGenerateAcw = true)]
	public partial class KeyPairGenerator : global::Java.Lang.Object
	{
		public KeyPairGenerator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/security/Signature", DoNotGenerateAcw = true)]
	public partial class Signature : global::Java.Lang.Object
	{
		public Signature (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/security/MessageDigest", DoNotGenerateAcw = true)]
	public abstract partial class MessageDigest : global::Java.Lang.Object
	{
		protected MessageDigest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Java.Security.Cert
{
	[Register ("java/security/cert/CertificateFactory", DoNotGenerateAcw = true)]
	public partial class CertificateFactory : global::Java.Lang.Object
	{
		public CertificateFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Java.Util
{
	[Register ("java/util/Date", DoNotGenerateAcw = true)]
	public partial class Date : global::Java.Lang.Object
	{
		/// <summary>
		/// A new java.util.Date holds the current time; this stub has no such no-argument
		/// constructor, only the one that wraps a handle.
		/// </summary>
		public Date (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/util/Dictionary", DoNotGenerateAcw = true)]
	public abstract partial class Dictionary : global::Java.Lang.Object
	{
		protected Dictionary (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/util/Hashtable", DoNotGenerateAcw = true)]
	public partial class Hashtable : Dictionary
	{
		public Hashtable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/util/AbstractMap", DoNotGenerateAcw = true)]
	public abstract partial class AbstractMap : global::Java.Lang.Object
	{
		protected AbstractMap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public partial class HashMap : AbstractMap
	{
		/// <summary>
		/// Java's HashMap can be made empty with new HashMap(); here no such constructor exists.
		/// </summary>
		public HashMap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/util/LinkedHashMap", DoNotGenerateAcw = true)]
	public partial class LinkedHashMap : HashMap
	{
		public LinkedHashMap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/util/Locale", DoNotGenerateAcw = true)]
	public sealed partial class Locale : global::Java.Lang.Object
	{
		/// <summary>
		/// java.util.Locale is built from a language tag or code; this stub only wraps a handle.
		/// </summary>
		public Locale (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/util/TimerTask", DoNotGenerateAcw = true)]
	public abstract partial class TimerTask : global::Java.Lang.Object
	{
		protected TimerTask (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/util/Iterator", "", "")]
	public partial interface IIterator : IJavaObject, IJavaPeerable { }
}

namespace Java.Util.Concurrent
{
	[Register ("java/util/concurrent/TimeUnit", DoNotGenerateAcw = true)]
	public sealed partial class TimeUnit : global::Java.Lang.Enum
	{
		public TimeUnit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Javax.Crypto
{
	[Register ("javax/crypto/Cipher", DoNotGenerateAcw = true)]
	public partial class Cipher : global::Java.Lang.Object
	{
		public Cipher (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("javax/crypto/KeyAgreement", DoNotGenerateAcw = true)]
	public partial class KeyAgreement : global::Java.Lang.Object
	{
		public KeyAgreement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("javax/crypto/KeyGenerator", DoNotGenerateAcw = true)]
	public partial class KeyGenerator : global::Java.Lang.Object
	{
		public KeyGenerator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("javax/crypto/Mac", DoNotGenerateAcw = true)]
	public partial class Mac : global::Java.Lang.Object
	{
		public Mac (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("javax/crypto/SecretKeyFactory", DoNotGenerateAcw = true)]
	public partial class SecretKeyFactory : global::Java.Lang.Object
	{
		public SecretKeyFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
