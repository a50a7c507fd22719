/*
 * Builds the app-settings detail page: combo boxes for orientation, language, font size and theme,
 * switches for several stored flags, a version row, a device-id row, and Android-only battery and
 * kiosk tools. Each control starts from a value read with SqlDatabase.getSetting and writes its
 * change back with setSetting. Changes that need a rebuilt page turn on the shared busy indicator
 * and raise Refresh or OnReload on the main thread. Repeated taps on the version row reveal the
 * hidden maintenance switches and rows; in kiosk mode a password dialog must be passed first.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Media;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views;
/// <summary>
/// Settings page shown as a detail view with no header view and with a navigation bar.
/// </summary>
public class appsettingsDetailView : MasterDetailView
{
    /// <summary>
    /// Busy indicator passed in by the creator; handlers switch it on just before they queue a
    /// Refresh or OnReload for the main thread.
    /// </summary>
    private readonly busyIndicatorView _busyLoader;
    /// <summary>
    /// Combos are kept in fields so the kiosk reveal handler can make the font and theme combos
    /// visible after loadDetailData returns.
    /// </summary>
    private TorreviaFilterCombo _comboOrientation;
    private TorreviaFilterCombo _comboSprache;
    private TorreviaFilterCombo _comboFontSize;
    private TorreviaFilterCombo _comboThemeFilter;

    /// <summary>
    /// Last positive page width seen by OnSizeAllocated; it starts at 0, so the first real
    /// allocation is always recorded.
    /// </summary>
    private double _curWidth = 0;
    /// <summary>
    /// The busy indicator is the only state set here; every control is created later in
    /// loadDetailData.
    /// </summary>
    public appsettingsDetailView(busyIndicatorView busyLoader) : base(headerview: false, null, useNavigationBar: true)
    { _busyLoader = busyLoader; }

    /// <summary>
    /// Raised, mostly with null sender and arguments, when a setting change requires the
    /// surrounding view to rebuild itself.
    /// </summary>
    public event RefreshDelegate? Refresh;
    /// <summary>
    /// Forwards the ToggledEventArgs of the TelteVia switch so listeners can read the new state.
    /// </summary>
    public event EnableTelteVia? OnEnableTelteVia;
    /// <summary>
    /// Raised before Refresh when the font size changes, so the reload happens before the rebuild.
    /// </summary>
    public event Reload? OnReload;
    public delegate void RefreshDelegate(object sender, EventArgs e);
    public delegate void EnableTelteVia(object sender, ToggledEventArgs e);
    public delegate void Reload(object sender, EventArgs e);

    /// <summary>
    /// A hook method whenever the page size is set and allocated.
    /// </summary>
    /// <param name="width">The new width.</param>
    /// <param name="height">The new height.</param>
    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        // Widths of 0 or below and repeated widths are ignored, so only a real change of width is
        // stored.
        if (width > 0 && width != _curWidth)
        {
            _curWidth = width;
        }
    }

    /// <summary>
    /// Returns a handler whose certificate callback accepts a server certificate only when
    /// validation reported SslPolicyErrors.None; any other error makes the callback return false.
    /// </summary>
    private System.Net.Http.HttpClientHandler ClientHandler()
    {
        HttpClientHandler handler = new()
        {
            ServerCertificateCustomValidationCallback = (message, cert, chain, errors) =>
            {
                return errors == SslPolicyErrors.None;
            }
        };
        return handler;
    }

    /// <summary>
    /// Builds the whole page in one pass from settings stored under key 0 or under a Gnr; each
    /// lambda captures its local control and the value it was built from, so later changes work on
    /// those captured copies.
    /// </summary>
    protected override void loadDetailData(Data.Gem2GoHttpConnection connection,
        MasterDetailView.DetailLoadingData data)
    {
        //Header
        LoadStartElements(null, AppResourceTexts.lblAppEinstellung, null,
            false, false, true);

        #region Orientation
        // The orientation choice is offered only outside kiosk mode (KioskGnr 0) and on devices
        // that are not phones.
        if (App.KioskGnr == 0 && DeviceInfo.Idiom != DeviceIdiom.Phone)
        {
            int sel = 0;
            bool found = false;
            bool landscape = LayoutDimensions.Instance.isUserLandscape;
            List<TorreviaFilterObj> lstFilter = [];
            // Portrait maps to false and landscape to true; the loop below marks the entry whose
            // value equals the current landscape flag.
            Dictionary<string, bool> values = new() {
                {AppResourceTexts.lblPortait, false},
                {AppResourceTexts.lblLandscape, true}
            };
            // sel counts the entries skipped before the first match. With landscape true, Portrait
            // (false) is skipped, so sel becomes 1, and Landscape matches and sets found.
            foreach (KeyValuePair<string, bool> value in values)
            {
                if (!found && value.Value != landscape) sel++;
                else found = true;
                lstFilter.Add(new TorreviaFilterObj { Value = value.Value, Text = value.Key });
            }
            // When no entry matched, the first entry is selected instead of an index one past the
            // end of the list.
            if (!found) sel = 0;
            lstFilter[sel].IsSelected = true;

            _comboOrientation = new TorreviaFilterCombo(AppResourceTexts.lblOrientation, lstFilter);
            _comboOrientation.SwitchContent += OnSwitchContent;   // Sprachwechsel
            // The lambda writes the new choice into the captured landscape local, so later
            // selections compare against it.
            _comboOrientation.SelectionChanged += (s, ev) =>
            {
                landscape = (bool)_comboOrientation.SelectedItem.Value;
                // The flag is stored as soon as the user picks any orientation, even when it
                // equals the current one.
                SqlDatabase.setSetting(0, userSetting.SettingType.AskedForOrientation, true);
                // Tools.SwitchOrientation runs only when the chosen value differs from the
                // layout's current landscape state, so picking the active orientation changes
                // nothing.
                if (LayoutDimensions.Instance.isUserLandscape != landscape)
                    Tools.SwitchOrientation(landscape);
            };
            addContainer(ContainerType.Content, _comboOrientation, true, true);
        }
        #endregion

        #region Sprache
        // The language combo exists only in the Gem2GoSOLNOREN run mode; below it is built but
        // hidden in kiosk mode.
        if (App.ApplicationRunAs == App.AppRunAs.Gem2GoSOLNOREN)
        {
            int sel = 0;
            bool found = false;

            // The default of -1 matches no entry, so with no stored language the first entry, 1,
            // is preselected.
            int currentLang = SqlDatabase.getSetting(0, userSetting.SettingType.Language, -1);
            List<TorreviaFilterObj> lstFilter = [];
            // The numbers are App.Language values stored as doubles so they fit
            // TorreviaFilterObj.Value. Selection goes back through ValueAsInt.
            Dictionary<string, double> values = new() {
                {"🇩🇪 Deutsch", (double)1}, // 1=Deutsch
                {"🇮🇹 Italiano", (double)3} // 3=Italiano
            };
            foreach (KeyValuePair<string, double> value in values)
            {
                // The double entry values are compared with the int setting. With stored language
                // 3, the entry 1 is skipped, so sel becomes 1 and the second entry is selected.
                if (!found && value.Value != currentLang) sel++;
                else found = true;
                lstFilter.Add(new TorreviaFilterObj { Value = value.Value, Text = value.Key });
            }
            if (!found) sel = 0;
            lstFilter[sel].IsSelected = true;

            _comboSprache = new TorreviaFilterCombo(AppResourceTexts.lblSprachenVerw, lstFilter);
            _comboSprache.IsVisible = App.KioskGnr == 0;
            _comboSprache.SwitchContent += OnSwitchContent;   // Sprachwechsel
            _comboSprache.SelectionChanged += (s, ev) =>
            {
                bool isChanged = false;
                currentLang = _comboSprache.SelectedItem.ValueAsInt;
                // Enum.TryParse accepts a numeric string, so the value 3 turns into App.Language
                // 3; the language is changed only when that differs from App.CurrentLanguage.
                if (Enum.TryParse(currentLang.ToString(), out App.Language current) && current != App.CurrentLanguage)
                {
                    App.ChangeLanguage(current);
                    isChanged = true;
                }

                if (isChanged)
                {
                    // Only an actual language change triggers the ChangeLanguage content switch,
                    // so reselecting the current language does nothing.
                    OnSwitchContent(this, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.ChangeLanguage });
                }
            };
            addContainer(ContainerType.Content, _comboSprache, true, true);
        }
        #endregion

        #region Schriftgröße
        int selFont = 0;
        bool wasFound = false;
        // Without a stored factor, kiosk mode starts at 0.675 in kiosk landscape and 0.875
        // otherwise, and the normal app starts at 1.
        double fontSizeFaktor = SqlDatabase.getSetting(0, userSetting.SettingType.FontSizeFaktor,
            (App.KioskGnr > 0) ? (LayoutDimensions.Instance.isKioskLandscape ? 0.675 : 0.875) : 1);

        List<TorreviaFilterObj> fontSizeFilter = [];
        // The small size uses the same kiosk-dependent value as the kiosk default, so a kiosk
        // without a stored factor preselects the small entry.
        Dictionary<string, double> values2 = new() {
            {AppResourceTexts.lblFontSmall, (LayoutDimensions.Instance.isKioskLandscape ? 0.675 : 0.875)},
            {AppResourceTexts.lblFontNormal, (double)1},
            {AppResourceTexts.lblFontBig, (double)1.125},
            {AppResourceTexts.lblFontBigger, (double)1.25}
        };
        foreach (KeyValuePair<string, double> value in values2)
        {
            // Matching needs exact double equality: a stored 1.125 skips 0.875 and 1, so selFont
            // becomes 2 (Big); a factor not in the list falls back to the first entry.
            if (!wasFound && value.Value != fontSizeFaktor) selFont++;
            else wasFound = true;
            fontSizeFilter.Add(new TorreviaFilterObj { Value = value.Value, Text = value.Key });
        }
        if (!wasFound) selFont = 0;
        fontSizeFilter[selFont].IsSelected = true;

        _comboFontSize = new TorreviaFilterCombo(AppResourceTexts.lblFontSize, fontSizeFilter);
        _comboFontSize.IsVisible = App.KioskGnr == 0;
        _comboFontSize.SwitchContent += OnSwitchContent;   // Sprachwechsel
        _comboFontSize.SelectionChanged += (s, ev) =>
        {
            // The stored value is always the chosen entry itself, before the landscape adjustment
            // below is applied.
            fontSizeFaktor = (double)_comboFontSize.SelectedItem.Value;
            SqlDatabase.setSetting(0, userSetting.SettingType.FontSizeFaktor, fontSizeFaktor);

            // Outside kiosk mode in landscape the applied scale is 0.1 smaller: choosing 1.25
            // stores 1.25 but sets fontSkaleFaktor to 1.15.
            if (App.KioskGnr == 0 && LayoutDimensions.Instance.isLandscape == true)
                fontSizeFaktor -= 0.1;

            LayoutDimensions.Instance.fontSkaleFaktor = fontSizeFaktor;

            // Kiosk and normal mode both show the busy indicator and queue OnReload followed by
            // Refresh on the main thread.
            if (App.KioskGnr > 0)
            {
                _busyLoader.setLoading(true);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // onReload --> Ändert kioskZoom
                    OnReload?.Invoke(null, null);
                    Refresh?.Invoke(null, null);
                });
            }
            else
            {
                _busyLoader.setLoading(true);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    OnReload?.Invoke(null, null);
                    Refresh?.Invoke(null, null);
                });
            }
        };
        addContainer(ContainerType.Content, _comboFontSize, true, true);
        #endregion

        #region ThemeFilter
        // Entries hold the ThemeMode enum values as ints, so the stored setting can be compared
        // with them directly.
        Dictionary<string, int> values3 = new() {
            {AppResourceTexts.lblDesignModeAutomatic, (int)ThemeColor.ThemeMode.Auto},
            {AppResourceTexts.lblDesignModeHell, (int)ThemeColor.ThemeMode.Light},
            {AppResourceTexts.lblDesignModeDunkel, (int)ThemeColor.ThemeMode.Dark}
        };
        int selFilter = 0;
        bool wasFoundFilter = false;
        // The default of 1 applies when no theme mode is stored; selection falls back to the first
        // entry when the stored value matches none.
        int themeMode = SqlDatabase.getSetting(0, userSetting.SettingType.ThemeMode, 1);

        List<TorreviaFilterObj> lstThemeFilter = [];
        foreach (KeyValuePair<string, int> value in values3)
        {
            if (!wasFoundFilter && value.Value != themeMode) selFilter++;
            else wasFoundFilter = true;
            lstThemeFilter.Add(new TorreviaFilterObj { Value = value.Value, Text = value.Key });
        }
        if (!wasFoundFilter) selFilter = 0;
        lstThemeFilter[selFilter].IsSelected = true;

        _comboThemeFilter = new TorreviaFilterCombo(AppResourceTexts.lblDesign, lstThemeFilter);
        _comboThemeFilter.IsVisible = App.KioskGnr == 0;
        _comboThemeFilter.SwitchContent += OnSwitchContent;   // Sprachwechsel
        _comboThemeFilter.SelectionChanged += (s, ev) =>
        {
            // The chosen mode is stored as picked, so Auto stays Auto in the database even though
            // it is resolved below.
            themeMode = (int)_comboThemeFilter.SelectedItem.Value;
            SqlDatabase.setSetting(0, userSetting.SettingType.ThemeMode, themeMode);

            ThemeColor.ThemeMode tm = (ThemeColor.ThemeMode)themeMode;
            // Auto is turned into a concrete mode from App.IsDarkMode before comparing, because
            // the theme instance is only ever set to Light or Dark here.
            if (tm == ThemeColor.ThemeMode.Auto)
            {
                if (App.IsDarkMode()) tm = ThemeColor.ThemeMode.Dark;
                else tm = ThemeColor.ThemeMode.Light;
            }

            // Nothing is redrawn when the resolved mode equals the active one; for example,
            // choosing Auto while the system is dark and Dark is already active only saves the
            // setting.
            if (ThemeColor.Instance.eThemeMode != tm)
            {
                ThemeColor.Instance.ChangeMode(tm);
                if (App.KioskGnr > 0)
                {
                    _busyLoader.setLoading(true);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        Refresh?.Invoke(null, null);
                    });
                }
                else
                {
                    _busyLoader.setLoading(true);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        Refresh?.Invoke(null, null);
                    });
                }
            }
        };
        addContainer(ContainerType.Content, _comboThemeFilter, true, true);
        #endregion

        #region show TelteVia  
        // The switch is offered only for the plain Gem2Go app, outside kiosk mode, with a
        // configured Gnr and DisableTeltevia set. Its value is stored per connection.Gnr, not
        // globally under 0.
        if (App.KioskGnr == 0 && App.ApplicationRunAs == App.AppRunAs.Gem2Go && Tools.instanceConfig != null && Tools.instanceConfig.Gnr > 0 && Tools.instanceConfig.DisableTeltevia)
        {
            TorreviaFilterObj objEnableTeltevia = new()
            {
                IsSelected = SqlDatabase.getSetting(connection.Gnr, userSetting.SettingType.ShowTeltevia, false),
                Text = AppResourceTexts.lblAlle,
                Value = 0
            };
            TorreviaPushSwitch swEnableTeltevia = new(AppResourceTexts.lblShowTeltevia);
            // The state is stored under connection.Gnr rather than under 0, so each connection
            // keeps its own TelteVia choice, and the toggle event is then passed to
            // OnEnableTelteVia.
            swEnableTeltevia.Toogled += (s, e) =>
            {
                SqlDatabase.setSetting(connection.Gnr, userSetting.SettingType.ShowTeltevia, swEnableTeltevia.IsToggled);
                OnEnableTelteVia?.Invoke(null, e);
            };
            addContainer(ContainerType.Content, swEnableTeltevia);
        }
        #endregion

        #region Cache Auto.  
        TorreviaFilterObj objEnableCache = new()
        {
            IsSelected = SqlDatabase.getSetting(0, userSetting.SettingType.EnableCaching, true),
            Text = AppResourceTexts.lblAlle,
            Value = 0
        };
        // The caching switch starts from the EnableCaching setting, which defaults to true; it is
        // placed and hidden further down, after the version row.
        TorreviaPushSwitch swEnableCache = new(AppResourceTexts.lblCacheAktivieren, [objEnableCache]);
        swEnableCache.Toogled += (s, e) =>
        {
            SqlDatabase.setSetting(0, userSetting.SettingType.EnableCaching, swEnableCache.IsToggled);
            // Besides saving the setting, the switch changes HttpRequest.EnableCaching right away,
            // so requests follow it without a reload.
            HttpRequest.EnableCaching = swEnableCache.IsToggled;
        };
        #endregion
        #region Copilot Test

        // Stored under Tools.instanceConfig.Gnr; the null-forgiving operator assumes
        // instanceConfig is set whenever this page is built.
        TorreviaFilterObj objEnableCopilot = new()
        {
            IsSelected = SqlDatabase.getSetting(Tools.instanceConfig!.Gnr, userSetting.SettingType.EnableCopilotTest, false),
            Text = AppResourceTexts.txtActivateCopilot,
            Value = 0
        };
        TorreviaPushSwitch swEnableCopilot = new(AppResourceTexts.txtActivateCopilot, [objEnableCopilot]);
        swEnableCopilot.Toogled += (s, e) =>
        {
            // Turning the switch on first asks for a password; the setting is written only after
            // the Ok button and the expected text.
            if (swEnableCopilot.IsToggled)
            {
                App.GetPasswordDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.txtPwdeingeben, DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Cancel | App.MessageBoxButtons.Ok), (a, b) =>
                {
                    // All three platform variants expect Ok: the password dialog reports its
                    // confirming button as Ok, whichever buttons it is given.
                    if (b.ButtonClicked == DeviceExtensions.OnPlatform(App.MessageBoxButtons.Ok, App.MessageBoxButtons.Ok, App.MessageBoxButtons.Ok))
                    {
                        if (b.Text == "<COPILOT_TEST_PASSWORD>")
                        {
                            // On success the new state is saved, and Refresh is raised with the
                            // switch as its sender, unlike the other handlers, which pass null.
                            SqlDatabase.setSetting(Tools.instanceConfig!.Gnr, userSetting.SettingType.EnableCopilotTest, swEnableCopilot.IsToggled);
                            _busyLoader.setLoading(true);
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                Refresh?.Invoke(swEnableCopilot, null);
                            });
                        }
                        else
                        {
                            // A wrong password switches the control back off and shows an error;
                            // nothing is written, so the stored value keeps its old state.
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                swEnableCopilot.SetToggled(false);
                                App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.txtPwdInvalid, App.MessageBoxButtons.Ok, null);
                            });
                        }
                    }
                    else
                    {
                        // Any other button closes the dialog as a cancel and only turns the switch
                        // back off.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            swEnableCopilot.SetToggled(false);
                        });
                    }
                });
            }
            else
            {
                // Turning off writes and refreshes only when the stored value differs, so
                // switching off a state that was never saved as on does not trigger a Refresh.
                if (SqlDatabase.getSetting(Tools.instanceConfig!.Gnr, userSetting.SettingType.EnableCopilotTest, false) != swEnableCopilot.IsToggled)
                {
                    SqlDatabase.setSetting(Tools.instanceConfig!.Gnr, userSetting.SettingType.EnableCopilotTest, swEnableCopilot.IsToggled);
                    _busyLoader.setLoading(true);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        Refresh?.Invoke(swEnableCopilot, null);
                    });
                }
            }
        };
        #endregion
        #region App Version
        // Two-column row for the version: the label takes its natural width and the value fills
        // the rest; this grid also receives the hidden-options tap gesture.
        Grid layout = new()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            ColumnDefinitions =
            [
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Star }
            ],
            RowDefinitions =
            [
                new RowDefinition { Height = GridLength.Auto }
            ]
        };
        TextLabel lblVersionLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTorreviaPushSwitch);
        lblVersionLabel.Text = AppResourceTexts.lblVersion;
        TextLabel lblVersion = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTorreviaPushSwitch);
        lblVersion.HorizontalTextAlignment = TextAlignment.End;
        // Each character of IfVersion becomes one part of the shown version, so "123" is displayed
        // as "1.2.3".
        lblVersion.Text = string.Join(".", Gem2GoHttpConnection.IfVersion.ToCharArray());

        layout.Add(lblVersionLabel, 0, 0);
        layout.Add(lblVersion, 1, 0);

        addContainer(ContainerType.Content, layout);
        // The cast assumes addContainer wrapped the switch in a VerticalStackLayout; hiding that
        // parent hides the whole row until the tap handler reveals it.
        addContainer(ContainerType.Content, swEnableCache, false, false);
        ((VerticalStackLayout)swEnableCache.Parent).IsVisible = false;

        addContainer(ContainerType.Content, swEnableCopilot, false, true);
        ((VerticalStackLayout)swEnableCopilot.Parent).IsVisible = false;

        #endregion
        // "Gerätedetails"
        Grid? detailDevice = null;
        // The device row is built only when a device id exists; with no id, detailDevice stays
        // null and the tap handler below never reveals the hidden options.
        if (string.IsNullOrEmpty(Gem2GoHttpConnection.AppUniqueDeviceId) == false)
        {
            detailDevice = new()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                [
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                ],
                RowDefinitions =
                [
                    new RowDefinition { Height = GridLength.Auto },
                ]
            };
            // The row starts hidden; the tap handler shows it, and its being visible then ends the
            // reveal checks.
            detailDevice.IsVisible = false;
            TextLabel lblDevice = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTorreviaPushSwitch);
            lblDevice.Text = AppResourceTexts.lblDevice;
            TextLabel lblDeviceDetail = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTorreviaPushSwitch);
            lblDeviceDetail.Text = Gem2GoHttpConnection.AppUniqueDeviceId;
            lblDeviceDetail.HorizontalTextAlignment = TextAlignment.End;
            var deviceTap = new TapGestureRecognizer();
            // Tapping the id value copies its text through CopyToClipboard.
            deviceTap.Tapped += (s, e) =>
            {
                CopyToClipboard(lblDeviceDetail.Text, null);
            };
            lblDeviceDetail.GestureRecognizers.Add(deviceTap);

            detailDevice.Padding = new Thickness(0, (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), 0, (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));
            detailDevice.Add(lblDevice, 0, 0);
            detailDevice.Add(lblDeviceDetail, 1, 0);
            addContainer(ContainerType.Content, detailDevice, false, false);
        }
        #region Cache automatisch löschen
        TorreviaFilterObj objClearCache = new()
        {
            IsSelected = SqlDatabase.getSetting(0, userSetting.SettingType.ClearCacheAutomatically, false),
            Text = AppResourceTexts.lblAlle,
            Value = 0
        };
        // Stores ClearCacheAutomatically under key 0, default false; the row is revealed only
        // through the kiosk password path.
        TorreviaPushSwitch cbClearCache = new("Cache automatisch löschen", [objClearCache]);
        cbClearCache.Toogled += (s, e) =>
        {
            SqlDatabase.setSetting(0, userSetting.SettingType.ClearCacheAutomatically, cbClearCache.IsToggled);
        };
        addContainer(ContainerType.Content, cbClearCache);
        ((VerticalStackLayout)cbClearCache.Parent).IsVisible = false;
        #endregion
        #region Testdomain
        TorreviaFilterObj objEnableTestUrl = new()
        {
            IsSelected = SqlDatabase.getSetting(0, userSetting.SettingType.UseTestserverUrl, false),
            Text = AppResourceTexts.lblAlle,
            Value = 0
        };
        // Stores UseTestserverUrl under key 0; its row is shown only after many taps on the
        // version row.
        TorreviaPushSwitch swEnableTestUrl = new("Verbindung über Testsystem", [objEnableTestUrl]);
        swEnableTestUrl.Toogled += (s, e) =>
        {
            SqlDatabase.setSetting(0, userSetting.SettingType.UseTestserverUrl, swEnableTestUrl.IsToggled);
        };
        addContainer(ContainerType.Content, swEnableTestUrl);
        ((VerticalStackLayout)swEnableTestUrl.Parent).IsVisible = false;
        #endregion

        #region BatteryOptimization Kiosk / Android
        // The battery optimization hint and button appear only outside kiosk mode on Android where
        // App.SDKVersion() is at least 23.
        if (App.KioskGnr == 0 && DeviceInfo.Platform == DevicePlatform.Android && App.SDKVersion() >= 23)
        {
            TextLabel info = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            // The app title is put into the format placeholder of the hint text.
            info.Text = string.Format(AppResourceTexts.lblBatteryOptimization, AppResourceTexts.appTitle);
            addContainer(ContainerType.Content, info);

            TorreviaIconButton butBatterieOptim = new(AppResourceTexts.btnBatterieOptimierung);
            // The button only calls App.RedirectToBatteryOptimization.
            butBatterieOptim.Tapped += async (object sender, TappedEventArgs e) =>
            {
                App.RedirectToBatteryOptimization();
            };
            addContainer(ContainerType.Content, butBatterieOptim);
        }
        #endregion
        #region Kiosk only App updates
        TextLabel? lblKioskStats = null;
        // The kiosk rows are created only for kiosk mode on Android and start hidden; the local
        // stays null otherwise, which the reveal handler checks for the label and the cache
        // button.
        if (App.KioskGnr > 0 && DeviceInfo.Platform == DevicePlatform.Android)
        {
            lblKioskStats = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            // Shows the stored kiosk player number (default 0) and the current Tools.aliveTrigger
            // value, read once when the page is built.
            lblKioskStats.Text = "Playeronr: " + SqlDatabase.getSetting(0, userSetting.SettingType.KioskPlayerOnr, 0) + ", Service running: " + Tools.aliveTrigger;
            lblKioskStats.HorizontalTextAlignment = TextAlignment.Start;
            lblKioskStats.IsVisible = false;
            addContainer(ContainerType.Content, lblKioskStats);
        }

        TorreviaIconButton? butForceCacheDelete = null;
        if (App.KioskGnr > 0 && DeviceInfo.Platform == DevicePlatform.Android)
        {
            butForceCacheDelete = new("Cache löschen");
            butForceCacheDelete.IsVisible = false;
            butForceCacheDelete.Tapped += async (object sender, TappedEventArgs e) =>
            {
                // Data.FileInfo.ClearCache is called directly, without confirmation.
                Data.FileInfo.ClearCache();
            };
            addContainer(ContainerType.Content, butForceCacheDelete);
        }

        TorreviaIconButton? butForceUpdate = null;
        if (App.KioskGnr > 0 && DeviceInfo.Platform == DevicePlatform.Android)
        {
            butForceUpdate = new("App aktualisieren");
            butForceUpdate.IsVisible = false;
            butForceUpdate.Tapped += async (object sender, TappedEventArgs e) =>
            {
                // The button only calls App.RedirectToUpdateApp.
                App.RedirectToUpdateApp();
            };
            addContainer(ContainerType.Content, butForceUpdate);
        }

        // Count of taps on the version row, captured by the tap handler and kept while this page
        // lives.
        int clicked = 0;
        var titleTap = new TapGestureRecognizer();
        titleTap.Tapped += (object sender, TappedEventArgs ev) =>
        {
            // Checks run before the counter increases: taps 1 to 4 raise clicked from 0 to 4, so
            // the fifth tap is the first that passes clicked > 3, and every later tap passes it
            // again until the device row is visible.
            if (detailDevice != null && detailDevice.IsVisible == false && clicked > 3)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (App.KioskGnr > 0)
                    {
                        /// Kiosk Zusatzoptionen
                        App.GetPasswordDialog(AppResourceTexts.dlgTitleNote, "Geben Sie das Passwort ein", DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Cancel | App.MessageBoxButtons.Ok), (s, e) =>
                        {
                            if (e.ButtonClicked == DeviceExtensions.OnPlatform(App.MessageBoxButtons.Ok, App.MessageBoxButtons.Ok, App.MessageBoxButtons.Ok))
                            {
                                if (e.Text == "<KIOSK_PASSWORD>")
                                {
                                    ((VerticalStackLayout)swEnableCache.Parent).IsVisible = true;
                                    ((VerticalStackLayout)swEnableCopilot.Parent).IsVisible = true;
                                    detailDevice.IsVisible = true;
                                    ((VerticalStackLayout)cbClearCache.Parent).IsVisible = true;
                                    if (lblKioskStats != null) lblKioskStats.IsVisible = true;
                                    if (butForceCacheDelete != null) butForceCacheDelete.IsVisible = true;
                                    butForceUpdate!.IsVisible = true;
                                    // Font size and theme are revealed only for kiosk mode, where
                                    // they were built hidden.
                                    if (App.KioskGnr > 0)
                                    {
                                        _comboFontSize!.IsVisible=true;
                                        _comboThemeFilter!.IsVisible = true;
                                    }
                                }
                                else
                                {
                                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, "Das eingegebene Passwort ist ungültig!", App.MessageBoxButtons.Ok, null);
                                }
                            }
                        });
                    }
                    else
                    {
                        ((VerticalStackLayout)swEnableCache.Parent).IsVisible = true;
                        ((VerticalStackLayout)swEnableCopilot.Parent).IsVisible = true;
                        detailDevice.IsVisible = true;
                    }
                });
            }
            // The test-server switch appears once clicked exceeds 18, which is the twentieth tap;
            // in that tap the counter does not increase, but once the row is visible, every later
            // tap increases it again.
            if (((VerticalStackLayout)swEnableTestUrl.Parent).IsVisible == false && clicked > 18)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Testsystem anzeigen
                    ((VerticalStackLayout)swEnableTestUrl.Parent).IsVisible = true;
                });
            }
            else clicked++;
        };
        // The gesture is attached to the version grid, so taps on either version label count.
        layout.GestureRecognizers.Add(titleTap);

        #endregion

        // The animation fills the content width between the left and right spacing.
        Lottie lottieDest = new(Lottie.AppEinstellungen);
        lottieDest.RepeatCount = -1;
        lottieDest.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);
        // In landscape the height is the current container height divided by 2.5; otherwise it is
        // half the width, so a width of 400 gives a height of 200.
        lottieDest.HeightRequest = (LayoutDimensions.Instance.isLandscape ? LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2.5 : lottieDest.WidthRequest * 0.5);
        lottieDest.IsAnimationEnabled = true;
        addContainer(ContainerType.Content, lottieDest, true, false);
    }
}
