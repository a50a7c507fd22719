using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.jcajce.util']/interface[@name='Lib__JcaJceHelper']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/jcajce/util/Lib__JcaJceHelper", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelperInvoker")]
	public partial interface ILib__JcaJceHelper : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.jcajce.util']/interface[@name='Lib__JcaJceHelper']/method[@name='createAlgorithmParameterGenerator' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createAlgorithmParameterGenerator", "(Ljava/lang/String;)Ljava/security/AlgorithmParameterGenerator;", "GetCreateAlgorithmParameterGenerator_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelperInvoker, ZalreRix")]
		Java.Security.AlgorithmParameterGenerator? CreateAlgorithmParameterGenerator (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.jcajce.util']/interface[@name='Lib__JcaJceHelper']/method[@name='createAlgorithmParameters' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createAlgorithmParameters", "(Ljava/lang/String;)Ljava/security/AlgorithmParameters;", "GetCreateAlgorithmParameters_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelperInvoker, ZalreRix")]
		Java.Security.AlgorithmParameters? CreateAlgorithmParameters (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.jcajce.util']/interface[@name='Lib__JcaJceHelper']/method[@name='createCertificateFactory' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createCertificateFactory", "(Ljava/lang/String;)Ljava/security/cert/CertificateFactory;", "GetCreateCertificateFactory_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelperInvoker, ZalreRix")]
		Java.Security.Cert.CertificateFactory? CreateCertificateFactory (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.jcajce.util']/interface[@name='Lib__JcaJceHelper']/method[@name='createCipher' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createCipher", "(Ljava/lang/String;)Ljavax/crypto/Cipher;", "GetCreateCipher_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelperInvoker, ZalreRix")]
		Javax.Crypto.Cipher? CreateCipher (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.jcajce.util']/interface[@name='Lib__JcaJceHelper']/method[@name='createDigest' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createDigest", "(Ljava/lang/String;)Ljava/security/MessageDigest;", "GetCreateDigest_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelperInvoker, ZalreRix")]
		Java.Security.MessageDigest? CreateDigest (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.jcajce.util']/interface[@name='Lib__JcaJceHelper']/method[@name='createKeyAgreement' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createKeyAgreement", "(Ljava/lang/String;)Ljavax/crypto/KeyAgreement;", "GetCreateKeyAgreement_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelperInvoker, ZalreRix")]
		Javax.Crypto.KeyAgreement? CreateKeyAgreement (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.jcajce.util']/interface[@name='Lib__JcaJceHelper']/method[@name='createKeyFactory' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createKeyFactory", "(Ljava/lang/String;)Ljava/security/KeyFactory;", "GetCreateKeyFactory_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelperInvoker, ZalreRix")]
		Java.Security.KeyFactory? CreateKeyFactory (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.jcajce.util']/interface[@name='Lib__JcaJceHelper']/method[@name='createKeyGenerator' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createKeyGenerator", "(Ljava/lang/String;)Ljavax/crypto/KeyGenerator;", "GetCreateKeyGenerator_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelperInvoker, ZalreRix")]
		Javax.Crypto.KeyGenerator? CreateKeyGenerator (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.jcajce.util']/interface[@name='Lib__JcaJceHelper']/method[@name='createKeyPairGenerator' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createKeyPairGenerator", "(Ljava/lang/String;)Ljava/security/KeyPairGenerator;", "GetCreateKeyPairGenerator_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelperInvoker, ZalreRix")]
		Java.Security.KeyPairGenerator? CreateKeyPairGenerator (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.jcajce.util']/interface[@name='Lib__JcaJceHelper']/method[@name='createMac' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createMac", "(Ljava/lang/String;)Ljavax/crypto/Mac;", "GetCreateMac_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelperInvoker, ZalreRix")]
		Javax.Crypto.Mac? CreateMac (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.jcajce.util']/interface[@name='Lib__JcaJceHelper']/method[@name='createSecretKeyFactory' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createSecretKeyFactory", "(Ljava/lang/String;)Ljavax/crypto/SecretKeyFactory;", "GetCreateSecretKeyFactory_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelperInvoker, ZalreRix")]
		Javax.Crypto.SecretKeyFactory? CreateSecretKeyFactory (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.jcajce.util']/interface[@name='Lib__JcaJceHelper']/method[@name='createSignature' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createSignature", "(Ljava/lang/String;)Ljava/security/Signature;", "GetCreateSignature_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelperInvoker, ZalreRix")]
		Java.Security.Signature? CreateSignature (string? p0);

		// Container type: AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.Lib__JcaJceHelper
	}
}
