using DevExpress.Maui.CollectionView;
using QuaroRix.BelraZo;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Maui.Scheduler;
using Syncfusion.Maui.Picker;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
#if ANDROID
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
#endif

namespace QuaroRix.Views
{
    public abstract partial class MasterListView : ViewContainer
    {
        #region Override

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (curWidth != width || curHeight != height)
            {
                if ((width > 0) && (height > 0))
                {
                    curWidth = width;
                    curHeight = height;

                    Task.Factory.StartNew(async () =>
                    {
                    });
                }
            }
        }

        #endregion
        #region Filter

        protected void FilterList()
        {
            switch (currentSortFilter)
            {
                case FilterSortType.Empfohlen:
                    Items.ReplaceRange(OriginalList.Where(w => (string.IsNullOrWhiteSpace(filteredText) || w.Title.Contains(filteredText, StringComparison.CurrentCultureIgnoreCase))
                                            && (monthPicker == null || (w.ItemDate.Month == monthPicker.currentDate.Month && w.ItemDate.Year == monthPicker.currentDate.Year))
                                            && (!selectedFilterDate.HasValue || w.ItemDate.Date >= selectedFilterDate!.Value.Date)));
                    break;
                case FilterSortType.Distance:
                    App.GpsLocation gps = null;
                    if (App.KioskGnr == 0
                        && App.CheckPermission(new[] { App.AppPermission.Location }))
                    {
                        gps = App.GetGpsLocation(false);
                    }
                    if (gps != null)
                    {
                        Items.ReplaceRange(OriginalList.Where(w => (string.IsNullOrWhiteSpace(filteredText) || w.Title.Contains(filteredText, StringComparison.CurrentCultureIgnoreCase))
                                                && (monthPicker == null || (w.ItemDate.Month == monthPicker.currentDate.Month && w.ItemDate.Year == monthPicker.currentDate.Year))
                                                && (!selectedFilterDate.HasValue || w.ItemDate.Date >= selectedFilterDate!.Value.Date))
                                                .OrderBy(o => gpsTools.Distance2Postition(gps.lat, gps.lng, o.Latitude, o.Longitude)));
                    }
                    else
                    {
                        Items.ReplaceRange(OriginalList.Where(w => (string.IsNullOrWhiteSpace(filteredText) || w.Title.Contains(filteredText, StringComparison.CurrentCultureIgnoreCase))
                                                && (monthPicker == null || (w.ItemDate.Month == monthPicker.currentDate.Month && w.ItemDate.Year == monthPicker.currentDate.Year))
                                                && (!selectedFilterDate.HasValue || w.ItemDate.Date >= selectedFilterDate!.Value.Date)));
                    }
                    break;
                case FilterSortType.Datum:
                    Items.ReplaceRange(OriginalList.Where(w => (string.IsNullOrWhiteSpace(filteredText) || w.Title.Contains(filteredText, StringComparison.CurrentCultureIgnoreCase))
                                            && (monthPicker == null || (w.ItemDate.Month == monthPicker.currentDate.Month && w.ItemDate.Year == monthPicker.currentDate.Year))
                                            && (!selectedFilterDate.HasValue || w.ItemDate.Date >= selectedFilterDate!.Value.Date))
                            .OrderByDescending(o => o.ItemDate)
                            .ThenBy(o => o.Title));
                    break;
                case FilterSortType.Alphabeth:
                    Items.ReplaceRange(OriginalList.Where(w => (string.IsNullOrWhiteSpace(filteredText) || w.Title.Contains(filteredText, StringComparison.CurrentCultureIgnoreCase))
                                            && (monthPicker == null || (w.ItemDate.Month == monthPicker.currentDate.Month && w.ItemDate.Year == monthPicker.currentDate.Year))
                                            && (!selectedFilterDate.HasValue || w.ItemDate.Date >= selectedFilterDate!.Value.Date))
                            .OrderBy(o => o.Title)
                            .ThenByDescending(o => o.ItemDate));
                    break;
                case FilterSortType.ReverseAlphabeth:
                    Items.ReplaceRange(OriginalList.Where(w => (string.IsNullOrWhiteSpace(filteredText) || w.Title.Contains(filteredText, StringComparison.CurrentCultureIgnoreCase))
                                            && (monthPicker == null || (w.ItemDate.Month == monthPicker.currentDate.Month && w.ItemDate.Year == monthPicker.currentDate.Year))
                                            && (!selectedFilterDate.HasValue || w.ItemDate.Date >= selectedFilterDate!.Value.Date))
                            .OrderByDescending(o => o.Title)
                            .ThenByDescending(o => o.ItemDate));
                    break;
            }

            RefreshCalender();
            if (usedForGrouping && !isDXGrouping)
            {
                List<groupItem> OriginalGroupList = new List<groupItem>();

                Items.Where(w => !w.ShowOnlyInKalender)
                     .GroupBy(g => g.ItemDate.Date).OrderBy(o => o.Key.Date).ToList()
                     .ForEach(f =>
                     {
                         var group = new groupItem(f.FirstOrDefault().ItemDate.ToString("dddd, d. MMMM yyyy", System.Globalization.CultureInfo.CurrentCulture));
                         group.AddRange(f, NotifyCollectionChangedAction.Add);
                         OriginalGroupList.Add(group);
                     });

                GroupItems.ReplaceRange(OriginalGroupList);
            }

            UpdateTrefferAnzeigenLabel();
        }

