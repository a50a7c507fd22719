/*
 * Lists one data-protection entry per municipality; tapping an entry opens a generic view that
 * loads its text through getText. In kiosk mode only the configured instance is listed. Otherwise
 * the entries are the known municipalities that are also saved as favorites, most recently used
 * first. Items are collected in OriginalList and shown on the main thread.
 */
using System.Collections.Specialized;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views;

public class datenschutzListView : MasterListView
{
	public datenschutzListView()
		: base(hasSearch: false, hasFilter: false, null, eListImageTyp.Standard)
	{
	}

	protected override bool ListHasSubtitle()
	{
		return true;
	}

	protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
	{
		return Gem2GoHttpConnection.Gem2GoFunktion.getText;
	}

	protected override void DoSwitchContent(object sender, EventArgs e)
	{
		// Only taps on datenschutzItem entries switch content; taps on other item types do
		// nothing.
		ItemTappedEventArgs itemTappedEventArgs = e as ItemTappedEventArgs;
		if (itemTappedEventArgs.Item is datenschutzItem)
		{
			LoadContentEventArgs e2 = new LoadContentEventArgs
			{
				Target = (LoadContentEventArgs.SwitchTarget.GenericView),
				TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.getText,
				SourceItemData = (datenschutzItem)itemTappedEventArgs.Item
			};
			OnSwitchContent(sender, e2);
		}
	}

	protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
	{
		List<gemeindeFavorite> list = new List<gemeindeFavorite>();
		if (App.KioskGnr > 0)
		{
			list.Add(new gemeindeFavorite
			{
				Gnr = Tools.instanceConfig.Gnr,
				Name = Tools.instanceConfig.MobileName,
				HasApp = Tools.instanceConfig.HasApp
			});
		}
		else
		{
			List<gemeindeListItem> gemeinden = Tools.gemeinden;
			if (gemeinden != null && gemeinden.Any())
			{
				// The inner join keeps only municipalities that have a favorite record, so a
				// municipality missing from the favorites table is not listed.
				list = (from x in from gmd in gemeinden
						join fav in SqlDatabase.gemeindeFavoriteGetList() on gmd.Gnr equals fav.Gnr
						select new gemeindeFavorite
						{
							Gnr = gmd.Gnr,
							Name = gmd.Name,
							LastUsed = fav.LastUsed,
							HasApp = gmd.HasApp,
							HasAmtswege = gmd.HasAmtswege && !gmd.HasApp,
							HasMapfinder = (gmd.HasMapfinder && !gmd.HasAmtswege && !gmd.HasApp),
							Width = LayoutDimensions.Instance.appContainerWidthCurrent
						}
					orderby x.LastUsed descending
					select x).ToList();
			}
		}
		if (list != null && list.Any())
		{
			foreach (gemeindeFavorite item in list)
			{
				datenschutzItem dataSchutzItem = new datenschutzItem
				{
					Bezeichnung = item.Name.Trim(),
					Text = AppResourceTexts.txtDatenschutzInfo,
					Gnr = item.Gnr,
					onrgnr = item.Gnr.ToString(),
					HasApp = item.HasApp
				};
				OriginalList.Add(dataSchutzItem);
			}
			MainThread.BeginInvokeOnMainThread(delegate
			{
				base.Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
			});
		}
	}
}
