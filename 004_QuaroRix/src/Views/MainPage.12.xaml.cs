using SkiaSharp;
using SkiaSharp.Views.Maui.Controls.Hosting;
using CommunityToolkit.Maui.Core;
using QuaroRix.Events;
using Microsoft.Maui.Platform;
using Android.Webkit;
using QuaroRix.Exceptions;
using Android.Telephony;
using QuaroRix.Controls;
using static QuaroRix.Controls.ContextViewOverlay;
using QuaroRix.Views;
using QuaroRix.Data;
using static QuaroRix.Views.MainPageViewContainer;
using static QuaroRix.Events.LoadContentEventArgs;
using static QuaroRix.Controls.TopLine;
using static QuaroRix.Controls.BottomLine;
using AndroidX.AppCompat.App;
using QuaroRix.Controls.Footer;
using AndroidX.CoordinatorLayout.Widget;

namespace QuaroRix.Views
{
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Explicit values run from 0 to 5 in display order, so a page can be picked by its integer
        /// index; inserting an entry shifts every later number.
        /// </summary>
        private enum IntroOverlayPage
        {
            Feed = 0,
            Gemeinde = 1,
            Merken = 2,
            Erkunden = 3,
            Mitteilungen = 4,
            Profil = 5,
        }

    }
}
