/*
 * Passes its appear and disappear events on to its bound view model. LoadData logs the given menu
 * items, gives the login view model the HTTP connection and whether the personal card entry is
 * visible, then hands the items over as shortcut items. Nothing is forwarded unless BindingContext
 * is an ITalberexStartViewModel.
 */
using Gem2Go.Contracts.Models;
using Gem2Go.Contracts.ViewModels.Talberex;
using Gem2Go.Contracts.Views;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.ViewModels;
using System.Diagnostics.CodeAnalysis;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Views.Xaml.Talberex;

[SuppressMessage("Performance", "CA1822:Member als statisch markieren", Justification = "<Ausstehend>")]
public class TalberexStartView : ViewContainer, IGemeindeStartView
{
	/// <summary>
	/// Yields null when BindingContext is not an ITalberexStartViewModel, so each caller checks for
	/// null first.
	/// </summary>
	private ITalberexStartViewModel ViewModel => BindingContext as ITalberexStartViewModel;

	// The start view hands its appearance on to its view model, which shows the login or the dashboard.
	public override async Task OnViewAppeared()
	{
		await base.OnViewAppeared();
		if (ViewModel is not null)
			await ViewModel.OnViewAppeared();
	}

	/// <summary>
	/// Reverses the order of OnViewAppeared: the view model is torn down first, then the base view.
	/// </summary>
	public override async Task OnViewDisappeared()
	{
		if (ViewModel is not null)
			await ViewModel.OnViewDisappeared();
		await base.OnViewDisappeared();
	}

	public void StopTasks()
	{
		Logger.Log("[TalberexStartView] StopTasks not used.");
	}

	public void LoadData(Gem2GoHttpConnection instanceHttpConnection, gemeindeKonfig instanceConfig, List<menuItem> instanceMenuItems, List<menuItem> newItems, bool v)
	{
		if (instanceMenuItems.Any())
		{
			instanceMenuItems.ForEach(item =>
			{
				Logger.Log($"lbl.Text:{item.Text}, MenuGuid:{item.KachelGid}, MenuGroupReihung:{item.GruppeReihung}, Funktion:{item.KachelFunktion}");
			});
		}

		if (ViewModel is null)
		{
			Logger.Log("TalberexStartView ViewModel is null.");
			return;
		}

		// Login
		bool hasPersonalCard = false;

		if (ViewModel is not null)
		{
			if (ViewModel.LoginViewModel is not null)
			{
				// The card lookup needs a session; without one, IsPCardVisible is still set, but
				// to false.
				if (!string.IsNullOrEmpty(instanceHttpConnection.SessionId))
				{
					//Spezialfall Talberex
					if (Tools.instanceConfig.Gnr is 1967 or 3070)
					{
						// Runs the request on a task and blocks on Result, so LoadData returns
						// only after the card list has arrived.
						List<jsonPcardListItem> pCards = Task<List<jsonPcardListItem>>.Factory.StartNew(() =>
						{
							return instanceHttpConnection.getDataList<jsonPcardListItem>(Gem2GoHttpConnection.Gem2GoFunktion.pcard.ToString()).Result;
						}).Result;

						if (pCards != null)
						{
							if (pCards.Count > 0)
							{
								pcardItem item = new();
								item.loadFromJson(instanceHttpConnection.Gnr, false, pCards[0]);

								// Only the first card counts. A GEMEINDEBUERGER card whose local
								// expiry is tomorrow shows the card option; an expired card or any
								// other user type leaves it hidden.
								if (item.eUser == pcardItem.PCardUser.GEMEINDEBUERGER && item.AblaufdatumLocalDate > DateTime.Now)
								{
									hasPersonalCard = true;
								}
							}
						}
					}
				}

				// Prüfung ob eine Bürgerkarte vorliegt
				ViewModel.LoginViewModel.InstanceHttpConnection = instanceHttpConnection;
				ViewModel.LoginViewModel.IsPCardVisible = hasPersonalCard;
			}
		}

		// Menuitems übergeben die danach angezeigt werden
		ViewModel.ShortCutItems = new(instanceMenuItems);
	}

	public void BuildMostUsed(List<menuItem> newItems) { }

	public event EventHandler<MenuItemClickedEventArgs> MenuItemClicked;
	public event EventHandler AreaItemClicked;

	public void OnMenuItemClicked(MenuItemClickedEventArgs menuItemClickedEventArgs) => MenuItemClicked?.Invoke(this, menuItemClickedEventArgs);
}
