// Stand-in of DevExpress.Maui.CollectionView: DXCollectionView on MAUI's CollectionView, grouping a flat list by a field.
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using DevExpress.Maui.Core;

namespace DevExpress.Maui.CollectionView
{
    /// <summary>Where ScrollTo puts the item.</summary>
    public enum DXScrollToPosition { MakeVisible, Start, Middle, End }
    public enum LayoutOrientation { Vertical, Horizontal }

    /// <summary>Groups the items of a flat ItemsSource by the value of one field.</summary>
    public class GroupDescription
    {
        public string FieldName { get; set; }
        public DataGroupInterval GroupInterval { get; set; }
        public DataSortOrder SortOrder { get; set; } = DataSortOrder.Ascending;

        /// <summary>The key of the group an item goes into.</summary>
        internal object GetGroupKey(object item)
        {
            object value = item?.GetType().GetProperty(FieldName)?.GetValue(item);
            switch (GroupInterval)
            {
                case DataGroupInterval.Alphabetical:
                    string s = value?.ToString();
                    return string.IsNullOrEmpty(s) ? string.Empty : s.Substring(0, 1).ToUpper(CultureInfo.CurrentCulture);
                case DataGroupInterval.Date:
                    return value is DateTime d ? d.Date : value;
                default:
                    return value;
            }
        }
    }

    /// <summary>One group of a grouped DXCollectionView: its key and its items.</summary>
    public class DXCollectionViewGroup : List<object>
    {
        public DXCollectionViewGroup(object key, IEnumerable<object> items) : base(items) { Key = key; }
        public object Key { get; }
        /// <summary>The key, as the group header template binds it.</summary>
        public object Value => Key;
        public override string ToString() => Key is DateTime d ? d.ToString("d", CultureInfo.CurrentCulture) : Key?.ToString();
    }

    /// <summary>Raised after the selection changed; the view's SelectedItem holds the new one.</summary>
    public class CollectionViewSelectionChangedEventArgs : EventArgs
    {
    }

    public class DXCollectionViewScrolledEventArgs : EventArgs
    {
        public DXCollectionViewScrolledEventArgs(double offset) => Offset = offset;
        /// <summary>Scroll position along the list direction.</summary>
        public double Offset { get; }
    }

    /// <summary>
    /// A CollectionView that takes a flat ItemsSource and, when GroupDescription is set, shows it grouped
    /// by that field; raises its own selection and scroll events.
    /// </summary>
    public class DXCollectionView : Microsoft.Maui.Controls.CollectionView
    {
        public static readonly BindableProperty IndicatorColorProperty =
            BindableProperty.Create(nameof(IndicatorColor), typeof(Color), typeof(DXCollectionView), null);

        public static readonly BindableProperty IsRefreshingProperty =
            BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(DXCollectionView), false, BindingMode.TwoWay);

        GroupDescription groupDescription;
        IEnumerable flatSource;
        bool settingGroups;
        // The groups last set: MAUI applies a set made while ItemsSource is being set after that set ends, so it must not count as a new flat source.
        IEnumerable groupedSource;

