using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;

namespace QuaroRix
{
    public partial class App
    {
        // Filled by the platform head (MainActivity).
        public static Action<CalendarData> GetCalendarManager;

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
            public int MsgId { get; set; }
            public int PushId { get; set; }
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
