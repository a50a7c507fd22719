/*
 * Builds the compiled XAML layout, then binds a new TalberexStartViewModel made from this view,
 * the busy indicator and the REST client.
 */
using Gem2Go.Contracts.Api.AccessControl;
using Gem2Go.Contracts.ViewModels.Talberex;
using QuaroRix.ViewModels;
using Microsoft.Maui.Controls.Xaml;

namespace QuaroRix.Views.Xaml.Talberex;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TalberexStartViewXaml : TalberexStartView
{
	public TalberexStartViewXaml(busyIndicatorView busyIndicator, ITalberexRestApiClient talberexRestApiClient)
	{
		InitializeComponent();
		BindingContext = new TalberexStartViewModel(this, busyIndicator, talberexRestApiClient);
	}
}
