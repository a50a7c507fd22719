/*
 * Abstract base for content views that report navigation and state changes to their host through
 * events: switching content, going back, showing the map button, finished loading and switching
 * the Gemeinde by number. Subclasses raise these through the On* helpers, each of which does
 * nothing when no handler is attached, and may override the back-button, title, tracking and
 * appear/disappear hooks. The appear/disappear hooks are driven by handler changes and share the
 * _didAppear flag. Helper methods build a static map preview whose click opens the full map view
 * through the caller's SwitchContent event, post bottom info sheets to the main thread through
 * that same event, and read a cached JSON list from a native file.
 */
using CommunityToolkit.Maui.Views;
using QuaroRix.Data;
using FileInfo = QuaroRix.Data.FileInfo;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Maps;
using Microsoft.Maui.Controls.Maps;
using Newtonsoft.Json;
using System.Linq;
using Microsoft.Maui.ApplicationModel;
using System;
using System.Collections.Generic;
using Plugin.NFC;
using Microsoft.Maui.Layouts;

namespace QuaroRix.Views
{
    public abstract class ViewContainer : ContentView
    {
        /// <summary>
        /// Carries the single flag that OnShowMap hands to ShowMapButton subscribers.
        /// </summary>
        public class ShowMapEventArgs : EventArgs
        {
            public bool showMap;
        }

        public class ContentLoadedEventArgs : EventArgs
        {
            public bool loadSuccess;
            public Gem2GoHttpConnection connection;
            public Object data;
        }

        public delegate void ContentLoadedDelegate(object sender, EventArgs e);
        public delegate void GoBackDelegate(object sender, EventArgs e);
        public delegate void ShowMapDelegate(object sender, ShowMapEventArgs e);
        public delegate void SwitchContentDelegate(object sender, EventArgs e);
        /// <summary>
        /// Unlike the other delegates this one has no sender, so handlers receive only the number,
        /// the redirect flag and the optional info sheet.
        /// </summary>
        public delegate void SwitchGemeinde(int gnr, bool redirectToStartPage = false, LoadBottomInfoSheetEventArgs bottomInfoSheet = null);

        public event ContentLoadedDelegate ContentLoaded;
        public event SwitchContentDelegate SwitchContent;
        public event GoBackDelegate GoBack;
        public event ShowMapDelegate ShowMapButton;
        public event SwitchGemeinde GemeindeSwitch;

        /// <summary>
        /// Lets callers check whether a host is listening, because OnSwitchContent does nothing at
        /// all when nobody has subscribed.
        /// </summary>
        public bool HasSwitchContentEvent { get { return SwitchContent != null; } }
        /// <summary>
        /// Public so that other objects can raise it for this view, as GetMap's click handler does
        /// through Caller; the sender is passed through as given, while the protected raisers
        /// always pass this.
        /// </summary>
        public void OnSwitchContent(object sender, EventArgs e)
        {
            if (SwitchContent != null)
                SwitchContent(sender, e);
        }
        protected void OnGoBack(EventArgs e)
        {
            if (GoBack != null)
                GoBack(this, e);
        }
        /// <summary>
        /// Args defaults to null, so ContentLoaded handlers must accept a null EventArgs.
        /// </summary>
        protected void OnContentLoaded(EventArgs args = null)
        {
            if (ContentLoaded != null)
                ContentLoaded(this, args);
        }
        protected void OnShowMap(bool showMap)
        {
            if (ShowMapButton != null)
                ShowMapButton(this, new ShowMapEventArgs() { showMap = showMap });
        }
        protected void OnGemeindeSwitch(int gnr, bool redirectToStartPage = false, LoadBottomInfoSheetEventArgs bottomInfoSheet = null)
        {
            if (GemeindeSwitch != null)
                GemeindeSwitch(gnr, redirectToStartPage, bottomInfoSheet);
        }

