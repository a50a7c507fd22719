/*
 * Draws one step of a guided intro into the given absolute layout, rebuilding the whole step each
 * time it is called. It clears the layout and builds a centred card with a close icon, a header,
 * optional extra content, body text and navigation buttons. For most steps it also adds a copy of
 * one bottom-bar tab, placed over the real tab. The Gemeinde step instead adds a dropdown strip at
 * the top, and the Merken step adds a bookmark button to the card. Back and next re-enter this
 * method with the neighbouring IntroOverlayPage value, while closing and the last step hand off to
 * CloseIntro. The bottom bar's measured position is cached in the shared coordsBotBar field.
 */
using System.Runtime;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using DevExpress.Maui.CollectionView;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using QuaroRix.ViewModels;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Platform;
using Plugin.NFC;
using System.Linq;
using Dropdown = QuaroRix.BelraZo.TorreviaGemeindeDropdown;
using Image = Microsoft.Maui.Controls.Image;
using Microsoft.Maui.Layouts;

namespace QuaroRix.Views
{
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Re-entered from its own button handlers with eIntroOverlayPage plus or minus one, so the
        /// step order is the numeric order of the enum from Feed to Profil.
        /// </summary>
        private void AddIntro(AbsoluteLayout al, IntroOverlayPage eIntroOverlayPage)
        {
            // Each call rebuilds from scratch, so the previous step's card, tab copy or dropdown
            // strip must be removed first; without this, steps would pile up on top of each other.
            al.Children.Clear();

            // The card is the app container width minus a 16-spacing margin on each side. For
            // example, a container of 400 with a spacing of 16 gives 400 - 2*16 = 368; the corner
            // radius of 14 shrinks with reduzeFaktor.
            SelveRo rborder = new SelveRo()
            {
                WidthRequest = LayoutDimensions.Instance.appContainerWidth - 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                StrokeThickness = 1,
                Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
            };
            // Colours are bound to ThemeColor rather than set once, so the card can follow theme
            // changes while it is visible.
            rborder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            rborder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));

            // The top padding is 0 because the head row above already supplies 8 at the top; the
            // sides and bottom get 16.
            VerticalStackLayout vsl = new VerticalStackLayout()
            {
                Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0,
                    LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
            };
            vsl.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

            // Row 0 holds the close-icon row and row 1 holds the text and buttons; both rows size
            // to their content.
            Grid grid = new Grid()
            {
                RowDefinitions =
                    { 
                      new RowDefinition{Height = GridLength.Auto},
                      new RowDefinition{Height = GridLength.Auto},
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition{Width = GridLength.Star },
                    }
            };

            // The star column stays empty and takes the free width, which pushes the close icon
            // into the right-hand auto column.
            Grid headGrid = new Grid()
            {
                ColumnDefinitions =
                    {
                        new ColumnDefinition{Width = GridLength.Star},
                        new ColumnDefinition{Width = GridLength.Auto },
                    },
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0)
            };

            FontAwesomeIconTextLabel faClose = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomInfoFilter);
            faClose.Text = FontAwesome.FATimes;
            faClose.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorSecondary"));
            faClose.HorizontalTextAlignment = TextAlignment.Center;
            faClose.VerticalTextAlignment = TextAlignment.Center;

            TapGestureRecognizer closeTap = new TapGestureRecognizer();
            // Closing is available on every step and ends the intro through CloseIntro, with no
            // further steps.
            closeTap.Tapped += (s, e) => {CloseIntro(al);};
            faClose.GestureRecognizers.Add(closeTap);

            headGrid.Add(faClose, 1, 0);

            grid.Add(headGrid, 0, 0);
            grid.Add(vsl, 0, 1);

            rborder.Content = grid;

            // Every case below sets both strings; an enum value that no case handles would leave
            // the header and text empty.
            string header = "";
            string content = "";

            // Only the Profil case sets this; it switches the next button's label to the finish
            // text.
            bool lastPage = false;
            // Stays null for Gemeinde and Merken, so no tab copy is added at the end for those
            // steps.
            SelveRo botBarOverlay = null;
            switch (eIntroOverlayPage)
            {
                case IntroOverlayPage.Feed:
                    {
                        header = (AppResourceTexts.headerGemeindefeed);
                        content = (AppResourceTexts.contentGemeindefeed);
                        // Only the X of the home tab is used; it becomes the TranslationX of the
                        // tab copy.
                        Point coordsFeed = BotBarController.slHome.GetAbsolutePosition();

                        // A default Point (0,0) means the bar has not been measured yet. It is
                        // read once here and then reused by every later step and call, since this
                        // method only writes it while it is still default.
                        if (coordsBotBar == default)
                        {
                            coordsBotBar = BotBar.GetAbsolutePosition();
                        }

                        // Stacks the icon over its caption, with 3 between them, in the same shape
                        // as a bottom-bar tab.
                        var vStack = new VerticalStackLayout() { Spacing = 3, VerticalOptions = LayoutOptions.Center };

                        IconImage swBotHome = new IconImage(FontAwesome.FAHome, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, IconImage.TapImageType.HomeButton);
                        TextLabel lblHome = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
                        lblHome.Text = AppResourceTexts.lblBotHome;
                        // The copy draws its icon in the solid font and its icon and caption in
                        // the primary colour, so it stands apart from the plain bar underneath.
                        swBotHome.fIcon.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
                        swBotHome.fIcon.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                        lblHome.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                        vStack.Children.Add(swBotHome);
                        vStack.Children.Add(lblHome);

                        // The width is a quarter of the current container, or the side container
                        // in landscape; for example, 360 * 0.25 = 90. The vertical offset is the
                        // bar's measured Y minus the top safe-area inset, so a bar at 700 with an
                        // inset of 44 places the copy at 656.
                        botBarOverlay = new SelveRo()
                        {
                            Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                            Content = vStack,
                            WidthRequest = (LayoutDimensions.Instance.isLandscape
                                ? LayoutDimensions.Instance.appSideContainerWidthCurrent
                                : LayoutDimensions.Instance.appContainerWidthCurrent) * 0.25,
                            HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar),
                            TranslationX = coordsFeed.X,
                            TranslationY = coordsBotBar.Y - Tools.safeArea.Top,
                        };
                        botBarOverlay.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorNavigationBar"));

                        break;
                    }
                // This step has no tab copy. Instead, a top-bar-height strip holding a new
                // dropdown is added to the layout straight away.
                case IntroOverlayPage.Gemeinde:
                    {
                        header = (AppResourceTexts.headerGemeindeWechseln);
                        content = (AppResourceTexts.contentGemeindeWechseln);

                        // Only the bottom two corners are rounded, so the strip reads as hanging
                        // from the top edge.
                        SelveRo rbDropdown = new SelveRo() { BackgroundColor = Colors.Transparent, Thickness = 0, Radius = new CornerRadius(0, 0, 14 * LayoutDimensions.Instance.reduzeFaktor, 14 * LayoutDimensions.Instance.reduzeFaktor) };
                        rbDropdown.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));

                        // ZIndex 1000 keeps the strip above the card and other children, even
                        // though it is added to the layout before them.
                        AbsoluteLayout abl_ = new AbsoluteLayout()
                        {
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = LayoutDimensions.Instance.appContainerWidth,
                            MinimumWidthRequest = LayoutDimensions.Instance.appContainerWidth,
                            HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar),
                            MinimumHeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar),
                            ZIndex = 1000
                        };

                        Grid g_ = new Grid()
                        {
                            BackgroundColor = Colors.Transparent,
                            ColumnDefinitions =
                            {
                                new ColumnDefinition{Width = GridLength.Auto },
                                new ColumnDefinition{Width = GridLength.Star},
                            },
                            RowDefinitions =
                            {
                                new RowDefinition{Height = GridLength.Star},
                            },
                            Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0),
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                        };

                        // Bounds of (0,0,1,1) with all flags proportional make the grid fill the
                        // whole strip.
                        AbsoluteLayout.SetLayoutBounds(g_, new Rect(0, 0, 1, 1));
                        AbsoluteLayout.SetLayoutFlags(g_, AbsoluteLayoutFlags.All);

                        // This is a separate dropdown instance created just for the intro strip.
                        Dropdown dropdownGemeinde = new Dropdown();

                        dropdownGemeinde.VerticalOptions = LayoutOptions.Center;
                        g_.Add(dropdownGemeinde, 0, 0);

                        rbDropdown.Content = g_;

                        AbsoluteLayout.SetLayoutBounds(rbDropdown, new Rect(0, 0, 1, 1));
                        AbsoluteLayout.SetLayoutFlags(rbDropdown, AbsoluteLayoutFlags.All);
                        abl_.Children.Add(rbDropdown);

                        // Added now, inside the switch, while the card is only added at the end of
                        // the method.
                        al.Children.Add(abl_);
                        break;
                    }
                // This step has no overlay; its extra content is the bookmark button inserted into
                // the card below.
                case IntroOverlayPage.Merken:
                    {
                        header = (AppResourceTexts.headerEintrageMerken);
                        content = (AppResourceTexts.contentEintrageMerken);

                        break;
                    }
                case IntroOverlayPage.Erkunden:
                    {
                        header = (AppResourceTexts.headerGemeindeErkunden);
                        content = (AppResourceTexts.contentGemeindeErkunden);

                        // Same pattern as Feed, but it is anchored on the Erkunden tab's X and
                        // uses the search icon.
                        Point coordsErkunden = BotBarController.slErkunden.GetAbsolutePosition();

                        // Reuses the cached bar position when an earlier step has already measured
                        // it.
                        if (coordsBotBar == default)
                        {
                            coordsBotBar = BotBar.GetAbsolutePosition();
                        }

                        var vStack = new VerticalStackLayout() { Spacing = 3, VerticalOptions = LayoutOptions.Center };

                        IconImage swBotBack = new IconImage(FontAwesome.FASearch, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, IconImage.TapImageType.Erkunden);
                        TextLabel lblBack = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
                        lblBack.Text = AppResourceTexts.lblBotErkunden;
                        swBotBack.fIcon.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
                        swBotBack.fIcon.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                        lblBack.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                        vStack.Children.Add(swBotBack);
                        vStack.Children.Add(lblBack);

                        botBarOverlay = new SelveRo()
                        {
                            Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                            Content = vStack,
                            WidthRequest = (LayoutDimensions.Instance.isLandscape
                                ? LayoutDimensions.Instance.appSideContainerWidthCurrent
                                : LayoutDimensions.Instance.appContainerWidthCurrent) * 0.25,
                            HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar),
                            TranslationX = coordsErkunden.X,
                            TranslationY = coordsBotBar.Y - Tools.safeArea.Top,
                        };
                        botBarOverlay.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorNavigationBar"));

                        break;
                    }

                // Same pattern, anchored on the Mitteilungen tab with the bell icon.
                case IntroOverlayPage.Mitteilungen:
                    {
                        header = (AppResourceTexts.headerMitteilungen);
                        content = (AppResourceTexts.contentMitteilungen);

                        Point coordsMitteilungen = BotBarController.slMitteilungen.GetAbsolutePosition();

                        // As in the other tab steps, the bar is only measured when nothing is
                        // cached yet.
                        if (coordsBotBar == default)
                        {
                            coordsBotBar = BotBar.GetAbsolutePosition();
                        }

                        var vStack = new VerticalStackLayout() { Spacing = 3, VerticalOptions = LayoutOptions.Center };

                        IconImage swBotBack = new IconImage(FontAwesome.FABell, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, IconImage.TapImageType.Mitteilungen);
                        TextLabel lblBack = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
                        lblBack.Text = AppResourceTexts.lblBotMitteilungen;
                        swBotBack.fIcon.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
                        swBotBack.fIcon.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                        lblBack.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                        vStack.Children.Add(swBotBack);
                        vStack.Children.Add(lblBack);

                        botBarOverlay = new SelveRo()
                        {
                            Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                            Content = vStack,
                            WidthRequest = (LayoutDimensions.Instance.isLandscape
                                ? LayoutDimensions.Instance.appSideContainerWidthCurrent
                                : LayoutDimensions.Instance.appContainerWidthCurrent) * 0.25,
                            HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar),
                            TranslationX = coordsMitteilungen.X,
                            TranslationY = coordsBotBar.Y - Tools.safeArea.Top,
                        };
                        botBarOverlay.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorNavigationBar"));

                        break;
                    }
                // This is the final step: it sets lastPage, and its next button closes the intro.
                case IntroOverlayPage.Profil:
                    {
                        header = (AppResourceTexts.headerProfil);
                        content = (AppResourceTexts.contentProfil);
                        lastPage = true;

                        // Anchors the tab copy on the Profil tab's X.
                        Point coordsProfil = BotBarController.slProfil.GetAbsolutePosition();

                        if (coordsBotBar == default)
                        {
                            coordsBotBar = BotBar.GetAbsolutePosition();
                        }

                        var vStack = new VerticalStackLayout() { Spacing = 3, VerticalOptions = LayoutOptions.Center };

                        IconImage swBotBack = new IconImage(FontAwesome.FAUserCircle, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar, IconImage.TapImageType.Profil);
                        TextLabel lblBack = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBotBar);
                        lblBack.Text = AppResourceTexts.lblBotProfil;
                        swBotBack.fIcon.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
                        swBotBack.fIcon.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                        lblBack.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                        vStack.Children.Add(swBotBack);
                        vStack.Children.Add(lblBack);


                        botBarOverlay = new SelveRo()
                        {
                            Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                            Content = vStack,
                            WidthRequest = (LayoutDimensions.Instance.isLandscape
                                ? LayoutDimensions.Instance.appSideContainerWidthCurrent
                                : LayoutDimensions.Instance.appContainerWidthCurrent) * 0.25,
                            HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar),
                            TranslationX = coordsProfil.X,
                            TranslationY = coordsBotBar.Y - Tools.safeArea.Top,
                        };
                        botBarOverlay.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorNavigationBar"));
                        break;
                    }
            }

            // Order inside the card is header, the optional bookmark button, body text, then
            // buttons.
            TextLabel lblIntroHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIntroHeader);
            lblIntroHeader.Text = header;
            vsl.Children.Add(lblIntroHeader);

            // Only Merken gets an inline sample button, placed between the header and the text.
            if (eIntroOverlayPage == IntroOverlayPage.Merken)
            {
                // The button is built with a null last argument.
                TorreviaIconButton adBook = new TorreviaIconButton(AppResourceTexts.spraddfavorit, FontAwesome.FABookmark, "ColorWhite", "ColorSecondary", null);

                // Borrows the font size of a freshly created feed-category label so the sample
                // matches that text size.
                adBook.buttonLabel.FontSize = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie).FontSize;

                vsl.Children.Add(adBook);
            }


            TextLabel lblIntroText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIntroText);
            lblIntroText.Text = content;
            vsl.Children.Add(lblIntroText);

            // Two equal star columns: back on the left, next on the right.
            Grid buttonGrid = new Grid()
            {
                ColumnDefinitions =
                    {
                        new ColumnDefinition{Width = new GridLength(1, GridUnitType.Star)},
                        new ColumnDefinition{Width = new GridLength(1, GridUnitType.Star)},
                    },
                RowDefinitions =
                    {
                        new RowDefinition{Height = GridLength.Star},
                    },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
            };

            // True only on the first step, Feed. That step has no back button, and its next button
            // spans both columns.
            bool fav = eIntroOverlayPage == IntroOverlayPage.Feed;
            if (!fav)
            {
                TorreviaIconButton back = new TorreviaIconButton(AppResourceTexts.lblZurueck, null, "ColorWhite", "ColorSecondary", null);
                back.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
                back.VerticalOptions = LayoutOptions.Center;

                // Rebuilds the previous step in the same layout; from Gemeinde this leads back to
                // Feed, which has no back button of its own.
                back.Tapped += (s, e) => { AddIntro(al, eIntroOverlayPage - 1); };

                buttonGrid.Add(back, 0, 0);
            }

            // The secondary and white colour names are passed in the reverse order from the back
            // button, so next and back get opposite colours.
            TorreviaIconButton weiter = new TorreviaIconButton(lastPage ? AppResourceTexts.lblFertig : AppResourceTexts.lblWeiter, null, "ColorSecondary", "ColorWhite", null);
            weiter.VerticalOptions = LayoutOptions.Center;
            weiter.Tapped += (s, e) => {
                // This checks the same condition that set lastPage, so the button labelled as
                // finishing is also the one that closes.
                if (eIntroOverlayPage == IntroOverlayPage.Profil)
                {
                    CloseIntro(al);
                }
                else
                {
                    // Advances by one enum value and rebuilds; the first thing the next call does
                    // is clear this card.
                    AddIntro(al, eIntroOverlayPage + 1);
                }
                };

            // With no back button, next takes both columns so it is not left in half the width.
            if (fav)
            {
                buttonGrid.Add(weiter, 0, 0);
                Grid.SetColumnSpan(weiter, 2);
            }
            else
            {
                // Otherwise next sits in the right column beside back.
                buttonGrid.Add(weiter, 1, 0);
            }

            vsl.Children.Add(buttonGrid);

            // Proportional position (0.5, 0.5) centres the card, and the -1 width and height let
            // it size to its content instead of a fixed rectangle.
            AbsoluteLayout.SetLayoutBounds(rborder, new Rect(0.5, 0.5, -1, -1));
            AbsoluteLayout.SetLayoutFlags(rborder, AbsoluteLayoutFlags.PositionProportional);

            // The tab copy is added before the card, so where the two overlap in plain child
            // order, the card is drawn on top.
            if (botBarOverlay != null)
            {
                al.Children.Add(botBarOverlay);
            }
            // The card is added last, after any tab copy.
            al.Children.Add(rborder);
        }
    }
}
