/*
 * Shows one photo gallery as a two-column grid of square tiles below its title and description,
 * and opens a tapped photo fullscreen together with the whole gallery. loadDetailData builds the
 * page from the first usable photo, then appends one tile per photo to fotoContainer while adding
 * the same photo to itemData, so a tile's index matches its item's index. At load time, only tiles
 * that fit on the first screen get a thumbnail. ScrollView_Scrolled later gives every still-empty
 * tile down to the bottom of the visible area a resized full photo. The description appears either
 * as a shortened plain-text label with a "more" link or directly as HTML in a web view.
 */
namespace QuaroRix.Views;

#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

using QuaroRix.Data;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Data.Logger;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;

using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

using Syncfusion.Maui.Shimmer;

#endregion

public class fotogalerieDetailView : MasterDetailView
{
    /// <summary>
    /// Photos in tile order; passed as the gallery to the fullscreen view and indexed by tile
    /// position when scrolling.
    /// </summary>
    private List<fotogalerieItem> itemData;

    private StackLayout slDescription;
    private TextLabel lblDescription;
    /// <summary>
    /// Created with the first photo that has both a thumbnail and a full image; stays null when
    /// there is none, which ScrollView_Scrolled checks.
    /// </summary>
    private FlexLayout fotoContainer;

    public fotogalerieDetailView() : base(false)
    {
        this.itemData = new List<fotogalerieItem>();

        // Scrolling drives the loading of images for tiles that were left empty at load time.
        this.scrollView.Scrolled += this.ScrollView_Scrolled;
    }

    public override bool CanShare()
    {
        return true;
    }

