/*
 * Builds the detail page for one news entry and routes taps on its links to other views. It
 * fetches the entry, switching to the rss function for RSS-flagged items, and may also fetch a
 * company linked through gsonr. It then adds the file action, company card, header and action
 * grid. If the entry's external link matches one of two campaign path fragments, the page content
 * is replaced by a web view of that link and loading stops there. Otherwise the body is HTML built
 * from preview text, news text and link paragraphs. View and outgoing-link tracking run on
 * background tasks that log any exception.
 */
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static QuaroRix.Events.LoadContentEventArgs;
using static QuaroRix.Views.MasterDetailView;
using static Microsoft.Maui.GridLength;

namespace QuaroRix.Views;

public class newsDetailView : MasterDetailView
{
    /// <summary>
    /// Company linked to the news entry. It stays null when the entry has no gsonr or the company
    /// lookup does not return exactly one row, and then no company card is shown.
    /// </summary>
    gelbeseiteItem gsItemData = null;

    public newsDetailView() : base(false, "News", true)
    {

    }

    /// <summary>
    /// Sharing is offered unconditionally, before or after data has loaded.
    /// </summary>
    public override bool CanShare()
    {
        return true;
    }

    /// <summary>
    /// Each server request blocks on Result, so every step below runs only after its data has
    /// arrived.
    /// </summary>
    protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
    {
        Gem2GoHttpConnection.Gem2GoFunktion funktion = data.Funktion;
        // RSS items are requested through the rss function instead of data.Funktion. The
        // overridden value also decides the tracking endpoint and whether the full-article link is
        // appended.
        if (data.SourceItem != null && data.SourceItem is newsItem && (data.SourceItem as newsItem).IsRss == 1)
        {
            funktion = Gem2GoHttpConnection.Gem2GoFunktion.rss;
        }

        // Identifies the entry by its object number and its group number, both sent as text.
        KeyValuePair<string, string>[] additionalQueryWerte = new[]
        {
            new KeyValuePair<string, string>("detailonr",  data.DetailOnr.ToString()),
            new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()),

        };

        // bonusweltnews is requested under the function name "news"; every other function is sent
        // under its enum name.
        List<jsonNewsListItem> tmpItems = connection.getDataList<jsonNewsListItem>(funktion == Gem2GoHttpConnection.Gem2GoFunktion.bonusweltnews ? "news" : funktion.ToString(), additionalQueryWerte).Result;

        // A null list, an empty list or more than one row leaves the view without any content.
        if (tmpItems != null && tmpItems.Count == 1)
        {
            // A positive gsonr links the entry to a company. The query is rebuilt with gsonr as
            // detailonr but keeps the original group number.
            if (tmpItems[0].gsonr > 0)
            {
                additionalQueryWerte = new[]
                {
                    new KeyValuePair<string, string>("detailonr",  tmpItems[0].gsonr.ToString()),
                    new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()),
                };
                // The company is read from the "bonusweltunternehmen" function and is used only if
                // exactly one row comes back.
                List<jsonGelbeSeiteListItem> tmpGsItem = connection.getDataList<jsonGelbeSeiteListItem>("bonusweltunternehmen", additionalQueryWerte).Result;
                if (tmpGsItem != null && tmpGsItem.Count == 1)
                {
                    gsItemData = new gelbeseiteItem();
                    gsItemData.loadFromJson(connection.Gnr, false, tmpGsItem[0]);
                }
            }

            newsItem tmpItemData = new newsItem();
            tmpItemData.loadFromJson(connection.Gnr, false, tmpItems[0]);

            // The file action is added only when the entry has an attachment URL. Its target
            // function is news even when the entry itself was loaded through rss.
            if (!string.IsNullOrEmpty(tmpItemData.Datei))
            {
                base.addActionBarItem(ActionType.File,
                    new FileData
                    {
                        FileUrl = tmpItemData.Datei,
                        FileSize = tmpItemData.DateiSize,
                        FileBez = tmpItemData.DateiBez,
                        FileExtension = tmpItemData.DateiExtension,
                        SenderItem = tmpItemData,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.news
                    },
                    AppResourceTexts.lblFile);
            }

