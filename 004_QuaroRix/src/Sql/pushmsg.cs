/*
 * Defines the SQLite tables for received push messages, read receipts and per-Gnr push settings.
 * Each table has an auto-increment id key and an index on Gnr for lookups.
 */
using SQLite;

namespace QuaroRix.Sql {
    public class pushmsg {
        [AutoIncrement, PrimaryKey]
        public int id { get; set; }
        [Indexed]
        public int Gnr { get; set; }
        public Guid MsgId { get; set; }
        public DateTime LastReceived { get; set; }
        public int PushId { get; set; }
    }
    public class pushMsgRead {
        [AutoIncrement, PrimaryKey]
        public int id { get; set; }
        [Indexed]
        public int Gnr { get; set; }
        public int Onr { get; set; }
        public Guid MsgId { get; set; }
        public DateTime ReadDate { get; set; }
        /// <summary>
        ///  Id des Kachel, auf die gedrückt wurde
        /// </summary>
        public int PushId { get; set; }
    }

    public class pushSettings {
        /// <summary>
        /// Explicit values keep the stored setting numbers stable if members are reordered. Key and
        /// Value hold the setting's free-form data.
        /// </summary>
        public enum PushSettingType {
            LastAskedVereine = 1,
            GSVereinFilterSetting = 2
        }

        [AutoIncrement, PrimaryKey]
        public int id { get; set; }
        [Indexed]
        public int Gnr { get; set; }
        public PushSettingType Setting { get; set; }
        public string Value { get; set; }
        public string Key { get; set; }
    }
}
