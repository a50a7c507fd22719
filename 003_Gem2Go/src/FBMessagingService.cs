/*
 * Keeps the device's Firebase push token in sync and turns incoming push messages into local
 * notifications. A new token is written to the shared HTTP connection's registration id and to the
 * SQLite settings, opening the database first if needed. Incoming messages are filtered by message
 * id through a static list, so repeats are dropped. The rest go to SendNotification with either
 * the notification body or the alert, link and foto data values.
 */
using Android.App;
using Firebase.Messaging;
using System.IO;
using System;
using QuaroRix.Data;
using Java.Lang;
using Exception = System.Exception;
using Boolean = System.Boolean;
using Object = System.Object;
using QuaroRix.Sql;
using System.Collections.Generic;
using Android.Content;
using Android.App.Roles;

namespace Gem2Go;

/// <summary>
/// Defines the <see cref="FBMessagingService" />.
/// </summary>
[Service(Exported = false), IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]

public partial class FBMessagingService : FirebaseMessagingService
{
    /// <summary>
    /// The channelId.
    /// </summary>
    public static string channelId = "YOUR_FIREBASE_SENDER_ID";

    /// <summary>
    /// The NOTIFICATION_ID.
    /// </summary>
    public static int NOTIFICATION_ID = 1;

	public static List<pushmsg> storedMessages = null;

	public static List<string> msgIds = null;

    /// <summary>
    /// The OnNewToken.
    /// </summary>
    /// <param name="token">The token<see cref="string"/>.</param>
    public override void OnNewToken(string token)
    {
        SendRegistrationToServer(token); 
    }

    /// <summary>
    /// The SendRegistrationToServer.
    /// </summary>
    /// <param name="token">The token<see cref="string"/>.</param>
    void SendRegistrationToServer(string token)
    {
        try
        {
            // Computed before the overwrite below, because afterwards the comparison would always
            // be equal.
            var changed = Gem2GoHttpConnection.DeviceRegistrationId != token;

            Gem2GoHttpConnection.DeviceRegistrationId = token;

            // The service can run before the app has opened the database; the second argument is
            // true when no file exists yet.
            if (!SqlDatabase.IsInitialized())
            {
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "sqlite.db");
                SqlDatabase.openDatabase(path, !File.Exists(path));
            }
            SqlDatabase.setSetting<string>(0, userSetting.SettingType.push_regid, token);

            if (changed)
            {
                // Flags a customer data upload only when the token differs from the connection's
                // previous id.
                SqlDatabase.setSetting<bool>(0, userSetting.SettingType.CustomerDataUpload, true);
            }
        }
        catch (System.Exception e)
        {
        }
    }

    public override void OnMessageReceived(RemoteMessage message)
    {
		if(message != null && !string.IsNullOrEmpty(message.MessageId)) {
			if(msgIds == null) {
				msgIds = new List<string>();
			}
			// A redelivered id returns here, so one message is shown once per process; messages
			// without an id skip this check.
			if(msgIds.Contains(message.MessageId)) {
				return;
			}
			msgIds.Add(message.MessageId);
		}
		if(message.GetNotification() != null) {
            SendNotification(message.GetNotification().Body, "", "");
		}
		else {
			// Missing data keys become empty strings.
			SendNotification(
				message.Data.ContainsKey("alert") ? message.Data["alert"] : "",
				message.Data.ContainsKey("link") ? message.Data["link"] : "",
				message.Data.ContainsKey("foto") ? message.Data["foto"] : ""
			);
		}
    }
}
