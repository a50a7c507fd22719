// Stand-in of Syncfusion.Maui.Shimmer: shows a placeholder (CustomView or a drawn one of Type) instead of Content while IsActive.
namespace Syncfusion.Maui.Shimmer
{
    public enum ShimmerType { CirclePersona, Feed }

    public class SfShimmer : ContentView
    {
        public static readonly BindableProperty IsActiveProperty =
            BindableProperty.Create(nameof(IsActive), typeof(bool), typeof(SfShimmer), true, propertyChanged: (b, o, n) => ((SfShimmer)b).Update());
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Color), typeof(SfShimmer), Colors.LightGray, propertyChanged: (b, o, n) => ((SfShimmer)b).placeholder.Invalidate());
        /// <summary>
        /// WaveColor is stored but never drawn, so the placeholder stays still, while the
        /// Syncfusion shimmer sweeps a wave of this colour across it.
        /// </summary>
        public static readonly BindableProperty WaveColorProperty =
            BindableProperty.Create(nameof(WaveColor), typeof(Color), typeof(SfShimmer), Colors.White);
        public static readonly BindableProperty TypeProperty =
            BindableProperty.Create(nameof(Type), typeof(ShimmerType), typeof(SfShimmer), ShimmerType.CirclePersona, propertyChanged: (b, o, n) => ((SfShimmer)b).placeholder.Invalidate());
        public static readonly BindableProperty CustomViewProperty =
            BindableProperty.Create(nameof(CustomView), typeof(View), typeof(SfShimmer), null, propertyChanged: (b, o, n) => ((SfShimmer)b).Update());

        readonly GraphicsView placeholder = new GraphicsView();
        readonly Grid root = new Grid();
        View content;

        public SfShimmer()
        {
            placeholder.Drawable = new PlaceholderDrawable(this);
            base.Content = root;
            Update();
        }

        public bool IsActive { get => (bool)GetValue(IsActiveProperty); set => SetValue(IsActiveProperty, value); }
        public Color Fill { get => (Color)GetValue(FillProperty); set => SetValue(FillProperty, value); }
        public Color WaveColor { get => (Color)GetValue(WaveColorProperty); set => SetValue(WaveColorProperty, value); }
        public ShimmerType Type { get => (ShimmerType)GetValue(TypeProperty); set => SetValue(TypeProperty, value); }
        public View CustomView { get => (View)GetValue(CustomViewProperty); set => SetValue(CustomViewProperty, value); }

        /// <summary>The real view, shown once IsActive is false.</summary>
        public new View Content
        {
            get => content;
            set { content = value; Update(); }
        }

        void Update()
        {
            if (root == null) return;
            root.Children.Clear();
            if (IsActive) root.Children.Add(CustomView ?? placeholder);
            else if (content != null) root.Children.Add(content);
        }

        /// <summary>Draws grey bars and, by Type, a circle (persona) or a picture block (feed).</summary>
        sealed class PlaceholderDrawable : IDrawable
        {
            readonly SfShimmer owner;
            public PlaceholderDrawable(SfShimmer owner) => this.owner = owner;

            public void Draw(ICanvas canvas, RectF rect)
            {
                canvas.FillColor = owner.Fill ?? Colors.LightGray;
                float x = rect.Left, line = Math.Max(8, rect.Height / 12);
                if (owner.Type == ShimmerType.CirclePersona)
                {
                    canvas.FillCircle(rect.Left + line * 2, rect.Top + line * 2, line * 2);
                    x += line * 5;
                }
                else
                {
                    canvas.FillRectangle(rect.Left, rect.Top + line * 3, rect.Width, rect.Height / 2);
                }
                for (int i = 0; i < 3; i++)
                    canvas.FillRectangle(x, rect.Top + i * line * 1.5f, (rect.Right - x) * (i == 2 ? 0.6f : 1f), line);
            }
        }
    }
}
