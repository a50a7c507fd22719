/*
 * Bridges a shared TorreviaOverlayView to a native NativeOverlayView. The native view is created
 * once and receives all five overlay settings when an element is attached. Afterwards each setting
 * is copied again whenever its bindable property changes.
 */
using System.ComponentModel;
using Android.Content;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using QuaroRix.Platforms.Android;
using Microsoft.Maui.Controls.Shapes;
using QuaroRix.BelraZo;

namespace Gem2Go.Shared
{
    public class OverlayViewRenderer : ViewRenderer<TorreviaOverlayView, NativeOverlayView>
    {
        public OverlayViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(Microsoft.Maui.Controls.Platform.ElementChangedEventArgs<TorreviaOverlayView> e)
        {
            base.OnElementChanged(e);

            // The native view is created only once per renderer and is reused if the element is
            // replaced.
            if (Control == null)
            {
                SetNativeControl(new NativeOverlayView(Context));
            }

            // A detaching element, where NewElement is null, leaves the control's current values
            // untouched.
            if (e.NewElement != null)
            {
                // OverlayOpacity is a double in the shared view and is narrowed to float for
                // Android; the color is converted with ToAndroid.
                Control.Opacity = (float)Element.OverlayOpacity;
                Control.ShowOverlay = Element.ShowOverlay;
                Control.OverlayBackgroundColor = Element.OverlayBackgroundColor.ToAndroid();
                Control.Shape = Element.Shape;
                Control.ShapeScale = Element.ShapeScale;
            }

            var oldElement = e.OldElement;
        }

        /// <summary>
        /// Simple forwarding to custom property setter.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Properties are matched by bindable-property name, and any property not listed is
            // ignored; Control is expected to exist because OnElementChanged created it.
            if (e.PropertyName == TorreviaOverlayView.OverlayOpacityProperty.PropertyName)
            {
                Control.Opacity = (float)Element.OverlayOpacity;
            }
            else if (e.PropertyName == TorreviaOverlayView.OverlayBackgroundColorProperty.PropertyName)
            {
                Control.OverlayBackgroundColor = Element.OverlayBackgroundColor.ToAndroid();
            }
            else if (e.PropertyName == TorreviaOverlayView.ShapeProperty.PropertyName)
            {
                Control.Shape = Element.Shape;
            }
            else if (e.PropertyName == TorreviaOverlayView.ShowOverlayProperty.PropertyName)
            {
                Control.ShowOverlay = Element.ShowOverlay;
            }
            else if (e.PropertyName == TorreviaOverlayView.ShapeScaleProperty.PropertyName)
            {
                Control.ShapeScale = Element.ShapeScale;
            }
        }
    }
}
