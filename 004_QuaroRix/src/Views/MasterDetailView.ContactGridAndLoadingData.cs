/*
 * Builds the contact block of the master-detail view: a grid whose left column stacks optional
 * text labels and whose right column holds a horizontal collection of action items (phone, mail,
 * web) that spans every text row. Selecting an action either calls LoadContactTelefonBottomSheet
 * or ExecuteActionItem, then clears the selection so the same item can be chosen again.
 * AddInfoHeader appends an info icon as a new column of the header grid on the main thread and
 * routes its taps to OnSwitchContent. The nested DetailLoadingData class only carries the values
 * used when loading a detail page.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls.Shapes;
using ZXing;
using DevExpress.Maui.CollectionView;
using QuaroRix.Converters;
using Microsoft.Maui.Layouts;

namespace QuaroRix.Views
{
	public abstract partial class MasterDetailView : ViewContainer
	{
        #region Contact

        /// <summary>
        /// Each non-empty text adds one Auto row and puts its label in column 0 of that new row, so
        /// the rows follow the order header, prefix title, first name, last name, suffix title,
        /// title. For example, a header plus a Nachname alone gives two rows.
        /// </summary>
        private Grid GetContactGrid(ContactBlockVerwendung verwendung, string? Header, ContactBlockData data, string title, string? subTitle)
        {
            // Column 0 (star) holds the text and column 1 (auto) holds the action bar; column 1 is
            // removed again when no action is added.
            Grid gCont = new Grid()
            {
                ColumnDefinitions = new ColumnDefinitionCollection() { new ColumnDefinition() { Width = GridLength.Star }, new ColumnDefinition() { Width = GridLength.Auto } },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
            };

            TorreviaCollectionView collectionItems;

            // The header style depends on verwendung: Kontakt uses the contact header style, and
            // every other value uses the plain contact text style.
            if (!string.IsNullOrEmpty(Header))
            {
                gCont.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                TextLabel lblHeaderContact = null;
                if (verwendung == ContactBlockVerwendung.Kontakt)
                {
                    lblHeaderContact = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockHeader);
                }
                else
                {
                    lblHeaderContact = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockText);
                }
                lblHeaderContact.Text = Header;
                lblHeaderContact.VerticalTextAlignment = TextAlignment.Center;
                // RowDefinitions.Count - 1 is the index of the row added just above, so each label
                // lands in its own new row.
                gCont.Add(lblHeaderContact, 0, gCont.RowDefinitions.Count - 1);
            }

            if (!string.IsNullOrEmpty(data.TitelVorangestellt))
            {
                gCont.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                TextLabel lblCsblockTitlepre = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockSubHeader);
                lblCsblockTitlepre.Text = data.TitelVorangestellt;
                lblCsblockTitlepre.VerticalTextAlignment = TextAlignment.Center;
                gCont.Add(lblCsblockTitlepre, 0, gCont.RowDefinitions.Count - 1);

            }
            if (!string.IsNullOrEmpty(data.Vorname))
            {
                gCont.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                TextLabel lblCsblockFirstName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockSubHeader);
                lblCsblockFirstName.Text = data.Vorname;
                lblCsblockFirstName.VerticalTextAlignment = TextAlignment.Center;
                gCont.Add(lblCsblockFirstName, 0, gCont.RowDefinitions.Count - 1);
            
            }
            if (!string.IsNullOrEmpty(data.Nachname))
            {
                gCont.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                TextLabel lblCsblockName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockHeader);
                lblCsblockName.Text = data.Nachname;
                lblCsblockName.VerticalTextAlignment = TextAlignment.Center;
                gCont.Add(lblCsblockName, 0, gCont.RowDefinitions.Count - 1);
            }
            if (!string.IsNullOrEmpty(data.TitelNachgestellt))
            {
                gCont.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                TextLabel lblCsblockTitlepost = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockSubHeader);
                lblCsblockTitlepost.Text = data.TitelNachgestellt;
                lblCsblockTitlepost.VerticalTextAlignment = TextAlignment.Center;
                gCont.Add(lblCsblockTitlepost, 0, gCont.RowDefinitions.Count - 1);
            }

            if (!string.IsNullOrEmpty(title))
            {
                // subTitle is only shown together with a non-empty title. For example, "Amt" and
                // "Zimmer 3" become "Amt, Zimmer 3", while an empty title drops both.
                string txtcontent = title + (!string.IsNullOrEmpty(subTitle) ? ", " + subTitle : "");
                gCont.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                TextLabel lbltitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelContactBlockText);
                lbltitle.Text = txtcontent;
                lbltitle.VerticalTextAlignment = TextAlignment.Center;
                gCont.Add(lbltitle, 0, gCont.RowDefinitions.Count - 1);
            }

            RangeObservableCollection<itemBase> itemList = new RangeObservableCollection<itemBase>();

            // isphonesupport records whether a phone item already exists; hasMultipleTel becomes
            // true only when both numbers pass the phone checks, and only one phone item is added
            // in that case.
            bool hasMultipleTel = false;
            bool isphonesupport = false;

            // Phone items are offered only when KioskGnr is 0 and the device idiom is Phone.
            if (!string.IsNullOrEmpty(data.Telefon1) && App.KioskGnr == 0 && DeviceInfo.Idiom == DeviceIdiom.Phone)
            {
                TapGestureRecognizer tapgr = new TapGestureRecognizer() { CommandParameter = new ActionLoadEventArgs() { TypeOfAction = ActionType.Telefon, ActionValue = new ContactData() { Telefon1 = data.Telefon1 } } };

                itemList.Add(new ActionBarItem() { Text = AppResourceTexts.actionTelefon, FontChar = FontAwesome.FAPhoneFlip, Tgr = tapgr, actionType = ActionType.Telefon });
                isphonesupport = true;
            }
            // Telefon2 gets its own item only if Telefon1 added none; otherwise it just sets
            // hasMultipleTel, so tapping the single phone item lists both numbers.
            if (!string.IsNullOrEmpty(data.Telefon2) && App.KioskGnr == 0 && DeviceInfo.Idiom == DeviceIdiom.Phone)
            {
                if (!isphonesupport)
                {
                    TapGestureRecognizer tapgr = new TapGestureRecognizer() { CommandParameter = new ActionLoadEventArgs() { TypeOfAction = ActionType.Telefon, ActionValue = new ContactData() { Telefon1 = data.Telefon2 } } };

                    itemList.Add(new ActionBarItem() { Text = AppResourceTexts.actionTelefon, FontChar = FontAwesome.FAPhoneFlip, Tgr = tapgr, actionType = ActionType.Telefon });
                    isphonesupport = true;
                }
                else 
                {
                    isphonesupport = true;
                    hasMultipleTel = true;
                }
            }
            // Mail needs KioskGnr to be 0 but, unlike phone, works on any device idiom.
            if (!string.IsNullOrEmpty(data.EMail) && App.KioskGnr == 0)
            {
                TapGestureRecognizer tapgr = new TapGestureRecognizer() { CommandParameter = new ActionLoadEventArgs() { TypeOfAction = ActionType.Mail, ActionValue = new ContactData() { EMail = data.EMail } } };

                itemList.Add(new ActionBarItem() { Text = AppResourceTexts.actionMail, FontChar = FontAwesome.FAEnvelope, Tgr = tapgr, actionType = ActionType.Mail });
            }
            // The web item has no kiosk or device condition, and its actionType keeps its default
            // value.
            if (!string.IsNullOrEmpty(data.Web))
            {
                TapGestureRecognizer tapgr = new TapGestureRecognizer() { CommandParameter = new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = data.Web } };

                itemList.Add(new ActionBarItem() { Text = AppResourceTexts.actionWeb, FontChar = FontAwesome.FAGlobe, Tgr = tapgr });
            }

            if (itemList.Count > 0)
            {
                // The list holds at most one phone, one mail and one web item, so more than two
                // means all three are present. Phone and mail are then replaced by one
                // ContactBlock item at index 0, for example Telefon, Mail, Web becomes
                // ContactBlock, Web.
                if (itemList.Count > 2)
                {
                    // Every item added above is an ActionBarItem, so the cast holds for each
                    // element.
                    List < itemBase > telmail = itemList.Where(w => ((ActionBarItem)w).actionType == ActionType.Telefon || ((ActionBarItem)w).actionType == ActionType.Mail).ToList();
                    if (telmail != null && telmail.Count() > 0)
                    {
                        foreach (itemBase it in telmail)
                        {
                            itemList.Remove(it);
                        }
                        itemList.Insert(0, new ActionBarItem() { Text = AppResourceTexts.contactContact, FontChar = FontAwesome.FAUser, actionType = ActionType.ContactBlock });
                    }
                }

                collectionItems = new TorreviaCollectionView()
                {
                    ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal) { ItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8) },
                    BackgroundColor = Colors.Transparent,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                // The list is complete before it is bound, so a one-time binding is enough to show
                // it.
                collectionItems.SetBinding(ItemsView.ItemsSourceProperty, new Binding() { Source = itemList, Mode = BindingMode.OneTime });

                // The handler uses data and hasMultipleTel from this call, so each contact grid
                // keeps the numbers it was built with.
                collectionItems.SelectionChanged += (sender, e) =>
                {
                    if ((object)collectionItems.SelectedItem != null)
                    {
                        if (collectionItems.SelectedItem.GetType() == typeof(ActionBarItem))
                        {
                            ActionBarItem actionitem = (ActionBarItem)collectionItems.SelectedItem;
                            // ContactBlock shows phone numbers and mail together; a phone item
                            // with two numbers shows only the numbers; mail, web and single-number
                            // phone go to ExecuteActionItem.
                            if (actionitem.actionType == ActionType.ContactBlock)
                            {
                                LoadContactTelefonBottomSheet(data.Telefon1, data.Telefon2, data.EMail);
                            }
                            else if (actionitem.actionType == ActionType.Telefon & hasMultipleTel)
                            {
                                LoadContactTelefonBottomSheet(data.Telefon1, data.Telefon2, null);
                            }
                            else
                            {
                                ExecuteActionItem(actionitem, e);
                            }
                        }
                        // Clearing the selection lets the same item fire again; the nested
                        // SelectionChanged this raises stops at the null check.
                        collectionItems.SelectedItem = null;
                    }
                };

                collectionItems.ItemTemplate = ActionTemplateContact();
                // The action bar may take at most half the current container width, minus the left
                // and right content spacing.
                collectionItems.MaximumWidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor / 2.0 -
                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) -
                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);

                // iOS gets an explicit height: 2.5 times the action text size, plus 2.5 times the
                // icon size and then one FeedSpacing12, each part truncated to int. For example,
                // text 14, icon 20 and spacing 12 give 35 + 62 = 97.
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    collectionItems.HeightRequest = ((int)(2.5 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionText).FontSize) +
                                                     (int)(2.5 * LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction).FontSize +
                                                     LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)));
                }

                // With no text row there is no row 0 yet, so one is added before the action bar is
                // placed there.
                if (gCont.RowDefinitions.Count == 0)
                    gCont.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });

                gCont.Add(collectionItems, 1, 0);
                // Spanning all rows keeps the action bar beside the whole text stack instead of
                // only the first line.
                Grid.SetRowSpan(collectionItems, gCont.RowDefinitions.Count);
            }
            else
            {
                // Without actions the auto column is dropped, so the text column takes the full
                // width.
                gCont.ColumnDefinitions.RemoveAt(1);
            }
            return gCont;
        }

        #endregion

        #region Add FontIcon Info

        /// <summary>
        /// Runs only when the header grid and header label exist, eventArgs is set and the header
        /// grid still has exactly one column; once the icon column exists, later calls do nothing.
        /// </summary>
        public void AddInfoHeader(object? eventArgs)
        {
            if (gHeader != null && header != null && eventArgs != null && gHeader.ColumnDefinitions.Count == 1)
            {
                FontAwesomeIconTextLabel imgInfo = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLabelListInfoKalender);
                
                imgInfo.Text = FontAwesome.FAInfoCircle;
                // The icon follows the header font size. Its width is size plus horizontal padding
                // plus 2, for example 20 + 8 + 8 + 2 = 38.
                imgInfo.FontSize = (int)header.FontSize;
                imgInfo.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0);
                imgInfo.WidthRequest = imgInfo.FontSize + imgInfo.Padding.HorizontalThickness + 2; // +2 ist extra für den Randabstand damit der FontIcon Info horizontal nicht beschnitten wird
                imgInfo.HorizontalTextAlignment = TextAlignment.Center;
                imgInfo.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                imgInfo.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                imgInfo.VerticalTextAlignment = TextAlignment.Center;
                TapGestureRecognizer tgrDate = new TapGestureRecognizer();
                // The command parameter comes from the InfoText property of the icon's binding
                // context.
                tgrDate.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("InfoText")); 
                // The tap forwards only when eventArgs is a System.EventArgs; any other object
                // makes the tap do nothing.
                tgrDate.Tapped += (s, e) => { if(eventArgs is System.EventArgs eA) { OnSwitchContent(s, eA); } };
                imgInfo.GestureRecognizers.Add(tgrDate);

                // The grid changes run on the main thread. The icon goes into the new last column,
                // which is index 1 when the grid started with one column, and the fallback is also
                // 1.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    gHeader.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                    gHeader.Add(imgInfo, gHeader?.ColumnDefinitions?.Count - 1 ?? 1, 0);
                });
            }
        }

        #endregion

        /// <summary>
        /// A plain property bag; apart from DetailOnr's backing field it holds no logic, checks or
        /// defaults of its own.
        /// </summary>
        public class DetailLoadingData
        {
            private int _detailOnr;

            public Gem2GoHttpConnection.Gem2GoFunktion Funktion { get; set; }
            public int DetailOnrGnr { get; set; }
            /// <summary>
            /// DetailOnr reads and writes _detailOnr directly, with no check or side effect.
            /// </summary>
            public int DetailOnr
            {
                get { return _detailOnr; }
                set { _detailOnr = value; }
            }
            public string Capiton { get; set; }
            public Guid KachelGuid { get; set; }
            public int KachelPosition { get; set; }
            public string NotDienstTyp { get; set; }
            public int GelbeSeiteTypId { get; set; }
            public string KalenderTyp { get; set; }
            public string KatId { get; set; }
            public int LebenslageTypId { get; set; }
            public string LebenslagePageLk { get; set; }
            public string LebenslagePageContentId { get; set; }
            public bool Schnitzeljagd { get; set; }
            public int HnrId { get; set; }
            public bool ShowAdditionalFilter { get; set; }
            public itemBase SourceItem { get; set; }
            public int SenderOnr { get; set; }
            public int ProviderId { get; set; }
            public string PCardId { get; set; }
            public int TypoId { get; set; }
            public itemBase SenderItem { get; set; }
            public IEnumerable<itemBase> SenderItems { get; set; }
            public bool PageReload { get; set; }
        }
    }
}
