using System;
using System.Threading.Tasks;
using QuaroRix.Data;

namespace QuaroRix
{
    /// <summary>
    /// The device's push subscription as the app knows it: the registration token the push service gave.
    /// </summary>
    public class PushConfiguration
    {
        public string PushToken { get; set; }
    }

    public partial class App
    {
        /// <summary>The push subscription of this device, or null while it has no registration token.</summary>
        public static Task<PushConfiguration> GetPushConfigurationAboAsync()
        {
            string token = Gem2GoHttpConnection.DeviceRegistrationId;
            return Task.FromResult(string.IsNullOrEmpty(token) ? null : new PushConfiguration { PushToken = token });
        }

        /// <summary>Sets the hours of the day in which the subscription with this token receives pushes.</summary>
        public static Task<bool> SetPushAppOnOffZeit(string token, TimeSpan on, TimeSpan off)
        {
            return new Gem2GoHttpConnection().setPushOnOffZeit(token, on, off);
        }
    }
}

namespace QuaroRix.Data
{
    public static class PushTokenExtensions
    {
        /// <summary>A token the push hub can address: not empty and without white space.</summary>
        public static bool IsValidMicrosoftToken(this string token)
        {
            return !string.IsNullOrWhiteSpace(token) && !token.Any(char.IsWhiteSpace);
        }
    }
}
