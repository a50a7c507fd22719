using QuaroRix.Data;

namespace QuaroRix.Sql
{
    /// <summary>
    /// What the kiosk screen's clock shows; Time is the current time as text, bound by the clock label.
    /// </summary>
    public class kioskSettingsItem : BindableBase
    {
        private string _Time;

        public string Time { get => _Time; set => SetProperty(ref _Time, value); }
    }
}
