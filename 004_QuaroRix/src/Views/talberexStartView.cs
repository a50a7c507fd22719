/*
 * Drives a card registration and dashboard screen against an access API whose results are cached
 * in local settings. LoadData reads the stored credentials and may validate the token. It then
 * tries the stored token, then a silent re-authentication with the stored RFID, and otherwise
 * shows the login view, where NFC, a QR scan, manual entry or a PCard button feed
 * AuthenticateAndShowDashboardAsync. Both success paths fill _lastValidData, _lastCardData and
 * _lastCapacityData and call ShowDashboard, which builds the dashboard and starts
 * RefreshAccessToken on a new CancellationTokenSource. StopTasks cancels and awaits that loop, and
 * ShowLogin, ShowDashboard and the disappear and back handlers call it. The loop and the bindable
 * properties push QR, countdown and capacity values into view fields that BuildDashboardView
 * assigns, so those updates only show once a dashboard exists.
 */
using System.Text.Json;
using BarcodeScanning;
using FFImageLoading;
using Gem2Go.Contracts.Models.Api.AccessControl;
using Gem2Go.Contracts.Models.Api.AccessControl.Auth;
using Gem2Go.Contracts.Models.Api.AccessControl.Capacity;
using Gem2Go.Contracts.Models.Api.AccessControl.Card;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Extensions.Primitives;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Plugin.NFC;
using ZXing;
using ZXing.Net.Maui;
using ZXing.Net.Maui.Controls;

namespace QuaroRix.Views
{
    
    /// <summary>
    /// Both screens live in one ScrollView under an AbsoluteLayout root; switching between login
    /// and dashboard only replaces _scroll.Content, while the busy indicator stays above it.
    /// </summary>
    public class talberexStartView : ViewContainer
    {
        /// <summary>
        /// Loop condition of the polling task started by InitNfc; StopNfcListening clears it, and
        /// the loop then ends at its next check, within about a second.
        /// </summary>
        bool IsNfcScanning = false;
        /// <summary>
        /// True while NfcDetected is subscribed and the plugin is listening; it keeps the handler
        /// from being attached twice and tells StopNfcListening whether there is anything to
        /// detach.
        /// </summary>
        bool isNfcListening = false;
        
        /// <summary>
        /// Full-size overlay added to _root after the content, so it is drawn above whichever
        /// screen is shown; ShowMainPageBusyIndicator toggles it.
        /// </summary>
        private busyIndicatorView? _busyIndicatorView;
        
        /// <summary>
        /// Last size with both dimensions above zero, written only by OnSizeAllocated.
        /// </summary>
        double curWidth;
        double curHeight;

        /// <summary>
        /// Created anew by each BuildLoginView call; NfcDetected and the QR scan result write the
        /// RFID into _rfEntry, and the register button reads both entries.
        /// </summary>
        private TorreviaMaterialTextField? _clientEntry;
        private TorreviaMaterialTextField? _rfEntry;

        /// <summary>
        /// Shows NfcText through a binding whose BindingContext is this view, so
        /// OnPropertyChanged("NfcText") refreshes it.
        /// </summary>
        TextLabel? _nfcTextLabel = null;

        
        /// <summary>
        /// Set by LoadData; the PCard check uses its SessionId and data list, and the PCard button
        /// builds its RFID from its UserOnr.
        /// </summary>
        private Gem2GoHttpConnection? _connection;
        /// <summary>
        /// Set by LoadData, so LoadData has to run before BuildLoginView or BuildDashboardView; its
        /// Gnr selects the login panel and the dashboard titles.
        /// </summary>
        private gemeindeKonfig? _config;
        
        // state
        private bool _showPushPrompt;
        private bool _isBusy = false;
        private Object? _lastResponse;
        
        private readonly AbsoluteLayout _root;   // overlay root
        private readonly ScrollView    _scroll;  // inherited content holder
        
        /// <summary>
        /// Border of the capacity card, assigned only when BuildDashboardView shows capacity;
        /// RefreshAccessToken toggles its visibility and fetches capacity only while it is visible.
        /// </summary>
        SelveRo? capBorder;
        /// <summary>
        /// Countdown and QR views are assigned in BuildDashboardView; until then the three
        /// properties below only store their values.
        /// </summary>
        ProgressBar?   countdownBar;
        TextLabel? countdownLabel;
        BarcodeGeneratorView? smallQrView;
        BarcodeGeneratorView? fullQrView;
      
        /// <summary>
        /// Fraction of the countdown left, from 0 to 1; RefreshAccessToken sets it to sec / 25.0,
        /// so 10 seconds left gives 0.4. The setter posts to the main thread because the refresh
        /// loop runs on a pool thread started by Task.Run.
        /// </summary>
        double _qrCountDownValue = 0;
        public double QrCountDownValue
        {
            get { return _qrCountDownValue; }
            set {
                _qrCountDownValue = value;

                if (countdownBar != null) {
                    MainThread.BeginInvokeOnMainThread(() => {
                        countdownBar.Progress = value;
                    });
                }
            }
        }
        
        /// <summary>
        /// Seconds left before the next refresh cycle, shown as text: a value of 25 becomes "25
        /// Sek.". Like the bar, the label is updated through the main thread.
        /// </summary>
        int _refreshCountDown = 0;
        public int RefreshCountDown
        {
            get { return _refreshCountDown; }
            set {
                _refreshCountDown = value;

                if (countdownLabel != null) {
                    MainThread.BeginInvokeOnMainThread(() => {
                        countdownLabel.Text = $"{value} Sek.";
                    });
                }
            }
        }
        
        
        /// <summary>
        /// Hashed card value encoded in both QR codes. The value is always stored, so a hash
        /// fetched before the dashboard exists is picked up when BuildDashboardView creates the QR
        /// views from this property.
        /// </summary>
        string _qrCodeValue = "";
        public string QrCodeValue
        {
            get { return _qrCodeValue; }
            set {
                _qrCodeValue = value;
                
                if (smallQrView != null && value != null) {
                    MainThread.BeginInvokeOnMainThread(() => {
                        smallQrView.Value = value;
                        fullQrView.Value = value;
                    });
                }
            }
        }

        /// <summary>
        /// Read again whenever NfcText change is raised; the InitNfc loop raises it while NFC is
        /// off or while listening is being turned on or off, so the label follows the phone's NFC
        /// switch.
        /// </summary>
        public FormattedString NfcText
        {
            get
            {
                if (!CrossNFC.Current.IsEnabled)
                {
                    return new FormattedString
                    {
                        Spans = { new Span { TextColor = Colors.Crimson, Text = "Bitte NFC aktiveren :-)" } }
                    };
                }
                return new FormattedString
                {
                    Spans = { new Span { TextColor = Colors.Green, Text = "NFC aktiv" } }
                };
            }
        }

        
        /// <summary>
        /// Items source of the capacity carousel; ShowDashboard and RefreshAccessToken clear and
        /// refill it, and BuildDashboardView shows the capacity card only when it holds at least
        /// one item.
        /// </summary>
        public RangeObservableCollection<talberexCapacityItem>? CapacityItems { get; set; }
        
        
        /// <summary>
        /// Menu tiles of the dashboard strip. LoadData assigns the caller's List instance, so every
        /// RemoveAll on it also shrinks the list the caller passed in.
        /// </summary>
        private List<menuItem> _menuItems = [];
        
        /// <summary>
        /// Raised when a dashboard menu tile is tapped, carrying that tile's KachelGid,
        /// KachelFunktion and GruppeReihung.
        /// </summary>
        public event EventHandler<MenuItemClickedEventArgs>? MenuItemClicked;
        public event EventHandler? AreaItemClicked;

        /// <summary>
        /// Token source and task of the dashboard refresh loop. They start as a fresh source and a
        /// completed task, so StopTasks can run before any dashboard was shown; ShowDashboard
        /// replaces both.
        /// </summary>
        CancellationTokenSource _cts = new ();
        Task _runTask = Task.CompletedTask;

        /// <summary>
        /// Card title taken from AppInfos.Text with "Bürgerkarte" as fallback; LoadData and
        /// RefreshAccessToken write it, while BuildDashboardView derives its own title from the
        /// appInfo it receives.
        /// </summary>
        string cardHeader = "";
        
        /// <summary>
        /// Builds the fixed frame only: the screen content comes later from LoadData through
        /// ShowLogin or ShowDashboard.
        /// </summary>
        public talberexStartView()
        {
            // Completed task so that an early StopTasks awaits nothing.
            _runTask = Task.CompletedTask;

            CapacityItems = [];

            // _root is the page content; a StackLayout holding _scroll fills it, and the busy
            // indicator is stacked over both.
            _root = new AbsoluteLayout();

            _scroll = new ScrollView()
            {
                VerticalOptions =  LayoutOptions.FillAndExpand,
                HorizontalOptions =  LayoutOptions.FillAndExpand,
            };
            
            var content = new StackLayout
            {
                Spacing = 0
            };
            content.Children.Add(_scroll);

            // fill entire root
            AbsoluteLayout.SetLayoutBounds(content, new Rect(0, 0, 1, 1));
            // Proportional flags with bounds (0,0,1,1) make the content cover the whole
            // AbsoluteLayout at any size.
            AbsoluteLayout.SetLayoutFlags(content, AbsoluteLayoutFlags.All);

            _root.Children.Add(content);
            Content = _root;

            // countdownBar does not exist yet, so this only sets the stored fraction to 1, meaning
            // full.
            QrCountDownValue = 1;
            
            // Bindings on this view and its children without their own context resolve against its
            // own properties, such as NfcText and the visibility flags.
            BindingContext = this;
            _busyIndicatorView = new busyIndicatorView();
            AbsoluteLayout.SetLayoutBounds(_busyIndicatorView, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(_busyIndicatorView, AbsoluteLayoutFlags.All);

            // Added after the content so it lies on top and can cover the screen while loading.
            _root.Children.Add(_busyIndicatorView);
        }

        /// <summary>
        /// A new size is kept only when it differs from the stored one and both dimensions are
        /// positive, so zero-size layout passes do not overwrite it.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (curWidth != width || curHeight != height)
            {
                if (width > 0 && height > 0)
                {
                    curWidth = width;
                    curHeight = height;
                }
            }
        }

        /// <summary>
        /// Screenshots are allowed again because the dashboard disables them while the QR code is
        /// shown. StopTasks is called without await, so the cancel request is issued before the
        /// base handler runs, but the loop's end is not waited for.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            App.AllowScreenshot?.Invoke(true);
            try
            {
                StopTasks();
            }
            catch (OperationCanceledException canceledException)
            {
                // suppress
            }
            return base.OnBackButtonPressed();
        }
        
        /// <summary>
        /// Only forwards; data loading, NFC and screen building start from LoadData.
        /// </summary>
        public override async Task OnViewAppeared()
        {
            await base.OnViewAppeared();
        }

