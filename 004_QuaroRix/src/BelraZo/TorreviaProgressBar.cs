/*
 * Stacks two boxes in an AbsoluteLayout: a track stretched over the whole area, and a fill whose
 * proportional width is the clamped Progress value. Only the Progress setter moves the fill, by
 * rewriting its layout bounds.
 */
using Microsoft.Maui.Layouts;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// A horizontal bar of the given height: a grey track and a fill (progressBar) whose width is
    /// Progress (0 to 1) of the whole.
    /// </summary>
    public class TorreviaProgressBar : ContentView
    {
        public SelveRo progressBar;
        private readonly SelveRo track;
        private readonly AbsoluteLayout layout;
        private double progress;

        public TorreviaProgressBar(int height, bool rounded)
        {
            HeightRequest = height;
            // Half the height gives fully rounded ends; dividing by 2.0 keeps odd heights exact,
            // so a height of 5 gives a radius of 2.5.
            var radius = rounded ? height / 2.0 : 0;
            track = new SelveRo { Radius = radius };
            track.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));
            progressBar = new SelveRo { Radius = radius };
            layout = new AbsoluteLayout { HeightRequest = height };
            layout.Add(track);
            AbsoluteLayout.SetLayoutBounds(track, new Rect(0, 0, 1, 1));
            // The All flag makes the bounds proportions of the layout, so (0, 0, 1, 1) fills it
            // completely.
            AbsoluteLayout.SetLayoutFlags(track, AbsoluteLayoutFlags.All);
            layout.Add(progressBar);
            AbsoluteLayout.SetLayoutFlags(progressBar, AbsoluteLayoutFlags.All);
            // This sets the fill's bounds for the first time, giving it zero width.
            Progress = 0;
            Content = layout;
        }

        public double Progress
        {
            get => progress;
            set
            {
                // Out-of-range input is clamped: 1.4 becomes 1 and -0.2 becomes 0, while 0.25
                // gives the fill a quarter of the width.
                progress = Math.Clamp(value, 0, 1);
                AbsoluteLayout.SetLayoutBounds(progressBar, new Rect(0, 0, progress, 1));
            }
        }
    }
}
