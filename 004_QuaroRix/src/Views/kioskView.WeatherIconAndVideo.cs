/*
 * Picks weather animations and builds a video screensaver for the kiosk view. PickIconSlotFor
 * reduces one day's forecast slots to a single representative slot, and GetWeatherIcon maps a
 * weather description to a Lottie animation by keyword. GetVideoScreensaver creates an autoplaying
 * MediaElement sized to the current layout and uses a local file named after the video URL when
 * one exists, otherwise the URL itself. It also starts a background request for the URL stream and
 * sets a shared playing flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using CommunityToolkit.Maui.Views;
using DevExpress.Maui.Charts;
using QuaroRix.Data;
using QuaroRix.Sql;
using Microsoft.Maui.Controls.Shapes;

namespace QuaroRix.Views;
public partial class kioskView : ViewContainer {

    /// <summary>
    /// Pick representative slot of a day:
    /// 1. Slot with the highest Precipitation, if it is > 0
    /// 2. Slot with Daytimetext = "Nachmittag"
    /// 3. Max Tempmaxc
    /// </summary>
    private kioskWetterItem PickIconSlotFor(string date, IEnumerable<kioskWetterItem> allSlots) {
        if (string.IsNullOrWhiteSpace(date) || allSlots == null) return null;
        var daySlots = allSlots.Where(x => x.Datum == date).ToList();
        if (daySlots.Count == 0) return null;

        // OrderByDescending is a stable sort, so among slots with equal precipitation the first
        // one in input order wins.
        var maxPrecip = daySlots.OrderByDescending(x => x.Precipitation).First();
        if (maxPrecip.Precipitation > 0) return maxPrecip;

        var nachmittag = daySlots.FirstOrDefault(x =>
            !string.IsNullOrEmpty(x.Daytimetext) && x.Daytimetext.Equals("Nachmittag"));
        if (nachmittag != null) return nachmittag;

        // Example: slots with Tempmaxc 12, 18 and 15, no rain and no "Nachmittag" slot, give the
        // 18 slot.
        return daySlots.OrderByDescending(x => x.Tempmaxc).First();
    }

    /// <summary>
    /// Keywords are tested in order, so a text containing both "Regen" and "Gewitter" gets the rain
    /// animation. A null weatherBez throws.
    /// </summary>
    string GetWeatherIcon(string weatherBez) {
        string result = null;

        // Weather keywords
        // Snow
        if (weatherBez.Contains("Schnee")) {
            result = Helpers.Lottie.Snow_6634617;
        } else if (weatherBez.Contains("Regen") || weatherBez.Contains("Nieseln")) {
            result = Helpers.Lottie.Mild_Rain_6634615;
        } else if (weatherBez.Contains("Gewitter")) {
            result = Helpers.Lottie.Storm_6634620;
        } else if (weatherBez.Contains("Wolkenlos") || weatherBez.Contains("Heiter")) {
            result = Helpers.Lottie.Sun_6634624;
        } else {
            // Fallback: Stark bewölkt / Leicht bewölkt / Meistens bewölkt / anything else
            result = Helpers.Lottie.Clouds_6634499;
        }

        return result;
    }

    MediaElement GetVideoScreensaver(kioskItem kItem, AbsoluteLayout al) {
        MediaElement me = new MediaElement();
        me.ShouldAutoPlay = true;
        me.ShouldShowPlaybackControls = false;
        me.Aspect = Microsoft.Maui.Aspect.AspectFit;
        // Height is not positive until the layout has been measured, so the container height is
        // used until then.
        me.HeightRequest = al.Height > 0 ? al.Height : LayoutDimensions.Instance.appContainerHeightCurrent;
        // In kiosk landscape mode the video takes half the container width.
        me.WidthRequest = LayoutDimensions.Instance.appContainerWidthFromOrientation / (LayoutDimensions.Instance.isKioskLandscape ? 2 : 1);
        me.VerticalOptions = LayoutOptions.FillAndExpand;
        me.HorizontalOptions = LayoutOptions.FillAndExpand;
        Microsoft.Maui.Controls.HandlerProperties.SetDisconnectPolicy(me, Microsoft.Maui.HandlerDisconnectPolicy.Manual);
        
        string fileNameVideo = System.Text.RegularExpressions.Regex.Replace(kItem.Videourl, "[^\\w]", "_");
        var nativeFile = Data.FileInfo.NativeFile.Invoke(Data.FileInfo.StreamMode.WriteTime, fileNameVideo, int.MinValue);
        
        if (nativeFile.FileExists) {
            me.Source = MediaSource.FromFile(Data.FileInfo.NativeFile.Invoke(Data.FileInfo.StreamMode.Read, fileNameVideo, int.MinValue).FileName);
        } else {
            me.Source = kItem.Videourl;
        }
        // The task is not awaited, so the element is returned before the request finishes.
        Task.Factory.StartNew(async () => {
            using (var streamFile = await instanceHttpConnection.getStreamFromUrl(kItem.Videourl, false, 120)) {
            }
        });
        Tools.MediaElementPlaying = true;
        return me;
    }
}