        public DXCollectionView()
        {
            base.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, new CollectionViewSelectionChangedEventArgs());
            base.Scrolled += (s, e) =>
            {
                var offset = Orientation == LayoutOrientation.Horizontal ? e.HorizontalOffset : e.VerticalOffset;
                Scrolled?.Invoke(this, new DXCollectionViewScrolledEventArgs(offset));
            };
        }

        public new event EventHandler<CollectionViewSelectionChangedEventArgs> SelectionChanged;
        public new event EventHandler<DXCollectionViewScrolledEventArgs> Scrolled;

        /// <summary>Raised when the user pulls the list down to reload it.</summary>
        public event EventHandler PullToRefresh;

        public bool IsPullToRefreshEnabled { get; set; }

        /// <summary>Whether the pull indicator may be shown at all.</summary>
        public bool IsPullLayoutEnabled { get; set; } = true;

        /// <summary>True while a pull-to-refresh reload runs; the reloading code sets it back to false.</summary>
        public bool IsRefreshing
        {
            get => (bool)GetValue(IsRefreshingProperty);
            set => SetValue(IsRefreshingProperty, value);
        }

        /// <summary>Keeps the header of the current group at the top while scrolling.</summary>
        public bool AllowFixedGroupHeaders { get; set; }

        public bool IsScrollBarVisible
        {
            get => VerticalScrollBarVisibility != ScrollBarVisibility.Never;
            set => VerticalScrollBarVisibility = HorizontalScrollBarVisibility = value ? ScrollBarVisibility.Default : ScrollBarVisibility.Never;
        }

        /// <summary>The pull-down gesture (as the touch screen delivers it): starts a refresh when enabled.</summary>
        public bool PerformPullToRefresh()
        {
            if (!IsPullToRefreshEnabled || !IsPullLayoutEnabled || IsRefreshing) return false;
            IsRefreshing = true;
            PullToRefresh?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public Color IndicatorColor
        {
            get => (Color)GetValue(IndicatorColorProperty);
            set => SetValue(IndicatorColorProperty, value);
        }

        /// <summary>Whether layout updates of items may cascade; kept for callers, layout is MAUI's.</summary>
        public bool AllowCascadeUpdate { get; set; } = true;

        /// <summary>The list direction.</summary>
        public LayoutOrientation Orientation
        {
            get => ItemsLayout is LinearItemsLayout l && l.Orientation == ItemsLayoutOrientation.Horizontal ? LayoutOrientation.Horizontal : LayoutOrientation.Vertical;
            set => ItemsLayout = new LinearItemsLayout(value == LayoutOrientation.Horizontal ? ItemsLayoutOrientation.Horizontal : ItemsLayoutOrientation.Vertical) { ItemSpacing = ItemSpacing };
        }

        /// <summary>Space between items.</summary>
        public double ItemSpacing
        {
            get => ItemsLayout is LinearItemsLayout l ? l.ItemSpacing : 0;
            set => ItemsLayout = new LinearItemsLayout(Orientation == LayoutOrientation.Horizontal ? ItemsLayoutOrientation.Horizontal : ItemsLayoutOrientation.Vertical) { ItemSpacing = value };
        }

        /// <summary>The grouping of the flat ItemsSource; null shows it ungrouped.</summary>
        public GroupDescription GroupDescription
        {
            get => groupDescription;
            set { groupDescription = value; ApplyGrouping(); }
        }

        /// <summary>Number of data items the view shows.</summary>
        public int VisibleItemCount => (flatSource ?? ItemsSource)?.Cast<object>().Count() ?? 0;

        public void ScrollTo(int itemHandle, DXScrollToPosition position)
        {
            if (itemHandle < 0 || itemHandle >= VisibleItemCount) return;
            var pos = position switch
            {
                DXScrollToPosition.Start => ScrollToPosition.Start,
                DXScrollToPosition.Middle => ScrollToPosition.Center,
                DXScrollToPosition.End => ScrollToPosition.End,
                _ => ScrollToPosition.MakeVisible
            };
            if (groupDescription == null) ScrollTo(itemHandle, -1, pos, false);
            else ScrollTo(flatSource.Cast<object>().ElementAt(itemHandle), null, pos, false);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == ItemsSourceProperty.PropertyName && !settingGroups && !ReferenceEquals(ItemsSource, groupedSource))
            {
                if (flatSource is INotifyCollectionChanged old) old.CollectionChanged -= FlatSourceChanged;
                flatSource = ItemsSource;
                if (flatSource is INotifyCollectionChanged now) now.CollectionChanged += FlatSourceChanged;
                ApplyGrouping();
            }
        }

        void FlatSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (groupDescription != null) ApplyGrouping();
        }

        void ApplyGrouping()
        {
            if (flatSource == null) return;
            settingGroups = true;
            try
            {
                if (groupDescription == null || string.IsNullOrEmpty(groupDescription.FieldName))
                {
                    IsGrouped = false;
                    if (!ReferenceEquals(ItemsSource, flatSource)) ItemsSource = flatSource;
                    return;
                }
                var groups = flatSource.Cast<object>().GroupBy(groupDescription.GetGroupKey)
                    .Select(g => new DXCollectionViewGroup(g.Key, g));
                if (groupDescription.SortOrder == DataSortOrder.Ascending) groups = groups.OrderBy(g => g.Key);
                else if (groupDescription.SortOrder == DataSortOrder.Descending) groups = groups.OrderByDescending(g => g.Key);
                IsGrouped = true;
                ItemsSource = groupedSource = groups.ToList();
            }
            finally { settingGroups = false; }
        }
    }
}