        /// <summary>
        /// true, wenn es sich um ein Window mit einem Hintergrundbild handelt, das auch durch die
        /// DetailViews zu scrollen ist, z.B. bei den Menüs. False ist die Standardeinstellung für alle Navigationsdialoge,
        /// zB alle MasterView / DetailViews
        /// </summary>
        public bool AutoSwitchVisibility = true;
        public bool ShowBotNavigationBar;
        public bool GotSize;
        public bool InTreeView;
        /// <summary>
        /// Backing value for getPageTitle and SetPageTitle; it stays null until a title is set.
        /// </summary>
        protected string _pageTitle;

        /// <summary>
        /// Starts false, so the first handler change while the view is visible is treated as an
        /// appearance.
        /// </summary>
        bool _didAppear;

        /// <summary>
        /// Returning false reports the press as not handled; an override returns true to consume
        /// it, as videoDetailView does when it leaves fullscreen.
        /// </summary>
        public virtual bool OnBackButtonPressed() { return false; }

        public virtual mapViewData getOnMapClickData() { return null; }

        public virtual string getTrackingTitle() { return null; }
        public virtual string getPageTitle() {  return _pageTitle; }
        public virtual void SetPageTitle(string title) { _pageTitle = title; }

        /// <summary>
        /// Item must be non-null. When the filter holds an entry whose Value, cast to int, equals
        /// Item.onrGnrAsInt, that entry's Text replaces GemeindeName; with no match the existing
        /// name is kept. additionalText is then appended, with ", " only when a name is already
        /// present: name "A" plus "B" gives "A, B", while an empty name plus "B" gives "B".
        /// </summary>
        public void SetGemeindename(List<Helpers.TorreviaFilterObj> gmdFilter, itemBase Item, string additionalText = null)
        {
            if (gmdFilter != null && Item.onrGnrAsInt > 0 && gmdFilter.Any(a => ((int)a.Value).Equals(Item.onrGnrAsInt)))
            {
                Item.GemeindeName = gmdFilter.FirstOrDefault(a => ((int)a.Value).Equals(Item.onrGnrAsInt)).Text;
            }
            if (!string.IsNullOrEmpty(additionalText))
            {
                Item.GemeindeName += (!string.IsNullOrEmpty(Item.GemeindeName) ? ", " : "") + additionalText;
            }
        }

