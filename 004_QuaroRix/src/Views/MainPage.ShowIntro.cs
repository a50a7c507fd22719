/*
 * Builds a modal welcome overlay over the main page: a dimmed full-screen layer holding a
 * centered, theme-colored card with an icon, heading, text and a confirm button. ShowIntro adds
 * the layer to aMain and stops gemeindeStartView from taking input. Tapping the button passes the
 * layer to AddIntro with IntroOverlayPage.Feed.
 */
using QuaroRix;
using QuaroRix.Views;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using Rectangle = Microsoft.Maui.Graphics.Rect;
using QuaroRix.Texts;
using CommunityToolkit.Maui.Alerts;
using Microsoft.Maui.Layouts;
using SkiaSharp;


namespace QuaroRix.Views;

public partial class MainPage : ContentPage
{
    #region ... Methoden

    void ShowIntro()
    {
        AbsoluteLayout al = new AbsoluteLayout
        {
            BackgroundColor = Color.FromRgba(0, 0, 0, 0.75)
        };
        // Bounds (0,0,1,1) with the All flag stretch the dimming layer over its whole parent, so
        // it covers the page below.
        AbsoluteLayout.SetLayoutBounds(al, new Rectangle(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(al, AbsoluteLayoutFlags.All);

        // The card is as wide as the container minus a FeedSpacing16 margin on each side. Its
        // corner radius scales 14 by reduzeFaktor, so a factor of 0.5 gives 7.
        BelraZo.SelveRo b = new BelraZo.SelveRo
        {
            WidthRequest = LayoutDimensions.Instance.appContainerWidth - 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
            StrokeThickness = 1,
            Radius = (CornerRadius)(14 * LayoutDimensions.Instance.reduzeFaktor)
        };
        // Binding the colors instead of setting them keeps the card in step with ThemeColor
        // changes.
        b.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
        b.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));

        VerticalStackLayout vstack = new VerticalStackLayout
        {
            Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
            Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
        };
        vstack.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));


        FontAwesomeIconTextLabel iconLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IntroMuell);
        iconLabel.Text = FontAwesome.FAPartyHorn;
        iconLabel.HorizontalTextAlignment = TextAlignment.Center;
        vstack.Children.Add(iconLabel);

        TextLabel lblHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIntroHeader);
        lblHeader.Text = AppResourceTexts.lblWillkommen;
        vstack.Children.Add(lblHeader);

        TextLabel lblText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIntroText);
        lblText.Text = AppResourceTexts.txtWichtigeFunktionen;
        vstack.Children.Add(lblText);

        BelraZo.TorreviaButton btnOK = new BelraZo.TorreviaButton(AppResourceTexts.lblAllesKlar);
        // The lambda captures al, so AddIntro receives the same layer that is added to aMain.
        btnOK.Tapped += (s, e) => AddIntro(al, IntroOverlayPage.Feed);
        vstack.Children.Add(btnOK);

        b.Content = vstack;

        // A width and height of -1 let the card size itself to its content, while
        // PositionProportional at 0.5,0.5 centers it.
        AbsoluteLayout.SetLayoutBounds(b, new Rectangle(0.5, 0.5, -1, -1));
        AbsoluteLayout.SetLayoutFlags(b, AbsoluteLayoutFlags.PositionProportional);

        al.Children.Add(b);
        aMain.Children.Add(al);

        // The start view underneath ignores touches while the overlay is shown.
        gemeindeStartView.InputTransparent = true;
    }

    #endregion
}
