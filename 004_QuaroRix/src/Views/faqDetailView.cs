/*
 * Shows one FAQ entry. With a positive DetailOnr it fetches that entry for the current kiosk
 * number and renders its title and HTML text; otherwise it shows a fixed help text.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using System;
using System.Collections.Generic;
using System.Linq;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static System.Collections.Specialized.BitVector32;

namespace QuaroRix.Views
{
    public class faqDetailView : MasterDetailView
    {

        public faqDetailView() : base(false, AppResourceTexts.lblFaq, true, false)
        {
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            if (data.DetailOnr > 0)
            {
                Gem2GoFunktion detailFunc = data.Funktion;
                List<KeyValuePair<string, string>> pars = new List<KeyValuePair<string, string>>();
                pars.Add(new KeyValuePair<string, string>("kioskgnr", App.KioskGnr.ToString()));
                pars.Add(new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()));

                // Blocks until the server answers; any count other than exactly one record leaves
                // the view without content.
                var detailStore = connection.getDataList<jsonFaqListItem>(detailFunc.ToString(), pars.ToArray()).Result;

                if (detailStore != null && detailStore.Count == 1)
                {
                    faqItem faqItemToLoad = new faqItem();
                    faqItemToLoad.loadFromJson(connection.Gnr, false, detailStore[0]);

                    // Fills placeholder {0} with the app title and {1} with the region label for
                    // shell municipalities, or the municipality label otherwise; literal braces in
                    // the server text would make String.Format throw a FormatException.
                    faqItemToLoad.Bezeichnung = String.Format(faqItemToLoad.Bezeichnung, AppResourceTexts.appTitle, App.IsShell(connection.Gnr) ? AppResourceTexts.lblRegion : AppResourceTexts.lblGemeinde);

                    LoadStartElements(null, faqItemToLoad.Title, null, true, true, false, null, false, null, null);

                    // Empty text adds no web view, so only the title is shown.
                    if (!string.IsNullOrEmpty(faqItemToLoad.Text))
                    {
                        TorreviaWebView wbDescription = new TorreviaWebView(false, false, true);
                        wbDescription.HtmlBodyContent = String.Format(faqItemToLoad.Text, AppResourceTexts.appTitle, App.IsShell(connection.Gnr) ? AppResourceTexts.lblRegion : AppResourceTexts.lblGemeinde);
                        addContainer(ContainerType.FullWidth, wbDescription, true, true, false);
                    }
                }
            }
            else
            {
                // A zero or negative DetailOnr skips the server and shows the general FAQ text
                // resource.
                TorreviaWebView wbBody = new TorreviaWebView(false, false, true);
                wbBody.HtmlBodyContent = AppResourceTexts.lblFaqDetailText;
                addContainer(ContainerType.FullWidth, wbBody, true, true, false);
            }
        }
    }
}
