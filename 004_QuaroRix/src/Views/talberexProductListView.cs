/*
 * Shows a price list of products fetched through Tools.TalberexApiInstance. loadListData first
 * validates the user, then requests products with the returned auth token, sorts them by name,
 * copies them into OriginalList and publishes them to Items on the main thread. If either call
 * fails, it shows a dialog and calls OnGemeindeSwitch instead of filling the list. Screenshots are
 * allowed from construction until the back button is pressed or the view disappears.
 */
using Gem2Go.Contracts.Models.Api.AccessControl;
using Gem2Go.Contracts.Models.Api.AccessControl.Products;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Views.MasterListView;

namespace QuaroRix.Views
{
    /// <summary>
    /// Product price list loaded from the access-control service; tapping an item does nothing and
    /// screenshots stay allowed until the list is left.
    /// </summary>
    public class talberexProductListView : MasterListView
    {
        public talberexProductListView() : base(true, true, null, eListImageTyp.Standard)
        {
            // This permission is withdrawn in both OnBackButtonPressed and OnViewDisappeared, so
            // leaving by either path turns it off again.
            App.AllowScreenshot?.Invoke(true);

            // imgBack may be null here, so it is checked before being hidden.
            if (imgBack != null)
                imgBack.IsVisible = false;
        }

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

        protected override void loadListData(Data.Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // Blocks until the validation finishes, because its AuthToken is needed for the
            // product request below.
            var validateResult = Tools.TalberexApiInstance.ValidateUser().Result;

            if (!validateResult.IsValid)
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Prefers the authentication error text, then the API error text, then the
                    // fixed default text.
                    var message = validateResult.AuthError?.Message ?? validateResult.ApiError?.Message ?? "Sie haben keine Berechtigung";

                    App.GetMessageBoxDialog(Texts.AppResourceTexts.dlgTitelHinweis, message, App.MessageBoxButtons.Ok);
                });

                // Invalid credentials are discarded before OnGemeindeSwitch is called with the
                // configured Gnr.
                Tools.TalberexApiInstance.ClearApiCredentials();
                OnGemeindeSwitch(Tools.instanceConfig.Gnr, false);
                return;
            }

            var (productsDataResponse, productsError) = Tools.TalberexApiInstance.GetProductsData(validateResult.AuthToken!).Result;

            if (productsError is not null)
            {
                // The same text, with the error code and message, is both logged and shown to the
                // user.
                var errorMessage = $"Talberex Api - {nameof(Tools.TalberexApiInstance.GetProductsData)} Error - Code: {productsError.Code}, Message: {productsError.Message}";
                Data.Logger.Log(errorMessage);

                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                {
                    App.GetMessageBoxDialog(Texts.AppResourceTexts.dlgTitelHinweis, errorMessage, App.MessageBoxButtons.Ok);
                });

                OnGemeindeSwitch(Tools.instanceConfig.Gnr, false);
                return;
            }

            // A null response or any status other than 200 leaves the list empty and shows no
            // message.
            if (productsDataResponse is not null && productsDataResponse.Code == 200)
            {
                // A null Products collection is treated as empty, so no items are added.
                var products = productsDataResponse.Data.Products ?? [];

                foreach (var product in products.OrderBy(o => o.Name))
                {
                    OriginalList.Add(new Sql.talberexProductItem()
                    {
                        Name = product.Name,
                        Unit = product.Unit,
                        Price = product.Price,
                        PriceBusiness = product.PriceBusiness,
                        Currency = product.Currency
                    }
                    );
                }

                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                {
                    // OriginalList is filled on the loading thread, but Items is changed only on
                    // the main thread, in one AddRange call.
                    Items.AddRange(OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                });
            }
        }

        /// <summary>
        /// Tapping an item starts no function.
        /// </summary>
        protected override Gem2GoFunktion ItemTappedFunction() => Gem2GoFunktion.undefined;

        protected override Microsoft.Maui.Controls.DataTemplate GetTemplate() => templates.TalberexProductTemplate();
    }
}
