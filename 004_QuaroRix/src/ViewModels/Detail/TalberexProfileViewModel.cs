/*
 * Shows the signed-in customer's profile and credits. When the view appears, it shows the busy
 * indicator, validates the stored credentials, fetches customer data with the returned token and
 * fills Credits. Each credit gets its comma-separated product list split into tokens. An invalid
 * login or an API error shows a dialog and raises a Gemeinde switch back to the current instance.
 * Only the invalid-login path clears the stored credentials. Sign-out asks for confirmation first,
 * then optionally notifies the HTTP connection, clears the credentials and switches the Gemeinde.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Gem2Go.Contracts.Api.AccessControl;
using Gem2Go.Contracts.Models.Api.AccessControl._Base;
using Gem2Go.Contracts.Models.Api.AccessControl.Customer;
using Gem2Go.Contracts.ViewModels.Talberex.Detail;
using QuaroRix;
using QuaroRix.Data;
using QuaroRix.Sql;
using static QuaroRix.Sql.userSetting;
using QuaroRix.Texts;
using QuaroRix.ViewModels.Base;
using QuaroRix.Views;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace QuaroRix.ViewModels.Detail;

public sealed class TalberexProfileViewModel : ViewModelBase, ITalberexProfileViewModel
{
    public TalberexProfileViewModel(
                                   busyIndicatorView busyIndicator,
                                   ITalberexRestApiClient talberexRestApiClient)
        : base(busyIndicator, talberexRestApiClient)
    {
        // Credits is created once here and later refilled in place, so bindings to this collection
        // remain valid.
        Credits = new Helpers.RangeObservableCollection<Credit>();
        // A null client falls back to a default API instance, so _talberexApi is never null.
        this._talberexApi = talberexRestApiClient ?? new TalberexAccessApi();
        this._customerData = new Customer();
        this.CreditsCommand = new Command(this.CreditsCommandAction);
        this.SignOutCommand = new Command(this.SignOutCommandAction);
        // The backing field is set directly because IsCreditsVisible below is assigned false, and
        // that setter rewrites the text anyway.
        this._creditsText = "Anzeigen";

        this.IsCreditsVisible = false;
    }

    // private method

    private void CreditsCommandAction()
    {
        // Toggling this also updates CreditsText through the property setter.
        this.IsCreditsVisible = !this.IsCreditsVisible;
    }

    // Public method

    public override async Task OnViewAppeared()
    {
        try
        {
            this.IsBusy = true;
            // ShowMainPageBusyIndicator receives IsBusy, so the page indicator follows the flag
            // set on the line above.
            this.ShowMainPageBusyIndicator(this.IsBusy);

            await base.OnViewAppeared();

            // Validate User
            var validateResult = await ValidateUser();
            // An invalid login shows the auth or API message, or a fixed fallback text, and clears
            // the stored credentials. It then requests a switch to the current Gnr and returns.
            // The finally block still hides the busy indicator.
            if (!validateResult.IsValid)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    var message = validateResult.AuthError?.Message ??
                        validateResult.ApiError?.Message ??
                        "Sie haben keine Berechtigung";

                    App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitelHinweis, message,
                        App.MessageBoxButtons.Ok);
                });
                this.ClearApiCredentials();
                this.OnSwitchGemeinde(Tools.instanceConfig.Gnr);
                return;
            }

            // AuthToken is only used after IsValid is true, which is why it is taken as non-null
            // here.
            var (data, error) = await _talberexApi.GetCustomerData(validateResult.AuthToken!);
            // An API error is logged and shown and triggers the same Gemeinde switch, but the
            // stored credentials are kept.
            if (error != null)
            {
                var message = $"Talberex Api - {nameof(this._talberexApi.GetCustomerData)} Error - " +
                    $"Code: {error.Code}, " +
                    $"Message: {error.Message}";

                QuaroRix.Data.Logger.Log.Invoke(message);

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitelHinweis, message,
                        App.MessageBoxButtons.Ok);
                });
                this.OnSwitchGemeinde(Tools.instanceConfig.Gnr);
                return;
            }

            // Only a response with Code 200 updates the view. Any other result leaves the previous
            // CustomerData and Credits as they were.
            if (data != null && data.Code == 200)
            {
                this.CustomerData = data.Data.Customer;
                // Empty entries are dropped, so a Products value of "A,,B" gives two tokens, A and
                // B.
                foreach (var c in this.CustomerData.Credit)
                    c.ProductTokens = c.Products.Split(',', StringSplitOptions.RemoveEmptyEntries)
                        .Select(t => new ProduktToken(t)).ToArray();

                // Credits is cleared before AddRange, so repeated appearances replace the list
                // instead of appending duplicates.
                this.Credits.Clear();
                this.Credits.AddRange(this.CustomerData.Credit);
            }
        }
        catch (Exception exp)
        {
            QuaroRix.Data.Logger.Log.Invoke(exp.Message);
        }
        finally
        {
            this.IsBusy = false;
            this.ShowMainPageBusyIndicator(this.IsBusy);
        }
    }

    // Properties

    public ICommand SignOutCommand { get; }

    public Customer CustomerData
    {
        get => this._customerData;
        set => SetProperty(ref this._customerData, value);
    }

    public ICommand CreditsCommand { get; }

    public Helpers.RangeObservableCollection<Credit> Credits { get; }

    public bool IsCreditsVisible
    {
        get => this._isCreditsVisible;
        set
        {
            SetProperty(ref this._isCreditsVisible, value);
            // CreditsText is updated on every assignment, even when the value did not change.
            this.CreditsText = this._isCreditsVisible ? "Verbergen" : "Anzeigen";
        }
    }

    /// <summary>
    /// This has no change notification, so the connection must be assigned before sign-out runs for
    /// it to be used.
    /// </summary>
    public Gem2GoHttpConnection? InstanceHttpConnection
    {
        get => this._instanceHttpConnection;
        set => this._instanceHttpConnection = value;
    }

    public string CreditsText
    {
        get => this._creditsText;
        set => SetProperty(ref this._creditsText, value);
    }

    // Command Actions
    private void SignOutCommandAction()
    {
        try
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                App.GetMessageBoxDialog.Invoke("Abmelden", "Wollen Sie sich wirklich abmelden?",
                    App.MessageBoxButtons.Yes | App.MessageBoxButtons.No,
                    delegate(object? _, App.MessageBoxResult result)
                    {
                        if (result.ButtonClicked != App.MessageBoxButtons.Yes)
                            return;

                        // The connection is only notified when it is set and has a non-empty
                        // SessionId. That call is started without being awaited, so clearing the
                        // credentials and switching proceed at once.
                        if (this.InstanceHttpConnection != null &&
                            !string.IsNullOrEmpty(this.InstanceHttpConnection.SessionId))
                            Task.Factory.StartNew(async () =>
                            {
                                await this.InstanceHttpConnection.setUserLoggedInForTalberex();
                            });

                        this.ClearApiCredentials();

                        this.OnSwitchGemeinde(Tools.instanceConfig.Gnr);
                    });
            });
        }
        catch (Exception exp)
        {
            QuaroRix.Data.Logger.Log.Invoke(exp.Message);
        }
    }

    // Dependency
    private readonly ITalberexRestApiClient _talberexApi;

    // Fields
    private Customer _customerData;
    private bool _isCreditsVisible;
    private Gem2GoHttpConnection? _instanceHttpConnection;
    private string _creditsText;
}
