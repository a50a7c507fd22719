/*
 * Drives a dashboard that shows a card's QR code, its card details, shortcut tiles and capacity
 * entries. When the view appears, a background task reads the stored auth token and device id.
 * About every 25 seconds it fetches card data, checks validity settings and, when allowed, loads
 * capacity data, and each second it updates a countdown. When the view disappears, the shared
 * CancellationTokenSource is cancelled and the task is awaited; the next appearance creates a
 * fresh source. Collection changes and HasCapacity are dispatched to the main thread, while the
 * card and countdown properties are set from the loop's thread.
 */
#region using

using System.Text;
using System.Windows.Input;
using CommunityToolkit.Maui.Core;
using Gem2Go.Contracts.Extensions;
using Gem2Go.Contracts.Models;
using Gem2Go.Contracts.Models.Api.AccessControl._Base;
using Gem2Go.Contracts.Models.Api.AccessControl.Capacity;
using Gem2Go.Contracts.ViewModels.Base;
using Gem2Go.Contracts.ViewModels.Talberex;
using QuaroRix.Data;
using QuaroRix.Events;
using static QuaroRix.Data.Logger;
using QuaroRix.Helpers;
using QuaroRix.Sql;
using QuaroRix.ViewModels.Base;
using QuaroRix.Views;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

#endregion

namespace QuaroRix.ViewModels;

/// <inheritdoc cref="Gem2Go.Contracts.ViewModels.Talberex.IDashboardViewModel" />
public sealed class DashboardViewModel : ViewModelBase, IDashboardViewModel
{
    #region Constructor & Destructor

    /// <inheritdoc />
    public DashboardViewModel(ITalberexStartViewModel talberexStartViewModel, busyIndicatorView busyIndicator) : base(busyIndicator, talberexStartViewModel.TalberexAccessApi)
    {
        // Starting with a completed task lets OnViewDisappeared await _runTask even if the view
        // never appeared.
        _runTask = Task.CompletedTask;
        _talberexStartViewModel = talberexStartViewModel;

        _tagNumber = string.Empty;
        _info = string.Empty;
        _cardHeader = "";

        // The tiles start from the start view model's shortcut list, and the refresh loop may
        // later remove entries from this collection.
        ShortCutItems = new RangeObservableCollection<menuItem>(_talberexStartViewModel.ShortCutItems);

        CapacityItems = new RangeObservableCollection<CapacityFacade>();
        ShortcutCommand = new Command(ShortcutCommandAction);
        ToggleQrCodeImageColorCommand = new Command(ToggleQrCodeImageColorCommandAction);
        CapacityCommand = new AsyncCommand<object>(CapacityCommandAction);

        // The QR colour starts black, which ToggleQrCodeImageColorCommandAction flips, and the
        // countdown fraction starts full at 1.
        QrCodeImageColor = Colors.Black;
        QrCountDownValue = 1;
    }
    #endregion Constructor & Destructor

    /// <summary>
    /// Shows the opening hours of a tapped capacity item in a message box on the main thread. Any
    /// other argument type is ignored, and nothing is awaited, so a completed task is returned.
    /// </summary>
    private static Task CapacityCommandAction(object? arg)
    {
        if (arg is not CapacityFacade item)
            return Task.CompletedTask;

        string businessWeek = GetBusinessWeek(item.Capacity.Times);

        MainThread.BeginInvokeOnMainThread(() =>
        {
            App.GetMessageBoxDialog.Invoke("Öffnungszeiten", businessWeek, App.MessageBoxButtons.Ok);
        });

        return Task.CompletedTask;

    }

    /// <summary>
    /// Writes one line per entry, with days in the order Sunday to Saturday, and a null or empty
    /// day adds nothing. For example, if Montag holds two entries, two lines each prefixed "Montag:
    /// " result.
    /// </summary>
    private static string GetBusinessWeek(Times? times)
    {
        // A null Times or a week with no entries yields the fixed no-data text instead of an empty
        // message.
        if (times == null || IsEmptyBusinessWeekData(times))
        {
            return "Keine Daten verfügbar";
        }

        StringBuilder sb = new();
        times.Sonntag?.ForEach(item => sb.AppendLine($"{nameof(Times.Sonntag)}: {item}"));
        times.Montag?.ForEach(item => sb.AppendLine($"{nameof(Times.Montag)}: {item}"));
        times.Dienstag?.ForEach(item => sb.AppendLine($"{nameof(Times.Dienstag)}: {item}"));
        times.Mittwoch?.ForEach(item => sb.AppendLine($"{nameof(Times.Mittwoch)}: {item}"));
        times.Donnerstag?.ForEach(item => sb.AppendLine($"{nameof(Times.Donnerstag)}: {item}"));
        times.Freitag?.ForEach(item => sb.AppendLine($"{nameof(Times.Freitag)}: {item}"));
        times.Samstag?.ForEach(item => sb.AppendLine($"{nameof(Times.Samstag)}: {item}"));

        return sb.ToString();
    }

