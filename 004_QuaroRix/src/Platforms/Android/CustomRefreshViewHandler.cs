using Android.Util;
using Microsoft.Maui.Handlers;

namespace QuaroRix.Platforms.Android;

public class CustomRefreshViewHandler : RefreshViewHandler
{
#if ANDROID
    // ConnectHandler(MauiSwipeRefreshLayout) exists only in MAUI's Android build.
    protected override void ConnectHandler(Microsoft.Maui.Platform.MauiSwipeRefreshLayout platformView)
    {
        // Moves the pull-to-refresh spinner to start 20 units above and end 80 units below the
        // top.
        platformView.SetProgressViewOffset(false, -20, 80);
        base.ConnectHandler(platformView);
    }
#endif
}
