/*
 * Finishes the list view once its content has loaded, and sizes the list once the bars around it
 * have been measured. OnContentLoaded shows either the list or the no-entries panel. On a first
 * load it builds a row of switch buttons in gTopFilter; each tap highlights one button, stores a
 * layout value keyed by connection.Gnr through SetListLayout and shows the calendar, list or map.
 * That stored value is read back with GetListLayout to pick the starting view.
 * WaitUntilListSizeIsLoaded and WaitForCellsToRender poll every 5 ms until the layout is ready,
 * then act on the main thread.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace QuaroRix.Views;

public abstract partial class MasterListView : ViewContainer
{
    /// <summary>
    /// Called after a load; loaded is passed on as loadSuccess, and isReLoad skips rebuilding the
    /// filter bars so a reload does not append a second set of buttons to gTopFilter.
    /// </summary>
    private void OnContentLoaded(Gem2GoHttpConnection connection, ListLoadingData data, bool loaded = true, bool isReLoad = false)
    {
        try
        {
            // The list counts as non-empty if either the flat Items or the GroupItems collection
            // has entries; the no-entries panel is always the opposite of the list's visibility.
            collectionViewList.IsVisible = (Items.Count > 0 || GroupItems.Count > 0);
            slNoEntries.IsVisible = !collectionViewList.IsVisible;
            if (!isReLoad)
            {
                // With no filters, the filter button is taken out of the sub-filter grid entirely
                // rather than only hidden, and it is also made invisible and input-transparent in
                // case it was never a child.
                if (!filters.Any() && gTopSubFilter != null)
                {
                    if (gTopSubFilter.Children != null && gTopSubFilter.Children.IndexOf(filterButtonFilter) >= 0)
                    {
                        // The column is removed at the button's child index before the child
                        // itself is removed, because after Children.Remove the IndexOf lookup
                        // would return -1; this relies on the button's column index matching its
                        // child index.
                        gTopSubFilter.ColumnDefinitions.RemoveAt(gTopSubFilter.Children.IndexOf(filterButtonFilter));
                        gTopSubFilter.Children.Remove(filterButtonFilter);
                    }
                    filterButtonFilter.IsVisible = false;
                    filterButtonFilter.InputTransparent = true;
                }

                if (gTopFilter != null)
                {
                    // The switch bar is built only when there is something to switch to: a grouped
                    // (calendar) list, at least one item with a Latitude above 0, or showMapFilter
                    // forced on.
                    if (usedForGrouping || Items.Any(a => a.Latitude > 0) || showMapFilter)
                    {
                        // Buttons are added inside BatchBegin/BatchCommit so the grid lays out
                        // once at BatchCommit rather than after each added column.
                        gTopFilter.BatchBegin();
                        // Buttons are square and fill the bar height minus twice the vertical
                        // padding, e.g. topHeigth 50 with 5 top and 5 bottom padding gives
                        // VerticalThickness 10 and a 30 by 30 button.
                        double buttonWH = (topHeigth - (gTopFilter.Padding.VerticalThickness * 2));
                        SelveRo borderKalenderFilter = null;
                        // The calendar button exists only for grouped lists outside kiosk
                        // landscape; ShowKalender runs right away, so the calendar is the first
                        // view and its button starts highlighted.
                        if (usedForGrouping && !LayoutDimensions.Instance.isKioskLandscape)
                        {
                            ShowKalender();
#pragma warning disable CS0612

                            borderKalenderFilter = new SelveRo();
#pragma warning disable CS0612
                            borderKalenderFilter.Radius = 8 * LayoutDimensions.Instance.reduzeFaktor;
                            borderKalenderFilter.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary300)));
                            borderKalenderFilter.WidthRequest = buttonWH;
                            borderKalenderFilter.HeightRequest = buttonWH;
                            borderKalenderFilter.HorizontalOptions = LayoutOptions.FillAndExpand;
                            borderKalenderFilter.VerticalOptions = LayoutOptions.FillAndExpand;
                            FontAwesomeIconTextLabel imgCalendar = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBackButton);
                            imgCalendar.Text = FontAwesome.FACalendarAlt;
                            SemanticProperties.SetDescription(imgCalendar, AppResourceTexts.lblCalendar + AppResourceTexts.lblSchaltfläche);
                            imgCalendar.VerticalTextAlignment = TextAlignment.Center;
                            imgCalendar.HorizontalTextAlignment = TextAlignment.Center;
                            borderKalenderFilter.Content = imgCalendar;
                        }
                        SelveRo borderListFilter = new SelveRo();
                        borderListFilter.Radius = 8 * LayoutDimensions.Instance.reduzeFaktor;
                        // The list button starts highlighted only when there is no calendar
                        // button, so exactly one button is highlighted on build.
                        if (borderKalenderFilter == null)
                            borderListFilter.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary300)));
                        borderListFilter.HorizontalOptions = LayoutOptions.FillAndExpand;
                        borderListFilter.VerticalOptions = LayoutOptions.Center;
                        borderListFilter.WidthRequest = buttonWH;
                        borderListFilter.HeightRequest = buttonWH;
                        FontAwesomeIconTextLabel imgFilter = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBackButton);
                        imgFilter.Text = FontAwesome.FAList;
                        SemanticProperties.SetDescription(imgFilter, AppResourceTexts.lblShowList + AppResourceTexts.lblSchaltfläche);
                        imgFilter.VerticalTextAlignment = TextAlignment.Center;
                        imgFilter.HorizontalTextAlignment = TextAlignment.Center;
                        borderListFilter.Content = imgFilter;


                        SelveRo borderMapFilter = null;
                        // Same map test as the outer condition, so the map button appears for any
                        // item with Latitude above 0 or when showMapFilter is set.
                        if (Items.Any(a => a.Latitude > 0) || showMapFilter)
                        {
                            borderMapFilter = new SelveRo();
                            borderMapFilter.Radius = 8 * LayoutDimensions.Instance.reduzeFaktor;
                            borderMapFilter.WidthRequest = buttonWH;
                            borderMapFilter.HeightRequest = buttonWH;
                            borderMapFilter.HorizontalOptions = LayoutOptions.FillAndExpand;
                            borderMapFilter.VerticalOptions = LayoutOptions.Center;
                            FontAwesomeIconTextLabel imgMap = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBackButton);
                            imgMap.Text = FontAwesome.FAMap;
                            SemanticProperties.SetDescription(imgMap, AppResourceTexts.lblKarteAnzeigen + AppResourceTexts.lblSchaltfläche);
                            imgMap.VerticalTextAlignment = TextAlignment.Center;
                            imgMap.HorizontalTextAlignment = TextAlignment.Center;
                            borderMapFilter.Content = imgMap;
                        }
                        SelveRo borderSearch = null;
                        // The search button is added only in kiosk landscape and only if imgSearch
                        // is already set; the field is then replaced by a newly built label.
                        if (LayoutDimensions.Instance.isKioskLandscape)

                            {
                            if (imgSearch != null)
                            {
#pragma warning disable CS0612

                                borderSearch = new SelveRo();
                                borderSearch.Radius = 8 * LayoutDimensions.Instance.reduzeFaktor;
                                borderSearch.WidthRequest = buttonWH;
                                borderSearch.HeightRequest = buttonWH;
                                borderSearch.HorizontalOptions = LayoutOptions.FillAndExpand;
                                borderSearch.VerticalOptions = LayoutOptions.Center;
                                imgSearch = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBackButton);
                                imgSearch.Text = FontAwesome.FASearch;
                                SemanticProperties.SetDescription(imgSearch, AppResourceTexts.lblSuchen + AppResourceTexts.lblSchaltfläche);
                                imgSearch.VerticalTextAlignment = TextAlignment.Center;
                                imgSearch.HorizontalTextAlignment = TextAlignment.Center;
                                borderSearch.Content = imgSearch;
                            }
                        }


                        if (borderKalenderFilter != null)
                        {
                            TapGestureRecognizer tgrKalender = new TapGestureRecognizer();
                            // The handler captures the local border variables, so it recolours the
                            // buttons of this bar: calendar highlighted, the others transparent.
                            tgrKalender.Tapped += (s, e) =>
                            {
                                borderKalenderFilter.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary300)));
                                borderListFilter.BackgroundColor = Colors.Transparent;
                                if (borderMapFilter != null)
                                    borderMapFilter.BackgroundColor = Colors.Transparent;
                                // Storing int.MinValue means the restore step further down finds
                                // no stored layout for this Gnr, so the next load keeps the data's
                                // own default.
                                SetListLayout(connection.Gnr, int.MinValue);
                                ShowKalender();
                            };
                            borderKalenderFilter.GestureRecognizers.Add(tgrKalender);
                            gTopFilter.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                            // Each button gets a new Auto column and is placed in the last column
                            // (Count - 1 after the add), so the bar order is calendar, list, map,
                            // search, with absent buttons leaving no gap.
                            gTopFilter.Add(borderKalenderFilter, gTopFilter.ColumnDefinitions.Count - 1, 0);
                        }
                        TapGestureRecognizer tgr = new TapGestureRecognizer();
                        tgr.Tapped += (s, e) =>
                        {
                            borderListFilter.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary300)));
                            if (borderKalenderFilter != null)
                                borderKalenderFilter.BackgroundColor = Colors.Transparent;
                            if (borderMapFilter != null)
                                borderMapFilter.BackgroundColor = Colors.Transparent;
                            // The value stored for the list tap is what GetListLayout returns on a
                            // later first load, where it is cast to DefaultListLayout.
                            SetListLayout(connection.Gnr, 8550);
                            ShowList();
                        };
                        borderListFilter.GestureRecognizers.Add(tgr);
                        gTopFilter.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                        gTopFilter.Add(borderListFilter, gTopFilter.ColumnDefinitions.Count - 1, 0);
                        if (borderMapFilter != null)
                        {
                            TapGestureRecognizer tgrMap = new TapGestureRecognizer();
                            tgrMap.Tapped += (s, e) =>
                            {
                                // Highlight and stored layout change only if SwitchToMap returns
                                // true; on false the previous button stays highlighted and nothing
                                // is stored.
                                if (SwitchToMap())
                                {
                                    if (borderMapFilter != null)
                                        borderMapFilter.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary300)));
                                    if (borderKalenderFilter != null)
                                        borderKalenderFilter.BackgroundColor = Colors.Transparent;
                                    borderListFilter.BackgroundColor = Colors.Transparent;
                                    SetListLayout(connection.Gnr, 8551);
                                }
                            };
                            borderMapFilter.GestureRecognizers.Add(tgrMap);
                            gTopFilter.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                            gTopFilter.Add(borderMapFilter, gTopFilter.ColumnDefinitions.Count - 1, 0);
                        }
                        if (borderSearch != null)
                        {
                            TapGestureRecognizer tgrSearch = new TapGestureRecognizer();
                            // The search tap goes through OnSearch to ShowSearch and does not
                            // change the highlight or the stored layout.
                            tgrSearch.Tapped += OnSearch;
                            borderSearch.GestureRecognizers.Add(tgrSearch);
                            gTopFilter.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                            gTopFilter.Add(borderSearch, gTopFilter.ColumnDefinitions.Count - 1, 0);
                        }
                        // A stored layout overrides the data only when the data asks for Default,
                        // e.g. a stored list value with Default data makes the list the start
                        // view, while a data-given layout always wins.
                        int listLayout = GetListLayout(connection.Gnr);
                        if (listLayout != int.MinValue && data.DefaultLayoutTypId == DefaultListLayout.Default)
                            data.DefaultLayoutTypId = (DefaultListLayout)listLayout;

                        // The start view is applied only when a layout is set or the device is
                        // landscape; otherwise the calendar or list state set during building
                        // remains.
                        if (data.DefaultLayoutTypId != DefaultListLayout.Default || LayoutDimensions.Instance.isLandscape)
                        {
                            // A map start needs the map button; if SwitchToMap fails, the
                            // build-time highlight is left unchanged.
                            if (data.DefaultLayoutTypId == DefaultListLayout.Karte && borderMapFilter != null)
                            {
                                if (SwitchToMap())
                                {
                                    if (borderMapFilter != null)
                                        borderMapFilter.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary300)));
                                    if (borderKalenderFilter != null)
                                        borderKalenderFilter.BackgroundColor = Colors.Transparent;
                                    borderListFilter.BackgroundColor = Colors.Transparent;
                                }
                            }
                            else if (data.DefaultLayoutTypId == DefaultListLayout.Liste || LayoutDimensions.Instance.isLandscape)
                            {
                                borderListFilter.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary300)));
                                if (borderKalenderFilter != null)
                                    borderKalenderFilter.BackgroundColor = Colors.Transparent;
                                if (borderMapFilter != null)
                                    borderMapFilter.BackgroundColor = Colors.Transparent;
                                ShowList();
                            }
                        }
                        gTopFilter.BatchCommit();
                    }
                }
            }
            // The event is raised only after the bars are built, so subscribers see the finished
            // bar.
            OnContentLoaded(new ContentLoadedEventArgs() { loadSuccess = loaded, connection = connection, data = data });

            // After a successful load, a fundamtListView shows its search directly when the
            // NewFundamt config flag is set.
            if (loaded && this is fundamtListView && Tools.instanceConfig.NewFundamt)
            {
                ((fundamtListView)this).ShowSearch();
            }
        }
        catch (Exception)
        {
            // If building the bars throws, the same event is still raised with the same arguments,
            // so listeners are notified on every call; the fundamtListView search is skipped in
            // that case.
            OnContentLoaded(new ContentLoadedEventArgs() { loadSuccess = loaded, connection = connection, data = data });
        }
    }

    /// <summary>
    /// The search button of the kiosk switch bar opens the list's search.
    /// </summary>
    private void OnSearch(object sender, TappedEventArgs e)
    {
        ShowSearch();
    }

    /// <summary>
    /// Signature for handlers that receive a ListSwitchEventArgs when the list is switched.
    /// </summary>
    public delegate void SwitchListDelegate(object sender, ListSwitchEventArgs e);

    public enum eListImageTyp
    {
        Standard = default,
        /// <summary>
        /// KeinFoto is set to int.MinValue, so it can never be equal to Standard, which is 0.
        /// </summary>
        KeinFoto = int.MinValue
    }

    /// <summary>
    /// Completes only once each visible or populated bar around the list has a positive height;
    /// there is no timeout, so polling continues every 5 ms until that holds.
    /// </summary>
    private async Task WaitUntilListSizeIsLoaded(double width, double height)
    {
        // The top bar counts only while visible, and the before and after stacks count only when
        // they have children, so empty or hidden bars never block the wait.
        while (((slTopBar.Height <= 0) && slTopBar.IsVisible) || (slBeforeList.Children.Any() && slBeforeList.Height <= 0) || (slAfterList.Children.Any() && slAfterList.Height <= 0))
        {
            Console.WriteLine("MasterListView: slTopBar: " + slTopBar.Height.ToString() + ", slBeforeList: " + slBeforeList.Height.ToString() + ", slAfterList: " + slAfterList.Height.ToString());
            await Task.Delay(5);
        }

        // Sizing runs on the main thread, so the view properties are set from the UI thread even
        // if the wait resumed elsewhere.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            Console.WriteLine("MasterListView: slTopBar: " + slTopBar.Height.ToString() + ", slBeforeList: " + slBeforeList.Height.ToString() + ", slAfterList: " + slAfterList.Height.ToString());
            collectionViewList.WidthRequest = (int)width;
            // The list height is the available height minus the three bars, e.g. 800 minus a 60
            // top bar and a 40 before stack and an empty after stack gives 700; a visible top bar
            // without a measured height falls back to topHeigth, and the int cast truncates
            // fractions.
            collectionViewList.HeightRequest = (int)(height
                          - (slTopBar.Height > 0 ? slTopBar.Height : slTopBar.IsVisible ? topHeigth : 0)
                          - (slBeforeList.Height > 0 ? slBeforeList.Height : 0)
                          - (slAfterList.Height > 0 ? slAfterList.Height : 0));

            // For grouped lists, the calendar scroll view takes the same height and width as the
            // list, so switching views does not change the layout.
            if (usedForGrouping)
            {
                scrollViewKalender.HeightRequest = (int)collectionViewList.HeightRequest;
                collectionViewCalendar.WidthRequest = (int)width;
            }
            // GotSize is set only after the sizes have been applied, so anything checking it sees
            // final values.
            GotSize = true;
        });
        return;
    }

    /// <summary>
    /// Waits in 5 ms steps until InTreeView is true and never times out; the map data is then
    /// passed on as a switch to the ListMap target.
    /// </summary>
    private async Task WaitForCellsToRender(mapViewData mvd)
    {
        while (!InTreeView)
        {
            await Task.Delay(5);
        }
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // IgnoreUserTapped is set so the switch raised here is marked as not coming from a
            // user tap.
            OnSwitchContent(this, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.ListMap, MapData = mvd, IgnoreUserTapped = true });
        });
    }
}
