/*
 * Builds the horizontal action bar of a master/detail view and turns tapped links into content
 * switches. Subclasses register actions through addActionBarItem, which collects them in
 * actionItemsData. addActionsGrid then checks hasActionBarItems, reorders the list with
 * GetFilteredActionList and creates a collection view bound to ItemsAction that uses the
 * ActionTemplate layout. It adds that view as a content container and sends selections to
 * ExecuteActionItem. NavigateTo sorts a Uri by its prefix and raises OnSwitchContent with the
 * matching event arguments.
 */
using System;
using System.Drawing;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Events;
using System.Drawing;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Media;
using Plugin.NFC;
using QuaroRix.Helpers;
using Syncfusion.Maui.ImageEditor;
using Color = Microsoft.Maui.Graphics.Color;
using Newtonsoft.Json;
using CommunityToolkit.Maui.Views;
using Newtonsoft.Json.Linq;

namespace QuaroRix.Views
{
    public abstract partial class MasterDetailView : ViewContainer
    {
        /// <summary>
        /// Registered actions. This stays null until the first addActionBarItem call, and null is
        /// treated like an empty list. A full addActionsGrid run replaces it with the filtered
        /// order, so later calls see that order.
        /// </summary>
        private List<ActionBarItem> actionItemsData;
        /// <summary>
        /// Reset to zero at the start of every addActionsGrid call.
        /// </summary>
        private int actionBarItems = 0;
        /// <summary>
        /// Bound once as the ItemsSource of the action collection view. addActionsGrid clears it
        /// first and later refills it from acionItems on the main thread.
        /// </summary>
        private RangeObservableCollection<itemBase> ItemsAction = new RangeObservableCollection<itemBase>();
        /// <summary>
        /// Items that are pushed into ItemsAction. The action grid is only attached to the view
        /// when this list holds at least one entry.
        /// </summary>
        private List<ActionBarItem> acionItems = new List<ActionBarItem>();
      

        /// <summary>
        /// Returns false only for "about:blank". Every other link counts as handled, including
        /// unknown schemes, which trigger no action at all. The prefix checks are case-sensitive,
        /// while the image and campaign checks compare a lower-cased copy.
        /// </summary>
        protected bool NavigateTo(object sender, Uri u)
        {
            string sLink = u.ToString();
            
            // The app's own scheme is loaded as internal content by URL instead of being opened
            // externally.
            if (sLink.StartsWith("gem2go://"))
            {
                OnSwitchContent(this, new LoadContentByUrlEventArgs { Url = sLink });
                Data.Logger.Log("intern Link: " + sLink);
                return true;
            }
            else if (sLink.StartsWith("http") || sLink.StartsWith("mailto:")|| sLink.StartsWith("tel:"))
            {
                // Links to the image handlers open the fullscreen photo view instead of a browser.
                if (sLink.ToLower().Contains("getimage.ashx") || sLink.ToLower().Contains("getremoteimage.ashx"))
                {
                    List<fotogalerieItem> galerieList = new List<fotogalerieItem>();
                    if (galerieList.Count > 1)
                    {
                        OnSwitchContent(sender, new LoadContentFotogalerieEventArgs { Target = LoadContentEventArgs.SwitchTarget.FullscreenFotoView, SourceItemData = new fotogalerieItem { Foto = sLink }, GalerieItems = galerieList, ShowFotoBez = true });
                    }
                    else
                    {
                        // The link itself becomes the Foto of a new gallery item, so the
                        // fullscreen view shows just that one image.
                        OnSwitchContent(this, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.FullscreenFotoView, SourceItemData = new fotogalerieItem { Foto = sLink } });

                    }
                }
                else if (sLink.ToLower().Contains("kundenprojekte-extra.campaigns.example/kampagne/"))
                {
                    // Campaign pages are loaded inside the app by URL rather than through the web
                    // action.
                    OnSwitchContent(this, new LoadContentByUrlEventArgs() { Url = sLink });
                } 
                else
                {
                    // All other http, mailto and tel links go to the Web action, which receives
                    // the raw link as its value.
                    OnSwitchContent(this, new ActionLoadEventArgs { TypeOfAction = ActionType.Web, ActionValue = sLink });
                }
                return true;
            }
            else if (sLink != "about:blank")
            {
                return true;
            }
            return false;
        }

       
        /// <summary>
        /// Fügt ein Item in die Action-Items (Grid)
        /// </summary>
        protected void addActionBarItem(ActionType type, object actionData, string? sText = null, List<View> filters = null, string? FAIcon = null, bool isAktiv=false)
        {
            // Created on first use, so views without actions keep a null list.
            if (actionItemsData == null)
                actionItemsData = new List<ActionBarItem>();

            // Phone-call actions are dropped on any device that is not a phone, so they never
            // reach the grid.
            if ((DeviceInfo.Current.Idiom != DeviceIdiom.Phone) && (type == ActionType.Telefon))
                return;
            
            // IsHighPriority is set from a fixed list of action types. addActionsGrid does not
            // sort by it, as its summary notes.
            actionItemsData.Add(new ActionBarItem()
            {
                actionData = actionData,
                actionText = sText,
                filters = filters,
                FAIcon = FAIcon,
                actionType = type,
                IsHighPriority = type == ActionType.Firanten || type == ActionType.ShopUrl || type == ActionType.VAAnmeldung || type == ActionType.VMVAAnmeldung || type == ActionType.CalenderEvents ||
                                                  type == ActionType.File || type == ActionType.Review || type == ActionType.Firma  || type == ActionType.BonusUnternehmen || type == ActionType.StartSchnitzeljagd ||
                                                  type == ActionType.SNLogin || type == ActionType.Bestenliste || type == ActionType.VMLeaveClub || type == ActionType.ResetSchnitzeljagd || type == ActionType.NextSnPoi
                                                  || type == ActionType.Info || type == ActionType.CouponEinloesen || type == ActionType.StempelpassEinloesen || type == ActionType.StempelpassSammeln,
                IsAktiv = isAktiv
            });
        }

