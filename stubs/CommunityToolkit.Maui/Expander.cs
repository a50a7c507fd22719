// Stand-in of CommunityToolkit.Maui's Expander: a header that shows or hides its content when tapped.
using CommunityToolkit.Maui.Core;

namespace CommunityToolkit.Maui.Core
{
    public class ExpandedChangedEventArgs : EventArgs
    {
        public ExpandedChangedEventArgs(bool isExpanded) => IsExpanded = isExpanded;
        public bool IsExpanded { get; }
    }
}

namespace CommunityToolkit.Maui.Views
{
    /// <summary>Shows Header always and Content only while IsExpanded; a tap on the header toggles it.</summary>
    public class Expander : ContentView
    {
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(IView), typeof(Expander), null, propertyChanged: (b, o, n) => ((Expander)b).Rebuild());

        public static new readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(IView), typeof(Expander), null, propertyChanged: (b, o, n) => ((Expander)b).Rebuild());

        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((Expander)b).OnIsExpandedChanged((bool)n));

        readonly VerticalStackLayout layout = new VerticalStackLayout();
        readonly TapGestureRecognizer headerTap = new TapGestureRecognizer();

        public Expander()
        {
            // A header tap only flips IsExpanded here; the toolkit's Expander also runs its
            // Command with CommandParameter, which this stub lacks.
            headerTap.Tapped += (s, e) => IsExpanded = !IsExpanded;
            base.Content = layout;
        }

        public event EventHandler<ExpandedChangedEventArgs> ExpandedChanged;

        public IView Header
        {
            get => (IView)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public new IView Content
        {
            get => (IView)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        void OnIsExpandedChanged(bool isExpanded)
        {
            if (Content is VisualElement content) content.IsVisible = isExpanded;
            ExpandedChanged?.Invoke(this, new ExpandedChangedEventArgs(isExpanded));
        }

        void Rebuild()
        {
            // Content always goes below the header here; the toolkit's Direction property can put
            // it above, and this stub has no Direction.
            layout.Children.Clear();
            if (Header is View header)
            {
                if (!header.GestureRecognizers.Contains(headerTap)) header.GestureRecognizers.Add(headerTap);
                layout.Children.Add(header);
            }
            if (Content is View content)
            {
                content.IsVisible = IsExpanded;
                layout.Children.Add(content);
            }
        }
    }
}
