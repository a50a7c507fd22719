/*
 * Fetches a list of entries for the requested function, then shows a header and one expandable web
 * view per entry that has both a title and a text, opening the entry whose number matches the
 * requested detail.
 */
using QuaroRix.Data;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using System;

namespace QuaroRix.Views
{
    public class bonusweltInfoDetailView : MasterDetailView
    {
        public bonusweltInfoDetailView()
            : base(false, null, true, false)
        {
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            Gem2GoHttpConnection.Gem2GoFunktion funktion = data.Funktion;
            // Result waits for the list; when it is null, neither the header nor any entries are
            // added.
            var list = connection.getDataList<QuaroRix.Json.jsonFaqListItem>(funktion.ToString(), null).Result;
            if (list != null)
            {
                LoadStartElements(null, AppResourceTexts.lblBonusInfoUndHIlfe, null, true, true, false, null, false, null, null);

                foreach (QuaroRix.Json.jsonFaqListItem item in list)
                {
                    if (!System.String.IsNullOrEmpty(item.text) && !System.String.IsNullOrEmpty(item.bez))
                        addContainerExpanderWebView(ContainerType.Content, null, item.bez, item.text, item.onrAsInt == data.DetailOnr);
                }
            }
        }
    }
}
