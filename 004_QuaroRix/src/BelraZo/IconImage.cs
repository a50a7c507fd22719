using QuaroRix.Events;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// An icon of the bottom bar or a header: a FontAwesome glyph, or an image when the icon is a
    /// file name or address. Tag says which button it is (the sender of a bar tap) and ev what it
    /// loads.
    /// </summary>
    public class IconImage : ContentView
    {
        public enum TapImageType
        {
            None,
            BackButton,
            HomeButton,
            Erkunden,
            Mitteilungen,
            Profil,
            MenuItem,
            KnowledgeBase,
            BarrierefreiheitsView
        }

        public FontAwesomeIconTextLabel fIcon;
        public TapImageType Tag;
        public LoadContentEventArgs ev;

        public IconImage(string icon, LayoutSettings.IconTextLabelLayout layout, TapImageType tag)
        {
            Tag = tag;
            fIcon = LayoutSettings.getFontAwesomeIconsLabel(layout, null);
            fIcon.HorizontalTextAlignment = TextAlignment.Center;
            fIcon.VerticalTextAlignment = TextAlignment.Center;
            if (!string.IsNullOrEmpty(icon) && (icon.Contains('.') || icon.Contains('/')))
            {
                // A file name or an address: shown as an image of the glyph's size.
                Content = new CachedImageFF { UrlSource = icon, WidthRequest = fIcon.FontSize, HeightRequest = fIcon.FontSize, Aspect = Aspect.AspectFit };
            }
            else
            {
                fIcon.Text = icon;
                Content = fIcon;
            }
            AutomationProperties.SetIsInAccessibleTree(this, false);
        }
    }
}
