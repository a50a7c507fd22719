// Stand-in of CommunityToolkit.Maui's app builder hooks: the toolkit's controls need no handler registration here.
namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        /// <summary>Sets up the toolkit; its controls here need no handler registration.</summary>
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;

        /// <summary>Sets up the media element; it needs no handler registration here.</summary>
        public static MauiAppBuilder UseMauiCommunityToolkitMediaElement(this MauiAppBuilder builder) => builder;
    }
}
