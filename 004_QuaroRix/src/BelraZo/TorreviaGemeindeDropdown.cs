/*
 * Builds the header button that shows the crest image and the name, followed by a down chevron
 * when not in kiosk mode. The crest container and image bind to Tools.instanceConfig: HeaderIcon
 * goes through the converter and HasWappen sets visibility. The label binds Name and
 * CustomFontSize from Tools.currentFav. For screen readers the grid is the single element, with a
 * combined description and heading level 1. The label and chevron are hidden from the
 * accessibility tree, and SetFocus moves semantic focus onto the button.
 */
using System.Runtime.CompilerServices;
using QuaroRix.Converters;
using QuaroRix.Texts;

namespace QuaroRix.BelraZo;

public partial class TorreviaGemeindeDropdown : ContentView
{
    CachedImageFF gemeindeWappen;
    AbsoluteLayout alImg;
    TextLabel gemeindeLabel;

    public TorreviaGemeindeDropdown()
    {
        SelveRo buttonBorder = new SelveRo();
        // The corner radius scales with reduzeFaktor like the other sizes.
        buttonBorder.Radius = 8 * LayoutDimensions.Instance.reduzeFaktor;
        buttonBorder.Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4);
        buttonBorder.SetBinding(VisualElement.BackgroundColorProperty,
            ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

        // The converter asks for images at half the TopBar height, which matches the crest's size
        // request below.
        ImageSourceValueConverter imageSourceValueConverter = new ImageSourceValueConverter()
        {
            PreferedWidth = (int)(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) / 2),
            PreferedHeight = (int)(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) / 2),
            UseCentering = false,
            UsePredefined = false
        };

        Grid buttonGrid = new Grid()
        {
            ColumnDefinitions = new()
            {
                new ColumnDefinition() { Width = GridLength.Auto },
                new ColumnDefinition() { Width = GridLength.Auto },
                new ColumnDefinition() { Width = GridLength.Auto }
            },
            RowDefinitions = new()
            {
                new RowDefinition() { Height = GridLength.Auto },
            },
            VerticalOptions = LayoutOptions.Fill,
            HorizontalOptions = LayoutOptions.Fill,
            ColumnSpacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing)
        };

        alImg = new AbsoluteLayout();
        alImg.BindingContext = Tools.instanceConfig;
        alImg.HorizontalOptions = LayoutOptions.Start;
        alImg.VerticalOptions = LayoutOptions.Center;
        gemeindeWappen = new CachedImageFF(false, true);
        gemeindeWappen.BindingContext = Tools.instanceConfig;
        gemeindeWappen.HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) / 2;
        gemeindeWappen.WidthRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) / 2;
        gemeindeWappen.HorizontalOptions = LayoutOptions.Start;
        gemeindeWappen.VerticalOptions = LayoutOptions.Center;
        gemeindeWappen.SetBinding(CachedImageFF.CacheUrlSource, "HeaderIcon", mode: BindingMode.OneWay,
            converter: imageSourceValueConverter);
        gemeindeWappen.SetBinding(VisualElement.IsVisibleProperty, "HasWappen");

        alImg.Children.Add(gemeindeWappen);
        // Both the container and the image hide when HasWappen is false, so the crest disappears
        // from the first Auto column.
        alImg.SetBinding(VisualElement.IsVisibleProperty, "HasWappen");

        buttonGrid.Add(alImg, 0, 0);


        gemeindeLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader);
        gemeindeLabel.MaxLines = 1;
        gemeindeLabel.VerticalTextAlignment = TextAlignment.Center;
        gemeindeLabel.VerticalOptions = LayoutOptions.Center;
        gemeindeLabel.LineBreakMode = LineBreakMode.TailTruncation;
        // The name binds to Tools.currentFav; InitImageBindingContext takes the object that is
        // current then.
        gemeindeLabel.BindingContext = Tools.currentFav;
        gemeindeLabel.SetBinding(Label.TextProperty, "Name");
        gemeindeLabel.SetBinding(Label.FontSizeProperty, "CustomFontSize");
        // The label is left out of the accessibility tree, so the reader announces the grid's
        // description instead of the name alone.
        gemeindeLabel.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
        buttonGrid.Add(gemeindeLabel, column: 1, row: 0);

        FontAwesomeIconTextLabel arrowDownImg =
            LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout
                .IconTextLabelFontAwesomeRegularTopBar);
        arrowDownImg.SetBinding(Label.TextColorProperty,
            ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorHeadingsDark)));
        arrowDownImg.Text = FontAwesome.FAChevronDown;
        // The chevron is shrunk to 70%, and the width limit below subtracts this reduced size.
        arrowDownImg.FontSize = arrowDownImg.FontSize * 0.7;
        arrowDownImg.HorizontalOptions = LayoutOptions.Start;
        arrowDownImg.VerticalOptions = LayoutOptions.Center;
        arrowDownImg.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);

        buttonGrid.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
        // The chevron is added only when KioskGnr is 0, but the width limit subtracts its size in
        // every case.
        if (App.KioskGnr == 0) buttonGrid.Add(arrowDownImg, column: 2, row: 0);

        // The ternary binds looser than the minus signs. In kiosk landscape the full side width is
        // used with no deductions. Otherwise the side width (landscape) or the container width has
        // every term subtracted. Portrait example: 400 − 40 − 16 − 16 − 14 − 16 − 8 − 40 = 250.
        gemeindeLabel.MaximumWidthRequest = LayoutDimensions.Instance.isKioskLandscape
            ? LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor
            : (LayoutDimensions.Instance.isLandscape
                ? LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor
                : LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor) -
              gemeindeWappen.WidthRequest -
              LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) -
              LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) -
              arrowDownImg.FontSize -
              (2 * LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing)) -
              (2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4)) -
              (int)(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) / 2);

        // The description joins three resource texts so the reader announces purpose, role and how
        // to activate.
        buttonGrid.SetValue(SemanticProperties.DescriptionProperty,
            AppResourceTexts.txtGemeindeauswahl +
            AppResourceTexts.lblSchaltfläche + AppResourceTexts.txtDoppelklickAuswaehlen);
        buttonGrid.SetValue(SemanticProperties.HeadingLevelProperty, SemanticHeadingLevel.Level1);

        buttonBorder.Content = buttonGrid;
        // Runs before the view is attached. If Dispatcher is still null, the null-conditional call
        // skips it.
        SetFocus();
        base.Content = buttonBorder;
    }

    /// <summary>
    /// Moves the screen reader's focus to the dropdown once its content is shown.
    /// </summary>
    public void SetFocus()
    {
        // Dispatch queues the focus call so it runs after the current work. If Content is not a
        // VisualElement, nothing happens.
        Dispatcher?.Dispatch(() => (Content as VisualElement)?.SetSemanticFocus());
    }

    /// <summary>
    /// Call this after Tools.instanceConfig or Tools.currentFav is replaced, since the bindings keep
    /// the old instance.
    /// </summary>
    public void InitImageBindingContext()
    {
        alImg.BindingContext = Tools.instanceConfig;
        gemeindeWappen.BindingContext = Tools.instanceConfig;
        gemeindeLabel.BindingContext = Tools.currentFav;
    }
}
