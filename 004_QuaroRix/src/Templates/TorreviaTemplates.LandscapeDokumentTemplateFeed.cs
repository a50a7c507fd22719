using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Sql;
using QuaroRix.BelraZo;
using Microsoft.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Layouts;
namespace QuaroRix.Templates;

public partial class TorreviaTemplates
{
	/// <summary>
	/// useBorderOnImage is captured by the factory closure, so every cell made from the returned
	/// template uses the same choice of a 1-unit themed outline or no outline around the main
	/// image.
	/// </summary>
	public DataTemplate LandscapeDokumentTemplateFeed(bool useBorderOnImage = false)
    {
        // The factory lambda runs once for each cell MAUI creates, so every cell gets its own
        // controls and its own event handlers; nothing built inside is shared between cells.
        DataTemplate dataTemplate = new DataTemplate(() =>
        {
            // Four auto-height rows, top to bottom: the header (row 0), the image (row 1), the
            // title and action stack (row 2) and the divider line (row 3).
            Grid grid = new Grid()
            {
                RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                ColumnSpacing = 0,
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(){ Height = GridLength.Auto },
                    new RowDefinition(){ Height = GridLength.Auto },
                    new RowDefinition(){ Height = GridLength.Auto },
                    new RowDefinition(){ Height = GridLength.Auto }
                }
            };
            grid.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

            // The columns are the logo (Auto), the heading stack (Star, taking all remaining width
            // so the project name can truncate), the bell (Auto) and the more icon (Auto).
            Grid logoGrid = new Grid()
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition() { Width = GridLength.Auto },
                    new ColumnDefinition() { Width = GridLength.Star },
                    new ColumnDefinition() { Width = GridLength.Auto },
                    new ColumnDefinition() { Width = GridLength.Auto }
                },
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(){ Height = GridLength.Auto }
                }
            };
            CachedImageFF plogoImg = new CachedImageFF()
            {
                Aspect = Aspect.AspectFill,
                WidthRequest = imageSrcConverterFeedLogo.PreferedWidth,
                HeightRequest = imageSrcConverterFeedLogo.PreferedWidth
            };
            // The logo image is wrapped with a 4-unit corner radius scaled by reduzeFaktor; the
            // wrapper, not the inner image, is what goes into the grid and toggles visibility.
            RoundRectangleCachedImage manual = new RoundRectangleCachedImage(plogoImg, new Microsoft.Maui.CornerRadius(4 * LayoutDimensions.Instance.reduzeFaktor));
            // The logo URL passes through imageSrcConverterFeedLogo, the same converter whose
            // PreferedWidth sizes the image square.
            plogoImg.SetBinding(CachedImageFF.CacheUrlSource, "PLogo", BindingMode.OneWay, imageSrcConverterFeedLogo, null);
            manual.Margin = new Microsoft.Maui.Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
            manual.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasPLogo", BindingMode.OneWay);

            // When there is no logo, the letter badge stands in for it, showing PLetter centred in
            // both directions.
            TextLabel projectLetterLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
            projectLetterLabel.VerticalTextAlignment = TextAlignment.Center;
            projectLetterLabel.HorizontalTextAlignment = TextAlignment.Center;
            projectLetterLabel.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "PLetter", BindingMode.OneWay);

            // The badge is one unit larger than the logo in each direction; for a PreferedWidth of
            // 40 both WidthRequest and HeightRequest come out as 41, since plogoImg.WidthRequest
            // was set to that same 40.
            SelveRo letterCircle = new SelveRo()
            {
                
                Margin = new Microsoft.Maui.Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0),
                Radius = new Microsoft.Maui.CornerRadius(4 * LayoutDimensions.Instance.reduzeFaktor),
                WidthRequest= (imageSrcConverterFeedLogo.PreferedWidth+1),
                HeightRequest = plogoImg.WidthRequest +1,
                Content = projectLetterLabel
            };
            letterCircle.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
            letterCircle.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasPLetter", BindingMode.OneWay);

            // The badge and the logo share cell (0,0); the logo is added second, so it draws on
            // top when HasPLogo and HasPLetter are both true.
            logoGrid.Add(letterCircle, 0, 0);
            logoGrid.Add(manual, 0, 0);




            Microsoft.Maui.Controls.VerticalStackLayout feedHeadStack = new VerticalStackLayout();


            // The project label is held to a single truncated line so a long name cannot push the
            // icons out of the header row.
            TextLabel feedProjectLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs);
            feedProjectLabel.LineBreakMode = LineBreakMode.TailTruncation;
            feedProjectLabel.MaxLines = 1;
            feedProjectLabel.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "P", BindingMode.OneWay);
            feedProjectLabel.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasP", BindingMode.OneWay);
            feedHeadStack.Children.Add(feedProjectLabel);


            


            // The date and the globe icon sit side by side in two auto columns, and the whole pair
            // is hidden when HasFormattedDate is false.
            Grid feedDateGrid = new Grid()
            {
                RowSpacing = 0,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition() { Width = GridLength.Auto },
                    new ColumnDefinition() { Width = GridLength.Auto }
                },
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(){ Height = GridLength.Auto }
                },
                VerticalOptions = LayoutOptions.Center
            };

            TextLabel feedFormattedDateLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsDate);
            feedFormattedDateLabel.MaxLines = 1;
            feedFormattedDateLabel.VerticalOptions = LayoutOptions.Center;
            feedFormattedDateLabel.VerticalTextAlignment = TextAlignment.Center;
            feedFormattedDateLabel.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "FormattedDate", BindingMode.OneWay);
            feedDateGrid.Add(feedFormattedDateLabel, 0, 0);

            FontAwesomeIconTextLabel locationIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
            locationIcon.Text = FontAwesome.FAGlobeEurope;
            // The globe is scaled from the date label's font, for example 15 × 0.8 = 12, so it
            // stays in proportion with whatever size the label style sets.
            locationIcon.FontSize = feedFormattedDateLabel.FontSize * 0.8;
            locationIcon.VerticalOptions = LayoutOptions.Center;
            locationIcon.VerticalTextAlignment = TextAlignment.Center;
            feedDateGrid.Add(locationIcon, 1, 0);
            feedDateGrid.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasFormattedDate", BindingMode.OneWay);

            feedHeadStack.Children.Add(feedDateGrid);

            logoGrid.Add(feedHeadStack, 1, 0);

            FontAwesomeIconTextLabel notificationIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
            notificationIcon.Text = FontAwesome.FABell;
            notificationIcon.VerticalTextAlignment = TextAlignment.Center;
            notificationIcon.HorizontalTextAlignment = TextAlignment.Center;
            notificationIcon.Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
            // The bell shows or hides with the item's HasReminder value; its accessible
            // description joins the reminder text with the button-suffix resource.
            notificationIcon.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasReminder", BindingMode.Default);
            Microsoft.Maui.Controls.SemanticProperties.SetDescription(notificationIcon, QuaroRix.Texts.AppResourceTexts.lblReminder + QuaroRix.Texts.AppResourceTexts.lblSchaltfläche);
            // The bell is placed in the header only when App.KioskGnr is 0; otherwise it is built
            // and wired but never added to the layout.
            if (App.KioskGnr == 0)
            {
                logoGrid.Add(notificationIcon, 2, 0);
            }
            TapGestureRecognizer notificationTap = new TapGestureRecognizer();
            // Binding the command parameter to "." makes e.Parameter in the Tapped handler the
            // cell's current item, which is what GetFeedReminderBottomSheet receives.
            notificationTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
            notificationTap.Tapped += (s, e) =>
            {
                GetFeedReminderBottomSheet(e.Parameter, null);
            };
            notificationIcon.GestureRecognizers.Add(notificationTap);


            FontAwesomeIconTextLabel moreIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);

            moreIcon.Text = FontAwesome.FAEllipsisV;
            moreIcon.VerticalTextAlignment = TextAlignment.Center;
            moreIcon.HorizontalTextAlignment = TextAlignment.Center;
            moreIcon.Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
            // The more icon is shown whenever HasActionBar is true and, unlike the bell, is added
            // whatever the KioskGnr value.
            moreIcon.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasActionBar", BindingMode.Default);
            Microsoft.Maui.Controls.SemanticProperties.SetDescription(moreIcon, QuaroRix.Texts.AppResourceTexts.lblMehr + QuaroRix.Texts.AppResourceTexts.lblSchaltfläche);
            logoGrid.Add(moreIcon, 3, 0);
            TapGestureRecognizer moreTap = new TapGestureRecognizer();
            // As with the bell, the "." binding hands the bound item to GetFeedBottomSheet through
            // e.Parameter.
            moreTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
            moreTap.Tapped += (s, e) =>
            {
                GetFeedBottomSheet(e.Parameter, null);
            };
            moreIcon.GestureRecognizers.Add(moreTap);

            grid.Add(logoGrid, 0, 0);



            // The title may take two lines with tail truncation; its Text binding is set only
            // further down, after a change handler is attached to it.
            TextLabel innerLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
            innerLabel.LineBreakMode = LineBreakMode.TailTruncation;
            innerLabel.MaxLines = 2;
            innerLabel.LineHeight = 1.24;


            CachedImageFF img = new CachedImageFF();

            img.Aspect = Aspect.AspectFill;
            // The image and its border both use the full landscape converter's preferred width and
            // height, so the space is reserved before the picture loads.
            img.WidthRequest = imageSrcConverterFullLandscapeDokument.PreferedWidth;
            img.HeightRequest = imageSrcConverterFullLandscapeDokument.PreferedHeight;

            SelveRo border = new SelveRo
            {
                Thickness = useBorderOnImage ? 1 : 0,
                Padding = 0
            };
            // The stroke colour is bound only when an outline is requested; with thickness 0 no
            // stroke colour is needed.
            if (useBorderOnImage)
            {
                border.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
            }

            border.Radius = new Microsoft.Maui.CornerRadius(14 * LayoutDimensions.Instance.reduzeFaktor);

            Grid pictureGrid = new Grid()
            {
                Padding = 0,
                Margin = 0
            };


            pictureGrid.Add(img);

            AbsoluteLayout copyLayout = new AbsoluteLayout()
            {
                Margin = new Microsoft.Maui.Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))
            };
            TextLabel copyrightLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelCopyrightOverlay);
            copyrightLabel.Text = " © ";

            var copyBorder = new SelveRo()
            {
                Content = copyrightLabel,
                Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3),
                Radius = new Microsoft.Maui.CornerRadius(8 * LayoutDimensions.Instance.reduzeFaktor)
            };
            copyBorder.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary300"));
            // With PositionProportional, the position (1, 1) anchors the auto-sized badge to the
            // bottom-right corner of the AbsoluteLayout.
            AbsoluteLayout.SetLayoutBounds(copyBorder, new Microsoft.Maui.Graphics.Rect(1, 1.0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(copyBorder, AbsoluteLayoutFlags.PositionProportional);
            // The © badge is kept out of the accessibility tree, so screen readers read the image
            // description without it.
            copyBorder.SetValue(Microsoft.Maui.Controls.AutomationProperties.IsInAccessibleTreeProperty, false);
            copyLayout.Children.Add(copyBorder);
            // The whole overlay is shown only when the item's HasImageCR is true.
            copyLayout.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasImageCR", BindingMode.Default);

            pictureGrid.Add(copyLayout);

            border.Content = pictureGrid;
            border.WidthRequest = imageSrcConverterFullLandscapeDokument.PreferedWidth;
            border.HeightRequest = imageSrcConverterFullLandscapeDokument.PreferedHeight;
           


            // The image also receives the whole item through ItemProperty, alongside its URL (via
            // the converter) and its alt text.
            img.SetBinding(CachedImageFF.ItemProperty, ".");
            img.SetBinding(CachedImageFF.CacheUrlSource, "Image", BindingMode.OneWay, imageSrcConverterFullLandscapeDokument);
            img.SetBinding(CachedImageFF.AltTextProperty, "ImgAlt", BindingMode.OneWay);
            border.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasImage", BindingMode.Default);
            grid.Add(border, 0, 1);

            // Each time the title's Text changes, the image border is put into the accessibility
            // tree and given the image's current AltText as its description. The handler is
            // attached before the Title binding so the first value from the binding also triggers
            // it.
            innerLabel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == Microsoft.Maui.Controls.Label.TextProperty.PropertyName)
                {
                    border.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
                    Microsoft.Maui.Controls.SemanticProperties.SetDescription(border, img.AltText);
                }
            };
            innerLabel.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Title", BindingMode.OneWay);

            // Title, subtitle and the category/action row are stacked with FeedSpacing between
            // them.
            Microsoft.Maui.Controls.VerticalStackLayout innerStack = new VerticalStackLayout()
            {
                Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing)
            };

            innerStack.Children.Add(innerLabel);

            TextLabel subLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
            subLabel.MaxLines = 2;
            subLabel.LineHeight = 1.3;
            subLabel.LineBreakMode = LineBreakMode.TailTruncation;
            subLabel.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "SubTitle", BindingMode.OneWay);
            // The subtitle has its own visibility flag, SubTitleVisible, rather than being hidden
            // by an empty text.
            subLabel.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "SubTitleVisible", BindingMode.OneWay);
            innerStack.Children.Add(subLabel);

            // The category takes the Star column and fills the spare width; the bookmark and share
            // buttons take the two Auto columns at the right, FeedSpacing12 apart.
            Grid iconGrid = new Grid()
            {
                RowSpacing = 0,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition() { Width = GridLength.Star },
                      new ColumnDefinition() { Width = GridLength.Auto },
                    new ColumnDefinition() { Width = GridLength.Auto }
                },
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(){ Height = GridLength.Auto }
                }
            };

            TextLabel labelKategorie = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
            labelKategorie.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "KategorieText", BindingMode.OneWay);
            iconGrid.Add(labelKategorie, 0, 0);

            TorreviaIconButton bookmarkButton = new TorreviaIconButton(QuaroRix.Texts.AppResourceTexts.spraddfavorit, FontAwesome.FABookmark, "ColorWhite", "ColorSecondary");
            Microsoft.Maui.Controls.SemanticProperties.SetDescription(bookmarkButton, QuaroRix.Texts.AppResourceTexts.spraddfavorit);
            bookmarkButton.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasActionBar", BindingMode.Default);
            // The button label copies the category label's font size so the action row reads as
            // one line of the same size.
            bookmarkButton.buttonLabel.FontSize = labelKategorie.FontSize;
            // The bookmark glyph's font family comes from BookmarkedFont, so the item can switch
            // how the glyph looks between states.
            bookmarkButton.img.SetBinding(Microsoft.Maui.Controls.Label.FontFamilyProperty, "BookmarkedFont");
            bookmarkButton.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
            bookmarkButton.Tapped += (object s, TappedEventArgs e) =>
            {
                object param = e.Parameter;

                // The check needs the exact type feedItem; a null parameter, another type or a
                // subclass makes the tap do nothing.
                if (param != null && param.GetType() == typeof(QuaroRix.Sql.feedItem))
                {
                    QuaroRix.Sql.feedItem feedItm = (QuaroRix.Sql.feedItem)param;
                    // A LightDummy item is not bookmarked; instead OnTapped is raised with the
                    // notavailable target function, and the method returns.
                    if (feedItm.LightDummy)
                    {
                        OnTapped(this, new LoadContentEventArgs { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.notavailable });
                        return;
                    }
                    BookmarkItem(feedItm);
                }
            };
            // The button's content gets its accessibility hint from the item's BookmarkHint.
            bookmarkButton.Content.SetBinding(Microsoft.Maui.Controls.SemanticProperties.HintProperty, "BookmarkHint", BindingMode.Default);

            // Like the bell, the bookmark button is added only when App.KioskGnr is 0.
            if (App.KioskGnr == 0)
            {
                iconGrid.Add(bookmarkButton, 1, 0);
            }


            TorreviaIconButton shareButton = new TorreviaIconButton(QuaroRix.Texts.AppResourceTexts.lblTeilen, FontAwesome.FAArrowUpFromSquare, "ColorWhite", "ColorSecondary");
            Microsoft.Maui.Controls.SemanticProperties.SetDescription(shareButton, QuaroRix.Texts.AppResourceTexts.lblTeilen + QuaroRix.Texts.AppResourceTexts.lblSchaltfläche);
            shareButton.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasActionBar", BindingMode.Default);
            shareButton.buttonLabel.FontSize = labelKategorie.FontSize;
            shareButton.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
            shareButton.Tapped += (object s, TappedEventArgs e) =>
            {
                object param = e.Parameter;

                // The share tap uses the same exact-type check as the bookmark and then passes the
                // item to ShareUrl; it has no LightDummy check.
                if (param != null && param.GetType() == typeof(QuaroRix.Sql.feedItem))
                {
                    QuaroRix.Sql.feedItem feedItm = (QuaroRix.Sql.feedItem)param;
                    ShareUrl(feedItm);


                }
            };

            // The share button is also left out of the layout unless App.KioskGnr is 0.
            if (App.KioskGnr == 0)
            {
                iconGrid.Add(shareButton, 2, 0);
            }

            innerStack.Children.Add(iconGrid);

            grid.Add(innerStack, 0, 2);





            StackLayout line = LayoutSettings.getLayoutLineStackColorGrays();
            // The divider in row 3 is separated from the content above by a FeedSpacing top
            // margin.
            line.Margin = new Microsoft.Maui.Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 0);

            grid.Add(line, 0, 3);
            Syncfusion.Maui.Shimmer.SfShimmer shimmer = new Syncfusion.Maui.Shimmer.SfShimmer
            {
                VerticalOptions = LayoutOptions.Fill
            };
            // While the shimmer is active it keeps a minimum height equal to the landscape image
            // height, so the placeholder has a stable size. When it stops, -1 removes that minimum
            // and the real content sets the height.
            shimmer.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == Syncfusion.Maui.Shimmer.SfShimmer.IsActiveProperty.PropertyName)
                {
                    if (shimmer.IsActive)
                    {
                        shimmer.MinimumHeightRequest = imageSrcConverterFullLandscapeDokument.PreferedHeight;
                    }
                    else
                    {
                         shimmer.MinimumHeightRequest = -1;
                    }
                }
            };
            // The minimum is set once up front because the handler only reacts to changes, and the
            // first bound IsBusy value may not differ from the default.
            shimmer.MinimumHeightRequest = imageSrcConverterFullLandscapeDokument.PreferedHeight;
            shimmer.SetBinding(Syncfusion.Maui.Shimmer.SfShimmer.IsActiveProperty, "IsBusy", BindingMode.OneWay);
            shimmer.SetBinding(Syncfusion.Maui.Shimmer.SfShimmer.FillProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
            shimmer.SetBinding(Syncfusion.Maui.Shimmer.SfShimmer.WaveColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

            shimmer.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

            // The shimmer uses the Feed placeholder shape and wraps the whole entry grid as its
            // content.
            shimmer.Type = Syncfusion.Maui.Shimmer.ShimmerType.Feed;
            shimmer.Content = grid;

            // The outer stack adds content-width side padding and FeedSpacing above and below,
            // which spaces the entries apart in the list.
            Microsoft.Maui.Controls.VerticalStackLayout returnLayout = new VerticalStackLayout
            {
                Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing))
            };
            // AddSizeRefresher receives the outer layout together with the main image of the same
            // cell.
            AddSizeRefresher(returnLayout, img);

            TapGestureRecognizer tgr = new TapGestureRecognizer();
            tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
            tgr.Tapped += (s, e) =>
            {
                // The whole-cell tap wraps the bound item into ItemTappedEventArgs, passing it as
                // both group and item with index 0, and raises OnTapped.
                ItemTappedEventArgs itemTappedEventArgs = new ItemTappedEventArgs(e.Parameter,e.Parameter,0);
                OnTapped(this,itemTappedEventArgs);
            };

            returnLayout.GestureRecognizers.Add(tgr);
            // The shimmer is the outer stack's only child, so the whole entry, placeholder
            // included, sits inside the padded, tappable area.
            returnLayout.Add(shimmer);
            return returnLayout;
		});
        // The template is returned unmaterialized; controls are created only when the list runs
        // the factory for a cell.
        return dataTemplate;
    }
}