            if (gsItemData != null)
            {
                // The company card is wrapped in a StackLayout and added as a content container
                // before the header elements are loaded.
                var content = new StackLayout();
                var grid = GetUnternehmen(gsItemData);
                var tapGestureRecognizer = new TapGestureRecognizer();
                // The handler reads the gsItemData field when the tap happens and opens the
                // generic view for the gelbeseite function with that company as its source.
                tapGestureRecognizer.Tapped += (s, e) =>
                {
                    base.OnSwitchContent(s, new LoadContentEventArgs
                    {
                        Target = SwitchTarget.GenericView,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite,
                        SourceItemData = gsItemData
                    });
                };

                grid.GestureRecognizers.Add(tapGestureRecognizer);
                content.Children.Add(grid);

                addContainer(MasterDetailView.ContainerType.Content, content);
            }

            // The last argument is true only when the action bar is still empty here, for example
            // when no file action was added above.
            LoadStartElements(
                tmpItemData.BildUrl,
                tmpItemData.Title,
                null,
                !hasActionBarItems());

            addActionsGrid();

            // This flag is set to true only inside the campaign-link branch.
            bool blnLoadExternalLink = false;
            string htmlTextToLoad = "";

            if (!String.IsNullOrEmpty(tmpItemData.ExternalLink))
            {
                // Only links containing one of the two campaign path fragments are shown in place
                // of the page. Any other external link becomes a link paragraph in the HTML body.
                if (tmpItemData.ExternalLink.Contains("campaigns.portal-one.example/kampagne/") || tmpItemData.ExternalLink.Contains("campaigns.portal-two.example/kampagne/"))
                {

                    blnLoadExternalLink = true;

                    // Android uses the plain WebView; other platforms use TorreviaWebView with its
                    // own navigation callback.
                    if (DeviceInfo.Platform == DevicePlatform.Android)
                    {

                        WebView wv = new WebView();
                        wv.VerticalOptions = LayoutOptions.FillAndExpand;
                        wv.HorizontalOptions = LayoutOptions.FillAndExpand;

                        // The web view loads the external link directly as its source.
                        wv.Source = tmpItemData.ExternalLink;

                        base.Content = wv;

                        // Every well-formed absolute URL is cancelled and handed to the app. A URL
                        // on the same host as the external link opens the internal htmlView, and
                        // any other URL opens as a web action. For example, with the external link
                        // on host A, a link to A/x opens htmlView, while a link to B/y opens as a
                        // web action.
                        wv.Navigating += (object sender, WebNavigatingEventArgs ev) =>
                        {
                            if (Uri.IsWellFormedUriString(ev.Url, UriKind.Absolute))
                            {
                                if (new Uri(ev.Url).Host == new Uri(tmpItemData.ExternalLink).Host)
                                {
                                    OnSwitchContent(this, new LoadContentEventArgs
                                    {
                                        Target = SwitchTarget.GenericView,
                                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.htmlView,
                                        SourceItemData = new htmlLinkItem
                                        {
                                            Url = ev.Url
                                        }
                                    });
                                }
                                else if (new Uri(ev.Url).IsAbsoluteUri)
                                {
                                    OnSwitchContent(this, new ActionLoadEventArgs
                                    {
                                        TypeOfAction = ActionType.Web,
                                        ActionValue = ev.Url
                                    });
                                }

                                // Cancellation applies only to well-formed absolute URLs; any
                                // other navigation is left untouched.
                                ev.Cancel = true;
                            }
                        };
                    }
                    else
                    {
                        Logger.Log("htmlDetailView: Load WebView");
                        // Non-Android platforms use TorreviaWebView. IsDirectSource makes it show
                        // the link itself rather than an HTML body.
                        TorreviaWebView viewMain = new TorreviaWebView(false, false, true, null)
                        {
                            AllowLinkKlick = true,
                            NoWebViewResize = true,
                            NoBounces = true,
                            LoadMetaData = true,
                            IsDirectSource = true
                        };

                        viewMain.VerticalOptions = LayoutOptions.FillAndExpand;
                        viewMain.HorizontalOptions = LayoutOptions.FillAndExpand;


                        base.Content = viewMain;


                        // Returns false for a null URI, for one fixed route-planner URL prefix and
                        // for about:blank. Every other URI returns true, and absolute URIs also
                        // switch content.
                        viewMain.OnNavigateTo += (s, u) =>
                        {
                            if (u == null || (u.OriginalString != null && u.OriginalString.StartsWith("https://wegfinder.at/route/from")))
                            {
                                return false;
                            }

                            // Links on the external link's own host open in htmlView and are not
                            // tracked as outgoing. Links on other absolute hosts are tracked and
                            // then opened as web actions.
                            if (u.IsAbsoluteUri && u.Host == new Uri(tmpItemData.ExternalLink).Host)
                            {
                                OnSwitchContent(this, new LoadContentEventArgs
                                {
                                    Target = SwitchTarget.GenericView,
                                    TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.htmlView,
                                    SourceItemData = new htmlLinkItem
                                    {
                                        Url = u.OriginalString
                                    }
                                });

                                return true;
                            }
                            else if (u.ToString().StartsWith("about:blank"))
                            {
                                return false;
                            }
                            else if (u.IsAbsoluteUri)
                            {
                                TrackOutgoingUrl(tmpItemData.Extrapiwikid, u.OriginalString.ToString());

                                OnSwitchContent(this, new ActionLoadEventArgs
                                {
                                    TypeOfAction = ActionType.Web,
                                    ActionValue = u.OriginalString
                                });

                                return true;
                            }

                            // A relative URI that is not about:blank returns true without any
                            // content switch.
                            return true;
                        };


                        // The source is set only after the callback is attached, so the callback
                        // is already in place for the first navigation.
                        viewMain.Source = tmpItemData.ExternalLink;
                    }

                    // Tracking
                    if (tmpItemData.Extrapiwikid > 0)
                    {
                        // Records the view without waiting for the result. The endpoint is
                        // "v1?view=" plus the function name plus getUrlParameter(); for rss it
                        // starts with "v1?view=rss". The properties are the object type name with
                        // " Ansicht", the designation, and the place name with " GEM2GO".
                        new TaskFactory().StartNew(() =>
                        {
                            try
                            {
                                if (Tools.piwikTracker != null)
                                {
                                    // API-Aufruf
                                    string endpoint = "v1?view=" + funktion.ToString() + this.getUrlParameter();

                                    // Action
                                    List<string> properties = new List<string>
                                        {
                                            tmpItemData.Objekttypbez + " Ansicht",
                                            tmpItemData.Bezeichnung,
                                            tmpItemData.Piwikortname + " GEM2GO",
                                        };

                                    Tools.piwikTracker.trackExtraAction(
                                        tmpItemData.Extrapiwikid,
                                        endpoint,
                                        properties);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log("Tracking not successful: " + ex.ToString());
                            }
                        });
                    }

                    // Returning here skips the HTML body, the second tracking block and the
                    // external-link action below, so the view is tracked only once.
                    return;
                }
                else
                {
                    // For non-campaign links, NewsText is ignored. The body is the preview text
                    // (when not blank) followed by a paragraph linking to the external URL,
                    // labelled lblopenexternalinfo.
                    if (!String.IsNullOrWhiteSpace(tmpItemData.VorschauText))
                    {
                        htmlTextToLoad = tmpItemData.VorschauText;
                    }
                    htmlTextToLoad = htmlTextToLoad + "<p><a href='" + tmpItemData.ExternalLink + "'>" + AppResourceTexts.lblopenexternalinfo + "</a></p>";
                }
            }
            else if (!String.IsNullOrEmpty(tmpItemData.NewsText))
            {
                // NewsText is used only when the entry has no external link at all.
                htmlTextToLoad = tmpItemData.NewsText;
            }

            // add full article link if news detail load not from own API
            if (funktion == Gem2GoHttpConnection.Gem2GoFunktion.rss && !string.IsNullOrEmpty(tmpItemData.RssLink))
            {
                // The full-article paragraph is appended even to an empty body. An RSS item with
                // only an RssLink therefore still gets a body.
                htmlTextToLoad = htmlTextToLoad + "<p><a href='" + tmpItemData.RssLink + "'>" + AppResourceTexts.lblfullarticle + "</a></p>";
            }

            // No web view is added when nothing produced HTML.
            if (!String.IsNullOrEmpty(htmlTextToLoad))
            {
                TorreviaWebView viewMain = new TorreviaWebView(false, false, true, null)
                {
                    AllowLinkKlick = true,
                };
                viewMain.OnNavigateTo += (sender, u) =>
                {
                    string tmpSource = u.ToString();
                    if (tmpSource.StartsWith("gem2go://"))
                    {
                        base.OnSwitchContent(this, new LoadContentByUrlEventArgs
                        {
                            Url = tmpSource
                        });

                        Logger.Log("intern Link: " + tmpSource);

                        return true;
                    }
                    else if (tmpSource.StartsWith("http") || tmpSource.StartsWith("mailto:") || tmpSource.StartsWith("tel:"))
                    {
                        // Image handler URLs are matched case-insensitively and open as a
                        // fullscreen photo, with the URL as the Foto.
                        if (tmpSource.ToLower().Contains("getimage.ashx") || tmpSource.ToLower().Contains("getremoteimage.ashx"))
                        {
                            base.OnSwitchContent(this, new LoadContentEventArgs
                            {
                                Target = SwitchTarget.FullscreenFotoView,
                                SourceItemData = new fotogalerieItem { Foto = tmpSource }
                            });
                        }
                        else if (tmpSource.ToLower().Contains("campaigns.portal-one.example/kampagne/"))
                        {
                            // Only the first of the two campaign fragments is matched here; such
                            // links are loaded as internal URLs rather than opened in the browser.
                            base.OnSwitchContent(this, new LoadContentByUrlEventArgs
                            {
                                Url = tmpSource
                            });
                        }
                        else
                        {
                            // Only links that fall through to the browser are tracked as outgoing;
                            // image links and campaign links are not.
                            TrackOutgoingUrl(tmpItemData.Extrapiwikid, tmpSource.ToString());

                            base.OnSwitchContent(this, new ActionLoadEventArgs
                            {
                                TypeOfAction = ActionType.Web,
                                ActionValue = tmpSource
                            });
                        }

                        return true;
                    }
                    else if (tmpSource != "about:blank")
                    {
                        return true;
                    }

                    return false;
                };

                // The HTML is assigned after the callback is attached, so the callback handles
                // every link in the body.
                viewMain.HtmlBodyContent = htmlTextToLoad;

                addContainer(MasterDetailView.ContainerType.FullWidth, viewMain, true);
            }

            // Tracking
            if (tmpItemData.Extrapiwikid > 0)
            {
                // View tracking for the HTML path, with the same endpoint and properties as the
                // campaign branch.
                new TaskFactory().StartNew(() =>
                {
                    try
                    {
                        if (Tools.piwikTracker != null)
                        {
                            // API-Aufruf
                            string endpoint = "v1?view=" + funktion.ToString() + getUrlParameter();

                            // Action
                            List<string> properties = new List<string>
                            {
                                tmpItemData.Objekttypbez + " Ansicht",
                                tmpItemData.Bezeichnung,
                                tmpItemData.Piwikortname + " GEM2GO",
                            };

                            Tools.piwikTracker.trackExtraAction(
                                tmpItemData.Extrapiwikid,
                                endpoint,
                                properties);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Tracking not successful: " + ex.ToString());
                    }
                });
            }

            // A non-campaign external link is also opened as a web action right after loading. It
            // is posted to the main thread and marked IgnoreUserTapped.
            if (!blnLoadExternalLink && !String.IsNullOrEmpty(tmpItemData.ExternalLink))
            {
                // use application
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ActionLoadEventArgs e = new ActionLoadEventArgs
                    {
                        TypeOfAction = ActionType.Web,
                        ActionValue = tmpItemData.ExternalLink,
                        IgnoreUserTapped = true
                    };
                    OnSwitchContent(this, e);
                });
            }
        }
    }

    /// <summary>
    /// Builds the tappable company card. An outer one-column grid with the white theme background
    /// holds a three-column row: a square image or initial, a one-line name, and a chevron. The
    /// square's side is twice the font size of the LabelListNewsGs label.
    /// </summary>
    private Grid GetUnternehmen(gelbeseiteItem gsItemData)
    {
        ImageSourceValueConverter tmpConver = new ImageSourceValueConverter();
        // The cast truncates; a font size of 15.3 gives 30.6, so the image is 30 by 30.
        tmpConver.PreferedWidth = (int)(2 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize);
        tmpConver.UseCentering = false;
        tmpConver.PreferedHeight = tmpConver.PreferedWidth;

        Grid tmpReturnGrid = new Grid()
        {
            RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
            ColumnSpacing = 0,

            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = Star }
            },

            RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition { Height = Auto },
                },
        };
        tmpReturnGrid.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

        Grid tmpGrid = new Grid()
        {
            RowSpacing = 0,
            ColumnSpacing = 0,

            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = Auto },
                new ColumnDefinition { Width = Star },
                new ColumnDefinition { Width = Auto },
            },

            RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition { Height = Auto },
                },
        };

        CachedImageFF tmpImage = new CachedImageFF(false, true)
        {
            Aspect = Aspect.AspectFill,
            WidthRequest = tmpConver.PreferedWidth,
            HeightRequest = tmpConver.PreferedWidth,
        };
        // The logo is preferred over the photo. If both are empty, tmpIsLogo is false and the
        // initial box is shown instead of the image.
        string tmpUseLogo = !String.IsNullOrEmpty(gsItemData.Logo) ? gsItemData.Logo : gsItemData.Foto;
        bool tmpIsLogo = !string.IsNullOrEmpty(tmpUseLogo);
        RoundRectangleCachedImage tmpRoundImage = new RoundRectangleCachedImage(tmpImage, 4 * LayoutDimensions.Instance.reduzeFaktor)
        {
            Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0),
            IsVisible = tmpIsLogo
        };
        tmpImage.UrlSource = tmpConver.getResizedImageUrl(tmpUseLogo, tmpConver.PreferedWidth, tmpConver.PreferedHeight, true, true, false);

        TextLabel lblInitial = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
        lblInitial.VerticalTextAlignment = TextAlignment.Center;
        lblInitial.HorizontalTextAlignment = TextAlignment.Center;
        // Title must be non-empty here, because Substring(0, 1) needs at least one character.
        lblInitial.Text = gsItemData.Title.Substring(0, 1);

        // The initial box is one unit larger than the image and shares cell 0,0 with it. Their
        // IsVisible values are opposites, so only one of them is shown.
        SelveRo tmpBorder = new SelveRo()
        {
            Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0),
            Radius = 4 * LayoutDimensions.Instance.reduzeFaktor,
            WidthRequest = tmpConver.PreferedWidth + 1,
            HeightRequest = tmpImage.WidthRequest + 1,
            Content = lblInitial,
            IsVisible = !tmpIsLogo,
        };
        // The grey theme background comes from a binding, so it follows theme changes.
        tmpBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
        tmpGrid.Add(tmpBorder, 0, 0);
        tmpGrid.Add(tmpRoundImage, 0, 0);

        var tmpName = new VerticalStackLayout()
        {
            VerticalOptions = LayoutOptions.Center
        };

        TextLabel lblName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs);
        lblName.LineBreakMode = LineBreakMode.TailTruncation;
        // The name is kept to one line and truncated at the end, so long names do not grow the
        // card.
        lblName.MaxLines = 1;
        lblName.Text = gsItemData.Title;
        tmpName.Children.Add(lblName);

        tmpGrid.Add(tmpName, 1, 0);

        FontAwesomeIconTextLabel tmpIconLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);
        tmpIconLabel.Text = FontAwesome.FAChevronRight;
        tmpIconLabel.VerticalOptions = LayoutOptions.Center;
        tmpIconLabel.HorizontalOptions = LayoutOptions.End;
        tmpIconLabel.VerticalTextAlignment = TextAlignment.Center;
        tmpIconLabel.HorizontalTextAlignment = TextAlignment.End;
        // The chevron is decorative and is left out of the accessibility tree.
        AutomationProperties.SetIsInAccessibleTree(tmpIconLabel, false);
        tmpGrid.Add(tmpIconLabel, 2, 0);

        tmpReturnGrid.Add(tmpGrid, 0, 0);

        return tmpReturnGrid;
    }


    /// <summary>
    /// Reports an outgoing link, but only for a positive tracking id. The call runs on a background
    /// task with a null endpoint and null properties, and the URL is passed as the last argument.
    /// Any exception is logged.
    /// </summary>
    void TrackOutgoingUrl(int extraPiwikId, string url)
    {
        if (extraPiwikId > 0)
        {
            new TaskFactory().StartNew(() =>
            {
                try
                {
                    if (Tools.piwikTracker != null)
                    {
                        // Action
                        Tools.piwikTracker.trackExtraAction(
                            extraPiwikId,
                            null,
                            null,
                            null,
                            url);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("Tracking not successful: " + ex.ToString());
                }
            });
        }
    }

}
