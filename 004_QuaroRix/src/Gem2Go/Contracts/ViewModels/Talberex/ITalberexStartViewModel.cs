/*
 * Content view model contract that exposes a login view model and a dashboard view model, a
 * settable ContentView, two separate registration flags, the REST client, shortcut items and the
 * start view.
 */
using Gem2Go.Contracts.Api.AccessControl;
using Gem2Go.Contracts.ViewModels.Base;
using Gem2Go.Contracts.Views;
using QuaroRix.Helpers;
using QuaroRix.Sql;

namespace Gem2Go.Contracts.ViewModels.Talberex;

public interface ITalberexStartViewModel : IContentViewModel
{ 
    bool IsRegistered { get; set; }

    bool IsNotRegistered { get; set; }

    Microsoft.Maui.Controls.ContentView ContentView { get; set; }

    ILoginViewModel LoginViewModel { get; }

    IDashboardViewModel DashboardViewModel { get; }

    ITalberexRestApiClient TalberexAccessApi { get; }

    RangeObservableCollection<menuItem> ShortCutItems { get; set; }

    IGemeindeStartView GemeindeStartView { get; }
}
