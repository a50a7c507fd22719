/*
 * Declares only bindable properties, with no drawing or layout of its own, so anything visible
 * depends on the handler that reads them. Each CLR property is a plain wrapper over GetValue and
 * SetValue, so every value can be bound or styled.
 */
namespace QuaroRix.BelraZo
{
    /// <summary>
    /// A full-size overlay with a cut-out of the given shape; the platform renderer draws it from
    /// these properties.
    /// </summary>
    public class TorreviaOverlayView : View
    {
        /// <summary>
        /// The defaults are half opacity, a black background, a circle shape, the overlay shown,
        /// and a shape scale of 1.
        /// </summary>
        public static readonly BindableProperty OverlayOpacityProperty = BindableProperty.Create(nameof(OverlayOpacity), typeof(double), typeof(TorreviaOverlayView), 0.5);
        public static readonly BindableProperty OverlayBackgroundColorProperty = BindableProperty.Create(nameof(OverlayBackgroundColor), typeof(Color), typeof(TorreviaOverlayView), Colors.Black);
        public static readonly BindableProperty ShapeProperty = BindableProperty.Create(nameof(Shape), typeof(OverlayShape), typeof(TorreviaOverlayView), OverlayShape.Circle);
        public static readonly BindableProperty ShowOverlayProperty = BindableProperty.Create(nameof(ShowOverlay), typeof(bool), typeof(TorreviaOverlayView), true);
        public static readonly BindableProperty ShapeScaleProperty = BindableProperty.Create(nameof(ShapeScale), typeof(float), typeof(TorreviaOverlayView), 1f);

        /// <summary>
        /// The wrappers add no checks; for example, an opacity outside 0 to 1 is stored as given.
        /// </summary>
        public double OverlayOpacity { get => (double)GetValue(OverlayOpacityProperty); set => SetValue(OverlayOpacityProperty, value); }
        public Color OverlayBackgroundColor { get => (Color)GetValue(OverlayBackgroundColorProperty); set => SetValue(OverlayBackgroundColorProperty, value); }
        public OverlayShape Shape { get => (OverlayShape)GetValue(ShapeProperty); set => SetValue(ShapeProperty, value); }
        public bool ShowOverlay { get => (bool)GetValue(ShowOverlayProperty); set => SetValue(ShowOverlayProperty, value); }
        public float ShapeScale { get => (float)GetValue(ShapeScaleProperty); set => SetValue(ShapeScaleProperty, value); }
    }
}
