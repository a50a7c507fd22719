using QuaroRix.Json;

namespace QuaroRix
{
    /// <summary>
    /// An event to put into the device calendar: one entry per date in Daten, with a reminder
    /// RemindTimeMinutes before it (int.MinValue or int.MaxValue: none).
    /// </summary>
    public class CalendarData
    {
        public string Titel { get; set; }
        public string Beschreibung { get; set; }
        public string Ort { get; set; }
        public VeranstaltungDatum[] Daten { get; set; }
        public VeranstaltungDatum SelectedDatum { get; set; }
        public int RemindTimeMinutes { get; set; } = int.MinValue;
        /// <summary>The item the event comes from.</summary>
        public object ItemData { get; set; }
    }
}
