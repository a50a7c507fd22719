/*
 * Binds a Java file-system abstraction whose operations all take java.io.File paths: opening a
 * source, a sink or an appending sink, deleting a file or a directory's contents, renaming,
 * testing existence and reading size. ILib__FileSystem is the interface managed code calls. Each
 * member's Register attribute gives the Java method name, its JNI signature and a connector naming
 * a handler on an invoker type, which routes calls to Java. The obsolete abstract class and the
 * interface both expose the static SYSTEM field through their own _members tables built on the
 * same class name, so either path reads the same Java field.
 */
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO;

[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/io/Lib__FileSystem", DoNotGenerateAcw=true)]
[global::System.Obsolete ("Use the 'AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystem' type. This class will be removed in a future release.")]
public abstract class Lib__FileSystem : global::Java.Lang.Object {
	/// <summary>
	/// Internal and empty, so code outside this assembly cannot subclass or create it; the class
	/// only carries the static System property.
	/// </summary>
	internal Lib__FileSystem ()
	{
	}

	[global::Android.Runtime.Register ("SYSTEM")]
	[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystem.System'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystem System {
		get {
			// The field is looked up by name plus type descriptor, and GetObject wraps the
			// returned local reference and takes ownership of it (TransferLocalRef). The ! only
			// silences the nullable warning; a null field value is not checked.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystem> (_members.StaticFields.GetObjectValue ("SYSTEM.Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/io/Lib__FileSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	/// <summary>
	/// Uses the same Java class name as the interface's table, so both resolve the same Java class.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/io/Lib__FileSystem", typeof (Lib__FileSystem));
}

[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/io/Lib__FileSystem", "", "AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystemInvoker")]
public interface ILib__FileSystem : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
	/// <summary>
	/// Marked isInterface so the runtime treats the Java type as an interface; the interface's
	/// static System property reads through this table.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/io/Lib__FileSystem", typeof (ILib__FileSystem), isInterface: true);


	/// <summary>
	/// The JNI signature must match the Java method exactly; the connector names the invoker
	/// handler and the ZalreRix assembly used to route calls when a managed class implements this
	/// interface.
	/// </summary>
	[global::Android.Runtime.Register ("appendingSink", "(Ljava/io/File;)Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Sink;", "GetAppendingSink_Ljava_io_File_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystemInvoker, ZalreRix")]
	global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Sink? AppendingSink (global::Java.IO.File p0);

	/// <summary>
	/// The descriptor "(Ljava/io/File;)V" means one File argument and a void return; each member
	/// follows this pattern.
	/// </summary>
	[global::Android.Runtime.Register ("delete", "(Ljava/io/File;)V", "GetDelete_Ljava_io_File_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystemInvoker, ZalreRix")]
	void Delete (global::Java.IO.File p0);

	[global::Android.Runtime.Register ("deleteContents", "(Ljava/io/File;)V", "GetDeleteContents_Ljava_io_File_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystemInvoker, ZalreRix")]
	void DeleteContents (global::Java.IO.File p0);

	[global::Android.Runtime.Register ("exists", "(Ljava/io/File;)Z", "GetExists_Ljava_io_File_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystemInvoker, ZalreRix")]
	bool Exists (global::Java.IO.File p0);

	/// <summary>
	/// The descriptor lists both File arguments in order, so p0 and p1 map to the Java parameters
	/// in that same order.
	/// </summary>
	[global::Android.Runtime.Register ("rename", "(Ljava/io/File;Ljava/io/File;)V", "GetRename_Ljava_io_File_Ljava_io_File_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystemInvoker, ZalreRix")]
	void Rename (global::Java.IO.File p0, global::Java.IO.File p1);

	[global::Android.Runtime.Register ("sink", "(Ljava/io/File;)Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Sink;", "GetSink_Ljava_io_File_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystemInvoker, ZalreRix")]
	global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Sink? Sink (global::Java.IO.File p0);

	/// <summary>
	/// "J" in the descriptor is a Java long, which matches the C# long return type.
	/// </summary>
	[global::Android.Runtime.Register ("size", "(Ljava/io/File;)J", "GetSize_Ljava_io_File_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystemInvoker, ZalreRix")]
	long Size (global::Java.IO.File p0);

	[global::Android.Runtime.Register ("source", "(Ljava/io/File;)Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Source;", "GetSource_Ljava_io_File_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystemInvoker, ZalreRix")]
	global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Source? Source (global::Java.IO.File p0);

	[global::Android.Runtime.Register ("SYSTEM")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystem System {
		get {
			// Nothing is cached here: every get reads the static field again through JNI and wraps
			// the result.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystem> (_members.StaticFields.GetObjectValue ("SYSTEM.Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/io/Lib__FileSystem;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}
}
