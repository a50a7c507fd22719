/*
 * Drives a login screen that registers a card or device with the access API. An RFID can come from
 * four sources: an NFC tag read by a background polling loop on Android, a camera QR scan, manual
 * entry, or a PCard ID built from the current HTTP connection. RegisterUser, reached through
 * RegisterCommand or directly for a PCard, tells mobile and PCard IDs apart by their suffix and
 * calls Authenticate. On a 200 response it stores the credentials, marks the start view model as
 * registered, stops NFC and replaces the start view's content with the dashboard. The visibility
 * flags decide which inputs the view shows and whether a client number is required.
 */
using Gem2Go.Contracts.Api.AccessControl;
using Gem2Go.Contracts.ViewModels.Talberex;
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.ViewModels.Detail;
using QuaroRix.ViewModels.Navigation;
using QuaroRix.Views;
using QuaroRix.Views.Xaml.Talberex;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using static System.Runtime.InteropServices.JavaScript.JSType;
using static Gem2Go.Contracts.Api.AccessControl.ITalberexRestApiClient;
using static QuaroRix.App;
using static QuaroRix.Data.Logger;

namespace QuaroRix.ViewModels
{
    public sealed class LoginViewModel : ViewModels.Base.ViewModelBase, ILoginViewModel
    {
        private readonly ITalberexStartViewModel _talberexStartViewModel;
        private readonly ITalberexRestApiClient _talberexApi;

        /// <summary>
        /// The base class and this class share the start view model's access client; the start view
        /// model is also used later to flag registration and to show the dashboard.
        /// </summary>
        public LoginViewModel(ITalberexStartViewModel talberexStartViewModel, busyIndicatorView busyIndicator) : 
            base(busyIndicator, talberexStartViewModel.TalberexAccessApi)
        {
            _talberexStartViewModel = talberexStartViewModel;
            // Falls back to a fresh access API client when the start view model has none, so
            // _talberexApi is never null after construction.
            _talberexApi = _talberexStartViewModel.TalberexAccessApi ?? new TalberexAccessApi();

            QrCodeScanCommand = new Helpers.AsyncCommand(QrCodeScanCommandAction);
            ScanResultCommand = new Helpers.AsyncCommand(ScanResultCommandAction);
            RegisterCommand = new Helpers.AsyncCommand(RegisterCommandAction);
            ManualInputCommand = new Helpers.AsyncCommand(ManualInputCommandAction);
            PCardCommand = new Helpers.AsyncCommand(PCardCommandAction);

            if(DeviceInfo.Platform == DevicePlatform.Android) 
            {
                InitNfc();
            }

        }

        /// <summary>
        /// True while Current_OnMessageReceived is attached and the reader is listening; it keeps
        /// the loop from attaching the handler twice.
        /// </summary>
        private bool isNfcListening = false;

        /// <summary>
        /// Starts a background loop that checks once a second whether NFC is enabled. It starts
        /// listening when NFC turns on, stops when it turns off, and calls OnPropertyChanged for
        /// NfcText on each pass so the hint follows the setting. The loop runs until IsNfcScanning
        /// becomes false; an exception ends it and is only logged.
        /// </summary>
        private void InitNfc()
        {
            if (Plugin.NFC.CrossNFC.IsSupported && Plugin.NFC.CrossNFC.Current.IsAvailable)
            {
                Task.Run(async () =>
                {
                    isNfcListening = false;
                    IsNfcScanning = true;
                    try
                    {
                        while (IsNfcScanning)
                        {
                            if (Plugin.NFC.CrossNFC.Current.IsEnabled)
                            {
                                // Already listening: just wait, so the handler is not attached
                                // again.
                                if (isNfcListening)
                                {
                                    await Task.Delay(1000);
                                    continue;
                                }

                                Plugin.NFC.CrossNFC.Current.OnMessageReceived += Current_OnMessageReceived;
                                Plugin.NFC.CrossNFC.Current.StartListening();
                                isNfcListening = true;
                                Log.Invoke("[NFC] - Start Listening");
                            }
                            else
                            {
                                if (isNfcListening)
                                {
                                    // The handler is detached and the flag reset, so the next pass
                                    // with NFC enabled subscribes afresh.
                                    Plugin.NFC.CrossNFC.Current.OnMessageReceived -= Current_OnMessageReceived;
                                    Plugin.NFC.CrossNFC.Current.StopListening();
                                    isNfcListening = false;
                                    Log.Invoke("[NFC] - Stopped Listening");
                                }
                            }

                            OnPropertyChanged(nameof(NfcText));
                            await Task.Delay(1000);
                        }
                    }
                    catch (Exception e)
                    {
                        Log.Invoke(e.Message);
                    }
                });
            }
            else
            {
                // Without NFC support no loop runs, and NfcText is refreshed once so the view
                // still shows its state.
                OnPropertyChanged(nameof(NfcText));
            }
        }

