/*
 * Content view model contract for product search: a bindable search term, a command to perform the
 * search, and a range collection of Product results.
 */
using Gem2Go.Contracts.ViewModels.Base;
using Gem2Go.Contracts.Models.Api.AccessControl.Products;
using QuaroRix.Helpers;

namespace Gem2Go.Contracts.ViewModels.Talberex.Detail;

public interface ITalberexProductsViewModel : IContentViewModel
{
    string SearchTerm { get; set; }

    RangeObservableCollection<Product> ProductSearchResult { get; set; }

    System.Windows.Input.ICommand PerformSearchCommand { get; }
}
