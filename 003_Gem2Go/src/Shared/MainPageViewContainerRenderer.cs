/*
 * Mirrors the shared element's RemoveAccessibility flag onto the native Android view, so the whole
 * main page subtree can be hidden from screen readers and later restored.
 */
using System.ComponentModel;
using Android.Content;
using Android.Views;
using QuaroRix.Views;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;

namespace Gem2Go.Shared
{
    /// <summary>
    /// Main page view container renderer that can hide its content from accessibility services.
    /// </summary>
    public class MainPageViewContainerRenderer : VisualElementRenderer<MainPageViewContainer>
    {
        public MainPageViewContainerRenderer(Context context) : base(context)
        {
        }
        protected override void OnElementChanged(Microsoft.Maui.Controls.Platform.ElementChangedEventArgs<MainPageViewContainer> e)
        {
            base.OnElementChanged(e);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Only this property is handled here; every other change goes solely to the base
            // renderer.
            if (e.PropertyName == nameof(MainPageViewContainer.RemoveAccessibility))
            {
                if (Element != null)
                {
                    // NoHideDescendants hides this view and all its children from accessibility
                    // services; Auto lets Android decide again for each view.
                    if (Element.RemoveAccessibility)
                    {
                        this.ImportantForAccessibility = ImportantForAccessibility.NoHideDescendants;
                    }
                    else
                    {
                        this.ImportantForAccessibility = ImportantForAccessibility.Auto;
                    }
                }
            }
        }
    }
}
