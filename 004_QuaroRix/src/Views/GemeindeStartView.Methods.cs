/*
 * Helper methods of the Gemeinde start view. They remove every locally stored record for one
 * favourite, handle back navigation by scrolling to the top, build and tear down the floating
 * copilot button, and build the top bar with its favourites sheet. They also rebuild the image
 * converters and scroll thresholds whenever the layout changes. The favourites sheet ties these
 * together: deleting an entry runs ClearDataBaseForGemeinde on a background task and then
 * ReloadCurrentGemeinde on the main thread. ScrollUp is shared by back handling, switching
 * favourites and ReloadLayout, so the top bar always returns to its unscrolled look.
 */
using DevExpress.Maui.CollectionView;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using QuaroRix;
using Microsoft.Maui.ApplicationModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Events.LoadContentEventArgs;
using static QuaroRix.LayoutSettings;
using QuaroRix.Converters;
using static QuaroRix.App;
using Microsoft.Maui.Layouts;

namespace QuaroRix.Views
{
    public partial class GemeindeStartView : ViewContainer 
    {
        #region Methods
        /// <summary>
        /// Deletes all SQLite data tied to item.Gnr and cancels its push registration. It does
        /// blocking database work, so TopContent calls it from a background task and never from the
        /// UI thread.
        /// </summary>
        void ClearDataBaseForGemeinde(gemeindeFavorite item)
        {
            // The number is copied first because the favourite row itself is deleted halfway
            // through, and every later lookup still needs it.
            int selGnr = item.Gnr;

            // A null result skips both the local tag removal and the server call, so a Gemeinde
            // without stored push tags never contacts the server.
            var pushListOfGemeinde = SqlDatabase.gemeindePushList(selGnr);
            Tools.SetFavorit(selGnr, true);
            if (pushListOfGemeinde != null)
            {
                foreach (var pushTag in pushListOfGemeinde)
                {
                    SqlDatabase.gemeindePushTagDel(pushTag);
                }
                // The server call is fire-and-forget, so it can still be running after this method
                // returns. Blocking on .Result there only stalls the worker thread. Any failure,
                // including one wrapped by .Result, is logged and otherwise ignored, so deletion
                // goes on even when offline.
                _ = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var connection = new Gem2GoHttpConnection(selGnr, (int)App.CurrentLanguage, null, false);
                        // Sending an empty tag list is how the subscriptions are cleared on the
                        // server; the local rows were already removed above.
                        _ = connection.setPush(new List<pushTags>(), false, false, 0).Result;
                    }
                    catch (Exception e)
                    {

                        Data.Logger.Log(e.ToString());
                    }
                });
            }
            // From here on each table is read by Gnr and deleted row by row. A null list simply
            // skips that table, so a Gemeinde with partial data is still cleared.
            SqlDatabase.gemeindeFavoriteDelFavorite(item);

            var kachelList = SqlDatabase.gemeindeKachelGetList(selGnr);
            if (kachelList != null)
            {
                foreach (var kachel in kachelList)
                {
                    SqlDatabase.gemeindeKachelDel(kachel);
                }
            }
            // Both the old and the New tile tables are cleared, since each has its own getter and
            // delete call.
            var kachelListNew = SqlDatabase.gemeindeKachelGetListNew(selGnr);
            if (kachelListNew != null)
            {
                foreach (var kachel in kachelListNew)
                {
                    SqlDatabase.gemeindeKachelDelNew(kachel);
                }
            }

            var konfig = SqlDatabase.gemeindeKonfigGet(selGnr);
            if (konfig != null)
                SqlDatabase.gemeindeKonfigDel(konfig);

            var strassenEntries = SqlDatabase.gemeindeStrassenItemGet(selGnr);
            if (strassenEntries != null)
                foreach (var strassenItem in strassenEntries)
                    SqlDatabase.gemeindeStrassenItemDelete(strassenItem);

            // The house-number setting is set to -1 rather than deleted; the waste settings rows
            // are removed afterwards.
            SqlDatabase.setSetting<int>(selGnr, userSetting.SettingType.MuellkalenderHnr, -1);
            var muellSettings = SqlDatabase.gemeindeMuellSettingList(selGnr);
            if (muellSettings != null)
                foreach (var muellSetting in muellSettings)
                    SqlDatabase.gemeindeMuellSettingDel(muellSetting);

            // Quicklinks are deleted by KachelId plus Gnr, and bookmarks by their two object keys
            // plus Gnr, not by passing the row object.
            var CmsQuicklinkss = SqlDatabase.quicklinkObjektGetList(selGnr);
            if (CmsQuicklinkss != null)
                foreach (var quicklink in CmsQuicklinkss)
                    SqlDatabase.quicklinkObjektDel(quicklink.KachelId, quicklink.Gnr);

            var myBookmarks = SqlDatabase.bookmarkObjektGetList(selGnr);
            if (myBookmarks != null)
                foreach (var bookmark in myBookmarks)
                    SqlDatabase.bookmarkObjektDel(bookmark.onr, bookmark.onrgnr, bookmark.Gnr);
        }

        /// <summary>
        /// Returns true when the back press was used up: a scrolled list is returned to the top
        /// first, and only a second back press at offset 0 returns false so navigation can go on.
        /// </summary>
        public bool CanGoBack()
        {
            if(collectionViewList.scrollPositionY != 0)
            {
                ScrollUp();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Resets the list and the top-bar decorations together, so the bar does not stay coloured,
        /// shadowed or shifted for an offset that no longer exists.
        /// </summary>
        private void ScrollUp()
        {
            collectionViewList.ScrollTo(0);
            collectionViewList.scrollPositionY = 0;
            topBorder.BackgroundColor = Colors.Transparent;
            topBorderShadow.Opacity = 0;
            alTopBar.TranslationY = 0;
        }

        /// <summary>
        /// Shows the copilot button only when the instance config enables both copilot and copilot
        /// chat and the view is not kiosk landscape; otherwise it removes any existing button. It
        /// is idempotent: a non-null copilotBorder means the button is already shown and nothing is
        /// rebuilt.
        /// </summary>
        private void LoadCopilotButton()
        {
            if (Tools.instanceConfig.HasCopilot && Tools.instanceConfig.HasCopilotChat && !LayoutDimensions.Instance.isKioskLandscape)
            {
                if (copilotBorder == null)
                {
                    var innerGridForBorder = new Grid
                    {
                        BackgroundColor = Colors.Transparent,

                    };
                    innerGridForBorder.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                    innerGridForBorder.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                    innerGridForBorder.VerticalOptions = LayoutOptions.Center;
                    innerGridForBorder.HorizontalOptions = LayoutOptions.Center;

                    // imgCopilot is stored in a field because the toggle timer below swaps its
                    // glyph. It falls back to the question glyph when no CopilotIcon is
                    // configured.
                    imgCopilot = new IconImage(!string.IsNullOrEmpty(Tools.instanceConfig.CopilotIcon) ? Tools.instanceConfig.CopilotIcon : FontAwesome.FAMessagesQuestion, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBottomBar, IconImage.TapImageType.KnowledgeBase);
                    var img2GoLogo = new IconImage(!string.IsNullOrEmpty(Tools.instanceConfig.CopilotIcon) ? Tools.instanceConfig.CopilotIcon : FontAwesome.FAMessagesQuestion, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBottomBar, IconImage.TapImageType.KnowledgeBase);
                    AutomationProperties.SetIsInAccessibleTree(imgCopilot, false);


                    // Without a CopilotFoto the button is a shadowed, themed circle around the
                    // icon. With a foto the image is shown alone, with no stroke, radius or
                    // background.
                    if (string.IsNullOrEmpty(Tools.instanceConfig.CopilotFoto))
                    {
                        var shadowInner = new Shadow()
                        {
                            Radius = (float)(14 * LayoutDimensions.Instance.reduzeFaktor),
                            Opacity = 0.2f,
                            Offset = new Point(0, 1)
                        };
                        shadowInner.SetBinding(Shadow.BrushProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorBlack)));

                        copilotBorder = new SelveRo
                        {
                            Shadow = shadowInner,
                            ZIndex = 1000,
                        };
                        copilotBorder.Thickness = 1;
                        copilotBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorOutlineStroke)));
                        copilotBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorWhite)));
                        innerGridForBorder.Add(imgCopilot, 0, 0);
                        copilotBorder.Content = innerGridForBorder;
                        // The button size comes from the icon font. For example, a font size of 20
                        // gives a 40x40 border, and the radius of 20 below turns it into a circle.
                        copilotBorder.HeightRequest = imgCopilot.fIcon.FontSize * 2;
                        copilotBorder.WidthRequest = imgCopilot.fIcon.FontSize * 2;
                        copilotBorder.Radius = copilotBorder.HeightRequest / 2;
                    }
                    else
                    {
                        var shadowInner = new Shadow()
                        {
                            Radius = (float)(14 * LayoutDimensions.Instance.reduzeFaktor),
                            Opacity = 0.2f,
                            Offset = new Point(0, 1)
                        };
                        shadowInner.SetBinding(Shadow.BrushProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorBlack)));

                        copilotBorder = new SelveRo
                        {
                            ZIndex = 1000,
                        };
                        // The foto is requested already resized to the same twice-font-size
                        // square, so the image matches the size of the icon variant.
                        var ccfInner = new CachedImageFF
                        {
                            Aspect = Aspect.AspectFit,
                            WidthRequest = imgCopilot.fIcon.FontSize * 2,
                            HeightRequest = imgCopilot.fIcon.FontSize * 2,
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Center,
                            UrlSource = new ImageSourceValueConverter().getResizedImageUrl(Tools.instanceConfig.CopilotFoto, (int)(imgCopilot.fIcon.FontSize * 2), (int)(imgCopilot.fIcon.FontSize * 2), false),
                        };
                        innerGridForBorder.Add(ccfInner, 0, 0);
                        copilotBorder.Content = innerGridForBorder;
                        copilotBorder.Radius = 0;
                        copilotBorder.Thickness = 0;
                        copilotBorder.BackgroundColor = Colors.Transparent;
                    }
                    SemanticProperties.SetDescription(copilotBorder, AppResourceTexts.lblGem2GoCopilot + AppResourceTexts.sprclicktoopen);
                    TapGestureRecognizer tapGestureHeart = new TapGestureRecognizer();
                    // A tap switches to the generic view with the copilotChat function.
                    tapGestureHeart.Tapped += (s, e) =>
                    {
                        OnSwitchContent(this,
                                   new LoadContentEventArgs()
                                   {
                                       TargetFunktion = Gem2GoFunktion.copilotChat,
                                       Target = SwitchTarget.GenericView,
                                   });
                    };
                    copilotBorder.GestureRecognizers.Add(tapGestureHeart);
                    // Proportional position anchors the button near the bottom edge (0.99). It
                    // sits on the right (0.97) normally and on the left (0.03) in kiosk mode. A
                    // width and height of -1 let the layout size it to its content.
                    AbsoluteLayout.SetLayoutBounds(copilotBorder, new Rect((App.KioskGnr > 0) ? 0.03 : 0.97, 0.99, -1, -1));
                    AbsoluteLayout.SetLayoutFlags(copilotBorder, AbsoluteLayoutFlags.PositionProportional);
                    alRootLayout.Children.Add(copilotBorder);
                    // The glyph animation runs only when neither a foto nor a custom icon is
                    // configured, and the timerCopilot == null check keeps it from being started
                    // twice.
                    if (timerCopilot == null && string.IsNullOrEmpty(Tools.instanceConfig.CopilotFoto) && string.IsNullOrEmpty(Tools.instanceConfig.CopilotIcon))
                    {
                        timerCopilot = Dispatcher.CreateTimer();
                        timerCopilot.Interval = TimeSpan.FromSeconds(15);
                        // Every 15 seconds the glyph flips between the question and headset icons.
                        // It reads the imgCopilot field at tick time, so after ReloadLayout
                        // rebuilds the button, the running timer animates the new icon.
                        timerCopilot.Tick += (s, e) =>
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {

                                try
                                {
                                    // A temporary IconImage is built only to read the font size
                                    // and text for the target glyph, which are then copied onto
                                    // the visible icon. Exceptions here are swallowed, so a failed
                                    // tick leaves the current glyph in place.
                                    IconImage newImg = new IconImage((imgCopilot.fIcon.Text == FontAwesome.FAMessagesQuestion ? FontAwesome.FAUserHeadset : FontAwesome.FAMessagesQuestion), LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBottomBar, IconImage.TapImageType.KnowledgeBase);
                                    imgCopilot.fIcon.FontSize = (int)newImg.fIcon.FontSize;
                                    imgCopilot.fIcon.Text = newImg.fIcon.Text;
                                }
                                catch (Exception ex)
                                {
                                }
                            });
                        };
                        timerCopilot.Start();
                    }
                }
            }
            else if (copilotBorder != null)
            {
                // Turning the feature off removes the button and nulls the field, so a later call
                // rebuilds it from scratch.
                alRootLayout.Children.Remove(copilotBorder);
                copilotBorder = null;
                // The timer is stopped and cleared only while it is running; a stopped timer keeps
                // its reference.
                if (timerCopilot != null && timerCopilot.IsRunning)
                {
                    timerCopilot.Stop();
                    timerCopilot = null;
                }
            }
        }

        /// <summary>
        /// Only in kiosk mode, asks the host to show or hide the accessibility button.
        /// IgnoreUserTapped marks the request as not coming from a user tap.
        /// </summary>
        private void LoadBarrierefreiheitsButton()
        {
            if(App.KioskGnr > 0)
            {
                OnSwitchContent(this,
                        new LoadContentEventArgs()
                        {
                            Target = SwitchTarget.ShowHideBarriereFreiheitsbutton,
                            IgnoreUserTapped = true
                        }
                    );
            }
        }
        

        /// <summary>
        /// Builds the top-bar content as three columns: the Gemeinde dropdown on the left (Auto),
        /// an empty Star column that pushes the logo to the right edge, and the themed logo (Auto).
        /// </summary>
        private Grid TopContent()
        {
            var topContent = new Grid
            {
                BackgroundColor = Colors.Transparent,
                Padding = new Thickness(getLayoutWidth(LayoutWidth.ContentSpacingLeft),0, getLayoutWidth(LayoutWidth.ContentSpacingRight),0),

            };
            topContent.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            topContent.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
            topContent.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            topContent.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Star });
            topContent.VerticalOptions = LayoutOptions.FillAndExpand;
            topContent.HorizontalOptions = LayoutOptions.FillAndExpand;
            AbsoluteLayout.SetLayoutBounds(topContent, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(topContent, AbsoluteLayoutFlags.All);

            // A new dropdown is created on every call, and ReloadLayout calls this each time it
            // runs, so the gesture below is bound to the current instance only.
            gemeindeDropdown = new TorreviaGemeindeDropdown();
            gemeindeDropdown.VerticalOptions = LayoutOptions.Center;
            TapGestureRecognizer tapGestureRecognizerInhalte = new TapGestureRecognizer();
            // Each tap builds a fresh favourites list and add button and shows them in the bottom
            // info sheet.
            tapGestureRecognizerInhalte.Tapped += (s, e) =>
            {
                var favListView = new TorreviaFavoritList();
                // Deleting asks for confirmation first. On Yes, the loading overlay starts, the
                // data is cleared off the UI thread, and then the overlay is closed on the main
                // thread.
                favListView.DeleteItem += (sender, o) =>
                {
                    gemeindeFavorite gemeindeFavorite = (gemeindeFavorite)o.SelectedObject;
                    App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleNote, string.Format(AppResourceTexts.txtdeleteGM, gemeindeFavorite.Name), MessageBoxButtons.Yes | MessageBoxButtons.No, (object buttonSender, App.MessageBoxResult buttonResult) =>
                    {
                        MessageBoxButtons button = buttonResult.ButtonClicked;
                        if (button == MessageBoxButtons.Yes)
                        {
                            App.IsLoading.Invoke(IsLoadingEventType.IsLoadingStart, null);
                            _ = Task.Factory.StartNew(() =>
                        {
                            ClearDataBaseForGemeinde(gemeindeFavorite);
                        }).ContinueWith((result) => MainThread.BeginInvokeOnMainThread(() =>
                        {
                            App.IsLoading.Invoke(IsLoadingEventType.IsLoadingFinish, null);
                            // The loading overlay always finishes, but the start view reloads only
                            // when the clear ran without throwing.
                            if (result.IsCompletedSuccessfully)
                                ReloadCurrentGemeinde();
                        }));
                        }
                    });
                };
  
                // Picking a different Gemeinde makes it current; picking the current one only
                // raises an empty bottom-sheet event.
                favListView.SelectedItem += (sender, o) =>
                {
                    gemeindeFavorite selGemeindeFav = (gemeindeFavorite)o.SelectedObject;

                    // The order matters: LastUsed is stamped, the favourite is made current and
                    // persisted, and then the cached favourites list is reread, so the cache holds
                    // the updated row before the switch starts.
                    if (selGemeindeFav.Gnr != Tools.currentFav.Gnr)
                    {
                        ScrollUp();
                        selGemeindeFav.LastUsed = DateTime.UtcNow;
                        Tools.ChangeCurrentFav(selGemeindeFav);
                        SqlDatabase.gemeindeFavoriteUpdate(selGemeindeFav);
                        Tools.currentFavs = SqlDatabase.gemeindeFavoriteGetList();
                        _ = Task.Factory.StartNew(() =>
                        {
                            // The switch runs on a worker task, so the tap handler returns without
                            // waiting for the Gemeinde to load.
                            OnGemeindeSwitch(Tools.currentFav.Gnr, false, new LoadBottomInfoSheetEventArgs());
                        });
                    }
                    else
                        OnSwitchContent(sender, new LoadBottomInfoSheetEventArgs());

                };

                var mainButtonGrid = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Star }
                };

                var mainRowButtonGrid = new RowDefinitionCollection
                {
                    new RowDefinition { Height = GridLength.Star }
                };

                var buttonContent = new Grid
                {
                    ColumnDefinitions = mainButtonGrid,
                    RowDefinitions = mainRowButtonGrid,
                    ColumnSpacing = getLayoutHeight(LayoutHeight.FeedSpacing12),
                };

                var btnAnlegen = new TorreviaIconButton(AppResourceTexts.txtAddGM, null, null, null, null);
                btnAnlegen.Padding = new Thickness(getLayoutHeight(LayoutHeight.FeedSpacing16), getLayoutHeight(LayoutHeight.FeedSpacing8));
                // The empty bottom-sheet event is raised before the NewGemeinde navigation.
                btnAnlegen.Tapped += (sender, e) =>
                {
                    OnSwitchContent(sender, new LoadBottomInfoSheetEventArgs());
                    OnSwitchContent(sender,
                               new LoadContentEventArgs()
                               {
                                   Target = SwitchTarget.NewGemeinde,
                               }
                        );
                };

                buttonContent.Add(btnAnlegen, 0);
                // The row height is set by hand from its parts. For example, 16 of vertical
                // padding, an inner spacing of 4 (counted twice) and a font size of 16 give 8 + 16
                // + 8 + 16 = 48.
                buttonContent.HeightRequest = 8 + btnAnlegen.Padding.VerticalThickness + 2 * getLayoutHeight(LayoutHeight.ButtonSpacingInnerTopBottom) + getLayoutLabel(LabelLayout.LabelIconButton).FontSize;
                var favListAndButtonContainer = new VerticalStackLayout();
                favListAndButtonContainer.Children.Add(favListView);
                favListAndButtonContainer.Children.Add(buttonContent);
                // DisablePadding lets the favourites list and button span the full width of the
                // sheet.
                OnSwitchContent(null,
                        new LoadBottomInfoSheetEventArgs()
                        {
                            Meldung = "",
                            Content = favListAndButtonContainer,
                            DisablePadding = true,
                        }
                    );
            };
            // In kiosk mode the dropdown gets no tap gesture, so the favourites sheet cannot be
            // opened there.
            if (App.KioskGnr == 0)
                gemeindeDropdown.GestureRecognizers.Add(tapGestureRecognizerInhalte);

            topContent.Add(gemeindeDropdown, 0);
            
            ThemeColor.Instance.LogoStart = null; 
            topContent.Add(ThemeColor.Instance.LogoWithBorder, 2);

            return topContent;
        }

        /// <summary>
        /// Rebuilds everything that depends on the current dimensions: font size, scroll state,
        /// quick links, templates, image converters, top bar and copilot button. It runs after a
        /// layout change.
        /// </summary>
        public void ReloadLayout()
        {
            Tools.currentFav.CustomFontSize = getLayoutLabel(LabelLayout.LabelInstanceHeader).FontSize;

            ScrollUp();

            // The quick links list is detached by clearing every child of its VerticalStackLayout
            // parent, not just the list itself. The field is then nulled so the list is recreated
            // later.
            if (collectionViewQuickLinksStart != null && collectionViewQuickLinksStart.Parent != null && collectionViewQuickLinksStart.Parent.GetType() == typeof(VerticalStackLayout))
            {
                ((VerticalStackLayout)collectionViewQuickLinksStart.Parent).Children.Clear();
                collectionViewQuickLinksStart = null;
            }

            templates.ResetTemplate();

            // Full-width images use the container width minus both side spacings, at a 0.583
            // height ratio. For example, 400 - 16 - 16 = 368 gives a height of (int)214.5 = 214.
            imageSrcConverterFull = new Converters.ImageSourceValueConverter()
            {
                PreferedWidth = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - getLayoutWidth(LayoutWidth.ContentSpacingLeft) - getLayoutWidth(LayoutWidth.ContentSpacingRight)),
                UseCentering = false,
                UsePredefined = true
            };
            imageSrcConverterFull.PreferedHeight = (int)(imageSrcConverterFull.PreferedWidth * 0.583);

            // The header image uses the rounded-up full width at a 1.78 ratio. For example, 400 /
            // 1.78 = 224.7 is truncated to 224.
            imageSrcConverterFullStartseiteBild = new Converters.ImageSourceValueConverter()
            {
                PreferedWidth = (int)Math.Ceiling(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor),
                UseCentering = false,
                UsePredefined = true,
            };
            imageSrcConverterFullStartseiteBild.PreferedHeight = (int)(imageSrcConverterFullStartseiteBild.PreferedWidth / 1.78);

            // Logos are a square of twice the news list font size, and list images a square of 7%
            // of the width (28 at a width of 400).
            imageSrcConverterLogo = new Converters.ImageSourceValueConverter()
            {
                PreferedWidth = (int)(2 * getLayoutLabel(LabelLayout.LabelListNewsGs).FontSize),
                PreferedHeight = (int)(2 * getLayoutLabel(LabelLayout.LabelListNewsGs).FontSize),
                UseCentering = false
            };

            imageSrcConverterList = new Converters.ImageSourceValueConverter()
            {
                PreferedWidth = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.07),
                PreferedHeight = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.07),
                UseCentering = false
            };


            if (alTopBar != null)
            {
                alTopBar.WidthRequest = alTopBar.MinimumWidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;
                alTopBar.HeightRequest = alTopBar.MinimumHeightRequest = getLayoutHeight(LayoutHeight.TopBar);
                alTopBar.TranslationY = 0;
                // The top content is rebuilt with the new paddings and sizes, and the bar is reset
                // to the unscrolled state, like ScrollUp but without scrolling the list.
                topBorder.Content = TopContent();
                collectionViewList.scrollPositionY = 0;
                topBorder.BackgroundColor = Colors.Transparent;
                topBorderShadow.Opacity = 0;
            }
            

            // Scroll thresholds are taken from the header image height. With a height of 224 and a
            // top bar of 56: transparentRegion = 224 - 112 = 112, transparentRegionFull = 224, and
            // transparentRegionWetter = 224 - 54 = 170.
            transparentRegion = imageSrcConverterFullStartseiteBild.PreferedHeight - alTopBar.HeightRequest * 2;
            transparentRegionFull = imageSrcConverterFullStartseiteBild.PreferedHeight;
            transparentRegionWetter = imageSrcConverterFullStartseiteBild.PreferedHeight - (alTopBar.HeightRequest - 2);
            alTopBar.IsVisible = true;

            // The copilot button is rebuilt only in portrait and only if it already existed.
            // Nulling the field first is what makes LoadCopilotButton create it again with the new
            // sizes.
            if (!LayoutDimensions.Instance.isLandscape)
            {
                if (copilotBorder != null)
                {
                    alRootLayout.Children.Remove(copilotBorder);
                    copilotBorder = null;
                    LoadCopilotButton();
                    
                }
                LoadBarrierefreiheitsButton();
            }

            ThemeColor.Instance.LogoFeed = null; 
        }

        private int GetCmsQuicklinksCount()
        {
            var items = Tools.instanceMenuItems;
            // Counts menu items flagged IsQuickLink, or 0 when the menu list is null.
            return items?.Count(m => m.IsQuickLink) ?? 0;
        }

        /// <summary>
        /// Maps the count to a cap of 2 or 3 when exactly that many exist. Any other count gives 4;
        /// for example, 0, 1 and 7 all return 4.
        /// </summary>
        private int GetMaxQuicklinksToSave()
        {
            return GetCmsQuicklinksCount() switch
            {
                2 => 2,
                3 => 3,
                _ => 4
            };
        }

        
        /// <summary>
        /// Reloads the start view by running the Gemeinde switch again for the current favourite's
        /// Gnr.
        /// </summary>
        private void ReloadCurrentGemeinde()
        {
            OnGemeindeSwitch(Tools.currentFav.Gnr, false, new LoadBottomInfoSheetEventArgs());
        }
        #endregion
    }
}
