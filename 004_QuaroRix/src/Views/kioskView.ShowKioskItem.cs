/*
 * Shows the current kiosk item of one KioskLine by first releasing whatever view the line showed
 * before and then building a new view chosen by the line's function: video, weather, external web
 * page, scrolling ticker, single or multi event/news lists, a multi-tile notice board, or a plain
 * image. All of the work is queued onto the main thread. The line's curView field carries the
 * shown view from one call to the next, so each call's teardown releases what an earlier call
 * built. The new view fills the line's AbsoluteLayout, gets a tap recognizer that raises
 * OnFotoClicked unless it is an external link, and replaces the layout's children; exceptions are
 * logged, not rethrown.
 */
using CommunityToolkit.Maui.Views;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Views;
using Microsoft.Maui.Graphics;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using QuaroRix.Sql;
using Microsoft.Maui.Layouts;
namespace QuaroRix.Views;


public partial class kioskView : ViewContainer
{
    /// <summary>
    /// Returns at once; the UI work runs later on the main thread. If the line has no current item,
    /// only the padding reset runs and the previous view stays in place.
    /// </summary>
    private void ShowKioskItem(KioskLine line)
    {
        // The item is read at call time and captured by the lambda, but line.funktion,
        // line.curView and line.currentTimelineItem are read inside the lambda, so they reflect
        // the line's state when the queued work actually runs.
        kioskItem itemToShow = line.CurrentKioskItem;
        AbsoluteLayout al = line.al;
        MainThread.BeginInvokeOnMainThread(() =>
         {
             try
             {
                 // The ticker branch below sets alImgView's padding to zero; restoring
                 // LayoutPadding here undoes that whenever a later item is shown.
                 if (alImgView.Padding != alImgView.LayoutPadding)
                     alImgView.Padding = alImgView.LayoutPadding;
                 if (itemToShow != null)
                 {
                   
                     // Release the previous view by its exact runtime type, since GetType() ==
                     // typeof(...) matches no subclasses. Any type not listed is dropped only by
                     // the reset after this block.
                     if (line.curView != null)
                     {
                         if (line.curView.GetType() == typeof(MediaElement))
                         {
                             ((MediaElement)line.curView).Stop();
                             ((MediaElement)line.curView).Handler?.DisconnectHandler();
                             // Stops playback and disconnects the handler before the element is
                             // dropped, then clears the shared Tools.MediaElementPlaying flag.
                             Tools.MediaElementPlaying = false;
                         }
                         else if (line.curView.GetType() == typeof(TorreviaWebView))
                         {
                             // A web view needs no release step here; dropping the reference is
                             // enough, and the reset below would do the same.
                             line.curView = null;
                         }
                         else if (line.curView.GetType() == typeof(AbsoluteLayout))
                         {
                             // Two nested shapes are checked independently: a last child
                             // StackLayout that starts with a PinchToZoomContainer, and a first
                             // child StackLayout holding a tile Grid. Both checks run, so a layout
                             // that matches both is released in both ways.
                             AbsoluteLayout curAl = (AbsoluteLayout)line.curView;
                             if (curAl.Children != null && curAl.Children.Any() && curAl.Children.Last().GetType() == typeof(StackLayout))
                             {
                                 StackLayout stackLayout = (StackLayout)curAl.Children.Last();
                                 if (stackLayout.Children.Any() && stackLayout.Children.First().GetType() == typeof(PinchToZoomContainer))
                                 {
                                     PinchToZoomContainer imgSl = (PinchToZoomContainer)stackLayout.Children.First();
                                     if (imgSl != null)
                                     {
                                         imgSl.img = null;
                                     }
                                     imgSl = null;
                                 }
                             }
                             // For the multi-tile layout, the first child is a StackLayout holding
                             // a Grid of tiles. Each tile can be a PinchToZoomContainer or a
                             // SelveRo wrapping an AbsoluteLayout of images.
                             if (curAl.Children != null && curAl.Children.Any() && curAl.Children.First().GetType() == typeof(StackLayout))
                             {
                                 StackLayout sclo = (StackLayout)curAl.Children.First();
                                 if (sclo != null && sclo.Children.Any() && sclo.Children.First().GetType() == typeof(Grid))
                                 {
                                     Grid gridElements = (Grid)sclo.Children.First();
                                     if (gridElements != null && gridElements.Children != null && gridElements.Children.Any())
                                     {
                                         // Tiles are matched by exact type; tiles of any other
                                         // type get no release step and are only removed by the
                                         // Children.Clear after the loop.
                                         foreach (var child in gridElements.Children)
                                         {
                                             if (child.GetType() == typeof(PinchToZoomContainer))
                                             {
                                                 PinchToZoomContainer imgSl = (PinchToZoomContainer)child;
                                                 if (imgSl != null)
                                                 {
                                                     imgSl.img = null;
                                                 }
                                                 imgSl = null;
                                             }
                                             if (child.GetType() == typeof(SelveRo))
                                             {
                                                 SelveRo imgBorderToRemove = (SelveRo)child;
                                                 if (imgBorderToRemove != null && imgBorderToRemove.Content != null && imgBorderToRemove.Content.GetType() == typeof(AbsoluteLayout))
                                                 {
                                                     AbsoluteLayout fotoAl = (AbsoluteLayout)imgBorderToRemove.Content;
                                                     if (fotoAl != null && fotoAl.Children != null)
                                                     {
                                                         foreach (var fotoAlc in fotoAl.Children)
                                                         {
                                                             if (fotoAlc != null && fotoAlc.GetType() == typeof(CachedImageFF))
                                                             {
                                                                 CachedImageFF ci = (CachedImageFF)fotoAlc;
                                                                 if (ci != null)
                                                                 {
                                                                     // Clears each CachedImageFF source before the photo
                                                                     // layout that holds it is emptied.
                                                                     ci.Source = null;
                                                                 }
                                                                 ci = null;
                                                             }
                                                         }
                                                     }
                                                     // Empties the photo layout and then detaches it from
                                                     // the SelveRo, so the tile no longer holds any
                                                     // image.
                                                     fotoAl.Children.Clear();
                                                 }
                                                 imgBorderToRemove.Content = null;
                                             }
                                         }
                                         // The grid is cleared only after the loop, because
                                         // changing Children while the foreach enumerates it would
                                         // break the enumeration.
                                         gridElements.Children.Clear();
                                     }
                                 }
                             }
                         }
                         else if (line.curView.GetType() == typeof(StackLayout) || line.curView.GetType() == typeof(VerticalStackLayout))
                         {
                             // StackLayout and VerticalStackLayout are both cast to the base
                             // Layout, so a single child walk handles either type.
                             Layout curSl = (Layout)line.curView;
                             // The ticker view is a VerticalStackLayout whose first child is an
                             // AbsoluteLayout. Its last child is the StackLayout that holds the
                             // ticker.
                             if (curSl != null && curSl.Children != null && curSl.Children.First().GetType() == typeof(AbsoluteLayout))
                             {
                                 AbsoluteLayout curShowAl = (AbsoluteLayout)curSl.Children.First();
                                 if (curShowAl != null && curShowAl.Children != null && curShowAl.Children.Any() && curShowAl.Children.Last().GetType() == typeof(StackLayout))
                                 {
                                     StackLayout curShowFo2 = (StackLayout)curShowAl.Children.Last();
                                     if (curShowFo2 != null && curShowFo2.Children != null && curShowFo2.Children.Any() && curShowFo2.Children.First().GetType() == typeof(TorreviaScrollTicker))
                                     {
                                         TorreviaScrollTicker ticker = (TorreviaScrollTicker)curShowFo2.Children.First();
                                         if (ticker != null)
                                         {
                                             // Stops the animation started by StartScroll in the
                                             // ticker branch, which builds exactly this
                                             // VerticalStackLayout, AbsoluteLayout, StackLayout,
                                             // ticker nesting.
                                             ticker.StopScroll();
                                         }
                                     }
                                 }
                             }

                         }
                         else if (line.curView.GetType() == typeof(PinchToZoomContainer))
                         {
                             // img is cast to Image so its Source can be cleared before the
                             // container lets go of it.
                             PinchToZoomContainer curSl = (PinchToZoomContainer)line.curView;
                             if (curSl.img != null)
                             {
                                 ((Image)curSl.img).Source = null;
                             }
                             curSl.img = null;
                             curSl =
                             null;
                         }

                         // Reset for every previous type, so the branches above only release
                         // resources; each branch below assigns the new view.
                         line.curView = null;
                     }
                     // Exactly one branch runs, chosen by the line's function; the final else
                     // shows the item as a plain image.
                     if (line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.video)
                     {
                         //A video to show
                         if (!string.IsNullOrEmpty(itemToShow.Videourl))
                         {
                             // A direct video URL takes precedence over WebUrl; the embedded web
                             // player is used only when Videourl is empty.
                             line.curView = GetVideoScreensaver(itemToShow, al);
                         }
                         else if (!string.IsNullOrEmpty(itemToShow.WebUrl))
                         {
                             //embedded videos
                             double appContainerWidth = line.al.Width > 0 ? line.al.Width : 0;
                             // Height comes from the width at a fixed 0.583 ratio. For example, a
                             // width of 1200 gives a height of 699.6. A layout that is not yet
                             // measured (width 0 or negative) gives 0 for both.
                             double appContainerHeight = appContainerWidth * 0.583;
                             string embededvideourl = Tools.GetVideoUrlForWebView(itemToShow.WebUrl, appContainerWidth, appContainerHeight, true);
                             // An empty result from GetVideoUrlForWebView creates no web view, so
                             // curView stays null for this item.
                             if (!string.IsNullOrEmpty(embededvideourl))
                             {
                                 TorreviaWebView wv = new TorreviaWebView(false, true, false);
                                 wv.VerticalOptions = LayoutOptions.FillAndExpand;
                                 wv.HorizontalOptions = LayoutOptions.FillAndExpand;
                                 wv.OnNavigateTo += (object s, Uri u) => {
                                     string uri = u.ToString();
                                     if (uri.Contains("gem2go://"))
                                     {
                                         if (OnFotoClicked != null)
                                         {
                                             uri = uri.Substring(uri.IndexOf("gem2go://"));
                                             OnFotoClicked(this, new Events.KioskLoadEventArgs()
                                             {
                                                 TypeOfAction = Events.ActionType.InternalLink,
                                                 ActionValue = uri
                                             });
                                         }
                                         Logger.Log("intern Link: " + uri);
                                         return true;
                                     }
                                     else if (uri.StartsWith("http"))
                                     {
                                         return false;
                                     }
                                     return true;
                                 };
                                 wv.Navigating += (object s, Microsoft.Maui.Controls.WebNavigatingEventArgs e) =>
                                 {
                                 };
                                 line.curView = wv;
                                 // The HTML returned by GetVideoUrlForWebView becomes the page
                                 // body, rather than being loaded as a Source URL.
                                 wv.HtmlBodyContent = embededvideourl;

                             }


                         }
                     }
                     else if (line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.wetter)
                     {
                         line.curView = GetWeatherScreensaver(itemToShow, al);
                     }
                     else if (line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.externallink)
                     {
                         // The page address comes from the timeline entry's externallink, not from
                         // the kiosk item. Its navigation rules are the same as in the embedded
                         // video branch above.
                         TorreviaWebView wv = new TorreviaWebView(false, true, true) { SetFocusable = true };
                         wv.VerticalOptions = LayoutOptions.FillAndExpand;
                         wv.HorizontalOptions = LayoutOptions.FillAndExpand;
                         wv.Source = line.currentTimelineItem.externallink;
                         wv.OnNavigateTo += (object s, Uri u) => {
                             string uri = u.ToString();
                             if (uri.Contains("gem2go://"))
                             {
                                 if (OnFotoClicked != null)
                                 {
                                     uri = uri.Substring(uri.IndexOf("gem2go://"));
                                     OnFotoClicked(this, new Events.KioskLoadEventArgs()
                                     {
                                         TypeOfAction = Events.ActionType.InternalLink,
                                         ActionValue = uri
                                     });
                                 }
                                 Logger.Log("intern Link: " + uri);
                                 return true;
                             }
                             else if (uri.StartsWith("http"))
                             {
                                 return false;
                             }
                             return true;
                         };
                         wv.Navigating += (object s, Microsoft.Maui.Controls.WebNavigatingEventArgs e) =>
                         {
                         };
                         // This branch gets no tap recognizer below, so taps go to the web page
                         // itself.
                         line.curView = wv;
                     }
                     else if (line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.laufschrift)
                     {
                         // Zero padding lets the ticker bar reach the container edges; the next
                         // call restores LayoutPadding at the top.
                         alImgView.Padding = new Thickness(0, 0, 0, 0);
                         VerticalStackLayout tickerStackLayout = new VerticalStackLayout() { Spacing = 0 };
                         tickerStackLayout.VerticalOptions = LayoutOptions.FillAndExpand;
                         tickerStackLayout.HorizontalOptions = LayoutOptions.FillAndExpand;

                         AbsoluteLayout tickerContainerAl = new AbsoluteLayout();
                         
                         BoxView bv = new BoxView();
                         bv.Color = Colors.Black;
                         bv.Opacity = 0.5;
                         // With only SizeProportional set, the size 1 by 1 fills the container
                         // while x=0 and y=1 are absolute device units. The result is a
                         // half-transparent black backdrop behind the text.
                         AbsoluteLayout.SetLayoutBounds(bv, new Rect(0, 1, 1, 1));
                         AbsoluteLayout.SetLayoutFlags(bv, AbsoluteLayoutFlags.SizeProportional);
                         tickerContainerAl.Children.Add(bv);

                         StackLayout tickerContainerSL = new StackLayout { Spacing=0, Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),0,LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),0) };
                         // With All flags, width and height are both proportional 1, so the text
                         // container covers the whole backdrop area.
                         AbsoluteLayout.SetLayoutBounds(tickerContainerSL, new Rect(0, 0.5, 1, 1));
                         AbsoluteLayout.SetLayoutFlags(tickerContainerSL, AbsoluteLayoutFlags.All);
                         TorreviaScrollTicker ticker = new TorreviaScrollTicker() { Orientation = ScrollOrientation.Horizontal, HorizontalOptions = LayoutOptions.Fill, HorizontalScrollBarVisibility = ScrollBarVisibility.Never, VerticalOptions = LayoutOptions.CenterAndExpand, AllowRight = false, IsEnabled = false };
                         // The ticker width is the line width minus the left and right content
                         // spacing. For example, 1080 with 20 on each side gives 1040.
                         ticker.WidthRequest = al.Width - tickerContainerSL.Padding.HorizontalThickness;
                         StackLayout stackLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
                         stackLayout.VerticalOptions = LayoutOptions.CenterAndExpand;
                         stackLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                         TextLabel textLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHighlightHeaderTitle,null,true);
                         // Enlarging the font also scales the bar height. A font size of 20
                         // becomes 30, the container height becomes 45, and the outer stack height
                         // becomes 90.
                         textLabel.FontSize *= 1.5;
                         string laufschriftCleaned = "";
                         if (!string.IsNullOrEmpty(line.currentTimelineItem.laufschrift))
                             laufschriftCleaned = Regex.Replace(line.currentTimelineItem.laufschrift, "<[^>]+>", "");
                         textLabel.Text = laufschriftCleaned;
                         textLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                         textLabel.VerticalTextAlignment = TextAlignment.Center;
                         textLabel.HorizontalTextAlignment = TextAlignment.Start;
                         stackLayout.Children.Add(textLabel);
                         ticker.Content = stackLayout;
                         tickerContainerSL.Children.Add(ticker);
                         tickerContainerAl.HeightRequest = textLabel.FontSize * 1.5;
                         tickerContainerAl.Children.Add(tickerContainerSL);
                         tickerStackLayout.HeightRequest = tickerContainerAl.HeightRequest * 2;
                         // End replaces the FillAndExpand set when the stack was created.
                         tickerStackLayout.VerticalOptions = LayoutOptions.End;
                         tickerStackLayout.Children.Add(tickerContainerAl);


                         line.curView = tickerStackLayout;
                           // Scrolling starts only after the whole tree is built and assigned to
                           // curView, so the next call's teardown can find the ticker and stop it.
                           ticker.StartScroll(textLabel);


                     }
                     else if (line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglist ||
                         line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglistfromkat ||
                         line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.newslist ||
                         line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.newslistfromkat)
                     {
                         // More than one item per line or more than one line selects the
                         // multi-tile view. For example, 2 items on 1 line gives the multi view,
                         // and 1 by 1 gives the single view.
                         if (line.currentTimelineItem.nrOfItemsPerLine > 1 || line.currentTimelineItem.nrOfLines > 1)
                         line.curView = GetVANewsMultiScreensaver(line, itemToShow, al);
                         else if (line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.newslistfromkat || line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.newslist || line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglist || line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglistfromkat)
                            line.curView = GetVANewsScreensaver(line, itemToShow, al);
                     }
                     else if (line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.amtstafellist && (line.currentTimelineItem.nrOfItemsPerLine > 1 || line.currentTimelineItem.nrOfLines > 1))
                     {
                         // A notice board list with a 1 by 1 grid matches neither this branch nor
                         // the list branch above, so it falls through to the plain image.
                         line.curView = GetAmtstafelMultiScreensaver(line, itemToShow, al);
                     }
                     else
                     {
                        
                         CachedImageFF img = new CachedImageFF() {
                             Aspect = Aspect.AspectFit
                         };
                         // An unmeasured layout falls back to the app container size, with the
                         // width halved in landscape kiosk mode. For example, a width of 1920
                         // becomes 960.
                         img.WidthRequest = al.Width>0? al.Width : LayoutDimensions.Instance.appContainerWidthFromOrientation / (LayoutDimensions.Instance.isKioskLandscape ? 2 : 1);
                         img.HeightRequest = al.Height>0? al.Height : LayoutDimensions.Instance.appContainerHeightCurrent;
                         if (itemToShow.Foto != null)
                         {
                             // The image is requested in device pixels, at the layout size times
                             // the display density. For example, 960 by 540 at density 2 asks for
                             // 1920 by 1080. A null Foto still shows the empty image and still
                             // gets the tap recognizer.
                             img.UrlSource = itemToShow.getResizedImageUrl(itemToShow.Foto, (int)(img.WidthRequest * LayoutDimensions.Instance.appDisplayDensity), (int)(img.HeightRequest * LayoutDimensions.Instance.appDisplayDensity));
                         }
                         if (!string.IsNullOrEmpty(itemToShow.AltBez))
                         {
                             img.AltText = itemToShow.AltBez;
                         }
                         line.curView = img;

                     }
                     // The proportional rectangle 0,0,1,1 makes the new view fill the line's
                     // AbsoluteLayout.
                     AbsoluteLayout.SetLayoutBounds(line.curView, new Rect(0, 0, 1, 1));
                     AbsoluteLayout.SetLayoutFlags(line.curView, AbsoluteLayoutFlags.All);
                     if (line.funktion != Gem2GoHttpConnection.Gem2GoFunktion.externallink)
                     {
                         // A new recognizer is created on every call and replaces line.tgr; the
                         // old one goes away with the previous view.
                         line.tgr = new TapGestureRecognizer();
                         
                         // CommandParameter is read at tap time, so a null parameter raises
                         // OnFotoClicked with null arguments.
                         line.tgr.Tapped += (object s, TappedEventArgs e) =>
                         {
                             if (OnFotoClicked != null)
                             {
                                 OnFotoClicked(this, (Events.KioskLoadEventArgs)line.tgr.CommandParameter);
                             }
                         };
                         // An exit tile id greater than zero opens the detail page and takes
                         // precedence over the PDF case.
                         if (itemToShow.ExitScreensaverKachelId > 0)
                         {
                             line.tgr.CommandParameter = new Events.KioskLoadEventArgs()
                             {
                                 TypeOfAction = Events.ActionType.DetailPage,
                                 ActionValue = itemToShow
                             };
                         }
                         else if (line.currentTimelineItem.nrOfItemsPerLine <= 1 && line.currentTimelineItem.nrOfLines <= 1 && !string.IsNullOrEmpty(itemToShow.Datei) && !string.IsNullOrEmpty(itemToShow.DateiExtension) && itemToShow.DateiExtension.EndsWith(".pdf", StringComparison.CurrentCultureIgnoreCase))
                         {
                             line.tgr.CommandParameter = new Events.KioskLoadEventArgs()
                             {
                                 TypeOfAction = Events.ActionType.File,
                                 ActionValue = new FileData()
                                 {
                                     FileBez = itemToShow.Bezeichnung,
                                     FileUrl = itemToShow.Datei,
                                     FileSize = "unknown",
                                     FileExtension = itemToShow.DateiExtension,
                                     Item = itemToShow
                                 }
                             };
                         }
                         else
                         {
                             // No action is set, yet the recognizer is still attached; a tap then
                             // passes null through the handler above.
                             line.tgr.CommandParameter = null;
                         }

                         line.curView.GestureRecognizers.Add(line.tgr);
                     }
                     // Clearing first and then inserting at 0 leaves the new view as the layout's
                     // only child.
                     al.Children.Clear();
                     al.Children.Insert(0, line.curView);
                 }
             }
             catch (Exception ex)
             {
                 // The exception is logged with its stack trace and not rethrown, so a failure in
                 // one item leaves the queued main-thread work ending quietly.
                 Logger.Log("ShowKioskItem: " + ex.ToString());
             }

         });
    }
}
