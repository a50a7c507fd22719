/*
 * Builds parts of the start page: a weather badge and a language badge placed near the bottom
 * right of an absolute layout, a horizontal tab header template, and the template selector for the
 * start page list. Weather and Gewinnspiel data are fetched on background tasks. Weather values go
 * into shared config properties that the badge binds to. Gewinnspiel entries are posted to the
 * main thread and inserted into the start page collections. Quick links come from stored entries
 * first, then are filled up from the menu items. Badge taps navigate through OnSwitchContent, with
 * event arguments that name the target.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Storage;
using Application = Microsoft.Maui.Controls.Application;
using Color = Microsoft.Maui.Graphics.Color;
using FontAttributes = Microsoft.Maui.Controls.FontAttributes;
using Grid = Microsoft.Maui.Controls.Grid;
using GridLength = Microsoft.Maui.GridLength;
using GridUnitType = Microsoft.Maui.GridUnitType;
using Image = Microsoft.Maui.Controls.Image;
using Label = Microsoft.Maui.Controls.Label;
using LayoutOptions = Microsoft.Maui.Controls.LayoutOptions;
using Span = Microsoft.Maui.Controls.Span;
using TapGestureRecognizer = Microsoft.Maui.Controls.TapGestureRecognizer;
using TextAlignment = Microsoft.Maui.TextAlignment;
using Thickness = Microsoft.Maui.Thickness;
using View = Microsoft.Maui.Controls.View;
using VisualElement = Microsoft.Maui.Controls.VisualElement;

namespace QuaroRix.Views;

public partial class GemeindeStartView : ViewContainer
{
    SelveRo WeatherStartseiteLayout()
    {
        // The badge starts fully transparent (Opacity 0) and only becomes visible once the
        // temperature label receives non-empty text, so an empty badge is never shown while data
        // is loading.
        var borderWetter = new SelveRo();
        borderWetter.Opacity = 0;
        borderWetter.Radius = 8 * LayoutDimensions.Instance.reduzeFaktor;
        borderWetter.Thickness = 1;
        borderWetter.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorOutlineStroke)));
        borderWetter.VerticalOptions = LayoutOptions.Center;
        // Thickness(h, v) form: FeedSpacing12 goes to left and right, FeedSpacing8 to top and
        // bottom.
        borderWetter.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
        borderWetter.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
        // Right margin matches the content's right spacing plus one unit.
        borderWetter.Margin = new Thickness(0, 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) + 1, 0);

        // Two auto-sized columns keep the icon and temperature side by side at their natural
        // widths, and the border shrinks to fit them.
        var grid = new Grid
        {
            ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
            ColumnDefinitions = new ColumnDefinitionCollection()
            {
                new ()
                {
                    Width = GridLength.Auto,
                },
                new()
                {
                    Width = GridLength.Auto
                }
            },
            RowDefinitions = new RowDefinitionCollection
            {
                new ()
                {
                    Height = GridLength.Star
                }
            }
        };

        // Binding paths are given by name only, so they resolve against whatever BindingContext
        // this label inherits, not directly against Tools.instanceConfig.
        var wetterIcon = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelGemeindeStartWetter, setVisibility: false);
        wetterIcon.CustomFont = TextLabel.FontStyle.FontAwesomeRegular;
        wetterIcon.SetBinding(Label.TextProperty, nameof(Tools.instanceConfig.WetterIcon));
        // Icon and temperature labels are hidden from the accessibility tree, so a screen reader
        // announces only the border's description.
        wetterIcon.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
        grid.Add(wetterIcon, 0, 0);

        var lblWetter = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelGemeindeStartWetter, setVisibility: false);
        // The fade-in is triggered from the text change itself, so it runs whenever the bound
        // temperature turns non-empty, including later refreshes; clearing the text does not fade
        // the badge out again.
        lblWetter.PropertyChanged += (sender, ev) =>
        {
            if (ev.PropertyName == Label.TextProperty.PropertyName && !string.IsNullOrEmpty(lblWetter.Text))
            {
                if (App.IsAnimationEnabled())
                {
                    _ = borderWetter.FadeTo(1, 250);
                }
                else
                {
                    borderWetter.Opacity = 1;
                }
            }
        };
        lblWetter.SetBinding(Label.TextProperty, nameof(Tools.instanceConfig.WetterTemp));
        lblWetter.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
        grid.Add(lblWetter, 1, 0);

        borderWetter.Content = grid;
        // With PositionProportional, x = 1 pins the badge to the right edge and y = 0.96 places it
        // near the bottom; width and height of -1 let the layout auto-size it.
        AbsoluteLayout.SetLayoutBounds(borderWetter, new Rect(1, 0.96, -1, -1));
        AbsoluteLayout.SetLayoutFlags(borderWetter, AbsoluteLayoutFlags.PositionProportional);
        var wgr = new TapGestureRecognizer();
        wgr.Tapped += (s, e) =>
        {
            // A tap opens the generic view with the weather function as its target.
            OnSwitchContent(s, new LoadContentEventArgs()
            {
                Target = LoadContentEventArgs.SwitchTarget.GenericView,
                TargetFunktion = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.wetter,
            });
        };
        borderWetter.GestureRecognizers.Add(wgr);
        // Visibility is bound to HasWetter independently of the opacity fade, so both must allow
        // it for the badge to be seen.
        borderWetter.SetBinding(VisualElement.IsVisibleProperty, nameof(Tools.instanceConfig.HasWetter));
        borderWetter.SetValue(SemanticProperties.DescriptionProperty, AppResourceTexts.lblAktuellesWetter + lblWetter.Text + AppResourceTexts.lblSchaltfläche);
        return borderWetter;
    }

    /// <summary>
    /// Builds the language badge: an image inside a bordered frame at the same proportional
    /// position as the weather badge. Tapping it opens a bottom sheet that lists the selectable
    /// languages.
    /// </summary>
    SelveRo LanguageStartseiteLayout()
    {
        var borderLanguage = new SelveRo
        {
            Radius = 8 * LayoutDimensions.Instance.reduzeFaktor,
            Thickness = 1,
        };
        borderLanguage.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorOutlineStroke)));
        borderLanguage.VerticalOptions = LayoutOptions.Center;
        borderLanguage.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4), 0);
        borderLanguage.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
        borderLanguage.Margin = new Thickness(0, 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) + 1, 0);
        var langImage = new CachedImageFF();
        langImage.Source = "langswitch.png";
        // The image is a square half the top bar height, truncated to an integer.
        langImage.WidthRequest = langImage.HeightRequest = (int)(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) / 2);
        borderLanguage.Content = langImage;
        AbsoluteLayout.SetLayoutBounds(borderLanguage, new Rect(1, 0.96, -1, -1));
        AbsoluteLayout.SetLayoutFlags(borderLanguage, AbsoluteLayoutFlags.PositionProportional);
        var recognizer = new TapGestureRecognizer();
        recognizer.Tapped += (s, e) =>
        {
            // Finds the list index of the stored language, with -1 when none is saved. Example: a
            // stored value of 3 skips "Deutsch" (1), so SelectedIdx is 1, then matches "Italiano",
            // and index 1 is preselected. A stored value of -1 never matches, so SelectedIdx
            // reaches 2 and is reset to 0 below.
            int SelectedIdx = 0;
            bool found = false;
            int currentLang = SqlDatabase.getSetting<int>(0, userSetting.SettingType.Language, -1);
            List<TorreviaFilterObj> Sprachen = new List<TorreviaFilterObj>();
            // The dictionary values are the numeric language codes that are later parsed into
            // App.Language. Insertion order defines the list order.
            Dictionary<string, double> groups = new()
            {
                { "🇩🇪 Deutsch", 1 },
                { "🇮🇹 Italiano", 3 },
            };
            foreach (var g in groups)
            {
                if (!found && g.Value != currentLang)
                    SelectedIdx++;
                else
                    found = true;

                Sprachen.Add(new TorreviaFilterObj { Value = g.Value, Text = g.Key });
            }

            if (!found)
                SelectedIdx = 0;

            Sprachen[SelectedIdx].IsSelected = true;

            var filter = new TorreviaCollectionView()
            {
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical),
                BackgroundColor = Colors.Transparent,
                HorizontalOptions = LayoutOptions.Center,
            };
            // The source list is built fresh on every tap, so selection state never carries over
            // between openings of the sheet.
            filter.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = Sprachen, Mode = BindingMode.TwoWay });
            filter.SelectionChanged += (m, n) =>
            {
                // The null check matters because SelectedItem is reset to null further down, which
                // raises SelectionChanged again.
                if (filter.SelectedItem != null)
                {
                    // Only one entry stays marked: all flags are cleared before the chosen one is
                    // set.
                    Sprachen.ForEach(f =>
                    {
                        f.IsSelected = false;
                    });

                    var selItem = (TorreviaFilterObj)filter.SelectedItem;

                    ((TorreviaFilterObj)filter.SelectedItem).IsSelected = true;
                    // Clearing the selection lets the same entry be picked again on a later tap.
                    filter.SelectedItem = null;

                    // Raises a sheet event with no message or content after a choice is made.
                    OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs());

                    bool isLanguageChanged = false;
                    currentLang = selItem.ValueAsInt;
                    // Enum.TryParse on the numeric string accepts any integer, whether or not
                    // App.Language defines it. The language changes only when the parsed value
                    // differs from the current one.
                    if (Enum.TryParse(currentLang.ToString(), out App.Language setLang) && setLang != App.CurrentLanguage)
                    {
                        App.ChangeLanguage.Invoke(setLang);
                        isLanguageChanged = true;
                    }

                    // The ChangeLanguage navigation is sent only after an actual change, so
                    // picking the active language just closes the sheet.
                    if (isLanguageChanged)
                    {
                        OnSwitchContent(this, new LoadContentEventArgs()
                        {
                            Target = LoadContentEventArgs.SwitchTarget.ChangeLanguage
                        });
                    }
                }
            };
            var itemTemplate = new TorreviaTemplates();
            filter.ItemTemplate = itemTemplate.FilterTemplate();
            OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs()
            {
                Meldung = AppResourceTexts.lblSprachenVerw,
                Content = filter,
            });
        };
        borderLanguage.GestureRecognizers.Add(recognizer);
        borderLanguage.SetValue(SemanticProperties.DescriptionProperty, AppResourceTexts.sprlangchange + " " + AppResourceTexts.lblSchaltfläche);
        return borderLanguage;
    }

    /// <summary>
    /// Each realization of the template creates its own horizontal scroll view. The inner stack is
    /// bound to the shared feedFilterItems, so tabs added later appear in every header instance.
    /// </summary>
    DataTemplate TabHeaderTemplate()
    {
        return new DataTemplate(() =>
        {
            var scroll = new ScrollView
            {
                Orientation = ScrollOrientation.Horizontal,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
            };

            Task.Factory.StartNew(async () =>
            {
                await Task.Delay(150);
            });

            var tabSpace = new HorizontalStackLayout
            {
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16))
            };
            BindableLayout.SetItemsSource(tabSpace, feedFilterItems);
            // TabTemplate(true) supplies how each filter tab is drawn.
            BindableLayout.SetItemTemplate(tabSpace, templates.TabTemplate(true));

            scroll.Content = tabSpace;

            return scroll;
        });
    }

    /// <summary>
    /// Always returns zero, so no extra space is reserved below the list.
    /// </summary>
    public double GetBottomSpacerSize()
    {
        return 0;
    }

    /// <summary>
    /// Fetches the start page weather on a background task and writes the first result into the
    /// shared config. Bound labels then update, and the badge fades in.
    /// </summary>
    void LoadWetter(Gem2GoHttpConnection connection)
    {
        Task.Run(async () =>
        {
            var result = await connection.getDataList<jsonWetterInfo>("wetterstartseite").ConfigureAwait(false);
            if (result != null && result.Any())
            {
                // An empty icon character leaves the previous icon in place instead of clearing
                // it.
                if (!string.IsNullOrEmpty(result[0].fontChar))
                {
                    Tools.instanceConfig.WetterIcon = result[0].fontChar;
                }
                // Example: a tempmaxc of 21 produces the text "21°".
                Tools.instanceConfig.WetterTemp = result[0].tempmaxc.ToString() + "°";
            }
            else
            {
                // An empty or null result clears both values, so the temperature text is empty and
                // the fade-in is not triggered.
                Tools.instanceConfig.WetterIcon = "";
                Tools.instanceConfig.WetterTemp = "";
            }
        });
    }

    /// <summary>
    /// Loads the Gewinnspiel list in the background, converts entries into feed items, and inserts
    /// those for the current Gnr into the start page lists on the main thread.
    /// </summary>
    void LoadGewinnspiel(Gem2GoHttpConnection connection)
    {
        _ = Task.Run(async () =>
        {
            // The setting holds semicolon-separated onr values. An empty setting yields one empty
            // string, which no real onr should match.
            var gewinnspielIds = SqlDatabase.getSetting<string>(0, userSetting.SettingType.AppGewinnspiel, "").Split(';');
            var wt = await connection.getDataList<jsonAppGewinnspiel>("getappgewinnspiellist").ConfigureAwait(false);
            if (wt != null && wt.Any())
            {
                // Newest entries are added first. An entry is skipped if its onr is in the stored
                // list or if an item with the same onr and Gnr is already in
                // Tools.FeedGewinnspiele, so repeated loads do not duplicate feed items.
                foreach (var gewinnspiel in wt.OrderByDescending(o => o.datum))
                {
                    if (!gewinnspielIds.Any(a => a == gewinnspiel.onr) && !Tools.FeedGewinnspiele.Any(a => a.onrAsInt == gewinnspiel.onrAsInt && a.onrGnrAsInt == gewinnspiel.onrGnrAsInt))
                    {
                        var fGewinnspiel = new feedItem
                        {
                            onr = gewinnspiel.onr,
                            Gnr = gewinnspiel.onrGnrAsInt,
                            onrgnr = gewinnspiel.onrgnr,
                            P = "GEM2GO",
                            Bezeichnung = gewinnspiel.bez,
                            Text = gewinnspiel.vorschautext,
                            Img = gewinnspiel.foto,
                            KachelName = "Gewinnspiel",
                            KategorieText = "Gewinnspiel",
                            IsBusy = false,
                            Ot = "FEEDGEWINNSPIEL",
                            KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gewinnspielfeed,
                            Kid = 9999,
                            AenderungsDatum = gewinnspiel.datum,
                            HasActionBar = false,
                            HasReminder = false,
                            HasQuickLink = false
                        };

                        // The display date is derived from the same change date that was assigned
                        // above.
                        fGewinnspiel.SetFormattedDate(fGewinnspiel.AenderungsDatum);
                        Tools.FeedGewinnspiele.Add(fGewinnspiel);
                    }
                }

                var showFeedKategorieName = true;
                // Only feed items of the current Gnr are inserted. The list is walked in reverse,
                // and only the first iteration requests a category name, so one tab at most is
                // added per run.
                foreach (var gewinnspiel in Tools.FeedGewinnspiele.Where(w => w.onrGnrAsInt == Tools.instanceConfig.Gnr).Reverse())
                {
                    var feedName = showFeedKategorieName ? Tools.GetFeedKategorieName(gewinnspiel.Kid) : null;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(feedName))
                            {
                                var tabItem = new groupTabItem(feedName, null, gewinnspiel.Kid, true)
                                {
                                    TextColor = ThemeColor.Instance.ColorBody1Dark,
                                    EnableColor = Colors.Transparent
                                };

                                // A tab is appended only when filter tabs already exist, so a
                                // Gewinnspiel never creates the tab row on its own.
                                if (feedFilterItems.Count > 0)
                                {
                                    feedFilterItems.Add(tabItem);
                                }
                            }

                            // Counts exact feedItem instances; subclasses and footer items are not
                            // included.
                            var feedItems = StartseiteItems.Count(w => w.GetType() == typeof(feedItem));
                            if (feedItems >= 2)
                            {
                                startseitenListItems.Insert(1, gewinnspiel);
                                // The index equals the number of entries that are neither footer
                                // nor feedItem, plus one. Example: header, quick links and tab row
                                // (3) followed by 4 feed items and a footer gives 7 - 4 + 1 = 4,
                                // which is the slot after the first feed item.
                                StartseiteItems.Insert(StartseiteItems.Count(w => w.GetType() != typeof(footerItem)) - feedItems + 1, gewinnspiel);
                            }
                            else
                            {
                                startseitenListItems.Insert(0, gewinnspiel);
                                // With fewer than two feed items, the entry goes directly after
                                // all non-feed, non-footer entries.
                                StartseiteItems.Insert(StartseiteItems.Count(w => w.GetType() != typeof(footerItem)) - feedItems, gewinnspiel);
                            }
                        }
                        catch (Exception ex)
                        {
                            // An insertion failure is only written to debug output, so one bad
                            // entry does not stop the rest of the queued insertions.
                            Debug.WriteLine(ex.Message);
                        }
                    });

                    // Later iterations pass a null name, so they add no tab.
                    showFeedKategorieName = false;
                }
            }
        });
    }

    /// <summary>
    /// Rebuilds the list's template selector from fresh templates and assigns it to the collection
    /// view, which makes its items render with the new templates. Header, quick link, calendar and
    /// tab templates come from this view; the rest come from the shared templates object.
    /// </summary>
    public void ResetTemplate()
    {
        var dataTemplateSelector = new StartseiteDataTemplateSelector();
        dataTemplateSelector.StartseiteHeaderTemplate = StartseiteHeaderBildTemplate();
        dataTemplateSelector.LandscapeStoererTemplate = templates.LandscapeTemplateStoererFeed();
        dataTemplateSelector.LandscapeTemplate = templates.LandscapeTemplateFeed();
        dataTemplateSelector.LandscapeTemplateNewsadoo = templates.LandscapeTemplateFeed(false, true);
        dataTemplateSelector.LandscapeWithDateTemplate = templates.LandscapeTemplateFeedWithDate();
        dataTemplateSelector.PortraitTemplate = templates.PortraitTemplateFeed();
        dataTemplateSelector.PortraitWithDateTemplate = templates.PortraitTemplateFeedWithDate();
        dataTemplateSelector.SquareTemplate = templates.SquareTemplateFeed();
        dataTemplateSelector.SquareWithDateTemplate = templates.SquareTemplateFeedWithDate();
        dataTemplateSelector.LandscapeDokumentTemplate = templates.LandscapeDokumentTemplateFeed();
        // The same header builder serves two roles: false gives the quick link template, true the
        // calendar template.
        dataTemplateSelector.QuickLinkTemplate = StartseiteHeaderTemplate(false);
        dataTemplateSelector.KalenderTemplate = StartseiteHeaderTemplate(true);
        dataTemplateSelector.PortraitTemplateBorder = templates.PortraitTemplateFeed(true);
        dataTemplateSelector.LandscapeDokumentTemplateBorder = templates.LandscapeDokumentTemplateFeed(true);
        dataTemplateSelector.SquareTemplateWithBorder = templates.SquareTemplateFeed(true);
        dataTemplateSelector.TabTemplate = TabHeaderTemplate();
        dataTemplateSelector.FooterTemplate = templates.NoFeedEntryTemplate();
        collectionViewList.ItemTemplate = dataTemplateSelector;
    }

    /// <summary>
    /// Fills the top quick links up to the maximum count. Stored quick links come first, in their
    /// saved Position order, then menu items are added until the limit is reached.
    /// </summary>
    void InitQuickLinks(bool fromCache)
    {
        topQuickLinks.Clear();

        if (fromCache)
        {
            // When fromCache is false, the storedQuicklinks already held in the field are used
            // unchanged.
            storedQuicklinks = SqlDatabase.quicklinkObjektGetList(connection.Gnr);
        }

        var menuItemCount = GetMaxQuicklinksToSave();
        if (storedQuicklinks != null)
        {
            foreach (var quicklink in storedQuicklinks.OrderBy(o => o.Position))
            {
                if (topQuickLinks.Count >= menuItemCount)
                {
                    break;
                }

                // Stored entries only count if a menu item with the same KachelId still exists.
                // The duplicate check keeps each tile at most once.
                var mi = Tools.instanceMenuItems.FirstOrDefault(f => f.KachelId == quicklink.KachelId);
                if (mi != null && !topQuickLinks.Any(t => t.KachelId == mi.KachelId))
                {
                    topQuickLinks.Add(mi);
                }
            }
        }

        if (topQuickLinks.Count < menuItemCount)
        {
            // Menu items flagged as quick links sort first, in QuickLinkReihung order. Example: a
            // maximum of 4 with 2 valid stored links adds the first 2 menu items not already
            // chosen.
            foreach (var mi in Tools.instanceMenuItems.OrderByDescending(o => o.IsQuickLink).ThenBy(o => o.QuickLinkReihung))
            {
                if (topQuickLinks.Count >= menuItemCount)
                {
                    break;
                }

                if (!topQuickLinks.Any(t => t.KachelId == mi.KachelId))
                {
                    topQuickLinks.Add(mi);
                }
            }
        }

        // The bound collection is replaced in a single range operation after the selection is
        // complete.
        QuicklinksStartSeiteItems.ReplaceRange(topQuickLinks);
    }
}
