namespace QuaroRix.Events
{
    /// <summary>An action asked for from a kiosk screen: a file it opens shows as a kiosk document.</summary>
    public class KioskLoadEventArgs : ActionLoadEventArgs
    {
    }
}
