/*
 * Declares the shared state of an abstract base for list-style views: layout containers, a
 * scheduler, a map view, value converters and several item collections. Concrete subclasses must
 * implement two hooks. One loads list data through a Gem2GoHttpConnection with a ListLoadingData
 * argument. The other supplies the function used when an item is tapped.
 */
using CommunityToolkit.Maui.Views;
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics.Platform;
using Microsoft.Maui.Layouts;
using Newtonsoft.Json;
using SkiaSharp;
using System;
using System.Collections.Generic;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Templates.TorreviaTemplates;
using Ellipse = Microsoft.Maui.Controls.Shapes.Ellipse;
using Microsoft.Maui.Graphics;
using ImageSourceValueConverter = QuaroRix.Converters.ImageSourceValueConverter;
namespace QuaroRix.Views
{
    public abstract partial class MasterListView : ViewContainer
    {
        protected AbsoluteLayout alRootLayout;
        protected ImageSourceValueConverter imageSrcConverter;
        protected ImageSourceValueConverter imageSrcConverterFull;
        protected ListSourceValueConverter listSourceValueConverter;

        /// <summary>
        /// Both sort fields start at FilterSortType.Datum, so the two values agree until code
        /// changes one of them.
        /// </summary>
        protected FilterSortType currentSortFilter = FilterSortType.Datum;
        protected FilterSortType tempSortFilter = FilterSortType.Datum;
        public TorreviaDXCollectionView collectionViewList;
        public VerticalStackLayout slTopBar;
        public AbsoluteLayout alTopBar;
        public StackLayout slHeaderAndList;
        protected StackLayout slBeforeList;
        StackLayout slList, slAfterList;
        StackLayout slKalenderView, slMap;
        protected TextLabel lblHeader;
        Grid gHeader;
        TorreviaNoEntry slNoEntries, slNoEntriesKalender;
        Lottie upsNoEntriesKalender;
        Grid gTopFilter, gTopSubFilter;
        TorreviaFilterButton filterButtonSort, filterButtonFilter;
        protected TorreviaTemplates templates;
        TorreviaIconButton btnShowResults;
        string hnrId;
        double curWidth, curHeight, topHeigth;
        StackLayout sPinInfo;
        VerticalStackLayout pinInfoDetailInfo;

        FontAwesomeIconTextLabel imgBackPinInfo, imgNextPinInfo;
        public MapView Map;
        itemBase selectedPin;
        protected TorreviaMonthPicker monthPicker;
        VerticalStackLayout sCalendar;
        TorreviaCollectionView collectionViewCalendar;
        protected Syncfusion.Maui.Scheduler.SfScheduler calendar;
        protected TorreviaScrollView scrollViewKalender;
        /// <summary>
        /// Both flags start false, so grouping behaviour is off unless later code sets them.
        /// </summary>
        bool usedForGrouping = false, isDXGrouping = false;
        /// <summary>
        /// These auto-properties have no initializer, so each is null until assigned, and their
        /// public setters let outside code replace a whole collection.
        /// </summary>
        public RangeObservableCollection<itemBase> Items { get; set; }
        public RangeObservableCollection<groupItem> GroupItems { get; set; }
        public RangeObservableCollection<itemBase> Appointments { get; set; }

        public RangeObservableCollection<itemBase> CalenderAppointments { get; set; }
        public RangeObservableCollection<itemBase> ItemsKalender { get; set; }
        /// <summary>
        /// The event is null until a handler subscribes, so raising it needs a null check.
        /// </summary>
        public event SwitchListDelegate SwitchList;
        /// <summary>
        /// The private setter means only this class can replace the loader data, while subclasses
        /// can still read it.
        /// </summary>
        protected ListLoadingData _loaderData { get; private set; }

        public bool showMapFilter = false;
        protected FontAwesomeIconTextLabel imgTopRightReminder, imgSearch;
        protected IconImage imgBack;
        /// <summary>
        /// The list starts empty and the counter starts at zero.
        /// </summary>
        private List<ActionBarItem> actionItemsData = new List<ActionBarItem>();
        private int actionBarItems = 0;
        /// <summary>
        /// The nullable type lets "no date" stay distinct from every real DateTime, and the field
        /// starts null.
        /// </summary>
        protected DateTime? selectedFilterDate = null;

        /// <summary>
        /// Each concrete subclass supplies its own data loading through the given connection and
        /// loading data.
        /// </summary>
        protected abstract void loadListData(Gem2GoHttpConnection connection, ListLoadingData data);
        protected abstract Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction();
    }
}
