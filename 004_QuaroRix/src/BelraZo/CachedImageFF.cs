/*
 * An Image subclass driven by a bindable UrlSource string. Relative paths are prefixed with
 * Tools.instanceRootDomain, and each change becomes a cached UriImageSource. With zoom enabled,
 * pinch scales the image, pan shifts the scale anchor, and an optional double tap toggles between
 * scale 1 and MAX_SCALE. On iOS the pan recognizer is attached only while zoomed in. Setting Item
 * starts tracking for news, feed and bonus items. Setting AltText updates the accessibility tree
 * and description. Events report resizes after the first allocation, zoom state changes and each
 * Loaded.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace QuaroRix.BelraZo
{
    public class CachedImageFF : Image
    {
        /// <summary>
        /// Resting scale bounds that a finished pinch is animated back into. During a pinch the
        /// wider range 0.85 to 4.6 applies.
        /// </summary>
        const double MIN_SCALE = 1D;
        const double MAX_SCALE = 4.0;
        const double OVERSHOOT = 0.15;

        /// <summary>
        /// StartScale is the view scale when a pinch began and LastScale is the last accepted
        /// gesture scale. LastX and LastY hold the pan start offset in pixels.
        /// </summary>
        double StartScale, LastScale;
        double LastX, LastY;

        public delegate void OrientationChanged(object sender, double Width, double Height);
        public event OrientationChanged OnOrientationChanged;

        public delegate void FotoZoomed(object sender, bool zoomedIn);
        public event FotoZoomed OnFotoZoomed;

        public bool EnableZoom;
        private PanGestureRecognizer pan;
        private bool initialLoaded = false;

        public object Tag { get; set; }
        /// <summary>
        /// With zoom on, the first valid allocation only sets initialLoaded. Each later one raises
        /// OnOrientationChanged with the new size.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (width != -1 && EnableZoom)
            {
                if (initialLoaded)
                {
                    OnOrientationChanged?.Invoke(this, width, height);
                }
                initialLoaded = true;
            }
        }
        /// <summary>
        /// With zoom on, every measure pass resets scale, translation and anchor, so a relayout
        /// drops any current zoom.
        /// </summary>
        protected override Microsoft.Maui.SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            if (EnableZoom)
            {
                base.Scale = 1;
                base.TranslationX = base.TranslationY = 0;
                base.AnchorX = base.AnchorY = 0.5;
            }
            return base.OnMeasure(widthConstraint, heightConstraint);
        }

        /// <summary>
        /// Example: a stored "img/a.jpg" is returned as instanceRootDomain + "/img/a.jpg". Values
        /// starting with "http" (including "https") are returned unchanged, and null or empty
        /// values are returned as stored.
        /// </summary>
        public string UrlSource
        {
            get
            {
                string axy = (string)GetValue(CacheUrlSource);
                return !string.IsNullOrEmpty(axy) && !axy.StartsWith("http")
                        ? Tools.instanceRootDomain + "/" + axy
                        : axy;
            }
            set { SetValue(CacheUrlSource, value); }
        }

        /// <summary>
        /// Starts as the constructor value. Once a URL on one of the listed hosts is set, it stays
        /// at 365 days for later URLs on this instance.
        /// </summary>
        private TimeSpan CacheDuration;

        public object Item
        {
            get { return GetValue(ItemProperty); }
            set { SetValue(ItemProperty, value); }
        }

        /// <summary>
        /// The setter applies accessibility directly. Values arriving through bindings skip the
        /// setter, and the PropertyChanged handler covers those.
        /// </summary>
        public string AltText
        {
            get { return (string)GetValue(AltTextProperty); }
            set
            {
                AutomationProperties.SetIsInAccessibleTree(this, !string.IsNullOrEmpty(value));
                SemanticProperties.SetDescription(this, value);
                SetValue(AltTextProperty, value);
            }
        }

        /// <summary>
        /// The registered name is "UrlSource", which is the name the PropertyChanged handler
        /// compares against.
        /// </summary>
        public static readonly BindableProperty CacheUrlSource =
            BindableProperty.Create("UrlSource", typeof(string), typeof(CachedImageFF), null, BindingMode.TwoWay);

        public static readonly BindableProperty ItemProperty =
            BindableProperty.Create("Item", typeof(object), typeof(CachedImageFF), null, BindingMode.TwoWay);

        public static readonly BindableProperty AltTextProperty =
            BindableProperty.Create("AltText", typeof(string), typeof(CachedImageFF), null, BindingMode.TwoWay);


        /// <summary>
        /// When zoomed in, scale and translation animate back to neutral over 250 ms (0 when
        /// animations are off), and iOS drops the pan recognizer. Otherwise the anchor is centred,
        /// the image zooms to MAX_SCALE, and iOS attaches pan.
        /// </summary>
        void OnTapped(object sender, EventArgs e)
        {
            if (Scale > 1)
            {
                this.ScaleTo(1, (uint)(App.IsAnimationEnabled() ? 250 : 0), Easing.CubicInOut);
                this.TranslateTo(0, 0, (uint)(App.IsAnimationEnabled() ? 250 : 0), Easing.CubicInOut);

                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    this.GestureRecognizers.Remove(pan);
                }
                OnFotoZoomed?.Invoke(this, false);
            }
            else
            {
                AnchorX = AnchorY = 0.5;
                this.ScaleTo(MAX_SCALE, (uint)(App.IsAnimationEnabled() ? 250 : 0), Easing.CubicInOut);

                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    this.GestureRecognizers.Add(pan);
                }
                OnFotoZoomed?.Invoke(this, true);
            }
        }
        /// <summary>
        /// Panning moves the anchor instead of translating. Example: Width 400 and AnchorX 0.5 give
        /// LastX 200. Dragging 100 right gives AnchorX = 1 - 300/400 = 0.25. The result is clamped
        /// to 0..1 so the anchor stays inside the image.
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
                    AnchorX = Clamp(1 - ((LastX + e.TotalX) / Width), 0, 1);
                    AnchorY = Clamp(1 - ((LastY + e.TotalY) / Height), 0, 1);
                    break;
            }
        }
        /// <summary>
        /// The anchor moves to the pinch origin at start.
        /// </summary>
        void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            switch (e.Status)
            {
                case GestureStatus.Started:
                    LastScale = e.Scale;
                    StartScale = Scale;
                    AnchorX = e.ScaleOrigin.X;
                    AnchorY = e.ScaleOrigin.Y;
                    break;
                case GestureStatus.Running:
                    // An update is skipped when its scale is negative or differs from LastScale by
                    // more than 30% of LastScale. Example: LastScale 1.0 and e.Scale 1.4 differ by
                    // 0.4, which is more than 0.3, so the update is skipped.
                    if (e.Scale < 0 || Math.Abs(LastScale - e.Scale) > (LastScale * 1.3) - LastScale)
                        break;
                    LastScale = e.Scale;
                    // Example: Scale 2, StartScale 2 and e.Scale 1.05 give 2 + 0.05 * 2 = 2.1.
                    // Clamping to 0.85..4.6 allows overshoot, which Completed then animates back
                    // to 1..4.
                    var current = Scale + (e.Scale - 1) * StartScale;
                    double scaleToApply = Clamp(current, 0.85, 4.6);
                    this.Scale = scaleToApply;
                    break;
                case GestureStatus.Completed:
                    if (Scale > MAX_SCALE)
                    { this.ScaleTo(MAX_SCALE, (uint)(App.IsAnimationEnabled() ? 250 : 0), Easing.SpringOut); } //Zoom nur in diese Grenze
                    else if (Scale < MIN_SCALE)
                    { this.ScaleTo(MIN_SCALE, (uint)(App.IsAnimationEnabled() ? 250 : 0), Easing.SpringOut); }

                    if (DeviceInfo.Platform == DevicePlatform.iOS)
                    {
                        // On iOS the pan recognizer is present only while zoomed in. Add does not
                        // check for duplicates, so pan is added only when it is not present yet.
                        if (Scale <= 1)
                        {
                            this.GestureRecognizers.Remove(pan);
                        }
                        else if (!this.GestureRecognizers.Contains(pan))
                        {
                            this.GestureRecognizers.Add(pan);
                        }
                    }
                    // Scale is read here before any ScaleTo animation finishes. Overshoots above
                    // MAX_SCALE still report true and those below MIN_SCALE report false.
                    OnFotoZoomed?.Invoke(this, !(Scale <= 1));
                    break;
            }
        }
        /// <summary>
        /// Example: Clamp(4.8, 0.85, 4.6) returns 4.6, and Clamp(2.0, 0.85, 4.6) returns 2.0
        /// unchanged.
        /// </summary>
        private T Clamp<T>(T value, T minimum, T maximum) where T : IComparable
        {
            if (value.CompareTo(minimum) < 0)
                return minimum;
            if (value.CompareTo(maximum) > 0)
                return maximum;
            return value;
        }

        /// <summary>
        /// AltText is set before the PropertyChanged handler is attached, so only its setter
        /// applies accessibility here. Cache validity defaults to 7 days. The pan recognizer is
        /// created on every platform, but on iOS it is attached only when zoomed in. Double tap
        /// exists only when zoom is enabled.
        /// </summary>
        public CachedImageFF(bool EnableZoom = false, bool EnableDoubleTap = true, ImageSource imageSource = null, TimeSpan? cacheDuration = null)
        {
            if (DeviceInfo.Platform != DevicePlatform.iOS)
            {
                AltText = QuaroRix.Texts.AppResourceTexts.sprbild;
            }
            this.PropertyChanged += CachedImageFF_PropertyChanged;
            this.Loaded += CachedImageFF_Loaded;
            CacheDuration = cacheDuration ?? TimeSpan.FromDays(7);
            this.EnableZoom = EnableZoom;
            if (imageSource != null)
                this.Source = imageSource;
            if (EnableZoom)
            {
                PinchGestureRecognizer pinGesture = new PinchGestureRecognizer();
                pinGesture.PinchUpdated += OnPinchUpdated;
                this.GestureRecognizers.Add(pinGesture);
                pan = new PanGestureRecognizer();
                pan.PanUpdated += OnPanUpdated;
                if (DeviceInfo.Platform != DevicePlatform.iOS)
                {
                    this.GestureRecognizers.Add(pan);
                }
                if (EnableDoubleTap)
                {
                    var doubleTap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
                    doubleTap.Tapped += OnTapped;
                    this.GestureRecognizers.Add(doubleTap);
                }
                base.Scale = 1;
                base.TranslationX = base.TranslationY = 0;
                base.AnchorX = base.AnchorY = 0.5;
            }
        }

        #region events

        public delegate void AfterLoadingEvent(object sender, EventArgs e);

        public event AfterLoadingEvent AfterLoading;


        void CachedImageFF_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == CachedImageFF.CacheUrlSource.PropertyName)
            {
                if (!string.IsNullOrEmpty(UrlSource))
                {
                    // URLs on either listed host get a 365-day cache validity instead of the
                    // default.
                    if (UrlSource.Contains("mffiles.caldara.net") || UrlSource.Contains("mffiles.zentero.page"))
                        CacheDuration = TimeSpan.FromDays(365);
                    this.Source = new UriImageSource()
                    {
                        Uri = new Uri(UrlSource),
                        CacheValidity = CacheDuration,
                        CachingEnabled = true
                    };
                }
                else
                {
                    // An empty or null URL clears the displayed image.
                    this.Source = null;
                }
            }
            else if (e.PropertyName == CachedImageFF.AltTextProperty.PropertyName)
            {
                AutomationProperties.SetIsInAccessibleTree(this, !string.IsNullOrEmpty(AltText));
                SemanticProperties.SetDescription(this, AltText);
            }
            else if (e.PropertyName == CachedImageFF.ItemProperty.PropertyName)
            {
                if (this.Item != null)
                {
                    //Tracking!!!
                    List<string> customTitleParts = new List<string>();
                    // int.MinValue marks that no trackable item was found, so the tracking call
                    // below is skipped.
                    int piwikExtraId = int.MinValue;
                    string trackingName = "";
                    // Exact type comparison: subclasses of these item types are not tracked.
                    if (Item.GetType() == typeof(QuaroRix.Sql.newsItem))
                    {
                        QuaroRix.Sql.newsItem newsItemItem = (QuaroRix.Sql.newsItem)this.Item;
                        piwikExtraId = newsItemItem.Extrapiwikid;
                        customTitleParts = new List<string>() { newsItemItem.Objekttypbez, newsItemItem.Bezeichnung, newsItemItem.Piwikortname + " ZENTERO" };
                        trackingName = "newslist";
                    }
                    else
                    {
                        QuaroRix.Sql.feedItem feedItem = null;
                        if (Item.GetType() == typeof(QuaroRix.Sql.feedItem))
                        {
                            feedItem = (QuaroRix.Sql.feedItem)this.Item;
                        }
                        else if (Item.GetType() == typeof(QuaroRix.Sql.bonusPraemienItem) && ((QuaroRix.Sql.bonusPraemienItem)this.Item).FeedItem != null)
                        {
                            feedItem = ((QuaroRix.Sql.bonusPraemienItem)this.Item).FeedItem;
                        }
                        if (feedItem != null)
                        {
                            piwikExtraId = feedItem.TId;
                            customTitleParts = new List<string>() { feedItem.TOt, feedItem.Bezeichnung, feedItem.TBez + " ZENTERO" };
                            trackingName = "feedlist";
                            if (feedItem.Ot == "NEWSADOO")
                            {
                                // This call runs synchronously on the caller's thread, unlike the
                                // tracking task below.
                                Tools.TrackNewsadooAction(feedItem.onrAsInt, feedItem.NewsadooObjType, QuaroRix.Data.NewsadooTracking.NewsadooAction.viewEnter, null);
                            }
                        }
                    }
                    // Tracking runs on a background task only for positive ids. Exceptions there
                    // are logged through Logger instead of propagating.
                    if (piwikExtraId > 0)
                    {
                        TaskFactory taskFactory = new TaskFactory();
                        taskFactory.StartNew(() =>
                        {
                            try
                            {
                                if (Tools.piwikTracker != null)
                                {
                                    string customVar = "v1?view=" + trackingName;
                                    Tools.piwikTracker.trackExtraAction(piwikExtraId, customVar, customTitleParts, null, null);
                                }
                            }
                            catch (Exception trackingEx) { QuaroRix.Data.Logger.Log("Tracking not successful: " + trackingEx.ToString()); }
                        });
                    }
                }
            }
        }


        /// <summary>
        /// Raised on every Loaded, with a new EventArgs each time.
        /// </summary>
        void CachedImageFF_Loaded(object sender, EventArgs e)
        {
            if (AfterLoading != null)
                AfterLoading(this, new EventArgs());
        }
        #endregion
    }
}