    /// <summary>
    /// Tile taps carry their fotogalerieItem as the gesture parameter; the fullscreen view receives
    /// the tapped item plus the whole itemData list, so it can move through all photos.
    /// </summary>
    protected override void DoSwitchContent(object sender, EventArgs e)
    {
        if (e is Microsoft.Maui.Controls.TappedEventArgs)
        {
            fotogalerieItem item = (fotogalerieItem)((Microsoft.Maui.Controls.TappedEventArgs)e).Parameter;

            OnSwitchContent(
                sender,
                new LoadContentFotogalerieEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.FullscreenFotoView,
                    SourceItemData = item,
                    GalerieItems = itemData,
                    ShowFotoBez = true,
                });
        }
    }

    protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
    {
        // The detail request is keyed by the gallery's detail number and its onrgnr.
        List<jsonFotogalerieListItem> jsonList = connection.getDataList<jsonFotogalerieListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
        {
            if (jsonList != null)
            {
                TorreviaWebView wvr = null;

                foreach (jsonFotogalerieListItem item in jsonList)
                {
                    // Photos missing either a thumbnail or a full image are skipped entirely, with
                    // no tile and no itemData entry, which keeps tile and item indexes aligned.
                    if (!string.IsNullOrEmpty(item.thumbnail) && !string.IsNullOrEmpty(item.foto))
                    {
                        fotogalerieItem fotoItem = new fotogalerieItem();
                        fotoItem.loadFromJson(connection.Gnr, false, item);
                        this.itemData.Add(fotoItem);

                        //FOTOS
                        if (this.fotoContainer == null)
                        {
                            // Page elements are built only once, from the first usable photo; the
                            // gallery name and text are read from that photo's item.
                            this.fotoContainer = new FlexLayout()
                            {
                                AlignItems = Microsoft.Maui.Layouts.FlexAlignItems.Center,
                                AlignContent = Microsoft.Maui.Layouts.FlexAlignContent.Center,
                                Direction = Microsoft.Maui.Layouts.FlexDirection.Row,
                                FlowDirection = FlowDirection.LeftToRight,
                                JustifyContent = Microsoft.Maui.Layouts.FlexJustify.SpaceEvenly,
                                Wrap = Microsoft.Maui.Layouts.FlexWrap.Wrap,
                                HorizontalOptions = LayoutOptions.Center,
                            };

                            //Description 
                            this.lblDescription = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                            this.lblDescription.LineBreakMode = LineBreakMode.WordWrap;
                            this.lblDescription.HorizontalTextAlignment = TextAlignment.Start;

                            // Second label in the action color, used only as the "more" link under
                            // a shortened description.
                            TextLabel lblDescriptionMore = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                            lblDescriptionMore.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorAction)));
                            lblDescriptionMore.HorizontalTextAlignment = TextAlignment.Start;

                            //DESCRIPTION HTML
                            wvr = new TorreviaWebView(false, false, true)
                            {
                                IsVisible = false,
                                AllowLinkKlick = true
                            };
                            wvr.OnNavigateTo += (s, u) =>
                            {
                                string url = u.ToString();
                                if (url.StartsWith("gem2go://"))
                                {
                                    //Custom URL
                                    this.OnSwitchContent(this, new LoadContentByUrlEventArgs()
                                    {
                                        Url = url
                                    });
                                    Log.Invoke($"intern Link: {url}");
                                    return true;
                                }
                                else if (url.StartsWith("http") || url.StartsWith("mailto:") || url.StartsWith("tel"))
                                {
                                    //EXTERNAL LINK
                                    if (url.ToLower().Contains("getimage.ashx") || url.ToLower().Contains("getremoteimage.ashx"))
                                    {
                                        //IMAGE IN NEW VIEW
                                        this.OnSwitchContent(
                                            this,
                                            new LoadContentEventArgs()
                                            {
                                                Target = LoadContentEventArgs.SwitchTarget.FullscreenFotoView,
                                                SourceItemData = new fotogalerieItem()
                                                {
                                                    Foto = url
                                                }
                                            });
                                    }
                                    else
                                    {
                                        //OPEN IN BROWSER
                                        this.OnSwitchContent(this, new ActionLoadEventArgs
                                        {
                                            TypeOfAction = ActionType.Web,
                                            ActionValue = url
                                        });
                                    }

                                    return true;
                                }
                                else if (url != "about:blank")
                                {
                                    //OTHER LINK
                                    return true;
                                }
                                return false;
                            };

                            // Called before any container is added; the gallery name comes from
                            // the first usable photo.
                            base.LoadStartElements(null, fotoItem.GalleryBez);

                            this.slDescription = new StackLayout();
                            StackLayout sld = new StackLayout()
                            {
                                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0)
                            };
                            sld.Children.Add(this.lblDescription);
                            this.slDescription.Children.Add(sld);
                            this.slDescription.Children.Add(wvr);

                            // The description block is added only when the gallery has text; the
                            // photo grid is added either way.
                            if (!string.IsNullOrEmpty(fotoItem.GalleryText))
                            {
                                base.addContainer(MasterDetailView.ContainerType.FullWidth, this.slDescription);
                            }

                            //Fotos Container
                            base.addContainer(MasterDetailView.ContainerType.FullWidth, this.fotoContainer);

                            //DESCRIPTION
                            string text = fotoItem.GalleryText;
                            bool addReadMoreText;

                            //TEXT HTML
                            text = Regex.Replace(text, "(<style[^*]*</style>)", "", RegexOptions.IgnoreCase);
                            text = Regex.Replace(text, "<[^>]+>", string.Empty);
                            text = WebUtility.HtmlDecode(text);
                            text = Regex.Replace(text, @"[\s]+", " ");

                            // Example: 250 visible characters are cut to 100, set addReadMoreText,
                            // then trimmed after the last space or one of ! . ? - and get "..."
                            // appended. 60 characters stay as they are and leave it false. Text of
                            // exactly 100 characters also counts as long. If none of those
                            // characters occurs in the first 100, only "..." remains.
                            text = text.Substring(0, Math.Min(100, text.Length));
                            if (addReadMoreText = text.Length == 100)
                            {
                                text = text.Substring(0, text.LastIndexOfAny(new char[] { ' ', '!', '.', '?', '-' }) + 1) + "...";
                            }

                            // Short descriptions skip the label and show the original HTML in the
                            // web view at once.
                            if (!addReadMoreText)
                            {
                                this.lblDescription.IsVisible = false;
                                wvr.IsVisible = true;
                                wvr.HtmlBodyContent = fotoItem.GalleryText;
                            }
                            else
                            {
                                this.lblDescription.Text = text;
                            }

                            if (addReadMoreText)
                            {
                                //more button
                                sld.Children.Add(lblDescriptionMore);
                                lblDescriptionMore.CustomFont = TextLabel.FontStyle.PoppinsBold;
                                lblDescriptionMore.Text = AppResourceTexts.lblMehr;
                                lblDescriptionMore.AltText = $"{lblDescriptionMore.Text} {AppResourceTexts.lblSchaltfläche}";

                                // One recognizer serves both labels; its parameter is the full
                                // HTML, which replaces both labels with the web view on tap.
                                var lbltap = new TapGestureRecognizer();
                                lbltap.CommandParameter = fotoItem.GalleryText;
                                lbltap.Tapped += (object sender, Microsoft.Maui.Controls.TappedEventArgs e) =>
                                {
                                    this.lblDescription.IsVisible = false;
                                    lblDescriptionMore.IsVisible = false;
                                    wvr.IsVisible = true;
                                    wvr.HtmlBodyContent = (string)e.Parameter;
                                };

                                //gesture recognizer
                                this.lblDescription.GestureRecognizers.Add(lbltap);
                                lblDescriptionMore.GestureRecognizers.Add(lbltap);
                            }
                        }

                        //FOTO ITEM
                        var tap = new TapGestureRecognizer();
                        // This parameter is what DoSwitchContent reads back as the TappedEventArgs
                        // parameter.
                        tap.CommandParameter = fotoItem;
                        tap.Tapped += (object sender, Microsoft.Maui.Controls.TappedEventArgs e) =>
                        {
                            this.DoSwitchContent(sender, e);
                        };

                        // Each tile is an AbsoluteLayout with the shimmer at child index 0 and the
                        // image at index 1; ScrollView_Scrolled relies on this order when it casts
                        // Children[1].
                        AbsoluteLayout itemContainer = new AbsoluteLayout()
                        {
                            Padding = new Thickness(1, 1, 1, 1),
                        };

                        var foto = new CachedImageFF();
                        foto.GestureRecognizers.Add(tap);

                        // Half the container width minus 2, so two tiles with their 1-unit padding
                        // fit side by side; a width of 400 gives 198-unit squares.
                        foto.WidthRequest = foto.HeightRequest = (LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor / 2) - 2;

                        // The shimmer is a same-size placeholder over a theme-colored box, shown
                        // until the image reports that it has loaded.
                        var shimmer = new SfShimmer();
                        var stackLayout = new Grid
                        {
                            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Star }
            },
                            RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = GridLength.Star }
            }
                        };
                        var uiBackgroundColor = new BoxView
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand
                        };
                        uiBackgroundColor.SetBinding(BoxView.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>($"{nameof(ThemeColor.ColorBackgroundOdd)}"));
                        stackLayout.Add(uiBackgroundColor, 0, 0);

                        shimmer.CustomView = stackLayout;
                        shimmer.SetBinding(SfShimmer.WaveColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>($"{nameof(ThemeColor.ColorWhite)}"));
                        shimmer.SetBinding(SfShimmer.FillProperty, ThemeColor.Instance.GetBinding<ThemeColor>($"{nameof(ThemeColor.ColorBackgroundOdd)}"));
                        shimmer.SetBinding(SfShimmer.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>($"{nameof(ThemeColor.ColorWhite)}"));
                        shimmer.WidthRequest = foto.WidthRequest;
                        shimmer.HeightRequest = foto.HeightRequest;

                        // Hiding the placeholder is queued on the main thread because the handler
                        // changes UI properties.
                        foto.AfterLoading += (object sender, EventArgs ev) =>
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                shimmer.IsActive = false;
                                shimmer.IsVisible = false;
                            });
                        };
                        foto.Aspect = Aspect.AspectFill;

                        itemContainer.Children.Add(shimmer);
                        itemContainer.Children.Add(foto);

