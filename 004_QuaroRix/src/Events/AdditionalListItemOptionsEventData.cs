namespace QuaroRix.Events
{
    /// <summary>Raised by a full-screen view for the extra options of an entry: the view stays open.</summary>
    public class AdditionalListItemOptionsEventData : EventArgs
    {
    }
}
