/*
 * Empty content view that adds no behavior beyond ContentView.
 */
using Microsoft.Maui.Controls;

namespace QuaroRix.Views;

public class PanContainer : ContentView
{
    #region Constructor und Destructor

    public PanContainer()
    {
    }

    #endregion
}
