using Android.App;
using Android.Content;
using QuaroRix;

namespace Gem2Go.Shared
{
    /// <summary>
    /// Hands the Android side to the shared code: the activity the platform helpers work with, and the
    /// way the app was launched (a deep link or a tapped push message) as the first content to load.
    /// </summary>
    public static class Xplat
    {
        public static void Init(Activity activity)
        {
            Microsoft.Maui.ApplicationModel.Platform.Init(activity, null);
        }

        /// <summary>
        /// Loads the start content: the link the launching intent carries, or the home when there is
        /// none. A push message that was already opened (processPush false) is not opened again.
        /// </summary>
        public static void InitLaunchMode(App app, Intent intent, bool processPush)
        {
            string link = intent?.Data != null ? intent.Data.ToString() : null;
            if (!processPush && intent.GetIntExtra("msgid", -1) > 0)
                link = null;

            app.loadContentFromUrl(link);
        }
    }
}
