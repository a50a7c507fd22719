using QuaroRix.BaseClasses;
using QuaroRix.Data;
using QuaroRix.Events;
using FFImageLoading.Maui;
using QuaroRix.Json;
using QuaroRix.Models;
using QuaroRix.Views;
using QuaroRix.Views.Style;
using QuaroRix.Views.Header;
using static QuaroRix.Views.Header.kioskHeaderView;
using Gem2Go.Controls.EventModels;
using ZXing.Implementation;
using QuaroRix.Resx;
using QuaroRix.Texts;
using QuaroRix.BelraZo.EventModels;


namespace QuaroRix.Views
{
    public class kioskViewNew : ViewContainer
    {
        /// <summary>
        /// Has the same name as the nested type in kioskView, but the two are separate types. Code
        /// refers to each one through its outer class.
        /// </summary>
        public class LoadContentKioskEventArgs : LoadContentEventArgs
        {
        }
    }
}
