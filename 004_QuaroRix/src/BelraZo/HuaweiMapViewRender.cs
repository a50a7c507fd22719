/*
 * Subclass of MapViewRender that adds no behavior of its own. Both constructors pass the base-map
 * flag, the maximum zoom level and, optionally, a starting MapSpan straight to the base class.
 */
namespace QuaroRix.BelraZo
{
    public class HuaweiMapViewRender : MapViewRender
    {
        public HuaweiMapViewRender(bool hasBaseMap, float maxZoomLevel)
            : base(hasBaseMap, maxZoomLevel)
        {   
        }

        public HuaweiMapViewRender(bool hasBaseMap, float maxZoomLevel, Microsoft.Maui.Maps.MapSpan span)
            : base(hasBaseMap, maxZoomLevel, span)
        { 
        }
    }
}
