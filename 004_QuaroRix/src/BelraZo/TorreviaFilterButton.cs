/*
 * Wraps an icon and a text label in a bordered, centered row and turns a tap on the border into
 * its own Tapped event, passing the gesture arguments on with this control as the sender. Only the
 * icon label is kept as a field, so FaIcon can swap the glyph after construction while the text
 * stays as it was given.
 */
namespace QuaroRix.BelraZo
{
    /// <summary>
    /// A rounded button of a list's filter bar: icon and text. FaIcon changes the icon (e.g. to
    /// show that a filter is active).
    /// </summary>
    public class TorreviaFilterButton : ContentView
    {
        public event EventHandler<TappedEventArgs> Tapped;

        private readonly FontAwesomeIconTextLabel img;

        public TorreviaFilterButton(string text, string faIcon)
        {
            // The radius is 8 times reduzeFaktor; for example, a factor of 0.5 gives a radius of
            // 4.
            var border = new SelveRo
            {
                Thickness = 1,
                Radius = 8 * LayoutDimensions.Instance.reduzeFaktor,
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))
            };
            // The stroke is bound to the ColorGrays200 theme property rather than assigned once.
            border.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));

            var layout = new HorizontalStackLayout { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), HorizontalOptions = LayoutOptions.Center };
            img = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomInfoFilter, null);
            img.Text = faIcon;
            img.VerticalTextAlignment = TextAlignment.Center;
            AutomationProperties.SetIsInAccessibleTree(img, false);
            var lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton);
            lbl.Text = text;
            lbl.VerticalTextAlignment = TextAlignment.Center;
            layout.Children.Add(img);
            layout.Children.Add(lbl);
            border.Content = layout;

            // The recognizer sits on the border, so taps on its padding count as well as taps on
            // the icon and text.
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => Tapped?.Invoke(this, e);
            border.GestureRecognizers.Add(tap);
            Content = border;
        }

        public string FaIcon
        {
            get => img.Text;
            set => img.Text = value;
        }
    }
}
