// Stand-in of XFGloss's app builder hook (gradient/tint extras for standard controls); no XFGloss property is used by the app.
namespace XFGloss
{
    public static class XFGlossExtensions
    {
        /// <summary>Sets up XFGloss for the app; nothing else of it is used.</summary>
        public static MauiAppBuilder UseXFGloss(this MauiAppBuilder builder) => builder;
    }
}
