/*
 * Declares a private six-value enum inside the partial MainPage, with explicit values 0 to 5 in
 * declaration order, so each member can be converted to and from a matching integer index.
 */
using SkiaSharp;
using CommunityToolkit.Maui.Core;
using QuaroRix.Events;
using Microsoft.Maui.Platform;
using QuaroRix.Views;
using QuaroRix.Data;
using static QuaroRix.Views.MainPageViewContainer;
using static QuaroRix.Events.LoadContentEventArgs;
using AndroidX.AppCompat.App;
using AndroidX.CoordinatorLayout.Widget;

namespace QuaroRix.Views
{
    public partial class MainPage : ContentPage
    {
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
