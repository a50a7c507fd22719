using Android.Content;
using QuaroRix.BelraZo;

namespace QuaroRix.Platforms.Android;

/// <summary>
/// The Android view behind TorreviaOverlayView: a coloured overlay of the given opacity with a
/// cut-out of the given shape, scaled by ShapeScale; the renderer copies the element's values here.
/// </summary>
public class NativeOverlayView : global::Android.Views.View
{
    public NativeOverlayView(Context context) : base(context)
    {
    }

    public float Opacity { get; set; } = 0.5f;
    public bool ShowOverlay { get; set; } = true;
    public global::Android.Graphics.Color OverlayBackgroundColor { get; set; }
    public OverlayShape Shape { get; set; }
    public float ShapeScale { get; set; } = 1f;
}
