/*
 * Builds a rounded, theme-coloured button with a label and an optional Font Awesome icon. Colours
 * are given as ThemeColor property names and bound, so they follow theme changes. Tapped is raised
 * only through the recognizer this class creates itself. When the caller passes userTgr, that
 * recognizer's own handlers do the work. With an icon, a centred two-column grid holds icon and
 * label. Without one, the label sits directly in the border and img stays null.
 */
using QuaroRix.Texts;

namespace QuaroRix.BelraZo;

public class TorreviaIconButton : ContentView
{
    public delegate void ButtonTapped(object sender, TappedEventArgs e);

    public SelveRo buttonBorder;
    public FontAwesomeIconTextLabel img;
    public TextLabel buttonLabel;
    public TapGestureRecognizer tgr;

    public event ButtonTapped Tapped;

    public TorreviaIconButton(string text, string faIcon = null, string backgroundColor = null, string textColor = null,
        TapGestureRecognizer userTgr = null)
    {
        buttonBorder = new SelveRo();
        buttonBorder.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
        buttonBorder.Thickness = 0;
        // backgroundColor is a ThemeColor property name. Without one, ColorActionBar is used.
        if (backgroundColor != null)
        {
            buttonBorder.SetBinding(VisualElement.BackgroundColorProperty,
                ThemeColor.Instance.GetBinding<ThemeColor>(backgroundColor));
        }
        else
        {
            buttonBorder.SetBinding(VisualElement.BackgroundColorProperty,
                ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorActionBar)));
        }

        buttonBorder.HorizontalOptions = LayoutOptions.FillAndExpand;
        buttonBorder.VerticalOptions = LayoutOptions.FillAndExpand;

        // Only a recognizer created here is wired to OnTapped, so a caller-supplied one never
        // triggers the Tapped event.
        if (userTgr == null)
        {
            tgr = new TapGestureRecognizer();
            tgr.Tapped += (s, e) => { OnTapped(e); };
        }
        else
        {
            tgr = userTgr;
        }

        // In the icon branch the inner padding goes on the grid. In the text-only branch it goes
        // on the border instead.
        if (faIcon != null)
        {
            var buttonGrid = new Grid()
            {
                ColumnDefinitions = new()
                {
                    new ColumnDefinition() { Width = GridLength.Auto },
                    new ColumnDefinition() { Width = GridLength.Auto },
                },
                RowDefinitions = new()
                {
                    new RowDefinition() { Height = GridLength.Star },
                },

                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Center,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacing),
            };
            buttonGrid.Padding =
                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom);
            img = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout
                .IconTextLabelFontAwesomeIconButton);
            // Without textColor, the icon keeps the colour from its layout style.
            if (textColor != null)
                img.SetBinding(Label.TextColorProperty,
                    ThemeColor.Instance.GetBinding<ThemeColor>(textColor));
            img.Text = faIcon;

            buttonGrid.Add(img, 0, 0);

            buttonLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton);
            if (textColor != null)
                buttonLabel.SetBinding(Label.TextColorProperty,
                    ThemeColor.Instance.GetBinding<ThemeColor>(textColor));
            buttonLabel.Text = text;

            buttonGrid.Add(buttonLabel, 1, 0);
            buttonBorder.Content = buttonGrid;
        }
        else
        {
            // img is never assigned on this path, so code reading the public img field must allow
            // for null.
            buttonBorder.Padding =
                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom);
            buttonLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton);
            if (textColor != null)
                buttonLabel.SetBinding(Label.TextColorProperty,
                    ThemeColor.Instance.GetBinding<ThemeColor>(textColor));
            buttonLabel.Text = text;
            buttonLabel.VerticalTextAlignment = TextAlignment.Center;
            buttonBorder.Content = buttonLabel;
        }

        // The recognizer sits on the border, so the whole rounded area responds to taps, not just
        // the label.
        buttonBorder.GestureRecognizers.Add(tgr);
        // Screen readers get the shared button hint. The label text supplies the name.
        buttonBorder.SetValue(SemanticProperties.HintProperty, AppResourceTexts.lblSchaltfläche);
        base.Content = buttonBorder;
    }

    void OnTapped(TappedEventArgs e)
    {
        Tapped?.Invoke(this, e);
    }
}
