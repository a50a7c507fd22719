/*
 * Gives the Talberex screens a common base. Access credentials are persisted as per-instance
 * settings in the local SQL settings store under the current Gnr. ValidateUser sends the stored
 * credentials to the REST client and writes back the returned token and expiry. It also carries
 * the two events that subclasses raise to request a Gemeinde switch or a content switch, and it
 * marshals the page busy indicator onto the main thread. Derived view models call OnViewAppeared
 * first, which copies the title from QueryParams, and then call ValidateUser before making API
 * calls.
 */
using System;
using System.Threading.Tasks;
using Gem2Go.Contracts.Api.AccessControl;
using Gem2Go.Contracts.Models.Api.AccessControl;
using Gem2Go.Contracts.ViewModels.Base;
using QuaroRix.Data;
using QuaroRix.Sql;
using static QuaroRix.Sql.userSetting;
using QuaroRix.ViewModels.Navigation;
using QuaroRix.Views;
using static QuaroRix.App;
using static QuaroRix.ViewModels.Base.ViewModelBase;

namespace QuaroRix.ViewModels.Base;

public abstract class ViewModelBase : TalberexBaseViewModel, IContentViewModel
{
    protected ViewModelBase(busyIndicatorView busyIndicatorView, ITalberexRestApiClient talberexRestApiClient)
    {
        this._busyIndicatorView = busyIndicatorView;
        // A null client falls back to a default TalberexAccessApi instance, so _talberexApi is set
        // after construction.
        this._talberexApi = talberexRestApiClient ?? new TalberexAccessApi();
        // QueryParams starts as an empty instance, so OnViewAppeared can read Title before
        // anything assigns it.
        QueryParams = new QueryParams();
    }
    
    public QueryParams QueryParams { get; set; }

    public virtual Task OnViewAppeared()
    {
        // The title comes from QueryParams each time the view appears, so setting QueryParams
        // before showing the view decides the heading.
        Title = QueryParams.Title;
        return Task.CompletedTask;
    }
    
    public virtual Task OnViewDisappeared()
    {
        return Task.CompletedTask;
    }
    
    // Protected Method

    protected void SetApiCredentials(long clientIdInt = 0, string? rfId = null, string? deviceId = null,
                                     string? deviceName = null, string? authToken = null,
                                     DateTimeOffset expiration = default,
                                     bool isPCard = false)
    {
        // Every credential setting is keyed by the current instance Gnr, so each configured
        // instance keeps its own login.
        var gnr = Tools.instanceConfig.Gnr;
        SqlDatabase.setSetting(gnr, SettingType.TalberexApiClientId, clientIdInt);
        SqlDatabase.setSetting(gnr, SettingType.TalberexApiRfId, rfId);
        SqlDatabase.setSetting(gnr, SettingType.TalberexApiDeviceId, deviceId);
        SqlDatabase.setSetting(gnr, SettingType.TalberexApiDeviceName, deviceName);
        SqlDatabase.setSetting(gnr, SettingType.TalberexApiAuthToken, authToken);
        // Only the DateTime part of the offset is written, and LoadTalberexAuthCredentials reads
        // it back as a DateTime.
        SqlDatabase.setSetting(gnr, SettingType.TalberexApiAuthTokenExpiration, expiration.DateTime);
        SqlDatabase.setSetting(gnr, SettingType.TalberexApiIsPCard, isPCard);
    }

    // Public Event
    public event SwitchGemeinde? GemeindeSwitch;

    protected virtual void OnSwitchGemeinde(int gnr, Action? afterPrepare = null,
                                            AppStartParameter? appStartParameter = null, bool reload = false,
                                            bool isRedirect = false)
    {
        // Listeners receive the same arguments that were passed in, and nothing happens when no
        // handler is attached.
        this.GemeindeSwitch?.Invoke(gnr, afterPrepare, appStartParameter, reload, isRedirect);
    }

    public event SwitchContentDelegate? SwitchContent;

    public void OnSwitchContent(object? sender, EventArgs e)
    {
        if (SwitchContent != null)
            SwitchContent(sender, e);
    }

