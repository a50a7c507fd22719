using Microsoft.Maui.Controls.Shapes;
using QuaroRix.Data;

namespace QuaroRix.BelraZo
{
    /// <summary>Whether a rounded image gets the thin outline border.</summary>
    public enum borderImg
    {
        None,
        Img
    }

    /// <summary>
    /// Shows an image clipped to a rounded rectangle, optionally with a thin border. With an
    /// overlay, overlayContent is laid over the image, on a dark gradient when asked for.
    /// </summary>
    public class RoundRectangleCachedImage : ContentView
    {
        public View Image { get; private set; }
        public Gem2GoHttpConnection Connection { get; private set; }

        public RoundRectangleCachedImage(View image) : this(image, new CornerRadius(0))
        {
        }

        public RoundRectangleCachedImage(View image, CornerRadius radius, bool useBorder, Gem2GoHttpConnection connection, borderImg imgBorder)
            : this(image, radius, false, connection, useBorder && imgBorder == borderImg.Img ? 1 : 0)
        {
        }

        public RoundRectangleCachedImage(View image, CornerRadius radius, bool withOverlay = false, Gem2GoHttpConnection connection = null, int borderWidth = 0, bool withOverlayGradient = false, View overlayContent = null)
        {
            Image = image;
            Connection = connection;

            var container = new Grid();
            container.Add(image);

            if (withOverlay)
            {
                if (withOverlayGradient)
                {
                    // Transparent at the top, dark at the bottom, behind the overlay text.
                    container.Add(new BoxView
                    {
                        InputTransparent = true,
                        Background = new LinearGradientBrush(new GradientStopCollection
                        {
                            new GradientStop(Colors.Transparent, 0.4f),
                            new GradientStop(Color.FromRgba(0, 0, 0, 0.6), 1f)
                        }, new Point(0, 0), new Point(0, 1))
                    });
                }
                if (overlayContent != null)
                    container.Add(overlayContent);
            }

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
