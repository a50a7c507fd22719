/*
 * Builds a full-screen overlay that offers a link in two ways: as a QR code to scan, and as an
 * email that the server sends on request. A dimmed black backdrop fills the overlay. A centered
 * panel on top of it holds a header bar with the given title and a close icon, followed by a
 * scrollable body with an intro label beside a column of QR code and email form. Tapping the
 * backdrop or the icon raises CloseOverlay through OnCloseOverlay, and the subscriber is left to
 * remove the overlay. The send button validates the address, passes link and address to the given
 * HTTP connection and reports the outcome in a message box.
 */
using QuaroRix.Data;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using ZXing.Net.Maui;
using ZXing.Net.Maui.Controls;

namespace QuaroRix.Views;

public class OverlayKioskLinker : AbsoluteLayout
{
    /// <summary>
    /// Column under the QR code holding the email entry and its send button; its width is derived
    /// from the usable content width.
    /// </summary>
    private StackLayout slEntryEmail;
    /// <summary>
    /// Square QR code whose value is the link passed to the constructor.
    /// </summary>
    private BarcodeGeneratorView qrCode;

    #region Events

    public delegate void CloseOverlayDelegate();

    /// <summary>
    /// Raised only through OnCloseOverlay; the overlay never removes itself, so a subscriber has to
    /// do it.
    /// </summary>
    public event CloseOverlayDelegate? CloseOverlay;

    #endregion

    #region Constructor und Destructor

