/*
 * Declares five serializable interfaces through which the SDK UI receives custom pieces: header
 * and footer fragments, NFC wallet operations, onboarding strings, a loading image address and
 * extra settings items. Each C# interface is tied by its Register attribute to a Java interface
 * whose name differs from the C# one, and each member is tied to a Java method by its name and JNI
 * signature. The NFC provider's methods use Kotlin's calling form for suspend functions, a
 * trailing Continuation parameter and a Java.Lang.Object return, and they also take function
 * objects for the success and error paths. Every value-type member is a get-only property.
 */
using Java.Interop;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Provider {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomLayoutProvider']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomLayoutProvider", "", "AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomLayoutProviderInvoker")]
	public partial interface IBCUiCustomLayoutProvider :
		global::Java.IO.ISerializable
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomLayoutProvider']/field[@name='customFooter']"
		global::AndroidX.Fragment.App.Fragment? CustomFooter {
			// The JNI signature "()Landroidx/fragment/app/Fragment;" takes no arguments and
			// returns an AndroidX Fragment, so the Java getter getCustomFooter is surfaced as a
			// get-only property. The nullable return type lets an implementation supply no footer,
			// and callers must handle that case. The text after the colon names a handler on
			// IBCUiCustomLayoutProviderInvoker in assembly ZalreRix. That handler is how Java
			// reaches a C# implementation of this getter, so renaming it without changing the
			// attribute breaks the call from Java.
			[global::Android.Runtime.Register ("getCustomFooter", "()Landroidx/fragment/app/Fragment;", "GetGetCustomFooterHandler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomLayoutProviderInvoker, ZalreRix")] get;
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomLayoutProvider']/field[@name='customHeader']"
		global::AndroidX.Fragment.App.Fragment? CustomHeader {
			// Lookup on the Java side goes by the string "getCustomHeader" and its descriptor, not
			// by the C# name. Renaming CustomHeader therefore leaves the binding intact, but
			// editing the string breaks it. The descriptor requires an
			// androidx.fragment.app.Fragment, so an implementation must return an AndroidX
			// Fragment and not the older android.app.Fragment type. The header and footer are
			// separate getters with no ordering between them, and either one may come back null
			// independently of the other.
			[global::Android.Runtime.Register ("getCustomHeader", "()Landroidx/fragment/app/Fragment;", "GetGetCustomHeaderHandler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomLayoutProviderInvoker, ZalreRix")] get;
		}

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomNfcProvider']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomNfcProvider", "", "AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProviderInvoker")]
	public partial interface IBCUiCustomNfcProvider :
		global::Java.IO.ISerializable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomNfcProvider']/method[@name='cancelOnboarding' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='kotlin.jvm.functions.Function0&lt;kotlin.Unit&gt;'] and parameter[3][@type='kotlin.jvm.functions.Function0&lt;kotlin.Unit&gt;'] and parameter[4][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']]"
		[global::Android.Runtime.Register ("cancelOnboarding", "(Ljava/lang/String;Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function0;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetCancelOnboarding_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_Handler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProviderInvoker, ZalreRix")]
		global::Java.Lang.Object? CancelOnboarding (string? tokenId, global::Kotlin.Jvm.Functions.IFunction0? success, global::Kotlin.Jvm.Functions.IFunction0? error, global::Kotlin.Coroutines.IContinuation? p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomNfcProvider']/method[@name='cancelPayment' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='kotlin.jvm.functions.Function0&lt;kotlin.Unit&gt;'] and parameter[3][@type='kotlin.jvm.functions.Function0&lt;kotlin.Unit&gt;'] and parameter[4][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']]"
		[global::Android.Runtime.Register ("cancelPayment", "(Ljava/lang/String;Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function0;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetCancelPayment_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_Handler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProviderInvoker, ZalreRix")]
		global::Java.Lang.Object? CancelPayment (string? tokenId, global::Kotlin.Jvm.Functions.IFunction0? success, global::Kotlin.Jvm.Functions.IFunction0? error, global::Kotlin.Coroutines.IContinuation? p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomNfcProvider']/method[@name='checkIsDefaultPaymentApp' and count(parameter)=0]"
		[global::Android.Runtime.Register ("checkIsDefaultPaymentApp", "()Z", "GetCheckIsDefaultPaymentAppHandler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProviderInvoker, ZalreRix")]
		bool CheckIsDefaultPaymentApp ();

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomNfcProvider']/method[@name='initialiseNfcWallet' and count(parameter)=3 and parameter[1][@type='kotlin.jvm.functions.Function1&lt;? super at.teltevia.sdk.token.BCPushRegistrationToken, kotlin.Unit&gt;'] and parameter[2][@type='kotlin.jvm.functions.Function0&lt;kotlin.Unit&gt;'] and parameter[3][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']]"
		[global::Android.Runtime.Register ("initialiseNfcWallet", "(Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function0;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetInitialiseNfcWallet_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_Handler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProviderInvoker, ZalreRix")]
		global::Java.Lang.Object? InitialiseNfcWallet (global::Kotlin.Jvm.Functions.IFunction1? success, global::Kotlin.Jvm.Functions.IFunction0? error, global::Kotlin.Coroutines.IContinuation? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomNfcProvider']/method[@name='removeOnboardedContract' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='kotlin.jvm.functions.Function0&lt;kotlin.Unit&gt;'] and parameter[3][@type='kotlin.jvm.functions.Function0&lt;kotlin.Unit&gt;'] and parameter[4][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']]"
		[global::Android.Runtime.Register ("removeOnboardedContract", "(Ljava/lang/String;Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function0;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetRemoveOnboardedContract_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_Handler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProviderInvoker, ZalreRix")]
		global::Java.Lang.Object? RemoveOnboardedContract (string? tokenId, global::Kotlin.Jvm.Functions.IFunction0? success, global::Kotlin.Jvm.Functions.IFunction0? error, global::Kotlin.Coroutines.IContinuation? p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomNfcProvider']/method[@name='reset' and count(parameter)=1 and parameter[1][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']]"
		[global::Android.Runtime.Register ("reset", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetReset_Lkotlin_coroutines_Continuation_Handler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProviderInvoker, ZalreRix")]
		global::Java.Lang.Object? Reset (global::Kotlin.Coroutines.IContinuation? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomNfcProvider']/method[@name='startOnboarding' and count(parameter)=7 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='kotlin.jvm.functions.Function0&lt;kotlin.Unit&gt;'] and parameter[5][@type='kotlin.jvm.functions.Function0&lt;kotlin.Unit&gt;'] and parameter[6][@type='kotlin.jvm.functions.Function1&lt;? super at.teltevia.sdk.token.BCHceEnrollment, kotlin.Unit&gt;'] and parameter[7][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']]"
		[global::Android.Runtime.Register ("startOnboarding", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function1;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetStartOnboarding_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_Handler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProviderInvoker, ZalreRix")]
		global::Java.Lang.Object? StartOnboarding (string? cardId, string? schemeId, string? activationToken, global::Kotlin.Jvm.Functions.IFunction0? success, global::Kotlin.Jvm.Functions.IFunction0? error, global::Kotlin.Jvm.Functions.IFunction1? onEnrollment, global::Kotlin.Coroutines.IContinuation? p6);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomNfcProvider']/method[@name='startPayment' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='kotlin.jvm.functions.Function0&lt;kotlin.Unit&gt;'] and parameter[4][@type='kotlin.jvm.functions.Function1&lt;? super java.lang.Integer, kotlin.Unit&gt;'] and parameter[5][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']]"
		[global::Android.Runtime.Register ("startPayment", "(Ljava/lang/String;ZLkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function1;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetStartPayment_Ljava_lang_String_ZLkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_Handler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProviderInvoker, ZalreRix")]
		global::Java.Lang.Object? StartPayment (string? tokenId, bool useBiometrics, global::Kotlin.Jvm.Functions.IFunction0? success, global::Kotlin.Jvm.Functions.IFunction1? error, global::Kotlin.Coroutines.IContinuation? p4);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomOnboardingProvider']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomOnboardingProvider", "", "AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomOnboardingProviderInvoker")]
	public partial interface IBCUiCustomOnboardingProvider :
		global::Java.IO.ISerializable
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomOnboardingProvider']/field[@name='customOnboardingUrlParam']"
		string? CustomOnboardingUrlParam {
			// The getter maps a java.lang.String to a C# string, and a null on either side maps to
			// null. This value lives in its own interface rather than in the layout provider, so
			// an implementation can supply onboarding strings without supplying any layout
			// fragments. Because the interface extends Java.IO.ISerializable, an implementation is
			// a Java peer and can be passed where Java expects java.io.Serializable. Any state it
			// holds must therefore survive Java serialization if the Java side serializes it.
			[global::Android.Runtime.Register ("getCustomOnboardingUrlParam", "()Ljava/lang/String;", "GetGetCustomOnboardingUrlParamHandler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomOnboardingProviderInvoker, ZalreRix")] get;
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenCustomOnboardingProvider']/field[@name='encryptedPrefillData']"
		string? EncryptedPrefillData {
			// The member only carries a string across to Java. Nothing in this interface encrypts,
			// decrypts or checks the value, so whatever form the Java side expects must already be
			// produced by the implementation. A null return is allowed by the signature
			// "()Ljava/lang/String;" together with the nullable C# type.
			[global::Android.Runtime.Register ("getEncryptedPrefillData", "()Ljava/lang/String;", "GetGetEncryptedPrefillDataHandler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomOnboardingProviderInvoker, ZalreRix")] get;
		}

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenLoadingViewProvider']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenLoadingViewProvider", "", "AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiLoadingViewProviderInvoker")]
	public partial interface IBCUiLoadingViewProvider :
		global::Java.IO.ISerializable
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenLoadingViewProvider']/field[@name='loadingImageUrl']"
		string? LoadingImageUrl {
			// The address is returned as a plain string, not as a Uri or Android.Net.Uri. No
			// parsing or validation happens at this layer, so a malformed value reaches Java
			// exactly as the implementation returns it. The loading view provider has this single
			// member, which lets an implementation customise the loading image without
			// implementing any of the other providers.
			[global::Android.Runtime.Register ("getLoadingImageUrl", "()Ljava/lang/String;", "GetGetLoadingImageUrlHandler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiLoadingViewProviderInvoker, ZalreRix")] get;
		}

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenSettingsProvider']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenSettingsProvider", "", "AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiSettingsProviderInvoker")]
	public partial interface IBCUiSettingsProvider :
		global::Java.IO.ISerializable
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.provider']/interface[@name='FennoFenSettingsProvider']/field[@name='customSettings']"
		global::System.Collections.Generic.IList<global::AT.Teltevia.Sdk.Token.BCCardMenuSectionItem>? CustomSettings {
			// The JNI descriptor only says java.util.List, because Java generics are erased, so
			// the element type BCCardMenuSectionItem comes from this C# declaration alone. Items
			// put in the Java list that are not of that type would only show up as a cast problem
			// when read through this IList. The signature allows a null list as well as an empty
			// one, and callers may need to treat the two differently.
			[global::Android.Runtime.Register ("getCustomSettings", "()Ljava/util/List;", "GetGetCustomSettingsHandler:AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiSettingsProviderInvoker, ZalreRix")] get;
		}

	}
}
