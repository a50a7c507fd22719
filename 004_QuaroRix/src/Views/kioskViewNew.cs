/*
 * Declares a kiosk view container whose only member is an empty subclass of LoadContentEventArgs.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using FFImageLoading.Maui;
using QuaroRix.Json;
using QuaroRix.Views;
using QuaroRix.Texts;


namespace QuaroRix.Views
{
    public class kioskViewNew : ViewContainer
    {
        public class LoadContentKioskEventArgs : LoadContentEventArgs
        {
        }
    }
}
