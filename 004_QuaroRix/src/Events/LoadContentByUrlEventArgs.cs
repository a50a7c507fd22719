namespace QuaroRix.Events
{
    /// <summary>Asks the main page to open what a link names, resolved like a deep link.</summary>
    public class LoadContentByUrlEventArgs : EventArgs
    {
        public string Url { get; set; }
        public bool IgnoreHeader { get; set; }
    }
}
