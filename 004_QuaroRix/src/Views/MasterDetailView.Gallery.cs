// Photo gallery of another build (FotogalerieView, chord signal): called by nothing; left out of the build.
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
        #region Photogallery

        /// <summary>
        /// Only a FotogalerieView of the items, half the current screen container height tall, is
        /// added to sl, and only when there are items. items must not be null, since its Count is
        /// read.
        /// </summary>
        public void AddGallery(StackLayout sl, List<fotogalerieItem> items, string headerTitle, string akkordSignal)
        {
            ImageSourceValueConverter isvc = new ImageSourceValueConverter(new Microsoft.Maui.Controls.Binding("Infotext"), new Microsoft.Maui.Controls.Binding("FotoUrlMedium"));
            // Half the container width minus both content spacings, e.g. 400 wide with spacings of
            // 16 each gives 200 - 32 = 168. The height is half the screen container height.
            isvc.PreferedWidth = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor / 2 -
                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) -
                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);
            isvc.PreferedHeight = LayoutDimensions.Instance.screenContainerHeightCurrentWithFaktor / 2;
            isvc.ScaleType = QuaroRix.Events.ScaleTypeProperty.ScaleHeight;

            DataTemplate dt = new DataTemplate(() =>
            {
                // One row per photo: a single star column, padded on each side by a fifth of the
                // content spacing.
                Grid itemRow = new Grid()
                {
                    ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Star } },
                    RowDefinitions = new RowDefinitionCollection { new RowDefinition() },
                    Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) * 0.2, 
                                            0, 
                                            LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) * 0.2, 
                                            0)
                };

                Grid gImg = new Grid() { Padding = 0, Margin = 0 };

                string AltText = null;
                CachedImageFF img = new CachedImageFF();
                img.HeightRequest = isvc.PreferedHeight;
                img.WidthRequest = isvc.PreferedWidth;
                // The Foto value is converted once through isvc, which holds the Infotext and
                // FotoUrlMedium bindings and the preferred size set above.
                img.SetBinding(CachedImageFF.CacheUrlSource, new Binding("Foto", BindingMode.OneTime, isvc, null));
                img.SetBinding(CachedImageFF.AspectProperty, new Binding("Ratio"));
                AutomationProperties.SetIsInAccessibleTree(img, false);
                // Runs after each image of a row loads. With a signal other than "0" or "1", every
                // loaded photo plays the chord again.
                img.AfterLoading += (s, e) =>
                {
                    if (akkordSignal != "0" && akkordSignal != "1")
                    {
                        akkSignal(akkordSignal);
                    }
                };

                gImg.Children.Add(img);

                var alCopyRight = new AbsoluteLayout() { IsVisible = false };
                alCopyRight.Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));

                TextLabel lblFotoCopyRight = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelCopyrightOverlay);
                lblFotoCopyRight.Text = " © ";

                SelveRo selveRoCopyRight = new SelveRo() 
                { 
                    Content = lblFotoCopyRight, 
                    Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3), 
                    Radius = (8 * LayoutDimensions.Instance.reduzeFaktor) 
                };
                selveRoCopyRight.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorPrimary300)));
                // With PositionProportional, position (1,1) puts the badge in the bottom-right
                // corner, and a size of -1 lets it take its own size.
                AbsoluteLayout.SetLayoutBounds(selveRoCopyRight, new Microsoft.Maui.Graphics.Rect(1, 1, -1, -1));
                AbsoluteLayout.SetLayoutFlags(selveRoCopyRight, AbsoluteLayoutFlags.PositionProportional);
                AutomationProperties.SetIsInAccessibleTree(selveRoCopyRight, false);
                alCopyRight.Children.Add(selveRoCopyRight);

                gImg.Children.Add(alCopyRight);

                SelveRo rborderImg = new SelveRo() { Radius = (14 * LayoutDimensions.Instance.reduzeFaktor), Padding = 0, Content = gImg };
                AutomationProperties.SetIsInAccessibleTree(rborderImg, false);

                // Off iOS, the description starts with the sprbildfor text; iOS gets only the
                // title and the open hint.
                SemanticProperties.SetDescription(itemRow, (DeviceInfo.Platform != DevicePlatform.iOS ? AppResourceTexts.sprbildfor + " " : "") + " " + headerTitle + ". " + AppResourceTexts.sprclicktoopen);
                itemRow.Add(rborderImg, 0, 0);

                TapGestureRecognizer tgr = new TapGestureRecognizer();
                tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                // The current photo is bound as the command parameter, yet a tap only shows the
                // function-not-available alert.
                tgr.Tapped += async (s, e) => { await XamarinHelper.OnAlert(AppResourceTexts.sprFunctionNotAvailable); };
                itemRow.GestureRecognizers.Add(tgr);

                AutomationProperties.SetIsInAccessibleTree(itemRow, true);

                return itemRow;
            });

            if (items.Count > 0)
            {
                sl.Add(new FotogalerieView(items) { Height = LayoutDimensions.Instance.screenContainerHeightCurrentWithFaktor / 2 });
            }
        }
        /// <summary>
        /// The chord is only queued on the main thread. The catch covers the queuing call, not the
        /// playback, which runs later.
        /// </summary>
        private void akkSignal(string akkTyp)
        {
            try
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await HelperService.AkkordPlay(akkTyp);
                });
            }
            catch { }
        }

        #endregion
	}
}