#pragma warning disable CA1416 // Validate platform compatibility
                        // The pixel size requested from the server is the tile size times the
                        // display density; 198 units at density 2 give 396.
                        var width = (int)(foto.WidthRequest * LayoutDimensions.Instance.appDisplayDensity);
#pragma warning restore CA1416 // Validate platform compatibility
                        // Thumbnails load only for rows that fit on the first screen. The left
                        // side is the visible height divided by the row height; the right side is
                        // the number of full rows already placed. Example: height 800 and width
                        // 400 give 4. Tiles 0–7 (count/2 from 0 to 3) get a thumbnail, while tile
                        // 8 (count/2 = 4) and later ones stay empty until scrolling.
                        if ((LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / (LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor / 2.0)) > (this.fotoContainer.Children.Count / 2))
                        {
                            foto.UrlSource = fotoItem.getResizedImageUrl(fotoItem.Thumbnail, width, width, true, true);
                            foto.AltText = $"{fotoItem.AltBez} {AppResourceTexts.sprclicktoopen}";
                        }
                        // The order follows the insertion index, so the flex layout keeps the
                        // tiles in itemData order.
                        FlexLayout.SetOrder(itemContainer, this.fotoContainer.Children.Count);

                        this.fotoContainer.Children.Add(itemContainer);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills every still-empty tile from the first one down to the bottom of the visible area,
    /// using the resized full photo (Foto) rather than the thumbnail.
    /// </summary>
    private void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
    {
        // Without usable photos no grid was built, so there is nothing to fill.
        if (this.fotoContainer == null)
        {
            return;
        }

        // Bottom edge of the visible area: the scroll offset plus the grid's top plus the visible
        // height.
        int screenheight = (int)(e.ScrollY + this.fotoContainer.Bounds.Top + LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor);

#pragma warning disable CA1416
        int width = (int)((LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor / 2 - 2) * LayoutDimensions.Instance.appDisplayDensity);
#pragma warning restore CA1416 // Validate platform compatibility

        // Rows that reach that edge, each row being half the container width tall. Example: scroll
        // 500, top 100, height 800 and width 400 give 1400 / 200 = 7 rows, so tiles 0–13 are
        // checked.
        int rows = (int)Math.Ceiling(screenheight / (LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor / 2));
        int pos;
        // Two tiles per row; the child count bounds the loop for a short gallery.
        for (pos = 0; pos < (rows * 2) && pos < this.fotoContainer.Children.Count; pos++)
        {
            // Only tiles without a source are set, so thumbnails assigned at load and photos set
            // on earlier scrolls are kept. itemData[pos] is this tile's photo because both lists
            // grow together.
            if (string.IsNullOrEmpty(((CachedImageFF)((AbsoluteLayout)this.fotoContainer.Children[pos]).Children[1]).UrlSource))
            {
                ((CachedImageFF)((AbsoluteLayout)this.fotoContainer.Children[pos]).Children[1]).UrlSource = this.itemData[pos].getResizedImageUrl(this.itemData[pos].Foto, width, width, true, true);
            }
        }

    }
}
