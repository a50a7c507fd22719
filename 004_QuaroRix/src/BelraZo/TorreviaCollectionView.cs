namespace QuaroRix.BelraZo
{
    /// <summary>
    /// The app's CollectionView: single selection (the handlers reset SelectedItem after a tap) and no scroll
    /// bars unless a caller sets them.
    /// Passed false, it keeps the list's position when items are added (quick links on the start
    /// page); by default it keeps the last item in view.
    /// </summary>
    public class TorreviaCollectionView : CollectionView
    {
        public TorreviaCollectionView() : this(true)
        {
        }

        public TorreviaCollectionView(bool keepLastItemInView)
        {
            SelectionMode = SelectionMode.Single;
            VerticalScrollBarVisibility = ScrollBarVisibility.Never;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Never;
            ItemsUpdatingScrollMode = keepLastItemInView ? ItemsUpdatingScrollMode.KeepItemsInView : ItemsUpdatingScrollMode.KeepScrollOffset;
            BackgroundColor = Colors.Transparent;
        }
    }
}
