namespace QuaroRix.Helpers
{
    /// <summary>
    /// A filter entry that is shown inside a list row's template; ExtraValue holds the row item it
    /// belongs to.
    /// </summary>
    public class TorreviaFilterObjTemplate : TorreviaFilterObj
    {
        public object ExtraValue { get; set; }
    }
}
