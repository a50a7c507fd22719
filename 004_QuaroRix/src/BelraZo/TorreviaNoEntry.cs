namespace QuaroRix.BelraZo
{
    /// <summary>
    /// The "no entries" block of a list: its text and, once added, an animation above it.
    /// </summary>
    public class TorreviaNoEntry : VerticalStackLayout
    {
        public TextLabel lbl;

        public TorreviaNoEntry(string text = null)
        {
            Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);
            lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            lbl.Text = text;
            lbl.HorizontalTextAlignment = TextAlignment.Center;
            Children.Add(lbl);
        }

        public void AddLottie(Helpers.Lottie lottie)
        {
            Children.Insert(0, lottie);
        }
    }
}
