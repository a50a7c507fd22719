/*
 * Turns a push message into a notification that opens its link when tapped. Messages that carry an
 * id are first deduplicated against the SQLite store and reported through a WorkManager job. The
 * in-memory storedMessages list is loaded from the database once and extended on every insert.
 */
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using AndroidX.Work;
using QuaroRix;
using QuaroRix.Data;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace Gem2Go;

public partial class FBMessagingService
{
    /// <summary>
    /// Shows a push message as a notification that opens its link in MainActivity when tapped. A
    /// message with an id (from its link) is kept in SQLite once, its receipt is reported to the server
    /// by SetPushWorker, and a second delivery of the same id shows nothing.
    /// </summary>
    public void SendNotification(string message, string link, string foto)
    {
        // Without a link there is no start parameter, so there is no deduplication, no report and
        // the default notification id.
        App.AppStartParameter param = string.IsNullOrEmpty(link) ? null : Tools.GetStartParameter(link);
        // For example, a PushId of 42 becomes the request code 42; otherwise NOTIFICATION_ID is
        // used.
        int msgid = param != null && param.PushId > 0 ? param.PushId : NOTIFICATION_ID;

        if (param != null && param.MsgId != Guid.Empty)
        {
            if (!SqlDatabase.IsInitialized())
            {
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "sqlite.db");
                // Passes whether the file is still missing.
                SqlDatabase.openDatabase(path, !File.Exists(path));
            }
            if (storedMessages == null)
                storedMessages = SqlDatabase.GetPushMsgList();
            // A repeated MsgId returns here, before any notification is built.
            if (storedMessages.Any(m => m.MsgId == param.MsgId))
                return;

            var item = new pushmsg { Gnr = param.Gnr, MsgId = param.MsgId, PushId = param.PushId, LastReceived = DateTime.Now };
            SqlDatabase.setPushMsgIds(item);
            // Adding the message to the cache after storing it means the next call's Any check
            // finds it.
            storedMessages.Add(item);

            var input = new Data.Builder()
                .PutInt("gnr", param.Gnr)
                .PutString("msgId", param.MsgId.ToString())
                .PutString("pgid", Gem2GoHttpConnection.PushGid)
                .PutInt("pushId", param.PushId)
                .Build();
            WorkManager.GetInstance(this).Enqueue(new OneTimeWorkRequest.Builder(typeof(SetPushWorker)).SetInputData(input).Build());
        }

        var intent = new Intent(this, typeof(MainActivity));
        intent.AddFlags(ActivityFlags.SingleTop);
        if (!string.IsNullOrEmpty(link))
            intent.SetData(Android.Net.Uri.Parse(link));
        // Xplat.InitLaunchMode reads this extra, so it does not reopen a push that was already
        // opened.
        intent.PutExtra("msgid", msgid);
        // Using msgid as the request code gives different push ids their own pending intents.
        // UpdateCurrent refreshes the extras when the same code comes again.
        var pendingIntent = PendingIntent.GetActivity(this, msgid, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);

        var builder = new NotificationCompat.Builder(this, channelId)
            .SetContentTitle(AppResourceTexts.appTitle)
            .SetContentText(message)
            .SetAutoCancel(true)
            .SetContentIntent(pendingIntent);
        if (!string.IsNullOrEmpty(foto))
            builder.SetLargeIcon(foto);

        // The post-increment gives each notification a new id, so it does not replace an earlier
        // one.
        NotificationManagerCompat.From(this).Notify(NOTIFICATION_ID++, builder.Build());
    }
}
