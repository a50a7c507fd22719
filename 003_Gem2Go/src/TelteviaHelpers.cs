using System;
using AT.Teltevia.Sdk.Telteviasdk.Public;
using AT.Teltevia.Sdk.Telteviasdk.Public.Views.Teltevia;
using Android.Runtime;
using Java.Interop;

namespace Gem2Go;

/// <summary>
/// Caches the Kotlin companion object of FennoFenSdk, read once through JNI as the static field
/// "Companion". The null check is not locked, so two threads arriving first may each do the lookup;
/// the later assignment wins.
/// </summary>
public static class FennoFenSdkHelper
    {
        private static FennoFenSdk.Companion _companionInstance;

        public static FennoFenSdk.Companion Companion
        {
            get
            {
                return GetCompanion();
            }
        }

        private static FennoFenSdk.Companion GetCompanion()
        {
            if (_companionInstance == null)
            {
                var clazz = JNIEnv.FindClass("at/teltevia/sdk/telteviasdk/public/FennoFenSdk");
                var fieldId = JNIEnv.GetStaticFieldID(clazz, "Companion", "Lat/teltevia/sdk/telteviasdk/public/FennoFenSdk$Companion;");
                var fieldValue = JNIEnv.GetStaticObjectField(clazz, fieldId);
                // TransferLocalRef hands the JNI local reference to the wrapper, so it must not be
                // deleted here as well.
                _companionInstance = Java.Lang.Object.GetObject<FennoFenSdk.Companion>(fieldValue, JniHandleOwnership.TransferLocalRef);
            }

            return _companionInstance;
        }
    }

/// <summary>
/// Same lazy JNI lookup as FennoFenSdkHelper, for the companion of FennoFenTelteviaFragment.
/// </summary>
public class FennoFenTelteviaFragmentHelper
{
    private static FennoFenTelteviaFragment.Companion _companionInstance;

    public static FennoFenTelteviaFragment.Companion Companion
    {
        get
        {
            if (_companionInstance == null)
            {
                var clazz = JNIEnv.FindClass("at/teltevia/sdk/telteviasdk/public/views/teltevia/FennoFenTelteviaFragment");
                // The signature must match the Java type of the field exactly, including the $ for
                // the nested Companion class, or the field lookup fails.
                var fieldId = JNIEnv.GetStaticFieldID(clazz, "Companion", "Lat/teltevia/sdk/telteviasdk/public/views/teltevia/FennoFenTelteviaFragment$Companion;");
                var fieldValue = JNIEnv.GetStaticObjectField(clazz, fieldId);
                _companionInstance = Java.Lang.Object.GetObject<FennoFenTelteviaFragment.Companion>(fieldValue, JniHandleOwnership.TransferLocalRef);
            }

            return _companionInstance;
        }
    }
}
