/*
 * Shows a horizontal strip of tabs above one list whose template and items come from the active
 * tab. That list is either a DevExpress or a MAUI collection view, chosen at construction. The
 * first tab starts active. Tapping a tab goes through SwitchTab, which raises SelectionChanged for
 * a newly chosen tab, recolors all tabs and rebinds the list. Every list binding goes through
 * FilterSubList, which can narrow the items to those whose category filter is selected and toggle
 * a no-entries label. CanGoBack lets a back action return to the first tab.
 */
using DevExpress.Maui.CollectionView;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;

namespace QuaroRix.BelraZo
{
    public class TorreviaTabView : ContentView
    {
        public delegate void SelectionChange(object sender, ItemTappedEventArgs e);

        /// <summary>
        /// Each tab is itself enumerated as the list's items. IsOn marks the active tab, which
        /// SwitchTab, FilterListByKategorieFilterItem and CanGoBack look up.
        /// </summary>
        public List<groupTabItem> groupItems;
        private TorreviaCollectionView collectionViewTabs;
        /// <summary>
        /// Only one of this and subCollectionView is created; the other stays null, and later code
        /// picks its branch by testing this field for null.
        /// </summary>
        private TorreviaDXCollectionView subCollectionViewDX;
        private TorreviaCollectionView subCollectionView;
        /// <summary>
        /// Created only when groupItems has entries, which is why FilterSubList checks it for null.
        /// </summary>
        private TorreviaNoEntry slNoEntries;
        private bool enableBackHistory;
        private bool canFilterByKategorieFilterItem;

        /// <summary>
        /// Only its emptiness is read: an empty list turns filtering off in FilterSubList.
        /// </summary>
        private List<TorreviaFilterObjTemplate> filterItems = new();

        public event SelectionChange SelectionChanged;

