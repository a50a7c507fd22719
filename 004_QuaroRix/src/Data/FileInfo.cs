/*
 * Clears an application cache folder under the user's ApplicationData directory, either on demand
 * or on a monthly schedule when a stored setting enables it. It also declares a static NativeFile
 * delegate hook, with its NativeFileInfo result type and a StreamMode enum, for platform file
 * access. Automatic clearing reads and writes its settings through SqlDatabase under number 0.
 */
using static QuaroRix.Sql.userSetting;

namespace QuaroRix.Data;
/// <summary>
/// provides a method to retrieve file information - 
/// e.g. last write time and if a file even exists
/// - default implementation provided uses 
/// File.Exists and File.GetLastWriteTimeUtc
/// - on Maui MauiProgram wire up a 
/// QuaroRix.Data.FileInfo.NativeFile = MauiNativeFile
/// appropriately
/// 
/// </summary>
public class FileInfo
{


    public class NativeFileInfo
        {
            public bool FileExists { get; set; }
            public DateTime LastWriteTime { get; set; }
            public String FileName { get; set; }
            public Stream FileStream { get; set; }

        public int MaxAge { get; set; }
        }
        public delegate NativeFileInfo NativeFileDelegate(StreamMode mode, String fileName, int maxAge = int.MinValue);

       

        public static NativeFileDelegate NativeFile
        {
            get;
            set;
        }

    /// <summary>
    /// READ, STREAM_READ and STREAM_WRITE share the values of WriteTime (0), Read (1) and Write
    /// (2), so each alias compares equal to its partner.
    /// </summary>
    public enum StreamMode { WriteTime = 0, Read = 1, Write = 2, ClearCache=3, READ = WriteTime, STREAM_READ = Read, STREAM_WRITE = Write }

    public static void ClearCache()
    {
        if (Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "cache")))
        {
            // The folder is deleted recursively and then recreated, so afterwards it exists and is
            // empty.
            Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "cache"), true);

        }
        if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "cache")))
        {
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "cache"));

        }
    }
    public static void ClearCacheAutomatic()
    {
        if (SqlDatabase.getSetting<bool>(0, SettingType.ClearCacheAutomatically, false)==true)
        {
            var lastCachClear = SqlDatabase.getSetting<DateTime>(0, SettingType.LastClearCache, DateTime.MinValue);
            // A clear runs when none was ever recorded (MinValue) or when last clear plus one
            // month lies before now in UTC; the timestamp is saved only after ClearCache returns.
            if (lastCachClear == DateTime.MinValue || lastCachClear.AddMonths(1) < DateTime.UtcNow)
            {
                ClearCache();
                SqlDatabase.setSetting<DateTime>(0, SettingType.LastClearCache, DateTime.UtcNow);
            } 
        }
    }

}
