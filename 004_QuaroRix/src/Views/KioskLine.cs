/*
 * Holds the state of one kiosk display line: the active timeline entry and its list, the items and
 * the current one, a timer value, run status, load mode, page number, and the layout, tap
 * recognizer and view it draws into.
 */
using FFImageLoading.Maui;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Views;

using QuaroRix.BelraZo;
using Plugin.NFC;
using QuaroRix.Texts;
using QuaroRix.Data;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Views
{
    public class KioskLine
    {
        public jsonKioskTimelineItem currentTimelineItem;
        public List<jsonKioskTimelineItem> currentTimelineItemList;

        public List<kioskItem> KioskItems { get; set; }
        public kioskItem CurrentKioskItem { get; set; }

        //zeitsteuerung
        public int nextTimer = -1;

        //status
        public Status eStatus;
        public enum Status { Running, Stopped }
        //status
        public LoadTimelineItem eLoadTimelineItem;
        public enum LoadTimelineItem { Yes, No, Skip, TimeLineModified }

        public bool loadNextItem = true;
        /// <summary>
        /// Pages count from 1; the Amtstafel screensaver treats a value of 0 as page 1.
        /// </summary>
        public int currentPage = 1;
        public AbsoluteLayout al;
        public TapGestureRecognizer tgr;
        public View curView;
        public Gem2GoFunktion funktion;

    }
}
