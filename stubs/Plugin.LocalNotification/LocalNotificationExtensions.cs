// Stand-in of Plugin.LocalNotification's app builder hook; the app sends its local notifications through its own host delegate.
namespace Plugin.LocalNotification
{
    public static class LocalNotificationExtensions
    {
        /// <summary>Sets up local notifications for the app; nothing else of the plugin is used.</summary>
        public static MauiAppBuilder UseLocalNotification(this MauiAppBuilder builder) => builder;
    }
}
