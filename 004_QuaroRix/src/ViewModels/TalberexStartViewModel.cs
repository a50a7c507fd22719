/*
 * Chooses whether the card area of the start screen shows a login view or a dashboard, based on
 * credentials stored in local settings for the current instance. OnViewAppeared reads those
 * settings through LoadApiCredentials, refreshes the token through ValidateUser when it is close
 * to expiry, and checks the stored token with CheckValid. If the token is not confirmed, it calls
 * Authenticate and stores the new token through SetApiCredentials. If both fail it falls back to a
 * new TalberexLoginView. Every pass shows the main-page busy indicator and clears it in the
 * finally block, and exceptions are only logged.
 */
using System.Linq;
using Gem2Go.Contracts.Api.AccessControl;
using Gem2Go.Contracts.Models.Api.AccessControl.Auth;
using Gem2Go.Contracts.ViewModels.Base;
using Gem2Go.Contracts.ViewModels.Talberex;
using Gem2Go.Contracts.Views;
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.ViewModels.Base;
using QuaroRix.Views;
using static QuaroRix.Views.ViewContainer;
using QuaroRix.Views.Xaml.Talberex;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Data.Logger;
using menuItem = QuaroRix.Sql.menuItem;

namespace QuaroRix.ViewModels;

public sealed class TalberexStartViewModel : ViewModelBase, ITalberexStartViewModel
{
    #region Fields

    /// <summary>
    /// Kept in step with _isNotRegistered by the IsRegistered setter, so bindings can use either
    /// flag.
    /// </summary>
    private bool _isRegistered;
    private string _authToken;
    /// <summary>
    /// Holds the default DateTime when no expiry is stored, and the refresh check skips that case.
    /// </summary>
    private DateTime _autTokenExpiry;
    private bool _isPCard;
    private bool _isNotRegistered;
    private ContentView _contentView;
    private int _clientIdInt;
    private string _rfId;
    private string _deviceId;
    private string _deviceName;

    #endregion

    #region Constructor

    /// <summary>
    /// DashboardViewModel is created once here and reused on every pass, while LoginViewModel is
    /// rebuilt each time the login view is shown.
    /// </summary>
    public TalberexStartViewModel(IGemeindeStartView gemeindeStartView, busyIndicatorView busyIndicator,
        ITalberexRestApiClient talberexRestApiClient)
        : base(busyIndicator, talberexRestApiClient)
    {
        GemeindeStartView = gemeindeStartView;

        // Starts empty here. OnViewAppeared later removes tiles from it and copies it into the
        // dashboard.
        ShortCutItems = new RangeObservableCollection<menuItem>();

        // Uses a new TalberexAccessApi when no client is passed in.
        TalberexAccessApi = talberexRestApiClient ?? new TalberexAccessApi();

        DashboardViewModel = new DashboardViewModel(this, busyIndicator);
    }

    #endregion

    #region Properties

    public bool IsRegistered
    {
        get => _isRegistered;
        // Setting this also sets IsNotRegistered to the opposite value, so the two flags always
        // change together.
        set
        {
            SetProperty(ref _isRegistered, value);
            IsNotRegistered = !_isRegistered;
        }
    }

    public bool IsNotRegistered
    {
        get => _isNotRegistered;
        set => SetProperty(ref _isNotRegistered, value);
    }

    public ContentView ContentView
    {
        get => _contentView;
        set => SetProperty(ref _contentView, value);
    }

    public ILoginViewModel LoginViewModel { get; set; }
    public IDashboardViewModel DashboardViewModel { get; set; }

    #endregion

    public ITalberexRestApiClient TalberexAccessApi { get; }

    public RangeObservableCollection<menuItem> ShortCutItems { get; set; }

    public IGemeindeStartView GemeindeStartView { get; }

