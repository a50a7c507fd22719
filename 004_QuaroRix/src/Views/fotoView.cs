using CommunityToolkit.Maui.Views;
using FFImageLoading.Maui;
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Microsoft.Maui;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ImageEditor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics.Platform;
using static Syncfusion.Maui.ImageEditor.SfImageEditor;
using QuaroRix.Texts;
#if ANDROID
using Android.Provider;
using static Android.Graphics.ColorSpace;
using Mono.Android;
using static System.Net.Mime.MediaTypeNames;
#elif IOS
using System.Drawing;
using static QuaroRix.Structs.Enums;
using static UIKit.UIGraphics;
#endif

namespace QuaroRix.Views;

public class fotoView : ViewContainer
{
    Gem2GoHttpConnection instanceHttpConnection;
    FontAwesomeIconTextLabel lblArrowLeft;
    FontAwesomeIconTextLabel lblArrowRight;
    AbsoluteLayout alImgView;
    Border imgClose;
    PinchToZoomContainer zoomContainer;
    TextLabel lblFotoCopyright;
    TextLabel lblFotoBez;
    StackLayout slFotoContainer;
    TapGestureRecognizer tgr;
    TapGestureRecognizer tgrShare;
    double curWidth, curHeight;

    public List<fotogalerieItem> GalerieItems { get; set; }
    public bool ShowFotoBez { get; set; }
    fotogalerieItem CurrentItem { get; set; }

    public delegate void FotoClicked(object sender, EventArgs e);
    public event FotoClicked OnFotoClicked;

    public delegate void FotoZoomed(object sender, bool zoomedIn);
    public event FotoZoomed OnFotoZoomed;

