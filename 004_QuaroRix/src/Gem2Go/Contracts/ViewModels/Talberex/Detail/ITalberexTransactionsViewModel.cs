/*
 * Content view model contract for a transaction list bounded by DateFrom and DateUntil, with
 * fetch, fetch-more and search commands; these dates are DateTime, while the client's
 * GetTransactionsData takes DateTimeOffset.
 */
using Gem2Go.Contracts.ViewModels.Base;
using Gem2Go.Contracts.Models.Api.AccessControl.Transactions; 
using QuaroRix.Helpers;
using System;

namespace Gem2Go.Contracts.ViewModels.Talberex.Detail;

public interface ITalberexTransactionsViewModel : IContentViewModel
{ 
    RangeObservableCollection<TransactionsData> Transactions { get; set; }

    DateTime DateFrom { get; set; }

    DateTime DateUntil { get; set; }

    System.Windows.Input.ICommand FetchCommand { get; }

    System.Windows.Input.ICommand FetchMoreCommand { get; }

    System.Windows.Input.ICommand PerformSearchCommand { get; }
}
