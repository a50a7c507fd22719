using QuaroRix.Data;
using QuaroRix.Helpers;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System;
using System.Linq;

namespace QuaroRix.BelraZo
{
    public class BlurredCachedImage : ContentView
    {
        public BlurredCachedImage(CachedImageFF img, CornerRadius radius, bool tryShowcopyRight = false, Gem2GoHttpConnection connection = null, int borderThickness = 0)
        {
            SelveRo imageContainer = new SelveRo { Padding = 0 };
            imageContainer.Thickness = borderThickness;
            // The stroke colour is bound only when there is a visible border, so a zero thickness
            // leaves the container without a stroke binding.
            if (borderThickness > 0)
            {
                imageContainer.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
            }
            imageContainer.Radius = radius;
            // Both requested sizes must be positive to be copied. Otherwise the container sizes
            // itself from its content.
            if (img.WidthRequest > 0 && img.HeightRequest > 0)
            {
                imageContainer.WidthRequest = img.WidthRequest;
                imageContainer.HeightRequest = img.HeightRequest;
            }

            Grid gridLayout = new Grid { Padding = 0, Margin = 0 };

            string url = img.UrlSource;

            //only with getimage
            if (url != null && url.ToLower().Contains("getimage.ashx"))
            {
                // The whole picture is fitted so nothing is cropped. The blurred backdrop below
                // covers the leftover area.
                img.Aspect = Aspect.AspectFit;

                // The backdrop has zoom disabled, so the double-tap flag has no effect here.
                // "&bl=true" is appended to the URL only when Tools.IsAndroidLowerAp30() returns
                // true.
                CachedImageFF blurredImage = new CachedImageFF(false, true)
                {
                    UrlSource = url + (Tools.IsAndroidLowerAp30() ? "&bl=true" : ""),
                    WidthRequest = img.WidthRequest,
                    HeightRequest = img.HeightRequest,
                    Aspect = Aspect.AspectFill
                };
                blurredImage.Behaviors.Add(new BlurredBehavior() { Radius = 50 });

                // Each time the main image loads, its source is resolved through the handler's
                // MauiContext. The backdrop is hidden when that yields null and shown otherwise.
                // If the call throws, the backdrop keeps its current visibility.
                img.Loaded += async (s, e) => {
                    try
                    {
                        var res = await img.Source.GetPlatformImageAsync(Handler.MauiContext);
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            blurredImage.IsVisible = res != null;
                        });
                    }
                    catch (Exception)
                    {
                        
                    }
                };

                // The backdrop is added before the main image so it is drawn underneath it.
                gridLayout.Children.Add(blurredImage);
            }

            gridLayout.Children.Add(img);

            if (tryShowcopyRight && connection != null)
            {
                AbsoluteLayout alCopyRight = new AbsoluteLayout();
                alCopyRight.Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
                TextLabel lblFotoCopyRight = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelCopyrightOverlay, null, false);
                SelveRo fotoCopyRight = new SelveRo
                {
                    Content = lblFotoCopyRight,
                    Padding = (Thickness)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3),
                    Radius = (CornerRadius)(8 * LayoutDimensions.Instance.reduzeFaktor)
                };
                fotoCopyRight.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary300"));
                // With PositionProportional, X and Y of 1 place the badge at the right and bottom
                // edges, and -1 sizes it to its content. The margin set above insets it from that
                // corner.
                AbsoluteLayout.SetLayoutBounds(fotoCopyRight, new Rect(1, 1, -1, -1));
                AbsoluteLayout.SetLayoutFlags(fotoCopyRight, AbsoluteLayoutFlags.PositionProportional);
                AutomationProperties.SetIsInAccessibleTree(fotoCopyRight, false);
                alCopyRight.Children.Add(fotoCopyRight);
                alCopyRight.IsVisible = false;

                // On every load the badge is hidden first. URLs without "getimage" leave it
                // hidden. Otherwise the "fotoinfo" list for the escaped URL is fetched on a
                // background task, and the results are applied on the main thread.
                img.Loaded += (s, e) => {
                    alCopyRight.IsVisible = false;
                    if (string.IsNullOrEmpty(img.UrlSource) || !img.UrlSource.ToLower().Contains("getimage"))
                    {
                        MainThread.BeginInvokeOnMainThread(() => { alCopyRight.IsVisible = false; });
                    }
                    else
                    {
                        System.Threading.Tasks.Task.Factory.StartNew(async () =>
                        {
                            var result = await connection.getDataList<QuaroRix.Json.jsonFotoInfo>("fotoinfo", new System.Collections.Generic.KeyValuePair<string, string>("fotourl", Uri.EscapeDataString(img.UrlSource)));
                            var fotoInfo = result;
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                if (fotoInfo != null && fotoInfo.Any())
                                {
                                    if (lblFotoCopyRight != null && !string.IsNullOrEmpty(fotoInfo[0].copyright))
                                    {
                                        lblFotoCopyRight.Text = " © ";
                                        alCopyRight.IsVisible = true;
                                    }
                                    if (lblFotoCopyRight != null && !string.IsNullOrEmpty(fotoInfo[0].altbez))
                                    {
                                        AutomationProperties.SetIsInAccessibleTree(this, true);
                                        SemanticProperties.SetDescription(this, fotoInfo[0].altbez);
                                    }
                                    else
                                    {
                                        alCopyRight.IsVisible = lblFotoCopyRight != null && !string.IsNullOrEmpty(fotoInfo[0].copyright);
                                    }
                                }
                                else
                                {
                                    alCopyRight.IsVisible = false;
                                }
                            });
                        });
                    }
                };

                // Added last so the badge layer is drawn above the image.
                gridLayout.Children.Add(alCopyRight);
            }

            imageContainer.Content = gridLayout;
            this.Content = imageContainer;
        }
    }
}
