using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Compatibility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace QuaroRix.Views
{
  public class gebuehrListView : MasterListView
  {
    public gebuehrListView() : base(true, true)
      {
      }

    protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
      return Gem2GoHttpConnection.Gem2GoFunktion.gebuehr;
    }

    /// <summary>
    /// this function will be executed when loadContent is called
    /// reason is, that the ContentView object and the DataTemplate object
    /// are bound so that in the DataTemplate object the ItemTapped event is handled
    /// DoSwitchContent is declared in ContentView
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void DoSwitchContent(object sender, EventArgs e)
    {
      Gem2GoHttpConnection.Gem2GoFunktion tmpFnkt = ItemTappedFunction();  // default
      // Taps on any item that is not a gebuehrItem do nothing.
      if (((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item is gebuehrItem)
      {
        // A fee marked as responsibility-only with a positive zustaendigkeitOnr opens the
        // responsibility view instead of the fee detail.
        if(((gebuehrItem)(((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item)).nurzustaendigkeit && ((gebuehrItem)(((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item)).zustaendigkeitOnr > 0)
        {
            tmpFnkt = Gem2GoHttpConnection.Gem2GoFunktion.zustaendigkeit;
            gebuehrItem tmpItem = (gebuehrItem)((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item;
            // The tapped item's onr is overwritten with the responsibility number so the target
            // view loads that record; the change stays on the list item.
            tmpItem.onr = tmpItem.zustaendigkeitOnr.ToString();
              OnSwitchContent(sender, new LoadContentEventArgs()
              {
                Target = LoadContentEventArgs.SwitchTarget.GenericView,
                TargetFunktion = tmpFnkt,
                KachelId = _loaderData.KachelId,
                SourceItemData = tmpItem
              });
            // Returning here prevents the fee detail from also opening.
            return;
        }
        else
            tmpFnkt = Gem2GoHttpConnection.Gem2GoFunktion.gebuehr;

        OnSwitchContent(sender, new LoadContentEventArgs()
        {
          Target = LoadContentEventArgs.SwitchTarget.GenericView,
          TargetFunktion = tmpFnkt,
          KachelId = _loaderData.KachelId,
          SourceItemData = (itemBase)((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item
        });
      }
    }

    protected override bool ListHasSubtitle()
    {
      // do now show subtitle list with gebuehr list -> information is also visible in detail view
      return false;
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
      // Get data from connection
      List<jsonGebuehrListItem> jsonGebuehrItems = connection.getDataList<jsonGebuehrListItem>(data.Funktion.ToString(),
        new KeyValuePair<string, string>[]{
                new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())
        }).Result;
      // A null result leaves the list empty; an empty result still dispatches an empty update.
      if (jsonGebuehrItems != null)
      {
        foreach (jsonGebuehrListItem jsonGebuehrItem in jsonGebuehrItems)
        {
            gebuehrItem itmGebuehr = new gebuehrItem();
            // Items are loaded with the list flag set, unlike the detail view, which loads with
            // false.
            itmGebuehr.loadFromJson(connection.Gnr, true, jsonGebuehrItem);
            OriginalList.Add(itmGebuehr);
        }
        MainThread.BeginInvokeOnMainThread(() =>
        {
          Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
        });
      }
    }

  }

}
