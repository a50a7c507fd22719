using SQLite;

namespace QuaroRix.Sql {
    /// <summary>
    /// Klasse zum speichern der PushMessage als HistoryItem
    /// </summary>
    public class pushMessage {
        /// <summary>
        /// Plain class with no SQLite attributes, so it has no primary key of its own.
        /// </summary>
        public int Gnr { get; set; }
        public int Onr { get; set; }
        public Guid MsgId { get; set; }
        public Guid PGId { get; set; }
        public int PushTrackingId { get; set; }
    }
}