        /// <summary>
        /// Turns the tag identifier into a decimal string, treating the first byte as the least
        /// significant. A null tag or an empty identifier leaves RfIdCardId unchanged.
        /// </summary>
        private void Current_OnMessageReceived(Plugin.NFC.ITagInfo tagInfo)
        {
            if (tagInfo == null)
            {
                Log.Invoke("No tag found");
                return;
            }

            var bytes = tagInfo.Identifier;

            if (bytes != null && bytes.Any())
            {
                long dec = 0;
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Byte i is shifted by i*8 bits: bytes {0x04, 0xA1} give 4 + 161*256 = 41220.
                    dec |= ((long)bytes[i]) << (i * 8);
                }
                Log.Invoke($"RFID [DEC]: {dec}");
                // Assigning through the property also updates which input fields are visible.
                RfIdCardId = dec.ToString();
            }
        }

        private Gem2GoHttpConnection _instanceHttpConnection;
        private bool _isClientIdVisible;
        private bool _isPCardVisible;
        private string _isClientId;
        private string _rfIdCardId;
        private bool _isRfIdCardIdVisible;
        private bool _isMobile;
        private bool _isPCard;

        /// <summary>
        /// Set from outside this class; it is needed for the PCard login and for reporting a
        /// logged-in session after registration.
        /// </summary>
        public Gem2GoHttpConnection InstanceHttpConnection
        {
            get => _instanceHttpConnection;
            set
            {
                _instanceHttpConnection = value;
            }
        }

        public bool IsClientIdVisible
        {
            get => _isClientIdVisible;
            set
            {
                SetProperty(ref _isClientIdVisible, value);
            }
        }

        public bool IsPCardVisible
        {
            get => _isPCardVisible;
            set
            {
                SetProperty(ref _isPCardVisible, value);
            }
        }

        public string ClientId
        {
            get => _isClientId;
            set
            {
                SetProperty(ref _isClientId, value);
            }
        }

        public string RfIdCardId
        {
            get => _rfIdCardId;
            set
            {
                SetProperty(ref _rfIdCardId, value);

                // Every assignment, null included, shows the RFID field and shows the client field
                // unless _isMobile is set at that moment.
                IsClientIdVisible = !_isMobile;
                IsRfIdCardIdVisible = true;
            }
        }

        public bool IsRfIdCardIdVisible
        {
            get => _isRfIdCardIdVisible;
            set
            {
                SetProperty(ref _isRfIdCardIdVisible, value);
            }
        }

        /// <summary>
        /// A new formatted hint is built on every read: red text when NFC is off, green when it is
        /// on.
        /// </summary>
        public FormattedString NfcText
        {
            get
            {
                if (!(Plugin.NFC.CrossNFC.Current.IsEnabled))
                {
                    return new FormattedString()
                    {
                        Spans =
                        {
                            new Span()
                            {
                                TextColor = Colors.Crimson,
                                Text = "Bitte NFC aktiveren :-)"
                            }
                        }
                    };
                }

                return new FormattedString()
                {
                    Spans =
                    {
                        new Span()
                        {
                            TextColor = Colors.Green,
                            Text = "NFC aktiv"
                        }
                    }
                };
            }
        }

