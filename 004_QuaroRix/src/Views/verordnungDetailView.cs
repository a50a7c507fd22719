/*
 * Loads one regulation by its onr and onrgnr and builds the detail page from the first returned
 * row. The order of steps matters: an optional file action is added first, so the start element
 * can tell from hasActionBarItems whether any action exists. The actions grid and the HTML text
 * follow.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using System.Collections.Generic;

namespace QuaroRix.Views
{
  /// <summary>
  /// Detail einer Verordnung
  /// </summary>
  public class verordnungDetailView : MasterDetailView
  {
    /// <summary>
    /// Daten der Verordnung
    /// </summary>
    private Sql.verordnungItem itemData { get; set; }

    public verordnungDetailView() : base(false, null, true, false)
    {
    }

    /// <summary>
    /// Sharing is offered for every regulation.
    /// </summary>
    public override bool CanShare()
    {
      return true;
    }

    /// <summary>
    /// Funktion zum laden der Daten 
    /// </summary>
    /// <param name="connection"></param>
    /// <param name="data"></param>
    protected override void loadDetailData(Data.Gem2GoHttpConnection connection, DetailLoadingData data)
    {
      // The request is awaited synchronously through Result; a failed request or a result of
      // another type gives null.
      List<jsonVerordnungListItem> jsonData = connection.getDataList<jsonVerordnungListItem>(data.Funktion.ToString(),
          new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
          new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result as List<jsonVerordnungListItem>;

      // Only the first returned row is shown. A null or empty result leaves the page without
      // content.
      if (jsonData != null && jsonData.Count > 0)
      {
        itemData = new Sql.verordnungItem();
        itemData.loadFromJson(connection.Gnr, false, jsonData[0]);

        // Datei Menue
        if (!string.IsNullOrEmpty(itemData.datei))
        {
          // TORREVIA-665 Teilen Funktion
          addActionBarItem(ActionType.File, new FileData()
          {
            FileUrl = itemData.datei,
            FileSize = itemData.dateisize,
            FileBez = itemData.dateibez,
            FileExtension = itemData.dateiExtension,
            SenderItem = itemData,
            TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.verordnung
          }, AppResourceTexts.lblFile);
        }

        // Startelement
        LoadStartElements(itemData.Image, itemData.Title, itemData.datum, !hasActionBarItems(), true);

        // Aktionen
        addActionsGrid();

        // Content
        if (!string.IsNullOrEmpty(itemData.text))
        {
          // The HTML body is shown only when the text is non-empty, in a full-width container.
          TorreviaWebView htmlView =
            new TorreviaWebView(false, false, true);

          htmlView.HtmlBodyContent = itemData.text;

          addContainer(ContainerType.FullWidth, htmlView, true, true, false);
        }
      }
    }

  }
}