        /// <summary>
        /// Raises SwitchContent with a null sender on the main thread. Empty text becomes a null
        /// Meldung. Red status gets the exclamation icon and every other status gets the check
        /// icon.
        /// </summary>
        public void ShowMessageInfoSheet(string text, bool autoHide, LoadBottomInfoSheetEventArgs.Status status, bool disablePadding = false)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                    OnSwitchContent(null, new LoadBottomInfoSheetEventArgs()
                    {
                        DisablePadding = disablePadding,
                        Meldung = (!string.IsNullOrEmpty(text) ? text : null),
                        FAMeldungIcon = status == LoadBottomInfoSheetEventArgs.Status.Red ? FontAwesome.FAExclamationCircle : FontAwesome.FACheckCircle,
                        AutoHide = autoHide,
                        EStatus = status
                    });
            });
        }

        /// <summary>
        /// dieser ist wegen des Parameters "content" Stück zum Individualisieren
        /// dazu müssen aber auch die anderen Overloads genutzt werden und abgeklopft
        /// werden, ob das jeweilige content-Element leer ist (Element-Name ist egal)
        /// </summary>
        public void ShowMessageInfoSheet(string text, bool autoHide, LoadBottomInfoSheetEventArgs.Status status, View content, bool disablePadding = false)
        {
            // Same as the overload above, except that the text is upper-cased and the given view
            // is attached as Content.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                OnSwitchContent(null, new LoadBottomInfoSheetEventArgs()
                {
                    DisablePadding = disablePadding,
                    Meldung = (!string.IsNullOrEmpty(text) ? text.ToUpper() : null),
                    FAMeldungIcon = status == LoadBottomInfoSheetEventArgs.Status.Red ? FontAwesome.FAExclamationCircle : FontAwesome.FACheckCircle,
                    AutoHide = autoHide,
                    EStatus = status,
                    Content = content
                });
            });
        }

        /// <summary>
        /// Uses changes of the handler (MAUI's native view) as the appear and disappear signals. _didAppear
        /// makes each call alternate: appeared only while visible, then disappeared on the next
        /// change. Exceptions from the overrides are swallowed because this is async void.
        /// </summary>
        protected override async void OnHandlerChanged()
        {
            base.OnHandlerChanged();

            // An appearance needs both visibility and no prior appearance; any later handler
            // change while _didAppear is set counts as a disappearance, whether or not the view is
            // visible.
            if (IsVisible && !_didAppear)
            {
                _didAppear = true;
                
                try
                {
                    await OnViewAppeared();
                }
                catch (Exception ex)
                {
                }
            }
            else if (_didAppear)
            {
                _didAppear = false;

                try
                {
                    await OnViewDisappeared();
                }
                catch (Exception ex)
                {
                }
            }
        }
        
        /// <summary>
        /// Both hooks complete immediately by default; overrides run on handler changes as
        /// described for OnHandlerChanged.
        /// </summary>
        public virtual async Task OnViewAppeared()
        {
        }
        public virtual async Task OnViewDisappeared()
        {
        }
        

        /// <summary>
        /// Layers the map under an overlay inside an AbsoluteLayout and wraps the result in a
        /// VerticalStackLayout whose height matches the map. mapPin is read for its coordinates
        /// before any null check, so it must be non-null.
        /// </summary>
        public VerticalStackLayout GetMap(mapViewDataPin mapPin, Gem2GoHttpConnection connection, ViewContainer Caller, mapViewData mapData = null)
        {    
            // Treated as false when no instance configuration is loaded.
            var hasBaseMap = Tools.instanceConfig != null ? Tools.instanceConfig.HasBaseMap : false;

            AbsoluteLayout container = new AbsoluteLayout();

            StackLayout mapContainer = new StackLayout();
            AbsoluteLayout.SetLayoutBounds(mapContainer, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mapContainer, AbsoluteLayoutFlags.SizeProportional);

            var offline = HttpRequest.EnableOfflineMode;
            MapSpan mapSpan = null;
            // Offline the span is a fixed arc in degrees, 360 / 2^16 ≈ 0.0055 on Android and other
            // platforms and 360 / 2^15 ≈ 0.011 on iOS. Online it is a 500 m radius around the pin.
            if (offline)
            {
                double mapArcLon = 360 / (Math.Pow(2, (DeviceInfo.Platform == DevicePlatform.iOS ? 15 : 16)));
                mapSpan = new MapSpan(new Microsoft.Maui.Devices.Sensors.Location(mapPin.Latitude, mapPin.Longitude), mapArcLon, mapArcLon);
            }
            else
            {
                mapSpan = MapSpan.FromCenterAndRadius(new Microsoft.Maui.Devices.Sensors.Location(mapPin.Latitude, mapPin.Longitude),
                    new Distance(500));
            }

            MapViewRender mapView = null;
            // The connection flag chooses between the two renderer classes. Both receive the same
            // base-map flag, the initial span, and zoom 16 when offline or 19 when online.
            if (Gem2GoHttpConnection.IsHuaweiMobileServicesAvailable)
            {
                mapView = new HuaweiMapViewRender(Tools.instanceConfig != null ? Tools.instanceConfig.HasBaseMap : false, offline ? 16f : 19f, mapSpan);
            }
            else
            {
                mapView = new TorreviaMapViewRender(Tools.instanceConfig != null ? Tools.instanceConfig.HasBaseMap : false, offline ? 16f : 19f, mapSpan);
            }

#pragma warning disable RS0039
            mapView.HasBaseMap = hasBaseMap;
#pragma warning restore RS0039
            mapView.ShowAsStaticMap = true;

            // A container 500 wide gives a map 250 high; anything narrower than 400 gets a fixed
            // height of 200.
            if (LayoutDimensions.Instance.appContainerWidth >= 400)
                mapView.HeightRequest = LayoutDimensions.Instance.appContainerWidth / 2;
            else
                mapView.HeightRequest = 200;

            Pin pin = new Pin();
            pin.Location = new Microsoft.Maui.Devices.Sensors.Location(mapPin.Latitude, mapPin.Longitude);

            if (!string.IsNullOrEmpty(mapPin.PinTitle))
                pin.Label = mapPin.PinTitle;

            // With mapData, the pin and one route are collected, and the view is recentered on
            // them once the map is ready; without it only the single pin is shown.
            if (mapData != null)
            {
                List<mapViewDataPin> pinData = new List<mapViewDataPin>();
                List<List<mapViewDataPin>> routesData = new List<List<mapViewDataPin>>();

                // calcData gathers every point that feeds the centre and extent: the pin followed
                // by all route points.
                List<mapViewDataPin> calcData = null;
                if (mapPin != null)
                {
                    if (calcData == null)
                        calcData = new List<mapViewDataPin>();

                    calcData.Add(mapPin);
                    pinData.Add(mapPin);
                }
                if (mapData.Route != null)
                {
                    if (calcData == null)
                        calcData = new List<mapViewDataPin>();

                    calcData.AddRange(mapData.Route);
                    // routesData holds exactly one route at index 0, copied point by point from
                    // mapData.Route.
                    routesData.Add(new List<mapViewDataPin>() { });

                    foreach (var routePin in mapData.Route)
                    {
                        routesData[0].Add(routePin);
                    }
                }

                // The centre is the mean latitude and longitude. For points (48.0, 16.0) and
                // (48.2, 16.4) the centre is (48.1, 16.2), and dist is the larger distance from
                // that centre to the min corner (48.0, 16.0) or the max corner (48.2, 16.4). A
                // single point gives dist 0.
                double lngCnt = 0;
                double latCnt = 0;
                double dist = 0;

                double minLon = double.MaxValue;
                double maxLon = double.MinValue;
                double minLat = double.MaxValue;
                double maxLat = double.MinValue;

                foreach (var Pin in calcData)
                {
                    lngCnt += Pin.Longitude;
                    latCnt += Pin.Latitude;
                    if (Pin.Longitude > maxLon) maxLon = Pin.Longitude;
                    if (Pin.Longitude < minLon) minLon = Pin.Longitude;
                    if (Pin.Latitude > maxLat) maxLat = Pin.Latitude;
                    if (Pin.Latitude < minLat) minLat = Pin.Latitude;
                }
                lngCnt /= calcData.Count();
                latCnt /= calcData.Count();
   
                dist = calcData.Count() == 1 ? 0: Math.Max(gpsTools.Distance2Postition(latCnt, lngCnt, minLat, minLon), gpsTools.Distance2Postition(latCnt, lngCnt, maxLat, maxLon));

                // Pins, routes and the region are applied only after the renderer reports ready,
                // and the work is posted to the main thread.
                mapView.OnMapReady += () =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ((MapViewRender)mapView).pinData = pinData;
                        ((MapViewRender)mapView).routesData = routesData;

                        if (HttpRequest.EnableOfflineMode)
                        {
                            // Unlike the initial span, non-iOS platforms here use the renderer's
                            // MaxZoomLevel instead of a fixed 16.
                            double mapArcLon = 360 / (Math.Pow(2, (DeviceInfo.Platform == DevicePlatform.iOS ? 15 : mapView.MaxZoomLevel))); // bei android hat ma wesentlich mehr ablichtungen als bei apple
                            mapView.MoveToRegion(new MapSpan(new Microsoft.Maui.Devices.Sensors.Location(latCnt, lngCnt), mapArcLon, mapArcLon));
                        }
                        else
                        {
                            // The radius in metres is dist * 1200 + 250, so a single point gives
                            // 250 m and a dist of 0.5 gives 850 m.
                            mapView.MoveToRegion(MapSpan.FromCenterAndRadius(new Microsoft.Maui.Devices.Sensors.Location(latCnt, lngCnt), new Distance((dist * 1200f) + 250f)));
                        }
                    });
                };
            }
            else
            {
                // Without mapData the single pin is assigned at once, without waiting for the map
                // to report ready.
                List<mapViewDataPin> Pins = new List<mapViewDataPin>();
                Pins.Add(mapPin);

                mapView.pinData = Pins;
            }

            // A click opens the full map view through Caller's SwitchContent. It passes mapData
            // unchanged when given; otherwise it passes a new mapViewData holding only this pin.
            mapView.MapClick += (s, e) =>
            {
                List<mapViewDataPin> Pins = new List<mapViewDataPin>();
                Pins.Add(mapPin);

                mapViewData _mapViewData = new mapViewData();
                if (mapData != null)
                    _mapViewData = mapData;
                else
                    _mapViewData.Pins = Pins;

                Caller.OnSwitchContent(Caller, new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.MapView,
                    MapData = _mapViewData
                });
            };

            StackLayout overlayContainerTop = new StackLayout();
            overlayContainerTop.Orientation = StackOrientation.Vertical;

            // X is proportional (5% of the container width), while Y is an absolute 10; a width
            // and height of -1 let the overlay size itself to its content.
            AbsoluteLayout.SetLayoutBounds(overlayContainerTop, new Rect(.05, 10, -1, -1));
            AbsoluteLayout.SetLayoutFlags(overlayContainerTop, AbsoluteLayoutFlags.XProportional);

            // The stored map-type setting defaults to Street. "Basemap", offline mode or a kiosk
            // number above 0 show the base map when the configuration has one, and fall back to
            // Street otherwise. Any other stored value is parsed by name into MapType.
            var curMapType = SqlDatabase.getSetting<string>(0, userSetting.SettingType.MapType, MapType.Street.ToString());

            if (curMapType == "Basemap" || offline || App.KioskGnr > 0)
            {
                if (hasBaseMap)
                    mapView.ShowBaseMap = true;
                else
                    mapView.MapType = MapType.Street;

            }
            else
                mapView.MapType = (MapType)Enum.Parse(typeof(MapType), curMapType);

            // The overlay is shown only online.
            overlayContainerTop.IsVisible = !offline;

            AbsoluteLayout.SetLayoutBounds(mapView, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mapView, AbsoluteLayoutFlags.SizeProportional);

            mapContainer.Children.Add(mapView);

            container.Children.Add(mapContainer);
            container.Children.Add(overlayContainerTop);

            return new VerticalStackLayout()
            {
                HeightRequest = mapView.HeightRequest,
                Children = { container }
            };
        }

        /// <summary>
        /// Returns null when fileName is null, when the file does not exist, or when reading or
        /// deserializing throws. Otherwise it returns whatever the serializer yields for a
        /// List&lt;T&gt;.
        /// </summary>
        public async Task<List<T>> GetCachedFile<T>(string fileName, int maxAgeInMinutes = int.MinValue) where T : IJsonDataBase
        {
            // The WriteTime handle is used only to test whether the file exists before it is
            // opened for reading.
            if(fileName != null && FileInfo.NativeFile(FileInfo.StreamMode.WriteTime, fileName)?.FileExists == true)
            {
                try
                {
                    // The whole file is copied into memory first, and JSON is then parsed from the
                    // memory stream rather than from the file stream.
                    MemoryStream msCached = new MemoryStream();
                    using (Stream stream = FileInfo.NativeFile(FileInfo.StreamMode.Read, fileName).FileStream)
                    {
                        await stream.CopyToAsync(msCached);
                    }
                    // this should optimize the bottleneck - now it takes only half the time
                    List<T> ret = null;
                    // CopyToAsync leaves the position at the end; without this rewind the reader
                    // would see no data.
                    msCached.Seek(0, SeekOrigin.Begin);
                    using (StreamReader sr = new StreamReader(msCached))
                    {
                        using (JsonReader reader = new JsonTextReader(sr))
                        {
                            var serializer = new JsonSerializer();
                            ret = serializer.Deserialize<List<T>>(reader);
                        }
                    }
                    return ret;
                }
                catch (System.Exception) { }
            }

            return null;
        }
    }
}