    /// <summary>
    /// True only when every weekday list is null or empty, so a single entry on any day makes it
    /// false.
    /// </summary>
    private static bool IsEmptyBusinessWeekData(Times? times)
    {
        return (times?.Sonntag == null || !times.Sonntag.Any())
               && (times?.Montag == null || !times.Montag.Any())
               && (times?.Dienstag == null || !times.Dienstag.Any())
               && (times?.Mittwoch == null || !times.Mittwoch.Any())
               && (times?.Donnerstag == null || !times.Donnerstag.Any())
               && (times?.Freitag == null || !times.Freitag.Any())
               && (times?.Samstag == null || !times.Samstag.Any());
    }

    /// <inheritdoc />
    public override async Task OnViewAppeared()
    {
        try
        {
            await base.OnViewAppeared();

            // After OnViewDisappeared cancels _cts, a new source is created here so the loop can
            // run again.
            if (_cts.IsCancellationRequested)
                _cts = new CancellationTokenSource();
            // The token is taken before Task.Run, so the loop watches the source that is current
            // at this start even after _cts is later replaced.
            CancellationToken cancellationToken = _cts.Token;

            // The task is kept so OnViewDisappeared can cancel the loop and wait for it to end.
            _runTask = Task.Run(async () => await RefreshAccessToken(cancellationToken), cancellationToken);
        }
        catch (Exception e)
        {
            // Failures while starting are logged and not rethrown, so the view still appears.
            Log.Invoke(e.Message);
        }
    }

    /// <summary>
    /// Runs until the token is cancelled. Cancellation is rethrown to the awaiting
    /// OnViewDisappeared, and any other exception is logged and ends the loop.
    /// </summary>
    private async Task RefreshAccessToken(CancellationToken cancellationToken)
    {
        try
        {
            // The interval is counted in one-second steps, and countDown starts at the interval,
            // so the first pass fetches at once.
            int interval = 25;
            int countDown = interval;

            // Both values are read once per loop start, so later changes take effect only after
            // the view appears again.
            string? authToken = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TalberexApiAuthToken);
            string? deviceId = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TalberexApiDeviceId);

