/*
 * Loads one Lebenslage entry from the server and shows its HTML text in a full-width web view on
 * the detail page. loadDetailData builds the request parameters from the DetailLoadingData and
 * picks either the lebenslagepage or the lebenslagetip function. It turns the single returned item
 * into itemData and wires the web view's navigation handler. That handler turns in-text Lebenslage
 * links into a content switch carrying typ, lk and contentid, and hands http links over as a web
 * action.
 */
using QuaroRix.Sql;
using QuaroRix.BelraZo;
using QuaroRix.Events;
using System.Text.RegularExpressions;
using Microsoft.Maui.Controls;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Helpers;

namespace QuaroRix.Views
{
    /// <summary>
    /// Detailansicht für einzelne Lebenslage-Einträge.
    /// </summary>
    public class lebenslageDetailView : MasterDetailView
    {
        /// <summary>
        /// Holds the entry loaded by loadDetailData. It stays unset until exactly one item arrives,
        /// and it is passed on as SourceItemData when a Lebenslage link in the text is followed.
        /// </summary>
        private lebenlageItem itemData { get; set; }


        public lebenslageDetailView() : base(false, null, true, false) { }

        public override bool CanShare()
        {
            // Sharing is offered for every entry of this view, whatever was loaded.
            return true;
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, MasterDetailView.DetailLoadingData data)
        {
            // Request parameters are collected here. Each one is added only when its value is set,
            // so the list can stay empty if the data carries none of them.
            List<KeyValuePair<string, string>> data2 = new List<KeyValuePair<string, string>>();

            // detailonr and onrgnr are sent as a pair, and only for a positive DetailOnr; a zero
            // or negative value leaves both out.
            if ((data.DetailOnr > 0))
            {
                data2.Add(new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()));
                data2.Add(new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()));
            }

            if ((!string.IsNullOrEmpty(data.LebenslagePageContentId)))
            {
                data2.Add(new KeyValuePair<string, string>("contentid", data.LebenslagePageContentId));
            }
            if ((!string.IsNullOrEmpty(data.LebenslagePageLk)))
            {
                data2.Add(new KeyValuePair<string, string>("lk", data.LebenslagePageLk));
            }
            if ((data.LebenslageTypId > 0))
            {
                data2.Add(new KeyValuePair<string, string>("typ", data.LebenslageTypId.ToString()));
            }

            // Overwrites the function on the passed-in data. A non-empty lk or contentid selects
            // lebenslagepage, otherwise lebenslagetip is used. For example, when only typ=3 is
            // set, the request is lebenslagetip with the single parameter typ.
            data.Funktion = !string.IsNullOrEmpty(data.LebenslagePageLk) || !string.IsNullOrEmpty(data.LebenslagePageContentId)
                ? Gem2GoHttpConnection.Gem2GoFunktion.lebenslagepage
                : Gem2GoHttpConnection.Gem2GoFunktion.lebenslagetip;

            // Reading Result waits for the request to finish on the current thread before any of
            // the view is built.
            var list = connection.getDataList<jsonLebenslageListItem>(data.Funktion.ToString(), data2.ToArray()).Result;
            if ((list is object))
            {
                // Only a response with exactly one item builds the view. A null, empty or
                // multi-item result leaves the page without a text container and itemData unset.
                if ((list.Count == 1))
                {
                    itemData = new lebenlageItem();
                    itemData.loadFromJson(connection.Gnr, false, list[0]);

                    // An entry without text gets no web view, so no link handling is wired for it.
                    if(!(string.IsNullOrEmpty(itemData.text))) {
                        TorreviaWebView wv_text = new() { AllowLinkKlick = true, NoWebViewResize = true, NoBounces = true };
                        wv_text.VerticalOptions = LayoutOptions.FillAndExpand;
                        wv_text.HorizontalOptions = LayoutOptions.FillAndExpand;
                        StackLayout sl_text = new StackLayout();
                        sl_text.HorizontalOptions = LayoutOptions.FillAndExpand;
                        sl_text.VerticalOptions = LayoutOptions.FillAndExpand;
                        sl_text.Children.Add(wv_text);
                        addContainer(MasterDetailView.ContainerType.FullWidth, sl_text, true, true);


                        // Decides each navigation. Null and about:blank URLs return false.
                        // Lebenslage category links, plain or with an encoded #, raise a switch to
                        // a generic lebenslagepage view. URLs starting with http are handed over
                        // as a web action. Any other URL returns true without doing anything.
                        wv_text.OnNavigateTo += (s, u) =>
                        {
                            if ((u == null))
                            {
                                return false;
                            }
                            else
                            {
                                string url = u.ToString();
                                // This check runs before the about:blank one, so an
                                // about:blank#category=lebenslage link produced by the rewrite
                                // below is still treated as a Lebenslage link.
                                if ((url.Contains("#category=lebenslage") || url.Contains("%23category=lebenslage")))
                                {
                                    // These defaults stay in place when a key is missing from the
                                    // URL: typ stays 0, and lk and contentId stay null.
                                    int typ = 0;
                                    string lk = null;
                                    string contentId = null;

                                    // once we click a page, we switch to the lebenslagepage 
                                    var match = Regex.Match(url, @"typ=(\d+)");

                                    // If the digit run is too long for an int, TryParse fails and
                                    // typ ends up 0.
                                    if (match.Success && match.Groups.Count > 1)
                                    {
                                        // Convert to result to an int
                                        int.TryParse(match.Groups[1].Value, out typ);
                                    }

                                    // lk accepts letters, digits, underscores and hyphens, and it
                                    // stops at the first other character. For example,
                                    // ...&lk=12-34#x yields lk 12-34.
                                    match = Regex.Match(url, @"lk=([\w-]+)");

                                    // "lebenslagepage?typ=1&lk=95236-00-020" 
                                    if (match.Success && match.Groups.Count > 1)
                                    {
                                        lk = match.Groups[1].Value;
                                    }

                                    // contentid takes digits and dots only, so contentid=12.5&x
                                    // yields 12.5.
                                    match = Regex.Match(url, @"contentid=([\d\.]+)");

                                    if (match.Success && match.Groups.Count > 1)
                                    {
                                        contentId = match.Groups[1].Value;
                                    }

                                    // The target function here is always lebenslagepage, whichever
                                    // function loaded the current entry.
                                    this.OnSwitchContent(this, new LoadContentEventArgs()
                                    {
                                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.lebenslagepage,
                                        SourceItemData = itemData,
                                        LebenslageTypId = typ,
                                        LebenslagePageContentId = contentId,
                                        LebenslagePageLk = lk
                                    });
                                    return true;
                                }
                                else if ((url.StartsWith("http")))
                                {
                                    // Any URL starting with http, which includes https, leaves the
                                    // web view through a web action.
                                    OnSwitchContent(this, new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = url });
                                    return true;
                                }
                                else if ((url.StartsWith("about:blank")))
                                {
                                    return false;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                        };
                        wv_text.HtmlBodyContent = DeviceExtensions.OnPlatform<string>(this.itemData.text, this.itemData.text.Replace("href=\"#category=lebenslage", "href=\"gem2go:///#category=lebenslage"), this.itemData.text.Replace("href=\"#category=lebenslage", "href=\"about:blank#category=lebenslage"));
                    }



                }
            }

        }
    }
}
