/*
 * Shows one of two screens and rebuilds itself on each LoadData call. When the JalravoRegids
 * setting stored under connection.Gnr holds registration ids, it fetches each id's entries from
 * the server in parallel and lists them, with a coupon tab when coupons exist. Otherwise it shows
 * a login screen with an optional privacy consent switch and a QR scan button. A scanned code, or
 * one passed in through LoadContentEventArgs.AdditionalParameters, is registered with the server,
 * and a positive status is stored as a new id before the view reloads. Taps go up through
 * OnSwitchContent, and renames and deletes go to the server through ModifyOrDeleteJalravoItem.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using System.Collections.Specialized;
using QuaroRix.Events;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Data;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.BelraZo;
using System.Net.Http.Json;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.ApplicationModel;
using static QuaroRix.Events.LoadContentEventArgs;
using System.Linq;
using QuaroRix.Templates;
using DevExpress.Maui.CollectionView;
using ZXing.Net.Maui.Controls;
using System.Diagnostics;
using Switch = Microsoft.Maui.Controls.Switch;
using static QuaroRix.App;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZXing.Net.Maui;
using System.Collections.Concurrent;

namespace QuaroRix.Views
{
    /// <summary>
    /// The whole Content is replaced by each LoadData call. The busy indicator is owned by the host
    /// and is switched on and off here around server calls. OnSizeAllocated reads mainGrid, so
    /// LoadData has to have run before the view gets a size.
    /// </summary>
    public class JalravoStartView : ViewContainer
    {
        /// <summary>
        /// Last positive size from OnSizeAllocated. LoadData resets curHeight to zero, so the next
        /// size allocation always counts as a change, and a home grid that arrives later can tell
        /// from curHeight &gt; 0 whether a size is already known.
        /// </summary>
        private double curWidth;
        private double curHeight;
        private double innerHeight;
        public delegate void ReloadStart(int gnr);
        public event ReloadStart OnReloadStart;
        public event EventHandler<MenuItemClickedEventArgs> MenuItemClicked;
        public event EventHandler AreaItemClicked;
        /// <summary>
        /// Kept so the back button, a finished login and a finished delete can call LoadData again
        /// with the same connection and configuration.
        /// </summary>
        gemeindeKonfig gmdConfig;
        Gem2GoHttpConnection connection;

        AbsoluteLayout alRootLayout;
        Grid mainGrid;

        busyIndicatorView busyIndicator;

        /// <summary>
        /// Raw coupon entries. bonusCouponList is only read in HomeScreen, where its entries are
        /// marked as stamp-pass coupons and appended to bonusPraemienList. CouponData holds the
        /// items built from them and feeds the coupon tab through FilteredList.
        /// </summary>
        List<jsonBonusPraemienlist> bonusCouponList;
        List<jsonBonusPraemienlist> bonusPraemienList;
        List<bonusPraemienItem> CouponData;
        /// <summary>
        /// Horizontal tab strip. LoadData sets it back to null, so the size loops and
        /// SetCollectionViewHeight do not wait for, or subtract, a strip from an earlier screen.
        /// </summary>
        TorreviaCollectionView? collectionvFilterItems;
        /// <summary>
        /// The tab the user picked last. It starts as the first tab when coupons exist and stays
        /// null when there are none.
        /// </summary>
        groupTabItem gItem;

        /// <summary>
        /// Items built from the fetched entries. FilteredList returns them for the default tab and
        /// when there are no tabs at all.
        /// </summary>
        List<jalravoItem> jalravoItems;
        List<feedItem> vmCoupons;
        /// <summary>
        /// The collection the list binds to with a OneTime binding. Its contents are swapped with
        /// Clear and AddRange, and the object itself is not replaced while the list is bound to it.
        /// </summary>
        RangeObservableCollection<itemBase> Items { get; set; }
        /// <summary>
        /// Created once with the view. HomeScreen clears and refills this same instance, and the
        /// tab strip binds to it with a OneTime binding.
        /// </summary>
        RangeObservableCollection<groupTabItem> feedHeaderFilter = new RangeObservableCollection<groupTabItem>();
        TorreviaTemplates templates;
        /// <summary>
        /// Built on the first GetTemplate call and reused by every later home screen.
        /// </summary>
        JalravoDataTemplateSelector templateSelector;
        TorreviaDXCollectionView? collectionViewList;
        /// <summary>
        /// Header, tab strip and add-button stack. Their heights are subtracted from the list
        /// height, and the size loops wait until each one that exists has a height.
        /// </summary>
        TextLabel lblHeaderProfil;
        StackLayout? slTabFilter;
        VerticalStackLayout slNew;
        /// <summary>
        /// When true, LoadData shows the login screen even if ids are stored, and the back button
        /// returns to the list.
        /// </summary>
        bool addNew;

        /// <summary>
        /// Stores only the indicator. Nothing is shown until LoadData runs.
        /// </summary>
        public JalravoStartView( busyIndicatorView busyIndicator )
        {
            this.busyIndicator = busyIndicator;
        }

        /// <summary>
        /// Maps a tapped item to a GenericView target and passes it on through OnSwitchContent. Any
        /// EventArgs other than ItemTappedEventArgs is ignored.
        /// </summary>
        protected void DoSwitchContent( object sender, EventArgs e )
        {
            if ( e is ItemTappedEventArgs )
            {
                var  item = ( e as ItemTappedEventArgs ).Item;
                // The type checks are exact, so a subclass of one of these three types matches
                // none of them and the tap does nothing.
                if ( item.GetType() == typeof( bonusPraemienItem ) )
                {
                    // A coupon opens whatever function it carries. Coupons taken from
                    // bonusCouponList carry bonusweltstempelpass, which HomeScreen sets on them.
                    var funktion = ( item as bonusPraemienItem )!.Funktion;
                    OnSwitchContent(sender, new LoadContentEventArgs() { Target = SwitchTarget.GenericView, TargetFunktion = funktion, SourceItemData = item as itemBase });
                }
                else if ( item.GetType() == typeof( jalravoItem ) )
                {
                    // A registered item opens its scan list, and the item's title becomes the
                    // header.
                    OnSwitchContent( sender, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.jalravoscanlist, SourceItemData = item as itemBase, SenderItem = item as itemBase, Header = ( item as itemBase ).Title } );
                }
                else if ( item.GetType() == typeof( jalravoScanItem ) )
                {
                    // A single scan entry opens its detail view, and its title becomes the header.
                    OnSwitchContent( sender, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.jalravoscandetail, SourceItemData = item as itemBase, SenderItem = item as itemBase, Header = ( item as itemBase ).Title } );
                }
            }
        }

        /// <summary>
        /// Rebuilds the view from scratch: it decides between the home screen and the login screen,
        /// wraps the choice in a full-size AbsoluteLayout and, when a code was passed in, starts
        /// the login with that code.
        /// </summary>
        public void LoadData( Gem2GoHttpConnection connection, gemeindeKonfig gmdConfig, bool addNew = false, EventArgs e = null )
        {

            // Forces the next OnSizeAllocated through its change check, and tells the home-screen
            // callback that no size is known yet for this rebuild.
            this.curHeight = 0;
            this.connection = connection;
            this.gmdConfig = gmdConfig;
            this.addNew = addNew;

            slTabFilter = default;
            collectionvFilterItems = default;

            var regIdString = "";
            var code = "";
            List<string>? regIds;

            // Only a LoadContentEventArgs can carry a code, in AdditionalParameters. Any other
            // EventArgs, or null, leaves code empty.
            if ( e is not default( EventArgs ) && e!.GetType() == typeof( LoadContentEventArgs ) )
            {
                var content = ( LoadContentEventArgs )e;
                if ( !string.IsNullOrEmpty( content!.AdditionalParameters ) )
                {
                    code = content.AdditionalParameters;
                }

            }

            // When addNew is set or a code is present, regIdString stays empty and the login
            // screen is chosen. For example, opening with a code shows the login screen while that
            // code is being registered, even if ids are already stored.
            if ( !addNew && string.IsNullOrEmpty( code ) )
            {
                regIdString = SqlDatabase.getSetting( connection.Gnr, userSetting.SettingType.JalravoRegids, "" );
            }

            // Semicolon-separated ids with blanks dropped and whitespace trimmed. For example,
            // "12; 34;;" gives ["12", "34"], and an empty setting gives an empty list.
            regIds = regIdString.Split( ';', StringSplitOptions.RemoveEmptyEntries )
                .Select( s => s.Trim() )
                .ToList();

            mainGrid = new Grid()
            {
                ColumnSpacing = 0,
                ColumnDefinitions = { new ColumnDefinition() { Width = GridLength.Star } },
                RowDefinitions = { new RowDefinition() { Height = GridLength.Star } }
            };

            // Any stored id leads to the home screen, which can still fall back to the login
            // screen once it finds that every stored id has been removed.
            if ( regIds.Any() )
            {
                // HomeScreen waits for the bins' requests, so it runs on a pool thread and its
                // grid is added on the main thread. A view sized before the grid came sets the
                // list's height again.
                var grid = mainGrid;
                Task.Run( () =>
                {
                    var homeScreen = HomeScreen( regIds );
                    // Adds the grid on the main thread. When a size arrived before the grid did,
                    // curHeight is already above zero and the list height is set once the new
                    // controls have been measured.
                    MainThread.BeginInvokeOnMainThread( () => { grid.Add( homeScreen, 0, 0 ); if ( curHeight > 0 ) _ = WaitForSizeAndSetHeight(); } );
                } );
            }
            else
            {
                // The login screen is built and added at once, because it makes no server calls.
                mainGrid.Add( LoginScreen(), 0, 0 );
            }

            // Proportional bounds (0, 0, 1, 1) with AbsoluteLayoutFlags.All make mainGrid fill the
            // whole root layout.
            alRootLayout = new AbsoluteLayout();
            AbsoluteLayout.SetLayoutBounds( mainGrid, new Microsoft.Maui.Graphics.Rect( 0, 0, 1, 1 ) );
            AbsoluteLayout.SetLayoutFlags( mainGrid, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All );
            alRootLayout.Children.Add( mainGrid );


            AbsoluteLayout.SetLayoutBounds( alRootLayout, new Microsoft.Maui.Graphics.Rect( 0, 0, 1, 1 ) );
            AbsoluteLayout.SetLayoutFlags( alRootLayout, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All );
            this.Content = alRootLayout;

            // Keeps children, such as a list still at its first height request, from drawing
            // outside this view.
            this.IsClippedToBounds = true;

            // A passed-in code is registered after a one-second delay. The busy indicator is
            // switched on from the main thread, and the login itself runs on another task, because
            // LoginWithJalravoCode blocks on the server call.
            if ( !string.IsNullOrEmpty( code ) )
            {
                Task.Factory.StartNew( async () =>
                {
                    await Task.Delay( 1000 );

                    MainThread.BeginInvokeOnMainThread( () => {
                        busyIndicator.setLoading( true );

                        Task.Factory.StartNew( async () => {
                            // qrText is null here, so LoginWithJalravoCode uses the passed code as
                            // it is, without looking for the marker.
                            LoginWithJalravoCode( null, code );
                        } );
                    } );
                } );
            }
        }

        /// <summary>
        /// In addNew mode the back button returns to the list by reloading with addNew false and
        /// reports the press as handled. Otherwise the base class decides.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            if (addNew)
            {
                LoadData(connection, gmdConfig, false);
                return true;
            }
            return base.OnBackButtonPressed();
        }

        public override async Task OnViewDisappeared()
        {
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            base.LayoutChildren( x, y, width, height );
        }

        /// <summary>
        /// Runs on a pool thread from LoadData. It builds the list control, blocks until every
        /// regId's request has finished, drops registrations the server reports with a negative
        /// status, and builds the items and coupon tabs. It returns the login screen when no regId
        /// is left. Otherwise it returns a grid whose tab strip, list and items are attached later
        /// on the main thread.
        /// </summary>
        private Grid HomeScreen( List<string> regIds )
        {
            // A new template set is created on each call and gets this call's Clicked handler and
            // connection.
            templates = new TorreviaTemplates();

            Items = new RangeObservableCollection<itemBase>();

            // Declare and initialize a DXCollectionView object.
            collectionViewList = new TorreviaDXCollectionView
            {
                // Enable item selection within the collection.
                SelectionMode = SelectionMode.Single,
            };

            // Specify the layout for items: use a vertical linear layout (ListLayout) to arrange items in a single column.
            collectionViewList.ItemsLayout = new LinearItemsLayout( ItemsLayoutOrientation.Vertical );
            collectionViewList.BackgroundColor = Colors.Transparent;

            // Subscribe to the SelectionChanged event to respond to user selection changes.
            collectionViewList.SelectionChanged += (object sender, CollectionViewSelectionChangedEventArgs e) =>
            {
                // Clearing the selection right after handling lets the same item be tapped again.
                // Setting it to null raises this handler again, and the null check makes that
                // second call do nothing.
                if ( collectionViewList.SelectedItem != null )
                {
                    var inArg = new ItemTappedEventArgs( collectionViewList.SelectedItem, collectionViewList.SelectedItem, 0 );
                    DoSwitchContent( sender, inArg );
                    collectionViewList.SelectedItem = null;
                }
            };

            // Bind the DXCollectionView to a data source.
            collectionViewList.SetBinding( DXCollectionView.ItemsSourceProperty, new Binding() { Source = Items, Mode = BindingMode.OneTime } );

            // Assign an item template.
            collectionViewList.ItemTemplate = GetTemplate();

            // Starting size taken from the app container. SetCollectionViewHeight replaces it once
            // the real heights are known.
            collectionViewList.WidthRequest = (int) LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;
            collectionViewList.HeightRequest = ( int )LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor;

            templates.connection = connection;

            templates.Clicked += ( object s, EventArgs e ) =>
            {
                // Tap events open a detail view, and ActionLoad events carrying a jalravoItem
                // delete or rename it. Every other event is passed on unchanged.
                if ( e != null && e.GetType() == typeof( ItemTappedEventArgs ) )
                {
                    DoSwitchContent( s, e );
                }
                else if ( e != null && e.GetType() == typeof( ActionLoadEventArgs ) )
                {
                    ActionLoadEventArgs? al = ( ActionLoadEventArgs )e;
                    // An ActionLoad event without an ActionValue, or with an action other than
                    // delete or modify, is dropped.
                    if ( al.ActionValue != default( object ) )
                    {
                        if ( al.ActionValue.GetType() == typeof( jalravoItem ) )
                        {
                            if ( al.TypeOfAction == ActionType.DelJalravoItem )
                            {
                                // The second argument true makes ModifyOrDeleteJalravoItem send a
                                // delete instead of a rename.
                                ModifyOrDeleteJalravoItem( ( jalravoItem )al.ActionValue, true );
                            }
                            else if ( al.TypeOfAction == ActionType.ModifyJalravoItem )
                            {
                                ModifyOrDeleteJalravoItem( ( jalravoItem )al.ActionValue );
                            }
                        }
                    }
                }
                else
                {
                    // Other events, such as web or sheet requests from the templates, are passed
                    // on unchanged to the host.
                    OnSwitchContent( s, e );
                }
            };

            jalravoItems = new List<jalravoItem>();
            bonusPraemienList = new List<jsonBonusPraemienlist>();

            List<jsonJalravo> jalravoEntities = new();

            // A ConcurrentBag because several tasks add to it at once. Its order is not fixed, so
            // the order of items, and the numbers in default names, can differ from one load to
            // the next.
            var allResults = new ConcurrentBag<jsonJalravo>();
            var tasks = new List<Task>();

            foreach (var regid in regIds)
            {
                // One request per regId, all running at the same time.
                tasks.Add(Task.Run(async () => {
                    var result = await connection.getDataList<jsonJalravo>(
                        Gem2GoHttpConnection.Gem2GoFunktion.jalravoscanlist.ToString(),
                        new KeyValuePair<string, string>("deviceId", Uri.EscapeDataString(Gem2GoHttpConnection.AppUniqueDeviceId ?? Gem2GoHttpConnection.DeviceRegistrationId)),
                        new KeyValuePair<string, string>("regid", regid.ToString())
                    );
                    // A null result adds nothing for that regId.
                    if (result != null)
                    {
                        foreach (var item in result)
                        {
                            allResults.Add(item);
                        }
                    }
                }));
            }

            // Blocks this pool thread until every request has finished. If any request throws,
            // WaitAll throws an AggregateException, and the rest of HomeScreen does not run.
            Task.WaitAll(tasks.ToArray());
            jalravoEntities = allResults.ToList();

            if (jalravoEntities != null && jalravoEntities.Any())
            {
                // Entries whose status is below zero are treated as registrations that no longer
                // exist. Their regId is removed from the stored JalravoRegids setting, from the
                // in-memory regIds list and from the fetched entities, so they are not shown and
                // are not requested again.
                var deleteRegIds = jalravoEntities.Where(w => w.status < 0)
                    .Select(s => s.regId.ToString()).Distinct().ToList();

                if (deleteRegIds != null && deleteRegIds.Any())
                {
                    foreach (var rId in deleteRegIds)
                    {
                        // The setting is read again on each pass, so every removal works on the
                        // result of the one before.
                        var regidString = SqlDatabase.getSetting(connection.Gnr, userSetting.SettingType.JalravoRegids, "");
                        var localRegIds = regidString.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                        .Select(s => s.Trim())
                                        .ToList();

                        // The stored setting is written only when the id is actually in it. The
                        // in-memory list and the entities are pruned in either case.
                        if (localRegIds.Any(a => a == rId))
                        {
                            localRegIds.Remove(rId);
                            regidString = string.Join(";", localRegIds);
                            SqlDatabase.setSetting(connection.Gnr, userSetting.SettingType.JalravoRegids, regidString);
                        }

                        regIds.Remove(rId);
                        // Removes all of that registration's entries, including any with a
                        // non-negative status.
                        jalravoEntities.RemoveAll(r => r.regId.ToString() == rId);
                    }
                }
            }

            if ( !regIds.Any() )
            {
                // Every stored id was removed, so the login screen is returned in place of the
                // list. LoadData's callback adds it to mainGrid.
                return LoginScreen();
            }
            
            if ( jalravoEntities != null && jalravoEntities.Any() )
            {
                // Local icon choices are stored as "regId-icon" entries separated by ';'. For
                // example, "12-A;34-B" gives item 12 the icon A.
                var localIconsRegIds = SqlDatabase.getSetting( connection.Gnr, userSetting.SettingType.JalravoRegidsIcons, "" )
                    .Split( ';', StringSplitOptions.RemoveEmptyEntries )
                                    .Select( s => s.Trim() )
                                    .ToList();

                // index counts every listed entry, starting at 1. Entries named "", "Garten", ""
                // therefore become "<label> 1", "Garten" and "<label> 3".
                var index = 1;
                foreach ( var entity in jalravoEntities.Where( w => w.status >= 0 ) )
                {
                    var sni = new jalravoItem();
                    sni.loadFromJson( connection.Gnr, true, entity );
                    if ( string.IsNullOrEmpty( sni.Bezeichnung ) )
                    {
                        sni.Bezeichnung = AppResourceTexts.lblJalravoTonne + " " + index.ToString();
                    }

                    // The '-' keeps ids apart. RegId 1 looks for "1-" and does not match "12-A".
                    if ( localIconsRegIds.Any( a => a.StartsWith( sni.RegId + "-" ) ) )
                    {
                        var iconRegIdLocal = localIconsRegIds.FirstOrDefault( a => a.StartsWith( sni.RegId + "-" ) );
                        try
                        {
                            // Takes everything after the first '-'. If this throws, the catch
                            // leaves FontChar as loadFromJson set it.
                            sni.FontChar = iconRegIdLocal.Substring( iconRegIdLocal.IndexOf( '-' ) + 1 );
                        }
                        catch { }
                    }

                    jalravoItems.Add( sni );
                    index++;
                }
            }

            if (bonusCouponList != null && bonusCouponList.Count > 0)
            {
                bonusCouponList.ForEach(f => { f.Funktion = Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass; });
                bonusPraemienList.AddRange(bonusCouponList);
            }

            if (bonusPraemienList != null)
            {
                foreach (var bonusCoupon in bonusPraemienList)
                {
                    // Keeps the first gslist entry's name, number and place on the coupon, then
                    // narrows gslist to the entries with that same onrAsInt. For example, numbers
                    // 5, 8, 5 leave the two entries with 5.
                    if (bonusCoupon.gslist != null && bonusCoupon.gslist.Any())
                    {
                        int onr = int.MinValue;
                        int onrGnr = int.MinValue;
                        string ort = null;

                        bonusCoupon.GelbeseiteName = bonusCoupon.gslist.FirstOrDefault().bez;

                        if (onr == int.MinValue)
                            bonusCoupon.GelbeseiteOnr = bonusCoupon.gslist.FirstOrDefault().onrAsInt;

                        if (onrGnr == int.MinValue)
                            bonusCoupon.GelbeseiteOnrGnr = bonusCoupon.gslist.FirstOrDefault().onrGnrAsInt;

                        if (ort == null)
                            bonusCoupon.GelbeseiteOrt = bonusCoupon.gslist.FirstOrDefault().adrort;

                        bonusCoupon.gslist = bonusCoupon.gslist.Where(w => w.onrAsInt == bonusCoupon.GelbeseiteOnr).ToList();
                    }
                }
            }

            // Each coupon becomes a display item with the reminder switched off.
            CouponData = new List<bonusPraemienItem>();
            foreach (var jCoupon in bonusPraemienList)
            {
                bonusPraemienItem pItem = new bonusPraemienItem(connection, false);
                pItem.loadFromJson(connection.Gnr, true, jCoupon);
                pItem.HasReminder = false;
                CouponData.Add(pItem);
            }            

            // Tabs exist only when there are coupons. The first tab, for the items, starts active
            // in the secondary colour and is stored as gItem. The coupon tab starts inactive.
            feedHeaderFilter.Clear();            
            gItem = null;
            if (CouponData.Count > 0)
            {
                feedHeaderFilter.Add(new groupTabItem(AppResourceTexts.lblJalravoMuelleimer, null, Gem2GoHttpConnection.Gem2GoFunktion.undefined) { TextColor = ThemeColor.Instance.ColorSecondary, EnableColor = ThemeColor.Instance.ColorSecondary, IsOn = true });
                feedHeaderFilter.Add(new groupTabItem(AppResourceTexts.lblCoupons, null, Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass) { TextColor = ThemeColor.Instance.ColorBody1Dark, EnableColor = Colors.Transparent });
                gItem = feedHeaderFilter.FirstOrDefault();
            }


            // Row 0 is the header, row 1 the tab strip, row 2 the list, which takes the remaining
            // height, and row 3 the add button.
            var grid = new Grid() { ColumnSpacing = 0, ColumnDefinitions = { new ColumnDefinition() { Width = GridLength.Star } }, RowDefinitions = { new RowDefinition() { Height = GridLength.Auto }, new RowDefinition() { Height = GridLength.Auto }, new RowDefinition() { Height = GridLength.Star }, new RowDefinition() { Height = GridLength.Auto } } };

            lblHeaderProfil = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle, null, false);
            lblHeaderProfil.Text = AppResourceTexts.lblJalravoMeineMuelleimer;
            lblHeaderProfil.HorizontalTextAlignment = TextAlignment.Center;
            grid.Add( lblHeaderProfil, 0, 0 );

            slNew = new VerticalStackLayout();
            slNew.Padding = new Thickness( LayoutSettings.getLayoutHeight( LayoutSettings.LayoutHeight.FeedSpacing16 ), 0 );
            TorreviaIconButton btNewJalravoItem = new TorreviaIconButton(AppResourceTexts.lblJalravoTonneHinzufuegen, FontAwesome.FAQrcode, null, null, null);
            btNewJalravoItem.Padding = new Thickness(0d, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
            // Adding another item rebuilds the view in addNew mode, which shows the login screen
            // with the QR scanner. The back button returns to the list.
            btNewJalravoItem.Tapped += ( object s, TappedEventArgs e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    LoadData(connection, gmdConfig, true, null);
                });
            };
            slNew.Children.Add(btNewJalravoItem);
            grid.Add( slNew, 0, 3 );

            // Everything that touches the control tree or the bound collections is done on the
            // main thread. The list is filled only after it has been placed in the grid.
            MainThread.BeginInvokeOnMainThread(() => {
                
                if (feedHeaderFilter != null && feedHeaderFilter.Count > 0)
                {
                    slTabFilter = new StackLayout();

                    slTabFilter.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));

                    collectionvFilterItems = new TorreviaCollectionView();
                    collectionvFilterItems.HorizontalOptions = LayoutOptions.Start;
                    collectionvFilterItems.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal);
                    collectionvFilterItems.ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems;
                    collectionvFilterItems.ItemsUpdatingScrollMode = Microsoft.Maui.Controls.ItemsUpdatingScrollMode.KeepScrollOffset;
                    collectionvFilterItems.SetBinding(TorreviaCollectionView.ItemsSourceProperty, new Binding() { Source = feedHeaderFilter, Mode = BindingMode.OneTime });
                    // The strip is as wide as the container minus the strip's left and right
                    // padding.
                    collectionvFilterItems.WidthRequest = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - slTabFilter.Padding.HorizontalThickness);
                    collectionvFilterItems.BackgroundColor = Colors.Transparent;
                    collectionvFilterItems.SelectionChanged += (object sender, SelectionChangedEventArgs e) =>
                    {
                        if (collectionvFilterItems.SelectedItem != null)
                        {
                            // A selection that is not a groupTabItem keeps the earlier gItem, and
                            // the list is still rebuilt from it.
                            if (collectionvFilterItems.SelectedItem.GetType() == typeof(groupTabItem))
                            {
                                gItem = (groupTabItem)collectionvFilterItems.SelectedItem;
                            }

                            collectionvFilterItems.SelectedItem = null;

                            // Every tab's IsOn flag is updated before FilteredList runs, because
                            // FilteredList picks its source by reading IsOn.
                            Items.Clear();

                            if (gItem != null)
                            {
                                foreach (groupTabItem item in feedHeaderFilter)
                                {
                                    if (item == gItem)
                                    {
                                        item.TextColor = ThemeColor.Instance.ColorSecondary;
                                        item.EnableColor = ThemeColor.Instance.ColorSecondary;
                                        item.IsOn = true;
                                    }
                                    else
                                    {
                                        item.TextColor = ThemeColor.Instance.ColorBody1Dark;
                                        item.EnableColor = Colors.Transparent;
                                        item.IsOn = false;
                                    }
                                }

                                Items.AddRange(FilteredList(), NotifyCollectionChangedAction.Add);
                            }
                        }
                    };
                    collectionvFilterItems.ItemTemplate = templates.TabTemplate(false);
                    // Twice the tab header font size plus a 12-step spacing. For example, a font
                    // size of 16 and a spacing of 12 give 2 × 16 + 12 = 44.
                    collectionvFilterItems.HeightRequest = (int)((2 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTabViewHeader, null, false).FontSize) + LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12));

                    slTabFilter.Children.Add(collectionvFilterItems);

                    grid.Add(slTabFilter, 0, 1);
                }
                
                // The list goes into row 2 in both cases, and the default item list is loaded
                // whether or not tabs exist.
                grid.Add(collectionViewList, 0, 2);
                Items.AddRange(jalravoItems, NotifyCollectionChangedAction.Add);
            });

            return grid;
        }

        /// <summary>
        /// Builds three rows: the title and intro with an info icon, a centred round icon with the
        /// scan hint, and the optional consent switch with the scan button.
        /// </summary>
        private Grid LoginScreen()
        {
            Grid grid = new Grid() { ColumnSpacing = 0, ColumnDefinitions = { new ColumnDefinition() { Width = GridLength.Star } }, RowDefinitions = { new RowDefinition() { Height = GridLength.Auto }, new RowDefinition() { Height = GridLength.Star }, new RowDefinition() { Height = GridLength.Auto } } };

            // Two columns: the texts take the remaining width, and the info icon takes only the
            // width it needs and spans both text rows.
            Grid grid2 = new Grid()
            {
                ColumnSpacing = 0,
                ColumnDefinitions = { new ColumnDefinition() { Width = GridLength.Star }, new ColumnDefinition() { Width = GridLength.Auto } },
                RowDefinitions = { new RowDefinition() { Height = GridLength.Auto }, new RowDefinition() { Height = GridLength.Auto } },
                RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
                Padding = new Thickness( LayoutSettings.getLayoutHeight( LayoutSettings.LayoutHeight.FeedSpacing16 ), LayoutSettings.getLayoutHeight( LayoutSettings.LayoutHeight.FeedSpacing16 ) )
            };


            TextLabel lblHeaderProfil = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle, null, false);
            lblHeaderProfil.Text = Tools.JalravoWorldName;
            lblHeaderProfil.HorizontalTextAlignment = TextAlignment.Center;
            grid2.Add(lblHeaderProfil, 0, 0);


            TextLabel lblIntroHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIntroHeader, null, false);
            lblIntroHeader.Text = Tools.instanceConfig.MobileName;
            lblIntroHeader.HorizontalTextAlignment = TextAlignment.Center;
            grid2.Add(lblIntroHeader, 0, 1);


            FontAwesomeIconTextLabel lblInfo = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLabelListInfoKalender);
            lblInfo.Text = FontAwesome.FAInfoCircle;
            lblInfo.FontSize = (int)lblHeaderProfil.FontSize;
            lblInfo.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0);
            // Font size plus horizontal padding plus 2. For example, 24 + (8 + 8) + 2 = 42.
            lblInfo.WidthRequest = lblInfo.FontSize + lblInfo.Padding.HorizontalThickness + 2;
            lblInfo.HorizontalTextAlignment = TextAlignment.Center;
            lblInfo.HorizontalOptions = LayoutOptions.Center;
            lblInfo.VerticalOptions = LayoutOptions.Center;
            lblInfo.VerticalTextAlignment = TextAlignment.Center;
            var tgrInfo = new TapGestureRecognizer();
            // Shows the welcome text as HTML in a full-screen bottom sheet titled with the
            // information label.
            tgrInfo.Tapped += (s, e) =>
            {

                VerticalStackLayout vlMain = new();
                vlMain.Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop);
                vlMain.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0);

                var txtInfo = AppResourceTexts.lblJalravoWelcomeText;

                TorreviaWebView webView = new TorreviaWebView(false, false, false, null) { RefreshWebView = true };
                webView.HtmlBodyContent = txtInfo;
                vlMain.Children.Add(webView);

                OnSwitchContent(this, new LoadBottomFullscreenSheetEventArgs() { Meldung = AppResourceTexts.lblJalravoInformation, Content = vlMain });
            };
            lblInfo.GestureRecognizers.Add(tgrInfo);
            grid2.Add(lblInfo, 1, 0);
            Grid.SetRowSpan(lblInfo, 2);


            grid.Add(grid2, 0, 0);


            FontAwesomeIconTextLabel lblDeleteIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction);


            Grid grScanReasonLayout = new Grid() { RowSpacing = 0, ColumnSpacing = 0, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)), RowDefinitions = new RowDefinitionCollection() { new RowDefinition() { Height = GridLength.Auto }, new RowDefinition() { Height = GridLength.Auto } }, ColumnDefinitions = new ColumnDefinitionCollection() { new ColumnDefinition() { Width = GridLength.Star } } };
            grScanReasonLayout.RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);
            var cmDelete = new SelveRo();
            cmDelete.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary300"));
            cmDelete.VerticalOptions = LayoutOptions.FillAndExpand;
            cmDelete.HorizontalOptions = LayoutOptions.FillAndExpand;

            // The icon comes from the menu tile whose function is jalravowelt. If there is no such
            // tile, or it has no icon, the trash-can icon is used.
            var jalravoMenu = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.jalravowelt)!;
            
            if (jalravoMenu != null)
            {
                lblDeleteIcon.Text = string.IsNullOrEmpty(jalravoMenu.FontChar) ? FontAwesome.FATrashCan : jalravoMenu.FontChar;
            }
            else
            {
                lblDeleteIcon.Text = FontAwesome.FATrashCan;
            }
            

            // The icon is 15% of the container width, and the circle is twice the icon size with
            // half that as its radius. For example, a width of 400 gives an icon of 60, a circle
            // of 120 and a radius of 60.
            lblDeleteIcon.FontSize = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.15;
            cmDelete.WidthRequest = cmDelete.HeightRequest = lblDeleteIcon.FontSize * 2;
            cmDelete.Radius = cmDelete.WidthRequest / 2;
            lblDeleteIcon.VerticalOptions = LayoutOptions.Center;
            lblDeleteIcon.HorizontalOptions = LayoutOptions.Center;
            lblDeleteIcon.HorizontalTextAlignment = TextAlignment.Center;
            lblDeleteIcon.VerticalTextAlignment = TextAlignment.Center;
            cmDelete.Content = lblDeleteIcon;
            grScanReasonLayout.Add(cmDelete, 0, 0);

            var txtBezeichnung = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIntroHeader, null, false);
            txtBezeichnung.Text = AppResourceTexts.lblJalravoScanHinweis;
            grScanReasonLayout.Add(txtBezeichnung, 0, 1);

            grid.Add(grScanReasonLayout, 0, 1);

            VerticalStackLayout vlButtomLayout = new VerticalStackLayout();
            vlButtomLayout.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
            vlButtomLayout.Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);


            string jalravoPrivacy = "";
            // The privacy target comes from the first jalravo entry of the first world. If none
            // exists, the consent switch is hidden and scanning is allowed without it.
            if (Tools.jsonConfig.worlds != null && Tools.jsonConfig.worlds.Any() && Tools.jsonConfig.worlds[0].jalravo != null && Tools.jsonConfig.worlds[0].jalravo.Any())
            {
                var jWorld = Tools.jsonConfig.worlds[0].jalravo[0];
                jalravoPrivacy = jWorld.privacy;
            }

            Grid grJalravoPrivacyLayout = new Grid() { ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), ColumnDefinitions = new ColumnDefinitionCollection() { new ColumnDefinition() { Width = GridLength.Auto }, new ColumnDefinition() { Width = GridLength.Star } }, RowDefinitions = new RowDefinitionCollection() { new RowDefinition() { Height = GridLength.Star } } };

            Switch swDatenschutz = new Switch();
            swDatenschutz.HorizontalOptions = LayoutOptions.End;
            swDatenschutz.SetBinding(Switch.OnColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary500"));            
            swDatenschutz.SetBinding(Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
            // The thumb colour follows the switch: ColorPrimary when on and ColorPrimary900 when
            // off.
            swDatenschutz.Toggled += (s, e) => {
                if (e.Value == true)
                {
                    swDatenschutz.SetBinding(Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                }
                else
                {
                    swDatenschutz.SetBinding(Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary900"));
                }
            };
            // Starts with the off colour, since a new switch is not toggled.
            swDatenschutz.SetBinding(Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary900"));

            swDatenschutz.VerticalOptions = LayoutOptions.StartAndExpand;
            swDatenschutz.HorizontalOptions = LayoutOptions.StartAndExpand;
            grJalravoPrivacyLayout.Add(swDatenschutz, 0, 0);

            var txtPrivacy = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText, null, false);
            txtPrivacy.Text = AppResourceTexts.lblJalravoDatenschutzZustimmung;
            txtPrivacy.TextDecorations = TextDecorations.Underline;            
            txtPrivacy.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorSecondary"));
            var privacyClick = new TapGestureRecognizer();
            privacyClick.Tapped += (s, e) =>
            {
                // A target that starts with "http" is opened as a web page. The check is
                // case-sensitive. Any other value is treated as the onr of an extra page in the
                // current Gnr.
                if (jalravoPrivacy.StartsWith("http"))
                {
                    OnSwitchContent(this, new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = jalravoPrivacy });
                }
                else
                {
                    zusatzseiteItem zsItem = new zusatzseiteItem() { onr = jalravoPrivacy, Gnr = connection.Gnr };
                    OnSwitchContent(this, new LoadContentEventArgs() { Target = SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.zusatzseite, SourceItemData = zsItem });
                }                
            };
            txtPrivacy.GestureRecognizers.Add(privacyClick);
            grJalravoPrivacyLayout.Add(txtPrivacy, 1, 0);
            // The consent row is shown only when a privacy target exists. The scan check below
            // relies on the same empty test.
            if (!string.IsNullOrEmpty(jalravoPrivacy))
            {
                vlButtomLayout.Children.Add(grJalravoPrivacyLayout);
            }

            TorreviaIconButton btScanner = new TorreviaIconButton( AppResourceTexts.lblScanQrCode, FontAwesome.FAQrcode, null, null, null );
            btScanner.Padding = new Thickness( 0, LayoutSettings.getLayoutHeight( LayoutSettings.LayoutHeight.FeedSpacing8 ) );
            btScanner.Tapped += ( s, e ) =>
            {
                // Scanning is allowed when there is no privacy target, or when the switch is on.
                // Otherwise an error dialog asks the user to accept the terms.
                if ( string.IsNullOrEmpty( jalravoPrivacy ) || swDatenschutz.IsToggled )
                {
                    StartQrCodeScanner();
                }
                else
                {
                    App.GetMessageBoxDialog( AppResourceTexts.dlgTitleError, AppResourceTexts.errAcceptTerms, MessageBoxButtons.Ok, null );
                }
            };
            vlButtomLayout.Children.Add(btScanner);

            grid.Add(vlButtomLayout, 0, 2);

            return grid;
        }

        /// <summary>
        /// When CheckPermission returns true, the scanner sheet opens at once. When it returns
        /// false, nothing opens here, and the callback calls this method again if it gets allowed
        /// as true, which repeats the check.
        /// </summary>
        private void StartQrCodeScanner()
        {
            if (CheckPermission( new[] { AppPermission.Camera }, true, allowed => {
                if ( allowed )
                {
                    StartQrCodeScanner();
                }
            }))
            {
                // Container height minus two bar heights, and minus the bottom safe area on iOS.
                // For example, 800 − 2 × 56 = 688, and 688 − 34 = 654.
                var sheetHeight = LayoutDimensions.Instance.appContainerHeight - 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBottomBar);
                if (DeviceInfo.Platform == DevicePlatform.iOS && Tools.safeArea.Bottom > 0)
                {
                    sheetHeight -= Tools.safeArea.Bottom;
                }

                qrScanView scanView = new qrScanView(sheetHeight, true);
                scanView.HeightRequest = sheetHeight;
                scanView.SwitchContent += (s, e) =>
                {
                };
                scanView.GoBack += (s, e) =>
                {
                };

                scanView.LoadDetailData(null);

                // Detection is wired after LoadDetailData, and the reader view is passed along so
                // the handler can switch its camera off.
                scanView.cameraBarcodeReaderView.OnDetectionFinished += (s, e) => {
                    BarcodesDetected(s, e, scanView.cameraBarcodeReaderView);
                };

                OnSwitchContent(this, new LoadBottomFullscreenSheetEventArgs() { Meldung = AppResourceTexts.lblQrScanner, Content = scanView, DisableScrollView = true });
            }
        }

        /// <summary>
        /// Raises MenuItemClicked with this view as sender. It does nothing when there are no
        /// subscribers.
        /// </summary>
        public void OnMenuItemClicked(MenuItemClickedEventArgs menuItemClickedEventArgs)
        {
            MenuItemClicked?.Invoke(this, menuItemClickedEventArgs);
        }

        /// <summary>
        /// Handles one detection event. It returns early on an empty result or a camera that is
        /// already off, so once the first code switches the camera off, later detections from the
        /// same scanner are ignored.
        /// </summary>
        private void BarcodesDetected(object sender, BarcodeScanning.OnDetectionFinishedEventArg e, BarcodeScanning.CameraView scanner)
        {
            if (e == null || e.BarcodeResults == null || e.BarcodeResults.Count <= 0 || !scanner.CameraEnabled)
                return;

            scanner.CameraEnabled = false;

            MainThread.BeginInvokeOnMainThread(() => { OnSwitchContent(this, new LoadBottomFullscreenSheetEventArgs()); });

            // Only the first result is used. It is wrapped in a ZXing.Result with no points and
            // the QR_CODE format, whatever format was detected.
            var resultNative = e.BarcodeResults.FirstOrDefault();
            var resultPoints = new List<ZXing.ResultPoint>();
            ZXing.Result res = new ZXing.Result(resultNative.RawValue, resultNative.RawBytes, resultPoints.ToArray(), ZXing.BarcodeFormat.QR_CODE);

            MainThread.BeginInvokeOnMainThread(() => {
                // An empty text is skipped. A null text passes this check, and
                // LoginWithJalravoCode then finds no code and shows the failure dialog.
                if (res != null && res.Text != "")
                {
                    var resultText = res.Text;

                    busyIndicator.setLoading(true);

                    Task.Factory.StartNew( async () => {
                        LoginWithJalravoCode(resultText, null);
                    } );
                }
            });
        }

        /// <summary>
        /// Runs off the main thread and blocks on the registration request through .Result. A QR
        /// text takes precedence over paramCode. Every outcome goes back to the main thread to hide
        /// the busy indicator and either reload or show the failure dialog.
        /// </summary>
        private void LoginWithJalravoCode( string? qrText, string? paramCode)
        {
            var code = "";

            try
            {
                // The code is the text after "jalravowelt_" up to the next '/', or to the end of
                // the text. For example, ".../jalravowelt_AB12/x" gives "AB12". The Contains check
                // is case-sensitive, but IndexOf is not. A QR code without the marker gives no
                // code, and the login fails with the error dialog.
                if ( qrText != null && qrText.Contains( "jalravowelt_" ) )
                {
                    string searchString = "jalravowelt_";
                    int startIndex = qrText.IndexOf( searchString, StringComparison.OrdinalIgnoreCase );

                    if ( startIndex >= 0 )
                    {
                        int codeStartIndex = startIndex + searchString.Length;
                        int codeEndIndex = qrText.IndexOf( '/', codeStartIndex );

                        if ( codeEndIndex > -1 )
                        {
                            code = qrText.Substring( codeStartIndex, codeEndIndex - codeStartIndex );
                        }
                        else
                        {
                            code = qrText.Substring( codeStartIndex );
                        }
                    }
                }
                else if ( paramCode != null )
                {
                    code = paramCode;
                }

                List<jsonStatusResponse>? statusResponse = null;

                // An empty code sends no request, so statusResponse stays null and the failure
                // dialog follows.
                if ( !string.IsNullOrEmpty( code ) )
                {
                    // The code is URL-decoded before it is sent. For example, "AB%2012" is sent as
                    // "AB 12".
                    statusResponse = connection.registerJalravoUser( System.Net.WebUtility.UrlDecode( code ) ).Result;                    
                }

                if ( statusResponse != null && statusResponse.Any() )
                {
                    // A positive status is itself the new registration id. For example, status 42
                    // stores "42". Zero or a negative status leads to the failure dialog.
                    if ( statusResponse[0].status > 0 )
                    {
                        var regId = statusResponse[0].status;

                        var regIds = SqlDatabase.getSetting( connection.Gnr, userSetting.SettingType.JalravoRegids, "" );
                        var regIdList = regIds.Split( ';', StringSplitOptions.RemoveEmptyEntries )
                                        .Select( s => s.Trim() )
                                        .ToList();

                        LoadBottomInfoSheetEventArgs? infoSheet = default;
                        // An id that is already stored is not added again and gets no success
                        // sheet, but the view still reloads.
                        if ( !regIdList.Any( a => a == regId.ToString() ) )
                        {
                            regIdList.Add( regId.ToString() );
                            regIds = string.Join( ";", regIdList );
                            SqlDatabase.setSetting( connection.Gnr, userSetting.SettingType.JalravoRegids, regIds );
                            infoSheet = new LoadBottomInfoSheetEventArgs() { IgnoreUserTapped = true, Meldung = AppResourceTexts.lblJalravoSuccess, FAMeldungIcon = FontAwesome.FACheckCircle, AutoHide = true };
                        }

                        MainThread.BeginInvokeOnMainThread( () =>
                        {
                            if ( infoSheet != default)
                            {
                                OnSwitchContent(this, infoSheet );
                            }
                            
                            // Reloads with addNew false, so the view shows the list, which now
                            // includes the new id.
                            LoadData( connection, gmdConfig, false );
                            busyIndicator.setLoading( false );
                        } );
                    }
                    else
                    {
                        MainThread.BeginInvokeOnMainThread( () =>
                        {
                            busyIndicator.setLoading( false );
                            App.GetMessageBoxDialog( AppResourceTexts.dlgTitleError, AppResourceTexts.lblJalravoAnmeldungFehlgeschlagen, MessageBoxButtons.Ok, null );
                        } );
                    }
                }
                else
                {
                    MainThread.BeginInvokeOnMainThread( () =>
                    {
                        busyIndicator.setLoading( false );
                        App.GetMessageBoxDialog( AppResourceTexts.dlgTitleError, AppResourceTexts.lblJalravoAnmeldungFehlgeschlagen, MessageBoxButtons.Ok, null );
                    } );
                }
            }
            catch (Exception e)
            {
                Logger.Log( "GEM2GO: Jalravo QR code parsing failed: " + e.ToString() );

                MainThread.BeginInvokeOnMainThread( () =>
                {
                    busyIndicator.setLoading( false );
                    App.GetMessageBoxDialog( AppResourceTexts.dlgTitleError, AppResourceTexts.lblJalravoAnmeldungFehlgeschlagen, MessageBoxButtons.Ok, null );
                } );
            }
        }

        /// <summary>
        /// Chooses the list source by the tab whose IsOn is set. The coupon tab gives CouponData,
        /// and any other tab, or no tabs at all, gives jalravoItems.
        /// </summary>
        private IEnumerable<itemBase> FilteredList()
        {
            if ( feedHeaderFilter != null && feedHeaderFilter.Count > 0 )
            {
                var aktivItem = feedHeaderFilter.FirstOrDefault( f => f.IsOn );
                if ( aktivItem.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass )
                {
                    return CouponData;
                }
                else
                {
                    return jalravoItems;
                }
            }
            else
            {
                return jalravoItems;
            }
        }

        /// <summary>
        /// Builds the selector once and reuses it. It gets one list template for items and three
        /// coupon templates, one each for landscape, portrait and square images.
        /// </summary>
        protected DataTemplate GetTemplate()
        {
            if ( templateSelector == null )
            {
                templateSelector = new JalravoDataTemplateSelector();

                templateSelector.BasicListTemplateSquare = templates.JalravoStartTemplate();
                templateSelector.BonusTemplate = templates.BonusTemplate( ImgApect.Landscape, false, true, false, false, false );
                templateSelector.BonusTemplatePortrait = templates.BonusTemplate( ImgApect.Portrait, true, false, false, false, true );
                templateSelector.BonusTemplateSquare = templates.BonusTemplate( ImgApect.Square, true, false, false, false, true );
            }

            return templateSelector;
        }

        /// <summary>
        /// Reacts only to a positive size that differs from the stored one. It stores the new size,
        /// then polls every 5 ms on a background task until mainGrid and each existing header, tab
        /// strip and add-button stack have a height, and then sets the list height.
        /// </summary>
        protected override void OnSizeAllocated( double width, double height )
        {
            base.OnSizeAllocated( width, height );

            if ( curWidth != width || curHeight != height )
            {
                if ( width > 0 && height > 0 )
                {
                    curWidth = width;
                    curHeight = height;

                    Task.Factory.StartNew( async () => {
                        while ( mainGrid.Height <= 0
                        || ( lblHeaderProfil != null && lblHeaderProfil.Height <= 0 )
                        || ( slTabFilter != null && slTabFilter.Height <= 0 )
                        || ( slNew != null && slNew.Height <= 0 ) )
                        {
                            await Task.Delay( 5 );
                        }

                        SetCollectionViewHeight();

                        // GotSize is set only after the height request has been queued.
                        GotSize = true;
                    } );
                }
            }
        }

        /// <summary>
        /// The list takes the full width. Its height is the view height minus the heights of the
        /// header, tab strip and add-button stack, counting only the ones that have a parent. For
        /// example, 700 − 40 − 60 − 56 = 544.
        /// </summary>
        private void SetCollectionViewHeight()
        {
            MainThread.BeginInvokeOnMainThread(() => {
                if (collectionViewList != null)
                {
                    collectionViewList.WidthRequest = (int)(curWidth);
                    var calcHeightRequest = (int)curHeight;
                    if (slTabFilter != null && slTabFilter.Parent != null)
                    {
                        // Each height is cut to an int before it is subtracted, so fractional
                        // parts are dropped one by one.
                        calcHeightRequest -= (int)slTabFilter.Height;
                    }
                    if (lblHeaderProfil != null && lblHeaderProfil.Parent != null)
                    {
                        calcHeightRequest -= (int)lblHeaderProfil.Height;
                    }
                    if (slNew != null && slNew.Parent != null)
                    {
                        calcHeightRequest -= (int)slNew.Height;
                    }

                    collectionViewList.HeightRequest = calcHeightRequest;
                }
            });
        }

        /// <summary>
        /// Sends the item's name and the delete flag to the server on a background task. A delete
        /// that comes back with status zero or above removes the id from the stored setting and
        /// reloads the view. The else branch runs for every rename, and also for a delete whose
        /// response is empty or negative. It stores the item's icon locally and requests that id's
        /// scan list again.
        /// </summary>
        private void ModifyOrDeleteJalravoItem( jalravoItem item, bool delete = false )
        {
            busyIndicator.setLoading( true );
            Task.Factory.StartNew( async () =>
           {
               try
               {
                   // Blocks this task on the server call. An exception here goes to the catch,
                   // which only logs it.
                   List<jsonStatusResponse>? status = connection.updateJalravoRfId( item.RegId, item.Bezeichnung, delete ).Result;
                   if ( delete && status != null && status.Any() && status[0].status >= 0 )
                   {
                       var regIds = SqlDatabase.getSetting( connection.Gnr, userSetting.SettingType.JalravoRegids, "" );
                       var regIdList = regIds.Split( ';', StringSplitOptions.RemoveEmptyEntries )
                                       .Select( s => s.Trim() )
                                       .ToList();

                       if ( regIdList.Any(a => a == item.RegId.ToString()))
                       {
                           regIdList.Remove( item.RegId.ToString());
                           regIds = string.Join( ";", regIdList );
                           SqlDatabase.setSetting( connection.Gnr, userSetting.SettingType.JalravoRegids, regIds );
                       }
                       
                       MainThread.BeginInvokeOnMainThread( () =>
                       {
                           LoadData( connection, gmdConfig, false );
                       } );
                   }
                   else
                   {
                       var localIconsRegIds = SqlDatabase.getSetting( connection.Gnr, userSetting.SettingType.JalravoRegidsIcons, "" )
                                        .Split( ';', StringSplitOptions.RemoveEmptyEntries )
                                        .Select( s => s.Trim() )
                                        .ToList();
                       // Replaces the id's icon entry. For example, "12-A;34-B" with item 12 and
                       // icon C becomes "34-B;12-C".
                       if ( localIconsRegIds.Any( a => a.StartsWith( item.RegId.ToString() + "-" ) ) )
                       {
                           var iconRegIdLocal = localIconsRegIds.FirstOrDefault( a => a.StartsWith( item.RegId.ToString() + "-" ) );
                           localIconsRegIds.Remove( iconRegIdLocal );
                       }
                       localIconsRegIds.Add( item.RegId.ToString() + "-" + item.FontChar );
                       SqlDatabase.setSetting( connection.Gnr, userSetting.SettingType.JalravoRegidsIcons, string.Join( ";", localIconsRegIds ) );

                       // The extra true argument goes to getDataList, and the returned list is not
                       // used. The list on screen is not rebuilt here.
                       await connection.getDataList<jsonJalravo>( Gem2GoHttpConnection.Gem2GoFunktion.jalravoscanlist.ToString(), true,
                       new KeyValuePair<string, string>( "deviceId", Uri.EscapeDataString( Gem2GoHttpConnection.AppUniqueDeviceId ?? Gem2GoHttpConnection.DeviceRegistrationId ) ),
                           new KeyValuePair<string, string>( "regid", item.RegId.ToString() ) );
                   }
               }
               catch ( Exception e )
               {
                   Logger.Log( "GEM2GO: Jalravo ModilfyEntry Failed: " + e.ToString() );
               }
               finally
               {
                   // Runs on every path, including a delete that has just queued its reload.
                   MainThread.BeginInvokeOnMainThread( () =>
                   {
                       busyIndicator.setLoading( false );
                   } );
               }
           } );
        }

        /// <summary>
        /// Used when the home grid is added after a size is already known. It waits like
        /// OnSizeAllocated does, so the list height is set from measured heights and not from the
        /// starting container size.
        /// </summary>
        async Task WaitForSizeAndSetHeight()
        {
            // Ensure the mainGrid height and subviews heights are calculated
            while (mainGrid.Height <= 0
            || ( lblHeaderProfil != null && lblHeaderProfil.Height <= 0 )
            || ( slTabFilter != null && slTabFilter.Height <= 0 )
            || ( slNew != null && slNew.Height <= 0 ) ) 
            { 
                await Task.Delay( 5 );
            }

            SetCollectionViewHeight();

            GotSize = true;
        }

    }
}
