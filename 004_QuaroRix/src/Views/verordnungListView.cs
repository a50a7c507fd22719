/*
 * Loads all regulations for a tile and type from the interface and shows them unfiltered. Each
 * JSON row becomes one verordnungItem in OriginalList. Items is filled on the main thread
 * afterwards. Tapping a row opens it through the verordnung function.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using System.Collections.Generic;

namespace QuaroRix.Views
{
  /// <summary>
  /// Darstellung der Liste
  /// </summary>
  public class verordnungListView : MasterListView
  {

    public verordnungListView() : base(true, true, null, eListImageTyp.Standard)
    {

    }

    /// <summary>
    /// Funktion für den Click auf ein Item
    /// </summary>
    /// <returns></returns>
    protected override Data.Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
      return Data.Gem2GoHttpConnection.Gem2GoFunktion.verordnung;
    }

    /// <summary>
    /// Daten mit der Schnittstelle laden
    /// </summary>
    /// <param name="connection"></param>
    /// <param name="data"></param>
    protected override void loadListData(Data.Gem2GoHttpConnection connection, ListLoadingData data)
    {
      // Daten mit Schnittstelle laden
      List<jsonVerordnungListItem> result = connection.getDataList<jsonVerordnungListItem>(data.Funktion.ToString(),
          new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()),
          new KeyValuePair<string, string>("typ", data.TypoId.ToString())).Result as List<jsonVerordnungListItem>;

      // A null result, from a failed request or a result of another type, leaves the list empty.
      if (result != null)
      {
        foreach (jsonVerordnungListItem jsonItem in result)
        {
          verordnungItem wsItem = new verordnungItem();
          wsItem.loadFromJson(connection.Gnr, true, jsonItem);

          OriginalList.Add(wsItem);
        }

        // Items is filled on the main thread with the whole OriginalList; no filtering is applied
        // here.
        MainThread.BeginInvokeOnMainThread(() =>
        {
          Items.AddRange(OriginalList);
        });
      }
    }
  }
}
