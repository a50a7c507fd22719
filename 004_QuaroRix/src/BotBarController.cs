/*
 * Builds the main page's bottom navigation bar as a themed grid of icon-and-label buttons and
 * reports taps to subscribers. GetView lays out the portrait bar, choosing columns and buttons
 * from App.KioskGnr and an optional extra menu item. GetViewKioskLandscape builds a shorter bar
 * sized to the side container. Both builders store the icons, labels and stack layouts they create
 * in the controller's fields, replacing those of any earlier build. SetBarButtons later restyles
 * those same fields to mark the selected tab. All buttons of one build share a single tap
 * recognizer, which finds the tapped button's icon and raises TapBarClicked with that icon's Tag
 * and event args.
 */
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Views;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Plugin.NFC;
using System;

namespace QuaroRix
{
    /// <summary>
    /// Holds the controls of the most recently built bar, so an instance tracks one bar at a time.
    /// Calling either builder again replaces every reference that SetBarButtons works on.
    /// </summary>
    public class BotBarController
    {

        /// <summary>
        /// Private icon and label pairs, one per button. SetBarButtons switches each icon between
        /// the solid and light font, and each icon and label between the primary and bottom-bar
        /// text colour.
        /// </summary>
        BelraZo.IconImage imgBack;
        TextLabel lblBack;

        BelraZo.IconImage imgHome;
        TextLabel lblHome;

        BelraZo.IconImage imgErkunden;
        TextLabel lblErkunden;

        BelraZo.IconImage imgMitteilungen;
        TextLabel lblMitteilungen;

        BelraZo.IconImage imgMenuItem;
        TextLabel lblMenuItem;

        BelraZo.IconImage imgProfil;
        TextLabel lblProfil;

        /// <summary>
        /// Public containers, one per button. Each holds its icon (or the icon's overlay) first and
        /// its label second, and the tap handler relies on that child order.
        /// </summary>
        public VerticalStackLayout slBack;
        public VerticalStackLayout slHome;
        public VerticalStackLayout slErkunden;
        public VerticalStackLayout slMitteilungen;
        public VerticalStackLayout slMenuItem;
        public VerticalStackLayout slProfil;

        public event INavBarController.SwitchContentDelegate SwitchContent;
        /// <summary>
        /// Raised on each tap of a bar button. The sender is the icon's Tag and the args are the
        /// icon's ev, not the tapped control and its gesture args.
        /// </summary>
        public event INavBarController.TabBarDelegate TapBarClicked;

        public BotBarController()
        {
        }

        /// <summary>
        /// Builds the portrait bar with four equal columns, or five when additionalMenuItem is
        /// given. With App.KioskGnr 0 and an extra item the order is Home 0, Erkunden 1,
        /// Mitteilungen 2, item 3, Profil 4. isSideContainer only changes the requested width.
        /// </summary>
        public MainPageViewContainer GetView(Sql.menuItem additionalMenuItem = null, bool isSideContainer = false)
        {
            // One recognizer is shared by every button of this build, and the sender tells which
            // stack layout was tapped.
            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                BelraZo.IconImage icon = null;
                // Mitteilungen wraps its icon in an AbsoluteLayout overlay with a badge, so for
                // that button the icon is the overlay's first child. Every other button has its
                // icon directly as the stack layout's first child. If no IconImage is found there,
                // icon stays null and reading icon.Tag throws.
                if ((s as VerticalStackLayout).Children.FirstOrDefault().GetType() == typeof(AbsoluteLayout))
                {
                    icon = (((s as VerticalStackLayout).Children.FirstOrDefault() as AbsoluteLayout).Children.FirstOrDefault()) as BelraZo.IconImage;
                }
                else
                {
                    icon = (s as VerticalStackLayout).Children.FirstOrDefault() as BelraZo.IconImage;
                }
                // Subscribers identify the button only through icon.Tag and icon.ev. For the extra
                // menu item, ev carries the LoadContentEventArgs built further down.
                OnTapBarClicked(icon.Tag, icon.ev);
            };

