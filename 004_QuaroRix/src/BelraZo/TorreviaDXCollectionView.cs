using DevExpress.Maui.CollectionView;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// The app's DXCollectionView; scrollPositionY keeps the last vertical offset a view saw, so
    /// it can tell whether the list is scrolled.
    /// </summary>
    public class TorreviaDXCollectionView : DXCollectionView
    {
        public double scrollPositionY;
    }
}