        private void RefreshCalender()
        {
            if (calendar != null)
            {
                calendar.AppointmentsSource = null;
                CalenderAppointments.Clear();

                calendar.SelectedDate = null;
                calendar.MinimumDateTime = monthPicker == null ? new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1) : monthPicker.dates.FirstOrDefault();
                calendar.MaximumDateTime = monthPicker == null ? new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(12).AddMinutes(-1) : monthPicker.dates.LastOrDefault().AddMonths(1).AddMinutes(-1);

                Appointments.ReplaceRange(Items);

                if (Appointments.Any())
                {
                    foreach (var item in Appointments.GroupBy(g => g.ItemDate.Date))
                    {
                        CalenderAppointments.AddRange(Items.Where(w => w.ItemDate.Date == item.Key.Date).Take(4), System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                    }
                }
                
                calendar.AppointmentsSource = CalenderAppointments;

                calendar.SelectedDate = Items.FirstOrDefault()?.ItemDate;
                calendar.DisplayDate = monthPicker == null ? new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1) : monthPicker.currentDate;
            }
        }
        
        private void UpdateTrefferAnzeigenLabel()
        {
            if (btnShowResults != null)
                btnShowResults.buttonLabel.Text = Items.Count + " " + AppResourceTexts.lblTrefferAnzeigen;

            if (filterButtonFilter != null && filters != null && filters.Any())
            {
                bool isFiltered = false;
                foreach (var filter in filters)
                {
                    if (filter.GetType() == typeof(TorreviaFilterCombo))
                    {
                        if (((TorreviaFilterCombo)filter).SelectedItem.ValueAsInt > 0)
                        {
                            isFiltered = true;
                        }
                        else if (((TorreviaFilterCombo)filter).SelectedItem.Value is string && !string.IsNullOrEmpty((string)((TorreviaFilterCombo)filter).SelectedItem.Value))
                        {
                            isFiltered = true;
                        }
                    }
                    else if (filter.GetType() == typeof(TorreviaFilterDate))
                    {
                        if (((TorreviaFilterDate)filter).SelectedDate.HasValue)
                        {
                            isFiltered = true;
                        }
                    }
                }

                filterButtonFilter.FaIcon = isFiltered ? FontAwesome.FAFilterCircleXMark : FontAwesome.FAFilter;
            }
        }

        private void SubmitMultiFilter()
        {
            HidePinInfo();
            if (slMap.IsVisible) SwitchToMap();

            OnSwitchContent(null, new LoadBottomFilterSheetEventArgs());
        }
        private void ResetMultiFilter()
        {
            FilterList();
            HidePinInfo();
            if (slMap.IsVisible) SwitchToMap();
        }
        private void SubmitSortFilter()
        {
            if (tempSortFilter != currentSortFilter)
            {
                currentSortFilter = tempSortFilter;
                FilterList();
            }

            OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs());
        }
        private void ResetSortFilter(TorreviaSortFilter sortFilter)
        {
            currentSortFilter = tempSortFilter = default;

            bool refreshList = false;
            var divs = ((VerticalStackLayout)sortFilter.Content).Children.Where(w => w.GetType() == typeof(TorreviaSortFilterGrid));
            foreach (var div in divs)
            {
                if (((TorreviaSortFilterGrid)div).SetSelected(currentSortFilter))
                    refreshList = true;
            }
            if (refreshList) FilterList();
        }

        #endregion

        #region Options

        private void SetListLayout(int gnr, int layoutTypId)
        {
            if (App.KioskGnr == 0)
            {
                var type = GetType();
                if (type == typeof(veranstaltungListView) || type == typeof(eventmarktListView))
                {
                    SqlDatabase.setSetting(gnr, userSetting.SettingType.VALastListLayout, layoutTypId);
                }
                else if (type == typeof(kalenderListView) || type == typeof(kalenderTermineView))
                {
                    SqlDatabase.setSetting(gnr, userSetting.SettingType.KalLastListLayout, layoutTypId);
                }
            }
        }
        private int GetListLayout(int gnr)
        {
            var type = GetType();
            if (type == typeof(veranstaltungListView) || type == typeof(eventmarktListView))
            {
                return SqlDatabase.getSetting<int>(gnr, userSetting.SettingType.VALastListLayout, int.MinValue);
            }
            else if (type == typeof(kalenderListView))
            {
                return SqlDatabase.getSetting<int>(gnr, userSetting.SettingType.KalLastListLayout, int.MinValue);
            }
            return int.MinValue;
        }

        #endregion
        #region Umschalten

        private void ShowList()
        {
            slList.TranslationX = 0;
            slList.IsVisible = true;

            slMap.IsVisible = false;
            slMap.TranslationX = -LayoutDimensions.Instance.appContainerOutOfBounds;

            if (slKalenderView != null)
            {
                slKalenderView.IsVisible = false;
                slKalenderView.TranslationX = -LayoutDimensions.Instance.appContainerOutOfBounds;
            }
        }
        protected void ShowKalender()
        {
            if (slKalenderView != null)
            {
                slKalenderView.TranslationX = 0;
                slKalenderView.IsVisible = true;
            }

            slList.IsVisible = false;
            slList.TranslationX = -LayoutDimensions.Instance.appContainerOutOfBounds;

            slMap.IsVisible = false;
            slMap.TranslationX = -LayoutDimensions.Instance.appContainerOutOfBounds;
        }
        public void ShowMap()
        {
            slList.IsVisible = false;
            slList.TranslationX = -LayoutDimensions.Instance.appContainerOutOfBounds;

            if (slKalenderView != null)
            {
                slKalenderView.IsVisible = false;
                slKalenderView.TranslationX = -LayoutDimensions.Instance.appContainerOutOfBounds;
            }

            slMap.TranslationX = 0;
            slMap.IsVisible = true;
        }

        #endregion
        #region MapView

        public void AddMap(MapView mv)
        {
            Map = mv;

            var grd = new Grid() { RowDefinitions = { new Microsoft.Maui.Controls.RowDefinition { Height = GridLength.Star }, new Microsoft.Maui.Controls.RowDefinition { Height = GridLength.Auto } }, ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } }, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
            grd.Add(Map, 0, 0);

            sPinInfo = new StackLayout() { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, TranslationY = -LayoutDimensions.Instance.reduzeFaktor * 10 };
            grd.Add(sPinInfo, 0, 1);

            slMap.Children.Add(grd);

            Map.Content.VerticalOptions = LayoutOptions.FillAndExpand;
        }

        private bool SwitchToMap()
        {
            var mvd = GetMapPins();
            // The first time, MainPage gives the list its map (ListMap) and shows it with the pins.
            if (Map == null)
            {
                if (mvd == null || mvd.Pins == null || !mvd.Pins.Any())
                    return false;
                _ = WaitForCellsToRender(mvd);
                return true;
            }
            Task.Factory.StartNew(async () =>
            {
                if (Map.IsInitialized == false)
                {
                    await Task.Delay(10);
                    Map.InitMapPage();
                }

                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    ShowMap();
                    Map.OnSizeAllocated(Map.Width, Map.Height);
                    Map.Process(mvd);
                });
            });
            return true;
        }
        private mapViewData GetMapPins()
        {
            var mvd = getOnMapClickData();
            if (mvd != null)
            {
                if (mvd.Pins != null && mvd.Pins.Any())
                {
                    mvd.Pins = mvd.Pins.Where(w => Items.Any(a => a.Title.Equals(w.PinTitle) || (w.PinIconDesc != null && a.Title.Equals(w.PinIconDesc)))).ToList();
                }
                if (mvd.Route != null && mvd.Route.Any())
                {
                    mvd.Route = mvd.Route.Where(w => Items.Any(a => a.Title.Equals(w.PinTitle) || (w.PinIconDesc != null && a.Title.Equals(w.PinIconDesc)))).ToList();
                }

            }

            return mvd;
        }
        public void HidePinInfo()
        {
            if (sPinInfo != null && sPinInfo.Children != null)
            {
                sPinInfo.Children.Clear();
            }
        }

        #endregion
    }
}