        public ICommand QrCodeScanCommand { get; }
        public ICommand ManualInputCommand { get; }
        public ICommand PCardCommand { get; }

        #region Scanner

        private bool _isScanning, _isNfcScanning;
        public bool IsScanning
        {
            get => _isScanning;
            set
            {
                SetProperty(ref _isScanning, value);
            }
        }

        public bool IsNfcScanning
        {
            get => _isNfcScanning;
            set
            {
                // Clearing this ends the InitNfc loop at its next check. If a handler is attached,
                // it is detached here and listening stops, and any error from StopListening is
                // ignored.
                SetProperty(ref _isNfcScanning, value);

                if (!value && isNfcListening)
                {
                    Plugin.NFC.CrossNFC.Current.OnMessageReceived -= Current_OnMessageReceived;
                    try
                    {
                        Plugin.NFC.CrossNFC.Current.StopListening();
                    }
                    catch (Exception)
                    {
                        //do nothing           
                    }
                    isNfcListening = false;
                    Log.Invoke("[NFC] - Stopped Listening");
                }
            }
        }

        /// <summary>
        /// Hides both inputs and turns the camera scanner on. This happens at once when
        /// CheckPermission returns true, or later when its callback reports the camera as allowed.
        /// </summary>
        private Task QrCodeScanCommandAction()
        {
            IsClientIdVisible = false;
            IsRfIdCardIdVisible = false;

            Log.Invoke($"LoginViewModel QrCodeScanCommandAction invoked");

            if (CheckPermission(new[] { AppPermission.Camera },true, (bool allowed) => 
            {
                if (allowed)
                {
                    IsScanning = true;
                }
            }))
            {
                IsScanning = true;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Switches to typed entry: both inputs are shown and any running camera scan is stopped.
        /// </summary>
        private Task ManualInputCommandAction()
        {
            IsClientIdVisible = true;
            IsRfIdCardIdVisible = true;

            if(IsScanning)
            {
                IsScanning = false;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Does nothing without an HTTP connection. Otherwise it joins UserOnr, Gnr and the
        /// PCardCode suffix: 12 and 345 give "12345" plus the suffix. RegisterUser strips the
        /// suffix again and flags the login as a PCard login.
        /// </summary>
        private async Task PCardCommandAction()
        {
            if (InstanceHttpConnection != null)
            {
                IsClientIdVisible = false;
                IsRfIdCardIdVisible = false;

                string rfId;
                rfId = InstanceHttpConnection.UserOnr.ToString() + InstanceHttpConnection.Gnr + TalberexAccessApi.PCardCode;
                await RegisterUser(rfId);
            }
        }


        public ICommand ScanResultCommand { get; }

        private object? _scanResult;
        public object? ScanResult
        {
            get => _scanResult;
            set
            {
                SetProperty(ref _scanResult, value);
            }
        }

        /// <summary>
        /// Starts at a third of the app container height, truncated to an int.
        /// </summary>
        private int _scannerSize = (int)(LayoutDimensions.Instance.appContainerHeight / 3);
        public int ScannerSize
        {
            get => _scannerSize;
            set
            {
                SetProperty(ref _scannerSize, value);
            }
        }

        /// <summary>
        /// Stops the camera and turns its result into the RFID input; a ScanResult that is not a
        /// ZXing.Result yields no text.
        /// </summary>
        public async Task ScanResultCommandAction()
        {
            IsScanning = false;

            var scanResult = ScanResult as ZXing.Result;
            var resultString = scanResult?.Text;

            if (!string.IsNullOrWhiteSpace(resultString))
            {
                // Links containing "pcard" are handled here only for two configured Gnr values.
                // Other values, or a link whose gnr or onr does not parse, fall through to the
                // general handling below.
                if(resultString.StartsWith("gem2go://") && resultString.Contains("pcard"))
                {
                    if (Tools.instanceConfig.Gnr == 1967 || Tools.instanceConfig.Gnr == 3070)
                    {
                        var gnr = int.MinValue;
                        var onr = int.MinValue;

                        // Captures the digits after "?gnr=" or "&gnr=": for
                        // "...pcard?gnr=345&onr=12" this gives 345 and 12.
                        var gnrMatch = Regex.Match(resultString, @"[\?&]gnr=(\d+)");
                        var onrMatch = Regex.Match(resultString, @"[\?&]onr=(\d+)");

                        if (int.TryParse(gnrMatch.Groups[1].Value, out gnr) 
                            && (int.TryParse(onrMatch.Groups[1].Value, out onr)))
                        {
                            _isMobile = false;
                            // Both inputs get onr followed by gnr, here "12345"; _isMobile was
                            // cleared just before, so the setter leaves the client field visible.
                            ClientId = $"{onr}{gnr}";
                            RfIdCardId = $"{onr}{gnr}";
                            return;
                        }
                    }
                }
            }

            // The validity check is only logged: numeric text or text ending in MobileQrCode
            // counts as valid, but the value is passed on either way.
            var isValid = !string.IsNullOrWhiteSpace(resultString) && ((int.TryParse(resultString, out var intVal) || resultString.EndsWith(TalberexAccessApi.MobileQrCode)));
            Log.Invoke($"ScanResult: {resultString ?? "null"}, isValid: {isValid}");
            if (!string.IsNullOrWhiteSpace(resultString))
            {
                // _isMobile is true only while RfIdCardId is assigned below, so the setter hides
                // the client field for a mobile code; the flag is reset right after.
                _isMobile = resultString.EndsWith(TalberexAccessApi.MobileQrCode);
                // Every occurrence of the MobileQrCode text is removed before the value is stored.
                resultString = resultString.Replace(TalberexAccessApi.MobileQrCode, "");
            }

            RfIdCardId = resultString;
            _isMobile = false;
        }

        #endregion

        public ICommand RegisterCommand { get; }

        private async Task RegisterCommandAction()
        {
            await RegisterUser();
        }

        /// <summary>
        /// A non-empty PCardRfId replaces the typed or scanned RFID.
        /// </summary>
        private async Task RegisterUser(string PCardRfId = null)
        {
            try
            {
                IsBusy = true;
                ShowMainPageBusyIndicator(IsBusy);

                // ClientId must parse as a long only while its field is visible; when the field is
                // hidden, a failed parse leaves clientIdInt at 0.
                var isclientIdNumeric = long.TryParse(ClientId, out var clientIdInt);
                if((IsClientIdVisible && !isclientIdNumeric))
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        GetMessageBoxDialog("Hinweis", "Bitte geben Sie eine gültige Kundennummer ein!", MessageBoxButtons.Ok);
                    });
                    return;
                }

                var rfId = !string.IsNullOrEmpty(PCardRfId) ? PCardRfId : RfIdCardId;
                var isMobile = false;
                var isPCard = false;
                // A MobileQrCode suffix keeps only the text before the first hyphen and marks a
                // mobile login; a PCardCode suffix is removed and marks a PCard login. Both
                // discard the client number.
                if (rfId != null && rfId.EndsWith(TalberexAccessApi.MobileQrCode))
                {
                    rfId = rfId.Split('-').FirstOrDefault();
                    isMobile = true;
                    isclientIdNumeric = false;
                    clientIdInt = 0L;
                }
                else if (rfId != null && rfId.EndsWith(TalberexAccessApi.PCardCode))
                {
                    rfId = rfId.Replace(TalberexAccessApi.PCardCode, "");
                    isPCard = true;
                    isclientIdNumeric = false;
                    clientIdInt = 0L;
                }

                // No RFID left after the suffix handling stops here with a prompt.
                if (string.IsNullOrWhiteSpace(rfId))
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        GetMessageBoxDialog("Hinweis", "Bitte geben Sie die RFID der Karte ein!", MessageBoxButtons.Ok);
                    });
                    return;
                }

