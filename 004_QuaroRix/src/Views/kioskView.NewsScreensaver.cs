/*
 * Builds one screensaver tile for a kiosk line's news or event item. The tile is a rounded,
 * tappable card showing either a photo under a translucent text panel or, when the item has no
 * image, a title band and description. Below the card sits a panel with a QR code linking to the
 * item and a hint about the line's next item. Every size is derived from the passed layout's Width
 * and Height, which are only read. The line's funktion decides how the title is raised and whether
 * a date badge is added, and tapping the card raises OnFotoClicked with a DetailPage request.
 */
namespace QuaroRix.Views;
using Microsoft.Maui.Layouts;

using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Views;
using SkiaSharp;
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using ZXing.Net.Maui;
using ZXing.Net.Maui.Controls;
using static Microsoft.Maui.ApplicationModel.Permissions;

/// <summary>
/// Container for displaying kiosk widgets and native components
/// </summary>
public partial class kioskView : ViewContainer
{
  
    /// <summary>
    /// builds the screensaver tile for an event or news item
    /// </summary>
    /// <returns>The absolute layout housing the view</returns>
    AbsoluteLayout GetVANewsScreensaver(KioskLine line , Sql.kioskItem itemToShow, AbsoluteLayout al)
    {
        // image box which will also be tapable
        CachedImageFF image = new CachedImageFF() { Aspect = Microsoft.Maui.Aspect.AspectFill };
        // The QR side is 30% of the container height, e.g. height 600 gives 180. When the kiosk is
        // not landscape and the timeline layout type is 7600, it is 30% of the width instead, e.g.
        // width 500 gives 150.
        int QrLength = (int)(al.Height * 0.3);
        if (!LayoutDimensions.Instance.isKioskLandscape && currentTimeline.layouttypid == 7600)
        {
            QrLength = (int)(al.Width * 0.3);
        }
        image.WidthRequest = al.Width;
        // The photo normally takes two thirds of the height, leaving the rest for the QR panel and
        // spacing.
        image.HeightRequest = al.Height * 0.66;
        if (!LayoutDimensions.Instance.isKioskLandscape && currentTimeline.layouttypid == 7600)
        {
            // In the portrait 7600 case the photo gets whatever remains after the QR side and 5
            // more units, e.g. 900 - 270 - 5 = 625.
            image.HeightRequest = al.Height - QrLength - 5;
        } 
        // Alt text is only assigned when the item supplies one, so an empty value leaves the
        // control's default.
        if (!String.IsNullOrEmpty(itemToShow.AltBez))
        {
            image.AltText = itemToShow.AltBez;
        }
        
        // label for the subtitle --> at the bottom
        StackLayout slSubtitle = new StackLayout() { Spacing = 0 };
        slSubtitle.VerticalOptions = LayoutOptions.EndAndExpand;
        slSubtitle.HorizontalOptions = LayoutOptions.FillAndExpand;
        TextLabel lblSubtitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelKioskVeranstaltungHeader);
        lblSubtitle.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
        lblSubtitle.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorAction)));
        lblSubtitle.LineBreakMode = LineBreakMode.TailTruncation;
        // Padding is 2.5% of the shorter side, e.g. a 400 x 600 container gives 10 on every edge.
        double padding = (al.Height < al.Width ? al.Height : al.Width) * 0.025;
        lblSubtitle.Padding = new Thickness(padding);
        lblSubtitle.Text = itemToShow.StrippedDateString; // StrippedDateString

        // label for the title  --> top left 
        TextLabel lblTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelKioskScreensaverVeranstaltungHeader);
        lblTitle.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorAction)));
        lblTitle.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
        lblTitle.LineBreakMode = LineBreakMode.TailTruncation;
        lblTitle.MaxLines = 1;
        lblTitle.Padding = new Thickness(5);
        lblTitle.Text = itemToShow.Bezeichnung;
        lblTitle.VerticalOptions = LayoutOptions.FillAndExpand;
        lblTitle.HorizontalOptions = LayoutOptions.Center;
        lblTitle.VerticalTextAlignment = TextAlignment.Start;
        lblTitle.HorizontalTextAlignment = TextAlignment.Center;

        // label for the preview text --> at center
        TextLabel lblTextPreview = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelKioskVeranstaltungHeader);
        lblTextPreview.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorBlack)));
        lblTextPreview.LineBreakMode = LineBreakMode.TailTruncation;
        lblTextPreview.MaxLines = 2;
        // Tags are removed with a simple regex and entities decoded afterwards, so "<p>A &amp;
        // B</p>" shows as "A & B"; a null preview becomes empty. txt is reused for the no-image
        // description further down.
        string txt = itemToShow.VorschauText != null ? Regex.Replace(itemToShow.VorschauText, "<[^>]+>", "") : "";
        lblTextPreview.Text = WebUtility.HtmlDecode(txt);
        lblTextPreview.VerticalOptions = LayoutOptions.CenterAndExpand;
        lblTextPreview.HorizontalOptions = LayoutOptions.Center;
        lblTextPreview.VerticalTextAlignment = TextAlignment.Center;
        lblTextPreview.HorizontalTextAlignment = TextAlignment.Start;

        // subtitle date
        StackLayout slSubtitleDate = new StackLayout()
        {
            Children = {
                           lblSubtitle
                       },
        };
        // The date badge is anchored to the right edge, 10% down, at natural size; it is only
        // added to the card for event lines.
        AbsoluteLayout.SetLayoutBounds(slSubtitleDate, new Rect(1, 0.1, -1, -1));
        AbsoluteLayout.SetLayoutFlags(slSubtitleDate, AbsoluteLayoutFlags.PositionProportional);


        // title
        StackLayout slTitle = new StackLayout()
        {
            Opacity = 1,
            MaximumWidthRequest = image.WidthRequest
        };
        slTitle.Children.Add(lblTitle);
        // The title is centred horizontally on the top edge of the text holder and keeps its
        // natural size.
        AbsoluteLayout.SetLayoutBounds(slTitle, new Rect(.5, 0, -1, -1));
        AbsoluteLayout.SetLayoutFlags(slTitle, AbsoluteLayoutFlags.PositionProportional);
        // The title is lifted by half its font size plus 5, so it straddles the top edge of the
        // translucent panel; font 20 gives -15. This uses the font size before the scaling below.
        slTitle.TranslationY = -(lblTitle.FontSize * 0.5) - 5;


        // detailtext
        StackLayout slDetailText = new StackLayout()
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(al.Width * 0.025, al.Width * 0.025 + ((lblTitle.FontSize * 0.5) - 5), al.Width * 0.025, al.Width * 0.025),
            MaximumWidthRequest = image.WidthRequest,
        };
        // The detail padding set above adds half the title font size minus 5 to a 2.5% margin, so
        // the preview starts below the raised title; width 400 and font 20 give a top padding of
        // 10 + 5 = 15.
        slDetailText.Children.Add(lblTextPreview);

        // FontScaling only on smaller screens
        var ratio = al.Width > 0 ? al.Width / LayoutDimensions.Instance.appContainerWidthFromOrientation : 1;
        // ratio compares the tile width with the app container width; an unmeasured width (zero or
        // below) yields 1. Only tiles under half that width shrink their fonts, by ratio + 0.5,
        // e.g. ratio 0.3 gives 0.8 and a 20-point title becomes 16.
        if(ratio < 0.5)
        {
            var f = ratio + 0.5;
            if (f < 1)
            {
                lblTitle.FontSize = lblTitle.FontSize * f;
                lblSubtitle.FontSize = lblSubtitle.FontSize * f;
                lblTextPreview.FontSize = lblTextPreview.FontSize * f;
            }
        }
        
        


        // decoration sheet
        BoxView boxView = new BoxView();
        // A white sheet at 75% opacity sits behind the title and preview inside the holder, so the
        // photo still shows faintly through it.
        boxView.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
        boxView.Opacity = 0.75;
        // Size 1 x 1 with SizeProportional stretches the sheet over the whole holder from its
        // top-left corner.
        AbsoluteLayout.SetLayoutBounds(boxView, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(boxView, AbsoluteLayoutFlags.SizeProportional);

        // textdecoration
        AbsoluteLayout.SetLayoutBounds(slDetailText, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(slDetailText, AbsoluteLayoutFlags.SizeProportional);

 
        // Children draw in order, so the sheet comes first and the title and preview paint above
        // it.
        AbsoluteLayout aoTextHolder = new AbsoluteLayout() {
            Children = {
                            boxView ,
                            slTitle,
                            slDetailText
                        },
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        // The holder fits three lines of the (possibly scaled) preview font plus the detail
        // padding, e.g. font 16 with 15 top and 10 bottom gives 73. Setting the minimum to the
        // same value keeps the panel from being squeezed.
        aoTextHolder.HeightRequest = aoTextHolder.MinimumHeightRequest = (lblTextPreview.FontSize * 3) + slDetailText.Padding.VerticalThickness ;

        AbsoluteLayout.SetLayoutBounds(aoTextHolder, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(aoTextHolder, AbsoluteLayoutFlags.All);

        // For news lines the title colours are re-bound, and the lift becomes half the scaled font
        // size plus 2.5, e.g. font 16 gives -10.5.
        if (line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.newslist || line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.newslistfromkat)
        {
            lblTitle.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorAction)));
            lblTitle.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
            lblTitle.TranslationY = -2.5 - (lblTitle.FontSize * 0.5);
        }

        // put the text holder at the bottom of the tile
        slSubtitle.Children.Add(aoTextHolder);
        AbsoluteLayout.SetLayoutBounds(image, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(image, AbsoluteLayoutFlags.All);

        // Y = 1 anchors the stack to the bottom of the card, at full width and natural height.
        AbsoluteLayout.SetLayoutBounds(slSubtitle, new Rect(0, 1, 1, -1));
        AbsoluteLayout.SetLayoutFlags(slSubtitle, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);

        // the outer border
        SelveRo border = new SelveRo() { Radius = 5 };
        // Stacking order places the text panel above the photo.
        var back = new AbsoluteLayout() { Children = { image, slSubtitle } };
        // Without an image, the photo and text panel are removed. In their place come a title band
        // on the top quarter and a description on the remaining three quarters of the photo
        // height, e.g. 400 gives 100 and 300.
        if(!itemToShow.ShowImage)
        {
            back.Children.Clear();
            TextLabel lblTitle1 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelKioskScreensaverVeranstaltungHeader);
            lblTitle1.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorAction)));
            lblTitle1.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
            lblTitle1.LineBreakMode = LineBreakMode.TailTruncation;
            lblTitle1.MaxLines = 1;
            lblTitle1.Padding = new Thickness(5);
            lblTitle1.Text = itemToShow.Bezeichnung;
            lblTitle1.VerticalTextAlignment = TextAlignment.Center;
            lblTitle1.HorizontalTextAlignment = TextAlignment.Center;
            lblTitle1.HeightRequest = image.HeightRequest * 0.25;
            lblTitle1.WidthRequest = image.WidthRequest;

            TextLabel txtDesc = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelKioskVeranstaltungHeader);
            txtDesc.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorWhite)));
            txtDesc.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));
            txtDesc.LineBreakMode = LineBreakMode.TailTruncation;
            txtDesc.MaxLines = 5;
            txtDesc.HeightRequest = image.HeightRequest * 0.75;
            txtDesc.WidthRequest = image.WidthRequest;
            txtDesc.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0,
                    LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0);
            txtDesc.Text = WebUtility.HtmlDecode(txt);
            txtDesc.VerticalTextAlignment = TextAlignment.Center;
            txtDesc.HorizontalTextAlignment = TextAlignment.Center;
            back.Children.Add(lblTitle1);
            AbsoluteLayout.SetLayoutBounds(lblTitle1, new Rect(0, 0, -1, -1));
            AbsoluteLayout.SetLayoutFlags(lblTitle1, AbsoluteLayoutFlags.PositionProportional);
            back.Children.Add(txtDesc);
            AbsoluteLayout.SetLayoutBounds(txtDesc, new Rect(0, 1, -1, -1));
            AbsoluteLayout.SetLayoutFlags(txtDesc, AbsoluteLayoutFlags.PositionProportional);
        }
        // The card keeps the photo height in both branches, so its size does not depend on
        // ShowImage.
        back.HeightRequest = image.HeightRequest;

        AbsoluteLayout.SetLayoutBounds(back, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(back, AbsoluteLayoutFlags.All);

        // Event lines get the date badge and the same title lift as news lines; the badge is added
        // last, so it draws above everything else in the card.
        if (line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglist || line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglistfromkat)
        {
            back.Children.Add(slSubtitleDate);
            lblTitle.TranslationY = -2.5 - (lblTitle.FontSize * 0.5);
        }

        border.Content = back;






        //
        // the border for the qr code and the more detail text
        //

        AbsoluteLayout silhouette = new AbsoluteLayout();

        // made visible once the image has loaded
        StackLayout slDetailText1 = new StackLayout() {
            Spacing = 0,
            IsVisible = false
        };


        // This vertical stack holds the card on top and the QR panel beneath, separated by 1% of
        // the tile height.
        StackLayout slHolder = new StackLayout() { Spacing = al.Height * 0.01 };
        slHolder.Children.Add(border);

        // the qr code and the hint text please scan the bottom
        StackLayout lytFitbox1 = new StackLayout()
        {
            Spacing = 0,
            Padding = new Thickness(al.Width * 0.025, 0, al.Width * 0.025, 0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        AbsoluteLayout.SetLayoutBounds(slHolder, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(slHolder, AbsoluteLayoutFlags.All);

        // The QR panel has an 85% opaque white background with 5-unit rounded corners.
        SelveRo r1 = new SelveRo() { Opacity = 0.85 };
        r1.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
        r1.Radius = 5;

        // The QR code sits in an auto-width column at its fixed size, and the hint text takes the
        // remaining width.
        Grid gridQrText = new Grid()
        {
            ColumnSpacing = 5,
            RowSpacing = 0,
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Star },
            },
            RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = GridLength.Star },
            }
        };
        gridQrText.VerticalOptions = LayoutOptions.EndAndExpand;
        // The link is built from the root domain, "app", the line function name, the item number,
        // a group number (the item's own when positive, otherwise the connection's) and the
        // language id. For example, onr 12, item group 0, connection group 5 and language 1 give
        // ".../app/newslist/12/5/1".
        var link = $"{Tools.instanceRootDomain}app/{line.funktion.ToString()}/{itemToShow.onrAsInt}/{(itemToShow.onrGnrAsInt > 0 ? itemToShow.onrGnrAsInt : instanceHttpConnection.Gnr).ToString()}/{instanceHttpConnection.SprachId.ToString()}";
        BarcodeGeneratorView qrCode = new BarcodeGeneratorView()
        {
            Format = BarcodeFormat.QrCode,
            Value = link,
            WidthRequest = QrLength,
            HeightRequest = QrLength,
        };
        gridQrText.Add(qrCode, 0, 0);

        StackLayout textHolder = new StackLayout()
        {
            Spacing = 0,
            VerticalOptions = LayoutOptions.CenterAndExpand,
        };

        // get the element after the current element
        Sql.kioskItem nextKioskItem = line.KioskItems.Skip(line.KioskItems.IndexOf(line.CurrentKioskItem) + 1)?.FirstOrDefault();
        // The next item is found relative to line.CurrentKioskItem, not itemToShow. If the current
        // item is missing, IndexOf returns -1 and Skip(0) yields the first item; if the current
        // item is last, the result is null and the fallback label is shown.
        if (nextKioskItem != null)
        {
            // When a next item exists, an underlined heading is followed by that item's title,
            // each limited to two lines.
            TextLabel lblHighlightNext = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHighlightHeaderSubTitle);
            lblHighlightNext.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));
            lblHighlightNext.LineBreakMode = LineBreakMode.TailTruncation;
            lblHighlightNext.HorizontalTextAlignment = TextAlignment.Start;
            lblHighlightNext.MaxLines = 2;
            lblHighlightNext.TextDecorations = TextDecorations.Underline;
            lblHighlightNext.Text = AppResourceTexts.lblNextEntryKiosk;
            textHolder.Children.Add(lblHighlightNext);
            TextLabel lblHighlight = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHighlightHeaderSubTitle);
            lblHighlight.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));
            lblHighlight.HorizontalTextAlignment = TextAlignment.Start;
            lblHighlight.LineBreakMode = LineBreakMode.TailTruncation;
            lblHighlight.MaxLines = 2;
            lblHighlight.Text = nextKioskItem.Bezeichnung;
            textHolder.Children.Add(lblHighlight);
        } else
        {
            // The fallback hint wraps by word, with no line limit.
            TextLabel label = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHighlightHeaderSubTitle);
            label.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));
            label.LineBreakMode = LineBreakMode.WordWrap;
            label.HorizontalTextAlignment = TextAlignment.Start;
            label.Text = AppResourceTexts.lblNimmMichMit;
            textHolder.Children.Add(label);
        }


        gridQrText.Add(textHolder , 1, 0);
        r1.Content = gridQrText;

        lytFitbox1.Children.Add(r1);

        slHolder.Children.Add(lytFitbox1);
        silhouette.Children.Add(slHolder);
        // Only the card, not the QR panel, reacts to taps. The handler reads CommandParameter at
        // tap time and casts it to KioskLoadEventArgs, then raises OnFotoClicked only if something
        // is subscribed.
        TapGestureRecognizer tgr = new TapGestureRecognizer();
        tgr.Tapped += (s, e) => OnFotoClicked?.Invoke(this, (KioskLoadEventArgs)tgr.CommandParameter);
        tgr.CommandParameter = new KioskLoadEventArgs()
        {
            TypeOfAction = Events.ActionType.DetailPage,
            ActionValue = itemToShow
        };

        border.GestureRecognizers.Add(tgr);

        image.AfterLoading += (s, e) =>
        {
            try
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        slDetailText1.IsVisible = true; // otherwise we have a misalignment with the title
                    }
                    catch (Exception ex)
                    {
                        
                    }
                });
            }
            catch (Exception ex)
            {
                
            }
        };


        // With no Foto, no source is set. Otherwise the requested size is converted to pixels by
        // the display density, e.g. 400 x 264 at density 2 asks for 800 x 528.
        if (itemToShow.Foto != null)
        {
            image.UrlSource = itemToShow.getResizedImageUrl(itemToShow.Foto,
                                                              (int)(image.WidthRequest * LayoutDimensions.Instance.appDisplayDensity),
                                                              (int)(image.HeightRequest * LayoutDimensions.Instance.appDisplayDensity));
        }


        // The returned layout is newly created and not yet attached; the passed layout only
        // supplied the measurements.
        return silhouette;
    }
}
