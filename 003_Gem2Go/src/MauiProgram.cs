using System.Diagnostics;
using CommunityToolkit.Maui;
using QuaroRix;
using QuaroRix.Data;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Themes;
using Microsoft.Maui.Maps;
using Plugin.LocalNotification;
using XFGloss;

namespace Gem2Go;

/// <summary>
/// Defines the <see cref="MauiProgram" />.
/// </summary>
public static class MauiProgram
{
    /// <summary>
    /// The CreateMauiApp.
    /// </summary>
    /// <returns>The <see cref="MauiApp"/>.</returns>
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();

        builder
			.UseMauiCommunityToolkit()
            .UseMauiCommunityToolkitMediaElement()
            .UseXFGloss()
            .UseMauiMaps()
            .UseLocalNotification()
            .UseMauiApp<App>()
            .ConfigureFonts(fonts =>
            {
                fonts.AddFont("PoppinsRegular.ttf", "PoppinsRegular");
                fonts.AddFont("PoppinsSemiBold.ttf", "PoppinsBold");
                fonts.AddFont("PoppinsItalic.ttf", "PoppinsItalic");
                fonts.AddFont("FontAwesome6ProRegular400.otf", "FontAwesomeRegular");
                fonts.AddFont("FontAwesome6ProSolid900.otf", "FontAwesomeSolid");
                fonts.AddFont("FontAwesome6ProLight300.otf", "FontAwesomeLight");
            })
            .ConfigureMauiHandlers((handlers) =>
            {
                handlers.AddHandler(typeof(QuaroRix.TextLabel), typeof(QuaroRix.TextLabelHandler));
                handlers.AddHandler(typeof(QuaroRix.BelraZo.MapViewRender), typeof(Gem2Go.Shared.MapViewRenderer));
                handlers.AddHandler<RefreshView, QuaroRix.Platforms.Android.CustomRefreshViewHandler>();
                handlers.AddHandler(typeof(QuaroRix.BelraZo.TelteviaRender), typeof(TelteviaViewRenderer));
            });
            
	        TorreviaApplication.UsedFamily = TorreviaApplication.UsedProject.ZenvaRex;
	        TorreviaApplication.UsedPlayer = TorreviaApplication.UsedProject.Gem2Go;

				AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
				{
					Trace.WriteLine($"UnhandledException: {e.ExceptionObject.ToString()}");
				};
				TaskScheduler.UnobservedTaskException += (sender, e) =>
				{
					Trace.WriteLine($"UnobservedTask: {e.Exception.ToString()}");
				};
			
#if DEBUG
        builder.Logging.AddDebug();
#endif

        return builder.Build();
    }
}