        /// <inheritdoc />
        public override async Task OnViewDisappeared()
        {
            // On leaving, screenshots are allowed again, NFC is released, and the refresh loop is
            // cancelled and awaited before the base handler runs.
            App.AllowScreenshot?.Invoke(true);
            StopNfcListening();

            try
            {
                await StopTasks();
            }
            catch (OperationCanceledException canceledException)
            {
                // suppress
            }
            
            await base.OnViewDisappeared();
        }

        /// <summary>
        /// Cancel signals the loop's token; awaiting _runTask returns once the loop sees it at
        /// ThrowIfCancellationRequested or in Task.Delay. The empty catch absorbs whatever the task
        /// ends with, including a task cancelled before it started. Calling this twice is harmless:
        /// cancelling an already cancelled source does nothing and awaiting a finished task returns
        /// at once.
        /// </summary>
        public async Task StopTasks()
        {
            try
            {
                _cts.Cancel();

                await _runTask; 
            }
            catch { }
        }
        
       
        /// <summary>
        /// Starts a background poll only when the plugin reports NFC as supported and available.
        /// Each second it attaches NfcDetected and starts listening once NFC is switched on, and
        /// detaches and stops when it is switched off while listening. The loop runs until
        /// StopNfcListening clears IsNfcScanning or an exception ends it.
        /// </summary>
        void InitNfc()
        {
           
            if (CrossNFC.IsSupported && CrossNFC.Current.IsAvailable)
            {
                _ = Task.Run(async () =>
                {
                    // Flags are reset at the start of each poll task, which then owns the
                    // subscription state.
                    isNfcListening = false;
                    IsNfcScanning = true;
                    try
                    {
                        while (IsNfcScanning)
                        {
                            if (CrossNFC.Current.IsEnabled)
                            {
                                // While already listening, the loop only sleeps; the continue also
                                // skips the NfcText notification, because the enabled state has
                                // not changed.
                                if (isNfcListening)
                                {
                                    await Task.Delay(1000);
                                    continue;
                                }

                                if (!isNfcListening)
                                {
                                    // The handler is attached before StartListening so that no tag
                                    // read right after the start is missed.
                                    CrossNFC.Current.OnMessageReceived += NfcDetected;
                                    CrossNFC.Current.StartListening();
                                    isNfcListening = true;
                                    Logger.Log.Invoke("[NFC] - Started Listening");
                                }
                            }
                            else if (isNfcListening)
                            {
                                CrossNFC.Current.OnMessageReceived -= NfcDetected;
                                CrossNFC.Current.StopListening();
                                isNfcListening = false;
                                Logger.Log.Invoke("[NFC] - Stopped Listening");
                            }

                            // Reached when listening has just started, when it has just stopped,
                            // or while NFC stays off, so the label catches each change.
                            OnPropertyChanged("NfcText");
                            await Task.Delay(1000);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any plugin exception ends the poll for good; NFC is only watched again
                        // after the next InitNfc call, which ShowLogin makes.
                        Logger.Log.Invoke("[NFC] Exception: " + ex.Message);
                    }
                });
            }
            else
            {
                // Without NFC support the label is still notified once, so the binding reads
                // NfcText at least once.
                OnPropertyChanged("NfcText");
            }
        }
        
        /// <summary>
        /// Loads credentials, attempts a silent re-auth if needed, and then chooses login or dashboard.
        /// </summary>
        public async Task LoadData(
            Gem2GoHttpConnection connection,
            gemeindeKonfig config,
            List<menuItem> items,
            List<menuItem> newItems,
            bool showPushPrompt)
        {
            // store context and inputs
            _connection       = connection;
            // Inputs are stored before anything else, because the helpers below read _config and
            // _menuItems from the fields.
            _config           = config;
            _menuItems        = items;
            // Stored with the other inputs; nothing else in this class reads it.
            _showPushPrompt   = showPushPrompt;
            // Default card title; the CheckValid branches below replace it with AppInfos.Text when
            // that is set.
            cardHeader = "Bürgerkarte";

            // show spinner & load stored values
            ShowMainPageBusyIndicator(true);
            // Every exit, including the early returns, passes through the finally, which hides the
            // spinner again.
            try
            {
                //  try to load stored credentials
                IsRegistered = LoadApiCredentials();
                // The token itself is never logged: the log shows "***" for a stored token and
                // "none" otherwise.
                Logger.Log.Invoke($"IsRegistered: {IsRegistered}, Token: {(string.IsNullOrEmpty(_authToken) ? "none" : "***")}, Expiry: {_autTokenExpiry}");

                // Starts true so that a token that is not close to expiry goes straight to
                // CheckValid without a validation round trip.
                bool validTokenSuccessful = true;
                
                // if already registered, refresh the token
                if (IsRegistered && _autTokenExpiry != default(DateTime))
                {
                    // TimeSpan.Days truncates toward zero: an expiry 1 day 23 hours away gives 1
                    // and triggers validation, 2 days 1 hour away gives 2 and skips it, and a
                    // token that expired 5 hours ago gives 0 and is validated.
                    if ((_autTokenExpiry - DateTime.UtcNow).Days < 2)
                    {
                        try
                        {
                            // ValidateUser writes a new token and expiry to storage on success, so
                            // the credentials are read again to bring _authToken and
                            // _autTokenExpiry up to date.
                            var validateResult = await ValidateUser();
                            validTokenSuccessful = validateResult.IsValid;
                            IsRegistered = LoadApiCredentials();
                        }
                        catch (Exception ex)
                        {
                            // A throwing validation counts as failed, which skips the stored-token
                            // branch and leads to the silent re-authentication below.
                            Logger.Log.Invoke($"ValidateUser threw: {ex}");
                            validTokenSuccessful = false;
                        }
                    }
                }
                
                // navigate based on registration and switch based on card settings
                if (IsRegistered && validTokenSuccessful && _authToken != null) 
                {
                    // CheckValid confirms the token for this device and returns the app settings
                    // that decide which tiles and cards appear.
                    var (validResp, validErr) =
                        await Tools.TalberexApiInstance.CheckValid(_authToken, _deviceId);
                    
                    // Only an error-free code 200 leads to the dashboard here; any other result
                    // falls through to the silent re-authentication with the stored RFID.
                    if (validErr == null && validResp?.Code == 200)
                    {
                        // ShowDashboard needs this value; without it, it shows the login view
                        // instead.
                        _lastValidData = validResp.Data;
                        var app = validResp.Data.AppInfos;
                        if (app != null)
                        {
                            // Tiles for products and postings are dropped from the shared menu
                            // list when AppInfos turns them off.
                            if (!app.ShowProducts)
                            {
                                _menuItems.RemoveAll(mi => mi.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.talberexwelttarife);
                            }
                            if (!app.ShowPostings)
                            {
                                _menuItems.RemoveAll(mi => mi.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.talberexweltbuchungen);
                            }
                        }

                        // An empty or missing AppInfos text keeps the default title.
                        cardHeader = string.IsNullOrEmpty(app?.Text) ? "Bürgerkarte" : app.Text;

                        var (cardResp, cardErr) =
                            await Tools.TalberexApiInstance.GetCardData(_authToken);

                        // A failed card fetch is only logged; ShowDashboard then finds
                        // _lastCardData without a value (unless an earlier fetch set it) and shows
                        // the login view.
                        if (cardErr == null && cardResp?.Code == 200)
                        {
                            _lastCardData = cardResp.Data;
                            
                            // The hash is stored now and drawn when BuildDashboardView creates the
                            // QR views.
                            QrCodeValue = cardResp.Data.CardHashed;
                        }
                        else
                        {
                            Logger.Log.Invoke("GetCardData failed: " + cardErr?.Message);
                        }

                        // Capacity is fetched on this path only when AppInfos asks for it; a
                        // failure leaves any earlier capacity data in place.
                        if (app != null && app.ShowCapacity)
                        {
                            var (capResp, capErr) =
                                await Tools.TalberexApiInstance.GetCapacityData(_authToken);

                            if (capErr == null && capResp?.Code == 200)
                            {
                                _lastCapacityData = capResp.Data;
                            }
                            else
                            {
                                Logger.Log.Invoke("GetCapacityData failed: " + capErr?.Message);
                            }
                        }
                        
                        // ShowDashboard is async void, so this call returns once it reaches its
                        // first await; the return skips re-authentication, and the finally still
                        // hides the spinner.
                        ShowDashboard();
                        return;
                    }
                   
                }
                
                // A stored client id of 0 means none was saved, so re-authentication sends no
                // client id and sets the manual-input flag; a stored 4711 is sent as 4711 with the
                // flag false.
                var showManualInput = _clientIdInt == 0;
                // Silent re-authentication needs the stored RFID; device id and name fall back to
                // the current device in LoadApiCredentials, so in practice the RFID decides.
                if (!string.IsNullOrWhiteSpace(_rfId) && !string.IsNullOrWhiteSpace(_deviceId) && !string.IsNullOrWhiteSpace(_deviceName))
                {
                    try
                    {
                        // Re-authenticates with the stored values only, so the login view is
                        // skipped when the server still accepts this card for this device.
                        var (authResp, authErr) =
                            await Tools.TalberexApiInstance.Authenticate(
                                showManualInput ? null : (long)_clientIdInt, _rfId, _deviceId, _deviceName, showManualInput, _isPCard);
                        
                        Logger.Log.Invoke($"Reauth result: Code={authResp?.Code}, Error={authErr?.Message}");

                        // A transport or API error sends the user to login. A non-200 response
                        // below is logged and also sends the user to login.
                        if (authErr != null)
                        {
                            // ShowLogin is posted to the main thread and the method returns; the
                            // finally still hides the spinner.
                            MainThread.BeginInvokeOnMainThread(ShowLogin);
                            return;
                        }
                        
                        if (authResp == null)
                        {
                            // A response that is missing without an error is turned into an
                            // exception, which the catch below answers with the login view.
                            throw new InvalidOperationException("Auth response mustn't be null");
                        }
                        
                        if (authResp.Code == 200)
                        {
                            // Keeps the stored client id, RFID, device values and PCard flag and
                            // replaces only the token and its expiry.
                            SetApiCredentials(_clientIdInt, _rfId, _deviceId, _deviceName, authResp.Data.AccessToken, authResp.Data.ExpiresIn, _isPCard);
                            IsRegistered = true;
                            
                            Logger.Log.Invoke("Successful re-auth for DeviceId " + _deviceId);
                            // silent login succeeded → load card & capacity
                            var (validResp, validErr) =
                                await Tools.TalberexApiInstance.CheckValid(authResp.Data.AccessToken, _deviceId);
                            // A failed CheckValid does not stop this path; the card and capacity
                            // fetches still run, and ShowDashboard shows the login view if
                            // _lastValidData has no value.
                            if (validErr == null && validResp?.Code == 200)
                            {
                                _lastValidData = validResp.Data;
                                var app = validResp.Data.AppInfos;
                                if (app != null)
                                {
                                    if (!app.ShowProducts)
                                    {
                                        _menuItems.RemoveAll(mi => mi.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.talberexwelttarife);
                                    }
                                    if (!app.ShowPostings)
                                    {
                                        _menuItems.RemoveAll(mi => mi.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.talberexweltbuchungen);
                                    }
                                }
                                // Same title rule as on the stored-token path.
                                cardHeader = string.IsNullOrEmpty(app?.Text) ? "Bürgerkarte" : app.Text;
                            }
                            
                            var (cardResp, cardErr) =
                                await Tools.TalberexApiInstance.GetCardData(authResp.Data.AccessToken);
                            // Unlike the stored-token path, the QR value is not set here; the
                            // refresh loop started by ShowDashboard fetches the card hash at once.
                            if (cardErr == null && cardResp?.Code == 200)
                            {
                                _lastCardData = cardResp.Data;
                            }

                            // try capacity without double-check
                            var (capResp, capErr) =
                                await Tools.TalberexApiInstance.GetCapacityData(authResp.Data.AccessToken);
                            // The capacity card still appears only when AppInfos.ShowCapacity is
                            // true, because BuildDashboardView checks it.
                            if (capErr == null && capResp?.Code == 200)
                            {
                                _lastCapacityData = capResp.Data;
                            }

                            ShowDashboard();
                            return;
                        }
                         
                        // Any code other than 200 ends up here, is logged with the server message
                        // and leads to the login view.
                        Logger.Log.Invoke($"Auth failed: {authResp?.Code} – {authResp?.Message}");
                        MainThread.BeginInvokeOnMainThread(ShowLogin);
                        return;
                        
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from any call in the re-authentication, including the thrown
                        // null-response case, lead to the login view.
                        Logger.Log.Invoke($"❌ Exception during re-authentication: {ex}");
                        MainThread.BeginInvokeOnMainThread(ShowLogin);
                        return;
                    }
                    
                }
                
                // Reaching this point means no dashboard: the stored token is cleared and the
                // expiry is set to DateTime(0), which equals default(DateTime), so the next
                // LoadData skips the expiry check. Client id and RFID stay stored.
                SqlDatabase.setSetting(_config.Gnr, userSetting.SettingType.TalberexApiAuthToken, "");
                SqlDatabase.setSetting<DateTime>(_config.Gnr, userSetting.SettingType.TalberexApiAuthTokenExpiration, new (0));
                
                // The PCard option is only looked up with an active session, and only for Gnr 1967
                // or 3070.
                if(!string.IsNullOrEmpty(connection.SessionId))
                {
                    if (Tools.instanceConfig.Gnr == 1967 || Tools.instanceConfig.Gnr == 3070)
                    {
                        // list all PCards from user
                        var cardList = await System.Threading.Tasks.Task.Run(() =>
                            connection.getDataList<jsonPcardListItem>(
                                Gem2GoHttpConnection.Gem2GoFunktion.pcard.ToString()));

                        // Only the first card in the list is examined; loading it runs on a pool
                        // thread because getDataList is a synchronous call.
                        if (cardList?.Count > 0)
                        {
                            pcardItem item = new pcardItem();
                            item.loadFromJson(connection.Gnr, false, cardList[0]);
                            
                            if (item.eUser == pcardItem.PCardUser.GEMEINDEBUERGER && item.AblaufdatumLocalDate > DateTime.Now)
                            {
                                // BuildLoginView reads this flag when it builds the PCard button,
                                // so it has to be set before the ShowLogin call below.
                                _isPCardVisible = true;
                            }
                        }
                    }
                }
                
                // Also reached when the stored RFID, device id or device name is missing, since
                // re-authentication is then skipped.
                Logger.Log.Invoke("No valid credentials or authentication failed. Showing login view.");
                // no valid credentials or silent login failed
                ShowLogin();
                
            }
            catch (Exception ex)
            {
                // Any exception in the flow above ends on the login view rather than leaving the
                // screen empty.
                Logger.Log.Invoke($"LoadData crashed: {ex}");
                ShowLogin();
            }
            finally
            {
                // Runs after every return in the try block as well, so the spinner never stays on
                // after LoadData.
                ShowMainPageBusyIndicator(false);
            }
        }

        /// <summary>
        /// Callers may be on any thread, so the change is posted to the main thread; if setLoading
        /// throws, a second call tries to hide the spinner and its failure is ignored.
        /// </summary>
        protected void ShowMainPageBusyIndicator(bool busy)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    _busyIndicatorView.setLoading(busy);
                }
                catch (Exception ex)
                {
                    Logger.Log.Invoke(ex.Message);
                    try
                    {
                        _busyIndicatorView.setLoading(false);
                    } catch {}
                }
            });
        }
        
        /// <summary>
        /// Handles interactive registration from the login view. It strips the QR or PCard marker
        /// from the RFID, authenticates, stores the credentials, then needs CheckValid with
        /// AppInfos and the card data to succeed; either failure leads to the login view. Capacity
        /// is optional, and the dashboard follows.
        /// </summary>
        private async Task AuthenticateAndShowDashboardAsync(int? clientId, string? rawRfId, bool isQrCodeInput, bool isPCardInput)
        {
            ShowMainPageBusyIndicator(true);
            try
            {
                // Uses the current device's id and model rather than stored values, and these are
                // saved below.
                var deviceId = Gem2GoHttpConnection.AppUniqueDeviceId;
                var deviceName = DeviceInfo.Model;

                // An empty or blank RFID stops here with a message; the finally hides the spinner.
                if (string.IsNullOrWhiteSpace(rawRfId))
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        App.GetMessageBoxDialog("Hinweis", "Bitte geben Sie die RFID der Karte ein!", App.MessageBoxButtons.Ok, null);
                    });
                    return;
                }

                // A trailing MobileQrCode marker means a mobile QR login, and a trailing PCardCode
                // marker means a PCard login; either way the marker is removed and the client id
                // dropped. Replace removes every occurrence of the marker, not only the trailing
                // one.
                var rfId = rawRfId!.Trim();
                var qrCode = isQrCodeInput;
                var isPCard = isPCardInput;
                if (rfId.EndsWith(TalberexAccessApi.MobileQrCode))
                {
                    rfId = rfId.Replace(TalberexAccessApi.MobileQrCode, "");
                    qrCode = true;
                    clientId = null;
                }
                else if (rfId.EndsWith(TalberexAccessApi.PCardCode))
                {
                    rfId = rfId.Replace(TalberexAccessApi.PCardCode,"");
                    isPCard = true;
                    clientId = null;
                }

                Logger.Log.Invoke($"🔐 Authenticating with clientId={clientId}, rfId={rfId}, qrCode={qrCode}, pcard={isPCard}");

                // A client id is sent only for a plain card login; for QR or PCard logins the
                // server gets null.
                var (authResp, authErr) = await Tools.TalberexApiInstance.Authenticate(
                    clientId != null && !qrCode && !isPCard ? (long)clientId : null,
                    rfId,
                    deviceId,
                    deviceName,
                    qrCode,
                    isPCard);

                // The server's missing-input hint is appended when present, giving "message.
                // Missing: field"; otherwise only the message is shown.
                if (authErr != null)
                {
                    var message = string.IsNullOrWhiteSpace(authErr.MissingInput)
                        ? authErr.Message
                        : authErr.Message + ". Missing: " + authErr.MissingInput;
                    Logger.Log.Invoke("❌ Auth failed: " + message);
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitelHinweis, message, App.MessageBoxButtons.Ok, null);
                    });
                    return;
                }

                // A missing response or any code other than 200 gives a generic error message and
                // leaves the login view in place.
                if (authResp == null || authResp.Code != 200)
                {
                    Logger.Log.Invoke($"❌ Auth failed – unexpected response: {authResp?.Code}, msg: {authResp?.Message}");
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        App.GetMessageBoxDialog("Fehler", "Authentifizierung fehlgeschlagen.", App.MessageBoxButtons.Ok, null);
                    });
                    return;
                }

                // A null client id is stored as 0, so after a QR or PCard login the next LoadData
                // re-authenticates with no client id and the manual-input flag set. The next two
                // calls store token and expiry again under _config.Gnr, while SetApiCredentials
                // writes under Tools.instanceConfig.Gnr.
                SetApiCredentials(clientId ?? 0, rfId, deviceId, deviceName, authResp.Data.AccessToken, authResp.Data.ExpiresIn, isPCard);
                SqlDatabase.setSetting(_config.Gnr, userSetting.SettingType.TalberexApiAuthToken, authResp.Data.AccessToken);
                SqlDatabase.setSetting<DateTime>(_config.Gnr, userSetting.SettingType.TalberexApiAuthTokenExpiration, authResp.Data.ExpiresIn);
                
                var (validResp, validErr) = await Tools.TalberexApiInstance.CheckValid(authResp.Data.AccessToken, deviceId);
                // Missing AppInfos counts as a failure here, because the dashboard's tiles and
                // capacity card depend on it.
                if (validErr != null || validResp?.Code != 200 || validResp.Data.AppInfos == null)
                {
                    Logger.Log.Invoke("⚠️ ValidData fetch failed: " + validErr?.Message);
                    ShowLogin();
                    return;
                }
                
                _lastValidData = validResp.Data;

                var (cardResp, cardErr) = await Tools.TalberexApiInstance.GetCardData(authResp.Data.AccessToken);
                // Without card data there is nothing to show on the card, so the login view is
                // shown.
                if (cardErr != null || cardResp?.Code != 200)
                {
                    Logger.Log.Invoke("⚠️ CardData fetch failed: " + cardErr?.Message);
                    
                    ShowLogin();
                    return;
                }
                _lastCardData = cardResp.Data;
                // Stored for BuildDashboardView, which draws the QR code from this property.
                QrCodeValue = cardResp.Data.CardHashed;

                var (capResp, capErr) = await Tools.TalberexApiInstance.GetCapacityData(authResp.Data.AccessToken);
                // Capacity failures are ignored; the dashboard then has no capacity card unless
                // earlier data exists.
                if (capErr == null && capResp?.Code == 200)
                {
                    _lastCapacityData = capResp.Data;
                }

                ShowDashboard();
            }
            catch (Exception ex)
            {
                // Message, stack trace and a generic dialog, followed by the login view, so the
                // user can try again.
                Logger.Log.Invoke($"❗ Exception during authentication: {ex}");
                Logger.Log.Invoke("❗ StackTrace: " + ex.StackTrace);
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    App.GetMessageBoxDialog("Fehler", "Ein unerwarteter Fehler ist aufgetreten.", App.MessageBoxButtons.Ok, null);
                });
                ShowLogin();
            }
            finally
            {
                ShowMainPageBusyIndicator(false);
            }
        }
        
        /// <summary>
        /// async void so it can be posted as an Action. It re-allows screenshots, stops the refresh
        /// loop, and then rebuilds the login view on the main thread. Each call creates new entries
        /// and grids, so earlier input is lost. NFC polling is started only on Android.
        /// </summary>
        private async void ShowLogin()
        {
            App.AllowScreenshot?.Invoke(true);
            await StopTasks();
            Logger.Log.Invoke("👷 talberexNewStartView: ShowLogin");
            MainThread.BeginInvokeOnMainThread(() =>
            {
                _scroll.Content = BuildLoginView();
                if (DeviceInfo.Platform == DevicePlatform.Android)
                {
                    // InitNfc itself only starts its own Task.Run loop, so this wrapper returns
                    // almost at once.
                    Task.Factory.StartNew(async () =>
                    {
                        InitNfc();
                    });

                    // Notifies right away so the new label shows the NFC state before the poll's
                    // first tick.
                    OnPropertyChanged("NfcText");
                }
            });
        }
        
        /// <summary>
        /// Needs _lastCardData and _lastValidData to be set; without them it shows the login view
        /// instead. NFC listening is stopped first so that tags are ignored on the dashboard.
        /// </summary>
        private async void ShowDashboard()
        {
            StopNfcListening();
            
            // Both checks send the user to login, so any path that reaches here without card or
            // validity data still ends on a usable screen.
            if (_lastCardData == null)
            {
                Logger.Log.Invoke("Card data is missing");
                ShowLogin();
                return;
            }
            
            if (_lastValidData == null)
            {
                Logger.Log.Invoke("ValidData is missing");
                ShowLogin();
                return;
            }
            
            // Local copies are captured for the main-thread lambda below, so later changes to the
            // fields do not affect this build.
            var card = _lastCardData;
            var appInfo = _lastValidData.AppInfos;
            
            // Capacity entries are mapped field by field into view items; an entry without Times
            // gets a Times object whose day fields are all null.
            var apiCap = _lastCapacityData?.Capacity;
            // Cleared before refilling, so repeated dashboard builds do not stack duplicate
            // entries.
            CapacityItems.Clear();
            if (apiCap != null && apiCap.Any())
            {
                var mapped = apiCap
                    .Select(c => new talberexCapacityItem
                    {
                        Location = c.Location,
                        Max = c.Max,
                        Used = c.Used,
                        Status = c.Status,
                        ColorHex = c.Color,
                        Times = new QuaroRix.Sql.Times
                        {
                            Now = c.Times?.Now,
                            Sonntag = c.Times?.Sonntag,
                            Montag = c.Times?.Montag,
                            Dienstag = c.Times?.Dienstag,
                            Mittwoch = c.Times?.Mittwoch,
                            Donnerstag = c.Times?.Donnerstag,
                            Freitag = c.Times?.Freitag,
                            Samstag = c.Times?.Samstag
                        }
                    })
                    .ToArray();

                // All mapped items are added in one call with the Add action.
                CapacityItems.AddRange(mapped, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            }
            
            // The dashboard is built on the main thread, and screenshots are blocked while the QR
            // code is shown.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                _scroll.Content = BuildDashboardView(card, appInfo);
                App.AllowScreenshot?.Invoke(false);
            });

            // Order matters: the old loop is cancelled and awaited first, then a new source is
            // created, so the new loop never shares a token with the old one.
            await StopTasks(); // always cancel ongoing tasks
            _cts = new CancellationTokenSource();
            var token = _cts.Token;
            // The token is passed both to Task.Run and to the loop; if it is cancelled before the
            // loop starts, the task ends cancelled without running.
            _runTask = Task.Run(() => RefreshAccessToken(token), token);
        }

        /// <summary>
        /// Builds the registration screen: an NFC panel and a QR panel, of which exactly one is
        /// visible, scan and manual buttons, the PCard button, and the client and RFID entries. The
        /// entries stay hidden until the bindable visibility flags are set.
        /// </summary>
        StackLayout BuildLoginView()
        {
            Logger.Log.Invoke("👷 Building LoginView in C#");
            
            var loginView = new StackLayout
            {
                Spacing = 6,
                VerticalOptions = LayoutOptions.Center,
            };
            
            var nfcGrid = new StackLayout
            {
                Spacing = 6,
                Padding = new Thickness(5,0),
                IsVisible = !(DeviceInfo.Platform == DevicePlatform.iOS || _config.Gnr == 1967)
            };
            
            var nfcInfoLabel = new TextLabel
            {
                Text = "Um sich zu registrieren bitte Ihre Karte an den NFC Leser Ihres Smartphones halten",
                HorizontalTextAlignment = TextAlignment.Center,
                CustomFont = TextLabel.FontStyle.PoppinsRegular,
            };
            nfcInfoLabel.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            nfcInfoLabel.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
            nfcGrid.Children.Add(nfcInfoLabel);
            
            _nfcTextLabel = new TextLabel
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };

            // The label gets this view as its own context, so its FormattedText follows NfcText
            // even when placed inside other containers.
            _nfcTextLabel.BindingContext = this;
            _nfcTextLabel.SetBinding(Label.FormattedTextProperty, new Binding("NfcText"));
            _nfcTextLabel.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            nfcGrid.Children.Add(_nfcTextLabel);
            
            var nfcIcon = new FontAwesomeIconTextLabel
            {
                Text = FontAwesome.FASignalStream,
                CustomFont = TextLabel.FontStyle.FontAwesomeSolid,
                FontSize = 52,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
            };
            nfcIcon.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
            nfcIcon.SetBinding(Label.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            nfcGrid.Children.Add(nfcIcon);
            
            
            loginView.Children.Add(nfcGrid);
            
            
            var qrcodeGrid = new StackLayout
            {
                Spacing = 6,
                Padding = new Thickness(5,0),
                IsVisible = DeviceInfo.Platform == DevicePlatform.iOS || _config.Gnr == 1967
            };
            
            var qrInfoLabel = new TextLabel
            {
                Text = "Um sich zu registrieren bitte den QR Code von der Rückseite der Karte oder den QR Code den Ihnen der Recyclinghof Mitarbeiter anzeigt an die Kamera Ihres Smartphones halten",
                HorizontalTextAlignment = TextAlignment.Center,
                CustomFont = TextLabel.FontStyle.PoppinsRegular,
            };
            qrInfoLabel.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            qrInfoLabel.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
            qrcodeGrid.Children.Add(qrInfoLabel);
            
            var qrIcon = new FontAwesomeIconTextLabel
                {
                    Text = FontAwesome.FAQrcode,
                    CustomFont = TextLabel.FontStyle.FontAwesomeSolid,
                    FontSize = 52,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                };
            qrIcon.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
            qrIcon.SetBinding(Label.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            qrcodeGrid.Children.Add(qrIcon);
            
            var qrTitleLabel = new TextLabel
            {
                Text = "QR Code", 
                FontAttributes = FontAttributes.Bold, 
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)), 
                HorizontalTextAlignment = TextAlignment.Center,
            };
            qrTitleLabel.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            qrTitleLabel.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
            qrcodeGrid.Children.Add(qrTitleLabel);
            
            loginView.Children.Add(qrcodeGrid);
            
            var buttonGrid = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 6,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };
            
            var qrCodeBtn = new Button
            {
                Text        = "QR Code scannen",
                Padding = new Thickness(10),
                BorderWidth = 2,
                CornerRadius = 5,
            };
            
            qrCodeBtn.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            qrCodeBtn.SetBinding(Button.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
            qrCodeBtn.SetBinding(Button.BorderColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("TalberexLightBlueBorder"));
            
            // Camera permission is requested on every tap; the scanner opens only when it is
            // granted, and otherwise a message is shown.
            qrCodeBtn.Clicked += async (_,_) =>
            {
                var status = await Microsoft.Maui.ApplicationModel.Permissions.RequestAsync<Microsoft.Maui.ApplicationModel.Permissions.Camera>();
                    
                if (status == PermissionStatus.Granted)
                {
                    StartQrCodeScanner();
                } 
                else
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        App.GetMessageBoxDialog("Fehler", "Kamerazugriff verweigert", App.MessageBoxButtons.Ok, null);
                    });
                }
            };
            
            buttonGrid.Children.Add(qrCodeBtn);
            
            var manualBtn = new Button
            {
                Text = "Manuelle Eingabe",
                Padding = new Thickness(10),
                BorderWidth = 2,
                CornerRadius = 5,
            };
            
            manualBtn.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            manualBtn.SetBinding(Button.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
            manualBtn.SetBinding(Button.BorderColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("TalberexLightBlueBorder"));
            
            // Manual entry reveals both the client and RFID fields; the register button shares the
            // RFID visibility flag and appears with them.
            manualBtn.Clicked += (_,_) =>
            {
                IsClientIdVisible = true;
                IsRfIdCardIdVisible = true;
            };
            
            buttonGrid.Children.Add(manualBtn);
            
            loginView.Children.Add(buttonGrid);
            
                // The PCard button's visibility is fixed when the view is built, from the flag
                // LoadData set; a later change to the flag needs a rebuild.
                var pCardBtn = new Button
                {
                    HorizontalOptions = LayoutOptions.Center,
                    Text        = "Mit PCARD anmelden",
                    Padding = new Thickness(10),
                    BorderWidth = 2,
                    CornerRadius = 5,
                    IsVisible = _isPCardVisible,
                };
            
                pCardBtn.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                pCardBtn.SetBinding(Button.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
                pCardBtn.SetBinding(Button.BorderColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("TalberexLightBlueBorder"));
            
                pCardBtn.Clicked += async (_,_) =>
                {
                    // Joins the user's onr and the Gnr and appends the PCard marker; with onr 12
                    // and Gnr 345 the RFID is "12345" plus the marker.
                    // AuthenticateAndShowDashboardAsync strips the marker again and sets the PCard
                    // flag.
                    var rfId = $"{_connection.UserOnr}{_config.Gnr}{TalberexAccessApi.PCardCode}";
                    await AuthenticateAndShowDashboardAsync(null, rfId, false, true);
                };
                
                loginView.Children.Add(pCardBtn);
            
            // Visibility follows IsClientIdVisible both through this binding and through the
            // property's change callback, which sets IsVisible directly.
            clientGrid = new Grid
            {
                Padding = new Thickness(10,0),
            };
            clientGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            clientGrid.SetBinding(Grid.IsVisibleProperty, new Binding { Source = this, Path = "IsClientIdVisible"});
            
            // Numeric input type for the client number; the register handler still parses it and
            // rejects text that is not an int.
            _clientEntry = new TorreviaMaterialTextField(true, true)
            {
                InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Numeric,
                Placeholder = "Bürgernummer",
            };
            clientGrid.Add(_clientEntry, 0,0);
            
            loginView.Children.Add(clientGrid);
            
            rfGrid = new Grid
            {
                Padding = new Thickness(10,0),
            };
            rfGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            rfGrid.SetBinding(Grid.IsVisibleProperty, new Binding { Source = this, Path = "IsRfIdCardIdVisible"});
            
            _rfEntry = new TorreviaMaterialTextField(true, true)
            {
                Placeholder = "RFID",
            };
            rfGrid.Add(_rfEntry, 0,0);
            
            loginView.Children.Add(rfGrid);
            
            var registerBtn = new Button
            {
                Text        = "Registrieren",
                Padding = new Thickness(10),
                BorderWidth = 2,
                CornerRadius = 5,
            };
            registerBtn.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            registerBtn.SetBinding(Button.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
            registerBtn.SetBinding(Button.BorderColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("TalberexLightBlueBorder"));
            // Half the container width, computed once when the view is built.
            registerBtn.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrent * 0.5;
            registerBtn.SetBinding(Button.IsVisibleProperty, new Binding { Source = this, Path = "IsRfIdCardIdVisible"});
            
            // Checks run in order: both fields empty, then a visible client field that does not
            // parse, then a visible but empty RFID field. Each failure shows a message and returns
            // before authentication.
            registerBtn.Clicked += async (_,_) =>
            {
                // Text "0815" parses to 815, while "abc" or an empty field gives null.
                var clientInt = int.TryParse(_clientEntry.Text, out var c) ? c : (int?)null;
                if (string.IsNullOrWhiteSpace(_clientEntry.Text) && string.IsNullOrWhiteSpace(_rfEntry.Text))
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        App.GetMessageBoxDialog("Hinweis", "Bitte geben Sie eine gültige Bürgernummer ein!", App.MessageBoxButtons.Ok, null);
                    });
                    return;
                }
                if (IsClientIdVisible && clientInt == null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        App.GetMessageBoxDialog("Hinweis", "Bitte geben Sie eine gültige Bürgernummer ein!", App.MessageBoxButtons.Ok, null);
                    });
                    return;
                }
                if (IsRfIdCardIdVisible && string.IsNullOrWhiteSpace(_rfEntry.Text))
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        App.GetMessageBoxDialog("Hinweis", "Bitte geben Sie die RFID der Karte ein!", App.MessageBoxButtons.Ok, null);
                    });
                    return;
                }
                
                // A null client number is passed as a QR login. The PCard flag comes from the
                // stored credentials, and AuthenticateAndShowDashboardAsync may still set it from
                // the RFID marker.
                await AuthenticateAndShowDashboardAsync(clientInt, _rfEntry.Text, clientInt == null, _isPCard);
            };
            
            loginView.Children.Add(registerBtn);

            return loginView;
        }

        /// <summary>
        /// Builds the dashboard as an AbsoluteLayout with a Grid underneath and a QR overlay on
        /// top. The Grid has the cards in a star row and the menu strip in an auto row. The overlay
        /// is transparent and parked off-screen until the card is tapped. It assigns the view
        /// fields that the properties and the refresh loop update.
        /// </summary>
        AbsoluteLayout BuildDashboardView(CardData card, AppInfos appInfo)
        {
            Logger.Log.Invoke("👷 Building DashboardView in C#");
            
            // The card title comes from appInfo with the usual fallback. Gnr 1172 overrides it
            // only when Tools.gemeinden lists that Gnr, and Gnr 66 always overrides it.
            var cardHeader1 = string.IsNullOrEmpty(appInfo?.Text) ? "Bürgerkarte" : appInfo.Text;

            if (_config.Gnr == 1172)
            {
                if (Tools.gemeinden?.Any(g => g.Gnr == _config.Gnr) == true)
                {
                    cardHeader1 = "Restmüll-Entsorgung";
                }
            }

            if (_config.Gnr == 66)
            {
                cardHeader1 = "Saisonkarte";
            }
            
            var rootLayout = new AbsoluteLayout();
            
            // overlay stack
            var root = new Grid
            {
                RowSpacing = 6,
                ColumnSpacing = 6
            };
            // Star row for the cards and auto row for the menu strip, which keeps the strip at the
            // bottom.
            root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            AbsoluteLayout.SetLayoutBounds(root, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(root, AbsoluteLayoutFlags.All);
            rootLayout.Children.Add(root);
            
            var cardGrid = new StackLayout
            {
                Spacing = 6,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            
            var cardStack = new StackLayout
            {
                Spacing = 6,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            
            // Section titles; the same two Gnr values replace them, checked against
            // Tools.instanceConfig.Gnr instead of _config.Gnr.
            var titleText = "Recyclinghof Info";
            var title2Text = "Recyclinghof Auslastung";
            
            if (Tools.instanceConfig.Gnr == 1172 && Tools.gemeinden != null)
            {
                var items = Tools.gemeinden.FirstOrDefault(a => a.Gnr == Tools.instanceConfig.Gnr);
                if (items != null)
                {
                    titleText = "Restmüll-Entsorgung";
                    title2Text = "Auslastung";
                }
            }
            
            if (Tools.instanceConfig.Gnr == 66)
            {
                titleText = "Saisonkarte";
                title2Text = "Auslastung";
            }
            
            var cardHeaderLbl = new TextLabel
            {
                Text = titleText,
                FontAttributes = FontAttributes.Bold,
                CustomFont = TextLabel.FontStyle.PoppinsBold,
                TorreviaFontSize = 40,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.EndAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
            };
            cardHeaderLbl.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
            cardHeaderLbl.SetBinding(Label.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            
            cardStack.Children.Add(cardHeaderLbl);

            // The whole card is tappable; cardTapper is wired at the end to fade in the
            // full-screen QR overlay.
            var cardBorder =  new SelveRo();
            cardBorder.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("TalberexLightBlue"));
            var cardTapper = new TapGestureRecognizer();
            cardBorder.GestureRecognizers.Add(cardTapper);
            cardBorder.Radius = 5;
            cardBorder.Margin = new Thickness(10,0);
            cardBorder.Padding = new Thickness(10);
            cardBorder.VerticalOptions = LayoutOptions.CenterAndExpand;
            
            var nameGrid = new Grid
            {
                RowSpacing = 6,
                ColumnSpacing = 6
            };
            // Row 0 holds the text grid and the small QR code side by side; the 20-unit row 1
            // holds the countdown bar across both columns.
            nameGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            nameGrid.RowDefinitions.Add(new RowDefinition { Height = 20});
            
            nameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            nameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            
            var infoGrid = new Grid
            {
                RowSpacing = 6,
                ColumnSpacing = 6
            };
            // Rows for title, card number, info, valid-from and the countdown; the last star row
            // takes any extra height.
            infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            
            nameGrid.Add(infoGrid, 0, 0);
            
            var cardTitleLbl = new TextLabel
            {
                Text = cardHeader1,
                CustomFont = TextLabel.FontStyle.PoppinsBold,
                TorreviaFontSize = 32,
                HorizontalTextAlignment = TextAlignment.Start
            };
            cardTitleLbl.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
            infoGrid.Add(cardTitleLbl, 0, 0);
            Grid.SetColumnSpan(cardTitleLbl, 2);
            
            // Label in column 0, value in column 1; all three pairs use size 20.
            AddPair(infoGrid, 1, "Tagnummer:", card.CardNumber, 20);
            AddPair(infoGrid, 2, "Info:", card.Info);
            // A missing start date is shown as "-".
            AddPair(infoGrid, 3, "Gültig ab:", card.ValidFrom ?? "-");
            
            // The "Gültig bis" row is paired with the countdown label, so it shows seconds until
            // the next refresh, not a date.
            var validThruLbl = new TextLabel {Text = "Gültig bis:", TorreviaFontSize = 20, CustomFont = TextLabel.FontStyle.PoppinsRegular};
            validThruLbl.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
            infoGrid.Add(validThruLbl, 0, 4);
            
            // Shows "-" until the refresh loop sets RefreshCountDown for the first time.
            countdownLabel = new TextLabel {CustomFont = TextLabel.FontStyle.PoppinsRegular, TorreviaFontSize = 20, TextColor = Colors.White, Text = "-"};
            
            infoGrid.Add(countdownLabel, 1, 4);
            
            // Takes the current QrCodeValue, so a hash fetched before this build is drawn at once.
            smallQrView = new BarcodeGeneratorView
            {
                Format = ZXing.Net.Maui.BarcodeFormat.QrCode,
                Value = QrCodeValue,
                Margin = 0,
                BarcodeMargin = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            
            // A third of the container width, truncated: 360 gives 118.8 and then 118.
            var areaOfQrView = (int)(LayoutDimensions.Instance.appContainerWidthCurrent * 0.33);

            smallQrView.WidthRequest = smallQrView.HeightRequest = areaOfQrView;
            
            var qrBorder = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            
            qrBorder.Children.Add(smallQrView);
            
            
            nameGrid.Add(qrBorder, 1, 0);
            
            // Starts full, matching QrCountDownValue's initial 1.
            countdownBar = new ProgressBar { Progress = 1 };

            // Later refresh ticks set Progress through QrCountDownValue.
            countdownBar.SetBinding(ProgressBar.ProgressColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
            
            nameGrid.Add(countdownBar, 0, 1);
            Grid.SetColumnSpan(countdownBar, 2);
            
            cardBorder.Content = nameGrid;
            cardStack.Children.Add(cardBorder);
            cardGrid.Children.Add(cardStack);

            //capacity card
            
            if (appInfo?.ShowCapacity == true && CapacityItems is { Count: > 0 })
            {
                // Created only when AppInfos enables capacity and at least one item exists; the
                // refresh loop's capacity fetch depends on this border.
                capBorder = new SelveRo
                {
                    Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                    Radius = new CornerRadius(5),
                    Margin = new Thickness(10,0),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                capBorder.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                
                var con = new Grid
                {
                    RowSpacing = 6,
                    ColumnSpacing = 6,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };
                con.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                con.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                con.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                
                
                con.Add(new TextLabel
                {
                    Text = title2Text,
                    FontAttributes = FontAttributes.Bold,
                    CustomFont = TextLabel.FontStyle.PoppinsBold,
                    TorreviaFontSize = 20,
                    HorizontalTextAlignment = TextAlignment.Center
                }, 0, 0);
                
                // Linked to the carousel below, so its dots follow the current capacity item.
                var indicator = new IndicatorView
                {
                    HorizontalOptions = LayoutOptions.Center,
                };
                indicator.SetBinding(IndicatorView.SelectedIndicatorColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
                
                var carousel = new CarouselView
                {
                    ItemsSource = CapacityItems,
                    IndicatorView = indicator,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };
                
                TextLabel lbl;
                
                // On iOS the carousel height is set from a font size. lbl is not placed in the
                // layout and only supplies FontSize. With FontSize 20 the first estimate is
                // 4*20+24+5 = 109; once the indicator reports a height of, say, 10, it becomes
                // 3*20+24+5+10 = 99.
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    lbl = new TextLabel
                    {
                        TorreviaFontSize = 20,
                        CustomFont = TextLabel.FontStyle.PoppinsRegular
                    };
                    indicator.PropertyChanged += (s, e) =>
                    {
                        if (e.PropertyName == VisualElement.HeightProperty.PropertyName)
                        {
                            if (indicator.Height > 0)
                            {
                                carousel.HeightRequest = 3 * lbl.FontSize + 12*2 + 5 + indicator.Height;
                            }
                        }
                    };
                
                    carousel.HeightRequest = 4 * lbl.FontSize + 12*2 + 5;
                }
                
                
                
                con.Add(carousel, 0, 1);
                
                con.Add(indicator, 0, 2);
                
                // Each page's BindingContext is a talberexCapacityItem, so the bindings below use
                // its property names.
                carousel.ItemTemplate = new DataTemplate(() =>
                {
                    var itemGrid = new Grid
                    {
                        RowSpacing = 6,
                        ColumnSpacing = 0,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                    };
                
                    itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    
                    var resultRow = new Grid { ColumnSpacing = 6 };
                    resultRow.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    resultRow.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                
                    var locationLabel = new TextLabel
                    {
                        TorreviaFontSize = 20,
                        CustomFont = TextLabel.FontStyle.PoppinsRegular
                    };
                    locationLabel.SetBinding(Label.TextProperty, nameof(talberexCapacityItem.Location));
                    resultRow.Add(locationLabel, 0, 0);
                    var freeLabel = new TextLabel
                    {
                        TorreviaFontSize = 20,
                        CustomFont = TextLabel.FontStyle.PoppinsRegular
                    };
                    // A Free value of 7 is shown as "(7 Plätze frei)".
                    freeLabel.SetBinding(Label.TextProperty, nameof(talberexCapacityItem.Free), stringFormat: "({0} Plätze frei)");
                    resultRow.Add(freeLabel, 1, 0);
                
                    itemGrid.Add(resultRow, 0, 0);
                
                    var openRow = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 6
                    };
                    openRow.Children.Add(new TextLabel
                    {
                        Text = "Derzeit:",
                        TorreviaFontSize = 20
                    });
                    
                    var openLabel = new TextLabel
                    {
                        TorreviaFontSize = 20,
                        CustomFont = TextLabel.FontStyle.PoppinsRegular,
                    };
                    // Text and colour both come from the item, so the open state is styled per
                    // location.
                    openLabel.SetBinding(Label.TextProperty, nameof(talberexCapacityItem.OpenText));
                    openLabel.SetBinding(Label.TextColorProperty, nameof(talberexCapacityItem.OpenColor));
                    openRow.Children.Add(openLabel);

                    var infoIcon = new FontAwesomeIconTextLabel
                    {
                        Text = FontAwesome.FAInfoCircle,
                        CustomFont = TextLabel.FontStyle.FontAwesomeSolid,
                        TorreviaFontSize = 20
                    };

                    infoIcon.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
                    infoIcon.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                    
                    var infoGesture = new TapGestureRecognizer();
                    // The binding path is resolved on each talberexCapacityItem as BindingContext,
                    // so the item type has to expose CapacityCommand.
                    infoGesture.SetBinding(TapGestureRecognizer.CommandProperty, "CapacityCommand");
                    // The tapped item itself is passed as the command parameter.
                    infoGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                    infoIcon.GestureRecognizers.Add(infoGesture);
                    
                    openRow.Children.Add(infoIcon);

                    itemGrid.Add(openRow, 0, 1);

                    var capacityLabel = new TextLabel
                    {
                        TorreviaFontSize = 20,
                        CustomFont = TextLabel.FontStyle.PoppinsRegular
                    };
                    // Shown with the prefix "Auslastung: ", for example "Auslastung: 12/40" if
                    // CapacityText is "12/40".
                    capacityLabel.SetBinding(Label.TextProperty, nameof(talberexCapacityItem.CapacityText), stringFormat: "Auslastung: {0}");
                    itemGrid.Add(capacityLabel, 0, 2);

                    var bar = new ProgressBar
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };
                    // ProgressBar shows values between 0 and 1, and its colour comes from the
                    // item.
                    bar.SetBinding(ProgressBar.ProgressProperty, nameof(talberexCapacityItem.CapacityValue));
                    bar.SetBinding(ProgressBar.ProgressColorProperty, nameof(talberexCapacityItem.CapacityColor));
                    bar.HeightRequest = 5;
                    itemGrid.Add(bar, 0, 3);
                
                    return itemGrid;
                });
                capBorder.Content = con;
                
                cardGrid.Children.Add(capBorder);
            }
            
            root.Add(cardGrid, 0, 0);
            
            // Persistent menu strip
            var stack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };
            // Each tile is a quarter of the container width square: 360 gives 90.
            var shortcutSize = (int)(LayoutDimensions.Instance.appContainerWidthCurrent / 4);
            
            // Same filter as in LoadData, applied again so that the registration path, which does
            // not filter, also hides these tiles.
            if (appInfo != null)
            {
                if (!appInfo.ShowProducts)
                {
                    _menuItems.RemoveAll(mi => mi.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.talberexwelttarife);
                }
                if (!appInfo.ShowPostings)
                {
                    _menuItems.RemoveAll(mi => mi.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.talberexweltbuchungen);
                }
            }
            
            // _menuItems is a plain List, so later RemoveAll calls in RefreshAccessToken do not
            // change the tiles on screen; they take effect when the dashboard is built again.
            BindableLayout.SetItemsSource(stack, _menuItems);
            BindableLayout.SetItemTemplate(stack, new DataTemplate(() =>
            {
                var con = new StackLayout
                {
                    HeightRequest = shortcutSize, WidthRequest = shortcutSize,
                };

                var outBorder = new SelveRo
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Radius = 10,
                    Margin = new Thickness(5),
                    Padding = new Thickness(10)
                };
                outBorder.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("TalberexLightBlue"));
                outBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("TalberexLightBlue"));

                var innerStack = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center,
                    Spacing = 6,
                };
                var fontAwesomeIcon = new FontAwesomeIconTextLabel
                {
                    CustomFont = TextLabel.FontStyle.FontAwesomeRegular,
                    TorreviaFontSize = 40,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                
                // bind text & visibility
                fontAwesomeIcon.SetBinding(Label.TextProperty, nameof(menuItem.FontChar));
                // Tiles without a font icon hide the icon label, so only the text remains.
                fontAwesomeIcon.SetBinding(IsVisibleProperty, nameof(menuItem.HasFontAwesomeIcon));
                fontAwesomeIcon.SetBinding(
                    Label.TextColorProperty, 
                    ThemeColor.Instance.GetBinding<ThemeColor>("White"));
                innerStack.Children.Add(fontAwesomeIcon);
                var textLabel = new TextLabel
                {
                    TorreviaFontSize = 20,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                textLabel.SetBinding(Label.TextProperty, nameof(menuItem.Text));

                textLabel.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
                innerStack.Children.Add(textLabel);
                outBorder.Content = innerStack;
                
                con.Children.Add(outBorder);

                var tapGesture = new TapGestureRecognizer();
                // Binding the item as CommandParameter makes it available as e.Parameter in the
                // Tapped handler.
                tapGesture.SetBinding(
                    TapGestureRecognizer.CommandParameterProperty, new Binding(".")); // returns menuItem object
                
                tapGesture.Tapped += (s, e) =>
                {
                    // The event passes the tile's ids, so the host can decide what to open.
                    var item = (menuItem)e.Parameter;

                    MenuItemClicked?.Invoke(this, new MenuItemClickedEventArgs
                    {
                        MenuGuid          = item.KachelGid,
                        KachelFunktion    = item.KachelFunktion,
                        MenuGroupReihung  = item.GruppeReihung
                    });
                };
                
                con.GestureRecognizers.Add(tapGesture);

                return con;
            }));
            
            root.Add(stack, 0, 1);
            
            // Full-screen QR overlay placed as last child inside AbsoluteLayout root
            var overlay = new StackLayout
            {
                BackgroundColor = Colors.White,
                Opacity = 0,
            };
            // Covers the whole dashboard, and is added last so it lies above the grid.
            AbsoluteLayout.SetLayoutBounds(overlay, new Rect (0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags
                (overlay, AbsoluteLayoutFlags.All);
            
            fullQrView = new BarcodeGeneratorView
            {
                Format = ZXing.Net.Maui.BarcodeFormat.QrCode,
                Value           = QrCodeValue,
                BarcodeMargin   = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = (int)LayoutDimensions.Instance.appContainerWidthCurrent,
                HeightRequest = (int)LayoutDimensions.Instance.appContainerWidthCurrent
            };
            overlay.Children.Add(fullQrView);
            rootLayout.Children.Add(overlay);

            // The overlay is moved back into place first, then faded in over 250 ms, or shown at
            // once when animations are off.
            cardTapper.Tapped += async (s, e) =>
            {
                overlay.TranslationY = 0;
                if (App.IsAnimationEnabled())
                {
                    await overlay.FadeTo(1, 250);
                }
                else
                {
                    overlay.Opacity = 1;
                }
            };

            var fullQrTap = new TapGestureRecognizer();
            fullQrTap.Tapped += async (s, e) =>
            {
                // fade out then move off
                if (App.IsAnimationEnabled())
                {
                    // Fades out first, then moves off-screen, so it no longer covers the
                    // dashboard.
                    await overlay.FadeTo(0, 250);
                }
                else
                {
                    overlay.Opacity = 0;
                }

                overlay.TranslationY = LayoutDimensions.Instance.appContainerOutOfBounds;
            };
            overlay.GestureRecognizers.Add(fullQrTap);
            // Starts off-screen with opacity 0, so the dashboard is visible and tappable until the
            // card is tapped.
            overlay.TranslationY = LayoutDimensions.Instance.appContainerOutOfBounds;
            // Proportional bounds (0,0,1,1) make the dashboard fill its parent if that parent is
            // an AbsoluteLayout.
            AbsoluteLayout.SetLayoutBounds(rootLayout, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(rootLayout, AbsoluteLayoutFlags.All);
            return rootLayout;
        }
        
        /// <summary>
        /// Adds a white label and value in columns 0 and 1 of the given row.
        /// </summary>
        void AddPair(Grid cardGrid, int row, string label, string value, int fontSize = 20)
        {
            cardGrid.Add(new TextLabel
                {
                    Text = label,
                    TorreviaFontSize = fontSize,
                    CustomFont = TextLabel.FontStyle.PoppinsRegular,
                    TextColor = Colors.White}, 
                0,
                row);
            
            cardGrid.Add(new TextLabel
                {
                    Text = value,
                    TorreviaFontSize = fontSize,
                    CustomFont = TextLabel.FontStyle.PoppinsRegular,
                    TextColor = Colors.White
                },
                1, 
                row);
        }
        
        /// <summary>
        /// Loads the raw credential values from app storage.
        /// </summary>
        bool LoadApiCredentials()
        {
            // Reads under Tools.instanceConfig.Gnr; device id and name fall back to the current
            // device when not stored, so they are never null here.
            var instanceGnr = Tools.instanceConfig.Gnr;
            _clientIdInt = SqlDatabase.getSetting(instanceGnr, userSetting.SettingType.TalberexApiClientId, 0);
            _rfId = SqlDatabase.getSetting<string>(instanceGnr, userSetting.SettingType.TalberexApiRfId, null);
            _deviceId = SqlDatabase.getSetting<string>(instanceGnr, userSetting.SettingType.TalberexApiDeviceId, null) 
                        ?? Gem2GoHttpConnection.AppUniqueDeviceId;
            _deviceName = SqlDatabase.getSetting<string>(instanceGnr, userSetting.SettingType.TalberexApiDeviceName, null) 
                          ?? DeviceInfo.Model;
            _authToken = SqlDatabase.getSetting<string>(instanceGnr, userSetting.SettingType.TalberexApiAuthToken, null);
            _autTokenExpiry = SqlDatabase.getSetting(instanceGnr, userSetting.SettingType.TalberexApiAuthTokenExpiration, default(DateTime));
            _isPCard = SqlDatabase.getSetting(instanceGnr, userSetting.SettingType.TalberexApiIsPCard, false);
            
            // The device values are logged, the token is not. The view counts as registered when
            // any of client id, RFID, token or expiry is stored; for example, only a stored RFID
            // is enough.
            Logger.Log.Invoke($"✅ LoadApiCredentials → DeviceId: {_deviceId}, DeviceName: {_deviceName}");
            
            //return whether we consider ourselves ‘registered’ (i.e. any stored credential value is present)
            return !(_clientIdInt == 0 && _rfId == null && string.IsNullOrWhiteSpace(_authToken) && _autTokenExpiry == default(DateTime));
        }
        
        /// <summary>
        /// Saves a fresh auth token plus its expiration timestamp.
        /// </summary>
        protected void SetApiCredentials(
            long clientIdInt = 0,
            string? rfId = null,
            string? deviceId = null,
            string? deviceName = null,
            string? authToken = null,
            DateTimeOffset expiration = default,
            bool isPCard = false
            )
        {
            // Writes all seven values, so any omitted argument overwrites the stored value with
            // its default. The expiry is stored as expiration.DateTime, without the offset.
            var instanceGnr = Tools.instanceConfig.Gnr;
            SqlDatabase.setSetting(instanceGnr, userSetting.SettingType.TalberexApiClientId, clientIdInt);
            SqlDatabase.setSetting(instanceGnr, userSetting.SettingType.TalberexApiRfId, rfId);
            SqlDatabase.setSetting(instanceGnr, userSetting.SettingType.TalberexApiDeviceId, deviceId);
            SqlDatabase.setSetting(instanceGnr, userSetting.SettingType.TalberexApiDeviceName, deviceName);
            SqlDatabase.setSetting(instanceGnr, userSetting.SettingType.TalberexApiAuthToken, authToken);
            SqlDatabase.setSetting(instanceGnr, userSetting.SettingType.TalberexApiAuthTokenExpiration, expiration.DateTime);
            SqlDatabase.setSetting(instanceGnr, userSetting.SettingType.TalberexApiIsPCard, isPCard);

        }
        
        /// <summary>
        /// Validates the stored credentials with the API. Storage is left as it was on failure and
        /// the errors are logged, while success keeps the identity fields and stores the new token
        /// and expiry.
        /// </summary>
        protected async Task<ValidateUserResult> ValidateUser()
        {
            var authCredentials = LoadTalberexAuthCredentials();
                
            ValidateUserResult validateResult;
            validateResult = await Tools.TalberexApiInstance.ValidateUser(authCredentials);
                
            if (!validateResult.IsValid)
            {
                if (validateResult.ApiError != null)
                {
                    // Error code and message are logged separately for API and auth failures; the
                    // result goes back to LoadData unchanged.
                    Logger.Log.Invoke($"Talberex Api - {nameof(validateResult)} Api-Error - " +
                                      $"Code: {validateResult.ApiError.Code}, " +
                                      $"Message: {validateResult.ApiError.Message}");
                }

                if (validateResult.AuthError != null)
                {
                    Logger.Log.Invoke($"Talberex Api - {nameof(validateResult)} Auth-Error - " +
                                      $"Code: {validateResult.AuthError.Code}, " +
                                      $"Message: {validateResult.AuthError.Message}");
                }

                return validateResult; // early exit
            }
            
            SetApiCredentials(authCredentials.ClientIdInt, authCredentials.RfId, authCredentials.DeviceId, authCredentials.DeviceName, validateResult.AuthToken, validateResult.ExpiresIn, authCredentials.IsPCard);
            
            return validateResult;
        }

        /// <summary>
        /// Unlike LoadApiCredentials there are no fallbacks: device id and name stay null when not
        /// stored.
        /// </summary>
        protected static TalberexAuthCredentials LoadTalberexAuthCredentials()
        {
            var clientId = SqlDatabase.getSetting(Tools.instanceConfig.Gnr, userSetting.SettingType.TalberexApiClientId, 0);
            var rfId = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TalberexApiRfId, null);
            var deviceId = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TalberexApiDeviceId, null);
            var deviceName = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TalberexApiDeviceName, null);
            var authToken = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TalberexApiAuthToken, null);
            var expDate = SqlDatabase.getSetting(Tools.instanceConfig.Gnr, userSetting.SettingType.TalberexApiAuthTokenExpiration, new DateTime());
            var isPCard = SqlDatabase.getSetting(Tools.instanceConfig.Gnr, userSetting.SettingType.TalberexApiIsPCard, false);
            
            return new TalberexAuthCredentials(clientId, rfId, deviceId, deviceName, authToken, expDate, isPCard);
        }
        
        /// <summary>
        /// TwoWay by default; the change callback sets the client grid's visibility directly, in
        /// addition to the grid's own binding.
        /// </summary>
        public static readonly BindableProperty IsClientIdVisibleProperty =
            BindableProperty.Create(
                nameof(IsClientIdVisible),
                typeof(bool),
                typeof(talberexStartView),
                false,
                BindingMode.TwoWay,
                propertyChanged: (bindable, oldVal, newVal) =>
                {
                    var view = (talberexStartView)bindable;
                    view.clientGrid.IsVisible = (bool)newVal;
                });

        /// <summary>
        /// Same pattern for the RFID grid; the register button is bound to this flag too.
        /// </summary>
        public static readonly BindableProperty IsRfIdCardIdVisibleProperty =
            BindableProperty.Create(
                nameof(IsRfIdCardIdVisible),
                typeof(bool),
                typeof(talberexStartView),
                false,
                BindingMode.TwoWay,
                propertyChanged: (bindable, oldVal, newVal) =>
                {
                    var view = (talberexStartView)bindable;
                    view.rfGrid.IsVisible = (bool)newVal;
                });
        
        public bool IsClientIdVisible
        {
            get => (bool)GetValue(IsClientIdVisibleProperty);
            set => SetValue(IsClientIdVisibleProperty, value);
        }
        
        public bool IsRfIdCardIdVisible
        {
            get => (bool)GetValue(IsRfIdCardIdVisibleProperty);
            set => SetValue(IsRfIdCardIdVisibleProperty, value);
        }

        private bool _isClientIdVisible = false;

        /// <summary>
        /// Set by LoadData's PCard check and read once when the login view is built.
        /// </summary>
        private bool _isPCardVisible = false;
        
        private string _isClientId = "";
        
        private string _rfIdCardId = "";
        private bool _isRfIdCardIdVisible = false;
        
        /// <summary>
        /// Loaded from storage by LoadApiCredentials and passed to registration from the register
        /// button.
        /// </summary>
        private bool _isPCard = false;

        /// <summary>
        /// Set by the QR scan result when the text ends with the mobile marker; RfIdCardId uses it.
        /// </summary>
        private bool _isMobile = false;

        Grid? clientGrid;
        Grid? rfGrid;
        
        /// <summary>
        /// IsNotRegistered is always the negation of this value; neither property raises change
        /// notifications.
        /// </summary>
        public bool IsRegistered { 
            get => _isRegistered;
            set { _isRegistered = value; IsNotRegistered = !_isRegistered;}
        }
        
        private bool _isRegistered = false;
        
        public bool IsNotRegistered
        {
            get => _isNotRegistered;
            set => _isNotRegistered = value;
        }
        
        private bool _isNotRegistered = false;
        
        public string ClientId { 
            get => _isClientId;
            set { _isClientId = value; }
        }

        public string RfIdCardId
        {
            get => _rfIdCardId;
            // Setting the card id also sets the plain visibility fields, with the client field set
            // only when the scan was not a mobile code.
            set
            {
                _rfIdCardId = value;
                _isClientIdVisible = !_isMobile;
                _isRfIdCardIdVisible = true;
            }
        }
        
        
        
        private string DeviceId => Gem2GoHttpConnection.AppUniqueDeviceId;
        private string DeviceName => DeviceInfo.Model;

        /// <summary>
        /// Last API results; ShowDashboard needs card and validity data, and capacity is optional.
        /// </summary>
        Gem2Go.Contracts.Models.Api.AccessControl.Capacity.CapacityData? _lastCapacityData;
        Gem2Go.Contracts.Models.Api.AccessControl.Card.CardData? _lastCardData;
        Gem2Go.Contracts.Models.Api.AccessControl.Auth.ValidData? _lastValidData;
        
        private int _clientIdInt;
        private string? _rfId;
        private string? _deviceId;
        private string? _deviceName;
        
        // API/Auth Token Properties
        private string? _authToken;
        /// <summary>
        /// default(DateTime) means no expiry is stored, which skips the near-expiry check in
        /// LoadData.
        /// </summary>
        private DateTime _autTokenExpiry;
        
        void NfcDetected(ITagInfo tagInfo)
        {
            // Retrieve UID as a long
            if (tagInfo?.Identifier == null || !tagInfo.Identifier.Any())
                return;

            // Byte i is shifted left by 8*i, so bytes {0x04, 0x01} give 4 + 256 = 260 and the text
            // "260". C# masks a long shift count to six bits, so a ninth byte would shift by 0 and
            // be ORed into the low byte; a set top bit in byte 7 makes the number negative.
            long cardID = 0;
            for (int i = 0; i < tagInfo.Identifier.Length; i++)
            {
                cardID |= (long)tagInfo.Identifier[i] << (8 * i); // Little Endian conversion
            }
            var genCardId = cardID.ToString();
            
            // The entry and the visibility flags are UI state, so they are changed on the main
            // thread.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                IsClientIdVisible = true;
                IsRfIdCardIdVisible = true;
                // Fills the RFID entry of the login view currently built; the user still presses
                // register.
                _rfEntry.Text = genCardId;
            });
        }

        /// <summary>
        /// Clearing IsNfcScanning ends the InitNfc poll at its next check; the handler is detached
        /// only if it was attached.
        /// </summary>
        void StopNfcListening()
        {
            IsNfcScanning = false;
            if (isNfcListening)
            {
                CrossNFC.Current.OnMessageReceived -= NfcDetected;
                CrossNFC.Current.StopListening();
                isNfcListening = false;
                Logger.Log.Invoke("[NFC] - Stopped Listening on Dashboard load");
            }
        }
        
        
        private void StartQrCodeScanner()
        {
            // Usable height is the container height minus two bar heights, and on iOS also the
            // bottom safe area: 800 - 2*60 - 34 = 646.
            var contentHeight = LayoutDimensions.Instance.appContainerHeight - (2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBottomBar));

            if (DeviceInfo.Platform == DevicePlatform.iOS && Tools.safeArea.Bottom > 0)
            {
                contentHeight -= Tools.safeArea.Bottom;
            }

            var scanView = new qrScanView(contentHeight, true);
            // Empty handlers; the sheet is closed from BarcodesDetected instead.
            scanView.SwitchContent += (s, e) => { };
            scanView.GoBack += (s, e) => { };
            scanView.HeightRequest = contentHeight;
            
            // Null is passed to LoadDetailData.
            scanView.LoadDetailData(null);
            
            // Each detection pass goes to BarcodesDetected together with the reader view, so it
            // can turn the camera off.
            scanView.cameraBarcodeReaderView.OnDetectionFinished += (s, e) =>
            {
                BarcodesDetected(s, e, scanView.cameraBarcodeReaderView);
            };
            
            // Opens the scanner in a full-screen bottom sheet with scrolling turned off.
            OnSwitchContent(this, new LoadBottomFullscreenSheetEventArgs{ Meldung = AppResourceTexts.lblQrScanner, Content = scanView, DisableScrollView = true});
        }
        
        private void BarcodesDetected(object sender, OnDetectionFinishedEventArg e, BarcodeScanning.CameraView scanner)
        {
            // Empty passes are ignored, and so are passes that arrive after the camera was turned
            // off, so only the first result is handled.
            if (e == null || e?.BarcodeResults == null || e?.BarcodeResults?.Count <= 0 || !scanner.CameraEnabled) 
                return;

            // Turning the camera off first blocks later detections from running this method again.
            scanner.CameraEnabled = false;
            
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // An empty sheet argument closes the scanner sheet.
                OnSwitchContent(this, new LoadBottomFullscreenSheetEventArgs());
            });
            
            var result = e?.BarcodeResults?.FirstOrDefault();
            var rawValue = result?.RawValue;
            
            // A blank value ends here, after the sheet has been closed.
            if (rawValue == null || string.IsNullOrWhiteSpace(rawValue))
            {
                return;
            }

            var pts = new List<ResultPoint>();
            
            // Wraps the raw value in a ZXing result with no result points, tagged as a QR code.
            var res = new ZXing.Result(rawValue, result.RawBytes, pts.ToArray(), ZXing.BarcodeFormat.QR_CODE);
            
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    var resText = res.Text;
                    
                    // A PCard deep link, only for these Gnr values. It needs both onr and gnr,
                    // which are joined as "{onr}{gnr}". The RFID field is shown and filled with
                    // that value plus PCardCode.
                    if (resText.StartsWith("gem2go://") && resText.Contains(("pcard")))
                    {
                        // Other Gnr values fall through to the normal path, which treats the whole
                        // scanned text as an RFID.
                        if (Tools.instanceConfig.Gnr == 1967 || Tools.instanceConfig.Gnr == 3070)
                        {
                            // With onr=12 and gnr=345 in the query, the id becomes "12345". A
                            // missing parameter gives an empty group, TryParse fails, and the text
                            // goes to the normal path.
                            var m = System.Text.RegularExpressions.Regex.Match(resText, @"[\?&]onr=(\d+)");
                            if (int.TryParse(m.Groups[1].Value, out var onr))
                            {
                                m = System.Text.RegularExpressions.Regex.Match(resText, @"[\?&]gnr=(\d+)");
                                if (int.TryParse(m.Groups[1].Value, out var gnr))
                                {
                                    _isMobile = false;
                                    // RfIdCardId's setter runs with _isMobile already false; the
                                    // bindable flag then hides the client field, because a PCard
                                    // login needs no client number.
                                    RfIdCardId = ClientId = $"{onr}{gnr}";
                                    IsClientIdVisible = false;
                                    IsRfIdCardIdVisible = true;
                                    // The entry gets the PCard marker back, so
                                    // AuthenticateAndShowDashboardAsync recognises the PCard login
                                    // when register is pressed.
                                    _rfEntry.Text = RfIdCardId + TalberexAccessApi.PCardCode;
                                    return; // stop everything
                                }
                            }
                        }
                    }
                    
                    // A mobile QR code carries the marker at its end; it is removed before the
                    // value goes into the RFID entry.
                    _isMobile = resText.EndsWith(TalberexAccessApi.MobileQrCode);
                    
                    if (_isMobile)
                    {
                        resText = resText.Replace(TalberexAccessApi.MobileQrCode, "");
                    }
                    
                    // Both fields are shown, so the user can check the scanned value and enter a
                    // client number before registering.
                    IsClientIdVisible = true;
                    IsRfIdCardIdVisible = true;
                    RfIdCardId = resText;
                    _rfEntry.Text = resText;
                }
                catch (Exception ex)
                {
                    Logger.Log.Invoke("GEM2GO: GEMCARD QR scan failed: " + ex?.ToString());
                }
            });
        }

        /// <summary>
        /// Runs while the dashboard is shown. Token and device id are read once at the start. Each
        /// cycle fetches the card hash, runs CheckValid, fetches capacity if the capacity card is
        /// visible, and counts down. A new token is picked up only when ShowDashboard restarts the
        /// loop.
        /// </summary>
        private async Task RefreshAccessToken(CancellationToken cancellationToken)
        {
            var authToken = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TalberexApiAuthToken, null);
            var deviceId = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TalberexApiDeviceId, null);
            
            try
            {
                while (true)
                {
                    // Checked at the top of each cycle, so a cancel during the API calls takes
                    // effect before the countdown starts.
                    cancellationToken.ThrowIfCancellationRequested();

                    // 1) Card-Hash refresh
                    var (cardResp, cardErr) = 
                        await Tools.TalberexApiInstance.GetCardData(authToken!);
                    if (cardErr == null && cardResp?.Code == 200)
                    {
                        // Updates the stored value and both QR views on the main thread through
                        // the property.
                        QrCodeValue = cardResp.Data.CardHashed;
                    }
                    else
                    {
                        Logger.Log.Invoke("GetCardData failed: " + cardErr?.Message);
                    }
                    
                    var (validResp, validErr) = 
                        await Tools.TalberexApiInstance.CheckValid(authToken!, deviceId!);
                    if (validErr == null && validResp?.Code == 200 && validResp.Data.AppInfos != null)
                    {
                        var app = validResp.Data.AppInfos;
                        // The capacity card follows ShowCapacity on each successful check; the
                        // update is posted to the main thread.
                        cardHeader = string.IsNullOrEmpty(app.Text) ? "Bürgerkarte" : app.Text;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            if (capBorder != null)
                                capBorder.IsVisible = app.ShowCapacity;
                        });
                        
                        // Removals here change the list but not the tiles already shown, since the
                        // List raises no change events.
                        if (!app.ShowProducts)
                        {
                            _menuItems.RemoveAll(mi => mi.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.talberexwelttarife);
                        }
                        if (!app.ShowPostings)
                        {
                            _menuItems.RemoveAll(mi => mi.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.talberexweltbuchungen);
                        }
                    }
                    else
                    {
                        // Logs whether the failure came from an error, a code other than 200 or
                        // missing AppInfos.
                        bool aiNull = validResp?.Data == null || validResp.Data.AppInfos == null;
                        Logger.Log.Invoke($"CheckValid failed: " + $"Err={validErr?.ToString() ?? "null"}, " + $"Code={validResp?.Code}, Msg={validResp?.Message}, AppInfosNull={aiNull}");
                    }

                    // Capacity is fetched only while a capacity card exists and is visible.
                    if (capBorder != null && capBorder.IsVisible)
                    {
                        var (capResp, capErr) =
                            await Tools.TalberexApiInstance.GetCapacityData(authToken!);
                        if (capErr == null && capResp?.Code == 200 && capResp.Data.Capacity != null)
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                // Simple, brute-force approach:
                                CapacityItems.Clear();
                                // The collection is bound to the carousel, so it is rebuilt on the
                                // main thread.
                                foreach (var c in capResp.Data.Capacity)
                                {
                                    CapacityItems.Add(new talberexCapacityItem
                                    {
                                        Location = c.Location,
                                        Max = c.Max,
                                        Used = c.Used,
                                        Status = c.Status,
                                        ColorHex = c.Color,
                                        Times = new QuaroRix.Sql.Times
                                        {
                                            Now = c.Times?.Now,
                                            Sonntag = c.Times?.Sonntag,
                                            Montag = c.Times?.Montag,
                                            Dienstag = c.Times?.Dienstag,
                                            Mittwoch = c.Times?.Mittwoch,
                                            Donnerstag = c.Times?.Donnerstag,
                                            Freitag = c.Times?.Freitag,
                                            Samstag = c.Times?.Samstag
                                        }
                                    });
                                }
                            });
                        }
                        else
                        {
                            // A failed fetch hides the card, so later cycles skip capacity until a
                            // successful CheckValid sets its visibility from ShowCapacity again.
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                if (capBorder != null)
                                    capBorder.IsVisible = false;
                            });
                            
                            Logger.Log.Invoke("GetCapacityData failed: " + capErr?.Message);
                        }
                    }
                    
                    // 2) Countdown loop: wait 25 seconds, updating the progress bar each second
                    for (int sec = 25; sec >= 0; sec--)
                    {
                        // Runs 26 ticks from 25 down to 0: 25 gives 1.0, 20 gives 0.8 and 0 gives
                        // 0. Each tick waits a second, so a cycle lasts about 26 seconds plus the
                        // API calls.
                        cancellationToken.ThrowIfCancellationRequested();

                        RefreshCountDown = sec;
                        QrCountDownValue = sec / 25.0;
                        
                        // Delay with the token ends the wait at once on cancel, with an
                        // OperationCanceledException.
                        await Task.Delay(1000, cancellationToken);
                    }
                    
                    // After the 25-second countdown, loop back to the top to refresh the card hash & accessToken
                }
            }
            catch (OperationCanceledException ctoEx)
            {
                // Cancellation ends the loop and is only logged; StopTasks awaits the task after
                // this.
                Logger.Log.Invoke(ctoEx.Message);
            }
            catch (Exception ex)
            {
                // Any other exception also ends the loop for good; only the next ShowDashboard
                // starts a new one.
                Logger.Log.Invoke(ex.Message);
            }
        }
    }
}
