/*
 * Runs the Android side of a MAUI app through a single activity. OnCreate opens the local settings
 * database, sets screen sizes in the LayoutDimensions singleton, applies the theme and push
 * registration, and fills static delegates on QuaroRix.App before starting the shared app with
 * Init and InitLaunchMode. The shared code later calls those delegates for permissions, photo
 * picking and capture, GPS, dialogs, contacts, calendar events, analytics and system screens.
 * Activity and permission results come back through OnActivityResult and
 * OnRequestPermissionsResult, which pass them to callbacks that the starting delegate left in
 * fields. Links and push message ids arrive either in the launch intent or later through
 * OnNewIntent, and both paths hand them to the app's URL loader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Locations;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.LocalBroadcastManager.Content;
using Firebase;
using Firebase.Messaging;
using QuaroRix;
using QuaroRix.Data;
using static QuaroRix.Data.FileInfo;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Views;
using Android.Gms.Extensions;
using Java.Util.Concurrent;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Plugin.NFC;

namespace Gem2Go
{
    /// <summary>
    /// Single-task launch mode makes later links reach the running instance through OnNewIntent
    /// instead of creating a new activity. Because the listed configuration changes are declared as
    /// handled, an orientation, size, density or UI-mode change calls OnConfigurationChanged
    /// instead of restarting the activity. The intent filters accept the custom scheme and the
    /// https sign-in callback paths.
    /// </summary>
    [Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, LaunchMode = LaunchMode.SingleTask, ConfigurationChanges = ConfigChanges.UiMode | ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.Density, HardwareAccelerated =true, ScreenOrientation = ScreenOrientation.SensorPortrait, ResizeableActivity = true, Label = "GEM2GO", Icon = "@drawable/icon")]
    [IntentFilter(new[] { Intent.ActionView }, DataScheme = "gem2go", Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable })]
    [IntentFilter(new[] { Intent.ActionView }, DataScheme = "https", DataHost = "bff-rc.portal.example", DataPathPrefix = "/signin-oidc-idaustria-gem2go", Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, AutoVerify = true)]
    [IntentFilter(new[] { Intent.ActionView }, DataScheme = "https", DataHost = "bff.portal.example", DataPathPrefix = "/signin-oidc-idaustria-gem2go", Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, AutoVerify = true)]
    public class MainActivity : Microsoft.Maui.MauiAppCompatActivity
    {
        // Request codes for StartActivityForResult. The picker starts with 1 (ChoosePhoto) and the
        // camera with 2 (TakePhoto), so OnActivityResult can map a returning code back to the flow
        // that started it.
        enum ActivityResultCode
        {
            None = 0,
            ChoosePhoto,
            TakePhoto
        }
        // Back-press handler registered in OnCreate and always enabled through base(true). It lets
        // the MAUI main page handle the press first. Only when the page reports it did not use the
        // press is the task moved to the background, so the activity stays alive rather than
        // finishing. With no window page yet, the press is ignored.
        private class OnBackPress : AndroidX.Activity.OnBackPressedCallback
        {
            private readonly MainActivity activity;

            public OnBackPress(MainActivity activity) : base(true)
            {
                this.activity = activity;
            }

            public override void HandleOnBackPressed()
            {
                Microsoft.Maui.Controls.Page page = Microsoft.Maui.Controls.Application.Current?.Windows[0].Page;
                if (page != null)
                {
                    // Backbutton wird in der Mainpage behandelt
                    if (!((MainPage)page).SendBackButtonPressed())
                        activity.MoveTaskToBack(true);
                }
            }
        }

        // Full link of the latest incoming intent whose text contains "teltevia", set in OnCreate
        // and OnNewIntent. It stays null until such a link arrives and is not reset here.
        public string TelteViaUrlScheme = null;

        // Analytics instance created on first use inside the LogEvent delegate. It is static, so
        // later activity instances reuse it.
        private static Firebase.Analytics.FirebaseAnalytics firebaseLogger;
        // Kiosk id read in OnCreate. A value above zero enables the kiosk start-up wait and cache
        // housekeeping.
        private int kioskGnr;
        // Raised only during the kiosk wait in OnCreate. While it is true, OnConfigurationChanged
        // leaves LayoutDimensions untouched and does not re-render.
        private bool delay = false;
        QuaroRix.App mainApp = null;
        LocationManager locationManager;
        // Position written by the GPS polling loop every five seconds and returned by
        // GetGpsLocation(true). It is null until a loop has stored a fix, or when neither provider
        // had one.
        App.GpsLocation location = null;
        // Count of active GPS listeners. AddGpsListener raises it, RemoveGpsListener lowers it,
        // and the polling loop keeps running while it is not zero.
        int GpsListenerCnt = 0;
        // True while a polling task is running, so a second AddGpsListener does not start a second
        // loop.
        bool gpsPolling = false;
        // Local-broadcast receiver created in OnCreate, registered in OnResume and unregistered in
        // OnPause.
        private Gem2Go.Platforms.Android.TelteviaReceiver _receiver;
        // Callback shared by the picker and camera flows. Each launcher overwrites it before
        // starting its activity, so OnActivityResult delivers the photo to whichever launcher ran
        // last.
        App.FotoLauncherCallback photoCallback = null;
        // Callback for the answer to the latest permission request. It is replaced only when
        // CheckPermission receives a non-null callback, so otherwise an earlier callback stays in
        // place and also gets later answers.
        App.PermissionCheckCallback permCallback = null;
        // Absolute path of the file the camera app writes into. It is set just before the capture
        // intent starts and read back in OnActivityResult.
        string cameraFile = null;

        // Resolves fileName inside the app-data "cache" folder and fills a NativeFileInfo
        // according to mode. READ adds the last write time, STREAM_READ opens a read stream when
        // the file exists, and STREAM_WRITE creates the file, opens it for writing and records
        // maxAge. The name and existence flag are always set. LastWriteTime stays
        // DateTime.MinValue unless mode is READ and the file exists. Any opened stream is handed
        // to the caller to dispose. OnCreate assigns this method to NativeFile only after creating
        // the folder.
        private NativeFileInfo CacheFile(StreamMode mode, string fileName, int maxAge)
        {
            NativeFileInfo ret = new NativeFileInfo();

            ret.LastWriteTime = DateTime.MinValue;
            ret.FileName = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "cache", fileName);
            ret.FileExists = File.Exists(ret.FileName);

            if (mode == StreamMode.READ && ret.FileExists)
            {
                ret.LastWriteTime = new System.IO.FileInfo(ret.FileName).LastWriteTime;
            }

            //Wenn Datei Stream geöffnet werden soll .. dann leeres Stream-Objekt erzeugen
            if (mode == StreamMode.STREAM_READ && ret.FileExists)
            {
                ret.FileStream = File.OpenRead(ret.FileName);
            }

            if (mode == StreamMode.STREAM_WRITE)
            {
                ret.MaxAge = maxAge;
                // File.Create truncates an existing file, so the previously cached content is gone
                // as soon as a write stream is requested, even if nothing is written afterwards.
                ret.FileStream = File.Create(ret.FileName);
            }


            return ret;
        }

        // Maps an app permission to the Android permission string to request. Null means nothing
        // needs requesting, and CheckPermission then counts that permission as held. From API 33
        // on, storage write needs nothing, storage read becomes the media-images permission, and
        // notifications need the post permission. Below 33, notifications map to null and the
        // legacy external-storage permissions apply.
        string GetAndroidPermission(App.AppPermission permission)
        {
            switch (permission)
            {
                case App.AppPermission.Camera:
                    return Manifest.Permission.Camera;
                case App.AppPermission.AppStorageWrite:
                    if (Gem2GoHttpConnection.AndroidApi >= 33)
                        return null;

                    return Manifest.Permission.WriteExternalStorage;
                case App.AppPermission.AppStorageRead:
                    if (Gem2GoHttpConnection.AndroidApi >= 33)
                        return Manifest.Permission.ReadMediaImages;
                    
                    return Manifest.Permission.ReadExternalStorage;
                case App.AppPermission.Location:
                    return Manifest.Permission.AccessFineLocation;
                case App.AppPermission.ContactsWrite:
                    return Manifest.Permission.WriteContacts;
                case App.AppPermission.CalendarWrite:
                    return Manifest.Permission.WriteCalendar;
                case App.AppPermission.CalendarRead:
                    return Manifest.Permission.ReadCalendar;
                case App.AppPermission.BluetoothScan:
                    return Manifest.Permission.BluetoothScan;
                case App.AppPermission.BluetoothConnect:
                    return Manifest.Permission.BluetoothConnect;
                case App.AppPermission.NotificationPost:
                    if (Gem2GoHttpConnection.AndroidApi >= 33)
                        return Manifest.Permission.PostNotifications;

                    return null;
                default:
                    return null;
            }
        }

        // Gives the user-facing name shown in the rationale toast. Both calendar permissions share
        // one text, and both Bluetooth permissions share another. Anything not listed, such as the
        // media-images or notification permission, yields an empty string, so the toast then
        // starts with a space before the info text.
        string GetPermissionBez(string androidPermission) 
        {
            switch(androidPermission)
            {
                case Manifest.Permission.WriteExternalStorage:
                    return AppResourceTexts.permissionSpeicher;
                case Manifest.Permission.Camera:
                    return AppResourceTexts.permissionKamera;
                case Manifest.Permission.AccessFineLocation:
                    return AppResourceTexts.permissionStandort;
                case Manifest.Permission.WriteContacts:
                    return AppResourceTexts.permissionContacts;
                case Manifest.Permission.WriteCalendar:
                case Manifest.Permission.ReadCalendar:
                    return AppResourceTexts.permissionCalendar;
                case Manifest.Permission.BluetoothConnect:
                    return AppResourceTexts.permissionBluetooth;
                case Manifest.Permission.BluetoothScan:
                    return AppResourceTexts.permissionBluetooth;
                default:
                    return "";
            }
        }

        // Returns true only when every requested permission is already held or maps to null.
        // Otherwise it returns false at once, even when it starts a system request. The user's
        // answer arrives later in OnRequestPermissionsResult and goes to permCallback. Example:
        // with Camera held and Location missing, it returns false and requests only Location. All
        // requests use request code 0.
        bool CheckPermission(App.AppPermission[] permissions, bool enableToast = true, App.PermissionCheckCallback pc = null)
        {
            if (pc != null)
                permCallback = pc;

            // Collects the permissions that are not yet granted, whatever the list's name
            // suggests.
            List<string> grantedPerms = new List<string>();
            List<string> requestPerms = new List<string>();

            if (permissions != null)
            {
                foreach(App.AppPermission item in permissions)
                {
                    string sPerm = GetAndroidPermission(item);
                    if (sPerm != null && ContextCompat.CheckSelfPermission(this, sPerm) != Permission.Granted)
                    {
                        grantedPerms.Add(sPerm);
                    }
                }
            }

            if (grantedPerms.Any())
            {
                foreach (var permission in grantedPerms)
                {
                    // The rationale check is true after the user has refused a permission before
                    // without blocking further prompts. Such permissions are not requested again
                    // here; they are only explained by a toast when enableToast is set. All other
                    // missing permissions go into one combined request.
                    if (ActivityCompat.ShouldShowRequestPermissionRationale(this, permission))
                    {
                        if (enableToast)
                        {
                            // Posted to the main thread so the toast also appears when
                            // CheckPermission runs on a background thread.
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                Toast.MakeText(this, GetPermissionBez(permission) + " " + AppResourceTexts.permissionInfo, ToastLength.Long).Show();
                            });
                        }
                    }
                    else
                    {
                        requestPerms.Add(permission);
                    }
                }

                if (requestPerms.Any())
                    ActivityCompat.RequestPermissions(this, requestPerms.ToArray(), 0);
                
                return false;
            }
            else
                return true;
        }


        // Runs instead of an activity restart for the changes named in the Activity attribute. It
        // recomputes the LayoutDimensions widths in dp from the current pixel width and density.
        // It re-renders the main page only when the orientation actually flipped.
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            bool  reRenderPage = false;

            if (delay == false)
            {
                // Landscape: the main column takes 60 % of the width, and the side column gets the
                // rest minus a fixed padding. Example: 1280 px at density 2 is 640 dp, giving a
                // 384 dp main column and 256 dp minus padding for the side. The navigation side
                // width is set to 0.
                if (newConfig.Orientation == Android.Content.Res.Orientation.Landscape)
                {
                    reRenderPage = !LayoutDimensions.Instance.isLandscape;

                    LayoutDimensions.Instance.isLandscape = true;
                    LayoutDimensions.Instance.appContainerWidthFromOrientation = (Resources.DisplayMetrics.WidthPixels / LayoutDimensions.Instance.appDisplayDensity);
                    LayoutDimensions.Instance.appContainerWidthCurrent = (LayoutDimensions.Instance.appContainerWidthFromOrientation * 0.6);
                    LayoutDimensions.Instance.appSideContainerWidthCurrent = (LayoutDimensions.Instance.appContainerWidthFromOrientation - LayoutDimensions.Instance.appContainerWidthCurrent) - LayoutDimensions.Instance.kioskLandscapeSidePaddingWithoutFaktor;
                    LayoutDimensions.Instance.appSideContainerNavWidthCurrent = 0;
                }
                else
                {
                    // Portrait: the whole width goes to the main column and both side widths
                    // become 0. reRenderPage is true only if the stored state was landscape.
                    reRenderPage = LayoutDimensions.Instance.isLandscape;

                    LayoutDimensions.Instance.isLandscape = false;
                    double width = (Resources.DisplayMetrics.WidthPixels / LayoutDimensions.Instance.appDisplayDensity);
                    LayoutDimensions.Instance.appContainerWidthFromOrientation = width;
                    LayoutDimensions.Instance.appContainerWidthCurrent = width;
                    LayoutDimensions.Instance.appSideContainerWidthCurrent = 0;
                    LayoutDimensions.Instance.appSideContainerNavWidthCurrent = 0;
                }

                // ScreenHeightDp is already in dp, unlike the pixel width above, so it is not
                // divided by the density.
                LayoutDimensions.Instance.appContainerHeightCurrent = newConfig.ScreenHeightDp;

                // The stored font scale defaults to 1.0 and is lowered by 0.1 in landscape, so 1.0
                // becomes 0.9. OnCreate applies the same rule at start-up.
                double skale = SqlDatabase.getSetting(0, userSetting.SettingType.setting_skale_faktor, 1.0d);
                if (LayoutDimensions.Instance.isLandscape)
                    skale -= 0.1;

                LayoutDimensions.Instance.fontSkaleFaktor = skale;
            }

            // Re-rendering needs both an orientation flip and an initialized app with a main page.
            // Before OnCreate has set mainApp, the new dimensions are only stored.
            if (reRenderPage && mainApp != null && mainApp.AppMainPage != null)
            {
                mainApp.AppMainPage.SetTopPadding();
                mainApp.AppMainPage.ForceReloadCompleteLayout(LayoutDimensions.Instance.loadStartView);
            }
        }

        // Receives intents while the activity already runs. A push message id above zero is
        // recorded as opened before the link is handled. If OnCreate has not opened the database
        // yet, it is opened here first from the same file path, creating it when the file is
        // missing. Afterwards the intent is also forwarded to the NFC plugin.
        protected override void OnNewIntent(Intent intent)
        {
            int msgIdPush = intent.GetIntExtra("msgid", -1);

            //Nachricht wurde geöffnet, Project für DB bereit? => Nachricht markieren
            if (msgIdPush > 0)
            {
                if (!SqlDatabase.IsInitialized())
                {
                    string dbFile = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "sqlite.db");
                    SqlDatabase.openDatabase(dbFile, !System.IO.File.Exists(dbFile));
                }

                SqlDatabase.setSetting<int>(0, userSetting.SettingType.push_msg_opened_detail, msgIdPush);
            }

            if (mainApp != null)
            {
                string strLink = intent.Data != null ? intent.Data.ToString() : null;

                // A link containing "teltevia" is also kept in TelteViaUrlScheme. It is still
                // passed to loadContentFromUrl, and a null link is passed on too.
                if (strLink != null && strLink.Contains("teltevia"))
                    TelteViaUrlScheme = strLink;

                // The intent's data URI goes to the shared app's content loader. Without mainApp
                // the link is not loaded.
                mainApp.loadContentFromUrl(strLink);

            }
            base.OnNewIntent(intent);
            CrossNFC.OnNewIntent(intent);
        }

        // Handles results from the picker (code 1) and the camera (code 2). Each image becomes a
        // scaled JPEG in memory and is passed to photoCallback as a one-element array.
        // Enum.TryParse also accepts numeric strings for undefined values, so a code such as 7
        // parses to (ActivityResultCode)7. It then falls through to the default case, which
        // forwards to the base class.
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Android.Content.Intent data)
        {
            if (!Enum.TryParse(requestCode.ToString(), out ActivityResultCode result))
                result = ActivityResultCode.None;
            
            switch (result)
            {
                case ActivityResultCode.ChoosePhoto:

                    // A cancelled pick or a result without data ends here without calling
                    // photoCallback.
                    if (resultCode != Result.Ok || data == null) break;

                    // Resolves the picked URI to a file path in stages, then loads the image. The
                    // row id comes from the first column of the picker cursor: the text is split
                    // at ':' and its last part parsed, so "image:42" gives 42. That id is looked
                    // up first in the internal and then in the external image store, with the
                    // external result winning when both match. If neither gives a path, the picked
                    // URI itself is queried. Returns null when no path is found or the file cannot
                    // be decoded.
                    Func<Android.Net.Uri, App.FotoData> getPhotoData = (uri) => {

                        App.FotoData fotoData = null;

                        {
                            string filePath = null;
                            string fileName = null;

                            int docId = 0;

                            using (ICursor cursor = MediaStore.Images.Media.Query(
                                ContentResolver,
                                uri,
                                null))
                            {
                                if (cursor != null)
                                {
                                    if (cursor.MoveToFirst())
                                    {
                                        int sIdCol = (-1);

                                        if (sIdCol == (-1))
                                            sIdCol = cursor.GetColumnIndex("_id");

                                        if (sIdCol == (-1))
                                            sIdCol = cursor.GetColumnIndex("document_id");

                                        if (sIdCol >= (0))
                                        {

                                            string[] arrData = cursor.GetString(0).Split(':');
                                            // A non-numeric last segment makes int.Parse throw,
                                            // and that exception leaves OnActivityResult.
                                            docId = int.Parse(arrData[arrData.Length - 1]);
                                        }
                                    }
                                }
                            }

                            string[] columns = { MediaStore.Files.FileColumns.Data,
                                        MediaStore.Files.FileColumns.DisplayName };

                            using (ICursor cursor = ContentResolver.Query(
                                MediaStore.Images.Media.InternalContentUri,
                                columns,
                                MediaStore.Files.FileColumns.Id + " = " + docId,
                                null, null))
                            {
                                if (cursor != null && cursor.MoveToFirst())
                                {
                                    filePath = cursor.GetString(cursor.GetColumnIndexOrThrow(MediaStore.Files.FileColumns.Data));
                                    fileName = cursor.GetString(cursor.GetColumnIndexOrThrow(MediaStore.Files.FileColumns.DisplayName));
                                }
                            }

                            using (ICursor cursor = ContentResolver.Query(
                                MediaStore.Images.Media.ExternalContentUri,
                                columns,
                                MediaStore.Files.FileColumns.Id + " = " + docId,
                                null, null))
                            {
                                if (cursor != null && cursor.MoveToFirst())
                                {
                                    filePath = cursor.GetString(cursor.GetColumnIndexOrThrow(MediaStore.Files.FileColumns.Data));
                                    fileName = cursor.GetString(cursor.GetColumnIndexOrThrow(MediaStore.Files.FileColumns.DisplayName));
                                }
                            }

                            // Fallback for providers that expose the data column directly on the
                            // picked URI. GetColumnIndex is checked first because not every
                            // provider offers that column.
                            if (filePath == null)
                            {
                                using (ICursor cursor = ApplicationContext.ContentResolver.Query(data.Data, null, null, null, null))
                                {
                                    if (cursor != null && cursor.MoveToFirst() && cursor.GetColumnIndex(MediaStore.Files.FileColumns.Data) >= 0)
                                    {
                                        filePath = cursor.GetString(cursor.GetColumnIndex(MediaStore.Files.FileColumns.Data));
                                        fileName = cursor.GetString(cursor.GetColumnIndex(MediaStore.Files.FileColumns.DisplayName));
                                    }
                                }
                            }

                            if (filePath != null)
                            {
                                MemoryStream memoryStream = new MemoryStream();
                                Android.Graphics.Bitmap bitmap = BitmapFactory.DecodeFile(filePath);
                                if (bitmap == null)
                                    return null;
                                // Sets a target for the longest side: 500 up to 1000 px; above
                                // that, the longest side divided by 1.5 (up to 2000 px) or by 2,
                                // capped at 1500. Only the longer side gets the target, so the
                                // aspect ratio is kept. Examples: 4000×3000 gives 2000, capped to
                                // 1500, output 1500×1125. 1600×1200 gives 1066×799. 400×300 is
                                // scaled up to 500×375.
                                double ratio = (double)bitmap.Width / bitmap.Height;
                                int target = 500;
                                int max = Math.Max(bitmap.Width, bitmap.Height);
                                if (max > 1000)
                                    target = (int)(max / (max > 2000 ? 2 : 1.5));
                                if (target > 1500)
                                    target = 1500;
                                // JPEG quality 100 is the highest setting. The stream is rewound
                                // so the consumer reads from the start.
                                Android.Graphics.Bitmap.CreateScaledBitmap(bitmap, (int)(target * (ratio >= 1 ? 1 : ratio)), (int)(target / (ratio <= 1 ? 1 : ratio)), false).Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, memoryStream);
                                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

                                fotoData = new App.FotoData();
                                fotoData.FileName = fileName;
                                fotoData.msFileData = memoryStream;
                            }
                        }

                        return fotoData;
                    };

                    // The callback runs only when a photo was produced. A failed resolution ends
                    // without notice to the caller.
                    App.FotoData pickedFoto = getPhotoData(data.Data);
                    if (photoCallback != null && pickedFoto != null)
                    {
                        photoCallback(new App.FotoData[] { pickedFoto });
                    }

                    break;
                case ActivityResultCode.TakePhoto:

                    // The camera app has written the full-size image to cameraFile. Its EXIF
                    // orientation tag becomes a rotation, so the pixels are upright before
                    // scaling. Normal, Undefined and any other tag value, such as a mirrored one,
                    // leave the image unrotated.
                    if (resultCode == Result.Ok && photoCallback != null)
                    {
                        var img_file = new Java.IO.File(cameraFile);

                        var matrix = new Matrix();

                        ExifInterface ei = new ExifInterface(cameraFile);
                        Android.Media.Orientation orientation = (Android.Media.Orientation)ei.GetAttributeInt(ExifInterface.TagOrientation, (int)Android.Media.Orientation.Undefined);

                        switch (orientation)
                        {
                            case Android.Media.Orientation.Rotate90:
                                matrix.PreRotate(90);
                                break;
                            case Android.Media.Orientation.Rotate180:
                                matrix.PreRotate(180);
                                break;
                            case Android.Media.Orientation.Rotate270:
                                matrix.PreRotate(270);
                                break;
                            case Android.Media.Orientation.Normal:
                            default:
                                matrix.PreRotate(0);
                                break;
                        }

                        MemoryStream memoryStream = new MemoryStream();

                        Android.Graphics.Bitmap bitmap = BitmapFactory.DecodeFile(cameraFile);
                        // After rotating by 90 or 270 degrees, width and height swap, so the ratio
                        // below uses the rotated size. The picker's target rule then applies: a
                        // 4000×3000 shot tagged Rotate90 becomes 3000×4000 and is output as
                        // 1125×1500.
                        Android.Graphics.Bitmap rotatedBitmap = Android.Graphics.Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);

                        double ratio = (double)rotatedBitmap.Width / rotatedBitmap.Height;
                        int target = 500;
                        int max = Math.Max(rotatedBitmap.Width, rotatedBitmap.Height);
                        if (max > 1000)
                            target = (int)(max / (max > 2000 ? 2 : 1.5));
                        if (target > 1500)
                            target = 1500;
                        Android.Graphics.Bitmap.CreateScaledBitmap(rotatedBitmap, (int)(target * (ratio >= 1 ? 1 : ratio)), (int)(target / (ratio <= 1 ? 1 : ratio)), false).Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, memoryStream);
                        memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

                        App.FotoData fotoData = new App.FotoData();
                        // The callback receives the camera file's GUID-based name, not a gallery
                        // display name.
                        fotoData.FileName = img_file.Name;
                        fotoData.msFileData = memoryStream;
                        photoCallback(new App.FotoData[] { fotoData });
                        System.GC.Collect();
                    }

                    break;
                default:
                    base.OnActivityResult(requestCode, resultCode, data);
                    break;
            }
        }

        // Registers the local-broadcast receiver for "FennoFenTrackingEvent" each time the
        // activity comes to the foreground. OnPause removes it again, so these broadcasts are
        // received only while the activity is resumed. NFC handling is resumed here as well.
        protected override void OnResume()
        {
            base.OnResume();

            IntentFilter filter = new IntentFilter("FennoFenTrackingEvent");
            LocalBroadcastManager.GetInstance(this).RegisterReceiver(_receiver, filter);

            CrossNFC.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();

            // Pairs with the registration in OnResume.
            if (null != _receiver)
            {
                LocalBroadcastManager.GetInstance(this).UnregisterReceiver(_receiver);
            }
        }

        // Releases the main page's media, then ends the whole process. The next launch therefore
        // starts with fresh static state, such as LayoutDimensions and the App delegates.
        protected override void OnDestroy()
        {
            Microsoft.Maui.Controls.Page page = Microsoft.Maui.Controls.Application.Current?.Windows[0].Page;
            if (page != null)
            {
                ((MainPage)page).DestroyMedia();
            }

            Process.KillProcess(Process.MyPid());
            base.OnDestroy();
        }

        // Prepares everything the shared app needs, in an order that matters. The settings
        // database opens before any setting is read. Layout sizes and font scale are set before
        // the theme and app start. The cache folder exists before CacheFile becomes NativeFile.
        // Every App delegate is assigned before mainApp.Init and InitLaunchMode run, so the shared
        // code can call them from its first page on.
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Registering with the activity as lifecycle owner lets AndroidX remove the callback
            // when the activity is destroyed.
            OnBackPressedDispatcher.AddCallback(this, new OnBackPress(this));

            _receiver = new Gem2Go.Platforms.Android.TelteviaReceiver();

            CrossNFC.Init(this);

            string dbFile = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "sqlite.db");
            // The second argument is true only when the database file does not exist yet.
            SqlDatabase.openDatabase(dbFile, !System.IO.File.Exists(dbFile));

            // A missing kiosk setting yields 0, which skips the whole kiosk block.
            kioskGnr = SqlDatabase.getSetting(0, userSetting.SettingType.appIdKioskMode, 0);
            //In Kiosk darf keine Push gestartet werden im Background .. warten bis zur vollständigen Öffnung der App
            if (kioskGnr > 0)
            {
                delay = true;

                //Im kiosk-mode ist kurz der OnNewIntent-Service von Push blockiert ..
                //  danach wird wieder die App normal hochgefahren.
                System.Threading.Thread.Sleep(7500);
                delay = false;

                QuaroRix.Data.FileInfo.ClearCacheAutomatic();

                // The last-clear time is written when it was never set (DateTime.MinValue) or lies
                // more than 24 hours back. A value from 25 hours ago is replaced with the current
                // UTC time; one from 2 hours ago is kept.
                DateTime lLastClearAppCacheAlleErtraegeOnos = SqlDatabase.getSetting(0, userSetting.SettingType.LastClearAppCacheAlleErtraegeOnos, DateTime.MinValue);
                if (lLastClearAppCacheAlleErtraegeOnos == DateTime.MinValue || lLastClearAppCacheAlleErtraegeOnos.AddDays(1) < DateTime.UtcNow)
                {
                    //Daten (alleErtraegeOnos als Cache) wurden noch nicht gelöscht oder älter als 24h
                    SqlDatabase.setSetting(0, userSetting.SettingType.LastClearAppCacheAlleErtraegeOnos, DateTime.UtcNow);
                }
            }
            // These static connection settings give the shared HTTP code its platform, push hub,
            // push platform and user agent. The thread culture is then fixed to German formatting.
            Gem2GoHttpConnection.IfDevice = "Android";
            Gem2GoHttpConnection.AppPushHubId = Gem2GoHttpConnection.PushHub.gem2go;
            Gem2GoHttpConnection.AppPushPlatform = Gem2GoHttpConnection.PushPlatform.android;
            Gem2GoHttpConnection.UserAgent = Java.Lang.JavaSystem.GetProperty("http.agent");
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("de-DE");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            // Converts pixel sizes to dp by dividing by the density. When the device is held
            // sideways (width greater than height), the shorter side becomes the container width,
            // so appContainerWidth ends up as the shorter side. Example: 2400×1080 px at density 3
            // is 800×360 dp, so width is 360 and height 800. If the configuration is landscape,
            // the main column then gets 480 dp of the 800.
            LayoutDimensions.Instance.appDisplayDensity = Resources.DisplayMetrics.Density;
            double fullWidth = (Resources.DisplayMetrics.WidthPixels / LayoutDimensions.Instance.appDisplayDensity);
            LayoutDimensions.Instance.appContainerWidthFromOrientation = fullWidth;
            LayoutDimensions.Instance.appContainerWidth = fullWidth;
            LayoutDimensions.Instance.appSideContainerWidthCurrent = 0;
            LayoutDimensions.Instance.isLandscape = false;
            LayoutDimensions.Instance.appContainerHeight = (Resources.DisplayMetrics.HeightPixels / LayoutDimensions.Instance.appDisplayDensity);

            // check landscape mode
            if (LayoutDimensions.Instance.appContainerWidth > LayoutDimensions.Instance.appContainerHeight)
            {
                double shortWidth = (Resources.DisplayMetrics.HeightPixels / LayoutDimensions.Instance.appDisplayDensity);
                LayoutDimensions.Instance.appContainerWidthFromOrientation = shortWidth;
                LayoutDimensions.Instance.appContainerWidth = shortWidth;
                LayoutDimensions.Instance.appContainerHeight = (Resources.DisplayMetrics.WidthPixels / LayoutDimensions.Instance.appDisplayDensity);

                if (Resources.Configuration != null)
                {
                    if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                    {
                        LayoutDimensions.Instance.isLandscape = true;
                        LayoutDimensions.Instance.appContainerWidthFromOrientation = (Resources.DisplayMetrics.WidthPixels / LayoutDimensions.Instance.appDisplayDensity);
                        LayoutDimensions.Instance.appContainerWidthCurrent = 0.6 * LayoutDimensions.Instance.appContainerWidthFromOrientation;
                        LayoutDimensions.Instance.appSideContainerWidthCurrent = (LayoutDimensions.Instance.appContainerWidthFromOrientation - LayoutDimensions.Instance.appContainerWidthCurrent) - LayoutDimensions.Instance.kioskLandscapeSidePadding;
                        LayoutDimensions.Instance.appSideContainerNavWidthCurrent = 0;

                        LayoutDimensions.Instance.appContainerHeightCurrent = (Resources.DisplayMetrics.HeightPixels / LayoutDimensions.Instance.appDisplayDensity);
                    }
                }
            }

            SetLanguage(1);

            // Font scale follows the same rule as OnConfigurationChanged: the stored factor, minus
            // 0.1 when starting in landscape.
            LayoutDimensions.Instance.showShowCase = SqlDatabase.getSetting(0, userSetting.SettingType.appShowShowcase, false);
            double skaleFaktor = SqlDatabase.getSetting(0, userSetting.SettingType.setting_skale_faktor, 1.0d);
            if (LayoutDimensions.Instance.isLandscape)
                skaleFaktor -= 0.1;
            LayoutDimensions.Instance.fontSkaleFaktor = skaleFaktor;

            //nur bei Nicht-Kiosk-Mode
            if (App.KioskGnr == 0 && DeviceInfo.Idiom != DeviceIdiom.Phone)
            {
                // Applies only on non-phone devices outside kiosk mode. A stored landscape
                // preference, or starting in landscape, turns on the start-view layout.
                LayoutDimensions.Instance.isUserLandscape = SqlDatabase.getSetting(0, userSetting.SettingType.LayoutSettings_isUserLandscape, false) || LayoutDimensions.Instance.isLandscape;

                if (LayoutDimensions.Instance.isUserLandscape)
                {
                    LayoutDimensions.Instance.loadStartView = true;
                }
            }

            //NightMode
            int mode = SqlDatabase.getSetting(0, userSetting.SettingType.ThemeColorMode, 1);
            // The theme setting defaults to 1. A stored 0 means "follow the system" and is
            // resolved from the night-mode flag. Other stored values go to ThemeColor unchanged.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 8)
            {
                if (mode == 0)
                {
                    mode = ((ApplicationContext.Resources.Configuration.UiMode & UiMode.NightMask) == UiMode.NightYes) ? 2 : 1;  //2=Dark, 1=Light
                }
            }

            Shared.Xplat.Init(this);

            ThemeColor.Instance.ChangeMode((ThemeColor.ThemeMode)mode, true, false, true);

            // The cache folder must exist before NativeFile is set, because CacheFile creates
            // files inside it without creating the folder.
            if (!System.IO.Directory.Exists(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "cache")))
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "cache"));

            NativeFile = CacheFile;


            try
            {
                // Errors while reading device data or initializing Firebase are swallowed. Values
                // not yet assigned keep their defaults, and start-up continues.
                Gem2GoHttpConnection.AndroidApi = (int)Build.VERSION.SdkInt;
                Gem2GoHttpConnection.isPlayServiceAvailable = IsPlayServicesAvailable();
                Gem2GoHttpConnection.manufactor = Build.Manufacturer;

                int tempSDK = 0;
                // When the SDK value's text parses as an integer, it replaces the value assigned
                // above.
                if (Int32.TryParse(Build.VERSION.SdkInt.ToString(), out tempSDK))
                {
                    Gem2GoHttpConnection.AndroidApi = tempSDK;
                }

                FirebaseApp.InitializeApp(this);
            }
            catch (System.Exception ex)
            {

            }
            try
            {
                // The device id falls back to the hardware serial when the secure Android id is
                // empty. If both are empty, AppUniqueDeviceId keeps its previous value.
                string id = Android.Provider.Settings.Secure.GetString(ApplicationContext.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
                if (string.IsNullOrEmpty(id))
                {
                    id = Android.OS.Build.Serial;
                }
                if (!string.IsNullOrEmpty(id))
                    Gem2GoHttpConnection.AppUniqueDeviceId = id;

                // A push token is fetched only when no registration id is stored. The fetch runs
                // on a background task, so DeviceRegistrationId can still be empty while start-up
                // continues. A token that differs from the known id sets push_must_register. A
                // non-empty token then fills an empty stored id, both in memory and in the
                // settings. Failures inside the task are swallowed.
                Gem2GoHttpConnection.DeviceRegistrationId = SqlDatabase.getSetting(0, userSetting.SettingType.push_regid, (string)null);
                if (string.IsNullOrEmpty(Gem2GoHttpConnection.DeviceRegistrationId) && FirebaseMessaging.Instance != null)
                {
                    Task.Factory.StartNew(async () =>
                    {
                        try
                        {
                            Java.Lang.Object token = await FirebaseMessaging.Instance.GetToken();

                            if (token != null)
                            {
                                string regID = token.ToString();
                                if (Gem2GoHttpConnection.DeviceRegistrationId != regID)
                                {
                                    // hat sich die ID geändert (neue oder wiederhergestellte APP) .. nochmal anmelden
                                    SqlDatabase.setSetting(0, userSetting.SettingType.push_must_register, true);
                                }
                                if (!(string.IsNullOrEmpty(regID)) && string.IsNullOrEmpty(Gem2GoHttpConnection.DeviceRegistrationId))
                                {
                                    Gem2GoHttpConnection.DeviceRegistrationId = regID;
                                    SqlDatabase.setSetting(0, userSetting.SettingType.push_regid, regID);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    });
                }
            }
            catch (Exception ex)
            {
            }

            // The location manager is shared by the GPS delegates and the settings redirect below.
            locationManager = (LocationManager)GetSystemService(LocationService);

            if ((int)Android.OS.Build.VERSION.SdkInt >= 33)
            {
                // On API 33 and later, the notification permission is requested without a toast.
                // OnCreate does not wait for the answer.
                CheckPermission(new App.AppPermission[] { App.AppPermission.NotificationPost }, false);
            }

            CreateNotificationChannel();

            // Exposes CheckPermission to the shared code. A callback passed through this delegate
            // replaces permCallback for the next permission answer.
            QuaroRix.App.CheckPermission = (App.AppPermission[] permissions, bool enableToast, App.PermissionCheckCallback pc) =>
            {
                return CheckPermission(permissions, enableToast, pc);
            };

            // Opens the system chooser for images with request code 1. Storage permission is
            // checked first; on API 33 and later only the media-images read permission is
            // involved. If it is missing, the chooser does not open and the callback is not
            // stored, so the caller has to try again after the permission answer.
            App.GetFotoLauncher = (allowMultiSelect, cb) =>
            {
                if (CheckPermission(new App.AppPermission[] { App.AppPermission.AppStorageWrite, App.AppPermission.AppStorageRead }, true))
                {
                    photoCallback = cb;

                    Intent intent = new Intent();
                    intent.SetType("image/*");
                    intent.PutExtra(Intent.ExtraLocalOnly, true);
                    intent.SetAction(Intent.ActionGetContent);
                    StartActivityForResult(Intent.CreateChooser(intent, "Select Picture"), 1);
                }
            };

            // Creates a GUID-named .jpg in the app's external pictures folder and shares it with
            // the camera app through a FileProvider URI. The capture starts with request code 2
            // only if some app handles the intent. cameraFile is set just before that, so
            // OnActivityResult reads the file of the latest capture.
            App.GetCameraLauncher = (CameraLauncherCallback) =>
            {
                if (CheckPermission(new App.AppPermission[] { App.AppPermission.AppStorageWrite, App.AppPermission.AppStorageRead, App.AppPermission.Camera }, true))
                {
                    photoCallback = CameraLauncherCallback;

                    var mediaStorageDir = new Java.IO.File(ApplicationContext.GetExternalFilesDir(Android.OS.Environment.DirectoryPictures).AbsolutePath);

                    //create storage directories, if they don't exist

                    if (!mediaStorageDir.Exists())
                    {
                        mediaStorageDir.Mkdirs();
                    }

                    //create a file to save the image
                    Java.IO.File file = new Java.IO.File(mediaStorageDir.Path + Java.IO.File.Separator + Guid.NewGuid().ToString() + ".jpg");

                    Android.Net.Uri mImageUri = AndroidX.Core.Content.FileProvider.GetUriForFile(this, this.PackageName + ".fileprovider", file);

                    var intent = new Intent(MediaStore.ActionImageCapture);
                    if (intent.ResolveActivity(this.PackageManager) != null)
                    {
                        cameraFile = file.AbsolutePath;
                        intent.PutExtra(MediaStore.ExtraOutput, mImageUri);
                        StartActivityForResult(intent, 2);
                    }
                }
            };

            // FullUser lets the user's rotation setting decide when landscape is allowed.
            // Otherwise the app is held in portrait, following the sensor between the two portrait
            // directions.
            App.SetScreenOrientation = (allowLandscape) =>
            {
                RequestedOrientation = allowLandscape ? ScreenOrientation.FullUser : ScreenOrientation.SensorPortrait;
            };

            App.SetFixedScreenOrientation = (landscape) => {

                if (landscape) {
                    RequestedOrientation = ScreenOrientation.SensorLandscape;
                }
                else {
                    RequestedOrientation = ScreenOrientation.SensorPortrait;
                }
            };

            // With UseGPS true, the value cached by the polling loop is returned without a
            // permission check; it stays null until a loop has stored a fix. With false, the last
            // passive fix is read directly. That returns null without the location permission or
            // when no fix exists.
            App.GetGpsLocation = (UseGPS) =>
            {
                if (UseGPS)
                {
                    return location;
                }
                else
                {
                    if (CheckPermission(new App.AppPermission[] { App.AppPermission.Location }, false))
                    {
                        Android.Locations.Location locationObj = locationManager.GetLastKnownLocation("passive");
                        return locationObj == null ? null : new App.GpsLocation() { lat = locationObj.Latitude, lng = locationObj.Longitude };
                    }
                    else
                        return null;
                }
            };

            App.AddGpsListener = () =>
            {
                // The counter is reference-counted. An add starts the polling loop when none runs,
                // and the loop runs until RemoveGpsListener brings the count back to zero. If the
                // permission check fails, no loop starts but the count stays raised, so a later
                // add starts it.
                GpsListenerCnt++;

                if (!gpsPolling && CheckPermission(new App.AppPermission[] { App.AppPermission.Location }, true))
                {
                    gpsPolling = true;
                    Task.Factory.StartNew(async () =>
                    {
                        // Runs on a background task. Every five seconds it renews the GPS update
                        // request and reads the latest known fix, preferring the GPS provider when
                        // it is enabled. The stored position always comes from
                        // GetLastKnownLocation, not from the pending intent.
                        PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0, new Intent(), PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);

                        while (GpsListenerCnt != 0)
                        {
                            locationManager.RequestLocationUpdates("gps", 5000, 1, pendingIntent);

                            Android.Locations.Location locationObj = locationManager.GetLastKnownLocation(locationManager.IsProviderEnabled("gps") ? "gps" : "passive");

                            App.GpsAccurracy accurracy;

                            // Accuracy is the estimated error radius in metres. Above 80 is Poor,
                            // above 20 Fair, otherwise Good, and a negative value is NotAvailable;
                            // for example, 50 m is Fair and 15 m Good. When the first provider has
                            // no fix, the passive provider is tried and the result is marked
                            // NotFounded even if a position comes back.
                            if (locationObj == null)
                            {
                                locationObj = locationManager.GetLastKnownLocation("passive");
                                accurracy = App.GpsAccurracy.NotFounded;
                            }
                            else if (locationObj.Accuracy < 0)
                            {
                                accurracy = App.GpsAccurracy.NotAvailable;
                            }
                            else if (locationObj.Accuracy > 80)
                            {
                                accurracy = App.GpsAccurracy.Poor;
                            }
                            else if (locationObj.Accuracy > 20)
                            {
                                accurracy = App.GpsAccurracy.Fair;
                            }
                            else
                                accurracy = App.GpsAccurracy.Good;

                            location = locationObj == null ? null : new App.GpsLocation() { lat = locationObj.Latitude, lng = locationObj.Longitude, accuracy = accurracy };
                            await Task.Delay(TimeSpan.FromSeconds(5));
                        }
                        // Runs once the loop sees a count of zero, up to five seconds after the
                        // last RemoveGpsListener. Clearing gpsPolling lets a later AddGpsListener
                        // start a new loop.
                        locationManager.RemoveUpdates(pendingIntent);
                        gpsPolling = false;

                    });
                }
            };

            // Only lowers the count. The loop notices the change at its next iteration.
            App.RemoveGpsListener = () =>
            {
                GpsListenerCnt--;
            };

            // Shows the dialog through the MAUI main page on the UI thread, so callers on any
            // thread can use it. Before mainApp is set, the request is dropped without calling the
            // callback.
            App.GetMessageBoxDialog = (Title, Text, Buttons, callback) =>
            {

                this.RunOnUiThread(() =>
                {
                    if (mainApp != null && mainApp.AppMainPage != null)
                    {
                        mainApp.AppMainPage.MessageBoxDialog(Title, Text, Buttons, callback);
                    }
                });
            };

            // ACTION_DIAL opens the dialer with the number filled in; the user still has to start
            // the call. If starting the dialer fails, an error dialog shows the exception message.
            App.GetPhoneDialer = (phoneNumber, callToName) =>
            {

                try
                {
                    Android.Net.Uri dialUri = Android.Net.Uri.Parse("tel:" + phoneNumber);
                    var dialIntent = new Intent(Intent.ActionDial, dialUri);
                    StartActivity(dialIntent);
                }
                catch (System.Exception ex)
                {
                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, string.Format(AppResourceTexts.dlgErrCouldNotStartDialer, ex.Message), App.MessageBoxButtons.btnOk, null);
                }
            };

            // Builds one batch that inserts a raw contact with no account, followed by its data
            // rows. Each data row back-references result index 0, the new raw contact, so all rows
            // belong to it. Name parts map to the structured-name columns: data2 given name, data3
            // family name, data4 prefix, data6 suffix. Empty fields are left out. Address, phone,
            // email and website rows are added only when their values are present.
            App.GetContactManager = (cd) =>
            {
                if (CheckPermission(new App.AppPermission[] { App.AppPermission.ContactsWrite }, true))
                {
                    List<ContentProviderOperation> ops = new List<ContentProviderOperation>();
                    ops.Add(ContentProviderOperation.NewInsert(ContactsContract.RawContacts.ContentUri)
                        .WithValue("account_type", null)
                        .WithValue("account_name", null)
                        .Build());

                    var opNormal = ContentProviderOperation.NewInsert(ContactsContract.Data.ContentUri)
                        .WithValueBackReference("raw_contact_id", 0)
                        .WithValue("mimetype", "vnd.android.cursor.item/name");

                    if (!string.IsNullOrEmpty(cd.Nachname))
                        opNormal.WithValue("data3", cd.Nachname);
                    if (!string.IsNullOrEmpty(cd.Vorname))
                        opNormal.WithValue("data2", cd.Vorname);
                    if (!string.IsNullOrEmpty(cd.TitelVorangestellt))
                        opNormal.WithValue("data4", cd.TitelVorangestellt);
                    if (!string.IsNullOrEmpty(cd.TitelNachgestellt))
                        opNormal.WithValue("data6", cd.TitelNachgestellt);
                    ops.Add(opNormal.Build());

                    if (!string.IsNullOrEmpty(cd.Strasse) || !string.IsNullOrEmpty(cd.Plz) || !string.IsNullOrEmpty(cd.Ort))
                    {
                        opNormal = ContentProviderOperation.NewInsert(ContactsContract.Data.ContentUri)
                        .WithValueBackReference("raw_contact_id", 0)
                        .WithValue("mimetype", "vnd.android.cursor.item/postal-address_v2");

                        // Street and house number are joined in the street column, so a house
                        // number without a street is dropped. data2 = 0 is the custom type, left
                        // without a label for the address. The phone, email and website rows below
                        // put their label in data3.
                        if (!string.IsNullOrEmpty(cd.Strasse))
                            opNormal.WithValue("data4", cd.Strasse + (string.IsNullOrEmpty(cd.Hausnummer) ? "" : " " + cd.Hausnummer));

                        opNormal.WithValue("data2", 0);

                        if (!string.IsNullOrEmpty(cd.Plz))
                            opNormal.WithValue("data9", cd.Plz);

                        if (!string.IsNullOrEmpty(cd.Ort))
                            opNormal.WithValue("data7", cd.Ort);

                        ops.Add(opNormal.Build());
                    }

                    if (!string.IsNullOrEmpty(cd.Telefon1))
                    {
                        opNormal = ContentProviderOperation.NewInsert(ContactsContract.Data.ContentUri)
                        .WithValueBackReference("raw_contact_id", 0)
                        .WithValue("mimetype", "vnd.android.cursor.item/phone_v2")
                        .WithValue("data1", cd.Telefon1)
                        .WithValue("data2", 0)
                        .WithValue("data3", "Telefon");

                        ops.Add(opNormal.Build());
                    }

                    if (!string.IsNullOrEmpty(cd.Mobile))
                    {
                        opNormal = ContentProviderOperation.NewInsert(ContactsContract.Data.ContentUri)
                        .WithValueBackReference("raw_contact_id", 0)
                        .WithValue("mimetype", "vnd.android.cursor.item/phone_v2")
                        .WithValue("data1", cd.Mobile)
                        .WithValue("data2", 0)
                        .WithValue("data3", "Mobil");

                        ops.Add(opNormal.Build());
                    }

                    if (!string.IsNullOrEmpty(cd.EMail))
                    {
                        opNormal = ContentProviderOperation.NewInsert(ContactsContract.Data.ContentUri)
                        .WithValueBackReference("raw_contact_id", 0)
                        .WithValue("mimetype", "vnd.android.cursor.item/email_v2")
                        .WithValue("data1", cd.EMail)
                        .WithValue("data2", 0)
                        .WithValue("data3", "E-Mail");
                        ops.Add(opNormal.Build());
                    }

                    if (!string.IsNullOrEmpty(cd.Web))
                    {
                        opNormal = ContentProviderOperation.NewInsert(ContactsContract.Data.ContentUri)
                        .WithValueBackReference("raw_contact_id", 0)
                        .WithValue("mimetype", "vnd.android.cursor.item/website")
                        .WithValue("data1", cd.Web)
                        .WithValue("data2", 0)
                        .WithValue("data3", "Website");
                        ops.Add(opNormal.Build());
                    }

                    try
                    {
                        // Both outcomes are reported by toast. On failure, the exception message
                        // follows the error title.
                        ContentResolver.ApplyBatch(Android.Provider.ContactsContract.Authority, ops);
                        Toast.MakeText(ApplicationContext, AppResourceTexts.statusContactSaveOk, ToastLength.Short).Show();
                    }
                    catch (System.Exception ex)
                    {
                        Toast.MakeText(ApplicationContext, AppResourceTexts.dlgTitleError + ": " + ex.Message, ToastLength.Long).Show();
                    }
                }
            };

            // Writes one calendar event per date entry once the calendar permissions are held. An
            // existing event with the same start, end and title is updated in place. Otherwise a
            // new event is inserted, with a reminder when one is set. The loop stops at the first
            // failure, and a final toast reports that error together with the counts saved and
            // updated before it.
            App.GetCalendarManager = (CalendarData cal) =>
            {
                if (CheckPermission(new App.AppPermission[] { App.AppPermission.CalendarWrite, App.AppPermission.CalendarRead }, true))
                {
                    string exception = null;
                    int cntNew = 0;
                    int cntUpd = 0;

                    foreach (VeranstaltungDatum curDate in cal.Daten)
                    {
                        try
                        {
                            ContentValues calEvent = new ContentValues();
                            long startTimeMS = 0;
                            long endTimeMS = 0;
                            if (!curDate.isGanztaegig)
                            {
                                // Timed events use UTC milliseconds since 1970. All-day events run
                                // from midnight of their first day to midnight after their last day,
                                // without a UTC conversion.
                                startTimeMS = (long)(curDate.dtVon.ToUniversalTime().Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))).TotalMilliseconds;
                                endTimeMS = (long)(curDate.dtBis.ToUniversalTime().Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))).TotalMilliseconds;
                            }
                            else
                            {
                                // All-day events skip ToUniversalTime, and Subtract ignores
                                // DateTimeKind, so the wall-clock value is counted as UTC. An end
                                // at 23:59 on day N gains one minute and Date cuts it to midnight
                                // at the start of day N+1. An end of exactly 00:00 stays at
                                // midnight of its own day.
                                startTimeMS = (long)(curDate.dtVon.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))).TotalMilliseconds;
                                endTimeMS = (long)(curDate.dtBis.AddMinutes(1).Date.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))).TotalMilliseconds;
                            }

                            long lastEventId = 0;
                            // Duplicate check: an event matching dtstart, dtend and title is
                            // treated as the same event. The title goes in as a selection
                            // argument, while the times are inlined as numbers. With several
                            // matches, the first row is used.
                            Android.Database.ICursor eventCursor = ContentResolver.Query(CalendarContract.Events.ContentUri, new string[] { CalendarContract.Events.InterfaceConsts.Id }, "dtstart = " + startTimeMS.ToString() + " AND dtend = " + endTimeMS.ToString() + " AND title = ?", new string[] { cal.Titel }, null);

                            // Event bereits angelegt?
                            if (eventCursor != null && eventCursor.Count > 0)
                            {
                                eventCursor.MoveToFirst();
                                lastEventId = eventCursor.GetLong(0);
                            }

                            // Chooses the target calendar. The stored EventCalendarId is used when
                            // it is among the visible calendars; otherwise the visible calendar
                            // with the lowest id. With no visible calendar the id stays 1.
                            // Example: visible ids 3 and 5 with stored 5 gives 5, and stored 9
                            // gives 3.
                            var calendarId = (long)1;

                            long notifyCalendarId = QuaroRix.Data.SqlDatabase.getSetting(0, userSetting.SettingType.EventCalendarId, 0L);
                            Android.Database.ICursor calendarCursor = ContentResolver.Query(CalendarContract.Calendars.ContentUri, new string[] { CalendarContract.Calendars.InterfaceConsts.Id, CalendarContract.Calendars.InterfaceConsts.CalendarDisplayName }, "visible = 1", null, "_id ASC");
                            // Kalender auflisten ...
                            if (calendarCursor != null && calendarCursor.Count > 0)
                            {
                                calendarCursor.MoveToFirst();
                                calendarId = calendarCursor.GetLong(0);

                                do
                                {
                                    if (calendarCursor.GetLong(0) == notifyCalendarId)
                                    {
                                        calendarId = notifyCalendarId;
                                        break;
                                    }
                                }
                                while (calendarCursor.MoveToNext());
                            }

                            calEvent.Put("calendar_id", calendarId);


                            calEvent.Put("title", cal.Titel);
                            calEvent.Put("allDay", curDate.isGanztaegig ? 1 : 0);
                            calEvent.Put("dtstart", startTimeMS);
                            calEvent.Put("dtend", endTimeMS);

                            if (!string.IsNullOrEmpty(cal.Beschreibung))
                                calEvent.Put("description", cal.Beschreibung);
                            if (!string.IsNullOrEmpty(cal.Ort))
                                calEvent.Put("eventLocation", cal.Ort);

                            calEvent.Put("hasAlarm", 1);        // PushNotification für diese Veranstaltung einrichten
                            // The device's local time-zone id is stored as the event's zone.
                            calEvent.Put("eventTimezone", TimeZoneInfo.Local.Id);

                            if (lastEventId > 0)
                            {
                                // An update that touches no row counts as a failure and stops the
                                // loop through the catch below.
                                if (ContentResolver.Update(Android.Net.Uri.Parse(@"content://com.android.calendar/events"), calEvent, "_id = " + lastEventId.ToString(), null) == 0)
                                {
                                    throw new System.Exception("Entry not updated!");
                                }
                                else
                                    cntUpd++;
                            }
                            else
                            {
                                Android.Net.Uri uri = ContentResolver.Insert(Android.Net.Uri.Parse(@"content://com.android.calendar/events"), calEvent);

                                // The new event id is the last segment of the returned URI. A
                                // value of 0 or less counts as a failed insert.
                                if (int.Parse(uri.LastPathSegment) <= 0)
                                {
                                    throw new System.Exception("Entry not saved!");
                                }

                                // Both int.MaxValue and int.MinValue mean "no reminder". The
                                // stored minutes are the negated value, so a RemindTimeMinutes of
                                // -30 becomes a reminder 30 minutes before. Method 1 is the alert
                                // method.
                                if (cal.RemindTimeMinutes != int.MaxValue && cal.RemindTimeMinutes != int.MinValue)
                                {
                                    calEvent = new ContentValues();
                                    calEvent.Put("event_id", uri.LastPathSegment);
                                    calEvent.Put("method", 1);
                                    calEvent.Put("minutes", -cal.RemindTimeMinutes);
                                    if (int.Parse(ContentResolver.Insert(Android.Net.Uri.Parse(@"content://com.android.calendar/reminders"), calEvent).LastPathSegment) <= 0)
                                    {
                                        throw new System.Exception("Entry (Reminder) not saved!");
                                    }
                                }

                                cntNew++;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            exception = ex.Message;
                            break;
                        }
                    }

                    // Message lines come in this order: error, new events, updated events, each on
                    // its own line. Two inserts and one update give the plural saved text with 2,
                    // a line break, then the singular update text. The toast stays longer when an
                    // error occurred. With an empty date list, the text is empty.
                    var textBuilder = new System.Text.StringBuilder();
                    if (exception != null)
                    {
                        textBuilder.AppendFormat(AppResourceTexts.statusEventSaveErr, exception);
                    }
                    if (cntNew > 0)
                    {
                        if (textBuilder.Length > 0)
                            textBuilder.AppendLine();
                        if (cntNew > 1)
                        {
                            textBuilder.AppendFormat(AppResourceTexts.statusEventsSaveOk, cntNew);
                        }
                        else
                            textBuilder.Append(AppResourceTexts.statusEventSaveOk);
                    }
                    if (cntUpd > 0)
                    {
                        if (textBuilder.Length > 0)
                            textBuilder.AppendLine();
                        if (cntUpd > 1)
                        {
                            textBuilder.AppendFormat(AppResourceTexts.statusEventsUpdateOk, cntUpd);
                        }
                        else
                            textBuilder.Append(AppResourceTexts.statusEventUpdateOk);
                    }


                    Toast.MakeText(ApplicationContext, textBuilder.ToString(), exception != null ? ToastLength.Long : ToastLength.Short).Show();
                }
            };

            // Opens the URI in whichever app handles it. StartActivity throws when none does, and
            // that exception propagates to the caller.
            App.GetUriLauncher = (Uri) =>
            {
                var uri = Android.Net.Uri.Parse(Uri);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            };

            // ACTION_SENDTO with a mailto URI limits the choice to mail apps and fills in the
            // address.
            App.GetEmailLaucher = (emailAdr) =>
            {
                var intent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:" + emailAdr));
                StartActivity(intent);
            };

            // Each local notification is built by a new FBMessagingService instance.
            App.SendLocalNotificaton = (message, link, picture) =>
            {
                FBMessagingService fbMessagingService = new FBMessagingService();
                fbMessagingService.SendNotification(message, link, picture);
            };

            // Relies on mainApp, which is set only in the last step of OnCreate.
            App.DirektRedirect = (link) =>
            {
                mainApp.loadContentFromUrl(link);
            };

            // Opens the location source settings only when the GPS provider is off; otherwise
            // nothing happens.
            App.OpenAppSettings = () =>
            {
                if (!locationManager.IsProviderEnabled("gps"))
                {
                    StartActivity(new Intent(Android.Provider.Settings.ActionLocationSourceSettings));
                }
            };

            // Button handler for the GPS dialogs below. Only the Settings button leads anywhere.
            App.GetMessageBoxButtonCallback = (sender, e) =>
            {
                if (e.ButtonClicked == QuaroRix.App.MessageBoxButtons.btnSettings)
                    App.OpenAppSettings();
            };

            // When GPS is off, asks the user to turn it on, with a Settings button. When GPS is
            // on, shows a note that no position was found.
            App.SendPopupMessage = () =>
            {
                if (!locationManager.IsProviderEnabled("gps"))
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.dlgErrEnableGps, App.MessageBoxButtons.btnClose | App.MessageBoxButtons.btnSettings, App.GetMessageBoxButtonCallback);
                    });
                }
                else
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.dlgCautionGPSnotFound, App.MessageBoxButtons.btnOk, App.GetMessageBoxButtonCallback);
                    });
                }
            };

            // Returns id to display name for the visible calendars in id order. The result is
            // empty when there are none or the query returns null.
            App.GetUserCalender = () =>
            {
                Dictionary<string, string> calendars = new Dictionary<string, string>();

                Android.Database.ICursor calendarCursor = ContentResolver.Query(CalendarContract.Calendars.ContentUri, new string[] { CalendarContract.Calendars.InterfaceConsts.Id, CalendarContract.Calendars.InterfaceConsts.CalendarDisplayName }, "visible = 1", null, "_id ASC");

                if (calendarCursor != null && calendarCursor.Count > 0)
                {
                    calendarCursor.MoveToFirst();

                    do
                    {
                        String calId = calendarCursor.GetString(0);
                        String calName = calendarCursor.GetString(1);
                        calendars.Add(calId, calName);
                    }
                    while (calendarCursor.MoveToNext());
                }

                return calendars;
            };

            // Hides the keyboard for the focused view only. Without focus, or on any error,
            // nothing happens.
            App.CloseKeyboard = () =>
            {
                try
                {
                    var imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
                    var view = this.CurrentFocus;
                    if (view != null)
                    {
                        imm.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
                    }
                }
                catch (System.Exception ex)
                {

                }
            };

            // Opens the store listing for this package, falling back to its web page when no app
            // handles the market URI. NoHistory keeps the listing out of the history, and
            // NewDocument with MultipleTask opens it as a separate task.
            App.RateApp = () =>
            {
                Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + PackageName));
                intent.AddFlags(ActivityFlags.NoHistory | ActivityFlags.NewDocument | ActivityFlags.MultipleTask);

                try
                {
                    StartActivity(intent);
                }
                catch (ActivityNotFoundException)
                {
                    //Google Play App ist nicht installiert ..  Play Store im Browser öffnen
                    StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=" + PackageName)));
                }
            };

            // From API 26, the app's channel must exist and must not be set to no importance. From
            // API 19, the global notification switch decides. Below 19, or when a query throws,
            // the answer is true.
            App.IsPushEnabled = () =>
            {
                try
                {
                    if ((int)Android.OS.Build.VERSION.SdkInt >= 26)
                    {

                        Android.App.NotificationManager manager = (Android.App.NotificationManager)GetSystemService(NotificationService);
                        Android.App.NotificationChannel mChannel = manager.GetNotificationChannel(FBMessagingService.channelId);
                        return mChannel != null && mChannel.Importance != Android.App.NotificationImportance.None;
                    }
                    else if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
                    {
                        return NotificationManagerCompat.From(this).AreNotificationsEnabled();
                    }
                }
                catch (Exception ex)
                {

                }

                return true;
            };

            // Opens the system list of battery-optimization exceptions. If no screen handles the
            // intent, the error is swallowed.
            App.RedirectToBatteryOptimization = () =>
            {
                try
                {
                    StartActivity(new Intent("android.settings.IGNORE_BATTERY_OPTIMIZATION_SETTINGS"));
                }
                catch (Exception ex)
                {

                }
            };

            App.RedirectToUpdateApp = () =>
            {
            };

            App.SDKVersion = () =>
            {
                return (int)Android.OS.Build.VERSION.SdkInt;
            };

            // Measures the advance width in pixels of text in the given asset font, defaulting to
            // PoppinsRegular.ttf, and adds 5 px. A size of 0 or less keeps the Paint's default
            // text size.
            App.CalculateTextWidth = (text, size, fontName) =>
            {
                Android.Graphics.Rect bounds = new Android.Graphics.Rect();
                Android.Graphics.Paint textPaint = new Android.Graphics.Paint();
                if (size > 0)
                    textPaint.TextSize = (float)size;

                Android.Graphics.Typeface tf = Android.Graphics.Typeface.CreateFromAsset(Assets, !string.IsNullOrEmpty(fontName) ? fontName : "PoppinsRegular.ttf");

                textPaint.SetTypeface(tf);
                textPaint.Color = Android.Graphics.Color.Black;
                textPaint.SetStyle(Android.Graphics.Paint.Style.Fill);
                textPaint.GetTextBounds(text, 0, text.Length, bounds);
                int width = (int)textPaint.MeasureText(text, 0, text.Length);

                return width + 5;
            };

            // Parameter values are normalized before logging: lowercased, spaces turned into
            // underscores, ä/ö/ü spelled ae/oe/ue, then cut to 30 characters. Lowercasing first
            // means capital umlauts are caught too, so "Neue Übersicht" becomes "neue_uebersicht".
            // Empty values pass through as they are. Errors are swallowed, so logging never
            // interrupts the caller.
            App.LogEvent = (eventName, parameters) =>
            {
                try
                {
                    if (firebaseLogger == null)
                        firebaseLogger = Firebase.Analytics.FirebaseAnalytics.GetInstance(ApplicationContext);
                        
                    if (parameters == null)
                    {
                        firebaseLogger.LogEvent(eventName, null);
                    }
                    else
                    {
                        Android.OS.Bundle bundle = new Android.OS.Bundle();
                        foreach (System.Collections.Generic.KeyValuePair<string, string> pair in parameters)
                        {
                            string val = pair.Value;
                            if (!string.IsNullOrEmpty(val))
                            {
                                val = val.ToLower().Replace(" ", "_").Replace("ö", "oe").Replace("ü", "ue").Replace("ä", "ae");

                                if (val.Length >= 30)
                                    val = val.Substring(0, 30);
                            }

                            bundle.PutString(pair.Key, val);
                        }
                        firebaseLogger.LogEvent(eventName, bundle);
                    }
                }
                catch(Exception ex)
                {

                }
            };

            // Shows a password field in a native dialog on the UI thread. OK passes btnOk with the
            // entered text to the callback; Cancel passes btnCancel without text. Closing the
            // dialog any other way does not call the callback.
            App.GetPasswordDialog = (Title, Text, Buttons, callback) =>
            {
                this.RunOnUiThread(() =>
                {
                    AndroidX.AppCompat.App.AlertDialog.Builder adb = new AndroidX.AppCompat.App.AlertDialog.Builder(this);
                    adb.SetTitle(Title);
                    adb.SetMessage(Text);

                    EditText input = new EditText(this);
                    input.InputType = Android.Text.InputTypes.TextVariationPassword;
                    input.TransformationMethod = new PasswordTransformationMethod();
                    adb.SetView(input);
                    adb.SetPositiveButton(AppResourceTexts.btnOk, (object sender, DialogClickEventArgs e) =>
                    {
                        if (callback != null)
                            callback(adb, new App.MessageBoxResult { ButtonClicked = App.MessageBoxButtons.btnOk, Text = input.Text.ToString() });
                    });
                    adb.SetNeutralButton(AppResourceTexts.btnCancel, (object sender, DialogClickEventArgs e) =>
                    {
                        if (callback != null)
                            callback(adb, new App.MessageBoxResult { ButtonClicked = App.MessageBoxButtons.btnCancel });
                    });

                    adb.Show();
                });
            };

            App.IsDarkMode = () =>
            {
                return (int)Android.OS.Build.VERSION.SdkInt >= 8 && ((ApplicationContext.Resources.Configuration.UiMode & UiMode.NightMask) == UiMode.NightYes);
            };

            // The result depends on GetPackageInfo: it throws for an unknown package, which yields
            // false, and a normal return yields true. API 33 and later need the flags wrapped in
            // PackageInfoFlags.Of.
            App.IsPackageInstalled = (string packageName) =>
            {
                bool isInstalled = false;
                try
                {
                    Android.Content.PM.PackageManager pm = this.PackageManager;

                    Android.Content.PM.PackageInfo packageInfo;
                    if ((int)Build.VERSION.SdkInt >= 33)
                    {
                        packageInfo = pm.GetPackageInfo(packageName, PackageManager.PackageInfoFlags.Of(Convert.ToInt64(PackageInfoFlags.Activities)));
                    } else
                    {
                        packageInfo = pm.GetPackageInfo(packageName, PackageInfoFlags.Activities);

                    }
                    
                    isInstalled = packageInfo.PackageName.Equals(packageInfo.PackageName);
                }
                catch (System.Exception ex)
                {
                    isInstalled = false;
                }

                return isInstalled;
            };
            
            // Runs only when the MAUI application is a QuaroRix.App. A push message id equal to
            // the last one recorded as opened turns push handling off, so the same message is not
            // processed again: stored 42 with intent 42 gives false, and intent 43 gives true. The
            // intent's id, or -1 without one, then becomes the stored value.
            if (Microsoft.Maui.Controls.Application.Current is QuaroRix.App app)
            {
                mainApp = app;
                mainApp.Init();

                bool processPush = true;

                int msgIdPush = Intent.GetIntExtra("msgid", -1);
                if (msgIdPush > 0)
                {
                    int lastMsgId = SqlDatabase.getSetting(0, userSetting.SettingType.push_msg_opened_detail, -1);
                    processPush = lastMsgId == -1 ? true : (lastMsgId != msgIdPush);
                }

                SqlDatabase.setSetting(0, userSetting.SettingType.push_msg_opened_detail, msgIdPush);

                string strLink = Intent.Data != null ? Intent.Data.ToString() : null;

                if (strLink != null && strLink.Contains("teltevia"))
                    TelteViaUrlScheme = strLink;

                Gem2Go.Shared.Xplat.InitLaunchMode(mainApp, Intent, processPush);
            }
        }

        // True only when the availability check returns Success. Any other code, or an exception,
        // counts as unavailable.
        public bool IsPlayServicesAvailable()
        {
            try
            {
                Android.Gms.Common.GoogleApiAvailabilityLight googleAPI = Android.Gms.Common.GoogleApiAvailability.Instance;
                int resultCode = googleAPI.IsGooglePlayServicesAvailable(this);
                if (resultCode != Android.Gms.Common.ConnectionResult.Success)
                {
                    return false;
                }
                else
                    return true;
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }

        // Reports to permCallback using only the first result. It passes true when the first
        // permission of the request was granted, and false otherwise, including an empty result
        // array.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            if (permCallback != null)
            {
                if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                {
                    permCallback(true);
                }
                else
                    permCallback(false);
            }
        }

        private void SaveLanguage(int languageID)
        {
            QuaroRix.Data.SqlDatabase.setSetting(0, userSetting.SettingType.SpracheID, languageID);
        }

        // Loads the text resources and sets the thread culture and the app language to German; the
        // langID argument does not change the outcome.
        private void SetLanguage(int langID)
        {
            AppResourceTexts.SetResourceManager("AppResourcesText");
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("de-DE");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            QuaroRix.App.CurrentLanguage = QuaroRix.App.Language.German;
        }

        // From API 26, creates the notification channel under FBMessagingService.channelId at
        // maximum importance, named after the app title. IsPushEnabled reads this same channel id.
        void CreateNotificationChannel()
        {
            if ((int)Build.VERSION.SdkInt >= 26)
            {
                Android.App.NotificationManager notificationManager = (Android.App.NotificationManager)GetSystemService(NotificationService);

                Android.App.NotificationChannel notificationChannel = new Android.App.NotificationChannel(FBMessagingService.channelId, AppResourceTexts.appTitle, Android.App.NotificationImportance.Max);
                notificationManager.CreateNotificationChannel(notificationChannel);
            }
        }
    }
}