    public fotoView(Gem2GoHttpConnection instanceHttpConnection, bool allowOrientationChange = true)
    {
        if (App.KioskGnr == 0)
        {
            // gallery should be shown in landscape mode in mobile devices ...
            App.SetScreenOrientation.Invoke(allowOrientationChange);
        }

        this.instanceHttpConnection = instanceHttpConnection;

        BackgroundColor = Colors.Black;

        tgr = new TapGestureRecognizer();
        tgr.Tapped += (s, e) =>
        {
            OnFotoClicked?.Invoke(this, e);
        };

        AbsoluteLayout alParent = new();
        AbsoluteLayout.SetLayoutBounds(alParent, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(alParent, AbsoluteLayoutFlags.All);

        alImgView = new();
        AbsoluteLayout.SetLayoutBounds(alImgView, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(alImgView, AbsoluteLayoutFlags.All);
        alParent.Children.Add(alImgView);

        // Width- and Height-Binding für Kindelemente ...
        alParent.SetBinding(WidthRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerWidthFromOrientation)));
        alParent.SetBinding(HeightRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerHeightCurrent)));
        Content = alParent;

        // close button ...
        SelveRo imgClose = new()
        {
            WidthRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) - (2.0 * (LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) * 0.2)),
            HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) - (2.0 * (LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) * 0.2)),
        };
        imgClose.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorPrimary)));

        imgClose.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;

        Grid gridClose = new();
        IconImage imgClose2 = new(FontAwesome.FATimes, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBackButton, IconImage.TapImageType.None);
        if (ThemeColor.Instance.eThemeMode == ThemeColor.ThemeMode.Dark && ThemeColor.Instance.ColorPrimary.ToHex() == "#E5003D")
        {
            imgClose2.fIcon.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.White)));
        }
        else
        {
            imgClose2.fIcon.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
        }

        imgClose2.VerticalOptions = LayoutOptions.Center;
        imgClose2.HorizontalOptions = LayoutOptions.Center;
        AutomationProperties.SetIsInAccessibleTree(imgClose2, false);
        gridClose.Children.Add(imgClose2);

        imgClose.Content = gridClose;
        gridClose.GestureRecognizers.Add(tgr);
        AutomationProperties.SetIsInAccessibleTree(gridClose, true);
        SemanticProperties.SetDescription(gridClose, AppResourceTexts.sprclosefullscreen);

        AbsoluteLayout.SetLayoutBounds(imgClose, new Rect(0.95, 0.03, -1, -1));
        AbsoluteLayout.SetLayoutFlags(imgClose, AbsoluteLayoutFlags.PositionProportional);
        ((AbsoluteLayout)Content).Children.Add(imgClose);

        // FOTO PREV Button ...
        lblArrowLeft = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightSettings, null);
        lblArrowLeft.Text = FontAwesome.FAChevronLeft;
        lblArrowLeft.TextColor = Colors.White;
        lblArrowLeft.AltText = AppResourceTexts.lblWeiter;
        lblArrowLeft.Padding = new Thickness((LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.05), (LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.1), 0, (LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.1));
        AbsoluteLayout.SetLayoutBounds(lblArrowLeft, new Rect(0.0, 0.5, -1, -1));
        AbsoluteLayout.SetLayoutFlags(lblArrowLeft, AbsoluteLayoutFlags.PositionProportional);
        ((AbsoluteLayout)Content).Children.Add(lblArrowLeft);
        lblArrowLeft.IsVisible = false;
        lblArrowLeft.TranslationX = LayoutDimensions.Instance.appContainerOutOfBounds;
        TapGestureRecognizer tgrFotoPrev = new();
        tgrFotoPrev.Tapped += (s, e) => { switchFoto(false, true, true); };
        lblArrowLeft.GestureRecognizers.Add(tgrFotoPrev);

        // Swipe-Gestures ...
        SwipeGestureRecognizer sgrLeft = new()
        {
            Direction = SwipeDirection.Right,
        };
        sgrLeft.Swiped += (sender, e) =>
        {
            switchFoto(false, true, true);
        };

        // Global Gestures
        if (DeviceInfo.Platform != DevicePlatform.iOS)
        {
            lblArrowLeft.GestureRecognizers.Add(sgrLeft);
        }

        // FOTO NEXT Button ...
        lblArrowRight = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightSettings, null);
        lblArrowRight.Text = FontAwesome.FAChevronRight;
        lblArrowRight.TextColor = Colors.White;
        lblArrowRight.AltText = AppResourceTexts.lblZurueck;
        lblArrowRight.Padding = new Thickness(0, (LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.1), (LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.05), (LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.1));
        AbsoluteLayout.SetLayoutBounds(lblArrowRight, new Rect(1.0, 0.5, -1, -1));
        AbsoluteLayout.SetLayoutFlags(lblArrowRight, AbsoluteLayoutFlags.PositionProportional);
        ((AbsoluteLayout)Content).Children.Add(lblArrowRight);
        lblArrowRight.IsVisible = false;
        lblArrowRight.TranslationX = LayoutDimensions.Instance.appContainerOutOfBounds;
        TapGestureRecognizer tgrFotoNext = new();
        tgrFotoNext.Tapped += (s, e) => { switchFoto(true, true, true); };
        lblArrowRight.GestureRecognizers.Add(tgrFotoNext);

        // Swipe-Gestures ...
        SwipeGestureRecognizer sgrRight = new()
        {
            Direction = SwipeDirection.Left,
        };
        sgrRight.Swiped += (sender, e) =>
        {
            switchFoto(true, true, true);
        };

        // Global Gestures
        if (DeviceInfo.Platform != DevicePlatform.iOS)
        {
            lblArrowRight.GestureRecognizers.Add(sgrRight);
        }

        // TEXT-Overlays ...
        lblFotoCopyright = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFotoOverlay, null, false);
        lblFotoCopyright.VerticalOptions = LayoutOptions.FillAndExpand;
        lblFotoCopyright.HorizontalOptions = LayoutOptions.StartAndExpand;
        lblFotoCopyright.IsVisible = false;

        lblFotoBez = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFotoOverlay, null, false);
        lblFotoBez.VerticalOptions = LayoutOptions.FillAndExpand;
        lblFotoBez.HorizontalOptions = LayoutOptions.StartAndExpand;
        lblFotoBez.MaxLines = 7;
        lblFotoBez.LineBreakMode = LineBreakMode.TailTruncation;
        lblFotoBez.IsVisible = false;

        slFotoContainer = new StackLayout()
        {
            IsVisible = false,
            VerticalOptions = LayoutOptions.EndAndExpand,
            BackgroundColor = Colors.Black,
            Spacing = 0,
            // Android macht das gleich wie iOS braucht aber auf Android kein zusaetzliches padding. Auf IOS seltsamer weise sehr wohl sonst hat fotocopyright oben etwasKlebt am unteren Ende. Daher heir die Abfrage ob IOS.
            Padding = Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.iOS ? new Thickness(0, 0, 0, 6) : new Thickness(0),
            Opacity = 0.5,
        };
        AbsoluteLayout.SetLayoutBounds(slFotoContainer, new Rect(0, 1, 1, -1));
        AbsoluteLayout.SetLayoutFlags(slFotoContainer, AbsoluteLayoutFlags.All);


        // Wrap the lblFotoCopyright m und lblFotoBez in a Grid to make sure only the grid has a background
        Grid fotoContainer = new Grid()
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(),
            },
            RowDefinitions =
            {
                new RowDefinition{ Height = GridLength.Auto },
                new RowDefinition{ Height = GridLength.Auto },
            },
            VerticalOptions = LayoutOptions.EndAndExpand,
            RowSpacing = 6,
            ColumnSpacing = 0,
            HorizontalOptions = LayoutOptions.Fill,
        };
        fotoContainer.ColumnDefinitions[0].SetBinding(ColumnDefinition.WidthProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerWidthFromOrientation)));
        fotoContainer.Add(lblFotoBez, 0, 0);
        fotoContainer.Add(lblFotoCopyright, 0, 1);

        slFotoContainer.Children.Add(fotoContainer);
        ((AbsoluteLayout)Content).Children.Add(slFotoContainer);
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        if (curWidth != width || curHeight != height)
        {
            if (width > 0 && height > 0)
            {
                curWidth = width;
                curHeight = height;
            }
        }
    }

    public void ReloadLayout()
    {
        if (alImgView != null)
        {
            alImgView.Children.Clear();
            AbsoluteLayout.SetLayoutBounds(alImgView, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(alImgView, AbsoluteLayoutFlags.All);
            LoadDetailData(CurrentItem);
        }
    }

    public void switchFoto(bool forward, bool canSwipe = true, bool isArrow = false)
    {
#if !IOS
        SfImageEditor curZoomedEditor = null;
#else
        CachedImageFF curZoomedImg = null;
#endif

        if (isArrow)
        {
            canSwipe = true;
        }
        else
        {
            if (canSwipe && alImgView.Children.Count > 0)
            {
#if !IOS
                curZoomedEditor = (alImgView.Children[0] as PinchToZoomContainer)?.editor;
                if (curZoomedEditor != null)
                {
                    canSwipe = curZoomedEditor.ZoomLevel == 1;
                }
#else
                curZoomedImg = (alImgView.Children[0] as PinchToZoomContainer)?.img;
                if (curZoomedImg != null)
                {
                    canSwipe = curZoomedImg.Scale == 1;
                }
#endif
            }
        }

        if (GalerieItems == null) return;

        if (!canSwipe) return;

        int idx = GalerieItems.IndexOf(CurrentItem);
        Logger.Log.Invoke("FotoIdx:" + idx.ToString());
        if (idx < 0)
        {
            throw new Exception("--should not happen / check code--");
        }
        idx += (forward ? 1 : -1);

        if (idx >= 0 && idx < GalerieItems.Count)
        {
            LoadDetailData(GalerieItems[idx]);
        }
    }

    public async void LoadDetailData(fotogalerieItem fotoItem)
    {
        CurrentItem = fotoItem;

        List<jsonFotoInfo> fotoInfo = null;
        if (fotoItem.Foto.ToLower().Contains("getimage"))
        {
            try
            {
                fotoInfo = await Task.Run(() => instanceHttpConnection.getDataList<jsonFotoInfo>("fotoinfo", new KeyValuePair<string, string>("fotourl", Uri.EscapeDataString(fotoItem.Foto))));
            }
            catch (Exception ex)
            {
                Logger.Log.Invoke(ex.Message);
            }
            if (CurrentItem != fotoItem) return;
        }

        if (alImgView.Children.Count > 0)
        {
            _ = ((VisualElement)alImgView.Children[0]).FadeTo(0, App.IsAnimationEnabled() ? 250u : 0u).ContinueWith(x =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    while (alImgView.Children.Count > 1)
                        alImgView.Children.RemoveAt(1);
                });
            });
        }

        bool enableZoom = fotoInfo != null && fotoInfo.Any() && fotoInfo[0].typid == 2;
        var curImage = new CachedImageFF(DeviceInfo.Platform == DevicePlatform.iOS, DeviceInfo.Platform == DevicePlatform.iOS, null, null)
        {
            Aspect = Microsoft.Maui.Aspect.AspectFit,
        };
        curImage.AfterLoading += (s, e) =>
        {
            curImage.FadeTo(1, App.IsAnimationEnabled() ? 250u : 0u);
            OnContentLoaded(null);
        };

        curImage.SetBinding(View.WidthRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerWidthFromOrientation)));
        curImage.SetBinding(View.HeightRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerHeightCurrent)));
        curImage.UrlSource = fotoItem.getResizedImageUrl(fotoItem.Foto,
                                            (int)(LayoutDimensions.Instance.appContainerWidth * LayoutDimensions.Instance.appDisplayDensity),
                                            (int)(LayoutDimensions.Instance.appContainerHeight * LayoutDimensions.Instance.appDisplayDensity),
                                            false,
                                            true);
        if (!string.IsNullOrEmpty(fotoItem.AltBez))
        {
            curImage.AltText = fotoItem.AltBez;
        }

        if (enableZoom)
        {
            curImage.OnFotoZoomed += CurImage_OnFotoZoomed;
            curImage.OnOrientationChanged += CurImage_OnOrientationChanged;
        }

        zoomContainer = new PinchToZoomContainer(curImage, false, false);
        AbsoluteLayout.SetLayoutBounds(zoomContainer, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(zoomContainer, AbsoluteLayoutFlags.All);
        curImage.Opacity = 0;
        alImgView.Children.Insert(0, zoomContainer);

        lblFotoBez.IsVisible = false;
        lblFotoCopyright.IsVisible = false;
        slFotoContainer.IsVisible = false;

        if (fotoItem.Foto.ToLower().Contains("getimage"))
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (ShowFotoBez && !string.IsNullOrEmpty(fotoItem.Bezeichnung))
                {
                    if (fotoInfo != null && fotoInfo.Any())
                        fotoInfo[0].bez = fotoItem.Bezeichnung + (!string.IsNullOrEmpty(fotoInfo[0].bez) ? "\r\n" + fotoInfo[0].bez : "");
                    else
                    {
                        fotoInfo = new List<jsonFotoInfo>();
                        fotoInfo.Add(new jsonFotoInfo()
                        {
                            bez = fotoItem.Bezeichnung
                        });
                    }
                }
                if (fotoInfo != null && fotoInfo.Any())
                {
                    if (lblFotoBez != null && !string.IsNullOrEmpty(fotoInfo[0].bez))
                    {
                        lblFotoBez.Text = fotoInfo[0].bez;
                        lblFotoBez.IsVisible = true;
                        slFotoContainer.IsVisible = true;
                    }
                    if (lblFotoCopyright != null && !string.IsNullOrEmpty(fotoInfo[0].copyright))
                    {
                        lblFotoCopyright.Text = (!fotoInfo[0].copyright.StartsWith("©") ? "© " : "") + fotoInfo[0].copyright;
                        lblFotoCopyright.IsVisible = true;
                        slFotoContainer.IsVisible = true;
                    }
                    if (curImage != null && !string.IsNullOrEmpty(fotoInfo[0].altbez))
                    {
                        curImage.AltText = fotoInfo[0].altbez;
                    }
                }
            });
        }

        if (GalerieItems != null && GalerieItems.Count > 1 && CurrentItem!=null)
        {
            if (lblArrowLeft != null)
            {
                lblArrowLeft.TranslationX = GalerieItems.IndexOf(CurrentItem) > 0 ? 0 : LayoutDimensions.Instance.appContainerOutOfBounds;
                lblArrowLeft.IsVisible = GalerieItems.IndexOf(CurrentItem) > 0;
            }
            if (lblArrowRight != null)
            {
                lblArrowRight.TranslationX = GalerieItems.IndexOf(CurrentItem) < GalerieItems.Count - 1 ? 0 : LayoutDimensions.Instance.appContainerOutOfBounds;
                lblArrowRight.IsVisible = GalerieItems.IndexOf(CurrentItem) < GalerieItems.Count - 1;
            }
        }
    }

    private void CurImage_OnOrientationChanged(object sender, double width, double height)
    {
        // workaround:
        // for some reason pinchContainer disables pinching when rotating on iOS ...
        if (DeviceInfo.Platform == DevicePlatform.iOS && alImgView != null && zoomContainer != null)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                alImgView.Children.Clear();
                AbsoluteLayout.SetLayoutBounds(alImgView, new Rect(0, 0, 1, 1));
                AbsoluteLayout.SetLayoutFlags(alImgView, AbsoluteLayoutFlags.All);
                LoadDetailData(CurrentItem);
            });
        }
    }

    private void CurImage_OnFotoZoomed(object sender, bool zoomedIn)
    {
    }

    public override bool OnBackButtonPressed()
    {
        if (App.KioskGnr == 0)
        {
            // landscape (only) should be enabled after return ...
            App.SetFixedScreenOrientation.Invoke(LayoutDimensions.Instance.isUserLandscape);
        }

        return base.OnBackButtonPressed();
    }
}
