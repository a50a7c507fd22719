/*
 * Border subclass that starts out invisible, with no padding, zero stroke thickness and a
 * transparent stroke and background. Thickness, Color and Radius are aliases that read and write
 * StrokeThickness, BackgroundColor and StrokeShape.
 */
namespace QuaroRix.BelraZo
{
    public class SelveRo : Border
    {
        /// <summary>
        /// Holds the last value given to Radius. Only the Radius setter writes it, so assigning
        /// StrokeShape directly leaves this value out of step with the shape.
        /// </summary>
        CornerRadius CornerRadius = new CornerRadius();
        public enum SelveRoDrawingStyle
        {
            Inside,
            Outside,
            Centered
        }

        /// <summary>
        /// Aus Erfahrung wird StrokeThicknes für neuen Style falsch berechnet. Deshalb neue Property "Thickness"
        /// </summary>
        public double Thickness
        {
            get => StrokeThickness;
            set => StrokeThickness = value;
        }

        public Color Color { get => BackgroundColor; set => BackgroundColor = value; }
        public CornerRadius Radius
        {
            get => CornerRadius;
            set
            {
                CornerRadius = value;
                // Each assignment builds a new RoundRectangle, so the visible corners follow
                // Radius. Until Radius is first set, the border keeps its default shape.
                StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle() { CornerRadius = value };
            }
        }

        public SelveRo() : base()
        {
            Padding = 0;
            Thickness = 0;
            Stroke = Colors.Transparent;
            BackgroundColor = Colors.Transparent;
        }
    }
}
