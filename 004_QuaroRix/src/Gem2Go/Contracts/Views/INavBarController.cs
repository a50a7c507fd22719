/*
 * Declares what a navigation bar component must offer: it supplies a MAUI View, accepts a binding
 * context, raises content-switch and tab-bar events, and takes requests to update its view and
 * header, set back-button accessibility and reload its whole layout.
 */
using System;
using Microsoft.Maui.Controls;

namespace Gem2Go.Contracts.Views;

public interface INavBarController
{
    event SwitchContentDelegate SwitchContent;

    View GetView();
    void SetBindingContext(object context);
    public delegate void SwitchContentDelegate(object sender, EventArgs e);
    event TabBarDelegate TapBarClicked;

    public delegate void TabBarDelegate(object sender, EventArgs e);

    void UpdateView(bool forceUpdate = false);
    void UpdateHeader( string HeaderText);
    void SetBackButtonAccessibility(bool isVisible);
    void ForceReloadCompleteLayout();
}
