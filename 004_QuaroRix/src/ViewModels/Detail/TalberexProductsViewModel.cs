/*
 * Backs a product list screen. When the view appears, it checks the user's access and loads the
 * products with the returned token. It keeps a name-sorted master copy in _allProducts and exposes
 * a filtered copy in ProductSearchResult. PerformSearchCommand rebuilds the filtered copy from the
 * master list for each query, so a search never alters _allProducts. A failed access check or a
 * product API error shows a message and calls OnSwitchGemeinde with the configured Gnr. Other
 * exceptions are only logged, and the busy indicator is cleared on every exit.
 */
using Gem2Go.Contracts.Api.AccessControl;
using Gem2Go.Contracts.Extensions;
using Gem2Go.Contracts.Models.Api.AccessControl.Products;
using Gem2Go.Contracts.ViewModels.Talberex.Detail;
using QuaroRix.Helpers;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Views;
using QuaroRix.Views.Xaml;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using static QuaroRix.App;
using static QuaroRix.Data.Logger;

namespace QuaroRix.ViewModels.Detail
{
    public sealed class TalberexProductsViewModel : Base.ViewModelBase, ITalberexProductsViewModel
    {

        private readonly ITalberexRestApiClient _talberexApi;
        /// <summary>
        /// Master list, filled only in OnViewAppeared after a 200 response and already ordered by
        /// Name; every search result is built from it.
        /// </summary>
        private readonly RangeObservableCollection<Product> _allProducts;
        public TalberexProductsViewModel(busyIndicatorView busyIndicator, ITalberexRestApiClient talberexRestApiClient) : base(busyIndicator, talberexRestApiClient)
        {
            // Uses the injected client, or a new TalberexAccessApi when none is given, so
            // _talberexApi is never null afterwards.
            _talberexApi = talberexRestApiClient ?? new QuaroRix.Data.TalberexAccessApi();
            _allProducts = new RangeObservableCollection<Product>();
            _productsearchResult = new RangeObservableCollection<Product>();
            PerformSearchCommand = new Command<string>(PerformSearchCommandAction);
        }

        public void PerformSearchCommandAction(string query)
        {
            // A null, empty or whitespace query shows the whole master list again, which keeps the
            // name order it was loaded in.
            if(string.IsNullOrWhiteSpace(query))
            {
                ProductSearchResult = new RangeObservableCollection<Product>(_allProducts);
                return;
            }

            // Query and names are both lowered with the invariant culture, so matching ignores
            // case: "CARD" finds "Day card".
            query = query.ToLowerInvariant();


            var productList = _allProducts.Where(p => {
                // Products without a usable name are dropped from filtered results, although they
                // stay in the unfiltered list.
                if (p.Name == null || string.IsNullOrWhiteSpace(p.Name))
                {
                    return false;
                }
                var name = p.Name.ToLowerInvariant();
                return name.StartsWith(query) || name.Contains(query);
            }).OrderBy(o => o.Name);

            ProductSearchResult = new RangeObservableCollection<Product>(productList);           
        }

        string _searchTerm;
        public string SearchTerm
        {
            get { return _searchTerm; }
            set { SetProperty(ref _searchTerm, value);}
        }

        RangeObservableCollection<Product> _productsearchResult;

        public RangeObservableCollection<Product> ProductSearchResult
        {
            get { return _productsearchResult; }
            set { SetProperty(ref _productsearchResult, value); }
        }

        public ICommand PerformSearchCommand { get; }

        public override async Task OnViewAppeared()
        {

            try
            {


                IsBusy = true;
                ShowMainPageBusyIndicator(IsBusy);

                // Base work runs first, while the busy indicator is already shown.
                await base.OnViewAppeared();

                #region validate access

                var validateResult = await ValidateUser();
                if (!validateResult.IsValid)
                {
                    // The dialog is marshalled to the main thread; its text prefers the auth
                    // error, then the API error, then a fixed fallback.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        var message = validateResult.AuthError?.Message ?? validateResult.ApiError?.Message ?? "Sie haben keine Berechtigung";
                        GetMessageBoxDialog(AppResourceTexts.dlgTitelHinweis, message, MessageBoxButtons.Ok);
                        
                    });

                    // Credentials are cleared and the app switches to the configured Gnr, leaving
                    // without loading any products.
                    ClearApiCredentials();
                    OnSwitchGemeinde(Tools.instanceConfig.Gnr);
                    return;
                }
                #endregion



                // The token obtained during validation authorizes the product request.
                var (response, apiError) = await _talberexApi.GetProductsData(validateResult.AuthToken);
                if (apiError != null)
                {
                    var message = $"Talberex Api - {nameof(_talberexApi.GetProductsData)} Error - Code: {apiError.Code}, Message: {apiError.Message}";
                    Log.Invoke(message);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        GetMessageBoxDialog(AppResourceTexts.dlgTitelHinweis, message, MessageBoxButtons.Ok);
                    });

                    OnSwitchGemeinde(Tools.instanceConfig.Gnr);
                    return;
                }

                // A null response or any code other than 200 leaves both lists unchanged and shows
                // no message.
                if(response != null && response.Code == 200)
                {
                    // Null product data becomes an empty array, so the lists are emptied rather
                    // than kept.
                    var products = response.Data.Products ?? Array.Empty<Product>();
                    products.ForEach(p =>
                    {
                        
                    });

                    _allProducts.Clear();
                    // Sorting happens once here, so the unfiltered list shown for an empty query
                    // is already ordered by Name.
                    _allProducts.AddRange(products.OrderBy(o => o.Name),NotifyCollectionChangedAction.Add);
                    ProductSearchResult = new RangeObservableCollection<Product>(_allProducts);
                }
            }
            catch (Exception e)
            {
                Log.Invoke(e.Message);
            }
            finally
            {
                // Runs on success, on the early returns and after a logged exception alike.
                IsBusy = false;
                ShowMainPageBusyIndicator(IsBusy);
            }
        }



    }
}