            while (true)
            {
                if (cancellationToken.IsCancellationRequested)
                    cancellationToken.ThrowIfCancellationRequested();

                // Trace: the pass that starts at 1 decrements to 0 and shows 0. The next pass
                // resets to 25 and fetches, so fetches happen every 25 seconds plus the time the
                // API calls take.
                if (countDown is 0)
                    countDown = interval;

                // countDown lies in 1..interval here, so the modulo is true only when countDown
                // equals interval.
                if (countDown % interval is 0)
                {
                    var (cardData, infoError) = await _talberexStartViewModel.TalberexAccessApi.GetCardData(authToken);
                    if (infoError is not null)
                    {
                        Log.Invoke($"Talberex Api - GetCardData Error - Code: {infoError.Code}, Message: {infoError.Message}");
                        // Waits one second, then continues without the decrement. countDown
                        // stays at interval, so the next pass calls GetCardData again.
                        await Task.Delay(1000, cancellationToken);
                        continue;
                    }

                    // Defaults to true, so capacity is still loaded when card data is not 200, the
                    // validity check fails or app infos are missing.
                    bool hasCapacity = true;

                    if (cardData is not null && cardData.Code == 200)
                    {
                        Log.Invoke($"Talberex Api GetCard received new access token: {cardData.Data.CardHashed}");
                        // The QR value is replaced with the hashed card string on each successful
                        // fetch.
                        QrCodeValue = cardData.Data.CardHashed;

                        TagNumber = cardData.Data.CardNumber;
                        Info = cardData.Data.Info;
                        ValidFrom = cardData.Data.ValidFrom;
                        ValidUntil = cardData.Data.ValidUntil;

                        // The validity check runs only after a successful card fetch, and a failed
                        // check leaves CardHeader and the tiles unchanged.
                        var (validData, validError) = await _talberexStartViewModel.TalberexAccessApi.CheckValid(authToken, deviceId);
                        if (validError is null && validData?.Code == 200)
                        {
                            // Missing app infos count as permission to show capacity.
                            hasCapacity = validData.Data is not null && validData.Data.AppInfos is not null ? validData.Data.AppInfos.ShowCapacity : true;
                            // Falls back to "Bürgerkarte" when there is no header text or it is
                            // empty.
                            CardHeader = validData.Data is not null && validData.Data.AppInfos is not null && !string.IsNullOrEmpty(validData.Data.AppInfos.Text) ? validData.Data.AppInfos.Text : "Bürgerkarte";
                            if (validData.Data is not null && validData.Data.AppInfos is not null)
                            {
                                // The Any check runs on the loop's thread and the removal on the
                                // main thread. Each pass removes at most one tile of each kind.
                                if (!validData.Data.AppInfos.ShowProducts && ShortCutItems.Any(w => w.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.talberexwelttarife))
                                    MainThread.BeginInvokeOnMainThread(()=>
                                        ShortCutItems.Remove(ShortCutItems.FirstOrDefault(w => w.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.talberexwelttarife)!));

                                if (!validData.Data.AppInfos.ShowPostings && ShortCutItems.Any(w => w.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.talberexweltbuchungen))
                                    MainThread.BeginInvokeOnMainThread(()=>
                                        ShortCutItems.Remove(ShortCutItems.FirstOrDefault(w => w.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.talberexweltbuchungen)!));
                            }//else nothing already known infos stay...
                        }
                    }

                    if (hasCapacity)
                    {
                        var (capacityData, capacityError) = await _talberexStartViewModel.TalberexAccessApi.GetCapacityData(authToken);
                        if (capacityError is not null)
                        {
                            // On an error the capacity section flag is cleared, but the existing
                            // CapacityItems are kept.
                            MainThread.BeginInvokeOnMainThread(() => HasCapacity = false);                            
                            Log.Invoke($"Talberex Api - GetCapacityData Error - Code: {capacityError.Code}, Message: {capacityError.Message}");
                        }
                        else if (capacityData is not null && capacityData.Code == 200)
                        {
                            var capacities = capacityData.Data.Capacity;
                            // A null or empty list leaves HasCapacity and the current items
                            // unchanged.
                            if (capacities != null && capacities.Any())
                            {
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    HasCapacity = true;

                                    try
                                    {
                                        // Clear and AddRange run in the same dispatched block, so
                                        // the list is replaced in one main-thread step.
                                        CapacityItems.Clear();

                                        //Explizit array erzeugen, da die Referenzen sonst gekoppelt bleiben.
                                        CapacityFacade[] items = capacities.Select(c => new CapacityFacade(c)).ToArray();

                                        CapacityItems.AddRange(items);
                                    }
                                    catch (Exception)
                                    {
                                    }

                                });
                            }
                        }
                    }
                    else
                    {
                        // App infos turned capacity off, so the section is hidden without calling
                        // the API.
                        MainThread.BeginInvokeOnMainThread(() => HasCapacity = false);
                    }

                }

                // The decrement comes before the delay, so the shown value is the remaining
                // seconds. After the first fetch countDown is 24 and QrCountDownValue is 24 / 25 =
                // 0.96.
                countDown--;

                // Passing the token makes a cancellation during the wait throw at once instead of
                // after the second.
                await Task.Delay(1000, cancellationToken);

                RefreshCountDown = countDown;
                QrCountDownValue = (double)countDown / interval;
            }

        }
        catch (OperationCanceledException)
        {
            // Rethrown so the awaiting OnViewDisappeared receives it and logs the cancellation
            // message.
            throw;
        }
        catch (Exception e)
        {
            Log.Invoke(e.Message);
        }
    }

    #region Properties

    /// <summary>
    /// Holds the seconds until the next refresh
    /// </summary>
    public int RefreshCountDown
    {
        get => _refreshCountDown;
        set => SetProperty(ref _refreshCountDown, value);
    }

    public int ShortcutSize
    {
        get => _shortcutSize;
        set => SetProperty(ref _shortcutSize, value);
    }
    public int QrSize
    {
        get => _qrSize;
        set => SetProperty(ref _qrSize, value);
    }

    #region Capacity

    public RangeObservableCollection<CapacityFacade> CapacityItems { get; set; }
    public ICommand CapacityCommand { get; }

    #endregion Capacity

    #region Talberex 

    /// <summary>
    /// Holds the tag number from the Talberex API
    /// </summary>
    public string TagNumber
    {
        get => _tagNumber;
        set => SetProperty(ref _tagNumber, value);
    }

    /// <summary>
    /// Holds the headline of TalberexWelt from the Talberex API
    /// </summary>
    public string CardHeader
    {
        get=> _cardHeader;
        set=> SetProperty(ref _cardHeader, value);
    }

    /// <summary>
    /// Holds the info from the Talberex API
    /// </summary>
    public string Info
    {
        get=> _info;
        set=> SetProperty(ref _info, value);
    }

    /// <summary>
    /// Holds the valid until date from the Talberex API
    /// </summary>
    public string ValidUntil
    {
        get=> _validUntil;
        set=> SetProperty(ref _validUntil, value);
    }

    /// <summary>
    /// Holds the valid from date from the Talberex API
    /// </summary>
    public string ValidFrom
    {
        get=> _validFrom;
        set=> SetProperty(ref _validFrom, value);
    }
    #endregion Talberex

    #endregion Properties

    /// <inheritdoc />
    public override async Task OnViewDisappeared()
    {
        try
        {
            // The busy indicator stays up while the loop is stopped and is cleared in finally,
            // whatever the outcome.
            IsBusy = true;
            ShowMainPageBusyIndicator(IsBusy);

            await base.OnViewDisappeared();
            //Ende Token setzen

            _cts.Cancel();

            // Waits for the loop to finish. A cancelled loop surfaces as
            // OperationCanceledException, which is caught below.
            await _runTask;
        }
        catch (OperationCanceledException e)
        {
            Log.Invoke($"Talberex {nameof(DashboardViewModel)} - {nameof(_runTask)} properly cancelled. message: {e.Message}");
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
    #region Fields

    private int _refreshCountDown;
    /// <summary>
    /// Tile size is a quarter and QR size about a third of the app container width, computed once
    /// per instance.
    /// </summary>
    private int _shortcutSize = (int)(LayoutDimensions.Instance.appContainerWidth /4);
    private int _qrSize = (int)(LayoutDimensions.Instance.appContainerWidth * 0.33);
    private string _tagNumber;
    private string _cardHeader;
    private string _info;
    private string _validUntil;
    private string _validFrom;
    private menuItem? _shortcutItem;
    private Color? _qrCodeImageColor;
    private string? _qrCodeValue;
    private double _qrCountDownValue;
    private Task _runTask;

    /// <summary>
    /// Cancelled in OnViewDisappeared and replaced in OnViewAppeared, so each appearance gets a
    /// usable token.
    /// </summary>
    private CancellationTokenSource _cts = new();
    private readonly ITalberexStartViewModel _talberexStartViewModel;
    /// <summary>
    /// Capacity is shown by default until the loop decides otherwise.
    /// </summary>
    private bool _HasCapacity = true;

    #endregion Fields

    #region Command Actions

    /// <summary>
    /// Switches between black and white, and any other value, null included, becomes black.
    /// </summary>
    private void ToggleQrCodeImageColorCommandAction()
    {
        QrCodeImageColor = QrCodeImageColor == Colors.Black ? Colors.White : Colors.Black;
    }

    /// <summary>
    /// Forwards the tapped tile's id, group order and function to the start view, and ignores any
    /// argument that is not a menuItem.
    /// </summary>
    private void ShortcutCommandAction(object? arg)
    {
        if (arg is not menuItem newValue)
            return;

        _talberexStartViewModel.GemeindeStartView.OnMenuItemClicked(new MenuItemClickedEventArgs
        {
            MenuGuid = newValue.KachelGid,
            MenuGroupReihung = newValue.GruppeReihung,
            KachelFunktion = newValue.KachelFunktion
        });
        newValue = null;
    }

    #endregion Command Actions

    #region Shortcuts

    public RangeObservableCollection<menuItem> ShortCutItems { get; set; }
    public ICommand ShortcutCommand { get; }

    public menuItem? ShortCutItem
    {
        get => _shortcutItem;
        set => SetProperty(ref _shortcutItem, value);
    }

    #endregion Shortcuts

    #region QrCode 

    public ICommand ToggleQrCodeImageColorCommand { get; }

    public Color? QrCodeImageColor
    {
        get => _qrCodeImageColor;
        set => SetProperty(ref _qrCodeImageColor, value);
    }

    public string? QrCodeValue
    {
        get => _qrCodeValue;
        set => SetProperty(ref _qrCodeValue, value);
    }

    /// <summary>
    /// The fraction of the interval that remains, from 1 right after a reset down to 0.
    /// </summary>
    public double QrCountDownValue
    {
        get => _qrCountDownValue;
        set => SetProperty(ref _qrCountDownValue, value);
    }

    #endregion QrCode

    /// <summary>
    /// Set to false on a capacity error or when app infos turn capacity off, and to true once a
    /// non-empty capacity list arrives.
    /// </summary>
    public bool HasCapacity
    {
        get => _HasCapacity;
        set => SetProperty(ref _HasCapacity, value);
    }
}
