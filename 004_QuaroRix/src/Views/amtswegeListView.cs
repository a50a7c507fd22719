/*
 * Loads the list entries for the tile from the server, turns each JSON entry into an amtswegeItem
 * and keeps them in OriginalList. When the entries span at least two types, a category combo is
 * added that rebuilds OriginalList from the full list on each selection. If the first entry has a
 * provider logo, its provider link goes into the action bar. Finally the UI is updated on the main
 * thread.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System.Collections.Specialized;


namespace QuaroRix.Views;

public class amtswegeListView : MasterListView
{
  /// <summary>
  /// Holds every loaded item unfiltered, so a category change can always rebuild OriginalList from
  /// it.
  /// </summary>
  List<amtswegeItem>? List;

  TorreviaFilterCombo? comboBoxKat;

  public amtswegeListView() : base(true, true)
  {

  }

  public override bool OnBackButtonPressed()
  {
    return base.OnBackButtonPressed();
  }

  /// <summary>
  /// Funktion bei Item Doppelklick
  /// </summary>
  /// <returns></returns>
  protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
  {
    return Gem2GoHttpConnection.Gem2GoFunktion.amtswege;
  }

  protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
  {
    // Result blocks until the request finishes, and the tile guid is sent as the kachelgid
    // parameter.
    var l = connection.getDataList<jsonAmtswegeListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;
    if (l != null)
    {      
      var selval = 0;
      List<TorreviaFilterObj>? listTypes=null;      
      if (l != null && l.Count > 0)
      {
        // Grouping on the number and name pair yields one group per distinct type, sorted by name.
        var grp = l.GroupBy(x => new { x.typoonr, x.typobez }).OrderBy(o => o.Key.typobez);
        // With types 3 and 7 present, the combo gets Alle with value 0, then both types in name
        // order. A single type gets no combo.
        if (grp != null && grp.Count() > 1)
        {
          listTypes = new List<TorreviaFilterObj>();
          // Value 0 stands for all types, and the selection handler treats 0 as no filter.
          listTypes.Add(new TorreviaFilterObj() { Value = 0, Text = AppResourceTexts.lblAlle });
          foreach (var item in grp)
          {
            listTypes.Add(new TorreviaFilterObj() { Value = item.Key.typoonr, Text = item.Key.typobez });
          }
        }
      }

      bool done = false;
      done = l != null && l.Count > 0;
      if (done)
      {
        List = new List<amtswegeItem>();
        foreach (var item in l)
        {
          var dbItem = new amtswegeItem();
          dbItem.loadFromJson(connection.Gnr, true, item);
          List.Add(dbItem);
        }
        OriginalList.AddRange(List);

        if(listTypes != null)
        {
          
          comboBoxKat = new TorreviaFilterCombo(AppResourceTexts.lblKategorie, listTypes, null, false, false, true, TorreviaFilterCombo.Mode.Default, null, false);
          comboBoxKat.SwitchContent += (object s, EventArgs e) => { OnSwitchContent(s, e); };
          comboBoxKat.SelectionChanged += (s, e) =>
          {
            OriginalList.Clear();
            var typ = (int)comboBoxKat.SelectedItem.Value;            
            // Only items whose TypoOnr equals the chosen value stay, unless 0 is chosen.
            OriginalList.AddRange(List.Where(x => typ == 0 || x.TypoOnr.Equals(typ)));
            FilterList();
          };
          filters.Add(comboBoxKat);
        }        
      }

      bool done1 = false;
      // The provider link is taken from the first entry only.
      if (!done1 && done && l[0].providerlogo != null)
      {
        if (!done1) done1 = true;
        addActionBarItem(ActionType.Provider, l[0].providerurl);
        addActionsGrid(true);
      }
      
      // With a filter present, value 0 is selected instead of adding the items directly.
      if (filters.Any()){
        MainThread.BeginInvokeOnMainThread(() =>
        {
          comboBoxKat.SetSelectedValue(selval);
        });
      }
      else
      {
        MainThread.BeginInvokeOnMainThread(() =>
        {
          Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
        });
        
      }              
    }    
  }
}
