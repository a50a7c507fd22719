/*
 * Holds the list-loading data types of MasterListView and the helpers that set up its header,
 * filters and action bar. AddInfoHeader adds a tappable info icon to the header grid. A tap opens
 * the given HTML in a web view inside a bottom fullscreen sheet, and links tapped there are routed
 * back through OnSwitchContent. GetGmdFilter and GetSqlGmdFilter build municipality filters by
 * matching the items' onrGnrAsInt groups against Tools.gemeinden; the SQL variant also preselects
 * one entry from stored settings. GetOrtFilter builds place filters from distinct OrtFilter texts,
 * and addActionBarItem collects entries in actionItemsData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using QuaroRix.Data;
using static QuaroRix.Data.Logger;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.BelraZo;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

using Color = Microsoft.Maui.Graphics.Color;
using Grid = Microsoft.Maui.Controls.Grid;

namespace QuaroRix.Views
{
    public abstract partial class MasterListView : ViewContainer
    {
        #region subClass
        /// <summary>
        /// Entry that addActionBarItem appends to actionItemsData; that method sets only
        /// actionType, actionData and actionText, so IsHighPriority and SkipOnActionBar stay false
        /// on items it creates.
        /// </summary>
        private class ActionBarItem
        {
            public ActionType actionType { get; set; }
            public object actionData { get; set; }

            public string actionText { get; set; }

            public bool IsHighPriority { get; set; }

            public bool SkipOnActionBar { get; set; }
        }

        /// <summary>
        /// MasterListView for loading data by Buttons
        /// </summary>
        public class ListLoadingData
        {
            /// <summary>
            /// Connection funktion
            /// </summary>
            public Data.Gem2GoHttpConnection.Gem2GoFunktion Funktion { get; set; }
            /// <summary>
            /// Kachel GUid
            /// 
            /// Extend FormShare kachel
            /// </summary>
            public Guid KachelGuid { get; set; }
            public int KachelPosition { get; set; }
            /// <summary>
            /// Detail where this is called by kachel id
            /// 
            /// Extend FormShare kachel
            /// </summary>
            public int KachelId { get; set; }
            /// <summary>
            /// not-dienst type
            /// </summary>
            public int NotDienstTyp { get; set; }
            /// <summary>
            /// Gelbe Seiten Branchen auswahl
            ///
            ///    Extend FormShare kachel
            /// </summary>
            public int GelbeSeiteTypId { get; set; }
            /// <summary>
            /// Gelbe Seiten Branchen auswahl
            ///
            ///    Extend FormShare kachel
            /// </summary>
            public int GelbeSeiteBranchenId { get; set; }

            public int TypoId { get; set; }
            public int TypId { get; set; }
            public string KatId { get; set; }
            public string Capiton { get; set; }
            public object ListItems { get; set; }

            public Microsoft.Maui.Graphics.Color RoutesColor { get; set; }

            public bool ShowAdditionalFilter { get; set; }

            public itemBase SenderItem { get; set; }
            
            public IEnumerable<itemBase> SenderItems { get; set; }

            public DefaultListLayout DefaultLayoutTypId { get; set; }

        }
        #endregion


        /// <summary>
        /// Does nothing unless text is non-empty, gHeader and lblHeader exist, and the header grid
        /// still has exactly one column. The method adds a column itself, so once that queued add
        /// has run, later calls fail the check and add no second icon.
        /// </summary>
        public void AddInfoHeader(string text)
        {
            
            if (gHeader != null && lblHeader != null && !string.IsNullOrEmpty(text) && gHeader.ColumnDefinitions.Count == 1)
            {
                var imgInfo = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLabelListInfoKalender);
                imgInfo.Text = FontAwesome.FAInfoCircle;
                // The icon takes the header label's font size, truncated to an integer, so it
                // lines up with the header text.
                imgInfo.FontSize = (int)lblHeader.FontSize;
                imgInfo.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0);
                // The width fits the glyph plus both side paddings plus 2; for example, font size
                // 16 with a padding of 8 on each side gives 16 + 16 + 2 = 34.
                imgInfo.WidthRequest = imgInfo.FontSize + imgInfo.Padding.HorizontalThickness + 2;
                imgInfo.HorizontalTextAlignment = TextAlignment.Center;
                imgInfo.HorizontalOptions = LayoutOptions.Center;
                imgInfo.VerticalOptions = LayoutOptions.Center;
                imgInfo.VerticalTextAlignment = TextAlignment.Center;
                var tgr = new TapGestureRecognizer();
                tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, "InfoText");
                tgr.Tapped += (s, e) =>
                {

                    // Each tap builds a fresh web view, so no navigation state carries over from
                    // an earlier sheet.
                    TorreviaWebView rWebView = new TorreviaWebView(false, false, true)
                    {
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                    };
                    // The handler returns false only for about:blank; every other URI returns
                    // true, whether or not it was forwarded anywhere.
                    rWebView.OnNavigateTo += (object newLinkSender, Uri newLinkUri) =>
                    {
                        var uriText = newLinkUri.ToString();
                        // The "http" prefix also matches https; these links and mail or phone
                        // links go on as a Web action carrying the full URI text.
                        if (uriText.StartsWith("http") || uriText.StartsWith("mailto") || uriText.StartsWith("tel"))
                        {
                            OnSwitchContent(this, new ActionLoadEventArgs()
                            {
                                TypeOfAction = ActionType.Web,
                                ActionValue = uriText
                            });

                            return true;
                        }
                        else if (uriText.StartsWith("gem2go://"))
                        {
                            // App-internal links first send a sheet request with no content, with
                            // the web view as sender, and only then ask for the URL to be loaded
                            // with the header ignored.
                            OnSwitchContent(newLinkSender, new LoadBottomFullscreenSheetEventArgs());
                            OnSwitchContent(this, new LoadContentByUrlEventArgs()
                            {
                                Url = uriText,
                                IgnoreHeader = true
                            });
                            Data.Logger.Log.Invoke("intern Link: " + uriText);

                            return true;
                        }
                        else if (uriText.StartsWith("about:blank"))
                        {
                            return false;
                        }

                        // Any other scheme is reported as handled and is not forwarded.
                        return true;
                    };
                    // The HTML is set after the navigation handler is attached, and the web view
                    // then becomes the content of the sheet request.
                    rWebView.HtmlBodyContent = text;
                    OnSwitchContent(s, new LoadBottomFullscreenSheetEventArgs()
                    {
                        Content = rWebView
                    });
                };
                imgInfo.GestureRecognizers.Add(tgr);

                // The grid changes are queued on the main thread. The icon goes into the new last
                // column at row 0; for example, one existing column becomes two, and the icon
                // lands in column 1.
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => {
                    gHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    gHeader.Add(imgInfo, gHeader.ColumnDefinitions.Count - 1, 0);
                });
            }
        }

        /// <summary>
        /// Returns null unless connection.Gnr is a shell, the list is non-empty, Tools.gemeinden is
        /// set, and the items span more than one onrGnrAsInt value. Entries follow Tools.gemeinden
        /// sorted by Name. Because targetfilter is -1, an entry is preselected only if its Gnr
        /// equals -1.
        /// </summary>
        protected List<TorreviaFilterObj> GetGmdFilter<T>(Gem2GoHttpConnection connection, List<T> list, userSetting.SettingType setting) where T : jsonDataItem
        {
            List<TorreviaFilterObj> filters = null;
            int targetfilter = 0;
            if (App.IsShell(connection.Gnr) && list != null && list.Count > 0)
            {
                // The anonymous-type key compares by value, so items with equal onrGnrAsInt fall
                // into one group.
                var filterList = list.GroupBy(x => new { x.onrGnrAsInt });
                if (Tools.gemeinden != null && filterList != null && filterList.Count() > 1)
                {

                    var gemeinden = Tools.gemeinden
                        .Where(w => filterList != null && filterList.Any(a => a.Key.onrGnrAsInt.Equals(w.Gnr)))
                        .OrderBy(o => o.Name)
                        .ToList();

                    if (gemeinden != null && gemeinden.Any())
                    {
                        targetfilter = -1;

                        filters = new List<TorreviaFilterObj>();
                        foreach (var gemeinde in gemeinden)
                        {
                            // No de-duplication happens here, so two Tools.gemeinden entries with
                            // the same Gnr would both become filter entries.
                            if (filterList.Any(a => a.Key.onrGnrAsInt.Equals(gemeinde.Gnr)))
                            {
                                filters.Add(new TorreviaFilterObj()
                                {
                                    Value = gemeinde.Gnr,
                                    Text = gemeinde.Name,
                                    IsSelected = targetfilter == gemeinde.Gnr
                                });
                            }
                        }
                    }
                }
            }
            return filters;
        }
        /// <summary>
        /// Same selection and ordering as GetGmdFilter, but for itemBase lists, and the preselected
        /// entry comes from stored settings.
        /// </summary>
        protected List<TorreviaFilterObj> GetSqlGmdFilter<T>(Gem2GoHttpConnection connection, List<T> list, userSetting.SettingType setting) where T : itemBase
        {
            List<TorreviaFilterObj> filters = null;
            int targetfilter = 0;
            if (App.IsShell(connection.Gnr) && list != null && list.Count > 0)
            {
                var filterList = list.GroupBy(x => new { x.onrGnrAsInt });
                if (Tools.gemeinden != null && filterList != null && filterList.Count() > 1)
                {

                    var gemeinden = Tools.gemeinden
                        .Where(w => filterList != null && filterList.Any(a => a.Key.onrGnrAsInt.Equals(w.Gnr)))
                        .OrderBy(o => o.Name)
                        .ToList();

                    if (gemeinden != null && gemeinden.Any())
                    {
                        // Reads the given setting and falls back to the Heimatgemeinde setting,
                        // which itself falls back to -1. For example, with nothing stored and
                        // Heimatgemeinde 5, the entry with Gnr 5 is selected; if both are missing,
                        // the value is -1.
                        targetfilter = SqlDatabase.getSetting<int>(connection.Gnr, setting, SqlDatabase.getSetting<int>(connection.Gnr, userSetting.SettingType.Heimatgemeinde, -1));

                        filters = new List<TorreviaFilterObj>();
                        foreach (var gemeinde in gemeinden)
                        {
                            if (filterList.Any(a => a.Key.onrGnrAsInt.Equals(gemeinde.Gnr)))
                            {
                                filters.Add(new TorreviaFilterObj()
                                {
                                    Value = gemeinde.Gnr,
                                    Text = gemeinde.Name,
                                    IsSelected = targetfilter == gemeinde.Gnr
                                });
                            }
                        }
                    }
                }
            }
            return filters;
        }
        /// <summary>
        /// Returns null for a null or empty list, or when fewer than two distinct non-blank
        /// OrtFilter values exist. Grouping ignores case under the invariant culture, and each key
        /// keeps the spelling of its group's first item. For example, "Wien", "wien" and "Graz"
        /// yield the two entries Graz and Wien, in that order.
        /// </summary>
        protected List<TorreviaFilterObj> GetOrtFilter<T>(List<T> list) where T : jsonDataItem
        {
            List<TorreviaFilterObj> filters = null;

            if (list != null && list.Count > 0)
            {
                var ortFilter = list
                    .Where(w => !string.IsNullOrWhiteSpace(w.OrtFilter))
                    .GroupBy(x => x.OrtFilter, StringComparer.InvariantCultureIgnoreCase)
                    .OrderBy(o => o.Key)
                    .ToList();

                if (ortFilter != null && ortFilter.Count() > 1)
                {
                    filters = new List<TorreviaFilterObj>();
                    foreach (var filter in ortFilter)
                    {
                        // An extra guard that skips a key equal to an earlier entry under
                        // current-culture, case-insensitive comparison, which can differ from the
                        // invariant grouping.
                        if (!filters.Any(a => a.Text.Equals(filter.Key, StringComparison.CurrentCultureIgnoreCase)))
                        {
                            filters.Add(new TorreviaFilterObj()
                            {
                                Value = filter.Key,
                                Text = filter.Key
                            });
                        }
                    }
                }
            }
            return filters;
        }

             
        /// <summary>
        /// Tells SwitchList subscribers which list, invoices or coupons, should be shown.
        /// </summary>
        public class ListSwitchEventArgs : EventArgs
        {
            public enum ListType { RechnungList, CouponList }

            public ListType eListType;
        }
        /// <summary>
        /// Raises SwitchList only when it has subscribers, passing the sender and arguments through
        /// unchanged.
        /// </summary>
        protected void OnSwitchList(object sender, ListSwitchEventArgs e)
        {
            if (SwitchList != null)
                SwitchList(sender, e);
        }


        public double GetBottomSpacerSize()
        {
            return 0;
           
        }

        protected void addActionsGrid(bool addOnlyLast = false)
        {
            if (actionItemsData != null)
            {
                int actionItemCount = actionItemsData.Count;
            }
        }

        private void EvaluateFilters(ActionBarItem i)
        {
        }

        /// <summary>
        /// Creates actionItemsData on first use, then appends one entry per call; repeated calls
        /// with the same type and data add duplicates.
        /// </summary>
        protected void addActionBarItem(ActionType type, object actionData, string sText = null)
        {
            if (actionItemsData == null)
                actionItemsData = new List<ActionBarItem>();

                actionItemsData.Add(new ActionBarItem() { actionData = actionData, actionText = sText, actionType = type });
        }
    }
}