        public TorreviaTabView(List<groupTabItem> groupItems, bool useMargin = true, bool useHorizontalLayout = false, bool hasSpecialHeight = false, bool useDXcollectionView = false, bool enableBackHistory = false, bool canFilterByKategorieFilterItem = false)
        {
            var useDX = useDXcollectionView;

            this.groupItems = groupItems;
            this.enableBackHistory = enableBackHistory;
            this.canFilterByKategorieFilterItem = canFilterByKategorieFilterItem;

            var sl = new VerticalStackLayout();
            if (useDX)
            {
                subCollectionViewDX = new TorreviaDXCollectionView
                {
                    ItemsLayout = new LinearItemsLayout(useHorizontalLayout ? ItemsLayoutOrientation.Horizontal : ItemsLayoutOrientation.Vertical)
                };
            }
            else
            {
                subCollectionView = new TorreviaCollectionView
                {
                    ItemsLayout = new LinearItemsLayout(useHorizontalLayout ? ItemsLayoutOrientation.Horizontal : ItemsLayoutOrientation.Vertical)
                };
            }
            // Marks the first tab active in the secondary color and the rest inactive, matching
            // the list that is bound below to groupItems[0].
            if (groupItems != null)
            {
                int i = 0;
                foreach (var item in groupItems)
                {
                    if (i == 0)
                    {
                        item.TextColor = ThemeColor.Instance.ColorSecondary;
                        item.EnableColor = ThemeColor.Instance.ColorSecondary;
                        item.IsOn = true;
                    }
                    else
                    {
                        item.TextColor = ThemeColor.Instance.ColorBody1Dark;
                        item.EnableColor = Colors.Transparent;
                        item.IsOn = false;
                    }
                    i++;
                }
            }

            collectionViewTabs = new TorreviaCollectionView
            {
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal),
            };
            // A OneTime binding, so the strip takes the list once and does not pick up tabs added
            // to groupItems later.
            collectionViewTabs.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = groupItems, Mode = BindingMode.OneTime });
            collectionViewTabs.BackgroundColor = Colors.Transparent;
            if (useMargin) { collectionViewTabs.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0); }
            // Twice the header font size plus spacing, e.g. font 16 and spacing 12 give a height
            // of 44.
            collectionViewTabs.HeightRequest = (int)((LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTabViewHeader).FontSize * 2) + LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12));
            collectionViewTabs.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - collectionViewTabs.Margin.HorizontalThickness;
            collectionViewTabs.HorizontalOptions = LayoutOptions.Start;
            // Clearing SelectedItem at once lets the same tab be tapped again. Clearing it raises
            // this event again with a null selection, which the outer check ignores.
            collectionViewTabs.SelectionChanged += (s, e) =>
            {
                if (collectionViewTabs.SelectedItem != null)
                {
                    groupTabItem gItem = null;
                    if (collectionViewTabs.SelectedItem.GetType() == typeof(groupTabItem))
                    {
                        gItem = (groupTabItem)collectionViewTabs.SelectedItem;
                    }
                    collectionViewTabs.SelectedItem = null;
                    if (gItem != null)
                    {
                        SwitchTab(gItem);
                    }
                }
            };
            var templates = new TorreviaTemplates();
            collectionViewTabs.ItemTemplate = templates.TabTemplate();


            // With a null or empty groupItems, Content is never set and the view stays empty.
            if (groupItems != null && groupItems.Any())
            {
                sl.Children.Add(collectionViewTabs);

                if (useDX)
                {
                    // Visibility follows whether the first tab has a template. slNoEntries does
                    // not exist yet, so FilterSubList cannot change it here.
                    subCollectionViewDX.IsVisible = groupItems[0].Template != null;
                    subCollectionViewDX.ItemTemplate = groupItems[0].Template;
                    subCollectionViewDX.SetBinding(DXCollectionView.ItemsSourceProperty, new Binding { Source = FilterSubList(groupItems[0]), Mode = BindingMode.OneTime });
                    // Starts from the container height and subtracts the tab strip. It also
                    // subtracts the bottom bar in portrait, 5 in kiosk landscape or 0 in other
                    // landscape, plus the top bar unless in kiosk landscape. E.g. in portrait: 800
                    // - 44 - 56 - 48 = 652.
                    subCollectionViewDX.MaximumHeightRequest = (int)(LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - collectionViewTabs.HeightRequest - (LayoutDimensions.Instance.isLandscape ? LayoutDimensions.Instance.isKioskLandscape ? 5 : 0 : LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar)) - (LayoutDimensions.Instance.isKioskLandscape ? 0 : LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar)));

                    sl.Children.Add(subCollectionViewDX);
                }
                else
                {
                    subCollectionView.IsVisible = groupItems[0].Template != null;
                    subCollectionView.ItemTemplate = groupItems[0].Template;
                    subCollectionView.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = FilterSubList(groupItems[0]), Mode = BindingMode.OneTime });
                    if (DeviceInfo.Platform == DevicePlatform.iOS & hasSpecialHeight) { subCollectionView.HeightRequest = (int)((LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidReactionBadge).FontSize * 3) + LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)); }
                    // Vertical lists are capped at the container height; horizontal ones get no
                    // cap.
                    if (!useHorizontalLayout) { subCollectionView.MaximumHeightRequest = (int)LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor; }
                    sl.Children.Add(subCollectionView);
                }

                slNoEntries = new TorreviaNoEntry(AppResourceTexts.lblNoEntries)
                {
                    IsVisible = false,
                    Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0),
                };
                sl.Children.Add(slNoEntries);

                Content = sl;
            }
        }

        /// <summary>
        /// Stores the filter list and rebinds only the active tab. This happens only when filtering
        /// was enabled at construction and that tab has a template; other tabs use the stored list
        /// when they are next switched to.
        /// </summary>
        public void FilterListByKategorieFilterItem(List<TorreviaFilterObjTemplate> filterItems)
        {
            if (canFilterByKategorieFilterItem && groupItems != null)
            {
                this.filterItems = filterItems;
                var switchItem = groupItems.FirstOrDefault(x => x.IsOn);
                if (switchItem != null && switchItem.Template != null)
                {
                    if (subCollectionViewDX != null)
                    {
                        subCollectionViewDX.SetBinding(DXCollectionView.ItemsSourceProperty, new Binding { Source = FilterSubList(switchItem), Mode = BindingMode.OneTime });
                    }
                    else
                    {
                        subCollectionView.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = FilterSubList(switchItem), Mode = BindingMode.OneTime });
                    }
                }
            }
        }

        public void SwitchTab(groupTabItem gItem)
        {
            if (gItem != null)
            {
                // The event fires only when the tab was not already active, so tapping the current
                // tab again refreshes it without notifying listeners.
                if (!gItem.IsOn)
                {
                    OnSelectionChanged(this, new ItemTappedEventArgs(gItem, gItem, 0));
                }

                // switch tab color
                foreach (var item in groupItems)
                {
                    if (item == gItem)
                    {
                        item.TextColor = ThemeColor.Instance.ColorSecondary;
                        item.EnableColor = ThemeColor.Instance.ColorSecondary;
                        item.IsOn = true;
                    }
                    else
                    {
                        item.TextColor = ThemeColor.Instance.ColorBody1Dark;
                        item.EnableColor = Colors.Transparent;
                        item.IsOn = false;
                    }
                }

                // switch tab content
                var template = gItem.Template;
                // Visibility is set from the template first. FilterSubList, which runs while the
                // binding is built, may then hide the list again when filtering leaves no items.
                if (subCollectionViewDX != null)
                {
                    subCollectionViewDX.IsVisible = template != null;
                    if (template != null && template != subCollectionViewDX.ItemTemplate)
                    {
                        subCollectionViewDX.ItemTemplate = template;
                    }
                    subCollectionViewDX.SetBinding(DXCollectionView.ItemsSourceProperty, new Binding { Source = FilterSubList(gItem), Mode = BindingMode.OneTime });
                }
                else
                {
                    subCollectionView.IsVisible = template != null;
                    if (template != null && template != subCollectionView.ItemTemplate)
                    {
                        subCollectionView.ItemTemplate = template;
                    }
                    subCollectionView.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = FilterSubList(gItem), Mode = BindingMode.OneTime });
                }
            }
        }

        /// <summary>
        /// Returns true after handling a back step: it moves from a later tab to the first one and
        /// scrolls the strip back to its start. Returns false when back history is off, no tab is
        /// active or the first tab is already active, leaving the back action to the caller.
        /// </summary>
        public bool CanGoBack()
        {
            if (enableBackHistory && groupItems != null)
            {
                if (groupItems.Any(a => a.IsOn))
                {
                    if (groupItems.IndexOf(groupItems.FirstOrDefault(f => f.IsOn)) > 0)
                    {
                        SwitchTab(groupItems[0]);
                        if (collectionViewTabs != null)
                        { 
                            collectionViewTabs.ScrollTo(0, -1, ScrollToPosition.Start, true);
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        private void OnSelectionChanged(object s, ItemTappedEventArgs e)
        {
            SelectionChanged?.Invoke(s, e);
        }

        /// <summary>
        /// Filtering applies only when the view allows it, the tab allows it and filterItems is not
        /// empty; only items whose KategorieFilterItem is selected then remain. E.g. 5 items with 2
        /// selected give 2. With none selected and ShowEmptyLabel set, the list is hidden and
        /// slNoEntries is shown.
        /// </summary>
        private List<itemBase> FilterSubList(groupTabItem gItem)
        {
            if (canFilterByKategorieFilterItem && gItem.CanFilter && filterItems.Any())
            {
                var list = gItem.Where(w => w.KategorieFilterItem != null && w.KategorieFilterItem.IsSelected).ToList();
                if (gItem.ShowEmptyLabel && slNoEntries is not null)
                {
                    if (subCollectionViewDX != null)
                    {
                        subCollectionViewDX.IsVisible = list.Count != 0;
                        slNoEntries.IsVisible = !subCollectionViewDX.IsVisible;
                    }
                    else
                    {
                        subCollectionView.IsVisible = list.Count != 0;
                        slNoEntries.IsVisible = !subCollectionView.IsVisible;
                    }
                }
                return list;
            }
            // The unfiltered path hides the no-entries label and returns every item of the tab.
            if (slNoEntries is not null)
            {
                slNoEntries.IsVisible = false;
            }
            return gItem.ToList();
        }
    }
}
