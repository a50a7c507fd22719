/*
 * Two read-only list views show a gem card's bookings and its transaction history for the customer
 * and identification IDs kept in local settings. Each view reads both IDs once in its constructor.
 * When its list loads, it fetches one page of up to 100 records from the card service and turns
 * each JSON record into a list item. The items are sorted newest first, stored in OriginalList,
 * and then added to the visible Items on the main thread. Screenshots are allowed while a view is
 * open and blocked again on back navigation or when the view disappears.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Views
{
    public class gemCardBookingsListView : MasterListView
    {
        /// <summary>
        /// Read once at construction from the settings stored under the instance's Gnr, so a later
        /// settings change is not picked up by an existing view.
        /// </summary>
        private string customerId;
        private string identificationId;

        public gemCardBookingsListView() : base(true, true, null, MasterListView.eListImageTyp.Standard)
        {
            // Allow screenshots on open; OnBackButtonPressed and OnViewDisappeared block them
            // again when the user leaves.
            App.AllowScreenshot?.Invoke(true);
            // Hides the back image only when the base view has created one.
            if (imgBack != null)
                imgBack.IsVisible = false;
            customerId = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardCustomerId, null);
            identificationId = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardIdentificationId, null);
        }

        /// <summary>
        /// Returning undefined maps a tapped booking to no card-service function.
        /// </summary>
        protected override Gem2GoFunktion ItemTappedFunction()
        {
            return QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.undefined;
        }

		/// <summary>
		/// Blocks on the card service call via .Result, so this must run off the UI thread; only
		/// the control and list updates are marshalled to the main thread.
		/// </summary>
		protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // Turns off row selection, which matches taps having no function.
            MainThread.BeginInvokeOnMainThread(() => collectionViewList.SelectionMode = SelectionMode.None);
            // Requests only the first page (page=0) with a page size of 100, so any bookings
            // beyond 100 are not shown.
            var bookings = Tools.GemCardApiInstance.getJson<List<Json.jsonGemcardBooking>>($"secure/customers/{customerId}/identifications/{identificationId}/bookings?page=0&size=100", 0).Result;
            // A null or empty result adds nothing, and the list keeps whatever it already holds.
            if (bookings != null && bookings.Count > 0)
            {
                var datas = new List<gemcardBookItem>();
                foreach(var booking in bookings)
                {
                    gemcardBookItem bookItem = new gemcardBookItem();
                    // Each item is filled from its JSON record under the connection's Gnr, with
                    // the flag passed as true.
                    bookItem.loadFromJson(connection.Gnr, true, booking);
                    datas.Add(bookItem);
                }
                // Sorts newest first: bookings dated the 1st, 3rd and 2nd are shown as 3rd, 2nd,
                // 1st.
                datas = datas.OrderByDescending(o => o.Datum).ToList();
                // The items go into OriginalList first, and the UI update then copies that whole
                // list into Items in one Add notification.
                OriginalList.AddRange(datas);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                });
            }
        }

        protected override DataTemplate GetTemplate()
        {
            // Uses the same template arguments as the history view, so both lists look alike.
            return templates.BasicListTemplate(true, false, false, false, false, false, true);
        }

        public override bool OnBackButtonPressed()
        {
            App.AllowScreenshot?.Invoke(false);
            return base.OnBackButtonPressed();
        }

        public override async Task OnViewDisappeared()
        {
            App.AllowScreenshot?.Invoke(false);
            await base.OnViewDisappeared();
        }
    }

    /// <summary>
    /// Works like the bookings view, but it reads the transactions endpoint and builds history
    /// items instead of booking items.
    /// </summary>
    public class gemCardHistoryListView : MasterListView
    {
        private string customerId;
        private string identificationId;

        public gemCardHistoryListView() : base(true, true, null, MasterListView.eListImageTyp.Standard)
        {
            App.AllowScreenshot?.Invoke(true);
            if (imgBack != null)
                imgBack.IsVisible = false;
            customerId = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardCustomerId, null);
            identificationId = SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.GemCardIdentificationId, null);
        }

        protected override Gem2GoFunktion ItemTappedFunction()
        {
            return QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.undefined;
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            MainThread.BeginInvokeOnMainThread(() => collectionViewList.SelectionMode = SelectionMode.None);
            // Uses the same single-page limit of 100 as the bookings request, so older
            // transactions beyond that are not listed.
            var histories = Tools.GemCardApiInstance.getJson<List<Json.jsonGemcardHistory>>($"secure/customers/{customerId}/identifications/{identificationId}/transactions?page=0&size=100", 0).Result;
            if (histories != null && histories.Count > 0)
            {
                var datas = new List<gemcardHistoryItem>();
                foreach (var history in histories)
                {
                    gemcardHistoryItem historyItem = new gemcardHistoryItem();
                    historyItem.loadFromJson(connection.Gnr, true, history);
                    datas.Add(historyItem);
                }
                // Sorts newest transactions first by Datum, the same as the bookings list.
                datas = datas.OrderByDescending(o => o.Datum).ToList();
                OriginalList.AddRange(datas);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                });
            }
        }

        protected override DataTemplate GetTemplate()
        {
            return templates.BasicListTemplate(true, false, false, false, false, false, true);
        }

        public override bool OnBackButtonPressed()
        {
            // Blocks screenshots again before the base back handling runs.
            App.AllowScreenshot?.Invoke(false);
            return base.OnBackButtonPressed();
        }

        public override async Task OnViewDisappeared()
        {
            App.AllowScreenshot?.Invoke(false);
            await base.OnViewDisappeared();
        }
    }
}