    /// <summary>
    /// Everything is built here in one pass. HeaderText goes to the header label, Link is both
    /// encoded in the QR code and sent by email, and instanceHttpConnection is captured by the send
    /// handler for later clicks.
    /// </summary>
    public OverlayKioskLinker(string HeaderText, string Link, Gem2GoHttpConnection instanceHttpConnection)
        : base()
    {
        // Overlay Layout
        AbsoluteLayout.SetLayoutBounds(this, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(this, AbsoluteLayoutFlags.All);
        // One recognizer is shared by the backdrop and the close icon, so both taps take the same
        // close path.
        var tapRecognizer = new TapGestureRecognizer();

        // Close Overlay Controls
        var fontAwesomeIconCloseWindow = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout
            .IconTextLabelFontAwesomeLightActionClose);
        fontAwesomeIconCloseWindow.Text = FontAwesome.FATimes;
        fontAwesomeIconCloseWindow.AltText = AppResourceTexts.sprclosewindow;
        fontAwesomeIconCloseWindow.FontSize = LayoutDimensions.Instance.appContainerHeightWithoutFaktor * 0.041;
        tapRecognizer.Tapped += (s, e) => OnCloseOverlay();

        // Background für Overlay
        var mainView = new AbsoluteLayout();
        mainView.BackgroundColor = Colors.Black;
        AbsoluteLayout.SetLayoutBounds(mainView, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(mainView, AbsoluteLayoutFlags.All);
        // Half opacity lets the black layer dim what lies beneath the overlay while keeping it
        // faintly visible.
        mainView.Opacity = 0.5;

        // Inner Layout für Overlay
        var innerLayout = new StackLayout();
        innerLayout.VerticalOptions = LayoutOptions.Center;
        innerLayout.SetBinding(VisualElement.BackgroundColorProperty,
            ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
        // X and Y of 0.5 are proportional and center the panel; the width is absolute at 90 % of
        // the container width, and a height of -1 lets the panel size to its content.
        AbsoluteLayout.SetLayoutBounds(innerLayout, new Rect(0.5, 0.5, LayoutDimensions.Instance.appContainerWidthWithoutFaktor * 0.9,
            -1));
        AbsoluteLayout.SetLayoutFlags(innerLayout, AbsoluteLayoutFlags.PositionProportional);

        // Header im Overlay
        var actionBar = new Grid
        {
            HeightRequest = LayoutDimensions.Instance.appContainerHeightWithoutFaktor * 0.052,
            Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0,
                LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0),
            ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition() }
        };
        actionBar.SetBinding(VisualElement.BackgroundColorProperty,
            ThemeColor.Instance.GetBinding<ThemeColor>("ColorActionBar"));

        var labelHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
        labelHeader.SetBinding(Label.TextColorProperty,
            ThemeColor.Instance.GetBinding<ThemeColor>("ColorActionBarText"));
        labelHeader.VerticalOptions = LayoutOptions.Center;
        labelHeader.VerticalTextAlignment = TextAlignment.Center;
        labelHeader.HorizontalOptions = LayoutOptions.Start;
        labelHeader.Text = HeaderText;
        // The padding has zero top and bottom, so the font is half the bar height; a container
        // height of 800 gives a bar of 41.6 and text of 20.8.
        labelHeader.FontSize = (actionBar.HeightRequest - actionBar.Padding.VerticalThickness) / 2;

        actionBar.Add(labelHeader, 0, 0);

        // CloseWindow im Overlay
        mainView.GestureRecognizers.Add(tapRecognizer);
        fontAwesomeIconCloseWindow.GestureRecognizers.Add(tapRecognizer);
        fontAwesomeIconCloseWindow.AltText = AppResourceTexts.sprclosewindow;
        AbsoluteLayout.SetLayoutBounds(fontAwesomeIconCloseWindow, new Rect(1, 0, AutoSize, AutoSize));
        AbsoluteLayout.SetLayoutFlags(fontAwesomeIconCloseWindow, AbsoluteLayoutFlags.PositionProportional);
        fontAwesomeIconCloseWindow.VerticalOptions = LayoutOptions.Center;
        fontAwesomeIconCloseWindow.VerticalTextAlignment = TextAlignment.Center;
        fontAwesomeIconCloseWindow.HorizontalOptions = LayoutOptions.End;
        // Matches the header text size and replaces the size given when the icon was created.
        fontAwesomeIconCloseWindow.FontSize = (actionBar.HeightRequest - actionBar.Padding.VerticalThickness) / 2;
        // Column 1 is a star column taking the remaining width, and the end alignment pushes the
        // icon to the right edge of the bar.
        actionBar.Add(fontAwesomeIconCloseWindow, 1, 0);

        // Inhalt des Overlays
        var _mainContent = new StackLayout();
        _mainContent.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings
                .LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(
                LayoutSettings.LayoutHeight.DetailSpacingTop),
            LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
            LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));
        _mainContent.Orientation = StackOrientation.Vertical;
        _mainContent.WidthRequest = LayoutDimensions.Instance.appContainerWidthWithoutFaktor * 0.9;
        // Usable width inside the content padding; a container width of 400 with spacings of 10
        // each gives a WidthRequest of 360 and a width of 340.
        var width = _mainContent.WidthRequest -
                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) -
                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);

        // Erklärung im Overlay
        var slKiosk = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBoldLinkerPopup);
        slKiosk.Text = AppResourceTexts.lblOpenKisokLinkIntro;
        slKiosk.HorizontalOptions = LayoutOptions.Center;

        // QrCode und E-Mail
        // Überhoehung QrCode
        var qrCodeWidth = (int)(width * 0.3);
        qrCode = new BarcodeGeneratorView
        {
            Format = BarcodeFormat.QrCode,
            WidthRequest = qrCodeWidth,
            HeightRequest = qrCodeWidth,
            Value = Link,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };

        // EntryBlock E-Mail
        // Überhoehung Entry-Block
        var topMargin = 0;
        // Only on iOS does the email block get top padding, equal to the detail top spacing.
        if (DeviceInfo.Platform == DevicePlatform.iOS)
            topMargin = (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop);

        slEntryEmail = new StackLayout
        {
            Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings
                    .LayoutWidth.ContentSpacingLeft), topMargin,
                LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot))
        };
        slEntryEmail.VerticalOptions = LayoutOptions.Center;

        // Takes the other 70 % and again subtracts the side spacings that this block uses as its
        // padding; 340 gives 238 - 20 = 218.
        slEntryEmail.WidthRequest = (int)(width * 0.7) -
                                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) -
                                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);
        var entryEMail = new TorreviaMaterialTextField(false, true)
        {
            Placeholder = AppResourceTexts.frmEMail,
            InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Email,
            ReturnType = ReturnType.Done
        };
        slEntryEmail.Children.Add(entryEMail);

        // Senden-Button für E-Mail
        var sendButton = LayoutSettings.getLayoutButton();
        sendButton.Text = AppResourceTexts.frmSend;
        // Runs on each click, so every press validates the current entry and may send another
        // email.
        sendButton.Clicked += async (s, e) =>
        {
            // Eingaben prüfen
            var errortext = "";
            var InputInvalid = false;

            string validatedString;
            // The stricter email pattern runs only if the word-character check passes, and both
            // failures produce the same message.
            if (entryEMail.isInputInvalid(@"\w+", out validatedString))
            {
                errortext += string.Format(AppResourceTexts.frmErrorEmail, entryEMail.Placeholder) + "\r\n\r\n";
                InputInvalid = true;
            }
            else if (entryEMail.isInputInvalid(ContactData.emailValidationRegex,
                    out validatedString))
            {
                errortext += string.Format(AppResourceTexts.frmErrorEmail, entryEMail.Placeholder) + "\r\n\r\n";
                InputInvalid = true;
            }

            // When both checks pass, validatedString comes from the email-pattern call, and that
            // value rather than the raw text is sent.
            if (!InputInvalid)
            {
                // The field is cleared before the request is awaited, so the entered address is
                // gone even if sending fails.
                entryEMail.Text = "";

                // A result greater than zero counts as sent; zero or a negative value shows the
                // not-sent message.
                if (await instanceHttpConnection.setSendLink(Link, validatedString) > 0)
                    MainThread.BeginInvokeOnMainThread(() =>
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote,
                            AppResourceTexts.lblKioskLinkEmailSent, App.MessageBoxButtons.Ok));

                else
                    MainThread.BeginInvokeOnMainThread(() =>
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError,
                            AppResourceTexts.lblKioskLinkEmailNotSent, App.MessageBoxButtons.Ok));
            }
            else
            {
                // Trim drops the blank lines appended after the error message.
                MainThread.BeginInvokeOnMainThread(() =>
                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError,
                        errortext.Trim(), App.MessageBoxButtons.Ok));
            }
        };
        slEntryEmail.Children.Add(sendButton);

        // Inhalt des Overlay's zusammensetzen
        var qrCodeAndEmail = new StackLayout();
        qrCodeAndEmail.WidthRequest = width;
        qrCodeAndEmail.VerticalOptions = LayoutOptions.Center;
        qrCodeAndEmail.Orientation = StackOrientation.Horizontal;
        qrCodeAndEmail.HorizontalOptions = LayoutOptions.Center;

        var contentQrCodeAndEmail = new StackLayout();
        contentQrCodeAndEmail.VerticalOptions = LayoutOptions.Center;
        contentQrCodeAndEmail.Orientation = StackOrientation.Vertical;
        contentQrCodeAndEmail.HorizontalOptions = LayoutOptions.CenterAndExpand;

        // In the horizontal row, the intro label sits left of the column that stacks the QR code
        // above the email block.
        qrCodeAndEmail.Children.Add(slKiosk);

        contentQrCodeAndEmail.Children.Add(qrCode);
        contentQrCodeAndEmail.Children.Add(slEntryEmail);

        qrCodeAndEmail.Children.Add(contentQrCodeAndEmail);

        _mainContent.Children.Add(qrCodeAndEmail);

        // Overlay Layout
        Children.Add(mainView);

        // The header goes in before the scroll view, so it stays fixed while only the body
        // scrolls.
        innerLayout.Children.Add(actionBar);

        var scrollView = new ScrollView();
        scrollView.Content = _mainContent;
        innerLayout.Children.Add(scrollView);

        // Added after the backdrop, so the panel is drawn above it.
        Children.Add(innerLayout);

        // Overlay Layout
        AbsoluteLayout.SetLayoutBounds(this, new Rect(0, 0, 1, 1));
        // These flags replace the All flags set at the top; with position 0,0 and proportional
        // size 1,1, the overlay still covers its parent fully.
        AbsoluteLayout.SetLayoutFlags(this, AbsoluteLayoutFlags.HeightProportional | AbsoluteLayoutFlags.WidthProportional);
    }

    #endregion

    #region Funktionen

    public void AnimateEmailAndQrCode()
    {
    }

    #endregion

    #region ItemClickSwitch Action und Fields

    public void OnCloseOverlay()
    {
        // Does nothing when no handler is subscribed.
        if (CloseOverlay != null)
            CloseOverlay();
    }

    #endregion
}
