using Microsoft.Maui.Controls.Shapes;
using QuaroRix.Data;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// Shows an image clipped to a rounded rectangle, optionally with a thin border, a dark overlay
    /// (for text on top) or a gradient overlay, and an overlay content laid over the image.
    /// </summary>
    public class RoundRectangleCachedImage : ContentView
    {
        public View Image { get; private set; }
        public Gem2GoHttpConnection Connection { get; private set; }

        private readonly Grid container;

        public RoundRectangleCachedImage(View image) : this(image, new CornerRadius(0))
        {
        }

        public RoundRectangleCachedImage(View image, double radius, bool withOverlay = false, Gem2GoHttpConnection connection = null, int borderWidth = 0, bool withOverlayGradient = false, View overlayContent = null)
            : this(image, new CornerRadius(radius), withOverlay, connection, borderWidth, withOverlayGradient, overlayContent)
        {
        }

        public RoundRectangleCachedImage(View image, CornerRadius radius, bool withOverlay = false, Gem2GoHttpConnection connection = null, int borderWidth = 0, bool withOverlayGradient = false, View overlayContent = null)
        {
            Image = image;
            Connection = connection;

            container = new Grid();
            container.Add(image);

            if (withOverlay)
            {
                var overlay = new BoxView();
                if (withOverlayGradient)
                {
                    // Transparent at the top, dark at the bottom, behind the overlay text.
                    overlay.Background = new LinearGradientBrush(new GradientStopCollection
                    {
                        new GradientStop(Colors.Transparent, 0.4f),
                        new GradientStop(Color.FromRgba(0, 0, 0, 0.6), 1f)
                    }, new Point(0, 0), new Point(0, 1));
                }
                else
                {
                    overlay.Color = Color.FromRgba(0, 0, 0, 0.25);
                }
                overlay.InputTransparent = true;
                container.Add(overlay);
            }

            if (overlayContent != null)
                container.Add(overlayContent);

            var border = new Border
            {
                Padding = 0,
                StrokeThickness = borderWidth,
                Stroke = Colors.Transparent,
                StrokeShape = new RoundRectangle { CornerRadius = radius },
                Content = container
            };
            if (borderWidth > 0)
                border.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));

            Content = border;
        }
    }
}
