/*
 * Keeps four font names as string properties set through SetProperty, and builds MAUI bindings
 * that read one of those properties by name from the Instance object.
 */
using QuaroRix.Data;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Platform;
using Newtonsoft.Json;

namespace QuaroRix
{
    public partial class ThemeFont : BindableBase
    {
        public string Regular
        {
            get => _regular;
            set => SetProperty(ref _regular, value);
        }

        public string Bold
        {
            get => _bold;
            set => SetProperty(ref _bold, value);
        }

        public string Italic
        {
            get => _italic;
            set => SetProperty(ref _italic, value);
        }

        public string Webfont
        {
            get => _webfont;
            set => SetProperty(ref _webfont, value);
        }

        public Binding GetBinding<T>(string item) where T : ThemeFont
        {
            // The item text becomes the binding path, such as "Bold", and the binding reads it
            // from Instance, not from the object this method is called on.
            return new Binding { Path = item, Source = Instance };
        }

        /// <summary>
        /// Calls the generic overload with ThemeFont as the type argument.
        /// </summary>
        public Binding GetBinding(string item) => GetBinding<ThemeFont>(item);
    }
}
