using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;

namespace QuaroRix
{
    public partial class App
    {
        // Filled by the platform head (MainActivity).
        public static Action<CalendarData> GetCalendarManager;

        /// <summary>Switches the app to a language: stores it as the user's choice and uses it from now on.</summary>
        public static Action<Language> ChangeLanguage = language =>
        {
            SqlDatabase.setSetting(0, userSetting.SettingType.Language, (int)language);
            CurrentLanguage = language;
        };

        /// <summary>Whether the municipality is a region (a shell over several municipalities).</summary>
        public static bool IsShell(int gnr)
        {
            return ApplicationRunAs == AppRunAs.Shell || ApplicationRunAs == AppRunAs.Gem2GoSOLNORENShell
                || (Tools.instanceConfig != null && Tools.instanceConfig.Gnr == gnr && Tools.instanceConfig.IsShell);
        }

        /// <summary>What a deep link or push asks the app to open (see Tools.GetStartParameter).</summary>
        public class AppStartParameter : itemBase
        {
            public Gem2GoHttpConnection.Gem2GoFunktion Funktion { get; set; } = Gem2GoHttpConnection.Gem2GoFunktion.undefined;
            public int Onr { get; set; }
            public int OnrGnr { get; set; }
            public string Link { get; set; }
            public string Source { get; set; }
            public int PageId { get; set; }
            public int MenuKachelId { get; set; }
            public string InstanceId { get; set; }
            public int SenderOnr { get; set; }
            public int VmIntersseOnr { get; set; }
            /// <summary>Id of the push message the link came with.</summary>
            public Guid MsgId { get; set; }
            public int PushId { get; set; }
            /// <summary>The link came with a push message.</summary>
            public bool isPush { get; set; }
            public bool IsListCampain { get; set; }
            /// <summary>Entries the link names, comma separated.</summary>
            public string Onrs { get; set; }
            public string Header { get; set; }
            public int GemeindeForced { get; set; }

            protected override string getTitle() => Header;
            protected override string getSubTitle() => null;
            protected override string getImage() => null;
            // A start parameter comes from a link, never from content data.
            protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) => false;
        }
    }
}
