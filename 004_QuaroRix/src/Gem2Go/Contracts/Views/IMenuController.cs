/*
 * Navigation-bar controller contract that adds a close-menu event, a menu-item click event with a
 * public raiser, and calls to refresh and update the menu.
 */
using Gem2Go.Contracts.Models;
using QuaroRix.Events;

using System;

namespace Gem2Go.Contracts.Views;

public interface IMenuController : INavBarController
{
    event EventHandler CloseMenu;

    event EventHandler<MenuItemClickedEventArgs> MenuItemClicked;

    void OnMenuItemClicked(MenuItemClickedEventArgs menuItemClickedEventArgs);

    void RefreshMenuItems();

    void UpdateMenuList();
}
