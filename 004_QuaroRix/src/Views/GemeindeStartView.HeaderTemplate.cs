/*
 * Builds the header row at the top of the start feed in one of two modes. In quick-link mode it
 * shows a title, a tappable link that opens a reorder editor, and a tile grid. In calendar mode it
 * only hands the section to LoadMostImportantInfos. The editor merges topQuickLinks with all menu
 * items and writes the first entries back through SqlDatabase. It then refreshes
 * QuicklinksStartSeiteItems, which feeds a tile collection view held in a field and reused by
 * every header built later. OnDelFavClicked deletes a favourite after confirmation, then either
 * picks a new current favourite or falls back to the intro.
 */
using Gem2Go.Contracts.Extensions;
using QuaroRix.Data;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using System;
using System.Collections.Concurrent;
using System.Linq;
using static QuaroRix.Events.LoadContentEventArgs;
using QuaroRix.Events;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls.Xaml;
using static QuaroRix.Data.Tools;

namespace QuaroRix.Views
{
    public partial class GemeindeStartView : ViewContainer
    {
        

        /// <summary>
        /// Feed row of the quick links (false) or of the most important notices (true).
        /// </summary>
        private DataTemplate StartseiteHeaderTemplate(bool isKalender)
        {
            // The factory runs for each realized item, so each header gets fresh controls. Only
            // collectionViewQuickLinksStart, kept in a field, is shared between them.
            return new DataTemplate(() => startViewContainer(isKalender));
        }

        /// <summary>
        /// Calendar mode fills the section only when StartseiteItems has more than two entries.
        /// Quick-link mode needs more than one entry. In both modes the returned section stays
        /// empty when the count check fails, because layoutGridStart is added to it only inside the
        /// quick-link branch.
        /// </summary>
        private View startViewContainer(bool isKalender)
        {
            VerticalStackLayout section = new();

            var layoutGridStart = new Grid
            {
                RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                ColumnSpacing = 0,
                ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                    },
                RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                    },
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                                         LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                                         LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 
                                         LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
            };
            layoutGridStart.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

