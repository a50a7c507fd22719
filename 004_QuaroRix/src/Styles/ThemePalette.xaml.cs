/*
 * Code-behind for a XAML-compiled resource dictionary whose entries load on construction.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace QuaroRix.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ThemePalette : ResourceDictionary
    {
        public ThemePalette()
        {
            // Loads the XAML-declared resources; skipping it leaves the dictionary empty.
            InitializeComponent();
        }
    }
}