    protected void ShowMainPageBusyIndicator(bool busy)
    {
        // setLoading runs on the UI thread, so this can be called from background continuations
        // after awaits.
        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
        {
            try
            {
                this._busyIndicatorView.setLoading(busy);
            }
            catch (Exception exp)
            {
                QuaroRix.Data.Logger.Log.Invoke(exp.Message);
                // If showing or hiding fails, the indicator is forced off so that a stuck spinner
                // does not block the page, and any second failure is swallowed.
                try
                {
                    this._busyIndicatorView.setLoading(false);
                }
                catch
                {
                    // ignore
                }
            }
        });
    }

    protected static TalberexAuthCredentials LoadTalberexAuthCredentials()
    {
        var gnr = Tools.instanceConfig.Gnr;

        // Missing settings fall back to defaults: client id 0, null strings, default(DateTime) and
        // false.
        var clientIdInt = SqlDatabase.getSetting(gnr, SettingType.TalberexApiClientId, 0);
        var rfid = SqlDatabase.getSetting<string?>(gnr, SettingType.TalberexApiRfId, null);
        var deviceId = SqlDatabase.getSetting<string?>(gnr, SettingType.TalberexApiDeviceId, null);
        var deviceName = SqlDatabase.getSetting<string?>(gnr, SettingType.TalberexApiDeviceName, null);
        var authToken = SqlDatabase.getSetting<string?>(gnr, SettingType.TalberexApiAuthToken, null);
        var expiration = SqlDatabase.getSetting(gnr, SettingType.TalberexApiAuthTokenExpiration, default(DateTime));
        var isPCard = SqlDatabase.getSetting(gnr, SettingType.TalberexApiIsPCard, false);

        return new TalberexAuthCredentials(clientIdInt, rfid, deviceId, deviceName, authToken, expiration,
            isPCard);
    }

    /// <summary>
    /// The result is returned whether or not validation succeeds. When it fails, API and auth
    /// errors are logged separately and the stored credentials stay untouched. On success, the
    /// stored identity fields are written back unchanged together with the new AuthToken and
    /// ExpiresIn, so later calls use the refreshed token.
    /// </summary>
    protected async Task<ValidateUserResult> ValidateUser()
    {
        var authCredentials = LoadTalberexAuthCredentials();
        var validateResult = await this._talberexApi.ValidateUser(authCredentials);
        if (!validateResult.IsValid)
        {
            
            if (validateResult.ApiError != null)
            {
                // nameof(validateResult) puts the literal text "validateResult" into the log line.
                var message = $"Talberex Api - {nameof(validateResult)} Api-Error - " +
                              $"Code: {validateResult.ApiError.Code}, " +
                              $"Message: {validateResult.ApiError.Message}";

                QuaroRix.Data.Logger.Log.Invoke(message);
            }

            if (validateResult.AuthError != null)
            {
                var message = $"Talberex Api - {nameof(validateResult)} Auth-Error - " +
                              $"Code: {validateResult.AuthError.Code}, " +
                              $"Message: {validateResult.AuthError.Message}";

                QuaroRix.Data.Logger.Log.Invoke(message);
            }

            return validateResult;
        }

        this.SetApiCredentials(authCredentials.ClientIdInt, authCredentials.RfId,
            authCredentials.DeviceId, authCredentials.DeviceName, validateResult.AuthToken,
            validateResult.ExpiresIn, authCredentials.IsPCard);

        return validateResult;
    }

    protected void ClearApiCredentials()
    {
        // Calling SetApiCredentials with every default writes client id 0, null rfId, device id,
        // device name and token, default expiration and false. This amounts to signing out.
        this.SetApiCredentials();
    }

    // Fields
    protected readonly busyIndicatorView? _busyIndicatorView;
    private readonly ITalberexRestApiClient? _talberexApi;

    // delegate event
    public delegate void SwitchContentDelegate(object? sender, EventArgs e);

    public delegate void SwitchGemeinde(int gnr, Action? afterPrepare = null,
                                        AppStartParameter? appStartParameter = null, bool reload = false,
                                        bool isRedirect = false);
}