            StackLayout slStartNewsTitle = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand };

            //Überschrift
            TextLabel lblNews = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
            // Title and link share one horizontal row, so both are cut to a single truncated line
            // to keep the row one text line high.
            lblNews.LineBreakMode = LineBreakMode.TailTruncation;
            lblNews.MaxLines = 1;
            lblNews.HorizontalTextAlignment = TextAlignment.Start;
            lblNews.HorizontalOptions = LayoutOptions.FillAndExpand;
            lblNews.VerticalTextAlignment = TextAlignment.Start;
            lblNews.VerticalOptions = LayoutOptions.Start;
            // The text comes from the Title property of the item the template is bound to.
            lblNews.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Title");
            SemanticProperties.SetHeadingLevel(lblNews, SemanticHeadingLevel.Level2);

            slStartNewsTitle.Children.Add(lblNews);

            TextLabel lblStartLinkName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListStartseiteLink);
            lblStartLinkName.MaxLines = 1;
            lblStartLinkName.LineBreakMode = LineBreakMode.TailTruncation;
            lblStartLinkName.HorizontalTextAlignment = TextAlignment.End;
            lblStartLinkName.HorizontalOptions = LayoutOptions.End;
            lblStartLinkName.VerticalTextAlignment = TextAlignment.Start;
            lblStartLinkName.VerticalOptions = LayoutOptions.Start;
            // The link text is read from the item's LinkName property.
            lblStartLinkName.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "LinkName");

            slStartNewsTitle.Children.Add(lblStartLinkName);

            if (isKalender)
            {
                // In calendar mode the grid adds no padding or row spacing, and the section itself
                // is pinned to the scaled container width.
                layoutGridStart.Padding = 0;
                layoutGridStart.RowSpacing = 0;
                section.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;
            }
            else { 
                // The star column is replaced by an absolute width: container width minus left and
                // right padding, e.g. 380 - (20 + 20) = 340. The tile width further down reads
                // this value, so it must be set first.
                layoutGridStart.ColumnDefinitions[0].Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - layoutGridStart.Padding.HorizontalThickness;
                layoutGridStart.Add(slStartNewsTitle, 0, 0);
            }

            // Only the link label gets the tap, not the whole header.
            if (!isKalender && StartseiteItems.Count > 1)
            {

                //TapGest
                var tap_gesture_recognizer = new TapGestureRecognizer();
                tap_gesture_recognizer.Tapped += (s, e) =>
                {
                    // The editor opens only when KioskGnr is 0 and the menu items are loaded;
                    // otherwise a tap does nothing.
                    if (App.KioskGnr == 0)
                    {
                        //!Liste erstellen
                        if (Tools.instanceMenuItems != null)
                        {
                            // The sort list is rebuilt from scratch on each tap, so it starts from
                            // the current topQuickLinks order.
                            QuicklinksSortItems.Clear();
                            // Positions are 1-based and keep counting across both loops. Example:
                            // top links A, B and menu items sorted by Text C, A, D give A1, B2,
                            // C3, D4. The second A is skipped because its KachelId is already
                            // present.
                            int pos = 1;
                            foreach (menuItem item in topQuickLinks)
                            {
                                QuicklinksSortItems.Add(new quicklinkItem { KachelId = item.KachelId, Gnr = item.Gnr, Bezeichnung = item.Title, Position = pos++ });
                            }

                            foreach (var item in Tools.instanceMenuItems.OrderBy(o => o.Text))
                            {

                                // Entries are matched by KachelId, so a menu item already in the
                                // top links is not listed twice.
                                if (!QuicklinksSortItems.Any(q => q.KachelId == item.KachelId))
                                {
                                    QuicklinksSortItems.Add(new quicklinkItem { KachelId = item.KachelId, Gnr = item.Gnr, Bezeichnung = item.Title, Position = pos++ });
                                }
                            }

                            // A new editor view is built per tap and bound one-way to
                            // QuicklinksSortItems. Drag-reordering changes that collection, which
                            // is what the save handler reads.
                            collectionvQuickLinks = new TorreviaCollectionView();
                            collectionvQuickLinks.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = QuicklinksSortItems, Mode = BindingMode.OneWay });
                            collectionvQuickLinks.CanReorderItems = true;

                            collectionvQuickLinks.ReorderCompleted += (s, e) => {
                                int pos = 1;
                                // After a drag, positions are renumbered from 1 in the new list
                                // order, so saved Position values follow what the user sees.
                                this.QuicklinksSortItems.ForEach((f) => f.Position = pos++);
                            };

                            collectionvQuickLinks.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
                            collectionvQuickLinks.ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems;
                            collectionvQuickLinks.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset;
                            collectionvQuickLinks.SelectionMode = SelectionMode.None;
                            collectionvQuickLinks.BackgroundColor = Colors.Transparent;
                            collectionvQuickLinks.ItemTemplate = templates.QuickLinkReorderTemplate();

                            var buttonSave = new TorreviaIconButton(
                                text: AppResourceTexts.lblSpeichern
                            );
                            // Saving replaces rather than updates the stored quick links for
                            // connection.Gnr. Each stored row is deleted, then the leading entries
                            // are inserted in list order.
                            buttonSave.Tapped += (s, e) =>
                            {
                                // Alle Vorhandenen Elemente löschen / Neu anlegen

                                storedQuicklinks = SqlDatabase.quicklinkObjektGetList(connection.Gnr);
                                if (storedQuicklinks != null)
                                {
                                    foreach (quicklinkItem item in storedQuicklinks)
                                    {
                                        SqlDatabase.quicklinkObjektDel(item.KachelId, item.Gnr);
                                    }
                                }

                                // topQuickLinks and storedQuicklinks are emptied so both end up
                                // holding exactly the entries written below.
                                topQuickLinks.Clear();
                                storedQuicklinks?.Clear();

                                // Entries beyond the limit are not stored. With a limit of 4 and
                                // six entries, only positions 1 to 4 are saved and become start
                                // tiles.
                                int maxQuicklinks = GetMaxQuicklinksToSave();
                                foreach (var item in QuicklinksSortItems.Take(maxQuicklinks))
                                {
                                    SqlDatabase.quicklinkObjektAdd(new quicklinkItem { KachelId = item.KachelId, Gnr = item.Gnr, Bezeichnung = item.Bezeichnung, Position = item.Position });

                                    storedQuicklinks?.Add(item);

                                    // Each saved entry is mapped back to its menu item by
                                    // KachelId, so topQuickLinks keeps the saved order.
                                    topQuickLinks.Add(Tools.instanceMenuItems?.FirstOrDefault(f => f.KachelId == item.KachelId));
                                }

                                // Replacing the range of the bound collection pushes the new
                                // selection to the start page tile view in one step.
                                QuicklinksStartSeiteItems.ReplaceRange(topQuickLinks);

                                OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs());

                            };

                            Grid gridButton = new Grid
                            {
                                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                                ColumnDefinitions =
                                {
                                    new ColumnDefinition { Width = GridLength.Star },
                                },
                                RowDefinitions =
                                {
                                    new RowDefinition {Height = GridLength.Star},
                                }
                            };
                            gridButton.Add(buttonSave, 0, 0);
                            // The button row height is a fixed 8 plus top and bottom inner spacing
                            // plus the icon-button font size. For example, spacing 10 and font 16
                            // give 8 + 20 + 16 = 44.
                            gridButton.HeightRequest = 8 + 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom) + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize;
                            
                            VerticalStackLayout slContent = new VerticalStackLayout { Spacing = 6 * LayoutDimensions.Instance.reduzeFaktor };
                            TextLabel lblHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                            // The header label explains the quick-link limit and may wrap to ten
                            // lines before truncating.
                            lblHeader.Text = AppResourceTexts.txtmaxFourQuicks;
                            lblHeader.MaxLines = 10;
                            lblHeader.LineBreakMode = LineBreakMode.TailTruncation;
                            lblHeader.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0);

                            lblHeader.HorizontalTextAlignment = TextAlignment.Center;

                            slContent.Children.Add(lblHeader);

                            // 65 percent of the scaled container height is a starting value used
                            // until the real layout sizes are known.
                            collectionvQuickLinks.HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor * 0.65;

                            // A pool task polls every 25 ms until both the header label and the
                            // content stack have a measured height. It then gives the list the
                            // remaining height on the main thread. Example: stack 600, header 80,
                            // spacing 6 gives 514.
                            Task.Factory.StartNew(async () =>
                            {
                                while (lblHeader.Height <= 0 || slContent.Height <= 0)
                                {
                                    await Task.Delay(25);
                                }

                                MainThread.BeginInvokeOnMainThread(() => {
                                    // The cast to int drops the fractional part of the computed
                                    // height.
                                    collectionvQuickLinks.HeightRequest = (int)(slContent.Height - lblHeader.Height - slContent.Spacing);
                                });
                            });

                            slContent.Children.Add(collectionvQuickLinks);
                            // The sheet turns off its own scrolling because the reorder list
                            // scrolls itself. The save button is passed as fixed bottom content
                            // below the list.
                            OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs { DisableScrollView = true, Meldung = AppResourceTexts.txtQuicklinks, Content = slContent, BottomContent = gridButton });
                        }
                    }
                };
                lblStartLinkName.GestureRecognizers.Add(tap_gesture_recognizer);

                VerticalStackLayout slCarousel = new VerticalStackLayout();
                slCarousel.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

                //Schnellzugriff
                int anzahlQuickLinks = GetCmsQuicklinksCount();

                // Two or three tiles in portrait are stacked in one full-width column. Any other
                // count, and every landscape case, uses a two-column grid.
                bool forceOneRow = !LayoutDimensions.Instance.isLandscape && (anzahlQuickLinks == 2 || anzahlQuickLinks == 3);

                var fullColumnWidth = layoutGridStart.ColumnDefinitions[0].Width.Value;

                //set especially for one row case
                var width = forceOneRow ? fullColumnWidth - 2 : (fullColumnWidth / 2) - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2 - 2;

                // The tile view is created once and kept in a field. Later headers reuse it, so
                // its ItemsSource binding and selection handler are attached only once.
                if (collectionViewQuickLinksStart == null)
                {
                    collectionViewQuickLinksStart = new TorreviaCollectionView(false);

                    if (forceOneRow)
                    {
                        var linearLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) };
                        collectionViewQuickLinksStart.ItemsLayout = linearLayout;
                    } else
                    {
                        var verticalItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);
                        var horizontalItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);
                        var columns = 2;

                        collectionViewQuickLinksStart.ItemsLayout =
                            new GridItemsLayout(
                                    span: columns,
                                    orientation: ItemsLayoutOrientation.Vertical)
                            { HorizontalItemSpacing = horizontalItemSpacing, VerticalItemSpacing = verticalItemSpacing };
                    }

                    collectionViewQuickLinksStart.ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems;
                    collectionViewQuickLinksStart.VerticalOptions = LayoutOptions.Start;
                    collectionViewQuickLinksStart.ItemTemplate = templates.QuickLinksFeedTemplate(width, 0);

                    collectionViewQuickLinksStart.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = QuicklinksStartSeiteItems, Mode = BindingMode.OneWay });
                    collectionViewQuickLinksStart.BackgroundColor = Colors.Transparent;
                    // Selection is turned into a tap. The item is captured first and SelectedItem
                    // is then cleared, so the same tile can be chosen again. The clear raises this
                    // event once more with null, which the check ignores.
                    collectionViewQuickLinksStart.SelectionChanged += (s, e) => {
                        if (collectionViewQuickLinksStart.SelectedItem != null)
                        {
                            ItemTappedEventArgs item = new ItemTappedEventArgs(collectionViewQuickLinksStart.SelectedItem, collectionViewQuickLinksStart.SelectedItem, 0);
                            collectionViewQuickLinksStart.SelectedItem = null;
                            DoSwitchContent(s, item);
                        }
                    };
                } else
                {
                    // A view can have only one parent, so the stack that held the tile view for an
                    // earlier header is cleared before the view is added to the new slCarousel.
                    var verticalStackParent = (collectionViewQuickLinksStart.Parent as VerticalStackLayout);
                    if (verticalStackParent != null)
                    {
                        verticalStackParent.Children.Clear();
                    }
                    
                    // Layout and template are reapplied on reuse, because the tile count or
                    // orientation may differ from when the view was created.
                    if (forceOneRow)
                    {
                        var linearLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) };
                        collectionViewQuickLinksStart.ItemsLayout = linearLayout;
                    }
                    else
                    {
                        var verticalItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);
                        var horizontalItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);
                        var columns = 2;

                        collectionViewQuickLinksStart.ItemsLayout =
                            new GridItemsLayout(
                                    span: columns,
                                    orientation: ItemsLayoutOrientation.Vertical)
                            { HorizontalItemSpacing = horizontalItemSpacing, VerticalItemSpacing = verticalItemSpacing };
                    }

                    collectionViewQuickLinksStart.ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems;
                    collectionViewQuickLinksStart.VerticalOptions = LayoutOptions.Start;
                    collectionViewQuickLinksStart.ItemTemplate = templates.QuickLinksFeedTemplate(width, 0);
                }

                slCarousel.Children.Add(collectionViewQuickLinksStart);

                layoutGridStart.Add(slCarousel, 0, 1);

                section.Children.Add(layoutGridStart);
            } else if (isKalender && StartseiteItems.Count > 2)
            {
                // The calendar variant passes the section itself, so LoadMostImportantInfos adds
                // its content there directly.
                this.LoadMostImportantInfos(this.isCacheLoading, connection.Gnr, section);
            }

            return section;
        }

        /// <summary>
        /// The sender is used as the gemeindeFavorite to delete, not as the tapped view, and it is
        /// also passed on as sender to the later content switches.
        /// </summary>
        void OnDelFavClicked(object s, TappedEventArgs e)
        {

            gemeindeFavorite delFav = s as gemeindeFavorite;

            App.MessageBoxButtons ButtonStyle = App.MessageBoxButtons.Yes | App.MessageBoxButtons.Cancel;

            App.GetMessageBoxDialog(
                 AppResourceTexts.txtDel,
                 String.Format(AppResourceTexts.txtDelInfo),
                 ButtonStyle,
                 (object sb, App.MessageBoxResult eb) =>
                 {
                     // Only Yes leads to deletion; Cancel leaves everything unchanged.
                     if (eb.ButtonClicked == App.MessageBoxButtons.Yes)
                     {
                         ClearDataBaseForGemeinde(delFav);

                         // This is worked out before the delete and list reload, because it must
                         // compare against the favourite that is current now.
                         bool reloadStartPage = delFav.Gnr == Tools.currentFav.Gnr;

                         SqlDatabase.gemeindeFavoriteDelFavorite(delFav);
                         // The favourites list is reloaded from the database, so the deleted entry
                         // no longer appears in Tools.currentFavs.
                         Tools.currentFavs = SqlDatabase.gemeindeFavoriteGetList();

                         // Wenn der zu löschende Favorit der CurrentFav ist
                         if (reloadStartPage)
                         {
                             // falls die Gemeinde nicht mehr in der Liste ist, den ersten Favoriten auswählen
                             if (Tools.currentFavs != null && Tools.currentFavs.Any())
                             {
                                 // nach oben scrollen
                                 ScrollUp();

                                 // The first entry of the reloaded list becomes current. Its
                                 // LastUsed is stamped with UTC now and written back.
                                 var fav = Tools.currentFavs.FirstOrDefault();
                                 fav.LastUsed = DateTime.UtcNow;
                                 ChangeCurrentFav(fav);
                                 SqlDatabase.gemeindeFavoriteUpdate(fav);

                                 // The switch to the new favourite runs on a pool task and reads
                                 // Tools.currentFav at the moment it runs.
                                 Task.Factory.StartNew(() =>
                                 {
                                     OnGemeindeSwitch(Tools.currentFav.Gnr, false, new LoadBottomInfoSheetEventArgs());
                                 });
                             }
                             else
                             {
                                 // Bei leerer Liste, den PostleitzahlenDialog anzeigen

                                 OnSwitchContent(s, new LoadBottomInfoSheetEventArgs());

                                 // After the info sheet switch, the intro is opened 250 ms later.
                                 // It is marshalled back to the main thread because the delay runs
                                 // on a pool task.
                                 Task.Factory.StartNew(async () =>
                                 {

                                     await Task.Delay(250);
                                     MainThread.BeginInvokeOnMainThread(() =>
                                     {
                                         OnSwitchContent(s, new LoadContentEventArgs { Target = SwitchTarget.Intro });
                                     });
                                 });
                             }
                         }
                         else
                         {
                             // bei nicht reloadSartpage muss sich der BottomInfoSheet wieder gedreht haben
                             OnSwitchContent(s, new LoadBottomInfoSheetEventArgs());
                         }
                     }
                 });

        }
    }
}
