/*
 * Shows a card holder's access-control transactions from the Talberex API, from five years before
 * the view was created up to that moment, sorted by product name. loadListData first validates the
 * user. On failure it shows the reason, clears the stored API credentials and calls
 * OnGemeindeSwitch. On success it reads the stored RFID setting, requests the first page and each
 * following page, maps every record into a talberexTransactionItem and hands the list to the main
 * thread. The constructor turns screenshot permission on, and the back-button and disappearing
 * handlers turn it off again.
 */
namespace QuaroRix.Views
{
    using Gem2Go.Contracts.Models;
    using Gem2Go.Contracts.Models.Api.AccessControl.Transactions;
    using QuaroRix.Data;
    using QuaroRix.Events;
    using QuaroRix.Sql;
    using QuaroRix.Texts;
    using Microsoft.Maui.ApplicationModel;
    using Microsoft.Maui.Controls;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Specialized;
    using System.Linq;
    using static Microsoft.Maui.ApplicationModel.Platform;
    using Context = Android.Content.Context;
    public class talberexTransactionsListView : MasterListView
    {
        /// <summary>
        /// Both bounds are fixed when the view is constructed, so reloading keeps the same range.
        /// </summary>
        private DateTime DateFrom = DateTime.Now.AddYears(-5);
        private DateTime DateUntil = DateTime.Now;
        /// <summary>
        /// Page counter for the paged request; it is reset to 1 before each paging run.
        /// </summary>
        private int _page = 1;

        public talberexTransactionsListView()
            : base(true, false, null, MasterListView.eListImageTyp.Standard)
        {
            // Screenshots are allowed while this list is shown and blocked again when the view
            // disappears or is left through the back button.
            App.AllowScreenshot?.Invoke(true);
        }

        /// <summary>
        /// Blocks screenshots again before the base class handles the back navigation.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            App.AllowScreenshot?.Invoke(false);
            return base.OnBackButtonPressed();
        }

        public override async Task OnViewDisappeared()
        {
            App.AllowScreenshot?.Invoke(false);
            await base.OnViewDisappeared();
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // Waits synchronously for the validation, whose auth token is used for every
            // transaction request below.
            var validateResult = Tools.TalberexApiInstance.ValidateUser().Result;
            if (!validateResult.IsValid)
            {
                // Die erhaltenen Rückgabewerte benutzen
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Prefers the authentication error message, then the API error message, then a
                    // fixed German fallback text.
                    string text = validateResult.AuthError?.Message ?? validateResult.ApiError?.Message ?? "Sie haben keine Berechtigung";
                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitelHinweis, text, App.MessageBoxButtons.Ok);
                });

                // Stored API credentials are cleared before OnGemeindeSwitch is called with the
                // configured number.
                Tools.TalberexApiInstance.ClearApiCredentials();
                OnGemeindeSwitch(Tools.instanceConfig.Gnr, false, null);
            }
            else
            {
                // The RFID value is read from the user settings stored under the configured number
                // and sent with each request.
                var rfid = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.TalberexApiRfId);

                Console.WriteLine($"DateFrom: {DateFrom}, DateUntil: {DateUntil}");
                var result = Tools.TalberexApiInstance.GetTransactionsData(validateResult.AuthToken, rfid, DateFrom, DateUntil).Result;
                var response = result.Item1;
                var error = result.Item2;
                // An error result is logged and shown, and the view switches away without listing
                // anything; a response without an error whose code is not 200 adds nothing either.
                if (error != null)
                {
                    string message = $"Talberex Api - {nameof(Tools.TalberexApiInstance.GetTransactionsData)} Error - Code: {error.Code}, Message: {error.Message}";
                    Logger.Log(message);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitelHinweis, message, App.MessageBoxButtons.Ok);
                    });

                    OnGemeindeSwitch(Tools.instanceConfig.Gnr, false, null);
                }
                else if (response != null && response.Code == 200)
                {
                    // The server answers page by page: the further pages of the range are fetched
                    // up to its last page.
                    var transactions = (response.Data ?? Array.Empty<TransactionsData>()).ToList();
                    // Example with LastPage 3: the first response is page 1, the loop fetches
                    // pages 2 and 3 and stops once _page reaches 3.
                    _page = 1;
                    // The loop also ends when a fetched page or its Data is null, or when
                    // Pagination is missing, because the fallback to _page makes the comparison
                    // false.
                    for (var next = response; next?.Data != null && _page < (next.Pagination?.LastPage ?? _page);)
                    {
                        next = Tools.TalberexApiInstance.GetTransactionsData(validateResult.AuthToken, rfid, DateFrom, DateUntil, ++_page).Result.Item1;
                        transactions.AddRange(next?.Data ?? Array.Empty<TransactionsData>());
                    }

                    // Records from all pages are sorted together by product name before mapping.
                    foreach (var item in transactions.OrderBy(t => t.ProductName))
                    {
                        // Copies each record field by field; only the terminal name comes from a
                        // nested object, and a missing terminal gives a null name.
                        var transactionItem = new talberexTransactionItem
                        {
                            Id = item.Id,
                            DateTime = item.DateTime,
                            ProductName = item.ProductName,
                            ProductUnit = item.ProductUnit,
                            ProductUnitShort = item.ProductUnitShort,
                            Quantity = item.Quantity,
                            Price = item.Price,
                            PricePre = item.PricePre,
                            Currency = item.Currency,
                            Note = item.Note,
                            Alibi = item.Alibi,
                            TerminalName = item.Terminal?.Name,
                            CardNumber = item.CardNumber,
                            CommunityName = item.CommunityName,
                            Status = item.Status,
                            ImgUrl = item.ImgUrl
                        };

                        OriginalList.Add(transactionItem);
                    }

                    // Items is changed only on the main thread, as MAUI requires for collections
                    // bound to the UI.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                    });
                }
            }
        }

        protected override DataTemplate GetTemplate()
        {
            // Uses the shared templates instance for the transaction row layout.
            return templates.TalberexTransactionTemplate();
        }
        
        /// <summary>
        /// Returns undefined as the tap target function, so this list names no detail function to
        /// open.
        /// </summary>
        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.undefined;
        }
    }
}
