namespace QuaroRix.Helpers
{
    /// <summary>
    /// Sizes of the partner logos shown on feed cards, taken from the current layout.
    /// </summary>
    public static class BrandingProvider
    {
        /// <summary>The round Newsadoo organisation logo: square, twice the feed source's font size.</summary>
        public static Size newsad00OranizationSizes
        {
            get
            {
                double side = 2.0 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize;
                return new Size(side, side);
            }
        }
    }
}
