/*
 * Shows one selectable option in a filter list: a check icon in a column as wide as the icon font,
 * with the option text beside it. The icon's visibility is the row's selection state. IsSelected
 * reads it, and SetSelected writes it back to the wrapped TorreviaFilterObj.
 */
using QuaroRix.Helpers;

namespace QuaroRix.BelraZo;

public class TorreviaFilterObjGrid : Grid
{
    public FontAwesomeIconTextLabel faIcon;
    public TextLabel lbl;
    public TorreviaFilterObj obj;

    public TorreviaFilterObjGrid(TorreviaFilterObj obj)
    {
        this.obj = obj;
        faIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout
            .IconTextLabelFontAwesomeLightBottomInfoFilter);
        ColumnDefinitions = new ColumnDefinitionCollection()
        {
            new ColumnDefinition() { Width = faIcon.FontSize },
            new ColumnDefinition() { Width = GridLength.Star }
        };
        RowDefinitions = new RowDefinitionCollection()
        {
            new RowDefinition() { Height = GridLength.Auto }
        };
        ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);
        Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);

        faIcon.Text = FontAwesome.FACheck;
        faIcon.VerticalTextAlignment = TextAlignment.Center;
        // The initial check state comes from the option object.
        faIcon.IsVisible = obj.IsSelected;
        this.Add(faIcon, 0, 0);

        TextLabel textLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBottomSheetFullscreen);
        textLabel.Text = obj.Text;
        textLabel.VerticalTextAlignment = TextAlignment.Center;
        this.Add(textLabel, 1, 0);
    }

    public bool IsSelected => faIcon.IsVisible;

    /// <summary>
    /// Call this on every row with the chosen option. The row whose obj equals it (by ==) shows the
    /// check, and all others hide it. It returns true only for a row that was unchecked and is now
    /// checked. Example: A is checked and B is picked, so A returns false and unchecks, while B
    /// returns true.
    /// </summary>
    public bool SetSelected(TorreviaFilterObj obj)
    {
        bool newChange = !faIcon.IsVisible && this.obj == obj;
        faIcon.IsVisible = this.obj == obj;
        // This keeps the option object's flag in step with the icon.
        this.obj.IsSelected = faIcon.IsVisible;
        return newChange;
    }
}
