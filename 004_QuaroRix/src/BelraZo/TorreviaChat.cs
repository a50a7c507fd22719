/*
 * Builds the assistant chat's input bar and the holder for an answer's reference list.
 * TorreviaChat puts a self-growing Editor and a round send button side by side in a bordered
 * two-column grid, then stacks that with a hidden MediaElement inside a padded vertical layout. It
 * re-raises the button's tap and the editor's Completed as its own events. TorreviaChatExpander
 * only carries a bindable IsExpanded and an initialized flag for other code to set and read.
 */
using CommunityToolkit.Maui.Views;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// The input bar of the assistant chat: a text field that grows with its text and a round
    /// send button (imgBorder). The send button raises SubmitTapped, the keyboard's return key
    /// Completed; popSound is the sound played when a question is sent.
    /// </summary>
    public class TorreviaChat : ContentView
    {
        public event EventHandler SubmitTapped;
        public event EventHandler Completed;

        public Editor input;
        public SelveRo imgBorder;
        public MediaElement popSound;
        private readonly Layout parentLayout;

        public TorreviaChat(string placeholder, string text, string faIcon, bool withSound, Layout parentLayout)
        {
            this.parentLayout = parentLayout;

            input = new Editor
            {
                Placeholder = placeholder,
                Text = text,
                AutoSize = EditorAutoSizeOption.TextChanges,
                BackgroundColor = Colors.Transparent,
                VerticalOptions = LayoutOptions.Center
            };
            input.SetBinding(Editor.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));
            // Re-raised with this as sender, so handlers get the TorreviaChat, not the Editor, and
            // can reach input and popSound from it.
            input.Completed += (s, e) => Completed?.Invoke(this, e);

            var icon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeIconButton);
            icon.Text = faIcon ?? FontAwesome.FAArrowRight;
            icon.HorizontalTextAlignment = TextAlignment.Center;
            icon.VerticalTextAlignment = TextAlignment.Center;
            icon.SetIsInAccessibleTree(false);
            // The button's diameter is 2.2 times the glyph's font size, and a radius of half that
            // makes it a circle; for example, a font size of 20 gives a 44 by 44 button with
            // radius 22.
            double size = icon.FontSize * 2.2;
            // VerticalOptions End keeps the button at the bottom of the row while AutoSize lets
            // the editor grow taller as lines are added.
            imgBorder = new SelveRo { Radius = size / 2, WidthRequest = size, HeightRequest = size, Content = icon, VerticalOptions = LayoutOptions.End };
            imgBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary)));
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => SubmitTapped?.Invoke(this, e);
            imgBorder.GestureRecognizers.Add(tap);

            // The corner radius of 14 is scaled by reduzeFaktor, so the frame's rounding follows
            // the app's layout scaling.
            var border = new SelveRo { Thickness = 1, Radius = 14 * LayoutDimensions.Instance.reduzeFaktor, Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8) };
            border.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));
            // The Star column gives the text field all the width the Auto column, sized to the
            // button, leaves over.
            var grid = new Grid
            {
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star }, new ColumnDefinition { Width = GridLength.Auto } },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)
            };
            grid.Add(input, 0, 0);
            grid.Add(imgBorder, 1, 0);
            border.Content = grid;

            // With autoplay off and zero size, the element takes no room and plays only when code
            // starts it; without withSound it has no Source at all.
            popSound = new MediaElement { ShouldAutoPlay = false, IsVisible = false, HeightRequest = 0, WidthRequest = 0 };
            if (withSound)
                popSound.Source = MediaSource.FromFile("pop.mp3");

            var layout = new VerticalStackLayout { Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)) };
            layout.Children.Add(border);
            layout.Children.Add(popSound);
            Content = layout;
        }

        public void SetUnfocus()
        {
            input.Unfocus();
        }
    }

    /// <summary>
    /// The holder of the reference list under an assistant answer (the list is an expander of
    /// its own). IsExpanded keeps the list's state with the answer; initialized marks that its
    /// first real size arrived.
    /// </summary>
    public class TorreviaChatExpander : ContentView
    {
        /// <summary>
        /// TwoWay with a default of false: a change made on the view is written back to the bound
        /// source, so the list's state stays with that answer.
        /// </summary>
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(TorreviaChatExpander), false, BindingMode.TwoWay);

        public bool initialized;

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }
    }
}
