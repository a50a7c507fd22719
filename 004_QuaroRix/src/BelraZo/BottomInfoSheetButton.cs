/*
 * Builds a tappable bar with a text label in a stretching left column and an icon-font glyph in an
 * auto-sized right column, inside a rounded container whose background is bound to the theme's
 * primary color. Both glyph colors are bound to a theme property chosen by name, so theme changes
 * recolor them. A tap on the inner grid, when enabled, calls the public Tapped delegate.
 * SetLabelWidth lets a parent narrow the text column so text and icon fit a given total width.
 */
using System;
using QuaroRix.Texts;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace QuaroRix.BelraZo;

public class BottomInfoSheetButton : ContentView
{
    public delegate void BottomInfoSheetTapped(object sender, EventArgs e);
    /// <summary>
    /// This is a plain delegate field, not an event, so assigning with = replaces any handler
    /// already set.
    /// </summary>
    public BottomInfoSheetTapped Tapped;

    public TextLabel lblMeldung;
    public TextLabel imgMeldung;

    /// <summary>
    /// buttonTextColor is the name of a ThemeColor property used as the binding path, not a color
    /// value; with hasTapEvent false the button shows but never calls Tapped.
    /// </summary>
    public BottomInfoSheetButton(string buttonText, string buttonIcon, string buttonTextColor, bool hasTapEvent= true)
    {
        StackLayout layout = new StackLayout()
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Spacing = 0
        };
        layout.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorPrimary)));
        // Only in dark mode with exactly this primary color is the path switched from ColorWhite
        // to White; the check runs once here, so a later theme change does not redo it.
        if (buttonTextColor == nameof(ThemeColor.Instance.ColorWhite) && ThemeColor.Instance.eThemeMode == ThemeColor.ThemeMode.Dark && ThemeColor.Instance.ColorPrimary.ToHex() == "#E5003D")
        {
            buttonTextColor = nameof(ThemeColor.Instance.White);
        }

        Grid sublayout = new Grid {
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
        };
        sublayout.ColumnDefinitions.Add(
            new ColumnDefinition {
                Width = GridLength.Star,
            }    
        );
        sublayout.ColumnDefinitions.Add(
            new ColumnDefinition {
                Width = GridLength.Auto,
            }    
        );
        sublayout.RowDefinitions.Add(
            new RowDefinition {
                Height = GridLength.Auto
            }
        );
        // Only the horizontal padding is divided by reduzeFaktor, e.g. a left spacing of 20 with a
        // factor of 2 gives 10, while top and bottom stay unscaled.
        sublayout.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / (1.0 * LayoutDimensions.Instance.reduzeFaktor), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) / (1.0 * LayoutDimensions.Instance.reduzeFaktor), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));

        var tapGestureRecognizer = new TapGestureRecognizer();
        tapGestureRecognizer.Tapped += (s, e) =>
        {
            OnTapped();
        };

        this.lblMeldung = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBottomSheetButton);
        this.lblMeldung.Text = buttonText;
        this.lblMeldung.VerticalTextAlignment = TextAlignment.Center;
        this.lblMeldung.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(buttonTextColor));
        // Both labels are hidden from screen readers so the container below is announced as one
        // element carrying the button hint.
        AutomationProperties.SetIsInAccessibleTree(this.lblMeldung, false);
        sublayout.Add(this.lblMeldung, 0, 0);

        this.imgMeldung = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBottomSheetButton);
        this.imgMeldung.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
        this.imgMeldung.Text = buttonIcon;
        this.imgMeldung.VerticalTextAlignment = TextAlignment.Center;
        this.imgMeldung.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(buttonTextColor));
        AutomationProperties.SetIsInAccessibleTree(this.imgMeldung, false);
        sublayout.Add(this.imgMeldung, 1, 0);

        // The recognizer is always created but only attached here, so without it taps do nothing.
        if (hasTapEvent)
        {
            sublayout.GestureRecognizers.Add(tapGestureRecognizer);
        }
            
        layout.Children.Add(sublayout);
            
        var selveRo = new SelveRo
        {
            VerticalOptions = LayoutOptions.Center,
            Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
            Padding = new Thickness(0),
            Content = layout
        };
        AutomationProperties.SetIsInAccessibleTree(selveRo, true);
        SemanticProperties.SetHint(selveRo, AppResourceTexts.lblSchaltfläche);
            
        this.Content = selveRo;
    }

    public double SetLabelWidth
    {
        set
        {
            // Write-only: subtracts room for the icon (1.5 × its font size) and the left spacing,
            // e.g. 300 − 20 × 1.5 − 16 = 254.
            this.lblMeldung.WidthRequest = (value - (this.imgMeldung.FontSize * 1.5)) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft);
        }
    }
        
    private void OnTapped()
    {
        if (this.Tapped != null)
        {
            this.Tapped(this, null);
        }
    }
}
