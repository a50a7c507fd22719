/*
 * Turns pinch and pan gestures into Scale and Translation values on the held view, with the anchor
 * at its top-left corner. Translation is kept between -(size × (scale − 1)) and 0, so the zoomed
 * image always covers the container. xOffset and yOffset carry the translation from one gesture to
 * the next: each completed pinch or pan stores it, and the next gesture starts from it.
 */
using Syncfusion.Maui.ImageEditor;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// Holds an image that can be zoomed with two fingers (between 1 and 4 times) and, when
    /// zoomed, moved within its bounds; a double tap goes back to the full view. editor is the
    /// image editor when one shows the image instead.
    /// </summary>
    public class PinchToZoomContainer : ContentView
    {
        public View img;
        public SfImageEditor editor;

        private double startScale = 1;
        private double xOffset;
        private double yOffset;

        public PinchToZoomContainer(View img, bool withPan = true, bool withDoubleTap = true)
        {
            this.img = img;
            Content = img;

            var pinch = new PinchGestureRecognizer();
            pinch.PinchUpdated += OnPinchUpdated;
            GestureRecognizers.Add(pinch);

            if (withPan)
            {
                var pan = new PanGestureRecognizer();
                pan.PanUpdated += OnPanUpdated;
                GestureRecognizers.Add(pan);
            }

            if (withDoubleTap)
            {
                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
                tap.Tapped += (s, e) => Reset();
                GestureRecognizers.Add(tap);
            }
        }

        public void Reset()
        {
            if (img == null) return;
            img.Scale = 1;
            img.TranslationX = 0;
            img.TranslationY = 0;
        }

        private void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            if (img == null) return;
            if (e.Status == GestureStatus.Started)
            {
                startScale = img.Scale;
                // With a top-left anchor, scaling grows the view right and down, and the
                // translation limits below depend on this.
                img.AnchorX = 0;
                img.AnchorY = 0;
            }
            else if (e.Status == GestureStatus.Running)
            {
                // The pinch change is weighted by the scale at the start. For example, at scale 2
                // a pinch reading of 1.1 gives 2 + 0.1 × 2 = 2.2, and the result is clamped to
                // 1–4.
                double current = Math.Clamp(img.Scale + (e.Scale - 1) * startScale, 1, 4);
                double renderedX = img.X + xOffset;
                double deltaX = renderedX / Width;
                double deltaWidth = Width / (img.Width * startScale);
                // ScaleOrigin is a fraction of the container; this turns it into a fraction of the
                // scaled image, allowing for its current offset.
                double originX = (e.ScaleOrigin.X - deltaX) * deltaWidth;
                double renderedY = img.Y + yOffset;
                double deltaY = renderedY / Height;
                double deltaHeight = Height / (img.Height * startScale);
                double originY = (e.ScaleOrigin.Y - deltaY) * deltaHeight;
                // Shifts the image by the growth at the pinch point, so that point stays under the
                // fingers.
                double targetX = xOffset - (originX * img.Width) * (current - startScale);
                double targetY = yOffset - (originY * img.Height) * (current - startScale);
                // For a width of 100 at scale 2, TranslationX stays within -100 to 0.
                img.TranslationX = Math.Clamp(targetX, -img.Width * (current - 1), 0);
                img.TranslationY = Math.Clamp(targetY, -img.Height * (current - 1), 0);
                img.Scale = current;
            }
            else if (e.Status == GestureStatus.Completed)
            {
                xOffset = img.TranslationX;
                yOffset = img.TranslationY;
            }
        }

        private void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            // An unzoomed image does not pan.
            if (img == null || img.Scale <= 1) return;
            if (e.StatusType == GestureStatus.Running)
            {
                // The pan adds the finger movement to the stored offset, within the same bounds as
                // pinching.
                img.TranslationX = Math.Clamp(xOffset + e.TotalX, -img.Width * (img.Scale - 1), 0);
                img.TranslationY = Math.Clamp(yOffset + e.TotalY, -img.Height * (img.Scale - 1), 0);
            }
            else if (e.StatusType == GestureStatus.Completed)
            {
                xOffset = img.TranslationX;
                yOffset = img.TranslationY;
            }
        }
    }
}
