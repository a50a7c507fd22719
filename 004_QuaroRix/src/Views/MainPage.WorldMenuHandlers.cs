/*
 * Builds click handlers for three tile menus and a helper that hands a message box result back to
 * the UI later. Each handler finds the clicked entry by its tile id in the list it was created
 * with and routes it by its function. Request functions (anfragekategorien and anfrage) close the
 * external bottom sheet, empty its view containers and then replace the main page content. Every
 * other function opens in the bottom sheet instead. The lambdas capture the list reference, so
 * later changes to that list are seen by later clicks.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Sql;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Views
{
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// The returned lambda captures the outer sender and passes it on to the switch methods,
        /// not the click's own sender s.
        /// </summary>
        private EventHandler<MenuItemClickedEventArgs> CreateTelsarixMenuItemClickedHandler(object sender, List<menuItem> telsarixMenuItems)
        {
            return (s, e) =>
            {
                // Only the first tile whose KachelGid equals the clicked MenuGuid is used, and a
                // click with no matching tile does nothing.
                menuItem menuItem = telsarixMenuItems.FirstOrDefault(x => x.KachelGid == e.MenuGuid);
                if (menuItem != null)
                {
                    if (menuItem.KachelFunktion == Gem2GoFunktion.anfragekategorien ||
                        menuItem.KachelFunktion == Gem2GoFunktion.anfrage)
                    {
                        // The external sheet is closed and its containers cleared before the main
                        // content switches, so no external view is still shown over the request
                        // view.
                        CloseBottomExternalSheet(0);
                        this.ClearBottomSheetExternalViewContainers();
                        this.MainPage_SwitchContent(sender, new LoadContentEventArgs()
                        {
                            Target = QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView,
                            TargetFunktion = menuItem.KachelFunktion,
                            SourceItemData = menuItem
                        });
                    }
                    else
                    {
                        this.BottomSheet_SwitchContent(sender, new LoadContentEventArgs()
                        {
                            Target = QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView,
                            TargetFunktion = menuItem.KachelFunktion,
                            SourceItemData = menuItem
                        });
                    }
                }
            };
        }

        /// <summary>
        /// Works like the handler above, but gemcardbetriebe also goes to the main content and
        /// gemcardshop is turned into a web page view.
        /// </summary>
        private EventHandler<MenuItemClickedEventArgs> CreateGemCardMenuItemClickedHandler(object sender, List<menuItem> gemCardMenuItems)
        {
            return (s, e) =>
            {
                menuItem menuItem = gemCardMenuItems.FirstOrDefault(x => x.KachelGid == e.MenuGuid);
                if (menuItem != null)
                {
                    // These two values start as the tile itself with an undefined function, and
                    // the branches below overwrite them before either switch call.
                    itemBase sourceItemData = menuItem;
                    Gem2GoFunktion targetFunktion = Gem2GoFunktion.undefined;
                    if (menuItem.KachelFunktion == Gem2GoFunktion.anfragekategorien ||
                        menuItem.KachelFunktion == Gem2GoFunktion.anfrage ||
                        menuItem.KachelFunktion == Gem2GoFunktion.gemcardbetriebe)
                    {
                        targetFunktion = menuItem.KachelFunktion;

                        CloseBottomExternalSheet(0);
                        this.ClearBottomSheetExternalViewContainers();
                        this.MainPage_SwitchContent(sender, new LoadContentEventArgs()
                        {
                            Target = QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView,
                            TargetFunktion = targetFunktion,
                            SourceItemData = sourceItemData
                        });
                        // Returning here keeps the bottom sheet switch below from also running for
                        // the main content cases.
                        return;
                    }
                    else if (menuItem.KachelFunktion == Gem2GoFunktion.gemcardshop)
                    {
                        // For a shop tile, the bottom sheet gets a new htmlLinkItem holding the
                        // tile's ExternalLink with the htmlView function, rather than the tile
                        // itself.
                        htmlLinkItem shopItem = new htmlLinkItem() { Url = menuItem.ExternalLink };
                        sourceItemData = shopItem;
                        targetFunktion = Gem2GoFunktion.htmlView;
                    }
                    else
                    {
                        targetFunktion = menuItem.KachelFunktion;
                    }
                    this.BottomSheet_SwitchContent(sender, new LoadContentEventArgs()
                    {
                        Target = QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = targetFunktion,
                        SourceItemData = sourceItemData
                    });
                }
            };
        }

        /// <summary>
        /// Takes no outer sender, so both switch calls receive the sender of the click itself.
        /// </summary>
        private EventHandler<MenuItemClickedEventArgs> CreateTalberexMenuItemClickedHandler(List<menuItem> talberexMenuItems)
        {
            return (s, e) =>
            {
                menuItem menuItem = talberexMenuItems.FirstOrDefault(x => x.KachelGid == e.MenuGuid);
                if (menuItem == null)
                    return;

                if (menuItem.KachelFunktion == Gem2GoFunktion.anfragekategorien ||
                    menuItem.KachelFunktion == Gem2GoFunktion.anfrage)
                {
                    CloseBottomExternalSheet(0);
                    // Empties externalViewContainers directly instead of going through
                    // ClearBottomSheetExternalViewContainers as the other two handlers do.
                    this.bottomSheetExternal.externalViewContainers.Clear();
                    this.MainPage_SwitchContent(s, new LoadContentEventArgs()
                    {
                        Target = QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = menuItem.KachelFunktion,
                        SourceItemData = menuItem
                    });
                }
                else
                {
                    this.BottomSheet_SwitchContent(s, new LoadContentEventArgs()
                    {
                        Target = QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = menuItem.KachelFunktion,
                        SourceItemData = menuItem
                    });
                }
            };
        }

        /// <summary>
        /// Returns at once and is not awaited, so the caller goes on before the callback fires.
        /// </summary>
        private void RaiseMessageBoxButtonCallbackDelayed(App.MessageBoxButtonCallback callback, App.MessageBoxButtons ButtonClicked)
        {
            Task.Run(async () =>
            {
                // The callback runs no sooner than 300 ms after this call, on a thread pool task.
                await Task.Delay(300);
                // The callback is marshalled onto the main thread and receives this page as
                // sender, with the clicked button in a new MessageBoxResult.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    callback(this, new App.MessageBoxResult() { ButtonClicked = ButtonClicked });
                });
            });
        }

    }
}
