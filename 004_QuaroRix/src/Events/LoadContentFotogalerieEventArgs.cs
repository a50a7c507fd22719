/*
 * Carries the photo gallery items to load, plus flags for an idle-timer slideshow and for showing
 * photo labels.
 */
using QuaroRix.Data;
using QuaroRix.Sql;
using CommunityToolkit.Maui.Views;
using System.Collections.Generic;

namespace QuaroRix.Events
{
    public class LoadContentFotogalerieEventArgs : LoadContentEventArgs
    {
        public List<fotogalerieItem> GalerieItems { get; set; }

        public bool IsIdleTimerSlideshow { get; set; } = false;

        public bool ShowFotoBez { get; set; } = false;
    }
}
