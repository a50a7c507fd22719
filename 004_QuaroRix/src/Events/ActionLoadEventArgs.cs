namespace QuaroRix.Events
{
    /// <summary>
    /// Asks for an action on a value, e.g. Telefon or Mail with a ContactData, Web with a URL,
    /// Calender with a CalendarData, File with a FileData.
    /// </summary>
    public class ActionLoadEventArgs : EventArgs
    {
        public ActionType TypeOfAction { get; set; }
        public object ActionValue { get; set; }
        public object AdditionalValue { get; set; }
        public string Header { get; set; }
        public bool IgnoreUserTapped { get; set; }
    }
}
