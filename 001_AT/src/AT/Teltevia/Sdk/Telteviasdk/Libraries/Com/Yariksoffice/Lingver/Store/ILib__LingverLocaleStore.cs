/*
 * Declares the Java peer interface for a locale store, with two read-only values (the stored
 * locale and whether the system locale is followed) and two write methods; reads and writes cross
 * to Java through the JNI names and signatures in each Register attribute.
 */
namespace AT.Teltevia.Sdk.Telteviasdk.Libraries.Com.Yariksoffice.Lingver.Store {
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/libraries/com/yariksoffice/lingver/store/Lib__LingverLocaleStore", "", "AT.Teltevia.Sdk.Telteviasdk.Libraries.Com.Yariksoffice.Lingver.Store.ILib__LingverLocaleStoreInvoker")]
	public partial interface ILib__LingverLocaleStore :
		global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		bool IsFollowingSystemLocale {
			// The JNI signature "()Z" means no arguments and a Java boolean result; the Java
			// getter "isFollowingSystemLocale" surfaces here as a read-only property.
			[global::Android.Runtime.Register ("isFollowingSystemLocale", "()Z", "GetIsFollowingSystemLocaleHandler:AT.Teltevia.Sdk.Telteviasdk.Libraries.Com.Yariksoffice.Lingver.Store.ILib__LingverLocaleStoreInvoker, ZalreRix")] get;
		}

		global::Java.Util.Locale? Locale {
			// The result is a java.util.Locale peer, not a .NET CultureInfo, and may be null.
			[global::Android.Runtime.Register ("getLocale", "()Ljava/util/Locale;", "GetGetLocaleHandler:AT.Teltevia.Sdk.Telteviasdk.Libraries.Com.Yariksoffice.Lingver.Store.ILib__LingverLocaleStoreInvoker, ZalreRix")] get;
		}

		/// <summary>
		/// The signature "(Ljava/util/Locale;)V" takes one Locale and returns nothing;
		/// PersistLocale is the only write path for the value that the Locale property reads back.
		/// </summary>
		[global::Android.Runtime.Register ("persistLocale", "(Ljava/util/Locale;)V", "GetPersistLocale_Ljava_util_Locale_Handler:AT.Teltevia.Sdk.Telteviasdk.Libraries.Com.Yariksoffice.Lingver.Store.ILib__LingverLocaleStoreInvoker, ZalreRix")]
		void PersistLocale (global::Java.Util.Locale? locale);

		/// <summary>
		/// The flag is changed through this method, signature "(Z)V", not through a setter, so
		/// IsFollowingSystemLocale stays get-only in C#.
		/// </summary>
		[global::Android.Runtime.Register ("setFollowSystemLocale", "(Z)V", "GetSetFollowSystemLocale_ZHandler:AT.Teltevia.Sdk.Telteviasdk.Libraries.Com.Yariksoffice.Lingver.Store.ILib__LingverLocaleStoreInvoker, ZalreRix")]
		void SetFollowSystemLocale (bool value);

	}
}
