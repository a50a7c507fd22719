/*
 * Loads list data away from the UI thread. Back on the main thread it shows either the list or the
 * empty-state panel. On a first load it also builds a toolbar of view-switching buttons. DoLoad
 * runs loadListData in a background task, records whether it finished without throwing, and queues
 * the UI work on the main thread. There, unless isReload is set, it drops the filter button when
 * there are no filters and appends calendar, list, map and search buttons to gTopFilter, whose
 * taps highlight one button, store the chosen layout per connection.Gnr through SetListLayout and
 * switch the view. It then picks the starting view from the stored layout or
 * data.DefaultLayoutTypId, and raises OnContentLoaded with the load outcome, also when the UI step
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace QuaroRix.Views;

public abstract partial class MasterListView : ViewContainer
{
    /// <summary>
    /// Returns to the caller at once because the work runs in a discarded task, so callers cannot
    /// await the load and learn of its end only through OnContentLoaded. The data argument is only
    /// passed on, and its DefaultLayoutTypId may be overwritten below.
    /// </summary>
    async void DoLoad(Gem2GoHttpConnection connection, bool isReload, ListLoadingData data)
    {
        // The task result is discarded on purpose; all results travel through the captured loaded
        // flag and the main-thread callback.
        _ = Task.Factory.StartNew(() =>
        {
            var loaded = false;
            try
            {
                // Loads from _loaderData rather than from the data parameter; loaded becomes true
                // only if this call returns without throwing.
                loadListData(connection, _loaderData);
                loaded = true;
            }
            catch (Exception ex)
            {
                // A failed load is logged to both the logger and the console and then swallowed,
                // so the main-thread step still runs and reports loadSuccess false.
                Logger.Log(ex.ToString());
                Console.WriteLine("GEM2GOLOGGER: sqlitems: " + ex);
            }

            // MAUI views may only be changed on the main thread, so all visibility and toolbar
            // work is queued there; the closure reads loaded after the background work has set it.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    // The list counts as filled when either the flat Items or the GroupItems
                    // collection has entries; the no-entries panel always takes the opposite
                    // value, so exactly one of the two is visible.
                    collectionViewList.IsVisible = Items.Count > 0 || GroupItems.Count > 0;
                    slNoEntries.IsVisible = !collectionViewList.IsVisible;
                                            // The toolbar is built only on the first load, because
                                            // each pass appends new columns and buttons to
                                            // gTopFilter and a reload would add them again.
                                            if (!isReload)
                    {
                        // With no filters the filter button is dropped from the sub-filter grid;
                        // it is also hidden and made input transparent so it stays inert even if
                        // it was not a child there.
                        if (!filters.Any() && gTopSubFilter != null)
                        {
                            if (gTopSubFilter.Children != null && gTopSubFilter.Children.IndexOf(filterButtonFilter) >= 0)
                            {
                                // The button's index among the children is used as its column
                                // index, so this relies on children having been added in column
                                // order. The column is removed first, while IndexOf can still find
                                // the child.
                                gTopSubFilter.ColumnDefinitions.RemoveAt(gTopSubFilter.Children.IndexOf(filterButtonFilter));
                                gTopSubFilter.Children.Remove(filterButtonFilter);
                            }

                            filterButtonFilter.IsVisible = false;
                            filterButtonFilter.InputTransparent = true;
                        }

                        if (gTopFilter != null)
                        {
                            // The toolbar is built only when grouping is used, at least one item
                            // has a Latitude above zero, or showMapFilter is set; items at
                            // latitude zero or below do not count as mappable.
                            if (usedForGrouping || (Items.Any(it => it.Latitude > 0) || showMapFilter))
                            {
                                // Layout updates of the grid are held from here until BatchCommit,
                                // so the buttons added below are laid out together.
                                gTopFilter.BatchBegin();
                                // Each button is a square with this side.
                                // Padding.VerticalThickness is top plus bottom and is subtracted
                                // twice, so topHeigth 60 with padding 5 on top and bottom gives 60
                                // - 2 * 10 = 40.
                                var size = topHeigth - 2 * gTopFilter.Padding.VerticalThickness;

                                SelveRo borderKalenderFilter = null;
                                // The calendar button exists only for grouping outside kiosk
                                // landscape. The calendar is shown straight away, and its button
                                // starts highlighted as the active view.
                                if (usedForGrouping && !LayoutDimensions.Instance.isKioskLandscape)
                                {
                                    ShowKalender();

                                    borderKalenderFilter = new SelveRo
                                    {
                                        Radius = 8 * LayoutDimensions.Instance.reduzeFaktor
                                    };
                                    // A theme binding rather than a fixed color lets the highlight
                                    // follow the ThemeColor value for ColorPrimary300.
                                    borderKalenderFilter.SetBinding(VisualElement.BackgroundColorProperty,
                                        ThemeColor.Instance.GetBinding("ColorPrimary300"));
                                    borderKalenderFilter.WidthRequest = size;
                                    borderKalenderFilter.HeightRequest = size;
                                    borderKalenderFilter.HorizontalOptions = LayoutOptions.FillAndExpand;
                                    borderKalenderFilter.VerticalOptions = LayoutOptions.FillAndExpand;

                                    var imgKalenderFilter = LayoutSettings.getFontAwesomeIconsLabel(
                                        LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBackButton);
                                    imgKalenderFilter.Text = FontAwesome.FACalendarAlt;
                                    // The accessibility description joins the calendar label and
                                    // the button word with no separator between them.
                                    SemanticProperties.SetDescription(imgKalenderFilter, AppResourceTexts.lblCalendar + AppResourceTexts.lblSchaltfläche);
                                    imgKalenderFilter.VerticalTextAlignment = TextAlignment.Center;
                                    imgKalenderFilter.HorizontalTextAlignment = TextAlignment.Center;

                                    borderKalenderFilter.Content = imgKalenderFilter;
                                }

                                var borderListFilter = new SelveRo
                                {
                                    Radius = 8 * LayoutDimensions.Instance.reduzeFaktor
                                };
                                // Only one button starts highlighted: the list button takes the
                                // theme color only when there is no calendar button.
                                if (borderKalenderFilter == null)
                                {
                                    borderListFilter.SetBinding(VisualElement.BackgroundColorProperty,
                                        ThemeColor.Instance.GetBinding("ColorPrimary300"));
                                }

                                borderListFilter.HorizontalOptions = LayoutOptions.FillAndExpand;
                                borderListFilter.VerticalOptions = LayoutOptions.Center;
                                borderListFilter.WidthRequest = size;
                                borderListFilter.HeightRequest = size;

                                var imgListFilter =
                                    LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout
                                        .IconTextLabelFontAwesomeLightBackButton);
                                imgListFilter.Text = FontAwesome.FAList;
                                SemanticProperties.SetDescription(imgListFilter, AppResourceTexts.lblShowList + AppResourceTexts.lblSchaltfläche);
                                imgListFilter.VerticalTextAlignment = TextAlignment.Center;
                                imgListFilter.HorizontalTextAlignment = TextAlignment.Center;

                                borderListFilter.Content = imgListFilter;


                                SelveRo borderMapFilter = null;
                                // This repeats the mappable part of the toolbar test, so the map
                                // button appears whenever items have coordinates or showMapFilter
                                // is set, even in grouping mode.
                                if (Items.Any(it => it.Latitude > 0) || showMapFilter)
                                {
                                    borderMapFilter = new SelveRo
                                    {
                                        Radius = 8 * LayoutDimensions.Instance.reduzeFaktor,
                                        WidthRequest = size,
                                        HeightRequest = size,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.Center
                                    };
                                    var imgMapFilter = LayoutSettings.getFontAwesomeIconsLabel(
                                        LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBackButton);
                                    imgMapFilter.Text = FontAwesome.FAMap;
                                    SemanticProperties.SetDescription(imgMapFilter, AppResourceTexts.lblKarteAnzeigen + AppResourceTexts.lblSchaltfläche);
                                    imgMapFilter.VerticalTextAlignment = TextAlignment.Center;
                                    imgMapFilter.HorizontalTextAlignment = TextAlignment.Center;

                                    borderMapFilter.Content = imgMapFilter;
                                }

                                SelveRo borderSearchFilter = null;
                                // The search button needs kiosk landscape and an existing
                                // imgSearch. The field is then replaced by the new toolbar label,
                                // so later uses of imgSearch refer to this button.
                                if (LayoutDimensions.Instance.isKioskLandscape && imgSearch != null)
                                {
                                    borderSearchFilter = new SelveRo
                                    {
                                        Radius = 8 * LayoutDimensions.Instance.reduzeFaktor,
                                        WidthRequest = size,
                                        HeightRequest = size,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.Center
                                    };
                                    imgSearch =
                                        LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout
                                            .IconTextLabelFontAwesomeLightBackButton);
                                    imgSearch.Text = FontAwesome.FASearch;
                                    SemanticProperties.SetDescription(imgSearch, AppResourceTexts.lblSuchen + AppResourceTexts.lblSchaltfläche);
                                    imgSearch.VerticalTextAlignment = TextAlignment.Center;
                                    imgSearch.HorizontalTextAlignment = TextAlignment.Center;

                                    borderSearchFilter.Content = imgSearch;
                                }

                                // Each button added below gets a new Auto column appended after
                                // any columns gTopFilter already has and is placed in that last
                                // column. Buttons therefore read calendar, list, map, search from
                                // left to right, skipping absent ones.
                                if (borderKalenderFilter != null)
                                {
                                    var kalenderTap = new TapGestureRecognizer();
                                    // Handlers capture the local borders, so the null checks
                                    // decide which sibling buttons exist. The tapped button
                                    // re-applies the theme binding while the others are set to
                                    // Transparent.
                                    kalenderTap.Tapped += (s, e) =>
                                    {
                                        borderKalenderFilter.SetBinding(VisualElement.BackgroundColorProperty,
                                            ThemeColor.Instance.GetBinding("ColorPrimary300"));
                                        borderListFilter.BackgroundColor = Colors.Transparent;
                                        if (borderMapFilter != null)
                                        {
                                            borderMapFilter.BackgroundColor = Colors.Transparent;
                                        }

                                        // Stores int.MinValue as the layout for this
                                        // connection.Gnr; int.MinValue is also the value for which
                                        // the startup code below ignores GetListLayout's result.
                                        SetListLayout(
                                            connection.Gnr, int.MinValue);
                                        ShowKalender();
                                    };
                                    borderKalenderFilter.GestureRecognizers.Add(kalenderTap);
                                    gTopFilter.ColumnDefinitions.Add(new ColumnDefinition
                                    {
                                        Width = GridLength.Auto
                                    });
                                    gTopFilter.Add(borderKalenderFilter,
                                        gTopFilter.ColumnDefinitions.Count - 1);
                                }

                                var listTap = new TapGestureRecognizer();
                                listTap.Tapped += (s, e) =>
                                {
                                    borderListFilter.SetBinding(VisualElement.BackgroundColorProperty,
                                        ThemeColor.Instance.GetBinding("ColorPrimary300"));
                                    if (borderKalenderFilter != null)
                                    {
                                        borderKalenderFilter.BackgroundColor = Colors.Transparent;
                                    }

                                    if (borderMapFilter != null)
                                    {
                                        borderMapFilter.BackgroundColor = Colors.Transparent;
                                    }

                                    // Remembers the list choice for this connection.Gnr before
                                    // ShowList switches the view.
                                    SetListLayout(
                                        connection.Gnr, 8550);
                                    ShowList();
                                };
                                borderListFilter.GestureRecognizers.Add(listTap);
                                gTopFilter.ColumnDefinitions.Add(new ColumnDefinition
                                {
                                    Width = GridLength.Auto
                                });
                                gTopFilter.Add(borderListFilter,
                                    gTopFilter.ColumnDefinitions.Count - 1);

                                if (borderMapFilter != null)
                                {
                                    var mapTap = new TapGestureRecognizer();
                                    mapTap.Tapped += (s, e) =>
                                    {
                                        // The map is only activated when SwitchToMap reports
                                        // success; otherwise the highlight and the stored layout
                                        // stay as they were.
                                        if (SwitchToMap())
                                        {
                                            if (borderMapFilter != null)
                                            {
                                                borderMapFilter.SetBinding(VisualElement.BackgroundColorProperty,
                                                    ThemeColor.Instance.GetBinding("ColorPrimary300"));
                                            }
                                            if (borderKalenderFilter != null)
                                            {
                                                borderKalenderFilter.BackgroundColor = Colors.Transparent;
                                            }

                                            borderListFilter.BackgroundColor = Colors.Transparent;
                                            // The layout is stored only after a successful switch,
                                            // so a refused map switch is not remembered for the
                                            // next load.
                                            SetListLayout(connection.Gnr, 8551);
                                        }
                                    };
                                    borderMapFilter.GestureRecognizers.Add(mapTap);
                                    gTopFilter.ColumnDefinitions.Add(new ColumnDefinition
                                    {
                                        Width = GridLength.Auto
                                    });
                                    gTopFilter.Add(borderMapFilter,
                                        gTopFilter.ColumnDefinitions.Count - 1);
                                }

                                if (borderSearchFilter != null)
                                {
                                    var searchTap = new TapGestureRecognizer();
                                    searchTap.Tapped += (s, e) =>
                                    {
                                        // The search button only opens the search and leaves the
                                        // highlight and the stored layout unchanged.
                                        ShowSearch();
                                    };
                                    borderSearchFilter.GestureRecognizers.Add(searchTap);
                                    gTopFilter.ColumnDefinitions.Add(new ColumnDefinition
                                    {
                                        Width = GridLength.Auto
                                    });
                                    gTopFilter.Add(borderSearchFilter,
                                        gTopFilter.ColumnDefinitions.Count - 1);
                                }

                                // The stored layout for this connection.Gnr fills in
                                // data.DefaultLayoutTypId only when the caller left it at Default
                                // and the stored value is not int.MinValue; an explicit caller
                                // default wins over the stored one.
                                var layoutTyp = GetListLayout(connection.Gnr);
                                if (layoutTyp != int.MinValue && data.DefaultLayoutTypId == DefaultListLayout.Default)
                                {
                                    data.DefaultLayoutTypId = (DefaultListLayout)layoutTyp;
                                }

                                // The start view changes only for a non-Default layout or in
                                // landscape. Karte with a map button tries the map, and otherwise
                                // Liste or landscape selects the list. For example, Karte without
                                // a map button in portrait matches neither branch and keeps the
                                // initial highlight.
                                if (data.DefaultLayoutTypId != DefaultListLayout.Default || LayoutDimensions.Instance.isLandscape)
                                {
                                    if (data.DefaultLayoutTypId == DefaultListLayout.Karte && (borderMapFilter != null))
                                    {
                                        // As with a tap, the map highlight is applied only when
                                        // SwitchToMap succeeds; nothing is written back through
                                        // SetListLayout here.
                                        if (SwitchToMap())
                                        {
                                            if (borderMapFilter != null)
                                            {
                                                borderMapFilter.SetBinding(VisualElement.BackgroundColorProperty,
                                                    ThemeColor.Instance.GetBinding("ColorPrimary300"));
                                            }
                                            if (borderKalenderFilter != null)
                                            {
                                                borderKalenderFilter.BackgroundColor = Colors.Transparent;
                                            }

                                            borderListFilter.BackgroundColor = Colors.Transparent;
                                        }
                                    }
                                    else if (data.DefaultLayoutTypId == DefaultListLayout.Liste || LayoutDimensions.Instance.isLandscape)
                                    {
                                        borderListFilter.SetBinding(VisualElement.BackgroundColorProperty,
                                            ThemeColor.Instance.GetBinding("ColorPrimary300"));
                                        if (borderKalenderFilter != null)
                                        {
                                            borderKalenderFilter.BackgroundColor = Colors.Transparent;
                                        }

                                        if (borderMapFilter != null)
                                        {
                                            borderMapFilter.BackgroundColor = Colors.Transparent;
                                        }

                                        // Landscape alone reaches this branch, so in landscape the
                                        // list is selected even when the layout is Default and a
                                        // calendar button exists.
                                        ShowList();
                                    }
                                }

                                // Commits the batched changes so the new columns and buttons are
                                // laid out in one pass.
                                gTopFilter.BatchCommit();
                            }
                        }
                    }

                    // This is raised on every load and reload; loadSuccess reflects only the
                    // background load, not the toolbar work.
                    OnContentLoaded(
                        new ContentLoadedEventArgs
                        {
                            loadSuccess = loaded,
                            connection = connection,
                            data = data
                        });


                    // After a successful load, a fundamtListView shows its search at once when
                    // NewFundamt is enabled in the instance config. This runs after listeners have
                    // been notified.
                    if (loaded && this is fundamtListView && Tools.instanceConfig.NewFundamt)
                    {
                        ((fundamtListView)this).ShowSearch();                        
                    }
                }
                catch (Exception e)
                {
                    // If the UI step throws, the event is still raised with the same arguments;
                    // the exception itself is not logged.
                    OnContentLoaded(
                        new ContentLoadedEventArgs
                        {
                            loadSuccess = loaded,
                            connection = connection,
                            data = data
                        });
                }
            });
        });
    }
}
