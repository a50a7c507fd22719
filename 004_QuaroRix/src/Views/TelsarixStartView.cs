/*
 * Shows one of two screens, chosen by whether a birth date and a PIN or NFC tag are stored in the
 * settings database. With no stored credentials, LoadData builds a registration form: birth date
 * picker, PIN field and an NFC scan loop that fills the tag field. With credentials, it builds a
 * profile screen with a QR code and person data fetched from the Telsarix API, and a dispatcher
 * timer refreshes the card every minute. Registration, logout and a failed card link all rewrite
 * the three settings and the fields that mirror them, then call LoadData again on the main thread
 * so the layout is rebuilt for the new state. A horizontal action row under either screen is fed
 * from ItemsAction by BuildMostUsed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Media;
using CommunityToolkit.Maui.Core;
using DevExpress.Maui.CollectionView;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using HtmlAgilityPack;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Plugin.NFC;
using Syncfusion.Maui.Picker;
using ZXing.Net.Maui;
using ZXing.Net.Maui.Controls;
using static QuaroRix.Events.LoadContentEventArgs;
using Border = Microsoft.Maui.Controls.Border;
using ColumnDefinition = Microsoft.Maui.Controls.ColumnDefinition;
using Grid = Microsoft.Maui.Controls.Grid;
using Rect = Microsoft.Maui.Graphics.Rect;
using RowDefinition = Microsoft.Maui.Controls.RowDefinition;
using Thickness = Microsoft.Maui.Thickness;
using Timer = System.Timers.Timer;
using Microsoft.Maui.Controls;

namespace QuaroRix.Views;

public class TelsarixStartView : ViewContainer
{
    public delegate void ReloadStart(int gnr);

    public event ReloadStart OnReloadStart;

    double curWidth = LayoutDimensions.Instance.appContainerWidth;

    /// <summary>
    /// Backing list for the horizontal action row; the instance is never replaced, only cleared and
    /// refilled by BuildMostUsed, so the one-time binding in LoadData keeps seeing later changes
    /// through collection notifications.
    /// </summary>
    RangeObservableCollection<itemBase> ItemsAction = new RangeObservableCollection<itemBase>();

    /// <summary>
    /// Points at the scroll view of the latest profile screen; ProfilScreen overwrites it on every
    /// rebuild.
    /// </summary>
    TorreviaScrollView _profileScroll;

    List<menuItem> lastUsed;

    /// <summary>
    /// Created anew by each ProfilScreen call with a 60-second tick that refreshes the card, so any
    /// running instance must be stopped before it is replaced.
    /// </summary>
    IDispatcherTimer timer;

    double innerHeight;
    gemeindeKonfig gmdConfig;
    Gem2GoHttpConnection connection;
    public event EventHandler<MenuItemClickedEventArgs> MenuItemClicked;
    public event EventHandler AreaItemClicked;
    /// <summary>
    /// True while this view is subscribed to the NFC message event and the reader is listening; the
    /// scan loop in InitNfc and the IsNfcScanning setter both read and reset it.
    /// </summary>
    bool isNfcListening = false;
    /// <summary>
    /// Backing field for IsNfcScanning; the scan loop in InitNfc keeps polling only while it is
    /// true.
    /// </summary>
    bool _isNfcScanning = false;

    /// <summary>
    /// The QR code shown inline on the profile screen; GetCard hides it when the card request fails
    /// and shows it again with new data on success.
    /// </summary>
    BarcodeGeneratorView qrCode;
    /// <summary>
    /// Larger copy of the same QR value, shown on a dark overlay when the inline card area is
    /// tapped.
    /// </summary>
    BarcodeGeneratorView qrCodeFullscreen;
    /// <summary>
    /// Shows either the card PIN or, after a failed card request, a status text chosen from the
    /// response's error code.
    /// </summary>
    TextLabel pinCard;
    CachedImageFF picFullscreen;
    Microsoft.Maui.Controls.Grid pinGrid;
    /// <summary>
    /// Status line on the registration screen that SetNfcText switches between an active and an
    /// inactive NFC message.
    /// </summary>
    TextLabel tlNfcText;
    TorreviaCollectionView collectionvItemsAction;
    TorreviaDatePicker datePickerGebDatum;
    TorreviaMaterialTextField entryGebDatum;
    TorreviaMaterialTextField pinInput;
    TorreviaMaterialTextField tagInput;
    /// <summary>
    /// Set only through the date picker; registration is refused while it has no value, even if the
    /// birth date text field is filled.
    /// </summary>
    DateTime? SelectedGebDate;
    CachedImageFF profilImage;
    /// <summary>
    /// Receives the contact box once GetPerson has loaded a profile; it is removed from its parent
    /// again when the person request fails.
    /// </summary>
    TorreviaExpander expander;

    protected override void LayoutChildren(double x, double y, double width, double height)
    {
        base.LayoutChildren(x, y, width, height);
    }

    # region - Overrides -
    public override bool OnBackButtonPressed()
    {
        // While the birth date picker is open, the back button only closes it and reports the
        // press as handled, so the view stays in place.
        if (datePickerGebDatum != null && datePickerGebDatum.IsOpen)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                datePickerGebDatum.IsOpen = false;
            });
            return true;
        }
        else
        {
            // Leaving the view stops the card refresh timer and allows screenshots again, which
            // the profile screen turns off while it shows the QR code.
            StopTimer();

            App.AllowScreenshot?.Invoke(true);

            return base.OnBackButtonPressed();
        }
    }

    public override async Task OnViewDisappeared()
    {
        // Disappearing without the back button needs the same cleanup: screenshots allowed again
        // and the card refresh timer stopped.
        App.AllowScreenshot?.Invoke(true);
        StopTimer();
    }
    #endregion

    # region - Helper -

    protected void DoSwitchContent(object sender, EventArgs e)
    {
        // Only taps carrying a highlightItem parameter are handled; any other event args are
        // ignored.
        if (e is TappedEventArgs)
        {
            var _itemData = (highlightItem)((TappedEventArgs)e).Parameter;
            // Items whose onrAsInt is zero or negative do nothing.
            if (_itemData.onrAsInt > 0)
            {
                // Items of the amtstafel function open their attached file through a file action;
                // every other function opens a generic sub page for the item.
                if (_itemData.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.amtstafel)
                {
                    // Dokument
                    OnSwitchContent(sender, new ActionLoadEventArgs() { TypeOfAction = Events.ActionType.File, ActionValue = new FileData() { FileUrl = _itemData.Datei, FileSize = _itemData.DateiSize, FileBez = _itemData.DateiBez, FileExtension = _itemData.DateiExtension, Item = _itemData } });
                }
                else
                {
                    // Subpage
                    OnSwitchContent(sender, new LoadContentEventArgs() { Target = SwitchTarget.GenericView, TargetFunktion = _itemData.KachelFunktion, SourceItemData = _itemData });
                }
            }
        }
    }

    #endregion
    /// <summary>
    /// Shared binding source for the contact box; GetPerson copies each response's fields into this
    /// one instance instead of replacing it, so labels bound to it read the current values.
    /// </summary>
    jsonTelsarixProfil telsarixProfil = new jsonTelsarixProfil();
    Microsoft.Maui.Controls.Grid mainGrid;
    AbsoluteLayout alRootLayout;
    /// <summary>
    /// Birth date as whole seconds since 1970-01-01, or long.MinValue when no registration is
    /// stored; that value is the marker the screen choice and BuildMostUsed test.
    /// </summary>
    long telsarixGebUnix;
    string telsarixPin;
    string telsarixTag;

    /// <summary>
    /// Reads the three stored credentials for the current instance's Gnr; the PIN and tag default
    /// to null when no setting exists.
    /// </summary>
    public TelsarixStartView()
    {
        telsarixGebUnix = SqlDatabase.getSetting(Tools.instanceConfig.Gnr, userSetting.SettingType.TelsarixGebDatum, long.MinValue);
        telsarixPin = SqlDatabase.getSetting(Tools.instanceConfig.Gnr, userSetting.SettingType.TelsarixPin, (string)null);
        telsarixTag = SqlDatabase.getSetting(Tools.instanceConfig.Gnr, userSetting.SettingType.TelsarixTag, (string)null);
    }

    /// <summary>
    /// Rebuilds the whole view for the current credentials and is called again after registration,
    /// logout or a rejected card link. It stores its arguments so those later callbacks can rebuild
    /// with the same connection, configuration and menu list.
    /// </summary>
    public void LoadData(Gem2GoHttpConnection connection, gemeindeKonfig gmdConfig, List<menuItem> lastUsed)
    {
        this.lastUsed = lastUsed;
        this.connection = connection;
        this.gmdConfig = gmdConfig;

        // ProfilScreen creates a new timer on each build, so the running one is stopped first;
        // without this an old timer would keep requesting the card in the background.
        StopTimer();

        // Grid & StackLayout
        mainGrid = new Microsoft.Maui.Controls.Grid() { RowSpacing = (double)LayoutDimensions.Instance.appContainerHeight * 0.025, ColumnSpacing = 0 };

        // One star row for the login or profile screen, one auto row for the action collection and
        // one auto row that the registration screen uses for its button.
        mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
        mainGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Star });
        mainGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
        mainGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });


        // The profile needs a stored birth date plus a non-empty tag or PIN; a birth date alone
        // still leads to the registration screen.
        if (telsarixGebUnix != long.MinValue && (!string.IsNullOrEmpty(telsarixTag) || !string.IsNullOrEmpty(telsarixPin)))
        {
            // QrCode
            var _profilContent = ProfilScreen();
            mainGrid.Add(_profilContent, 0);
            // Screenshots are blocked while the QR code screen is shown and allowed again on the
            // registration screen.
            App.AllowScreenshot?.Invoke(false);
        }
        else
        {
            // NFCLoginScreen adds its register button straight into row 2 of mainGrid, so mainGrid
            // must exist before this call.
            mainGrid.Add(NFCLoginScreen(), 0, 0);
            App.AllowScreenshot?.Invoke(true);
        }

        // Collectionview
        if (collectionvItemsAction == null)
        {
            // The action collection and its selection handler are made only once and reused by
            // every later LoadData call.
            collectionvItemsAction = new TorreviaCollectionView();
            collectionvItemsAction.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal) { ItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) };
            collectionvItemsAction.SetBinding(Microsoft.Maui.Controls.ItemsView.ItemsSourceProperty, new Binding { Source = ItemsAction, Mode = BindingMode.OneTime });
            collectionvItemsAction.BackgroundColor = Colors.Transparent;
            collectionvItemsAction.HorizontalOptions = LayoutOptions.Center;


            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // On iOS the height is set explicitly from the label font size and the item width
                // used in ActionTemplate. Example: font size 14, container width 400, spacings 16
                // and 12 give 2.5 × 14 = 35, plus (400 / 4 − 16) × 0.7 + 12 = 70.8, truncated to
                // 70, for a height of 105.
                collectionvItemsAction.HeightRequest = (int)((2.5 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionText).FontSize) + (int)(((LayoutDimensions.Instance.appContainerWidthCurrent) / 4 - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)) * 0.7 + LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)));
            }

            collectionvItemsAction.SelectionChanged += (object sender, Microsoft.Maui.Controls.SelectionChangedEventArgs e) =>
            {
                // Only menuItem selections are handled; the selection is cleared at the end so
                // tapping the same item again fires another change.
                if (collectionvItemsAction.SelectedItem != null && collectionvItemsAction.SelectedItem.GetType() == typeof(menuItem))
                {
                    var _selectedMenuItem = ((menuItem)collectionvItemsAction.SelectedItem);

                    // The scan item starts the NFC loop if it is not already listening; otherwise
                    // it only repeats the matching prompt, red when NFC is switched off and green
                    // when it is on.
                    if (_selectedMenuItem.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.asutstartscan)
                    {
                        if (!isNfcListening)
                        {
                            InitNfc(_selectedMenuItem.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.asutstartscan);
                        }
                        else
                        {
                            if (!CrossNFC.Current.IsEnabled)
                                OnSwitchContent(null, new LoadBottomInfoSheetEventArgs() { Meldung = ("Bitte NFC aktiveren!").ToUpper(), FAMeldungIcon = FontAwesome.FAExclamationCircle, AutoHide = true, EStatus = LoadBottomInfoSheetEventArgs.Status.Red });
                            else
                            {
                                OnSwitchContent(null, new LoadBottomInfoSheetEventArgs() { Meldung = "Halte deine Gemeindekarte nun an die Rückseite deines Telefons!", FAMeldungIcon = FontAwesome.FACheckCircle, AutoHide = true, EStatus = LoadBottomInfoSheetEventArgs.Status.Green });
                            }
                        }
                    }
                    else if(_selectedMenuItem.KachelFunktion.ToString().Contains("logout"))
                    {
                        App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleNote, AppResourceTexts.lblHinweisLogoutConfirm, DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Cancel | App.MessageBoxButtons.Ok), (object c, App.MessageBoxResult d) => {
                            // The button set and the accepted button are both picked per platform,
                            // so the same OnPlatform choice must be kept in both places or the
                            // confirmation never matches.
                            if (d.ButtonClicked == DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes, App.MessageBoxButtons.Yes, App.MessageBoxButtons.Ok))
                            {
                                // Resetting the fields and the stored settings to long.MinValue
                                // and null sends the rebuild below to the registration screen.
                                telsarixGebUnix = long.MinValue;
                                telsarixPin = null;
                                telsarixTag = null;
                                SqlDatabase.setSetting<long>(Tools.instanceConfig.Gnr, userSetting.SettingType.TelsarixGebDatum, long.MinValue);
                                SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TelsarixPin, null);
                                SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TelsarixTag, null);
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    LoadData(connection, gmdConfig, lastUsed);
                                });
                            }
                        });
                    }
                    else
                    {
                        // Every other item is passed on to MenuItemClicked subscribers with its
                        // id, group order and function.
                        MenuItemClicked.Invoke(sender, new MenuItemClickedEventArgs() { MenuGuid = _selectedMenuItem.KachelGid, MenuGroupReihung = _selectedMenuItem.GruppeReihung, KachelFunktion = _selectedMenuItem.KachelFunktion });
                    }
                    collectionvItemsAction.SelectedItem = null;
                }
            };

            collectionvItemsAction.ItemTemplate = ActionTemplate();
        }

        // A view can have only one parent, so the reused collection is detached from the previous
        // mainGrid before being added to the new one.
        if (collectionvItemsAction.Parent != null)
        {
            ((Layout)collectionvItemsAction.Parent).Remove(collectionvItemsAction);
        }

        mainGrid.Add(collectionvItemsAction, 0, 1);

        // The grid sits in an absolute root layout so the fullscreen QR and photo overlays can be
        // added on top of it later and removed again.
        alRootLayout = new AbsoluteLayout();
        AbsoluteLayout.SetLayoutBounds(mainGrid, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);
        alRootLayout.Children.Add(mainGrid);

        // Fills the action row after the screen choice has been made, because BuildMostUsed reads
        // telsarixGebUnix to decide between the scan item and the full list.
        BuildMostUsed(lastUsed);

        AbsoluteLayout.SetLayoutBounds(alRootLayout, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(alRootLayout, AbsoluteLayoutFlags.All);
        Content = alRootLayout;
        IsClippedToBounds = true;
    }

    /// <summary>
    /// Builds the logged-in screen: a title row and a scroll view holding the QR card and a
    /// collapsible profile section. It also prepares two overlays that are added to alRootLayout on
    /// tap, creates the refresh timer, and starts the card and person requests, so it must run
    /// after alRootLayout can be filled.
    /// </summary>
    Grid ProfilScreen()
    {
        Grid finalContent = new Grid() { ColumnSpacing = 0 };

        finalContent.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
        finalContent.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
        finalContent.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Star });

        TorreviaScrollView _topContent = new TorreviaScrollView();
        _profileScroll = _topContent;

        Microsoft.Maui.Controls.StackLayout innerContent = new Microsoft.Maui.Controls.StackLayout() { HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.CenterAndExpand, VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.StartAndExpand, Spacing = 0 };

        innerContent.WidthRequest = LayoutDimensions.Instance.appContainerWidth;

        // The QR overlay starts fully transparent and outside the tree; the card tap handler
        // attaches it and fades it in.
        AbsoluteLayout alQrFull = new AbsoluteLayout();
        alQrFull.Opacity = 0;

        AbsoluteLayout.SetLayoutBounds(alQrFull, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(alQrFull, AbsoluteLayoutFlags.All);

        Microsoft.Maui.Controls.StackLayout overlayQrFull = new Microsoft.Maui.Controls.StackLayout();
        overlayQrFull.Opacity = 0.9;
        overlayQrFull.VerticalOptions = LayoutOptions.FillAndExpand;
        overlayQrFull.HorizontalOptions = LayoutOptions.FillAndExpand;
        overlayQrFull.BackgroundColor = Colors.Black;

        AbsoluteLayout.SetLayoutBounds(overlayQrFull, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(overlayQrFull, AbsoluteLayoutFlags.All);
        alQrFull.Children.Add(overlayQrFull);

        qrCodeFullscreen = new BarcodeGeneratorView();
        qrCodeFullscreen.VerticalOptions = LayoutOptions.FillAndExpand;
        qrCodeFullscreen.HorizontalOptions = LayoutOptions.Center;
        qrCodeFullscreen.Format = BarcodeFormat.QrCode;
        // The fullscreen QR is square and as wide as the container minus the left and right
        // content spacing.
        qrCodeFullscreen.WidthRequest = qrCodeFullscreen.HeightRequest = LayoutDimensions.Instance.appContainerWidthCurrent - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);
        AbsoluteLayout.SetLayoutBounds(qrCodeFullscreen, new Rect(.5, .1, -1, -1));
        AbsoluteLayout.SetLayoutFlags(qrCodeFullscreen, AbsoluteLayoutFlags.PositionProportional);
        alQrFull.Children.Add(qrCodeFullscreen);


        TapGestureRecognizer tappedQrTapped = new TapGestureRecognizer();
        // Tapping the QR overlay fades it out, or hides it at once when animations are off, then
        // removes it from the root layout so the next open can add it again.
        tappedQrTapped.Tapped += (object s, TappedEventArgs e) =>
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (App.IsAnimationEnabled())
                    await alQrFull.FadeTo(0, 250);
                else
                    alQrFull.Opacity = 0;

                alRootLayout.Children.Remove(alQrFull);
                // Clearing Parent after removal keeps the overlay free to be re-added on the next
                // tap.
                alQrFull.Parent = null;
            });         
        };
        alQrFull.GestureRecognizers.Add(tappedQrTapped);

        TapGestureRecognizer tappedQrHolderTapped = new TapGestureRecognizer();
        tappedQrHolderTapped.Tapped += async (object s, TappedEventArgs e) => {
            // Guards against taps before the fullscreen QR view exists.
            if(qrCodeFullscreen == null)
            {
                return;
            }

            await MainThread.InvokeOnMainThreadAsync(async () => {
                // The overlay is detached before adding, so opening it again does not fail on an
                // existing parent.
                alQrFull.Parent = null;
                alRootLayout.Children.Add(alQrFull);
                if (App.IsAnimationEnabled())
                    await alQrFull.FadeTo(1, 250);
                else
                    alQrFull.Opacity = 1;
                return;

            });
        };
        

        qrCode = new BarcodeGeneratorView();
        qrCode.VerticalOptions = LayoutOptions.FillAndExpand;
        qrCode.HorizontalOptions = LayoutOptions.FillAndExpand;
        qrCode.Format = BarcodeFormat.QrCode;
        double skaleQr = LayoutDimensions.Instance.fontSkaleFaktor;
        if (skaleQr <= 1) { skaleQr = 1; }
        // On iOS the size is 0.3 of the container height; elsewhere it is 0.33 divided by the font
        // scale factor, clamped to at least 1. Example: height 800 and scale 1.2 give 800 × 0.275
        // = 220.
        int sizeQr = (int)((LayoutDimensions.Instance.appContainerHeightCurrent) * (DeviceInfo.Platform == DevicePlatform.iOS ? 0.3 : 0.33 / skaleQr));
        // A size wider than the container falls back to two thirds of the width. Example: height
        // 1000, scale 1 gives 330; with a width of 300 that becomes 198.
        if (sizeQr > LayoutDimensions.Instance.appContainerWidthCurrent)
        {
            sizeQr = (int)(LayoutDimensions.Instance.appContainerWidthCurrent * 0.66);
        }
        qrCode.WidthRequest = qrCode.HeightRequest = sizeQr;


        pinCard = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
        pinCard.MaxLines = 1;
        pinCard.LineBreakMode = LineBreakMode.TailTruncation;
        pinCard.HorizontalTextAlignment = TextAlignment.Center;

        profilImage = new CachedImageFF(false, true, null, null);
        profilImage.Aspect = Aspect.AspectFit;
        profilImage.HorizontalOptions = LayoutOptions.End;

        // Photo overlay built like the QR overlay, but with the image centred vertically instead
        // of near the top.
        AbsoluteLayout alPictureFull = new AbsoluteLayout();

        alPictureFull.Opacity = 0;

        AbsoluteLayout.SetLayoutBounds(alPictureFull, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(alPictureFull, AbsoluteLayoutFlags.All);

        Microsoft.Maui.Controls.StackLayout overlayPictureFull = new Microsoft.Maui.Controls.StackLayout();
        overlayPictureFull.Opacity = 0.9;
        overlayPictureFull.VerticalOptions = LayoutOptions.FillAndExpand;
        overlayPictureFull.HorizontalOptions = LayoutOptions.FillAndExpand;
        overlayPictureFull.BackgroundColor = Colors.Black;
        AbsoluteLayout.SetLayoutBounds(overlayPictureFull, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(overlayPictureFull, AbsoluteLayoutFlags.All);
        alPictureFull.Children.Add(overlayPictureFull);

        picFullscreen = new CachedImageFF(false, true, null, null);
        picFullscreen.Aspect = Aspect.AspectFit;
        picFullscreen.VerticalOptions = LayoutOptions.FillAndExpand;
        picFullscreen.HorizontalOptions = LayoutOptions.Center;
        picFullscreen.WidthRequest = picFullscreen.HeightRequest = LayoutDimensions.Instance.appContainerWidthCurrent - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);
        AbsoluteLayout.SetLayoutBounds(picFullscreen, new Rect(.5, .5, -1, -1));
        AbsoluteLayout.SetLayoutFlags(picFullscreen, AbsoluteLayoutFlags.PositionProportional);
        alPictureFull.Children.Add(picFullscreen);



        TapGestureRecognizer tappedTappedPictureFull = new TapGestureRecognizer();
        tappedTappedPictureFull.Tapped += (object s, TappedEventArgs e) =>
        {
            // Closes the photo overlay the same way as the QR overlay: fade or hide, remove from
            // the root, clear Parent.
            MainThread.BeginInvokeOnMainThread(async () => {
                if (App.IsAnimationEnabled())
                    await alPictureFull.FadeTo(0, 250);
                else
                    alPictureFull.Opacity = 0;

                alRootLayout.Children.Remove(alPictureFull);
                alPictureFull.Parent = null;
            });
        };
        alPictureFull.GestureRecognizers.Add(tappedTappedPictureFull);

        TapGestureRecognizer tappedProfileTapped = new TapGestureRecognizer();
        tappedProfileTapped.Tapped += (object s, TappedEventArgs e) =>
        {
            // Opens the photo overlay; the fade is started without waiting for it to finish.
            if (profilImage != null)
            {
                MainThread.BeginInvokeOnMainThread(() => {
                    alPictureFull.Parent = null;
                    alRootLayout.Children.Add(alPictureFull);
                    if (App.IsAnimationEnabled())
                        alPictureFull.FadeTo(1, 250);
                    else
                        alPictureFull.Opacity = 1;
                });
            }
        };
        profilImage.GestureRecognizers.Add(tappedProfileTapped);

        Microsoft.Maui.Controls.VerticalStackLayout appQrCard = new Microsoft.Maui.Controls.VerticalStackLayout();
        appQrCard.Padding = new Thickness(0, 0, 0, (double)(int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));
        // The card height is the QR height plus the bottom padding plus one line of the PIN font
        // size, enough to fit the code and the PIN label.
        appQrCard.HeightRequest = qrCode.HeightRequest + appQrCard.Padding.VerticalThickness + pinCard.FontSize;

        appQrCard.GestureRecognizers.Add(tappedQrHolderTapped);

        TextLabel lblTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle, null, false);

        lblTitle.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, 0, 0);
        lblTitle.Text = Tools.TelsarixWorldName;
        lblTitle.HorizontalTextAlignment = TextAlignment.Start;

        finalContent.Add(lblTitle, 0, 0);

        // GetPerson waits for this height before sizing the image, then sets the width to three
        // quarters of it.
        profilImage.HeightRequest = appQrCard.HeightRequest / 3;

        var stackSpacingLeft = new Microsoft.Maui.Controls.VerticalStackLayout();
        stackSpacingLeft.Children.Add(qrCode);
        stackSpacingLeft.Children.Add(pinCard);

        appQrCard.Children.Add(stackSpacingLeft);
        innerContent.Children.Add(appQrCard);

        // The expander starts without content; GetPerson fills it once the person request
        // succeeds.
        expander = new TorreviaExpander(FontAwesome.FAUserCircle, "Profil", null, true, false, LayoutSettings.LabelLayout.None, LayoutSettings.IconTextLabelLayout.None);
        expander.Expanded += (object s, ExpandedChangedEventArgs e) => { };

        innerContent.Children.Add(LayoutSettings.getLayoutLineColorGrays());

        Microsoft.Maui.Controls.VerticalStackLayout infoContent = new Microsoft.Maui.Controls.VerticalStackLayout();

        infoContent.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);

        infoContent.Children.Add(expander);

        innerContent.Children.Add(infoContent);
        innerContent.Children.Add(LayoutSettings.getLayoutLineColorGrays());


        _topContent.Content = innerContent;

        finalContent.Add(_topContent, 0, 1);

        // The timer uses the view's dispatcher, so its ticks and the GetCard calls they make start
        // on the UI thread.
        timer = base.Dispatcher.CreateTimer();
        timer.Interval = TimeSpan.FromSeconds(60);
        timer.Tick += (object s, EventArgs e) =>
        {
            Logger.Log("Get Card");
            GetCard();
        };

        // Both requests start right away on background tasks; the screen is returned before either
        // of them answers.
        GetCard();
        GetPerson();

        // Called after creation, so the timer only runs while a profile screen is built.
        StartTimer();
        return finalContent;
    }

    /// <summary>
    /// Sends the stored birth date, tag and PIN to the getcard endpoint on a background task that
    /// nobody awaits. Success requires a response with no error and non-empty Data, which becomes
    /// the QR value. All view updates go through the main thread.
    /// </summary>
    void GetCard()
    {
        Task.Factory.StartNew(async () =>
        {
            TelsarixReqBodyJson _body = new TelsarixReqBodyJson();
            _body.Geb = telsarixGebUnix;
            _body.Tag = telsarixTag;
            _body.Pin = telsarixPin;
            jsonTelsarixActivationResponse _resp = await Tools.TelsarixApiInstance.getJson<jsonTelsarixActivationResponse>("getcard", _body);
            if (_resp != null && !_resp.Error && !string.IsNullOrEmpty(_resp.Data))
            {
                // If the instance links cards to app users and this card's PIN can't be linked to
                // the current user, the stored credentials are dropped and the view falls back to
                // the registration screen.
                if (Tools.instanceConfig.HasTelsarixIUser && !Tools.CanLinkBenutzerFid(connection.UserOnr, _resp.Pin, BenutzerFIdTyp.Telsarix))
                {
                    telsarixGebUnix = long.MinValue;
                    telsarixPin = null;
                    telsarixTag = null;
                    SqlDatabase.setSetting<long>(Tools.instanceConfig.Gnr, userSetting.SettingType.TelsarixGebDatum, long.MinValue);
                    SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TelsarixPin, null);
                    SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TelsarixTag, null);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        LoadData(connection, gmdConfig, lastUsed);
                    });
                    return;
                }

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if(qrCode != null)
                    {
                        qrCode.IsVisible = true;
                        qrCode.Value = _resp.Data;
                    }

                    if(qrCodeFullscreen != null)
                    {
                        qrCodeFullscreen.Value = _resp.Data;
                    }

                    if(pinCard != null)
                    {
                        // The PIN line is empty when the response has no PIN.
                        pinCard.Text = string.IsNullOrEmpty(_resp.Pin) ? "" : "PIN: " + _resp.Pin;

                    }
                });

            }
            else
            {
                // On failure the QR code is hidden but keeps its last value; if the response is
                // null or has no error code, the PIN label also keeps its previous text.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (qrCode != null)
                    {
                        qrCode.IsVisible = false;
                    }
                    if(pinCard != null)
                    {
                        if(_resp != null && !string.IsNullOrEmpty(_resp.ErrorCode))
                        {
                            // Error codes 3 to 7 each map to a fixed card or owner status text;
                            // any other code is shown raw as an internal error.
                            switch (_resp.ErrorCode)
                            {
                                case "3":
                                    pinCard.Text = "Karte ist nicht bekannt";
                                    break;
                                case "4":
                                    pinCard.Text = "Karte ist gesperrt";
                                    break;
                                case "5":
                                    pinCard.Text = "Karte ist abgelaufen";
                                    break;
                                case "6":
                                    pinCard.Text = "Eigentümer ist nicht bekannt";
                                    break;
                                case "7":
                                    pinCard.Text = "Eigentümer ist gesperrt";
                                    break;
                                default:
                                    pinCard.Text = "Interner Fehler (" + _resp.ErrorCode + ")";
                                    break;
                            }
                        }
                    }
                });
            }
        });

    }

    /// <summary>
    /// Loads person data from getpersoninfo on a background task, copies it into the shared profile
    /// object and builds the contact box in the expander. A failed or null response removes the
    /// expander from its parent, and a response without a photo leaves the expander empty.
    /// </summary>
    void GetPerson()
    {
        Task.Factory.StartNew(async () => {

            TelsarixReqBodyJson _body = new TelsarixReqBodyJson();
            _body.Geb = telsarixGebUnix;
            _body.Tag = telsarixTag;
            _body.Pin = telsarixPin;
            jsonTelsarixProfil _resp = await Tools.TelsarixApiInstance.getJson<jsonTelsarixProfil>("getpersoninfo", _body);
            if (_resp != null && !_resp.Error)
            {
                telsarixProfil.Error = _resp.Error;
                telsarixProfil.ErrorCode = _resp.ErrorCode;
                telsarixProfil.FirstName = _resp.FirstName;
                telsarixProfil.LastName = _resp.LastName;
                telsarixProfil.Photo = _resp.Photo;

                // The photo arrives as Base64; invalid Base64 throws into the empty catch below
                // and the contact box is not built.
                if (!string.IsNullOrEmpty(telsarixProfil.Photo))
                {
                    try
                    {
                        byte[] imageBytes = Convert.FromBase64String(telsarixProfil.Photo);
                        // Two separate image sources are made from the same bytes, each with its
                        // own stream factory, so the inline and fullscreen images each read a
                        // fresh stream.
                        ImageSource imageSource = ImageSource.FromStream(() => new MemoryStream(imageBytes));
                        ImageSource imageSourceFull = ImageSource.FromStream(() => new MemoryStream(imageBytes));

                        Task.Factory.StartNew(async () =>
                        {
                            try
                            {

                                // Polls every 25 ms until the image has a height request, since
                                // the width and the text column width are both computed from it;
                                // -1 is the unset default.
                                while (profilImage.HeightRequest == -1)
                                {
                                    await Task.Delay(25);
                                }
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    // Portrait ratio of 3:4: a height of 120 gives a width of 90.
                                    profilImage.WidthRequest = profilImage.HeightRequest * .75;

                                    var _contactGrid = new Microsoft.Maui.Controls.Grid();

                                    _contactGrid.ColumnDefinitions = new ColumnDefinitionCollection
                                {
                                    new ColumnDefinition { Width = GridLength.Star },
                                    new ColumnDefinition { Width = GridLength.Auto }
                                };

                                    _contactGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                                    _contactGrid.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);



                                    // Labels in this grid bind FirstName and LastName by name
                                    // against the shared profile object.
                                    _contactGrid.BindingContext = telsarixProfil;

                                    Microsoft.Maui.Controls.VerticalStackLayout _contactStack = new Microsoft.Maui.Controls.VerticalStackLayout();
                                    // The text column takes what is left of the container width
                                    // after the content spacing, the border padding on both sides,
                                    // the image width, the column spacing and 5 more units.
                                    _contactStack.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrent - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) - 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) - profilImage.WidthRequest - _contactGrid.ColumnSpacing - 5;

                                    TextLabel contactFirstNameHeader = null;
                                    contactFirstNameHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockText);
                                    contactFirstNameHeader.Text = AppResourceTexts.frmName;
                                    contactFirstNameHeader.VerticalTextAlignment = TextAlignment.Center;
                                    _contactStack.Children.Add(contactFirstNameHeader);

                                    TextLabel contactFirstName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockSubHeader);
                                    contactFirstName.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "FirstName");
                                    contactFirstName.VerticalTextAlignment = TextAlignment.Center;
                                    _contactStack.Children.Add(contactFirstName);

                                    TextLabel contactLastName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockHeader);
                                    contactLastName.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "LastName");
                                    contactLastName.VerticalTextAlignment = TextAlignment.Center;
                                    _contactStack.Children.Add(contactLastName);



                                    _contactGrid.Add(_contactStack, 0, 0);

                                    profilImage.Source = imageSource;
                                    picFullscreen.Source = imageSourceFull;

                                    Microsoft.Maui.Controls.VerticalStackLayout imageStack = new Microsoft.Maui.Controls.VerticalStackLayout()
                                    {
                                        VerticalOptions = LayoutOptions.Center,
                                        HorizontalOptions = LayoutOptions.End
                                    };
                                    // The image may still sit in an image stack from an earlier
                                    // call; that stack is emptied so the image can join the new
                                    // one.
                                    if (profilImage != null && profilImage.Parent != null && profilImage.Parent.GetType() == typeof(Microsoft.Maui.Controls.VerticalStackLayout))
                                    {
                                        ((Microsoft.Maui.Controls.VerticalStackLayout)profilImage.Parent).Children.Clear();
                                    }
                                    imageStack.Children.Add(profilImage);

                                    _contactGrid.Add(imageStack, 1, 0);



                                    SelveRo _contactBorder = new SelveRo();

                                    _contactBorder.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
                                    _contactBorder.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorGrays200)));

                                    _contactBorder.Thickness = 1;
                                    _contactBorder.Radius = (CornerRadius)(14 * LayoutDimensions.Instance.reduzeFaktor);
                                    _contactBorder.Content = _contactGrid;

                                    Microsoft.Maui.Controls.VerticalStackLayout _infoBoxLayout = new Microsoft.Maui.Controls.VerticalStackLayout();
                                    _infoBoxLayout.Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);
                                    _infoBoxLayout.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));

                                    _infoBoxLayout.Children.Add(_contactBorder);

                                    // Replaces any earlier expander content, so repeated calls do
                                    // not pile up boxes.
                                    expander.Content = _infoBoxLayout;
                                });
                            }
                            catch (Exception ex)
                            {

                            }
                        });
                    }
                    catch (Exception ex)
                    {

                    }

                }
            }
            else
            {
                // Removes every child of the expander's parent stack, which takes the profile
                // section off the screen.
                if (expander != null && expander.Parent != null && expander.Parent.GetType() == typeof(Microsoft.Maui.Controls.VerticalStackLayout))
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ((Microsoft.Maui.Controls.VerticalStackLayout)expander.Parent).Children.Clear();
                    });
                }
            }
        });
    }

    /// <summary>
    /// Builds the registration screen: a header web view, NFC status, a birth date field backed by
    /// a date picker, PIN and tag fields, and a register button. The button is placed directly into
    /// mainGrid row 2 and sends the input to getcard; a success stores the credentials and rebuilds
    /// the view.
    /// </summary>
    Grid NFCLoginScreen()
    {
        Grid finalContent = new Grid() { ColumnSpacing = 0 };
        finalContent.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
        finalContent.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
        finalContent.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Star });


        var scrollView = new TorreviaScrollView();

        // StackLayout
        // ------------------------------------------
        var innerContent = new Microsoft.Maui.Controls.StackLayout { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, Spacing = LayoutDimensions.Instance.reduzeFaktor * 6 };
        // Padding uses the content spacing left and right and the detail spacing at top and
        // bottom.
        innerContent.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));

        TorreviaWebView vHeaderWebView = new TorreviaWebView(true, false, true, null);

        // Links using the app's own scheme are routed as internal content, and http, mailto and
        // tel links are opened by the app; both return true. Any other URL returns whether it
        // differs from about:blank.
        vHeaderWebView.OnNavigateTo += (object sender, Uri u) =>
        {
            var url = u.ToString();
            if (url.StartsWith("gem2go://"))
            {
                OnSwitchContent(this, new LoadContentByUrlEventArgs() { Url = url });

                Logger.Log("intern Link: " + url);
                return true;
            }
            else if (url.StartsWith("http") || url.StartsWith("mailto:") || url.StartsWith("tel:"))
            {
                // Detailseiten von CloudGallery verhindern
                if (url.ToLower().Contains("getimage.ashx") || url.ToLower().Contains("getremoteimage.ashx"))
                {
                    // Links to the image handlers open a fullscreen photo view, which takes the
                    // gallery form only when this list has more than one entry.
                    List<fotogalerieItem> _FotoGalerieUrls = new List<fotogalerieItem>();

                    if (_FotoGalerieUrls.Count > 1)
                    {
                        OnSwitchContent(sender, new LoadContentFotogalerieEventArgs() { Target = SwitchTarget.FullscreenFotoView, SourceItemData = new fotogalerieItem() { Foto = url }, GalerieItems = _FotoGalerieUrls, ShowFotoBez = true });
                    }
                    else
                    {
                        OnSwitchContent(this, new LoadContentEventArgs() { Target = SwitchTarget.FullscreenFotoView, SourceItemData = new fotogalerieItem() { Foto = url } });
                    }
                }
                else
                {
                    OnSwitchContent(this, new ActionLoadEventArgs() { TypeOfAction = Events.ActionType.Web, ActionValue = url });
                }

                return true;
            }

            return (url != "about:blank");
        };
        vHeaderWebView.HtmlBodyContent = "<p>Um sich zu registrieren, klicke entweder auf \"Scannen\" und halte die Karte an den NFC Leser deines Smartphones oder gib den Pin der Karte ein.</p>";
        // A header text from the first world's first telsarix entry replaces the built-in text only
        // when it is non-empty.
        if (Tools.jsonConfig != null && Tools.jsonConfig.worlds != null && Tools.jsonConfig.worlds.Any())
        {
            // Each level is checked before indexing, so a configuration without worlds or telsarix
            // entries keeps the built-in text.
            if (Tools.jsonConfig.worlds[0].telsarix != null && Tools.jsonConfig.worlds[0].telsarix.Any())
            {
                if (!string.IsNullOrEmpty(Tools.jsonConfig.worlds[0].telsarix[0].headertitle))
                {
                    vHeaderWebView.HtmlBodyContent = Tools.jsonConfig.worlds[0].telsarix[0].headertitle;
                }
            }
        }

        tlNfcText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
        tlNfcText.HorizontalTextAlignment = TextAlignment.Center;
        tlNfcText.Text = "";

        FontAwesomeIconTextLabel imgFontNFCIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidNFCIcon);
        imgFontNFCIcon.Text = FontAwesome.FASignalStream;
        imgFontNFCIcon.AltText = "NFC";
        imgFontNFCIcon.HorizontalTextAlignment = TextAlignment.Center;

        var inputContent = new Microsoft.Maui.Controls.StackLayout();
        inputContent.Spacing = 0;

        entryGebDatum = new TorreviaMaterialTextField(true, true) { Placeholder = AppResourceTexts.lblGeburtsdatum };

        // The picker raises one SelectionChanged while it is being set up; this flag skips that
        // first event so the text field stays empty until the user chooses a date.
        bool datePickerInit = true;

        datePickerGebDatum = new TorreviaDatePicker();
        datePickerGebDatum.HeaderView.Text = AppResourceTexts.lblGeburtsdatum;
        // Allowed birth dates run from 150 years ago up to today.
        datePickerGebDatum.MinimumDate = DateTime.Now.Date.AddYears(-150);
        datePickerGebDatum.MaximumDate = DateTime.Now.Date;

        
        // Focusing the text field hands control to the date picker at once, so the date can't be
        // typed and always comes from the picker.
        entryGebDatum.input.Focused += (object s, FocusEventArgs e) =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                entryGebDatum.input.Unfocus();

                datePickerGebDatum.IsOpen = true;
            });
        };

        datePickerGebDatum.SelectionChanged += (object s, DatePickerSelectionChangedEventArgs e) =>
        {
            if(!datePickerInit)
            {
                SelectedGebDate = e.NewValue.Value;
                // Stored with day first, e.g. 5 January 2000 becomes "05.01.2000".
                entryGebDatum.Text = SelectedGebDate.Value.ToString("dd.MM.yyyy");
            }

            datePickerInit = false;
        };

        // Confirming with OK copies the picker's current date even if no change event fired.
        datePickerGebDatum.OkButtonClicked += (object s, EventArgs e) =>
        {
            SelectedGebDate = datePickerGebDatum.SelectedDate;
            entryGebDatum.Text = SelectedGebDate.Value.ToString("dd.MM.yyyy");
            datePickerInit = false;
        };

        inputContent.Children.Add(datePickerGebDatum);
        inputContent.Children.Add(entryGebDatum);

        var tagPinContent = new Microsoft.Maui.Controls.Grid { ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) } }, ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4), RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = GridLength.Auto } } };

        pinInput = new TorreviaMaterialTextField(false, true) { Placeholder = "Pin" };
        tagInput = new TorreviaMaterialTextField(false, true) { Placeholder = "Tag" };

        tagInput.input.FontSize = 14;
        pinInput.input.FontSize = 14;

        // Typing a PIN clears the tag, so at most one of them is sent. Clearing the PIN does
        // nothing here because only non-empty text is acted on.
        pinInput.TextChanged += (object s, TextChangedEventArgs e) =>
        {
            if (!string.IsNullOrEmpty(pinInput.Text))
            {
                tagInput.Text = "";
            }
        };

        tagPinContent.Add(pinInput, 0);

        // The tag can't be typed; it is only filled by Current_OnMessageReceived from a scanned
        // NFC tag.
        tagInput.input.IsEnabled = false;

        tagPinContent.Add(tagInput, 1);

        // append all sections together
        innerContent.Children.Add(vHeaderWebView);
        // Sections stack in order: header text, NFC status, NFC icon, birth date input, then the
        // PIN and tag row.
        innerContent.Children.Add(tlNfcText);
        innerContent.Children.Add(imgFontNFCIcon);
        innerContent.Children.Add(inputContent);
        innerContent.Children.Add(tagPinContent);

        var tlTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle, null, false);
        tlTitle.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, 0, 0);
        tlTitle.Text = Tools.TelsarixWorldName;
        tlTitle.HorizontalTextAlignment = TextAlignment.Start;

        finalContent.Add(tlTitle, 0, 0);

        scrollView.Content = innerContent;

        finalContent.Add(scrollView, 0, 1);

        TorreviaIconButton register = new TorreviaIconButton(AppResourceTexts.lblNewUser);
        register.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
        
        // The button lives in mainGrid rather than in finalContent, so it stays below the action
        // row and outside the scroll view.
        mainGrid.Add(register, 0, 2);

        register.Tapped += async (object s, TappedEventArgs e) =>
        {
            string errorMsg = "";
            bool hasError = false;

            var datum = entryGebDatum.Text;
            var pinOrTag = pinInput.Text;
            var tag = tagInput.Text;

            // The birth date field must match \w+; any word character is enough, so the real check
            // is the picked date tested further down.
            if (entryGebDatum.isInputInvalid("\\w+", out datum))
            {
                // Messages for every failed check are joined, so one dialog lists all of them.
                errorMsg += String.Format(AppResourceTexts.frmErrorRequiredField, entryGebDatum.Placeholder) + "\r\n\r\n";

                hasError = true;

                // Off iOS the scroll view jumps to the first failed field; when both fail, the
                // later scroll to the PIN field is queued last.
                if (DeviceInfo.Platform != DevicePlatform.iOS)
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        scrollView.ScrollToAsync(entryGebDatum, ScrollToPosition.Start, true);
                    });
                }
            }

            // Either a typed PIN or a scanned tag is required.
            if (string.IsNullOrEmpty(pinInput.Text) && string.IsNullOrEmpty(tagInput.Text))
            {
                errorMsg += "Du musst entweder den Pin deiner Karte eingeben oder die Karte per NFC einscannen\r\n";

                hasError = true;

                if (DeviceInfo.Platform != DevicePlatform.iOS)
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        scrollView.ScrollToAsync(pinInput, ScrollToPosition.Start, true);
                    });
                }
            }

            // A missing picked date blocks registration without adding a message of its own.
            if (!SelectedGebDate.HasValue)
                hasError = true;

            // When cards are linked to app users, a logged-in user (UserOnr above 0) is required.
            if (Tools.instanceConfig.HasTelsarixIUser && connection.UserOnr <= 0)
            {
                hasError = true;
            }

            if (!hasError)
            {
                DateTime referenceDate = SelectedGebDate.Value;
                // The picked date, taken as local midnight, becomes whole seconds since
                // 1970-01-01, e.g. 1 January 2000 gives 946684800.
                TimeSpan timeSpan = referenceDate.Subtract(new DateTime(1970, 1, 1));
                long secondSince1970 = (long)timeSpan.TotalSeconds;

                TelsarixReqBodyJson _body = new TelsarixReqBodyJson();
                _body.Geb = secondSince1970;
                _body.Tag = tag;
                _body.Pin = pinOrTag;
                jsonTelsarixActivationResponse _resp = await Tools.TelsarixApiInstance.getJson<jsonTelsarixActivationResponse>("getcard", _body);
                // Success needs the same conditions as in GetCard: no error and non-empty Data.
                if (_resp != null && !_resp.Error && !string.IsNullOrEmpty(_resp.Data))
                {
                    if (Tools.instanceConfig.HasTelsarixIUser)
                    {
                        // A card already linked to another user is refused before anything is
                        // stored.
                        if (!Tools.CanLinkBenutzerFid(connection.UserOnr, _resp.Pin, BenutzerFIdTyp.Telsarix))
                        {
                            App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleError, "Diese Karte wurde bereits mit einem anderen Benutzer verknüpft.", App.MessageBoxButtons.Ok, null);
                            return;
                        }

                        // The card's PIN is registered for the user on the server; a null result
                        // or a first status without success aborts, while an empty list is treated
                        // as success.
                        List<jsonStatusResponse> _resp1 = await connection.setFidToUser(_resp.Pin, BenutzerFIdTyp.Telsarix);

                        if(_resp1 == null || (_resp1 != null && _resp1.Count > 0 && !_resp1[0].success))
                        {
                            App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleError, "Anmeldung fehlgeschlagen! Bitte überprüfe deine Eingaben und versuche es erneut", App.MessageBoxButtons.Ok, null);
                            return;
                        }

                        // The local link is recorded only after the server accepted it.
                        Tools.LinkBenutzerFid(connection.UserOnr, _resp.Pin, BenutzerFIdTyp.Telsarix);
                    }

                    SqlDatabase.setSetting<long>(Tools.instanceConfig.Gnr, userSetting.SettingType.TelsarixGebDatum, secondSince1970);
                    // The typed PIN is stored, not the one in the response; when the tag was
                    // scanned this value is empty.
                    SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TelsarixPin, pinOrTag);
                    SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TelsarixTag, tag);
                    // Fields are updated to match the settings before the rebuild, because
                    // LoadData chooses the screen from these fields.
                    telsarixGebUnix = secondSince1970;
                    telsarixPin = pinOrTag;
                    telsarixTag = tag;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        LoadData(connection, gmdConfig, lastUsed);
                    });
                }
                else
                {
                    App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleError, "Anmeldung fehlgeschlagen! Bitte überprüfe deine Eingaben und versuche es erneut", App.MessageBoxButtons.Ok, null);
                }
                _resp = null;
            }
            else
            {
                // A missing login takes priority over the other messages: the user is offered the
                // login page instead of the error list.
                if (Tools.instanceConfig.HasTelsarixIUser && connection.UserOnr <= 0)
                {
                    void myMessageBoxCallback(object sender, App.MessageBoxResult e)
                    {
                        if (e.ButtonClicked == DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes, App.MessageBoxButtons.Yes, App.MessageBoxButtons.Ok))
                        {
                            OnSwitchContent(this, new LoadContentEventArgs { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.login });
                        }
                    };

                    App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleNote, AppResourceTexts.txtHaveToLogIn, DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Cancel | App.MessageBoxButtons.Ok), myMessageBoxCallback);
                }
                else
                {
                    App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleError, errorMsg, App.MessageBoxButtons.Ok, null);
                }
            }
        };

        return finalContent;
    }

    /// <summary>
    /// Lets other code raise MenuItemClicked through this view; nothing happens when no one is
    /// subscribed.
    /// </summary>
    public void OnMenuItemClicked(MenuItemClickedEventArgs menuItemClickedEventArgs)
    {
        MenuItemClicked?.Invoke(this, menuItemClickedEventArgs);
    }

    # region - Menü an landingspage befüllen -

    /// <summary>
    /// Fills the action row on the main thread. A null or empty list leaves the row unchanged;
    /// without a stored birth date only a scan item is shown, otherwise the given list.
    /// </summary>
    public void BuildMostUsed(List<menuItem> lastUsed)
    {
        if(lastUsed != null && lastUsed.Any())
        {
            if(telsarixGebUnix == long.MinValue)
            {
                List<menuItem> lastUsedScan = new List<menuItem>();
                lastUsedScan.Add(new menuItem() { FontChar = FontAwesome.FASignalStream, Text = "Scannen", KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.asutstartscan });
                
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ItemsAction.Clear();
                    ItemsAction.AddRange(lastUsedScan, NotifyCollectionChangedAction.Add);
                });                    
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ItemsAction.Clear();
                    ItemsAction.AddRange(lastUsed, NotifyCollectionChangedAction.Add);
                });
            }
        }
    }


    # endregion - Menü von API API2/V1 -

    /// <summary>
    /// Ends the NFC loop, which also unsubscribes and stops listening, and stops the card refresh
    /// timer.
    /// </summary>
    public void StopTasks()
    {
        IsNfcScanning = false;
        StopTimer();

    }

    /// <summary>
    /// Shows a prompt that depends on whether NFC is on, then starts a loop that polls the NFC
    /// state once a second while IsNfcScanning is true. It subscribes and starts listening when NFC
    /// becomes enabled, and unsubscribes and stops when it turns off. The isCardScan flag only
    /// chooses the prompt text.
    /// </summary>
    private void InitNfc(bool isCardScan)
    {
        /// https://learn.microsoft.com/en-us/xamarin/forms/platform/nfc

        if (!CrossNFC.Current.IsEnabled)
            OnSwitchContent(null, new LoadBottomInfoSheetEventArgs() { Meldung = ("Bitte NFC aktiveren!").ToUpper(), FAMeldungIcon = FontAwesome.FAExclamationCircle, AutoHide = true, EStatus = LoadBottomInfoSheetEventArgs.Status.Red });
        else
        {
            // The green prompt is shown in upper case and differs with isCardScan.
            OnSwitchContent(null, new LoadBottomInfoSheetEventArgs() { Meldung = (isCardScan ? "Halte deine Gemeindekarte nun an die Rückseite deines Telefons!" : "Halte die Rückseite deines Telefons nun zum Schloss!").ToUpper(), FAMeldungIcon = FontAwesome.FACheckCircle, AutoHide = true, EStatus = LoadBottomInfoSheetEventArgs.Status.Green });

        }

        Tools.SetNFCLanguage();

        // Start listening for NFC Sensor.
        // Looping listening for NFC Sensor.
        if (CrossNFC.IsSupported && CrossNFC.Current.IsAvailable)
        {
            // The loop runs on a thread-pool task; UI changes from it go through SetNfcText, which
            // switches to the main thread.
            Task.Run(async () =>
            {
                // Reset at start, so the first pass subscribes and starts listening when NFC is
                // enabled.
                isNfcListening = false;
                IsNfcScanning = true;

                try
                {
                    while (IsNfcScanning)
                    {
                        if (CrossNFC.Current.IsEnabled)
                        {
                            if (!isNfcListening)
                            {
                                if (DeviceInfo.Platform == DevicePlatform.iOS)
                                {
                                    CrossNFC.Current.OniOSReadingSessionCancelled += Current_OniOSReadingSessionCancelled;
                                }
                                CrossNFC.Current.OnMessageReceived += Current_OnMessageReceived;
                                CrossNFC.Current.StartListening();
                                isNfcListening = true;
                                Logger.Log("[NFC] - Start Listening");

                            }
                            else
                            {
                                // While already listening with NFC on, the loop only waits and
                                // skips the status text update.
                                await Task.Delay(1000);
                                continue;
                            }
                        }
                        else if (isNfcListening)
                        {
                            // When NFC is switched off while listening, the handlers are removed
                            // and listening stops; the next pass with NFC on subscribes again.
                            if (DeviceInfo.Platform == DevicePlatform.iOS)
                            {
                                CrossNFC.Current.OniOSReadingSessionCancelled -= Current_OniOSReadingSessionCancelled;
                            }
                            CrossNFC.Current.OnMessageReceived -= Current_OnMessageReceived;
                            CrossNFC.Current.StopListening();
                            isNfcListening = false;
                            Logger.Log("[NFC] - Stopped Listening");

                        }

                        SetNfcText(CrossNFC.Current.IsEnabled);

                        await Task.Delay(1000);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the loop after it is logged; IsNfcScanning stays true in
                    // that case.
                    Logger.Log(ex.Message);
                }

            });
        }
        else
        {
            // Without a supported and available reader no loop runs, and only the status text is
            // set once.
            SetNfcText(CrossNFC.Current.IsEnabled);
        }
    }

    /// <summary>
    /// Setting false also unsubscribes the NFC handlers and stops listening if needed, so the scan
    /// loop and the reader stop together.
    /// </summary>
    public bool IsNfcScanning
    {
        get
        {
            return _isNfcScanning;
        }

        set
        {
            _isNfcScanning = value;
            if (!value)
            {
                if (isNfcListening)
                {
                    if (DeviceInfo.Platform == DevicePlatform.iOS)
                    {
                        CrossNFC.Current.OniOSReadingSessionCancelled -= Current_OniOSReadingSessionCancelled;
                    }
                    CrossNFC.Current.OnMessageReceived -= Current_OnMessageReceived;
                    try
                    {
                        // Failures while stopping are ignored so the state below is still reset.
                        CrossNFC.Current.StopListening();
                    }
                    catch (Exception ex) { }
                    isNfcListening = false;
                    Logger.Log("[NFC] - Stopped Listening");
                }
            }
        }

    }

    /// <summary>
    /// Switches the status label on the main thread; it does nothing while no registration screen
    /// has created the label.
    /// </summary>
    public void SetNfcText(bool aktiv)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (tlNfcText != null)
            {
                if (aktiv)
                {
                    tlNfcText.Text = "NFC aktiv";
                    tlNfcText.TextColor = ThemeColor.Instance.ColorGreen;
                }
                else
                {
                    tlNfcText.Text = "Bitte NFC aktiveren";
                    tlNfcText.TextColor = ThemeColor.Instance.ColorRed;
                }

            }
        });
    }

    /// <summary>
    /// Turns a scanned tag's serial number from hex into a decimal string and puts it in the tag
    /// field, clearing the PIN, then ends scanning after a short delay.
    /// </summary>
    private void Current_OnMessageReceived(ITagInfo tagInfo)
    {
        if (tagInfo == null)
        {
            Logger.Log($"No tag found");
            return;
        }

        string msg = "";
        try
        {
            // Example: serial "1A2B" becomes "6699". A serial that isn't plain hex, or overflows a
            // long, leaves msg empty.
            msg = long.Parse(tagInfo.SerialNumber, System.Globalization.NumberStyles.HexNumber).ToString();
        }
        catch (Exception ex)
        {

        }

        Logger.Log("Message: " + msg);

        MainThread.BeginInvokeOnMainThread(() =>
        {
            if(tagInput != null)
            {
                tagInput.Text = msg;
            }
            if(pinInput != null)
            {
                // Clearing the PIN here does not clear the tag again, since the PIN handler
                // ignores empty text.
                pinInput.Text = "";
            }
        });

        // Scanning stops 500 ms after a tag was read, on the main thread.
        Task.Run(async () =>
        {
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                StopTasks();
            });
        }).ConfigureAwait(false);
    }

    /// <summary>
    /// A cancelled iOS reading session ends scanning and the timer as well.
    /// </summary>
    private void Current_OniOSReadingSessionCancelled(object sender, EventArgs e)
    {
        StopTasks();
    }

    /// <summary>
    /// Starts only an existing, stopped timer, so repeated calls do no harm.
    /// </summary>
    void StartTimer()
    {
        if (timer != null)
        {
            if (!timer.IsRunning)
            {
                timer.Start();
            }
        }
    }

    /// <summary>
    /// Does nothing when no timer exists or it is already stopped, so it can be called before any
    /// profile was built.
    /// </summary>
    void StopTimer()
    {
        if (timer != null)
        {
            if (timer.IsRunning)
            {
                timer.Stop();
            }
        }
    }

	#region - Templates -

	/// <summary>
	/// Template for each action item: a rounded tile with an icon above a label, both sized from a
	/// quarter of the container width.
	/// </summary>
	Microsoft.Maui.Controls.DataTemplate ActionTemplate()
	{
		return new DataTemplate(() =>
		{

			FontAwesomeIconTextLabel imgFont = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction);

			Microsoft.Maui.Controls.Grid itemGrid = new Microsoft.Maui.Controls.Grid() { RowSpacing = 0, ColumnSpacing = 0, Padding = new Thickness(0, 0, 0, 0) };

			// wenn 4 Items dann die Breite anteilig
			var _imageWidth = ((LayoutDimensions.Instance.appContainerWidthCurrent) / 4 - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));

			// Each item is a quarter of the container width minus the spacing: width 400 and
			// spacing 16 give 84, a tile of 58.8 and an icon font size of 23.52.
			itemGrid.RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } };
			itemGrid.ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = _imageWidth } };
			itemGrid.ColumnSpacing = 0;

			itemGrid.RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4);

			SelveRo imgBorder = new SelveRo();
			imgBorder.WidthRequest = imgBorder.HeightRequest = _imageWidth * 0.7;
			imgBorder.Radius = (CornerRadius)(14 * LayoutDimensions.Instance.reduzeFaktor);
			imgBorder.SetBinding(Microsoft.Maui.Controls.Border.BackgroundColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorPrimary300)));

			imgBorder.Padding = (Thickness)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);

			imgBorder.VerticalOptions = LayoutOptions.FillAndExpand;
			imgBorder.HorizontalOptions = LayoutOptions.FillAndExpand;

			imgFont.FontSize = imgBorder.WidthRequest / 2.5;
			imgFont.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "FontChar", BindingMode.OneTime);
			// The icon is hidden for items whose HasFontAwesomeIcon is false.
			imgFont.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasFontAwesomeIcon", BindingMode.OneTime);
			imgFont.VerticalOptions = LayoutOptions.Center;
			imgFont.HorizontalOptions = LayoutOptions.Center;
			imgFont.HorizontalTextAlignment = TextAlignment.Center;
			imgFont.VerticalTextAlignment = TextAlignment.Center;

			imgBorder.Content = imgFont;

			itemGrid.Add(imgBorder, 0, 0);

			TextLabel lblText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionText);

			// The icon's alternative text is rebuilt from the label whenever the bound title
			// arrives, so it always names the item's title plus a button word.
			lblText.PropertyChanged += (object sender, System.ComponentModel.PropertyChangedEventArgs ev) =>
			{
				if (ev.PropertyName == Microsoft.Maui.Controls.Label.TextProperty.PropertyName)
				{
					imgFont.AltText = lblText.Text + " " + AppResourceTexts.lblSchaltfläche;
				}
			};

			// Bound to Title, while the scan item built in BuildMostUsed sets Text, so its label
			// depends on how menuItem maps the two.
			lblText.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Title", BindingMode.OneTime);
			lblText.WidthRequest = _imageWidth;
			itemGrid.Add(lblText, 0, 1);

			return itemGrid;
		});
	}
	#endregion

}