    /// <summary>
    /// The method can end in four ways: it shows the dashboard after CheckValid succeeds, shows the
    /// dashboard after a fresh Authenticate, shows a message box on an authentication error, or
    /// shows the login view. Any thrown exception, including the one for a null auth response, is
    /// logged and leaves ContentView unchanged.
    /// </summary>
    public override async Task OnViewAppeared()
    {
        try
        {
            IsBusy = true;
            ShowMainPageBusyIndicator(IsBusy);

            await base.OnViewAppeared();

            // Any stored setting counts as registered, even a lone device id, and the credential
            // fields are filled as a side effect.
            IsRegistered = LoadApiCredentials();

            var validApiToken = true;

            if (IsRegistered)
            {
                if (_autTokenExpiry != default)
                {
                    //When the token expires within 2 days trying to refresh token
                    if (_autTokenExpiry.Subtract(DateTime.UtcNow).Days < 2)
                    {
                        try
                        {
                            var validTokenResponse =
                                await ValidateUser();

                            validApiToken = validTokenResponse.IsValid;

                            // The credentials are read again so the steps below use whatever is
                            // stored after validation.
                            IsRegistered = LoadApiCredentials();
                        }
                        catch (Exception)
                        {
                            // A failed refresh sends the flow straight to the login view and skips
                            // CheckValid and Authenticate.
                            validApiToken = false;
                        }
                    }
                }
            }

            // Both conditions must hold. If either fails, the block is skipped and the login view
            // is built below.
            if (IsRegistered && validApiToken)
            {
                if (_authToken != null)
                {
                    var checkValidResponse = await TalberexAccessApi.CheckValid(_authToken, _deviceId);
                    var result = checkValidResponse.Item1;

                    if (checkValidResponse.Item2 == null)
                    {
                        // Only a 200 result with no error object leads to the dashboard here. Any
                        // other result falls through to a fresh Authenticate with the stored
                        // values.
                        if (result?.Code == 200)
                        {
                            Log.Invoke($"[{nameof(TalberexStartViewModel)}] Successful verified registered " +
                                       $"DeviceId {_deviceId} with " +
                                       $"{{ client Id: {_clientIdInt}, rf Id: {_rfId} }}");

                            if (result.Data?.AppInfos != null)
                            {
                                // Only an explicit false hides a tile, so a missing flag keeps it.
                                if (result.Data.AppInfos.ShowProducts == false)
                                {
                                    var shortCutItemToRemoveProducts =
                                        ShortCutItems.FirstOrDefault(w =>
                                            w.KachelFunktion == Gem2GoFunktion.talberexwelttarife);

                                    if (shortCutItemToRemoveProducts != null)
                                    {
                                        // The removals are queued to the main thread because
                                        // ShortCutItems is a bound collection.
                                        MainThread.BeginInvokeOnMainThread(() =>
                                        {
                                            ShortCutItems.Remove(shortCutItemToRemoveProducts);
                                        });
                                    }
                                }

                                if (result.Data.AppInfos.ShowPostings == false)
                                {
                                    var shortCutItemToRemovePostings =
                                        ShortCutItems.FirstOrDefault(w =>
                                            w.KachelFunktion == Gem2GoFunktion.talberexweltbuchungen);

                                    if (shortCutItemToRemovePostings != null)
                                    {
                                        MainThread.BeginInvokeOnMainThread(() =>
                                        {
                                            ShortCutItems.Remove(shortCutItemToRemovePostings);
                                        });
                                    }
                                }
                            }

                            // The dashboard gets its own collection built from the current items,
                            // so later changes to ShortCutItems do not reach it.
                            DashboardViewModel.ShortCutItems =
                                new RangeObservableCollection<menuItem>(ShortCutItems);

                            // Falls back to the fixed header when Data, AppInfos or Text is
                            // missing or empty.
                            DashboardViewModel.CardHeader =
                                result.Data != null && result.Data.AppInfos != null &&
                                !string.IsNullOrEmpty(result.Data.AppInfos.Text)
                                    ? result.Data.AppInfos.Text
                                    : "Bürgerkarte";

                            // An existing dashboard view is kept, so repeat visits neither rebuild
                            // it nor reload its data.
                            if (ContentView is not TalberexDashboardView)
                            {
                                ContentView = new TalberexDashboardView
                                {
                                    BindingContext = DashboardViewModel
                                };

                                // The dashboard data loads in the background after 500 ms. This
                                // method returns and clears the busy indicator without waiting for
                                // that load.
                                Task.Factory.StartNew(async () =>
                                {
                                    await Task.Delay(500);

                                    await DashboardViewModel.OnViewAppeared();
                                });
                            }

                            return;
                        }
                    }
                }

                var hasInputMissing =
                    _clientIdInt == 0 || _clientIdInt == 0;

                // When input is missing or the card is a PCard, no client id is sent, and both
                // conditions are passed as flags.
                var authResult = await TalberexAccessApi.Authenticate(
                    hasInputMissing || _isPCard ? null : _clientIdInt, _rfId,
                    _deviceId,
                    _deviceName,
                    hasInputMissing,
                    _isPCard);

                var apiResponse = authResult.Item1;
                var errorResponse = authResult.Item2;

                if (errorResponse != null)
                {
                    // The missing input is appended when present. For example, message "Invalid"
                    // with missing input "rfid" becomes "Invalid. missing input: rfid".
                    var errorMessage = !string.IsNullOrWhiteSpace(errorResponse.MissingInput)
                        ? errorResponse.Message + ". missing input: " + errorResponse.MissingInput
                        : errorResponse.Message ?? "";

                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitelHinweis, errorMessage,
                            App.MessageBoxButtons.Ok, null);
                    });

                    // Returns without building the login view, so the current ContentView stays
                    // after the dialog.
                    return;
                }

                if (apiResponse == null)
                {
                    throw new InvalidOperationException($"[{nameof(TalberexStartViewModel)}] " +
                                                        $"Api response mustn't be null on " +
                                                        $"Auth Call. " +
                                                        $"Query Params: " +
                                                        $"client_id: {_clientIdInt}, " +
                                                        $"rfid_card_id: {_rfId}, " +
                                                        $"device_id: {_deviceId}, " +
                                                        $"device_name: {_deviceName}");
                }

