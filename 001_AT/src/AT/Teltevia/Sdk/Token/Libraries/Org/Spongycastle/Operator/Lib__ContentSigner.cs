/*
 * Binds three Java interfaces to managed code, so C# can call Java objects that implement them and
 * C# classes can implement them for Java callers. Each member carries a Register attribute that
 * pairs a Java method name with its JNI signature and with a handler on an invoker type in the
 * ZalreRix assembly. The runtime uses those three strings to connect the two sides. The signer and
 * the verifier share one shape: an algorithm identifier, an output stream and a final byte-array
 * operation. The provider links them by returning an ILib__ContentVerifier for a given
 * Lib__AlgorithmIdentifier, and it also exposes a certificate together with a flag for it.
 */
using System;
using System.IO;
using Android.Runtime;
using Java.Interop;


namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__ContentSigner']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentSigner", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentSignerInvoker")]
	public partial interface ILib__ContentSigner : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__ContentSigner']/method[@name='getAlgorithmIdentifier' and count(parameter)=0]"
		Asn1.X509.Lib__AlgorithmIdentifier? AlgorithmIdentifier {
			// The descriptor's return type spells out the full Java package path of
			// Lib__AlgorithmIdentifier. That path must match the Java class, or the method cannot
			// be found. The handler points at the signer's invoker, so calls made through
			// ILib__ContentSigner are routed there.
			[Register ("getAlgorithmIdentifier", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;", "GetGetAlgorithmIdentifierHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentSignerInvoker, ZalreRix")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__ContentSigner']/method[@name='getOutputStream' and count(parameter)=0]"
		Stream? OutputStream {
			// The Java method returns java.io.OutputStream, but the property is typed as
			// System.IO.Stream. The binding runtime wraps the Java stream in a Stream, so changing
			// the C# type here would break that conversion.
			[Register ("getOutputStream", "()Ljava/io/OutputStream;", "GetGetOutputStreamHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentSignerInvoker, ZalreRix")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__ContentSigner']/method[@name='getSignature' and count(parameter)=0]"
		[Register ("getSignature", "()[B", "GetGetSignatureHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentSignerInvoker, ZalreRix")]
		byte[]? GetSignature ();

		// Container type: AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.Lib__ContentSigner
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__ContentVerifier']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentVerifier", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierInvoker")]
	public partial interface ILib__ContentVerifier : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__ContentVerifier']/method[@name='getAlgorithmIdentifier' and count(parameter)=0]"
		Asn1.X509.Lib__AlgorithmIdentifier? AlgorithmIdentifier {
			// This getter has the same Java name and signature as the signer's getter, but its
			// handler names ILib__ContentVerifierInvoker. Copying the attribute between interfaces
			// without editing the handler would route calls to the wrong invoker type.
			[Register ("getAlgorithmIdentifier", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;", "GetGetAlgorithmIdentifierHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierInvoker, ZalreRix")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__ContentVerifier']/method[@name='getOutputStream' and count(parameter)=0]"
		Stream? OutputStream {
			// As with the signer, the Java OutputStream result is surfaced as a Stream. The
			// signature string and the Stream type have to change together.
			[Register ("getOutputStream", "()Ljava/io/OutputStream;", "GetGetOutputStreamHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierInvoker, ZalreRix")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__ContentVerifier']/method[@name='verify' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("verify", "([B)Z", "GetVerify_arrayBHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierInvoker, ZalreRix")]
		bool Verify (byte[]? p0);

		// Container type: AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.Lib__ContentVerifier
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__ContentVerifierProvider']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentVerifierProvider", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProviderInvoker")]
	public partial interface ILib__ContentVerifierProvider : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__ContentVerifierProvider']/method[@name='getAssociatedCertificate' and count(parameter)=0]"
		Cert.Lib__X509CertificateHolder? AssociatedCertificate {
			// On the C# side the return type is written relative to the enclosing namespace, while
			// the descriptor gives its full slash-separated Java path. Both must name the same
			// class, and the result may be null.
			[Register ("getAssociatedCertificate", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/cert/Lib__X509CertificateHolder;", "GetGetAssociatedCertificateHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProviderInvoker, ZalreRix")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__ContentVerifierProvider']/method[@name='hasAssociatedCertificate' and count(parameter)=0]"
		bool HasAssociatedCertificate {
			// The descriptor "()Z" means no arguments and a Java boolean result, which maps to C#
			// bool. The Java name has no get prefix yet is bound as a read-only property, so the
			// name string here, not the property name, decides which Java method is called.
			[Register ("hasAssociatedCertificate", "()Z", "GetHasAssociatedCertificateHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProviderInvoker, ZalreRix")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__ContentVerifierProvider']/method[@name='get' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.x509.Lib__AlgorithmIdentifier']]"
		[Register ("get", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;)Lat/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentVerifier;", "GetGet_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x509_Lib__AlgorithmIdentifier_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProviderInvoker, ZalreRix")]
		ILib__ContentVerifier? Get (AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier? p0);

		// Container type: AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.Lib__ContentVerifierProvider
	}
}
