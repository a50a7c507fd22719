/*
 * Lists the customer's transactions for a date range, page by page, with a client-side search by
 * id. FetchCommand resets to page 1 and loads, and FetchMoreCommand moves to the next page until
 * lastPage. Both go through FetchTransactions, which validates the login, reads the stored rfId,
 * and merges the new items into Transactions without duplicates. After each merge it snapshots the
 * list into _allDisplayedTransaction. Search replaces Transactions with a filtered copy of that
 * snapshot, and while a filter is active, loading more is blocked.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Gem2Go.Contracts.Api.AccessControl;
using Gem2Go.Contracts.Models.Api.AccessControl.Transactions;
using Gem2Go.Contracts.ViewModels.Talberex.Detail;
using QuaroRix;
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Sql;
using static QuaroRix.Sql.userSetting;
using QuaroRix.Texts;
using QuaroRix.ViewModels.Base;
using QuaroRix.Views;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace QuaroRix.ViewModels.Detail;

public sealed class TalberexTransactionsViewModel : ViewModelBase, ITalberexTransactionsViewModel
{
    /// <summary>
    /// Both start at 1, so FetchMore does nothing until a response has reported a larger last page.
    /// </summary>
    private int lastPage = 1;
    private int page = 1;

    public TalberexTransactionsViewModel(
                                        busyIndicatorView busyIndicator,
                                        ITalberexRestApiClient talberexRestApiClient)
        : base(busyIndicator, talberexRestApiClient)
    {
        this._talberexApi = talberexRestApiClient ?? new TalberexAccessApi();
        this._transactions = new RangeObservableCollection<TransactionsData>();
        this._allDisplayedTransaction = new RangeObservableCollection<TransactionsData>();

        // Fetching uses async commands, while search runs synchronously with the query string as
        // parameter.
        this.FetchCommand = new AsyncCommand(this.FetchCommandAction);
        this.FetchMoreCommand = new AsyncCommand(this.FetchMoreCommandAction);
        this.PerformSearchCommand = new Command<string>(this.PerformSearchCommandAction);
    }

    // Private Method

    public void PerformSearchCommandAction(string query)
    {
        // A blank or whitespace query leaves filter mode and shows a fresh copy of the full
        // snapshot.
        if (string.IsNullOrWhiteSpace(query))
        {
            this._isFilterMode = false;
            this.Transactions =
                new RangeObservableCollection<TransactionsData>(this._allDisplayedTransaction);
        }
        else
        {
            // The match is a substring match on the id text, so the query "12" matches ids 12, 312
            // and 1205.
            var filtered = this._allDisplayedTransaction.Where(w => w.Id.ToString().Contains(query))
                .ToArray();
            this._isFilterMode = true;
            this.Transactions = new RangeObservableCollection<TransactionsData>(filtered);
        }
    }

    private async Task FetchMoreCommandAction()
    {
        // Paging is skipped while filtered, while a load is running, or when the last page is
        // already loaded.
        if (this._isFilterMode)
            return;

        if (this.IsBusy)
            return;

        // With lastPage 3, calls load pages 2 and 3, and then stop here.
        if (this.page == this.lastPage)
            return;

        try
        {
            this.IsBusy = true;
            this.ShowMainPageBusyIndicator(this.IsBusy);
            this.page++;

            await this.FetchTransactions();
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

    private async Task FetchCommandAction()
    {
        try
        {
            this.IsBusy = true;
            this.ShowMainPageBusyIndicator(this.IsBusy);

            // Both lists are emptied and the page is reset before the first page is loaded again.
            this.Transactions.Clear();
            this._allDisplayedTransaction.Clear();
            this.page = 1;

            await this.FetchTransactions();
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

    private async Task FetchTransactions()
    {
        // Validate User
        var validateResult = await ValidateUser();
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

        // The rfId is read straight from settings for the current Gnr and passed as non-null.
        var rfId =
            SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr,
                SettingType.TalberexApiRfId, null);

        var (data, error) = await _talberexApi.GetTransactionsData(
            validateResult.AuthToken!,
            rfId!,
            this.DateFrom,
            this.DateUntil,
            this.page);
        if (error != null)
        {
            var message = $"Talberex Api - {nameof(this._talberexApi.GetTransactionsData)} Error - " +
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

        if (data != null && data.Code == 200)
        {
            // When the response gives no LastPage, the previous value is kept, and paging limits
            // are unchanged.
            this.lastPage = data.Pagination.LastPage ?? this.lastPage;
            if (data.Data.Any())
            {
                // Items whose Id is already in Transactions are skipped, so a page that overlaps
                // earlier results adds only the new entries.
                foreach (var item in data.Data)
                    if (!this.Transactions.Any(a => a.Id == item.Id))
                        this.Transactions.Add(item);
                // The snapshot is rebuilt from the merged list, so a later search covers every
                // page loaded so far.
                this._allDisplayedTransaction = new RangeObservableCollection<TransactionsData>(Transactions);
            }
        }
    }

    // Public method

    public override async Task OnViewAppeared()
    {
        try
        {
            await base.OnViewAppeared();

            // Each appearance resets the range to the last two months up to now and reloads from
            // page 1.
            this.DateFrom = DateTime.Now.AddMonths(-2);
            this.DateUntil = DateTime.Now;

            await this.FetchCommandAction();
        }
        catch (Exception exp)
        {
            QuaroRix.Data.Logger.Log.Invoke(exp.Message);
        }
    }

    // Properties

    public RangeObservableCollection<TransactionsData> Transactions
    {
        get => this._transactions;
        set => SetProperty(ref this._transactions, value);
    }

    public DateTime DateFrom
    {
        get => this._dateFrom;
        set => SetProperty(ref this._dateFrom, value);
    }

    public DateTime DateUntil
    {
        get => this._dateUntil;
        set => SetProperty(ref this._dateUntil, value);
    }

    public ICommand FetchCommand { get; }

    public ICommand FetchMoreCommand { get; }

    public ICommand PerformSearchCommand { get; }

    private readonly ITalberexRestApiClient _talberexApi;
    private bool _isFilterMode;
    private RangeObservableCollection<TransactionsData> _transactions;
    private DateTime _dateFrom;
    private DateTime _dateUntil;
    private RangeObservableCollection<TransactionsData> _allDisplayedTransaction;
}
