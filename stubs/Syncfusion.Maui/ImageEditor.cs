// Stand-in of Syncfusion.Maui.ImageEditor: shows an image that can be zoomed.
namespace Syncfusion.Maui.ImageEditor
{
    public class SfImageEditor : ContentView
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(SfImageEditor), null, propertyChanged: (b, o, n) => ((SfImageEditor)b).image.Source = (ImageSource)n);

        /// <summary>
        /// Only displays the source, without the Syncfusion editor's toolbar and editing tools.
        /// </summary>
        readonly Image image = new Image { Aspect = Aspect.AspectFit };
        double zoomLevel = 1;

        public SfImageEditor() => base.Content = image;

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }

        /// <summary>Zoom factor of the image, 1 being unzoomed.</summary>
        public double ZoomLevel
        {
            get => zoomLevel;
            set { zoomLevel = Math.Max(1, value); image.Scale = zoomLevel; }
        }
    }
}
