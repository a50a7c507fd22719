/*
 * Builds the MAUI data templates for the signed-in profile header, action bar buttons, the login
 * and no-entry pages, and the empty-feed placeholder. Each factory returns a DataTemplate whose
 * lambda builds a new view tree every time it runs. The one exception is the empty-feed template,
 * which reuses a single shared logo view. Labels bind to properties of the item's BindingContext.
 * User actions go back through this.OnTapped as different event-args types, so the owning class
 * decides what to show. The two web-view templates route links the same way and set their start
 * page about 300 ms after the view is created.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using QuaroRix.Texts;

namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {

        #region Form Templates


        /// <summary>
        /// Builds a single grid row. A square badge shows the item's UserNameLetter, and beside it
        /// sits the item's Title on one truncated line.
        /// </summary>
        public DataTemplate LoggedInTemplate()
        {
            return new DataTemplate(() =>
            {
                var stack = new VerticalStackLayout() { Padding = new Thickness( LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),  LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)) };

                stack.Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);


                var profilInfo = new Grid() { RowSpacing = 0, ColumnSpacing = 0 };
                // The Auto column takes exactly the badge width. The Star column gets the rest, so
                // a long name is cut off rather than pushing the badge aside.
                profilInfo.ColumnDefinitions = new ColumnDefinitionCollection() { new ColumnDefinition() { Width = GridLength.Auto }, new ColumnDefinition() { Width = GridLength.Star } };
                profilInfo.RowDefinitions = new RowDefinitionCollection() { new RowDefinition() { Height = GridLength.Auto } };

                TextLabel lblProfilLetter = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
                // The font size comes from the badge size. With a PreferedWidth of 50 the letter
                // is 20 units, about 40% of the square badge set further down.
                lblProfilLetter.FontSize = imageSrcConverterBasicFoto.PreferedWidth/2.5;
                lblProfilLetter.VerticalTextAlignment = TextAlignment.Center;
                lblProfilLetter.HorizontalTextAlignment = TextAlignment.Center;
                lblProfilLetter.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorActionBarText"));
                lblProfilLetter.SetBinding(Label.TextProperty, "UserNameLetter", BindingMode.OneWay);

                var borderLetter = new BelraZo.SelveRo();
                borderLetter.Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                // The corner radius scales with reduzeFaktor, so a factor of 0.5 gives a radius of
                // 7.
                borderLetter.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
                borderLetter.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorActionBar"));
                borderLetter.WidthRequest = borderLetter.HeightRequest =imageSrcConverterBasicFoto.PreferedWidth;
                borderLetter.Content =lblProfilLetter;

                profilInfo.Add(borderLetter,0);

                var profilNameInfoLayout = new VerticalStackLayout() { VerticalOptions= LayoutOptions.Center };

                TextLabel lblProfilName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelProfilName);

                lblProfilName.LineBreakMode = LineBreakMode.TailTruncation;
                lblProfilName.MaxLines = 1;

                lblProfilName.SetBinding(Label.TextProperty, "Title", BindingMode.OneWay);

                profilNameInfoLayout.Children.Add(lblProfilName);

                profilInfo.Add(profilNameInfoLayout, 1);

                stack.Children.Add(profilInfo);

                return stack;
            });
        }

        /// <summary>
        /// Wraps one action bar item in an icon button. A maxHeight of 0 or less leaves the height
        /// uncapped.
        /// </summary>
        public DataTemplate LoggedInActionBarItemTemplate(int maxHeight = 0)
        {

            return new DataTemplate(() =>
            {
                var frame = new VerticalStackLayout();
                // Tapped
                var imageTapped = new TapGestureRecognizer();
                // Binding the parameter to "." passes the bound item itself. The item is wrapped
                // in ItemTappedEventArgs with index 0, so OnTapped gets the same shape as a list
                // tap, whatever the button's position.
                imageTapped.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                imageTapped.Tapped += (s, e) => 
                {
                    var args = new ItemTappedEventArgs(e.Parameter, e.Parameter, 0);
                    this.OnTapped(s, args);
                };

                // The "-" text and the default icon are replaced by the OneTime bindings below.
                // Later changes to the item's Text or Image do not update the button.
                var btnContent = new BelraZo.TorreviaIconButton("-", FontAwesome.FAUser, null,null, imageTapped);
                btnContent.buttonLabel.SetBinding(Label.TextProperty, "Text", BindingMode.OneTime);

                btnContent.img.SetBinding(Label.TextProperty, "Image", BindingMode.OneTime);

                
                if (maxHeight > 0) { frame.MaximumHeightRequest = maxHeight; }
                frame.Children.Add(btnContent);
                return frame;
            });
        }

        /// <summary>
        /// Builds a full-width login button above a web view. The web view loads the login page and
        /// sends every link it handles back through OnTapped.
        /// </summary>
        public DataTemplate LoginTemplate()
        {
            return new DataTemplate(() =>
            {                
                var layout = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight( LayoutSettings.LayoutHeight.FeedSpacing) };
                layout.HorizontalOptions = LayoutOptions.FillAndExpand;
                layout.VerticalOptions = LayoutOptions.FillAndExpand;
                layout.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);

                var loginBtn = new BelraZo.TorreviaIconButton(AppResourceTexts.frmLogin, FontAwesome.FASignIn);


                // The button carries no URL. It only asks the owner to run the login function.
                loginBtn.Tapped += (s, e) =>
                {
                    this.OnTapped(this, new Events.LoadContentEventArgs()
                    {
                        TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.login
                    });
                };

                loginBtn.HorizontalOptions = LayoutOptions.FillAndExpand;

                layout.Children.Add(loginBtn);

                var torreviaWebView = new BelraZo.TorreviaWebView(false, false, false);

                torreviaWebView.VerticalOptions = LayoutOptions.FillAndExpand;
                torreviaWebView.HorizontalOptions = LayoutOptions.FillAndExpand;

                // The handler's result goes back to the web view. It is true for every URL it
                // forwards through OnTapped, and otherwise true for any URL except "about:blank".
                torreviaWebView.OnNavigateTo += (object s, Uri u) =>
                {
                    var url = u.ToString();
                   // Links using the app's own gem2go scheme go to the owner as in-app content and
                   // are logged.
                   if(url.StartsWith("gem2go://"))
                    {
                        this.OnTapped(this, new Events.LoadContentByUrlEventArgs()
                        {
                            Url = url
                        });
                        Data.Logger.Log.Invoke("intern Link: " + url);
                        return true;
                    }
                    // StartsWith("http") also matches https. Mail and phone links take the same
                    // path and end in the generic web action below.
                    if (url.StartsWith("http") || url.StartsWith("mailto:") || url.StartsWith("tel:"))
                    {
                        // The matching is case-insensitive. Image-handler URLs open the fullscreen
                        // photo view, using a gallery item whose Foto is the URL.
                        if (url.ToLower().Contains("getimage.ashx") || url.ToLower().Contains("getremoteimage.ashx"))
                        {
                            this.OnTapped(this, new Events.LoadContentEventArgs()
                            {
                                Target = Events.LoadContentEventArgs.SwitchTarget.FullscreenFotoView,
                                SourceItemData = new Sql.fotogalerieItem()
                                {
                                    Foto = url
                                }
                            });
                        }
                        else if (url.ToLower().Contains("campaigns.portal.example/promo/"))
                        {
                            // Promo-campaign pages are handled like in-app URLs rather than opened
                            // as plain web links.
                            this.OnTapped(this, new Events.LoadContentByUrlEventArgs()
                            {
                                Url = url
                            });
                        }
                        else
                        {
                            this.OnTapped(this, new Events.ActionLoadEventArgs()
                            {
                                TypeOfAction = Events.ActionType.Web,
                                ActionValue = url
                            });
                        }
                        return true;

                    }
                    return url != "about:blank";

                };
                // The template returns before the page is set. About 300 ms later the source and
                // link clicking are set on the main thread, since MAUI view properties must change
                // there. The handler above is already attached by then. The outer task is neither
                // awaited nor observed.
                Task.Factory.StartNew(async () =>
                {
                    await Task.Delay(300);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        torreviaWebView.Source = "gem2go://login";
                        torreviaWebView.AllowLinkKlick = true;

                    });

                });

                layout.Children.Add(torreviaWebView);
                return layout;

            });
        }
        #endregion
        #region Detail Templates

        /// <summary>
        /// Shows the bound Title in a no-entry view. The top padding is cast to int, so 12.7
        /// becomes 12. Both side paddings use ContentSpacingLeft.
        /// </summary>
        public DataTemplate NoEntryTemplate()
        {
            return new DataTemplate(() =>
            {
                var noEntry = new BelraZo.TorreviaNoEntry()
                {
                    Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0)
                };
                // OneTime means the text is read once, when the binding context is first applied.
                noEntry.lbl.SetBinding(Label.TextProperty, "Title", BindingMode.OneTime);
                return noEntry;
            });

        }

        /// <summary>
        /// Same layout and link routing as the login template, but it loads the no-entry page. Any
        /// change to the routing has to be made in both handlers.
        /// </summary>
        public DataTemplate NoEntryWebViewTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight( LayoutSettings.LayoutHeight.FeedSpacing) };
                layout.HorizontalOptions = LayoutOptions.FillAndExpand;
                layout.VerticalOptions = LayoutOptions.FillAndExpand;
                layout.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);


                var torreviaWebView = new BelraZo.TorreviaWebView(false, false, false);

                torreviaWebView.VerticalOptions = LayoutOptions.FillAndExpand;
                torreviaWebView.HorizontalOptions = LayoutOptions.FillAndExpand;

                // The branches and return values match the login handler exactly.
                torreviaWebView.OnNavigateTo += (object s, Uri u) =>
                {
                    var url = u.ToString();
                    if (url.StartsWith("gem2go://"))
                    {
                        this.OnTapped(this, new Events.LoadContentByUrlEventArgs()
                        {
                            Url = url
                        });
                        Data.Logger.Log.Invoke("intern Link: " + url);
                        return true;
                    }
                    if (url.StartsWith("http")|| url.StartsWith("mailto:") || url.StartsWith("tel:"))
                    {

                        
                        // Image URLs open the fullscreen photo view here too.
                        if (url.ToLower().Contains("getimage.ashx") || url.ToLower().Contains("getremoteimage.ashx"))
                        {
                            this.OnTapped(this, new Events.LoadContentEventArgs()
                            {
                                Target = Events.LoadContentEventArgs.SwitchTarget.FullscreenFotoView,
                                SourceItemData = new Sql.fotogalerieItem()
                                {
                                    Foto = url
                                }
                            });
                        }
                        else if (url.ToLower().Contains("campaigns.portal.example/promo/"))
                        {
                            this.OnTapped(this, new Events.LoadContentByUrlEventArgs()
                            {
                                Url = url
                            });
                        }
                        else
                        {
                            this.OnTapped(this, new Events.ActionLoadEventArgs()
                            {
                                TypeOfAction = Events.ActionType.Web,
                                ActionValue = url
                            });
                        }
                        return true;

                    }
                    // As in the login handler, only "about:blank" returns false among unmatched
                    // URLs.
                    return url != "about:blank";

                };
                // The same delayed, main-thread assignment as the login template, pointed at the
                // no-entry page.
                Task.Factory.StartNew(async () =>
                {
                    await Task.Delay(300);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        torreviaWebView.Source = "gem2go://noEntry";
                        torreviaWebView.AllowLinkKlick = true;

                    });

                });

                layout.Children.Add(torreviaWebView);
                return layout;

            });
        }


        #endregion
        #region Feed Templates
        /// <summary>
        /// Shows the shared feed logo above a centered message of up to three lines saying the feed
        /// is empty.
        /// </summary>
        public DataTemplate NoFeedEntryTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new VerticalStackLayout() { Spacing =  LayoutSettings.getLayoutHeight( LayoutSettings.LayoutHeight.FeedSpacing16) };
                // Label.BackgroundColorProperty is the inherited VisualElement property, so the
                // binding works on the layout.
                layout.SetBinding(Label.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                // LogoFeed is one shared view instance, and a MAUI view can have only one parent.
                // It is removed from any earlier layout before being added here, so the most
                // recently built placeholder holds it.
                if (ThemeColor.Instance.LogoFeed.Parent != null && ThemeColor.Instance.LogoFeed.Parent is Layout parentLayout)
                {
                    parentLayout.Children.Remove(ThemeColor.Instance.LogoFeed);
                }

                layout.Children.Add(ThemeColor.Instance.LogoFeed);


                // Despite its name, this label holds the empty-feed message text.
                var textHeight = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
                textHeight.MaxLines = 3;
                textHeight.LineBreakMode = LineBreakMode.TailTruncation;
                textHeight.Text = AppResourceTexts.txtNoFeedEntry;
                textHeight.HorizontalTextAlignment = TextAlignment.Center;
                textHeight.VerticalTextAlignment = TextAlignment.Center;
                // The side padding is twice the content spacing, so a spacing of 16 gives 32 on
                // each side. The bottom padding is FeedSpacing8.
                textHeight.Padding = new Thickness(2*LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, 2*LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),  LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));

                // On iOS only, the label gets an explicit height of three font-size lines plus
                // vertical padding. A font size of 15 with a bottom padding of 8 gives 53. The
                // layout also gets a FeedSpacing16 top padding there.
                if (DeviceInfo.Platform == DevicePlatform.iOS) { textHeight.HeightRequest = 3* textHeight.FontSize + textHeight.Padding.VerticalThickness;  layout.Padding = new Thickness(0, LayoutSettings.getLayoutHeight( LayoutSettings.LayoutHeight.FeedSpacing16),0,0); }
                layout.Children.Add(textHeight);
                return layout;
            });
        }

        #endregion
    }

}
