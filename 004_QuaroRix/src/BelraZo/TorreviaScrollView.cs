namespace QuaroRix.BelraZo
{
    /// <summary>
    /// The app's ScrollView: vertical, without a visible scroll bar.
    /// </summary>
    public class TorreviaScrollView : ScrollView
    {
        public TorreviaScrollView()
        {
            Orientation = ScrollOrientation.Vertical;
            VerticalScrollBarVisibility = ScrollBarVisibility.Never;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Never;
        }
    }
}
