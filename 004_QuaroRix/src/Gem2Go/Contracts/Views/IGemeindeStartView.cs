/*
 * Contract for a start view that loads data from an HTTP connection, a configuration and two menu
 * item lists, builds a most-used section from items, can stop its tasks, and raises events for
 * menu and area clicks.
 */
using Gem2Go.Contracts.Models;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Sql;
using System;
using System.Collections.Generic;

namespace Gem2Go.Contracts.Views;

public interface IGemeindeStartView
{
    void StopTasks();

    void LoadData(
        Gem2GoHttpConnection instanceHttpConnection,
        gemeindeKonfig instanceConfig,
        List<menuItem> instanceMenuItems,
        List<menuItem> newItems,
        bool v);

    void BuildMostUsed(List<menuItem> newItems);

    event EventHandler<MenuItemClickedEventArgs> MenuItemClicked;

    event EventHandler AreaItemClicked;
    void OnMenuItemClicked(MenuItemClickedEventArgs menuItemClickedEventArgs);
}
