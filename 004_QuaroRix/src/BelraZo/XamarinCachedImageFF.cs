/*
 * Wraps a cached image view with optional pinch, pan and double-tap zoom, plus two bindable inputs
 * that trigger side effects through the PropertyChanged handler. Setting UrlSource builds a
 * caching URI source, prefixing relative paths with the instance root domain; setting Item reads a
 * news or feed object and sends tracking on a background task. Zoom state lives in Scale and
 * AnchorX/AnchorY: pans move the anchor rather than the translation, and OnMeasure resets
 * everything on each measure. On iOS the pan recognizer is attached only while zoomed in, and
 * OnFotoZoomed reports each zoom change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using FFImageLoading.Maui;
using QuaroRix.Data;
using QuaroRix.Data.NewsadooTracking;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using QuaroRix.Sql;
using Microsoft.Maui;

namespace QuaroRix.BelraZo;

[Obsolete("CachedImageFF verwenden")]
public class XamarinCachedImageFF : CachedImage
{
    public delegate void FotoZoomed(object sender, bool zoomedIn);
    public delegate void OrientationChanged(object sender, double Width, double Height);
    public delegate void AfterLoadingEvent(object sender, EventArgs e);

    public event AfterLoadingEvent AfterLoading;
    public event OrientationChanged OnOrientationChanged;
    public event FotoZoomed OnFotoZoomed;

    /// <summary>
    /// Resting scale range is 1 to 4; during a pinch the scale may overshoot by 0.15 on either side
    /// (0.85 to 4.15) and is snapped back when the pinch completes.
    /// </summary>
    private const double MIN_SCALE = 1d;
    private const double MAX_SCALE = 4d;
    private const double OVERSHOOT = 0.15;

    /// <summary>
    /// StartScale is the view scale at pinch start and LastScale the last accepted gesture factor;
    /// LastX/LastY hold the anchor offset in pixels captured at pan start.
    /// </summary>
    double StartScale, LastScale;
    double LastX, LastY;

    public bool EnableZoom;
    private PanGestureRecognizer pan;

    public object Tag { get; set; }

    public string UrlSource
    {
        get
        {
            string originUrlSource = (string)this.GetValue(CacheUrlSource);
            // Values not starting with "http" (which also covers https) get the root domain and a
            // slash prepended, e.g. "img/a.png" becomes root + "/img/a.png"; null or empty is
            // returned without a prefix.
            string originUrl = (!string.IsNullOrEmpty(originUrlSource)) && !originUrlSource.StartsWith("http") ? Tools.instanceRootDomain + "/" : "";
            return originUrl + originUrlSource;
        }
        set
        {
            this.SetValue(CacheUrlSource, value);
        }
    }

    public object Item
    {
        get { return this.GetValue(ItemProperty); }
        set { this.SetValue(ItemProperty, value); }
    }

    public string AltText
    {
        get { return (string)this.GetValue(AltTextProperty); }
        set {
            // This only runs when the CLR setter is used; setting AltTextProperty through a
            // binding skips the accessibility updates. A non-empty text puts the image in the
            // accessible tree.
            AutomationProperties.SetIsInAccessibleTree(this, !string.IsNullOrEmpty(value));
            SemanticProperties.SetDescription(this, value);
            this.SetValue(AltTextProperty, value); 
        }
    }

    public static readonly BindableProperty CacheUrlSource = BindableProperty.Create(
        nameof(UrlSource), typeof(string), typeof(XamarinCachedImageFF), null, propertyChanged: null, defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty ItemProperty = BindableProperty.Create(
        nameof(Item), typeof(object), typeof(XamarinCachedImageFF), null, propertyChanged: null, defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty AltTextProperty = BindableProperty.Create(
        nameof(AltText), typeof(string), typeof(XamarinCachedImageFF), null, propertyChanged: null, defaultBindingMode: BindingMode.OneWay);

    /// <summary>
    /// The first size allocation is treated as the initial layout, so OnOrientationChanged fires
    /// only on later resizes.
    /// </summary>
    private bool initialLoaded = false;
    private TimeSpan CacheDuration;

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);
        if (width != -1 && EnableZoom)
        {
            if (initialLoaded)
            {
                this.OnOrientationChanged?.Invoke(this, width, height);
            }
            initialLoaded = true;
        }
    }

    /// <summary>
    /// With zoom enabled, every measure pass resets scale and anchor, so a relayout drops any zoom
    /// without raising OnFotoZoomed.
    /// </summary>
    protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
    {
        if (EnableZoom)
        {
            Scale = 1;
            TranslationX = TranslationY = 0;
            AnchorX = AnchorY = .5;
        }

        return base.OnMeasure(widthConstraint, heightConstraint);
    }


    /// <summary>
    /// Double tap toggles: if zoomed, animate back to scale 1 with zero translation; otherwise
    /// center the anchor and zoom to 4. Durations become 0 when animations are disabled.
    /// </summary>
    private void OnTapped(object sender, EventArgs e)
    {
        if (this.Scale > MIN_SCALE)
        {
            this.ScaleTo(MIN_SCALE, (uint)(App.IsAnimationEnabled() ? 250 : 0), Easing.CubicInOut);
            this.TranslateTo(translationX: 0, translationY: 0, (uint)(App.IsAnimationEnabled() ? 250 : 0), Easing.CubicInOut);
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                this.GestureRecognizers.Remove(pan);
            }
            this.OnFotoZoomed?.Invoke(this, false);
        }
        else
        {
            AnchorX = AnchorY = .5;
            this.ScaleTo(MAX_SCALE, (uint)(App.IsAnimationEnabled() ? 250 : 0), Easing.CubicInOut);
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                this.GestureRecognizers.Add(pan);
            }
            this.OnFotoZoomed?.Invoke(this, true);
        }

    }


    /// <summary>
    /// Panning shifts the anchor instead of translating. With width 200 and anchor 0.5, LastX is
    /// 100; dragging right 50 gives anchor 1 − 150/200 = 0.25. Clamping to 0..1 stops the image at
    /// its edges.
    /// </summary>
    public void OnPanUpdated(object sender, PanUpdatedEventArgs e)
    {
        switch (e.StatusType)
        {
            case GestureStatus.Started:
                LastX = (1 - AnchorX) * Width;
                LastY = (1 - AnchorY) * Height;
                break;

            case GestureStatus.Running:
                AnchorX = Clamp(1 - (LastX + e.TotalX) / Width, 0, 1);
                AnchorY = Clamp(1 - (LastY + e.TotalY) / Height, 0, 1);
                break;
        }
    }

    private void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
    {
        switch (e.Status)
        {
            case GestureStatus.Started:
                LastScale = e.Scale;
                StartScale = Scale;
                // The anchor is set to the pinch origin, in relative coordinates, so the zoom
                // centers under the fingers.
                AnchorX = e.ScaleOrigin.X;
                AnchorY = e.ScaleOrigin.Y;
                break;

            case GestureStatus.Running:
                // Negative factors are dropped, and so is any jump larger than 30% of the last
                // factor, e.g. with LastScale 1.0 an update of 1.4 differs by 0.4 > 0.3 and is
                // ignored.
                if (e.Scale < 0 || (Math.Abs(LastScale - e.Scale)) > (LastScale * 1.3) - LastScale)
                    return;

                LastScale = e.Scale;
                // The formula treats e.Scale as a per-update factor scaled by the start scale,
                // e.g. Scale 2, StartScale 2, e.Scale 1.05 gives 2 + 0.05 × 2 = 2.1.
                var curScale = Scale + (e.Scale - 1) * StartScale;
                Scale = Clamp(curScale, MIN_SCALE - OVERSHOOT, MAX_SCALE + OVERSHOOT);
                break;

            case GestureStatus.Completed:
                // ScaleTo is not awaited, so the checks below read Scale before the snap-back
                // animation finishes.
                if (Scale > MAX_SCALE)
                    this.ScaleTo(MAX_SCALE, (uint)(App.IsAnimationEnabled() ? 250 : 0), Easing.SpringOut);
                else if (Scale < MIN_SCALE)
                    this.ScaleTo(MIN_SCALE, (uint)(App.IsAnimationEnabled() ? 250 : 0), Easing.SpringOut);

                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    if (Scale <= MIN_SCALE)
                    {
                        this.GestureRecognizers.Remove(pan);
                    }
                    else
                    {
                        this.GestureRecognizers.Add(pan);
                    }
                }

                this.OnFotoZoomed?.Invoke(this, Scale > MIN_SCALE);
                break;
        }
    }

    /// <summary>
    /// Generic clamp over IComparable; if minimum exceeds maximum, values below minimum still
    /// return minimum.
    /// </summary>
    T Clamp<T>(T value, T minimum, T maximum) where T : IComparable
    {
        if (value.CompareTo(minimum) < 0)
            return minimum;
        else if (value.CompareTo(maximum) > 0)
            return maximum;
        else
            return value;
    }


    /// <summary>
    /// Outside iOS a default alt text is set and the pan recognizer stays attached permanently;
    /// placeholders and the initial zoom state are set only when zoom is enabled.
    /// </summary>
    public XamarinCachedImageFF(bool EnableZoom = false, bool EnableDoubleTap = true, ImageSource imageSource = null, TimeSpan? cacheDuration = null)
    {
        if (DeviceInfo.Platform != DevicePlatform.iOS)
        {
            this.AltText = AppResourceTexts.sprbild;
        }
        PropertyChanged += CachedImageFF_PropertyChanged;
        Finish += CachedImageFF_Loaded;
        // Defaults to 7 days when no duration is passed.
        CacheDuration = cacheDuration.HasValue ? cacheDuration.Value : TimeSpan.FromDays(7);

        this.EnableZoom = EnableZoom;

        if (imageSource != null)
        {
            Source = imageSource;
        }

        if (EnableZoom)
        {
            var pinch = new PinchGestureRecognizer();
            pinch.PinchUpdated += OnPinchUpdated;
            this.GestureRecognizers.Add(pinch);

            pan = new PanGestureRecognizer();
            pan.PanUpdated += OnPanUpdated;
            if (DeviceInfo.Platform != DevicePlatform.iOS)
            {
                this.GestureRecognizers.Add(pan);
            }

            if (EnableDoubleTap)
            {
                var tapped = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
                tapped.Tapped += OnTapped;
                this.GestureRecognizers.Add(tapped);
            }


            this.LoadingPlaceholder = "emptyPosition.png";
            this.ErrorPlaceholder = "emptyPosition.png";

            Scale = 1;
            TranslationX = TranslationY = 0;
            AnchorX = AnchorY = 0.5;
        }
    }

    private void CachedImageFF_Loaded(object sender, EventArgs e)
    {
        if (AfterLoading != null)
        {
            // Forwards the base Finish event as AfterLoading with this image as sender.
            AfterLoading.Invoke(this, new EventArgs());
        }
    }

    private void CachedImageFF_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == CacheUrlSource.PropertyName)
        {
            if (!string.IsNullOrEmpty(this.UrlSource))
            {
                // For these two hosts the duration is raised to 365 days; because the field is
                // overwritten, later URLs on the same instance keep that duration.
                if (UrlSource.Contains("mffiles.media-store.example") || UrlSource.Contains("mffiles.app-files.example"))
                {
                    CacheDuration = TimeSpan.FromDays(365);
                }
                this.Source = new UriImageSource
                {
                    Uri = new Uri(this.UrlSource),
                    CacheValidity = CacheDuration,
                    CachingEnabled = true,
                };
            }
            else
            {
                Source = null;
            }
        } 
        else if (e.PropertyName == XamarinCachedImageFF.ItemProperty.PropertyName)
        {
            // Types are matched exactly with GetType(), so subclasses of newsItem or feedItem are
            // not tracked; other types leave the id at int.MinValue and skip tracking.
            if (this.Item != null)
            {
                var customTitleParts = new List<string>();
                int piwikExtraId = int.MinValue;
                string trackingName = "";

                if (this.Item.GetType() == typeof(newsItem))
                {
                    var item = (newsItem)this.Item;
                    piwikExtraId = item.Extrapiwikid;
                    customTitleParts = new List<string> { item.Objekttypbez, item.Bezeichnung, item.Piwikortname + " GEM2GO" };
                    trackingName = "newslist";
                }
                else if (this.Item.GetType() == typeof(feedItem))
                {
                    var item = (feedItem)this.Item;
                    piwikExtraId = item.TId;
                    customTitleParts = new List<string> { item.TOt, item.Bezeichnung, item.TBez + " GEM2GO" };
                    trackingName = "feedlist";
                    // Feed items with this Ot value also send an action-tracking call
                    // synchronously, independent of the id check below.
                    if (item.Ot == "NEWSADOO")
                    {
                        Tools.TrackNewsadooAction(item.onrAsInt, item.NewsadooObjType, NewsadooAction.viewEnter);
                    }
                }
                if (piwikExtraId > 0)
                {
                    // Fire-and-forget: the task is not awaited, and any exception is only logged.
                    var task = new TaskFactory().StartNew(() =>
                    {
                        try
                        {
                            if (Tools.piwikTracker != null)
                            {
                                var url = "v1?view=" + trackingName;
                                Tools.piwikTracker.trackExtraAction(piwikExtraId, url, customTitleParts, null);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("Tracking not successful: " + ex.ToString());
                        }
                    });
                }
            }

        }
    }
}