        /// <summary>
        /// Gives false when nothing is registered, true in normal mode (KioskGnr 0), and false for
        /// a negative KioskGnr. For a positive KioskGnr it is true only if at least one item has a
        /// kiosk-permitted type. For example, kiosk 5 with only Web and Telefon items gives false.
        /// </summary>
        protected bool hasActionBarItems()
        {
            if ((actionItemsData != null) && actionItemsData.Count > 0)
            {
                if(App.KioskGnr!=0)
                {
                    if (App.KioskGnr > 0)
                    {
                        // Kiosk-Ansicht
                        return actionItemsData.Any(a => a.actionType == ActionType.File || a.actionType == ActionType.DetailPage || a.actionType == ActionType.Filter || a.actionType == ActionType.Reminder
                            || a.actionType == ActionType.Provider || a.actionType == ActionType.CalenderEvents || a.actionType == ActionType.Review || a.actionType == ActionType.Firma
                            || a.actionType == ActionType.Info
                            || a.actionType == ActionType.StempelpassEinloesen || a.actionType == ActionType.StempelpassSammeln || a.actionType == ActionType.CouponEinloesen);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Info: Berücksichtigt HighPriority nicht, weil danach im Question-Page sortiert wird.
        /// </summary>
        /// <param name="addOnlyLast">Wieviele Buttons hinzufügen (addOnlyLast=false</param>
        protected void addActionsGrid(bool addOnlyLast=false)
        {
            // Only used to fix the collection view height on iOS.
            bool isIos = DeviceInfo.Platform == DevicePlatform.iOS;
            // Clearing the state first lets the method run again without the previous items piling
            // up.
            this.ItemsAction.Clear();
            this.actionBarItems = 0;
            // With no visible actions the method stops here, so ItemsAction stays empty and no
            // container is added.
            if (!hasActionBarItems())
                return;


            
            VerticalStackLayout? ActionGrid = new VerticalStackLayout();
            TorreviaCollectionView collectionViewActionItems = new() { ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal) { ItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) }, 
                                            BackgroundColor = Colors.Transparent, ItemSizingStrategy=ItemSizingStrategy.MeasureAllItems };
            // A OneTime binding sets the source collection once. Later changes to ItemsAction
            // reach the view through the collection itself, not through a new binding.
            collectionViewActionItems.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = ItemsAction, Mode = BindingMode.OneTime });


            if (isIos)
            {
                // A fixed height of the icon font size plus twice FeedSpacing12, which matches the
                // item padding in ActionTemplate. For example, font size 20 and spacing 12 give
                // 44.
                collectionViewActionItems.HeightRequest = (int)(LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction).FontSize + (2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)));
            }
            // Selection is used only as a tap. Resetting SelectedItem to null lets the same action
            // be tapped again, and the null check stops that reset from running the action a
            // second time.
            collectionViewActionItems.SelectionChanged += (sender, e) =>
            {
                if (collectionViewActionItems.SelectedItem != null)
                {
                    // Selections that are not ActionBarItem instances are cleared without running
                    // anything.
                    if (collectionViewActionItems.SelectedItem.GetType() == typeof(ActionBarItem))
                    {
                        ActionBarItem? item = (ActionBarItem)collectionViewActionItems.SelectedItem;
                        ExecuteActionItem(item, e);
                    }
                    collectionViewActionItems.SelectedItem = null;
                }
            };
            collectionViewActionItems.ItemTemplate = ActionTemplate();

            // Only the most recently registered item is added, and it is not filtered. Last()
            // cannot fail here because hasActionBarItems has already required a non-empty list.
            if (addOnlyLast)
            {
                AddActionGridItem(actionItemsData.Last());
            }
            else
            {
                // normale Ansicht - dann wollen wir die filterung
                actionItemsData = GetFilteredActionList(actionItemsData);

                foreach (ActionBarItem? itemDa in actionItemsData)
                {
                    AddActionGridItem(itemDa);
                }
            }

            if(acionItems.Any())
            {
                ActionGrid.Children.Add(collectionViewActionItems); // Actions 

                addContainer(MasterDetailView.ContainerType.Content, ActionGrid, true, true);

                // The range is replaced on the main thread after the container is attached, so the
                // grid fills in one update.
                MainThread.BeginInvokeOnMainThread(() => ItemsAction.ReplaceRange(acionItems));
            }

        }

        /// <summary>
        /// A vertical tile: the icon sits in a square box 2.5 times its font size, with the title
        /// below it capped at 6 times the font size. For example, font size 16 gives a 40 by 40 box
        /// and a 96-wide title.
        /// </summary>
        private DataTemplate ActionTemplateContact()
        {
            return new DataTemplate(() =>
            {
                FontAwesomeIconTextLabel imgFont = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction);

                imgFont.SetBinding(Label.TextProperty, "FontChar");
                imgFont.SetBinding(IsVisibleProperty, "HasFontAwesomeIcon");

                imgFont.VerticalOptions = LayoutOptions.Center;
                imgFont.HorizontalOptions = LayoutOptions.Center;
                imgFont.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
                imgFont.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;

                TextLabel lblText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionText, null, false);
                


                Grid gr = new Grid()
                {
                    RowSpacing = 0, 
                    ColumnSpacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    RowDefinitions =
                    {
                        new RowDefinition
                        {
                            Height = GridLength.Auto
                        },
                        new RowDefinition()
                        {
                            Height = GridLength.Auto
                        }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                    }
                };
                gr.ColumnSpacing = 0;
                // Vertical gap between the icon box and the title.
                gr.RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4);

                // Größe anpassen an Schriftgröße des Labels
                SelveRo containerFA = new SelveRo()
                {
                    WidthRequest = imgFont.FontSize*2.5,
                    HeightRequest =imgFont.FontSize*2.5,
                    Radius = 14* LayoutDimensions.Instance.reduzeFaktor,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                    Content = imgFont
                };
                // The box background follows the theme's ColorPrimary300 through a binding, so a
                // theme change updates existing tiles.
                containerFA.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary300"));
                gr.Add(containerFA, 0, 0);

                // Keeps the icon's AltText matched to the bound title, with the button resource
                // text appended, whenever the label text changes.
                lblText.PropertyChanged += (sender, ev) =>
                {
                    if (ev.PropertyName == Label.TextProperty.PropertyName)
                    {
                        imgFont.AltText = lblText.Text + " " + Texts.AppResourceTexts.lblSchaltfläche;
                    }
                };
                lblText.SetBinding(Label.TextProperty, "Title");
                // Long titles are limited to this width relative to the icon size, so one tile
                // cannot stretch the bar.
                lblText.MaximumWidthRequest = imgFont.FontSize * 6;

                gr.Add(lblText, 0, 1);

                return gr;
            });
        }

        /// <summary>
        /// The horizontal pill used by addActionsGrid: icon and title side by side in a rounded
        /// container. The container's corner radius is scaled by reduzeFaktor.
        /// </summary>
        private DataTemplate ActionTemplate()
        {
            return new DataTemplate(() =>
            {
                FontAwesomeIconTextLabel imgFont = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction);

                imgFont.SetBinding(Label.TextProperty, "FontChar");
                imgFont.SetBinding(IsVisibleProperty, "HasFontAwesomeIcon");

                imgFont.VerticalOptions = LayoutOptions.Center;
                imgFont.HorizontalOptions = LayoutOptions.Start;
                imgFont.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
                imgFont.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;

                TextLabel lblText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionDetailText, null, false);
                lblText.SetBinding(Label.TextProperty, "Title");
                lblText.VerticalOptions = LayoutOptions.Center;
                lblText.HorizontalOptions = LayoutOptions.Start;
                lblText.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Start;
                lblText.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;

                // Same AltText sync as in the contact template: the title plus the button resource
                // text.
                lblText.PropertyChanged += (sender, ev) =>
                {
                    if (ev.PropertyName == Label.TextProperty.PropertyName)
                    {
                        imgFont.AltText = lblText.Text + " " + Texts.AppResourceTexts.lblSchaltfläche;
                    }
                };

                HorizontalStackLayout sl = new HorizontalStackLayout()
                {
                    Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Children = { imgFont, lblText }

                    
                };

                // FeedSpacing12 padding here matches the iOS height calculation in addActionsGrid.
                SelveRo container = new SelveRo()
                {
                    Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                    Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                container.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary300"));
                container.Content = sl;

                // The wrapping stack returns each item as its own layout root for the collection
                // view.
                return new VerticalStackLayout
                {
                    Children =
                    {
                        container
                    }
                };
            });
        }

        /// <summary>
        /// Puts all ordinary actions first in their original order, then one Filter action, then
        /// one reminder-type action (Reminder, BonusAbo or VereinAbo). If a type occurs more than
        /// once, only the last one is kept. For example, non-kiosk [Filter A, Web, Reminder R,
        /// Info, BonusAbo B] becomes [Web, Info, Filter A, BonusAbo B].
        /// </summary>
        List<ActionBarItem> GetFilteredActionList(List<ActionBarItem> list)
        {
            List<ActionBarItem> actionList = new List<ActionBarItem>();

            List<ActionBarItem> actList = new List<ActionBarItem>();

            ActionBarItem? filterObj = null;
            ActionBarItem? reminderObj = null;

            
            foreach (var item in list)
            {
                if (item.actionType != ActionType.Filter && item.actionType != ActionType.Reminder
                    && item.actionType != ActionType.BonusAbo && item.actionType != ActionType.VereinAbo)
                {
                    actList.Add(item);
                    continue;
                }

                if (item.actionType == ActionType.Filter)
                {
                    filterObj = item;
                }
                else if (App.KioskGnr == 0 && (item.actionType == ActionType.Reminder || item.actionType == ActionType.BonusAbo || item.actionType == ActionType.VereinAbo))
                {
                    reminderObj = item;
                }
            }

            if (actList.Count > 0)
            {
                foreach (var item in actList)
                {
                    actionList.Add(item);
                }
            }

            // The filter action is appended after the ordinary actions so it stays at the end of
            // the bar.
            if (filterObj != null)
            {
                actionList.Add(filterObj);
            }

            // The reminder-type action always comes last, after the filter action.
            if (reminderObj != null)
            {
                actionList.Add(reminderObj);
            }

            return actionList;
        }
    }
}