                if (apiResponse.Code == 200)
                {
                    var authToken = apiResponse.Data.AccessToken;
                    var expires = apiResponse.Data.ExpiresIn;

                    // Stores the new token and its expiry, together with the values just used, so
                    // the next LoadApiCredentials returns them.
                    SetApiCredentials(_clientIdInt, _rfId, _deviceId, _deviceName, authToken, expires,
                        _isPCard);

                    IsRegistered = true;

                    Log.Invoke($"[{nameof(TalberexStartViewModel)}] Successful re-auth of registered " +
                               $"DeviceId {_deviceId} with " +
                               $"{{ client Id: {_clientIdInt}, rf Id: {_rfId} }}");

                    DashboardViewModel.ShortCutItems =
                        new RangeObservableCollection<menuItem>(ShortCutItems);

                    // Unlike the CheckValid path, this always creates a new dashboard view and
                    // does not check AppInfos or CardHeader.
                    ContentView = new TalberexDashboardView
                    {
                        BindingContext = DashboardViewModel
                    };

                    Task.Factory.StartNew(async () =>
                    {
                        await Task.Delay(500);

                        await DashboardViewModel.OnViewAppeared();
                    });

                    return;
                }

                // A non-200 response is only logged, and execution continues into the login view
                // setup below.
                Log.Invoke($"[{nameof(TalberexStartViewModel)}] Auth Api call is not Ok (200). " +
                           $"Actual Http Response Code: {apiResponse.Code} " +
                           $"with message: {apiResponse.Message}");
            }

            var isPcardVisible = false;

            Gem2GoHttpConnection existingInstanceHttpConnection = null;

            // The PCard visibility and HTTP connection of the previous login model are carried
            // over to its replacement, and only a true value and a non-null connection are copied.
            if (LoginViewModel != null)
            {
                isPcardVisible = LoginViewModel.IsPCardVisible;
                existingInstanceHttpConnection = LoginViewModel.InstanceHttpConnection;
            }

            // A new login model and view are created on every fallback pass.
            LoginViewModel = new LoginViewModel(this, _busyIndicatorView);

            var loginView = new TalberexLoginView(Tools.instanceConfig)
            {
                BindingContext = LoginViewModel
            };

            if (isPcardVisible)
            {
                LoginViewModel.IsPCardVisible = isPcardVisible;
            }

            if (existingInstanceHttpConnection != null)
            {
                LoginViewModel.InstanceHttpConnection = existingInstanceHttpConnection;
            }

            // A reload request first stops NFC scanning, then re-runs the whole flow on a worker
            // task without awaiting it.
            loginView.ReloadPage += s =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    StopNfcScanning();

                    Task.Factory.StartNew(() =>
                    {
                        OnViewAppeared();
                    });
                });
            };

            loginView.SwitchContent += OnSwitchContent;
            // Runs the view's permission check before the view is shown.
            loginView.CheckPermission();

            ContentView = loginView;

            // Loading the login model is awaited inside the try, so its failures are logged and
            // the busy indicator still clears.
            await LoginViewModel.OnViewAppeared();
        }
        catch (Exception e)
        {
            Log.Invoke(e.Message);
        }
        finally
        {
            IsBusy = false;
            ShowMainPageBusyIndicator(IsBusy);
        }
    }

    public override async Task OnViewDisappeared()
    {
        // NFC scanning is stopped before the base cleanup so scanning does not go on after the
        // view is gone.
        StopNfcScanning();

        await base.OnViewDisappeared();
    }

    /// <summary>
    /// Does nothing when no login model has been created yet.
    /// </summary>
    private void StopNfcScanning()
    {
        if (LoginViewModel != null)
        {
            LoginViewModel.IsNfcScanning = false;
        }
    }

    /// <summary>
    /// Every value is keyed by the instance's Gnr, read here as schoolId. Missing values fall back
    /// to 0, null or false, and the auth token and expiry use getSetting's own defaults. Returns
    /// true when any single value is present.
    /// </summary>
    private bool LoadApiCredentials()
    {
        var schoolId = Tools.instanceConfig.Gnr;

        _clientIdInt = SqlDatabase.getSetting(schoolId, userSetting.SettingType.TalberexApiClientId, 0);

        _rfId = SqlDatabase.getSetting<string>(schoolId, userSetting.SettingType.TalberexApiRfId, null);

        _deviceId = SqlDatabase.getSetting<string>(schoolId,
            userSetting.SettingType.TalberexApiDeviceId, null);

        _deviceName = SqlDatabase.getSetting<string>(schoolId,
            userSetting.SettingType.TalberexApiDeviceName, null);

        _authToken = SqlDatabase.getSetting<string>(schoolId, userSetting.SettingType.TalberexApiAuthToken);

        _autTokenExpiry =
            SqlDatabase.getSetting<DateTime>(schoolId, userSetting.SettingType.TalberexApiAuthTokenExpiration);

        _isPCard = SqlDatabase.getSetting(schoolId, userSetting.SettingType.TalberexApiIsPCard, false);

        return _clientIdInt != 0 || _rfId != null || _deviceId != null || _deviceName != null ||
               !string.IsNullOrWhiteSpace(_authToken) || _autTokenExpiry != default;
    }
}
