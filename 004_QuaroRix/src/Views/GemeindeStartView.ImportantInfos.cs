/*
 * Builds the start page's "most important" carousel from pinned feed items and waste-calendar
 * entries, handles taps on start page items, stores quicklinks and builds the header image
 * template. LoadMostImportantInfos collects the items, builds a CarouselView with an IndicatorView
 * and swaps it into slMostImportant on the main thread. The street list in strassenListe is kept
 * once loaded. DoSwitchContent picks its action from the tapped item's exact runtime type:
 * navigation, quicklink handling or tab filtering. AddQuickLink rewrites the stored quicklinks,
 * re-inits them and raises a refresh event. OnSizeAllocated keeps collectionViewList sized to the
 * view.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Alerts;
using Syncfusion.Maui.ProgressBar;
using Microsoft.Maui.Devices;
using Microsoft.Maui.ApplicationModel;
using Newtonsoft.Json;
using QuaroRix.Data;
using QuaroRix.BelraZo;
using QuaroRix.Json;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Templates;
using QuaroRix.Converters;
using DevExpress.Maui.CollectionView;
using ZXing;
using ZXing.Net.Maui;
using ZXing.Net.Maui.Controls;
using BarcodeScanning;

namespace QuaroRix.Views;

public partial class GemeindeStartView : ViewContainer
{
    /// <summary>
    /// Collects the items in a fixed order: pinned feed items, then sorted waste-calendar entries,
    /// then an optional waste card. It only builds UI when gnr is the current connection's. The
    /// only value it returns is true.
    /// </summary>
    public async Task<bool> LoadMostImportantInfos(bool fromCache, int gnr, VerticalStackLayout sl)
    {
        List<itemBase> mostImportantInfoItems = new();

        // A null layout keeps the one stored by an earlier call, so a refresh can pass null and
        // still replace the carousel there.
        if (sl != null)
        {
            slMostImportant = sl;
        }

        List<kalenderItem> sqlkalenderItems = new();

        // MuellkalenderStrassenlist
        bool hasMuellKalender = App.KioskGnr == 0 && Tools.instanceMenuItems.Any(a => a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist);
        // The waste part runs only outside kiosk mode (KioskGnr 0) and when a menu tile has the
        // street-list function. Only then are the user's waste settings read for the current Gnr.
        var muellSettings = hasMuellKalender ? SqlDatabase.gemeindeMuellSettingList(connection.Gnr) : null;
        if (hasMuellKalender && muellSettings != null && muellSettings.Any())
        {
            // The street list is fetched only while the field is null, so later calls reuse it.
            // fromCache chooses a cache-only read over a normal fetch.
            if(strassenListe == null)
            {
                if(fromCache)
                {
                    strassenListe = await connection.getDataListFromCacheOnly<jsonMuellkalenderStrassen>(Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist.ToString());
                }
                else
                {
                    strassenListe = await connection.getDataList<jsonMuellkalenderStrassen>(Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist.ToString());
                }
            }

            if (strassenListe != null)
            {
                List<Task> loadMuellkalenderStrassen = new();
                // Each waste subscription is converted on its own thread-pool task; the third
                // argument true is passed for every one.
                foreach (userMuellSettings userMuellSettingItem in muellSettings)
                {
                    // sql
                    loadMuellkalenderStrassen.Add(Task.Run(async () =>
                    {
                        var fromSql = Tools.SaveAbfallkalenderAbosToSQL(userMuellSettingItem, strassenListe, true);
                        // The shared result list is not thread-safe, so each task appends its
                        // entries under a lock on it.
                        lock (sqlkalenderItems)
                        {
                            sqlkalenderItems.AddRange(fromSql);
                        }
                    }));
                }
                // Task.WaitAll blocks this method until every conversion has finished. A failing
                // task surfaces here as an AggregateException.
                Task.WaitAll([.. loadMuellkalenderStrassen]);
            }
        }

        // Veranstaltungen
        try
        {
            // Only pinned items qualify that are not Störer, light dummies or duplicates. If one
            // item throws, the items already added stay and the rest of the feed is skipped; the
            // error is logged.
            foreach (var f in Tools.feedItems.Where(w => w.Pin && !w.IsStörer && !w.LightDummy && !w.IsDublicate))
            {
                f.LoadDetail();
                mostImportantInfoItems.Add(f);
            }
        }
        catch (Exception e)
        {
            Logger.Log?.Invoke("MostImportantInfos Feed: " + e.ToString());
        }

        // Müllkalender
        if (sqlkalenderItems.Any())
        {
            // Calendar entries go after the feed items, ordered by begin date, then bez, street
            // and house number.
            mostImportantInfoItems.AddRange(sqlkalenderItems.OrderBy(o => o.BeginnDate).ThenBy(t => t.bez).ThenBy(t => t.Strasse).ThenBy(t => t.Hnr));
        }

        // Müll wenn keine Straßen vorhanden
        if (hasMuellKalender)
        {
            // With no waste subscriptions, a setup card is added. With subscriptions, a "view"
            // card goes last, but only when the list already holds feed or calendar items.
            if (muellSettings == null || !muellSettings.Any())
            {
                mostImportantInfoItems.Add(new noEntryItem()
                {
                    Foto = FontAwesome.FATrashCan,
                    Bezeichnung = AppResourceTexts.lblMuellImBlick,
                    VorschauText = AppResourceTexts.lblMuellImBlickInfo,
                    LinkText = AppResourceTexts.lblHierEinrichten,
                });
            }
            else if (mostImportantInfoItems.Any())
            {
                mostImportantInfoItems.Add(new noEntryItem()
                {
                    Foto = FontAwesome.FATrashCan,
                    Bezeichnung = AppResourceTexts.lblMuellImBlick,
                    VorschauText = AppResourceTexts.lblMuellImBlickInfo,
                    LinkText = AppResourceTexts.lblAnsehen,
                });
            }
        }

        // For any other gnr the collected items are dropped and no UI is touched.
        if (gnr == connection.Gnr)
        {
            VerticalStackLayout slCarousel = new VerticalStackLayout();
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // On iOS, a width or height change of the carousel stack asks the passed-in layout
                // (not slMostImportant) to recompute its platform size.
                slCarousel.PropertyChanged += (object sender, System.ComponentModel.PropertyChangedEventArgs e) =>
                {
                    if (e.PropertyName == VisualElement.WidthProperty.PropertyName || e.PropertyName == VisualElement.HeightProperty.PropertyName)
                    {
                        // call layout size
                        ResizeMostImportant(sl);
                    }
                };
            }

            if (mostImportantInfoItems.Any())
            {
                slCarousel.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
                slCarousel.Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);

                // The item height is the larger of two estimates: image row and text block.
                // Example: ListImage 100.4 (cut to 100), spacing16 16, arrow 20, Spacing 8 gives
                // 100+32+20+8=160. With header 18 and subtitle 14, n is 32+54+42+18+8=154, so 160
                // stays.
                double height = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) + 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) + LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow).FontSize + LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing);
                double n = 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderFeedKalender).FontSize * 3 + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate).FontSize * 3 + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderFeedKalender).FontSize + LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing);

                if (height < n)
                {
                    height = n;
                }

                // Corner radius 14 is scaled by reduzeFaktor. The stroke color is bound to the
                // theme so it follows theme changes.
                SelveRo bord = new SelveRo()
                {
                    Radius = (CornerRadius)(14 * LayoutDimensions.Instance.reduzeFaktor),
                    Thickness = 1
                };
                bord.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorOutlineStroke)));

                // Feed and calendar templates differ only in the third argument. Both receive the
                // carousel's horizontal padding.
                var kalenderTemplateSelector = new StartseiteKalenderTemplateSelector
                {
                    NoEntryTemplate = templates.NoEntryKalender(),
                    KalenderTemplate = templates.ImportantInfoFeedTemplate(true, slCarousel.Padding.HorizontalThickness, false, false),
                    FeedTemplate = templates.ImportantInfoFeedTemplate(true, slCarousel.Padding.HorizontalThickness, true, false),
                };

                // One collection feeds both the carousel (OneTime binding) and the indicator, so
                // their item counts match.
                RangeObservableCollection<itemBase> infoItems = new(mostImportantInfoItems);
                CarouselView cv = new CarouselView();
                cv.SetBinding(ItemsView.ItemsSourceProperty, new Binding() { Source = infoItems, Mode = BindingMode.OneTime });
                cv.ItemTemplate = kalenderTemplateSelector;
                cv.Position = 0;
                cv.VerticalOptions = LayoutOptions.FillAndExpand;
                cv.HorizontalOptions = LayoutOptions.FillAndExpand;
                cv.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal);
                cv.HeightRequest = height;
                cv.ItemsLayout.ItemSpacing = 0;
                // Mandatory center snapping makes each swipe settle on a single item. Loop is off,
                // so swiping stops at the first and last item.
                cv.ItemsLayout.SnapPointsAlignment = SnapPointsAlignment.Center;
                cv.ItemsLayout.SnapPointsType = SnapPointsType.Mandatory;
                cv.Loop = false;
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    // On iOS the carousel is taken out of the accessibility tree.
                    AutomationProperties.SetIsInAccessibleTree(cv, false);
                }

                IndicatorView indicator = new IndicatorView()
                {
                    HorizontalOptions = LayoutOptions.Center,
                };
                indicator.SetBinding(IndicatorView.SelectedIndicatorColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorPrimary)));
                indicator.SetBinding(IndicatorView.IndicatorColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorGrays400)));
                // Linking the indicator to the carousel makes its selected dot follow the carousel
                // position.
                cv.IndicatorView = indicator;
                indicator.ItemsSource = infoItems;

                bord.Content = cv;

                // add borders
                slCarousel.Children.Add(bord);
                slCarousel.Children.Add(indicator);
            }

            // The layout is changed on the main thread because this method awaits and may continue
            // elsewhere. An empty stack is still added when there are no items. A refresh (no
            // layout given) replaces the carousel in the stored layout.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // most Important
                if (slCarousel != null)
                {
                    // The old content is cleared first, so repeated loads replace the carousel
                    // instead of stacking it. If no layout was ever stored, nothing is shown.
                    slMostImportant?.Clear();
                    slMostImportant?.Add(slCarousel);
                }
            });
        }

        return true;
    }

    /// <summary>
    /// Runs from a PropertyChanged handler. Exceptions are logged and not rethrown, and a null
    /// layout is skipped.
    /// </summary>
    private void ResizeMostImportant(VerticalStackLayout? sl)
    {
        try
        {
            sl?.PlatformSizeChanged();
        }
        catch (Exception ex)
        {
            Logger.Log?.Invoke(ex.ToString());
        }
    }

    /// <summary>
    /// Acts only when the size differs from the last stored one and both sides are positive. Zero
    /// sizes are not stored, so the next real size still applies. Example: 392.4×811.7 gives a list
    /// of 393 by 811.
    /// </summary>
    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        if (curWidth != width || curHeight != height)
        {
            if (width > 0 && height > 0)
            {
                curWidth = width;
                curHeight = height;

                collectionViewList.WidthRequest = (int)Math.Ceiling(width);
                collectionViewList.HeightRequest = (int)height;
                IsClippedToBounds = true;
            }
        }
    }

    /// <summary>
    /// Hides the list while its collection is empty. The sender must be a
    /// RangeObservableCollection&lt;itemBase&gt; for the cast to succeed.
    /// </summary>
    private void Items_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        collectionViewList.IsVisible = ((RangeObservableCollection<itemBase>)sender).Count > 0;
    }

    /// <summary>
    /// Only ItemTappedEventArgs are handled. Type checks compare exact types, so subclasses of the
    /// listed types match none of the branches.
    /// </summary>
    protected virtual void DoSwitchContent(object sender, System.EventArgs e)
    {
        if (e is ItemTappedEventArgs)
        {
            string navTitle = "";
            object oItem = ((ItemTappedEventArgs)e).Item;

            LoadContentEventArgs.SwitchTarget sTarget = LoadContentEventArgs.SwitchTarget.GenericView;
            Gem2GoHttpConnection.Gem2GoFunktion fktn = Gem2GoHttpConnection.Gem2GoFunktion.undefined;
            // Calendar entries always open the kalender function in the generic view.
            if (oItem.GetType() == typeof(kalenderItem))
            {
                fktn = Gem2GoHttpConnection.Gem2GoFunktion.kalender;
                sTarget = LoadContentEventArgs.SwitchTarget.GenericView;
            }
            else if (oItem.GetType() == typeof(feedItem))
            {
                feedItem fItem = (feedItem)oItem;
                fktn = fItem.KachelFunktion;

                // A feed item's menu entry replaces it as the navigation target and supplies the
                // title. Without one, a non-empty external link opens an html view; NEWSADOO items
                // also report a click.
                if (fItem.MenuItem != null)
                {
                    oItem = fItem.MenuItem; // menüeintrag übersteuert Kachelfunktion aus infoItem 
                    navTitle = fItem.MenuItem.Text;
                }
                else if (!string.IsNullOrEmpty(fItem.ExternalLink))
                {
                    fktn = Gem2GoHttpConnection.Gem2GoFunktion.htmlView;
                    oItem = new htmlLinkItem() { Url = fItem.ExternalLink };

                    var onrAsInt = fItem.onrAsInt;
                    if (fItem.Ot == "NEWSADOO")
                    {
                        Tools.TrackNewsadooAction(onrAsInt, fItem.NewsadooObjType, NewsadooTracking.NewsadooAction.click, fItem.ExternalLink);
                    }
                }

                // A tapped Störer is recorded once per onr, in SQL and in memory, and only when
                // the saved list is loaded. Bonuswelt and vereinsmanager get interval 30; all
                // others get 0.
                if (fItem.IsStörer)
                {
                    if (Tools.savedStoererItems != null && !Tools.savedStoererItems.Any(a => a.StoererId == fItem.onrAsInt))
                    {
                        var newStoererItem = new stoererItem()
                        {
                            Gnr = fItem.Gnr,
                            StoererId = fItem.onrAsInt,
                            Viewed = DateTime.UtcNow,
                            Intervall = (fItem.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.bonuswelt || fItem.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.vereinsmanager) ? 30 : 0
                        };
                        SqlDatabase.stoererItemAdd(newStoererItem);

                        if (Tools.savedStoererItems == null)
                        {
                            Tools.savedStoererItems = new List<stoererItem>();
                        }
                        Tools.savedStoererItems.Add(newStoererItem);
                    }
                }
            }
            else if (oItem.GetType() == typeof(menuItem))
            {
                fktn = ((menuItem)oItem).KachelFunktion;
                navTitle = ((menuItem)oItem).Text;
            }

            // Quicklink taps never navigate; the method returns after handling them. The
            // "MoveQuicklinkItemUp" sender moves the item to the front and renumbers from 1.
            // Example: moving C in [A,B,C] gives C=1, A=2, B=3. Any other sender stores the item
            // through AddQuickLink.
            if (oItem.GetType() == typeof(quicklinkItem))
            {
                if (sender != null && sender == "MoveQuicklinkItemUp")
                {
                    // move
                    quicklinkItem m = (quicklinkItem)oItem;

                    QuicklinksSortItems.Remove(m);
                    QuicklinksSortItems.Insert(0, m);
                    for (int i = 0; i < QuicklinksSortItems.Count; i++)
                    {
                        QuicklinksSortItems[i].Position = i + 1;
                    }

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        collectionvQuickLinks?.ScrollTo(0, -1, ScrollToPosition.MakeVisible, true);
                    });
                }
                else
                {
                    quicklinkItem m = (quicklinkItem)oItem;
                    AddQuickLink(m);
                }

                return;
            }
            else if (oItem.GetType() == typeof(groupTabItem))
            {
                // For the tab whose KachelId matches, the start items are rebuilt and the footer
                // appended; that tab is highlighted and every other tab reset.
                groupTabItem tabItem = (groupTabItem)oItem;

                //Ersetzt alle Items durch die Sortierung aus der aktiven Kachel.
                foreach (var item in feedFilterItems)
                {
                    if (item.KachelId == tabItem.KachelId)
                    {
                        // && binds tighter than ||. The int.MinValue tab takes every list item not
                        // hidden from the "all" list; other tabs take items with their Kid. Union
                        // drops duplicates.
                        StartseiteItems.ReplaceRange(startseitenItems.Union(startseitenListItems.Where(w => item.KachelId == int.MinValue && !w.HideInAlleList || w.Kid == item.KachelId)));
                        StartseiteItems.Add(footerItem);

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
            }
            else if (fktn != Gem2GoHttpConnection.Gem2GoFunktion.undefined)
            {
                // Navigates only when a function was found. The item passed on may be the menu
                // entry or the html link item that replaced the tapped item.
                OnSwitchContent(sender, new LoadContentEventArgs()
                {
                    Target = sTarget,
                    TargetFunktion = fktn,
                    SourceItemData = (itemBase)oItem,
                    SenderItem = (itemBase)oItem,
                    Header = navTitle
                });
            }
        }
    }

    /// <summary>
    /// Rebuilds the stored quicklinks with the new one first. Entries with the same KachelId are
    /// dropped, every stored row is deleted, and up to the maximum are written back with positions
    /// from 1. Example: stored X(1), Y(2), adding Y with max 3 stores Y=1, X=2.
    /// </summary>
    private void AddQuickLink(quicklinkItem quickLinkToAdd)
    {
        if (quickLinkToAdd == null)
        {
            return;
        }

        var list = SqlDatabase.quicklinkObjektGetList(connection.Gnr) ?? new List<quicklinkItem>();
        var sortedItems = list.OrderBy(x => x.Position).Where(x => x != null && x.KachelId != quickLinkToAdd.KachelId).ToList();

        sortedItems.Insert(0, new quicklinkItem() { KachelId = quickLinkToAdd.KachelId, Gnr = connection.Gnr, Bezeichnung = quickLinkToAdd.Bezeichnung, Position = 0 });

        foreach (var item in list)
        {
            SqlDatabase.quicklinkObjektDel(item.KachelId, item.Gnr);
        }

        int maxCount = GetMaxQuicklinksToSave();

        int i = 1;
        foreach (var item in sortedItems.Take(maxCount))
        {
            SqlDatabase.quicklinkObjektAdd(new quicklinkItem() { KachelId = item.KachelId, Gnr = connection.Gnr, Bezeichnung = item.Bezeichnung, Position = i });
            i++;
        }
        // Re-init and the landscape refresh event run only after the database holds the new order.
        InitQuickLinks(true);
        OnSwitchContent(this, new LoadContentEventArgs()
        {
            Target = LoadContentEventArgs.SwitchTarget.RefreshLandscapeQuicklinks,
        });
    }

    /// <summary>
    /// Each template instance builds its own layout, sized to the converter's preferred width and
    /// height. The container is hidden from accessibility; only the image can be exposed.
    /// </summary>
    private DataTemplate StartseiteHeaderBildTemplate()
    {
        return new DataTemplate(() =>
        {
            AbsoluteLayout layout = new AbsoluteLayout()
            {
                WidthRequest = imageSrcConverterFullStartseiteBild.PreferedWidth,
                HeightRequest = imageSrcConverterFullStartseiteBild.PreferedHeight
            };
            AutomationProperties.SetIsInAccessibleTree(layout, false);

            // add images
            CachedImageFF imgStartseite = new CachedImageFF()
            {
                Aspect = Aspect.AspectFill,
            };

            // Only the bottom corners are rounded.
            RoundRectangleCachedImage layoutRoundImgContacts = new RoundRectangleCachedImage(imgStartseite, new CornerRadius(0, 0, 14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor), false, connection, 0);

            imgStartseite.SetBinding(CachedImageFF.CacheUrlSource, "StartImage", BindingMode.OneTime, imageSrcConverterFullStartseiteBild);
            // The handler is attached before the alt-text binding, so the first bound value also
            // sets the image's accessible description.
            imgStartseite.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == CachedImageFF.AltTextProperty.PropertyName)
                {
                    AutomationProperties.SetIsInAccessibleTree(imgStartseite, true);
                    SemanticProperties.SetDescription(imgStartseite, imgStartseite.AltText);
                }
            };
            imgStartseite.SetBinding(CachedImageFF.AltTextProperty, "ImgAlt", BindingMode.OneWay);
            AutomationProperties.SetIsInAccessibleTree(imgStartseite, true);
            // Proportional bounds 0,0,1,1 with all flags stretch the image over the whole layout.
            AbsoluteLayout.SetLayoutBounds(layoutRoundImgContacts, new Rect(0d, 0d, 1d, 1d));
            AbsoluteLayout.SetLayoutFlags(layoutRoundImgContacts, AbsoluteLayoutFlags.All);
            layout.Children.Add(layoutRoundImgContacts);

            // The overlay is added after the image, so it is drawn on top. SOLNOREN builds show
            // the language layout; all others show weather.
            if (App.ApplicationRunAs == App.AppRunAs.Gem2GoSOLNOREN)
            {
                layout.Children.Add(LanguageStartseiteLayout());
            }
            else
            {
                layout.Children.Add(WeatherStartseiteLayout());
            }

            return layout;
        });
    }
}
