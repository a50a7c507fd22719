using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace QuaroRix.Views;

/// <summary>
/// Position helpers for the overlays MainPage draws over its own elements.
/// </summary>
public static class VisualElementExtensions
{
    /// <summary>
    /// The element's position on the page: its own position plus that of every parent element.
    /// </summary>
    public static Point GetAbsolutePosition(this VisualElement element)
    {
        double x = element.X;
        double y = element.Y;
        Element parent = element.Parent;
        while (parent is VisualElement visualParent)
        {
            x += visualParent.X;
            y += visualParent.Y;
            parent = visualParent.Parent;
        }
        return new Point(x, y);
    }
}