                var deviceId = Gem2GoHttpConnection.AppUniqueDeviceId;
                var deviceName = DeviceInfo.Model;
                if (string.IsNullOrEmpty(rfId))
                {
                    Log.Invoke($"[{nameof(TalberexStartViewModel)}] invalid params " +
                        $" - " +
                        $"client_id: {clientIdInt}, " +
                        $"rfid_card_id: {rfId}, " +
                        $"device_id: {deviceId}, " +
                        $"device_name: {deviceName}");
                    return;
                }

                // The client number is sent only for a plain card login; mobile and PCard logins
                // send null.
                var (response, apiError) = await _talberexApi.Authenticate(!isMobile && !isPCard ? clientIdInt : null, rfId, deviceId, deviceName, isMobile, isPCard);

                if (apiError != null)
                {
                    // The missing input name is appended to the API message when present; a null
                    // message becomes empty text.
                    var message = (!string.IsNullOrWhiteSpace(apiError.MissingInput) ? apiError.Message + ". " + "missing input: " + apiError.MissingInput : apiError.Message) ?? "";

                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        GetMessageBoxDialog(AppResourceTexts.dlgTitelHinweis, message, MessageBoxButtons.Ok);
                    });
                    return;
                }

                // A null response without an error is raised as an exception, which the catch
                // below logs.
                if (response == null)
                {
                    throw new InvalidOperationException($"[{nameof(TalberexStartViewModel)}] Api response mustn't be null on Auth Call. Query Params: " +
                        $"client_id: {clientIdInt}, " +
                        $"rfid_card_id: {rfId}, " +
                        $"device_id: {deviceId}, " +
                        $"device_name: {deviceName}");
                }

                if (response.Code == 200)
                {
                    var token = response.Data.AccessToken;
                    var expire = response.Data.ExpiresIn;

                    // Stores the token and its expiry together with the login data and the PCard
                    // flag.
                    SetApiCredentials(
                        clientIdInt,
                        rfId,
                        deviceId,
                        deviceName,
                        token,
                        expire,
                        isPCard);

                    // Clearing RfIdCardId through its setter makes both input fields visible
                    // again.
                    ClientId = null;
                    RfIdCardId = null;

                    _talberexStartViewModel.IsRegistered = true;
                    Log.Invoke($"[{nameof(TalberexStartViewModel)}] Successfully registered " +
                        $"Client: {clientIdInt} with {{ RfId={rfId} }}");

                    // When a session exists, the logged-in state is reported in the background
                    // without awaiting. The client number goes along only when it parsed as a
                    // number for a plain card login.
                    if (InstanceHttpConnection != null && !string.IsNullOrEmpty(InstanceHttpConnection.SessionId))
                    {
                        Task.Factory.StartNew(async () =>
                        {
                            await InstanceHttpConnection.setUserLoggedInForTalberex(rfId, isclientIdNumeric ? clientIdInt.ToString() : null, false);
                        });
                    }

                    if (_talberexStartViewModel.DashboardViewModel != null)
                    {
                        // The dashboard gets a new collection of the start view's shortcut items
                        // before it replaces the start view's content.
                        _talberexStartViewModel.DashboardViewModel.ShortCutItems = new RangeObservableCollection<menuItem>(_talberexStartViewModel.ShortCutItems);
                        _talberexStartViewModel.ContentView = new TalberexDashboardView
                        {
                            BindingContext = _talberexStartViewModel.DashboardViewModel
                        };

                        // NFC listening ends once the dashboard is shown, which also ends the
                        // InitNfc loop.
                        IsNfcScanning = false;

                        // Started without await, so the dashboard keeps loading after this method
                        // returns.
                        _talberexStartViewModel.DashboardViewModel.OnViewAppeared();
                    }
                    else
                    {
                        Log.Invoke("DashboardViewModel must not be null.");
                    }
                }
                else
                {
                    // Non-200 responses are only logged; the user sees no message.
                    Log.Invoke($"[{nameof(TalberexStartViewModel)}] Auth Api call is not Ok (200). " +
                        $"Actual Http Response Code: {response.Code} " +
                        $"with message: {response.Message}");
                }
            }
            catch (Exception e)
            {
                Log.Invoke(e.Message);
            }
            finally
            {
                // Runs on every exit, including the validation returns and logged exceptions.
                IsBusy = false;
                ShowMainPageBusyIndicator(IsBusy);
            }
        }
    }
}