            // Star widths are relative, so equal values give equal columns: four columns of 0.25
            // each take a quarter of the width, and five columns of 0.2 take a fifth each.
            var colCount = 4;
            var colWidth = 0.25;

            if (additionalMenuItem != null)
            {
                colCount = 5;
                colWidth = 0.2;
            }

            Grid botBarGrid = new Grid()
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star }
                },
                VerticalOptions = LayoutOptions.Center
            };

            for (int i = 0; i < colCount; i++)
            {
                botBarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(colWidth, GridUnitType.Star) });
            }

            // On iOS only, adds two units of padding above and below the grid.
            if (Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.iOS)
                botBarGrid.Padding = new Microsoft.Maui.Thickness(0, 2, 0, 2);

            // Each button is a vertical stack with 3 units of spacing between icon and label.
            slBack = new VerticalStackLayout() { Spacing = 3 };
            imgBack = new BelraZo.IconImage(FontAwesome.FAChevronLeft, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, BelraZo.IconImage.TapImageType.BackButton);
            Tools.FixFontawesomeHeight(imgBack.fIcon);
            lblBack = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
            // Labels are held to one line with a trailing ellipsis, so long texts cannot make the
            // bar taller.
            lblBack.LineBreakMode = LineBreakMode.TailTruncation;
            lblBack.MaxLines = 1;
            lblBack.Text = AppResourceTexts.lblZurueck;
            // The screen-reader description is the visible label text followed by the
            // lblSchaltfläche text, and each button is described the same way.
            SemanticProperties.SetDescription(slBack, lblBack.Text + AppResourceTexts.lblSchaltfläche);
            slBack.Children.Add(imgBack);
            slBack.Children.Add(lblBack);
            slBack.GestureRecognizers.Add(tapGestureRecognizer);
            // Back appears only when App.KioskGnr is above zero, at column 0, which pushes Home
            // and Erkunden one column to the right. Without an extra item, KioskGnr 0 gives Home
            // 0, Erkunden 1, Mitteilungen 2, Profil 3. KioskGnr above zero gives Back 0, Home 1,
            // Erkunden 2, Profil 3, with Mitteilungen left out so four columns still suffice.
            if (App.KioskGnr > 0)
                botBarGrid.Add(slBack, 0, 0);

            slHome = new VerticalStackLayout() { Spacing = 3 };
            imgHome = new BelraZo.IconImage(FontAwesome.FAHome, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, BelraZo.IconImage.TapImageType.HomeButton);
            Tools.FixFontawesomeHeight(imgHome.fIcon);
            lblHome = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
            lblHome.LineBreakMode = LineBreakMode.TailTruncation;
            lblHome.MaxLines = 1;
            lblHome.Text = AppResourceTexts.lblBotHome;
            SemanticProperties.SetDescription(slHome, lblHome.Text + AppResourceTexts.lblSchaltfläche);
            slHome.Children.Add(imgHome);
            slHome.Children.Add(lblHome);
            // Home starts in the selected style, with the solid font and primary colour, until
            // SetBarButtons is called with another tab.
            imgHome.fIcon.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
            imgHome.fIcon.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary)));
            lblHome.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary)));
            slHome.GestureRecognizers.Add(tapGestureRecognizer);
            botBarGrid.Add(slHome, App.KioskGnr == 0 ? 0 : 1, 0);

            slErkunden = new VerticalStackLayout() { Spacing = 3 };
            imgErkunden = new BelraZo.IconImage(FontAwesome.FASearch, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, BelraZo.IconImage.TapImageType.Erkunden);
            Tools.FixFontawesomeHeight(imgErkunden.fIcon);
            lblErkunden = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
            lblErkunden.LineBreakMode = LineBreakMode.TailTruncation;
            lblErkunden.MaxLines = 1;
            lblErkunden.Text = AppResourceTexts.lblBotErkunden;
            slErkunden.Children.Add(imgErkunden);
            slErkunden.Children.Add(lblErkunden);
            slErkunden.GestureRecognizers.Add(tapGestureRecognizer);
            SemanticProperties.SetDescription(slErkunden, lblErkunden.Text + AppResourceTexts.lblSchaltfläche);
            botBarGrid.Add(slErkunden, App.KioskGnr == 0 ? 1 : 2, 0);

            slMitteilungen = new VerticalStackLayout() { Spacing = 3 };
            imgMitteilungen = new BelraZo.IconImage(FontAwesome.FABell, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, BelraZo.IconImage.TapImageType.Mitteilungen);
            Tools.FixFontawesomeHeight(imgMitteilungen.fIcon);
            lblMitteilungen = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
            lblMitteilungen.LineBreakMode = LineBreakMode.TailTruncation;
            lblMitteilungen.MaxLines = 1;
            lblMitteilungen.Text = AppResourceTexts.lblBotMitteilungen;
            // The bell is centred in its overlay by proportional position (0.5, 0.5) at its
            // natural size.
            AbsoluteLayout.SetLayoutBounds(imgMitteilungen, new Rect(.5, .5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(imgMitteilungen, AbsoluteLayoutFlags.PositionProportional);
            // imgNew is a small filled circle on the bell that starts hidden. Its visibility then
            // follows the IsVisible property of Tools.hasNewNotificationsIndicator through the
            // binding set below.
            var imgNew = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidTopBar);
            imgNew.IsVisible = false;
            imgNew.Text = FontAwesome.FACircle;
            // The badge is 35% of the bell's font size, so a bell at size 20 gets a dot at size 7.
            imgNew.FontSize = imgMitteilungen.fIcon.FontSize * 0.35;
            imgNew.HorizontalTextAlignment = TextAlignment.Start;
            imgNew.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
            imgNew.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary)));
            imgNew.BindingContext = Tools.hasNewNotificationsIndicator;
            imgNew.SetBinding(Microsoft.Maui.Controls.Label.IsVisibleProperty, "IsVisible");
            // Proportional position (1, 0) puts the dot at the overlay's right edge and top.
            AbsoluteLayout.SetLayoutBounds(imgNew, new Rect(1, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(imgNew, AbsoluteLayoutFlags.PositionProportional);
            slMitteilungen.GestureRecognizers.Add(tapGestureRecognizer);
            // The overlay's width equals the bell's font size, so the badge's proportional
            // position is measured against roughly the icon's width rather than the whole column.
            var imgMitteilungenOverlay = new AbsoluteLayout() { WidthRequest = imgMitteilungen.fIcon.FontSize, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            // The overlay must be added before the label, and the bell before the badge, because
            // the tap handler takes the first child at each level and expects the icon there.
            slMitteilungen.Children.Add(imgMitteilungenOverlay);
            slMitteilungen.Children.Add(lblMitteilungen);
            imgMitteilungenOverlay.Children.Add(imgMitteilungen);
            imgMitteilungenOverlay.Children.Add(imgNew);
            SemanticProperties.SetDescription(slMitteilungen, lblMitteilungen.Text + AppResourceTexts.lblSchaltfläche);
            // Mitteilungen appears only when App.KioskGnr is zero, and then takes column 2.
            if (App.KioskGnr == 0)
                botBarGrid.Add(slMitteilungen, 2, 0);

            // The extra item takes column 3 and moves Profil to column 4. Only this button gets
            // its ev set in this method, so only its tap carries the item's data.
            if (additionalMenuItem != null)
            {
                slMenuItem = new VerticalStackLayout() { Spacing = 3 };
                // Uses FAImage as the icon source when it is non-empty, and Image otherwise.
                imgMenuItem = new BelraZo.IconImage(!string.IsNullOrEmpty(additionalMenuItem.FAImage) ? additionalMenuItem.FAImage : additionalMenuItem.Image, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, BelraZo.IconImage.TapImageType.MenuItem);
                Tools.FixFontawesomeHeight(imgMenuItem.fIcon);
                // These args go out with the tap: a GenericView target, the item's KachelFunktion,
                // the item itself as source data, and its Text as header.
                imgMenuItem.ev = new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = additionalMenuItem.KachelFunktion,
                    SourceItemData = additionalMenuItem,
                    Header = additionalMenuItem.Text
                };
                lblMenuItem = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
                lblMenuItem.LineBreakMode = LineBreakMode.TailTruncation;
                lblMenuItem.MaxLines = 1;
                lblMenuItem.Text = additionalMenuItem.Text;
                slMenuItem.Children.Add(imgMenuItem);
                slMenuItem.Children.Add(lblMenuItem);
                slMenuItem.GestureRecognizers.Add(tapGestureRecognizer);
                SemanticProperties.SetDescription(slMenuItem, lblMenuItem.Text + AppResourceTexts.lblSchaltfläche);
                if (additionalMenuItem != null)
                    botBarGrid.Add(slMenuItem, 3, 0);
            }

            slProfil = new VerticalStackLayout() { Spacing = 3 };
            // When App.KioskGnr is above zero, the last button shows the FATv icon and the
            // lblKiosk text instead of the user icon and lblBotProfil.
            imgProfil = new BelraZo.IconImage(App.KioskGnr == 0 ? FontAwesome.FAUserCircle : FontAwesome.FATv, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, BelraZo.IconImage.TapImageType.Profil);
            Tools.FixFontawesomeHeight(imgProfil.fIcon);
            lblProfil = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
            lblProfil.LineBreakMode = LineBreakMode.TailTruncation;
            lblProfil.MaxLines = 1;
            lblProfil.Text = App.KioskGnr == 0 ? AppResourceTexts.lblBotProfil : AppResourceTexts.lblKiosk;
            slProfil.Children.Add(imgProfil);
            slProfil.Children.Add(lblProfil);
            slProfil.GestureRecognizers.Add(tapGestureRecognizer);
            SemanticProperties.SetDescription(slProfil, lblProfil.Text + AppResourceTexts.lblSchaltfläche);
            // Profil always takes the last column: column 3 of four, or column 4 of five when the
            // extra item exists.
            botBarGrid.Add(slProfil, additionalMenuItem == null ? 3 : 4, 0);

            // Only the top corners are rounded, by 14 scaled by reduzeFaktor; a factor of 0.5
            // gives a radius of 7. The bottom corners stay square.
            var botBarSelveRo = new SelveRo
            {
                Radius = new CornerRadius(14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor, 0, 0),
                Content = botBarGrid,
            };
            // The background is bound to ColorNavigationBar on ThemeColor.Instance rather than set
            // once.
            botBarSelveRo.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorNavigationBar)));
            // Bounds (0, 0, 1, 1) with all flags proportional make the bar fill its whole parent
            // when that parent is an AbsoluteLayout.
            AbsoluteLayout.SetLayoutBounds(botBarSelveRo, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(botBarSelveRo, AbsoluteLayoutFlags.All);

            // Height and minimum height both come from the BotBar layout height, so the bar keeps
            // that height. The width is the side-container width when isSideContainer is true, and
            // the main container width otherwise.
            return new MainPageViewContainer
            {
                HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar),
                MinimumHeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar),
                WidthRequest = isSideContainer ? LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor : LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor,
                Content = botBarSelveRo
            };
        }

        /// <summary>
        /// Builds the landscape bar from Back, Home, an optional extra item and the last button. It
        /// puts no Erkunden or Mitteilungen in the grid, adds no iOS padding and makes no
        /// FixFontawesomeHeight calls. Without an item there are three columns: Back 0, Home 1,
        /// Profil 2. With an item there are four, the item at 2 and Profil at 3. The width is
        /// always the side-container width.
        /// </summary>
        public MainPageViewContainer GetViewKioskLandscape(Sql.menuItem additionalMenuItem = null)
        {
            // Tap handling is the same as in GetView. No button built here has an overlay, so the
            // icon is always read as the stack layout's first child.
            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                BelraZo.IconImage icon = null;
                if ((s as VerticalStackLayout).Children.FirstOrDefault().GetType() == typeof(AbsoluteLayout))
                {
                    icon = ((s as VerticalStackLayout).Children.FirstOrDefault() as AbsoluteLayout).Children.FirstOrDefault() as BelraZo.IconImage;
                }
                else
                {
                    icon = (s as VerticalStackLayout).Children.FirstOrDefault() as BelraZo.IconImage;
                }
                OnTapBarClicked(icon.Tag, icon.ev);
            };

            // Three columns of 0.33 still split evenly because star widths are relative: 0.33 of a
            // 0.99 total is one third each.
            var colCount = 3;
            var colWidth = 0.33;

            if (additionalMenuItem != null)
            {
                colCount = 4;
                colWidth = 0.25;
            }

            var botBarGrid = new Grid()
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star }
                },
                VerticalOptions = LayoutOptions.Center,
            };

            for (int i = 0; i < colCount; i++)
            {
                botBarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(colWidth, GridUnitType.Star) });
            }

            slBack = new VerticalStackLayout() { Spacing = 3 };
            imgBack = new BelraZo.IconImage(FontAwesome.FAChevronLeft, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, BelraZo.IconImage.TapImageType.BackButton);
            lblBack = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
            lblBack.LineBreakMode = LineBreakMode.TailTruncation;
            lblBack.MaxLines = 1;
            lblBack.Text = AppResourceTexts.lblZurueck;
            SemanticProperties.SetDescription(slBack, lblBack.Text + AppResourceTexts.lblSchaltfläche);
            slBack.Children.Add(imgBack);
            slBack.Children.Add(lblBack);
            slBack.GestureRecognizers.Add(tapGestureRecognizer);
            // Back is always present here, in column 0, whatever the value of App.KioskGnr.
            botBarGrid.Add(slBack, 0, 0);

            slHome = new VerticalStackLayout() { Spacing = 3 };
            imgHome = new BelraZo.IconImage(FontAwesome.FAHome, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, BelraZo.IconImage.TapImageType.HomeButton);
            lblHome = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
            lblHome.LineBreakMode = LineBreakMode.TailTruncation;
            lblHome.MaxLines = 1;
            lblHome.Text = AppResourceTexts.lblBotHome;
            SemanticProperties.SetDescription(slHome, lblHome.Text + AppResourceTexts.lblSchaltfläche);
            slHome.Children.Add(imgHome);
            slHome.Children.Add(lblHome);
            imgHome.fIcon.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
            imgHome.fIcon.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary)));
            lblHome.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary)));
            slHome.GestureRecognizers.Add(tapGestureRecognizer);
            botBarGrid.Add(slHome, 1, 0);

            // Erkunden and Mitteilungen are created but never placed in the grid. SetBarButtons
            // dereferences these fields, so they must be non-null after this builder too.
            slErkunden = new VerticalStackLayout() { Spacing = 3 };
            imgErkunden = new BelraZo.IconImage(FontAwesome.FASearch, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, BelraZo.IconImage.TapImageType.Erkunden);
            lblErkunden = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);

            slMitteilungen = new VerticalStackLayout() { Spacing = 3 };
            imgMitteilungen = new BelraZo.IconImage(FontAwesome.FABell, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, BelraZo.IconImage.TapImageType.Mitteilungen);
            lblMitteilungen = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);

            if (additionalMenuItem != null)
            {
                slMenuItem = new VerticalStackLayout() { Spacing = 3 };
                imgMenuItem = new BelraZo.IconImage(!string.IsNullOrEmpty(additionalMenuItem.FAImage) ? additionalMenuItem.FAImage : additionalMenuItem.Image, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, BelraZo.IconImage.TapImageType.MenuItem);
                // Carries the same GenericView args as in GetView, so a tap on the extra item
                // reports its data in either layout.
                imgMenuItem.ev = new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = additionalMenuItem.KachelFunktion,
                    SourceItemData = additionalMenuItem,
                    Header = additionalMenuItem.Text
                };
                lblMenuItem = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
                lblMenuItem.LineBreakMode = LineBreakMode.TailTruncation;
                lblMenuItem.MaxLines = 1;
                lblMenuItem.Text = additionalMenuItem.Text;
                slMenuItem.Children.Add(imgMenuItem);
                slMenuItem.Children.Add(lblMenuItem);
                slMenuItem.GestureRecognizers.Add(tapGestureRecognizer);
                SemanticProperties.SetDescription(slMenuItem, lblMenuItem.Text + AppResourceTexts.lblSchaltfläche);
                botBarGrid.Add(slMenuItem, 2, 0);
            }

            slProfil = new VerticalStackLayout() { Spacing = 3 };
            imgProfil = new BelraZo.IconImage(App.KioskGnr == 0 ? FontAwesome.FAUserCircle : FontAwesome.FATv, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, BelraZo.IconImage.TapImageType.Profil);
            lblProfil = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
            lblProfil.LineBreakMode = LineBreakMode.TailTruncation;
            lblProfil.MaxLines = 1;
            // The label here is always lblKiosk, while the icon above still depends on
            // App.KioskGnr.
            lblProfil.Text = AppResourceTexts.lblKiosk;
            slProfil.Children.Add(imgProfil);
            slProfil.Children.Add(lblProfil);
            slProfil.GestureRecognizers.Add(tapGestureRecognizer);
            SemanticProperties.SetDescription(slProfil, lblProfil.Text + AppResourceTexts.lblSchaltfläche);
            botBarGrid.Add(slProfil, additionalMenuItem == null ? 2 : 3, 0);
            var botBarSelveRo = new SelveRo
            {
                Radius = new CornerRadius(14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor, 0, 0),
                Content = botBarGrid,
            };
            botBarSelveRo.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorNavigationBar)));
            AbsoluteLayout.SetLayoutBounds(botBarSelveRo, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(botBarSelveRo, AbsoluteLayoutFlags.All);

            return new MainPageViewContainer
            {
                HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar),
                MinimumHeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar),
                WidthRequest = LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor,
                Content = botBarSelveRo
            };
        }

        public void SetBindingContext(object context)
        {
        }

        public void UpdateView(bool forceUpdate = false)
        {
        }

        /// <summary>
        /// Marks one tab as selected: its icon gets the solid font, its icon and label the primary
        /// colour, and its stack layout the txtAusgewaehlt hint. All other tabs get the light font,
        /// the bottom-bar text colour and an empty hint. A builder must have run first; otherwise
        /// imgHome is null and the first line throws. Passing BackButton leaves every tab in the
        /// unselected style, since Back is never restyled.
        /// </summary>
        public void SetBarButtons(BelraZo.IconImage.TapImageType tapImageType)
        {
            imgHome.fIcon.CustomFont = tapImageType == BelraZo.IconImage.TapImageType.HomeButton ? TextLabel.FontStyle.FontAwesomeSolid : TextLabel.FontStyle.FontAwesomeLight;
            imgHome.fIcon.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(tapImageType == BelraZo.IconImage.TapImageType.HomeButton ? nameof(ThemeColor.ColorPrimary) : nameof(ThemeColor.ColorBottombarText)));
            lblHome.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(tapImageType == BelraZo.IconImage.TapImageType.HomeButton ? nameof(ThemeColor.ColorPrimary) : nameof(ThemeColor.ColorBottombarText)));
            SemanticProperties.SetHint(slHome, tapImageType == BelraZo.IconImage.TapImageType.HomeButton ? AppResourceTexts.txtAusgewaehlt : "");
            imgErkunden.fIcon.CustomFont = tapImageType == BelraZo.IconImage.TapImageType.Erkunden ? TextLabel.FontStyle.FontAwesomeSolid : TextLabel.FontStyle.FontAwesomeLight;
            imgErkunden.fIcon.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(tapImageType == BelraZo.IconImage.TapImageType.Erkunden ? nameof(ThemeColor.ColorPrimary) : nameof(ThemeColor.ColorBottombarText)));
            lblErkunden.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(tapImageType == BelraZo.IconImage.TapImageType.Erkunden ? nameof(ThemeColor.ColorPrimary) : nameof(ThemeColor.ColorBottombarText)));
            SemanticProperties.SetHint(slErkunden, tapImageType == BelraZo.IconImage.TapImageType.Erkunden ? AppResourceTexts.txtAusgewaehlt : "");
            imgMitteilungen.fIcon.CustomFont = tapImageType == BelraZo.IconImage.TapImageType.Mitteilungen ? TextLabel.FontStyle.FontAwesomeSolid : TextLabel.FontStyle.FontAwesomeLight;
            imgMitteilungen.fIcon.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(tapImageType == BelraZo.IconImage.TapImageType.Mitteilungen ? nameof(ThemeColor.ColorPrimary) : nameof(ThemeColor.ColorBottombarText)));
            lblMitteilungen.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(tapImageType == BelraZo.IconImage.TapImageType.Mitteilungen ? nameof(ThemeColor.ColorPrimary) : nameof(ThemeColor.ColorBottombarText)));
            SemanticProperties.SetHint(slMitteilungen, tapImageType == BelraZo.IconImage.TapImageType.Mitteilungen ? AppResourceTexts.txtAusgewaehlt : "");
            // The extra item exists only if a builder received additionalMenuItem, so its icon and
            // label are checked for null. Unlike the other tabs, it gets no hint.
            if (imgMenuItem != null)
            {
                imgMenuItem.fIcon.CustomFont = tapImageType == BelraZo.IconImage.TapImageType.MenuItem ? TextLabel.FontStyle.FontAwesomeSolid : TextLabel.FontStyle.FontAwesomeLight;
                imgMenuItem.fIcon.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(tapImageType == BelraZo.IconImage.TapImageType.MenuItem ? nameof(ThemeColor.ColorPrimary) : nameof(ThemeColor.ColorBottombarText)));
            }
            if (lblMenuItem != null)
            {
                lblMenuItem.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(tapImageType == BelraZo.IconImage.TapImageType.MenuItem ? nameof(ThemeColor.ColorPrimary) : nameof(ThemeColor.ColorBottombarText)));
            }
            imgProfil.fIcon.CustomFont = tapImageType == BelraZo.IconImage.TapImageType.Profil ? TextLabel.FontStyle.FontAwesomeSolid : TextLabel.FontStyle.FontAwesomeLight;
            imgProfil.fIcon.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(tapImageType == BelraZo.IconImage.TapImageType.Profil ? nameof(ThemeColor.ColorPrimary) : nameof(ThemeColor.ColorBottombarText)));
            lblProfil.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(tapImageType == BelraZo.IconImage.TapImageType.Profil ? nameof(ThemeColor.ColorPrimary) : nameof(ThemeColor.ColorBottombarText)));
            SemanticProperties.SetHint(slProfil, tapImageType == BelraZo.IconImage.TapImageType.Profil ? AppResourceTexts.txtAusgewaehlt : "");

        }

        /// <summary>
        /// Raises SwitchContent with the given sender and args, but only when a handler is
        /// attached.
        /// </summary>
        protected void OnSwitchContent(object sender, EventArgs e)
        {
            if (SwitchContent != null)
            {
                SwitchContent(sender, e);
            }
        }
        /// <summary>
        /// Checks for subscribers first, so a tap with no handler attached is dropped instead of
        /// throwing.
        /// </summary>
        protected void OnTapBarClicked(object sender, EventArgs e)
        {
            if (TapBarClicked != null)
            {
                TapBarClicked(sender, e);
            }
        }
    }
}
