using System;
using System.Collections.Specialized;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Layouts;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
#if ANDROID
using Android.Content;
using Android.Net;
#endif

namespace QuaroRix.Views
{
    public class MitteilungenStartView : ViewContainer
    {
        protected AbsoluteLayout alRootLayout;
        public VerticalStackLayout slTopBar;
        public AbsoluteLayout alTopBar;

        public StackLayout slHeaderAndList;
        public TorreviaCollectionView collectionViewList;

        private double curWidth;
        private double curHeight;

        private TorreviaNoEntry slNoEntries;

        private Gem2GoHttpConnection connection;
        public RefreshView refreshView = new RefreshView();
        private TorreviaTemplates template;

        private ActivityIndicator loadingIndicator;
        private FontAwesomeIconTextLabel imgTopRightAction;

        public MitteilungenStartView()
        {
            AutoSwitchVisibility = false;

            alRootLayout = new AbsoluteLayout();

            IsClippedToBounds = true;

            slHeaderAndList = new StackLayout();

            slTopBar = new VerticalStackLayout()
            {
                Spacing = 0
            };
            
            SelveRo selveRo = new SelveRo()
            {
                Radius = new CornerRadius(0, 0, (double)(14 * LayoutDimensions.Instance.reduzeFaktor), (double)(14 * LayoutDimensions.Instance.reduzeFaktor))
            };
            selveRo.SetBinding(Border.BackgroundColorProperty, (BindingBase)ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

            alTopBar = new AbsoluteLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            alTopBar.HeightRequest = alTopBar.MinimumHeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar);

            Grid alTopTmp = new Grid()
            {
                Padding = new Thickness(0, 0, 0, 0)
            };
            alTopTmp.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.2
            });
            alTopTmp.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.6
            });
            alTopTmp.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.2
            });
            alTopTmp.RowDefinitions.Add(new RowDefinition()
            {
                Height = GridLength.Star
            });
            alTopTmp.VerticalOptions = LayoutOptions.FillAndExpand;
            alTopTmp.HorizontalOptions = LayoutOptions.FillAndExpand;

            AbsoluteLayout.SetLayoutBounds(alTopTmp, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(alTopTmp, AbsoluteLayoutFlags.All);

            TextLabel lblHeadline = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader);
            lblHeadline.AutoSizeLengthDependent = true;
            lblHeadline.Text = AppResourceTexts.lblBotMitteilungen;
            lblHeadline.VerticalTextAlignment = TextAlignment.Center;
            lblHeadline.HorizontalTextAlignment = TextAlignment.Center;
            lblHeadline.HorizontalOptions = LayoutOptions.Center;
            lblHeadline.VerticalOptions = LayoutOptions.Center;
            SemanticProperties.SetHeadingLevel(lblHeadline, SemanticHeadingLevel.Level1);

            alTopTmp.Add(lblHeadline, 1, 0);

            Grid alTopAction = new Grid();

            alTopAction.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(0.5, GridUnitType.Star)
            });
            alTopAction.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(0.5, GridUnitType.Star)
            });

            alTopAction.RowDefinitions.Add(new RowDefinition()
            {
                Height = new GridLength(0.5, GridUnitType.Star)
            });
            alTopAction.VerticalOptions = LayoutOptions.FillAndExpand;
            alTopAction.HorizontalOptions = LayoutOptions.FillAndExpand;

            imgTopRightAction = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularAction);
            imgTopRightAction.Text = FontAwesome.FAEnvelopeCircleCheck;

            imgTopRightAction.IsVisible = false;
            imgTopRightAction.HorizontalOptions = LayoutOptions.Start;
            imgTopRightAction.VerticalOptions = LayoutOptions.Center;

            SemanticProperties.SetDescription(imgTopRightAction, AppResourceTexts.txtMitteilungenGelesen + AppResourceTexts.lblSchaltfläche);

            TapGestureRecognizer tapGestureRecognizerAction = new TapGestureRecognizer();
            tapGestureRecognizerAction.Tapped += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleNote, AppResourceTexts.lblAllPushReadQuestion, DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes| App.MessageBoxButtons.No, App.MessageBoxButtons.Yes| App.MessageBoxButtons.No, App.MessageBoxButtons.Cancel| App.MessageBoxButtons.Ok), (sender, a) =>
                    {
                        if (a.ButtonClicked == DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes, App.MessageBoxButtons.Yes, App.MessageBoxButtons.Ok))
                        {
                            foreach (QuaroRix.Sql.notificationItem item in Tools.notifications.Where(w => !w.Gelesen))
                            {
                                item.Gelesen = true;
                                SetPushGelesen(item);
                            }
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                imgTopRightAction.IsVisible = false;
                            });
                        }
                    });
                });
            };
            imgTopRightAction.GestureRecognizers.Add(tapGestureRecognizerAction);
            Tools.FixFontawesomeHeight(imgTopRightAction);
            alTopAction.Add(imgTopRightAction, 0, 0);

            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                OnSwitchContent(s, new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    SourceItemData = new Sql.menuItem(),
                    TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.push
                });
            };

            FontAwesomeIconTextLabel imgTopRight = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularAction);
            imgTopRight.Text = FontAwesome.FABell;

            imgTopRight.HorizontalOptions = LayoutOptions.End;
            imgTopRight.VerticalOptions = LayoutOptions.Center;
            imgTopRight.Padding = new Thickness(0, 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);

            imgTopRight.GestureRecognizers.Add(tapGestureRecognizer);
            Tools.FixFontawesomeHeight(imgTopRight);
            SemanticProperties.SetDescription(imgTopRight, AppResourceTexts.lblBotMitteilungen + AppResourceTexts.spropensettings + AppResourceTexts.lblSchaltfläche);
            alTopAction.Add(imgTopRight, 1, 0);

            alTopTmp.Add(alTopAction, 2, 0);

            alTopBar.Children.Add(alTopTmp);

            selveRo.Content = alTopBar;

            slTopBar.Children.Add(selveRo);

            slHeaderAndList.Children.Add(slTopBar);

            Tools.notifications.CollectionChanged += Items_CollectionChanged;

            collectionViewList = new TorreviaCollectionView();
            collectionViewList.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
            
            collectionViewList.SetBinding(ItemsView.ItemsSourceProperty, new Binding
            {
                Source = QuaroRix.Data.Tools.notifications,
                Mode = BindingMode.OneWay
            });
            collectionViewList.BackgroundColor = Colors.Transparent;
            
            collectionViewList.SelectionChanged += (sender, e) =>
            {
                if (collectionViewList.SelectedItem != null)
                {
                    ItemTappedEventArgs itemTappedEventArgs = new ItemTappedEventArgs(collectionViewList.SelectedItem, collectionViewList.SelectedItem, 0);
                    DoSwitchContent(sender, itemTappedEventArgs);
                    collectionViewList.SelectedItem = null;
                }
            };
            
            template = new TorreviaTemplates();
            ResetTemplate();

            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                refreshView.SetBinding(RefreshView.RefreshColorProperty, (BindingBase)ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));
            }
            refreshView.Refreshing += (s, e) =>
            {
                _ = Task.Factory.StartNew(async () =>
                {
                    await Task.Delay(25);
                    LoadData(connection, true);
                });
            };

            slNoEntries = new TorreviaNoEntry(AppResourceTexts.lblNoNotifications)
            {
                IsVisible = false,
                Padding = new Thickness((double)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                                 (double)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop),
                                 (double)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0)
            };
            slNoEntries.IsVisible = false;

            QuaroRix.Helpers.Lottie lottie = new QuaroRix.Helpers.Lottie(QuaroRix.Helpers.Lottie.Mitteilungen);
            lottie.RepeatCount = -1; //Endlosschleife

            lottie.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - slNoEntries.Padding.HorizontalThickness;
            lottie.HeightRequest = LayoutDimensions.Instance.isLandscape ? LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2.5 : lottie.WidthRequest / 1.5;

            double lottieHeightCenter = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2 - lottie.HeightRequest;
            if (lottieHeightCenter > 0)
            {
                lottie.Margin = new Thickness(0, lottieHeightCenter, 0, 0);
            }
            slNoEntries.AddLottie(lottie);

            loadingIndicator = new ActivityIndicator
            {
                HeightRequest = 30,
                IsVisible = false,
                IsRunning = false,
            };
            VerticalStackLayout slStack = new VerticalStackLayout
            {
                loadingIndicator,
                collectionViewList,
                slNoEntries
            };
            refreshView.Content = slStack;

            slHeaderAndList.Children.Add(refreshView);

            AbsoluteLayout.SetLayoutBounds(slHeaderAndList, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(slHeaderAndList, AbsoluteLayoutFlags.All);

            alRootLayout.Children.Add(slHeaderAndList);

            Content = alRootLayout;
            
            Content.SetBinding(BackgroundColorProperty, (BindingBase)ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

        }

        public void LoadData(Gem2GoHttpConnection connection, bool isRefresh = false)
        {
            this.connection = connection;
            template.connection = connection;

            if (isRefresh == false)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    loadingIndicator.IsVisible = true;
                    loadingIndicator.IsRunning = true;
                });
            }
            
            _ = Task.Factory.StartNew(async () =>
            {
                if (isRefresh == false)
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        OnContentLoaded(new ContentLoadedEventArgs()
                        {
                            loadSuccess = true,
                            connection = connection
                        });

                        Tools.notifications.Clear();
                    });
                }
                await Tools.GetNewNotifications(connection, false, true);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    refreshView.IsRefreshing = false;
                    loadingIndicator.IsVisible = false;
                    loadingIndicator.IsRunning = false;
                    
                    if (Tools.notifications.Any())
                    {
                        slNoEntries.IsVisible = false;
                        imgTopRightAction.IsVisible = Tools.notifications.Any(a => !a.Gelesen);
                    }
                    else
                    {
                        slNoEntries.IsVisible = true;
                        imgTopRightAction.IsVisible = false;
                    }
                });
            });
            
        }

        public void ResetTemplate()
        {
            collectionViewList.ItemTemplate = template.MitteilungenTemplate();
        }

        protected override void OnSizeAllocated(double width, double height)
        {

            base.OnSizeAllocated(width, height);

            if (curWidth != width || curHeight != height)
            {

                if ((int)width > 0 && (int)height > 0)
                {

                    curWidth = width;
                    curHeight = height;

                    collectionViewList.HeightRequest = (int)(height - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar));
                    
                    IsClippedToBounds = true;
                }

            }

        }

        protected virtual void DoSwitchContent(object sender, EventArgs e)
        {
            if (e is TappedEventArgs || e is ItemTappedEventArgs)
            {

                Sql.notificationItem selectedItem = e is TappedEventArgs ? (Sql.notificationItem)((TappedEventArgs)e).Parameter : (Sql.notificationItem)((ItemTappedEventArgs)e).Item;
                if (!selectedItem.Gelesen)
                {
                    SetPushGelesen(selectedItem);
                    selectedItem.Gelesen = true;
                    if (Tools.hasNewNotificationsIndicator.IsVisible == true)
                    {
                        Tools.hasNewNotificationsIndicator.IsVisible = Tools.notifications.Any() && Tools.notifications.Any(a => !a.Gelesen);
                    }
                }
                if (selectedItem.DataRecordId > 0)
                {
                    if (Tools.instanceMenuItems.Any(a => a.KachelGid == selectedItem.Kachelgid))
                    {
                        OnSwitchContent(sender, new LoadContentEventArgs()
                        {
                            Target = LoadContentEventArgs.SwitchTarget.GenericView,
                            TargetFunktion = selectedItem.KachelFunktion,
                            SourceItemData = Tools.instanceMenuItems.Where(a => a.KachelGid == selectedItem.Kachelgid).FirstOrDefault()!
                        });
                    }
                }
                else if (selectedItem.KachelFunktion != Gem2GoHttpConnection.Gem2GoFunktion.undefined || !string.IsNullOrEmpty(selectedItem.ExternalLink))
                {
                    OnSwitchContent(sender, new LoadContentEventArgs()
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = selectedItem.KachelFunktion,
                        SourceItemData = selectedItem,
                        Header = Tools.instanceMenuItems.Any(a => a.KachelGid == selectedItem.Kachelgid) ? Tools.instanceMenuItems.Where(a => a.KachelGid == selectedItem.Kachelgid).FirstOrDefault()!.Text : selectedItem.Header
                    });
                }

            }

        }
        private void SetPushGelesen(Sql.notificationItem item)
        {
            connection.setPushGelesen(item.MsgId, item.onrAsInt > 0 && item.Funktiontypid != (int)Gem2GoHttpConnection.Gem2GoFunktion.produkt ? item.onrAsInt : int.MinValue, item.onrAsInt > 0 ? item.onrAsInt : int.MinValue, int.MinValue, null);
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var list = (RangeObservableCollection<QuaroRix.Sql.notificationItem>)sender;
            collectionViewList.IsVisible = list.Count > 0;
            slNoEntries.IsVisible = !(list.Count > 0) && !loadingIndicator.IsRunning;
            imgTopRightAction.IsVisible = !slNoEntries.IsVisible;
        }

    }

}
