/*
 * Chooses a value or runs an action for the current platform by comparing DeviceInfo.Platform
 * against iOS, Android and, for actions, WinUI.
 */
using System;
using Microsoft.Maui.Devices;

namespace QuaroRix.Helpers
{
    public static class DeviceExtensions
    {
        /// <summary>
        /// Returns the third argument for every platform other than iOS and Android, so WinUI,
        /// MacCatalyst and the rest all share it.
        /// </summary>
        public static T OnPlatform<T>(T iOS, T Android, T WinPhoneUWP)
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                return iOS;
            }
            else if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                return Android;
            }

            return WinPhoneUWP;
        }

        /// <summary>
        /// Runs at most one action: the current platform's own action, or Default when that one is
        /// null; if both are null, nothing runs.
        /// </summary>
        public static void OnPlatform(
            Action iOS = null,
            Action Android = null,
            Action WinPhone = null,
            Action Default = null)
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                if (iOS != null)
                {
                    iOS();
                }
                else if (Default != null)
                {
                    Default();
                }
            }
            else if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                if (Android != null)
                {
                    Android();
                }
                else if (Default != null)
                {
                    Default();
                }
            }
            else if (DeviceInfo.Platform == DevicePlatform.WinUI)
            {
                if (WinPhone != null)
                {
                    WinPhone();
                }
                else if (Default != null)
                {
                    Default();
                }
            }
            else
            {
                // Platforms other than iOS, Android and WinUI, such as MacCatalyst, only ever get
                // Default.
                if (Default != null)
                {
                    Default();
                }
            }
        }
    }
}
