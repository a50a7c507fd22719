/*
 * Contract for a navigation bar control: it supplies its view, takes a binding context, refreshes
 * on request, sets a header and back-button accessibility, and raises content-switch and tab-bar
 * events.
 */
using System;
using Microsoft.Maui.Controls;

namespace QuaroRix;

public interface INavBarController 
{
    public delegate void SwitchContentDelegate(object sender, EventArgs e);
    event SwitchContentDelegate SwitchContent;

    public delegate void TabBarDelegate(object sender, EventArgs e);
    event TabBarDelegate TapBarClicked;

    View GetView();
    void SetBindingContext(object context);
    void UpdateView(bool forceUpdate = false);
    void UpdateHeader(string HeaderText);
    void SetBackButtonAccessibility(bool isVisible);
    void ForceReloadCompleteLayout();
}
