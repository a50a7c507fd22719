/*
 * Content view model contract for a customer profile: the customer record, a sign-out command, and
 * a credits list with its own command, visibility flag and text.
 */
using Gem2Go.Contracts.ViewModels.Base;
using Gem2Go.Contracts.Models.Api.AccessControl.Customer; 
using QuaroRix.Helpers;

namespace Gem2Go.Contracts.ViewModels.Talberex.Detail;

public interface ITalberexProfileViewModel : IContentViewModel
{ 
    System.Windows.Input.ICommand SignOutCommand { get; }

    Customer CustomerData { get; set; }

    System.Windows.Input.ICommand CreditsCommand { get; }

    RangeObservableCollection<Credit> Credits { get; }

    bool IsCreditsVisible { get; set; }

    string CreditsText { get; set; }
}
