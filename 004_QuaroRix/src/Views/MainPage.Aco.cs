using QuaroRix.Commands;
using QuaroRix.Controller.Message;
using QuaroRix.Controller.Message.Types;
using QuaroRix.Controller.PushActions;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Extensions.Core.Text;
using QuaroRix.Handlers;
using QuaroRix.Handlers.Helpers;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Json.Helpers;
using QuaroRix.Json.jsonDTO;
using static QuaroRix.Json.jsonGmdKonfig;
using QuaroRix.Json.Mapper;
using QuaroRix.Models;
using QuaroRix.Services;
using QuaroRix.Services.Http;
using QuaroRix.Services.Provider;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.ViewContainers;
using QuaroRix.ViewContainers.Helpers;
using QuaroRix.ViewContainers.Helpers.WebContent;
using QuaroRix.ViewContainers.Interfaces;
using QuaroRix.ViewCovers;
using QuaroRix.ViewModels;
using QuaroRix.Views.Ampel;
using QuaroRix.Views.Bubbles;
using QuaroRix.Views.Components;
using QuaroRix.Views.Converter;
using QuaroRix.Views.ListViewItems;
using QuaroRix.Views.Palette;
using QuaroRix.Views.Wkt;
using HtmlAgilityPack;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.PdfViewer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using ZXing.Net.Maui;
using Color = Microsoft.Maui.Graphics.Color;
namespace QuaroRix.Views;
public partial class MainPage : ContentPage
{
    private sealed partial class aco
    {
        /// <summary>
        /// Builds the target of lcd.TargetFunktion into masterListView, masterDetailView or
        /// viewContainer and wires its events. It then starts loading and finally starts
        /// WaitAndShowContent, which opens the sheet once areContentLoaded is set. For list and
        /// detail views the signal comes from ListContentLoaded or DetailContentLoaded. For a plain
        /// container it is given right away. undefined and unhandled functions return early and
        /// never open a sheet.
        /// </summary>
        internal void LoadContent()
        {
            act menus = new act();
            menus.gjn = this;
            switch (lcd.TargetFunktion)
            {
                case Gem2GoHttpConnection.Gem2GoFunktion.htmlView:
                    masterDetailView = new htmlDetailView();
                    // The bottom bar setting is carried over from the current container. Without a
                    // current container, the bar is shown.
                    if (currentViewContainer is not null)
                    {
                        masterDetailView.ShowBotNavigationBar = currentViewContainer.ShowBotNavigationBar;
                    }
                    else
                    {
                        masterDetailView.ShowBotNavigationBar = true;
                    }
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.talberexwelt:
                {
                    acu talberexMenus = new acu();
                    talberexMenus.gjq = menus;
                    talberexStartView talberexView = new talberexStartView();
                    talberexView.MenuItemClicked += gio.gho.BottomSheet_SwitchContent;
                    piwikPageTrackingName = "Talberex";
                    talberexView.SetPageTitle(lcd.Header);
                    talberexView.ShowBotNavigationBar = true;
                    talberexMenus.talberexMenuItems = new List<menuItem>();
                    try
                    {
                        // A missing world or config entry throws here. The error is logged, and
                        // the view still loads with the items gathered so far, possibly none.
                        Talberexwelt talberexConfig = Tools.jsonConfig.worlds[0].talberexwelt[0];
                        int groupOrder = 1;
                        // HashSet.Add returns false for an id that is already in the set, so a
                        // tile listed in several groups appears once, under the first group in
                        // sort order. Add runs before the function check, so a tile without a
                        // function still claims its id. A later tile with the same id is then
                        // skipped even if it has a function.
                        HashSet<int> addedTileIds = new HashSet<int>();
                        if (talberexConfig.gruppen != null)
                        {
                            foreach (KachelItemGruppe groupConfig in talberexConfig.gruppen.OrderBy(ace.gbv.ggj))
                            {
                                menuGroupTalberex group = new menuGroupTalberex();
                                group.loadFromJson(gio.gho.instanceHttpConnection.Gnr, true, groupConfig);
                                // Only groups with a positive Reihung are renumbered,
                                // consecutively from 1. Others keep the value loadFromJson set.
                                // For example, Reihung 5, 0, 9 gives 1, unchanged, 2.
                                if (group.Reihung > 0)
                                {
                                    group.GruppeReihung = groupOrder++;
                                }
                                // A group with null funktionen throws here, which ends the whole
                                // build at that group.
                                foreach (KachelGruppeItem tile in groupConfig.funktionen)
                                {
                                    if (addedTileIds.Add(tile.kachelId) && tile.getFunktion != default)
                                    {
                                        menuItem item = new menuItem();
                                        item.loadFromJson(gio.gho.instanceHttpConnection.Gnr, true, tile);
                                        // Items take the group's Reihung, not the renumbered
                                        // GruppeReihung.
                                        item.GruppeReihung = group.Reihung;
                                        item.GroupId = group.onrAsInt;
                                        talberexMenus.talberexMenuItems.Add(item);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log($"Error building Talberex menu: {ex}");
                    }
                    // This handler is added only after the item list is complete.
                    talberexView.MenuItemClicked += talberexMenus.gjr;
                    // The last argument is true for both SOLNOREN run modes, or when LastAskedPush
                    // was never stored and so reads as DateTime.MinValue.
                    talberexView.LoadData(gio.gho.instanceHttpConnection, Tools.instanceConfig, talberexMenus.talberexMenuItems, null, App.ApplicationRunAs == App.AppRunAs.Gem2GoSOLNOREN || App.ApplicationRunAs == App.AppRunAs.Gem2GoSOLNORENShell || SqlDatabase.getSetting<DateTime>(Tools.instanceConfig.Gnr, userSetting.SettingType.LastAskedPush, DateTime.MinValue) == DateTime.MinValue);
                    viewContainer = talberexView;
                    break;
                }
                case Gem2GoHttpConnection.Gem2GoFunktion.talberexweltprofil:
                    masterDetailView = new talberexProfileDetailView();
                    masterDetailView.GemeindeSwitch += gio.gia;
                    masterDetailView.ShowBotNavigationBar = true;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.talberexweltbuchungen:
                    masterListView = new talberexTransactionsListView();
                    masterListView.GemeindeSwitch += gio.gib;
                    masterListView.ShowBotNavigationBar = true;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.talberexwelttarife:
                    masterListView = new talberexProductListView();
                    masterListView.GemeindeSwitch += gio.gic;
                    masterListView.ShowBotNavigationBar = true;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.asutwelt:
                {
                    TelsarixStartView telsarixView = new TelsarixStartView();
                    telsarixView.SwitchContent += gio.gie;
                    piwikPageTrackingName = "Zutritt-Telsarix";
                    telsarixView.SetPageTitle(lcd.Header);
                    telsarixView.ShowBotNavigationBar = true;
                    menus.telsarixMenuItems = new List<menuItem>();
                    // Any failure while reading the config is swallowed without logging. The view
                    // still loads with the items gathered so far.
                    try
                    {
                        Telsarix telsarixConfig = Tools.jsonConfig.worlds[0].telsarix[0];
                        int groupOrder = 1;
                        List<int> addedTileIds = new List<int>();
                        if (telsarixConfig.gruppen != null)
                        {
                            foreach (KachelItemGruppe groupConfig in telsarixConfig.gruppen.OrderBy(ace.gbv.ggk))
                            {
                                menuGroup group = new menuGroup();
                                group.loadFromJson(gio.gho.instanceHttpConnection.Gnr, true, groupConfig);
                                if (group.Reihung > 0)
                                {
                                    group.GruppeReihung = groupOrder++;
                                }
                                foreach (KachelGruppeItem tile in groupConfig.funktionen)
                                {
                                    acw tileMatch = new acw();
                                    tileMatch.ki = tile;
                                    if (!addedTileIds.Any(tileMatch.gjt) && tileMatch.ki.getFunktion != default)
                                    {
                                        menuItem item = new menuItem();
                                        item.loadFromJson(gio.gho.instanceHttpConnection.Gnr, true, tileMatch.ki);
                                        item.GruppeReihung = group.Reihung;
                                        item.GroupId = group.onrAsInt;
                                        menus.telsarixMenuItems.Add(item);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    telsarixView.MenuItemClicked += menus.gjo;
                    // The API instance gets its connection before LoadData, and LoadData is given
                    // the same connection.
                    Tools.TelsarixApiInstance.InitBaseUrl = true;
                    Tools.TelsarixApiInstance.connection = gio.gho.instanceHttpConnection;
                    telsarixView.LoadData(gio.gho.instanceHttpConnection, Tools.instanceConfig, menus.telsarixMenuItems);
                    viewContainer = telsarixView;
                    break;
                }
                case Gem2GoHttpConnection.Gem2GoFunktion.asutpermissions:
                    masterListView = new telsarixPermissionListView();
                    masterListView.ShowBotNavigationBar = true;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.asuthistory:
                    masterListView = new telsarixHistoryListView();
                    masterListView.ShowBotNavigationBar = true;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.gemcardwelt:
                {
                    GemCardStartView gemCardView = new GemCardStartView();
                    piwikPageTrackingName = "GemCard";
                    gemCardView.SetPageTitle(lcd.Header);
                    gemCardView.ShowBotNavigationBar = true;
                    menus.gemCardMenuItems = new List<menuItem>();
                    try
                    {
                        GemCard gemCardConfig = Tools.jsonConfig.worlds[0].gemcard[0];
                        int groupOrder = 1;
                        List<int> addedTileIds = new List<int>();
                        if (gemCardConfig.gruppen != null)
                        {
                            foreach (KachelItemGruppe groupConfig in gemCardConfig.gruppen.OrderBy(ace.gbv.ggl))
                            {
                                menuGroup group = new menuGroup();
                                group.loadFromJson(gio.gho.instanceHttpConnection.Gnr, true, groupConfig);
                                if (group.Reihung > 0)
                                {
                                    group.GruppeReihung = groupOrder++;
                                }
                                foreach (KachelGruppeItem tile in groupConfig.funktionen)
                                {
                                    acy tileMatch = new acy();
                                    tileMatch.ki = tile;
                                    if (!addedTileIds.Any(tileMatch.gjv) && tileMatch.ki.getFunktion != default)
                                    {
                                        menuItem item = new menuItem();
                                        item.loadFromJson(gio.gho.instanceHttpConnection.Gnr, true, tileMatch.ki);
                                        item.GruppeReihung = group.Reihung;
                                        item.GroupId = group.onrAsInt;
                                        menus.gemCardMenuItems.Add(item);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    gemCardView.MenuItemClicked += menus.gjp;
                    // As for Telsarix, the API instance gets its connection before LoadData, and
                    // LoadData is given the same connection.
                    Tools.GemCardApiInstance.InitBaseUrl = true;
                    Tools.GemCardApiInstance.connection = gio.gho.instanceHttpConnection;
                    gemCardView.LoadData(gio.gho.instanceHttpConnection, Tools.instanceConfig, menus.gemCardMenuItems);
                    viewContainer = gemCardView;
                    break;
                }
                case Gem2GoHttpConnection.Gem2GoFunktion.gemcardtransactionen:
                    masterListView = new gemCardHistoryListView();
                    masterListView.ShowBotNavigationBar = true;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.gemcardbookings:
                    masterListView = new gemCardBookingsListView();
                    masterListView.ShowBotNavigationBar = true;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.jalravowelt:
                {
                    JalravoStartView jalravoView = new JalravoStartView(gio.gho.busyIndicator);
                    jalravoView.SwitchContent += gio.gif;
                    piwikPageTrackingName = "Jalravo";
                    jalravoView.SetPageTitle(lcd.Header);
                    jalravoView.ShowBotNavigationBar = true;
                    jalravoView.MenuItemClicked += ace.gbv.ggm;
                    jalravoView.LoadData(gio.gho.instanceHttpConnection, Tools.instanceConfig, false, gio.e);
                    viewContainer = jalravoView;
                    break;
                }
                case Gem2GoHttpConnection.Gem2GoFunktion.jalravoscanlist:
                    masterListView = new jalravoScansListView();
                    masterListView.ShowBotNavigationBar = true;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.jalravoscandetail:
                    masterDetailView = new jalravoScansDetailView();
                    masterDetailView.ShowBotNavigationBar = true;
                    break;
                // Both stamp pass functions share one detail view. The bottom bar setting is not
                // changed here.
                case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass:
                case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpasscollect:
                    masterDetailView = new bonusweltStempelpassDetailView(gio.gho.busyIndicator, Gem2GoHttpConnection.UserAgent);
                    gio.gho._userTapped = false;
                    break;
                // No view and no wait task: the busy state and the tap flag are reset, and the
                // method returns.
                case Gem2GoHttpConnection.Gem2GoFunktion.undefined:
                    gio.gho.busyIndicator.setLoading(false);
                    gio.gho._userTapped = false;
                    return;
                case Gem2GoHttpConnection.Gem2GoFunktion.zusatzseite:
                    masterDetailView = new zusatzseiteDetailView(true);
                    gio.gho._userTapped = false;
                    masterDetailView.ShowBotNavigationBar = true;
                    break;
                // Unknown functions only stop the busy indicator. _userTapped is not reset here.
                default:
                    gio.gho.busyIndicator.setLoading(false);
                    return;
            }

            // A list view wins over a detail view, and a detail view wins over a plain container.
            if (masterListView is not null)
            {
                masterListView.SwitchContent += gio.gho.BottomSheet_SwitchContent;
                masterListView.GoBack += gio.gig;
                masterListView.ContentLoaded += ListContentLoaded;
                nextViewContainer = masterListView;
                // The view is registered with the sheet before loading starts, so it is already
                // listed when ContentLoaded fires.
                gio.gho.bottomSheetExternal.externalViewContainers.Add(nextViewContainer);
                // TypoId takes only positive ids; 0 or less becomes 0, so -3 gives 0. Capiton is
                // null when there is no source item.
                MasterListView.ListLoadingData listData = new MasterListView.ListLoadingData
                {
                    Funktion = lcd.TargetFunktion,
                    KachelId = lcd.KachelId,
                    KachelGuid = lcd.KachelGid,
                    Capiton = lcd.SourceItemData != null ? lcd.SourceItemData.Title : null,
                    TypoId = lcd.TypId > 0 ? lcd.TypId : 0,
                    ShowAdditionalFilter = lcd.ShowAdditionalFilter,
                    ListItems = lcd.SourceItemData,
                    SenderItem = lcd.SenderItem,
                    SenderItems = lcd.SenderItems
                };
                // false marks the first load; the retry in ListContentLoaded passes true.
                masterListView.LoadListData(gio.gho.instanceHttpConnection, listData, false);
            }
            else if (masterDetailView is not null)
            {
                masterDetailView.SwitchContent += gio.gho.BottomSheet_SwitchContent;
                masterDetailView.GoBack += gio.gih;
                masterDetailView.ContentLoaded += DetailContentLoaded;
                nextViewContainer = masterDetailView;
                gio.gho.bottomSheetExternal.externalViewContainers.Add(masterDetailView);
                // Without a source item both ids are 0.
                MasterDetailView.DetailLoadingData detailData = new MasterDetailView.DetailLoadingData
                {
                    DetailOnr = lcd.SourceItemData != null ? lcd.SourceItemData.onrAsInt : 0,
                    DetailOnrGnr = lcd.SourceItemData != null ? lcd.SourceItemData.onrGnrAsInt : 0,
                    Funktion = lcd.TargetFunktion,
                    SourceItem = lcd.SourceItemData,
                    KachelPosition = lcd.KachelPosition,
                    LebenslageTypId = lcd.LebenslageTypId,
                    LebenslagePageLk = lcd.LebenslagePageLk,
                    LebenslagePageContentId = lcd.LebenslagePageContentId,
                    KachelGuid = lcd.KachelGid,
                    HnrId = lcd.HnrId,
                    ProviderId = lcd.ProviderId,
                    SenderItem = lcd.SenderItem,
                    SenderItems = lcd.SenderItems,
                    Capiton = lcd.Header
                };
                masterDetailView.LoadDetailData(gio.gho.instanceHttpConnection, detailData, false);
            }
            else if (viewContainer is not null)
            {
                // SwitchContent is attached only while HasSwitchContentEvent is false, so the
                // sheet handler is not added a second time.
                if (!viewContainer.HasSwitchContentEvent)
                {
                    viewContainer.SwitchContent += gio.gho.BottomSheet_SwitchContent;
                }
                viewContainer.GemeindeSwitch += gio.gii;
                viewContainer.GoBack += gio.gij;
                // A plain container fires no ContentLoaded here, so the signal is given at once
                // and the wait task continues right away.
                areContentLoaded.Set();
                // An empty page title falls back to the current container's title. An empty
                // fallback leaves the title empty.
                if (string.IsNullOrEmpty(viewContainer.getPageTitle()) && currentViewContainer is not null)
                {
                    string title = currentViewContainer.getPageTitle();
                    if (!string.IsNullOrEmpty(title))
                    {
                        viewContainer.SetPageTitle(title);
                    }
                }
                else if (!string.IsNullOrEmpty(viewContainer.getPageTitle()))
                {
                    viewContainer.SetPageTitle(viewContainer.getPageTitle());
                }
                if (!string.IsNullOrEmpty(piwikPageTrackingName))
                {
                    Tools.piwikTracker.trackAction(null, piwikPageTrackingName, null, null, int.MinValue);
                }
                gio.gho.busyIndicator.setLoading(false);
                gio.gho._userTapped = false;
                nextViewContainer = viewContainer;
                gio.gho.bottomSheetExternal.externalViewContainers.Add(viewContainer);
            }
            // WaitAndShowContent blocks until areContentLoaded is set, so it runs as a task
            // instead of being called here.
            Task.Factory.StartNew(WaitAndShowContent);
        }

        /// <summary>
        /// The title is settled before areContentLoaded is set, because ShowContentSheet reads it
        /// for the sheet header. The signal is given on failure too, so the sheet opens and the
        /// error dialog appears above it.
        /// </summary>
        internal void ListContentLoaded(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(masterListView.getPageTitle()) && currentViewContainer is not null)
            {
                string title = currentViewContainer.getPageTitle();
                if (!string.IsNullOrEmpty(title))
                {
                    masterListView.SetPageTitle(title);
                }
            }
            else if (!string.IsNullOrEmpty(masterListView.getPageTitle()))
            {
                masterListView.SetPageTitle(masterListView.getPageTitle());
            }
            areContentLoaded.Set();
            if (e is ViewContainer.ContentLoadedEventArgs loadedArgs && !loadedArgs.loadSuccess)
            {
                try
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // Retry is offered only when the connection and the request data came back
                        // with the event. Otherwise there is an Ok-only dialog.
                        if (loadedArgs.connection != null && loadedArgs.data != null)
                        {
                            // Every platform gets the same buttons, Ok and Retry.
                            App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.dlgErrCouldNotLoadData, DeviceExtensions.OnPlatform(App.MessageBoxButtons.Ok | App.MessageBoxButtons.Retry, App.MessageBoxButtons.Ok | App.MessageBoxButtons.Retry, App.MessageBoxButtons.Ok | App.MessageBoxButtons.Retry), new App.MessageBoxButtonCallback((object dialogSender, App.MessageBoxResult result) =>
                            {
                                if (result.ButtonClicked == DeviceExtensions.OnPlatform(App.MessageBoxButtons.Retry, App.MessageBoxButtons.Retry, App.MessageBoxButtons.Retry))
                                {
                                    gio.gho.busyIndicator.setLoading(true);
                                    // loadedArgs.data must be the ListLoadingData that was passed
                                    // to LoadListData. true marks the call as a reload.
                                    masterListView.LoadListData(loadedArgs.connection, (MasterListView.ListLoadingData)loadedArgs.data, true);
                                }
                            }));
                            return;
                        }
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.dlgErrCouldNotLoadData, App.MessageBoxButtons.Ok, null);
                    });
                }
                catch (Exception ex)
                {
                    Logger.Log("Could not load List: " + ex.Message);
                }
            }
            else
            {
                // For example, "Liste / Events", or "Direkt / Events" for a deep link. A null
                // tracking title becomes "-unknown-".
                StringBuilder trackingTitle = new StringBuilder((lcd.DeepLinkFromAppLinker ? "Direkt" : "Liste") + " / ");
                trackingTitle.Append((sender as ViewContainer).getTrackingTitle() ?? "-unknown-");
                // The URL is "v1?view=" plus the function name, plus the list's own parameters.
                Tools.piwikTracker.trackAction("v1?view=" + lcd.TargetFunktion.ToString() + (sender is MasterListView listView ? listView.getUrlParameter() : ""), trackingTitle.ToString(), null, null, int.MinValue);
            }
            gio.gho.busyIndicator.setLoading(false);
            gio.gho._userTapped = false;
        }

        internal void DetailContentLoaded(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(masterDetailView.getPageTitle()) && currentViewContainer is not null)
            {
                string title = currentViewContainer.getPageTitle();
                if (!string.IsNullOrEmpty(title))
                {
                    masterDetailView.SetPageTitle(title);
                }
            }
            else if (!string.IsNullOrEmpty(masterDetailView.getPageTitle()))
            {
                masterDetailView.SetPageTitle(masterDetailView.getPageTitle());
            }
            areContentLoaded.Set();
            if (e is ViewContainer.ContentLoadedEventArgs loadedArgs && !loadedArgs.loadSuccess)
            {
                try
                {
                    // On failure the tap flag is reset here, before the dialog, and again at the
                    // end.
                    gio.gho._userTapped = false;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        if (loadedArgs.connection != null && loadedArgs.data != null)
                        {
                            // In offline mode the offline text replaces the load error text.
                            App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, HttpRequest.EnableOfflineMode ? AppResourceTexts.lblOfflineModeEnabled : AppResourceTexts.dlgErrCouldNotLoadData, DeviceExtensions.OnPlatform(App.MessageBoxButtons.Ok | App.MessageBoxButtons.Retry, App.MessageBoxButtons.Ok | App.MessageBoxButtons.Retry, App.MessageBoxButtons.Ok | App.MessageBoxButtons.Retry), new App.MessageBoxButtonCallback((object dialogSender, App.MessageBoxResult result) =>
                            {
                                if (result.ButtonClicked == DeviceExtensions.OnPlatform(App.MessageBoxButtons.Retry, App.MessageBoxButtons.Retry, App.MessageBoxButtons.Retry))
                                {
                                    gio.gho.busyIndicator.setLoading(true);
                                    // loadedArgs.data must be the DetailLoadingData that was
                                    // passed to LoadDetailData.
                                    masterDetailView.LoadDetailData(loadedArgs.connection, (MasterDetailView.DetailLoadingData)loadedArgs.data, true);
                                }
                            }));
                            return;
                        }
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.dlgErrCouldNotLoadData, App.MessageBoxButtons.Ok, null);
                    });
                }
                catch (Exception ex)
                {
                    Logger.Log("Could not load data: " + ex.Message);
                }
            }
            else
            {
                MasterDetailView detailView = sender as MasterDetailView;
                string typeName = sender != null ? sender.GetType().Name : null;
                // The type name starts with a capital letter, and "Detail" and "View" are removed,
                // so htmlDetailView becomes "Html / ".
                string viewPart = sender != null ? typeName.Substring(0, 1).ToUpper() + typeName.Substring(1).Replace("Detail", "").Replace("View", "") + " / " : "";
                string titlePart = detailView != null ? detailView.getTrackingTitle() : "-unknown(2)-";
                // TrimEnd drops trailing separators, so an empty title part gives "Detail / Html"
                // and not "Detail / Html / ".
                Tools.piwikTracker.trackAction("v1?view=" + lcd.TargetFunktion.ToString() + (detailView != null ? detailView.getUrlParameter() : ""), ("Detail / " + viewPart + titlePart).TrimEnd(' ', '/'), null, null, int.MinValue);
            }
            gio.gho.busyIndicator.setLoading(false);
            gio.gho._userTapped = false;
        }

        internal void WaitAndShowContent()
        {
            // The back button stays blocked until ShowContentSheet runs, for as long as
            // areContentLoaded is not set. The wait has no timeout.
            gio.gho.backButtonBlocked = true;
            areContentLoaded.WaitOne();
            // The sheet is opened on the main thread because it changes the UI.
            MainThread.BeginInvokeOnMainThread(ShowContentSheet);
            GC.Collect();
        }

        internal void ShowContentSheet()
        {
            // The sheet header takes the page title, which the loaded handlers settled before
            // signalling.
            gio.gho.ShowBottomExternalscreenSheet(gio.gho, new LoadBottomExternalSheetEventArgs
            {
                Content = nextViewContainer,
                Meldung = nextViewContainer.getPageTitle(),
                DisableScrollView = true
            });
            gio.gho.backButtonBlocked = false;
        }
    }
}
