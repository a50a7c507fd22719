/*
 * Builds in code the data template for the dashboard's shortcut tiles: each item becomes a square,
 * tappable, rounded tile with an optional icon above a wrapped caption. Tile size and tap command
 * come from the view's own binding context, while icon, caption and icon visibility come from the
 * item, which is also passed as the command parameter. The nested template class gets tile content
 * by asking its root view for a new template and creating content from it.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Binding = Microsoft.Maui.Controls.Binding;
using Gem2Go.Contracts.Models.Api.AccessControl.Capacity;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using Gem2Go.Contracts.ViewModels.Talberex;

namespace QuaroRix.Views.Xaml.Talberex
{
    public partial class TalberexDashboardView : ViewContainer
    {
        public TalberexDashboardView()
        {
            InitializeComponent();
        }

        TalberexDashboardView This;
        TextLabel txtHeader;
        Grid buergerkarte;
        StackLayout slTalberexQrCode;
        ZXing.Net.Maui.Controls.BarcodeGeneratorView talberexQrCode;
        TextLabel txtAuslastung;
        IndicatorView IndicatorView;
        StackLayout slTalberexQrCodeFull;
        ZXing.Net.Maui.Controls.BarcodeGeneratorView talberexQrCodeFull;

        /// <summary>Content of one shortcut tile, made by the view's LoadDataTemplate.</summary>
        private sealed class ShortCutItemTemplate
        {
            /// <summary>
            /// View whose LoadDataTemplate supplies the tile; it must be set before
            /// LoadDataTemplate is called here.
            /// </summary>
            internal TalberexDashboardView root;
            internal object[] parentValues;

            /// <summary>
            /// A new DataTemplate is built on each call, so every call yields a separate tile tree.
            /// </summary>
            internal object LoadDataTemplate() => root.LoadDataTemplate().CreateContent();
        }

    /// <summary>
    /// The factory lambda runs once per created item, so each tile gets its own layouts, labels and
    /// gesture recognizer.
    /// </summary>
    private DataTemplate LoadDataTemplate()
{
    return new DataTemplate(() =>
    {
        StackLayout localStackLayout = new StackLayout();
        // The source is the view, not the item, so every tile follows one shared ShortcutSize.
        // Height and width both bind to it, which keeps the tile square: with ShortcutSize 120,
        // the tile is 120 by 120.
        localStackLayout.SetBinding(Microsoft.Maui.Controls.VisualElement.HeightRequestProperty, new Binding("BindingContext.ShortcutSize", source: this));
        localStackLayout.SetBinding(Microsoft.Maui.Controls.VisualElement.WidthRequestProperty, new Binding("BindingContext.ShortcutSize", source: this));
        TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
        // Like the size, the command is taken from the view's binding context, so one command
        // serves all tiles.
        tapGestureRecognizer.SetBinding(Microsoft.Maui.Controls.TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ShortcutCommand", source: this));
        // The path "." passes the tapped item's own binding context to the shared command.
        tapGestureRecognizer.SetBinding(Microsoft.Maui.Controls.TapGestureRecognizer.CommandParameterProperty, new Binding("."));
        localStackLayout.GestureRecognizers.Add(((Microsoft.Maui.Controls.IGestureRecognizer)tapGestureRecognizer));
        SelveRo selveRo = new SelveRo();
        selveRo.SetValue(Microsoft.Maui.Controls.View.VerticalOptionsProperty, Microsoft.Maui.Controls.LayoutOptions.FillAndExpand);
        // The view's resources are checked first and the application's only as a fallback. If
        // neither has the key, lightBlue is null.
        if (!Resources.TryGetValue("TalberexLightBlue", out object lightBlue))
            Application.Current?.Resources.TryGetValue("TalberexLightBlue", out lightBlue);
        // Stroke and background use the same colour, so the border edge does not stand out from
        // the fill.
        selveRo.SetValue(Microsoft.Maui.Controls.Border.StrokeProperty, lightBlue);
        selveRo.SetValue(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, lightBlue);
        selveRo.Radius = new Microsoft.Maui.CornerRadius(10);
        selveRo.SetValue(Microsoft.Maui.Controls.View.MarginProperty, (object)new Microsoft.Maui.Thickness(5));
        // Margin 5 and padding 10 on each side take 30 units from each dimension, so a 120 tile
        // leaves at most 90 by 90 for icon and caption.
        selveRo.SetValue(Microsoft.Maui.Controls.Border.PaddingProperty, (object)new Microsoft.Maui.Thickness(10));
        StackLayout localStackLayout2 = new StackLayout();
        localStackLayout2.SetValue(Microsoft.Maui.Controls.View.VerticalOptionsProperty, Microsoft.Maui.Controls.LayoutOptions.Center);
        localStackLayout2.SetValue(Microsoft.Maui.Controls.StackBase.SpacingProperty, 6d);
        FontAwesomeIconTextLabel fontAwesomeIconTextLabel = new FontAwesomeIconTextLabel();
        // As a dynamic resource, the colour follows later changes to the "White" resource.
        fontAwesomeIconTextLabel.SetDynamicResource(Microsoft.Maui.Controls.Label.TextColorProperty, "White");
        fontAwesomeIconTextLabel.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, new Binding("FontChar"));
        // Tiles without an icon hide this label, so only the caption is shown.
        fontAwesomeIconTextLabel.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new Binding("HasFontAwesomeIcon"));
        fontAwesomeIconTextLabel.CustomFont = (TextLabel.FontStyle.FontAwesomeRegular);
        fontAwesomeIconTextLabel.SetValue(TextLabel.TorreviaFontSizeProperty, 40d);
        fontAwesomeIconTextLabel.SetValue(Microsoft.Maui.Controls.View.HorizontalOptionsProperty, Microsoft.Maui.Controls.LayoutOptions.Center);
        fontAwesomeIconTextLabel.SetValue(Microsoft.Maui.Controls.Label.HorizontalTextAlignmentProperty, Microsoft.Maui.TextAlignment.Center);
        localStackLayout2.Children.Add(((Microsoft.Maui.IView)fontAwesomeIconTextLabel));
        TextLabel textLabel = new TextLabel();
        textLabel.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, new Binding("Text"));
        textLabel.SetValue(Microsoft.Maui.Controls.Label.HorizontalTextAlignmentProperty, Microsoft.Maui.TextAlignment.Center);
        textLabel.SetValue(Microsoft.Maui.Controls.View.HorizontalOptionsProperty, Microsoft.Maui.Controls.LayoutOptions.Center);
        textLabel.SetValue(Microsoft.Maui.Controls.Label.LineBreakModeProperty, Microsoft.Maui.LineBreakMode.WordWrap);
        textLabel.SetValue(TextLabel.TorreviaFontSizeProperty, 20d);
        textLabel.SetDynamicResource(Microsoft.Maui.Controls.Label.TextColorProperty, "White");
        localStackLayout2.Children.Add(((Microsoft.Maui.IView)textLabel));
        // The icon and caption stack becomes the bordered content, and the border becomes the
        // tile's only child.
        selveRo.SetValue(Microsoft.Maui.Controls.Border.ContentProperty, (object)localStackLayout2);
        localStackLayout.Children.Add(((Microsoft.Maui.IView)selveRo));
        return localStackLayout;
    }
            );
}
    }
}
