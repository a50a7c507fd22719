/*
 * Loads all FAQ entries for the current kiosk number, fills their placeholders and lists them;
 * tapping a row opens the faq detail function.
 */
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static System.Collections.Specialized.BitVector32;

namespace QuaroRix.Views
{
    public class faqListView : MasterListView
    {
        public faqListView() : base(false, false, AppResourceTexts.lblFaq, eListImageTyp.Standard)
        {
        }

        protected override bool ListHasSubtitle()
        {
            return false;
        }

        protected override Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoFunktion.faq;
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            List<KeyValuePair<string, string>> pars = new List<KeyValuePair<string, string>>();
            pars.Add(new KeyValuePair<string, string>("kioskgnr", App.KioskGnr.ToString()));
            // Blocks on .Result; a null answer leaves both OriginalList and Items empty.
            var storesToLoad = connection.getDataList<jsonFaqListItem>(data.Funktion.ToString(), pars.ToArray()).Result;

            if (storesToLoad != null)
            {
                foreach (var store in storesToLoad)
                {
                    faqItem thisItemData = new faqItem();
                    thisItemData.loadFromJson(connection.Gnr, true, store);

                    // Same placeholder rule as the detail view: {0} becomes the app title and {1}
                    // the region or municipality label, chosen by App.IsShell.
                    thisItemData.Bezeichnung = String.Format(thisItemData.Bezeichnung, AppResourceTexts.appTitle, App.IsShell(connection.Gnr) ? AppResourceTexts.lblRegion : AppResourceTexts.lblGemeinde);

                    OriginalList.Add(thisItemData);
                }

                // Items is filled straight from OriginalList on the main thread with the Add
                // action, without calling FilterList.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                });
            }
        }


    }
}
