/*
 * Lists files for a tile. It fetches the entries from the server, filtered by the tile GUID and
 * type ID, and turns each one into a dateiItem. The items are then added to the visible list on
 * the main thread, and tapping an entry requests the datei function.
 */
using System.Collections.Specialized;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;

namespace QuaroRix.Views;

public class dateiListView : MasterListView
{
	public dateiListView()
		: base(hasSearch: true, hasFilter: true)
	{
	}

	protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
	{
		return Gem2GoHttpConnection.Gem2GoFunktion.datei;
	}

	protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
	{
		// Blocks until the request finishes; when it returns null, nothing is added to the list.
		List<jsonDateiListItem> dataList = connection.getDataList<jsonDateiListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()), new KeyValuePair<string, string>("typ", data.TypoId.ToString())).Result;
		if (dataList != null)
		{
			foreach (jsonDateiListItem item in dataList)
			{
				dateiItem dateiItem = new dateiItem();
				// Each entry is loaded as a list entry.
				dateiItem.loadFromJson(connection.Gnr, jsonIsList: true, item);
				OriginalList.Add(dateiItem);
			}
			MainThread.BeginInvokeOnMainThread(delegate
			{
				base.Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
			});
		}
	}
}
