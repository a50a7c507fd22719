using Android.Content;

namespace Gem2Go.Platforms.Android
{
    /// <summary>
    /// Receives the payment SDK's tracking events (the local broadcast "FennoFenTrackingEvent" that
    /// MainActivity registers while it is resumed) and logs each one as an analytics event.
    /// </summary>
    public class TelteviaReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            string actionName = intent?.GetStringExtra("actionName");
            if (!string.IsNullOrEmpty(actionName) && QuaroRix.App.LogEvent != null)
                QuaroRix.App.LogEvent(actionName, null);
        }
    }
}
