using Syncfusion.Maui.Shimmer;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using QuaroRix.Sql;

namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {
        /// <summary>
        /// The factory lambda runs once for each control tree the template creates, so every card
        /// gets its own controls and its own event closures. useBorderOnImage switches the image
        /// frame between a 1-unit outlined stroke and no stroke.
        /// </summary>
        public DataTemplate PortraitTemplateFeedWithDate(bool useBorderOnImage = false) => new(() =>
        {
            // The four auto rows hold, in order, the header chip grid (row 0), the framed image
            // (row 1), the text block (row 2) and the separator line (row 3). The single star
            // column gives each row the full card width.
            var mainGrid = new Grid
            {
                RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                ColumnSpacing = 0,
                ColumnDefinitions =
            {
                new ColumnDefinition
                    {
                        Width = GridLength.Star,
                    },
                },
                RowDefinitions =
            {
                new RowDefinition
                    {
                        Height = GridLength.Auto,
                    },
                 new RowDefinition
                    {
                        Height = GridLength.Auto,
                    },
                new RowDefinition
                    {
                        Height = GridLength.Auto,
                    },
                new RowDefinition
                    {
                        Height = GridLength.Auto,
                    },
                },
            };
            mainGrid.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
            // Column 0 holds the logo or letter badge, and column 1 is star-sized so the chip
            // title takes whatever width is left. Columns 2 and 3 are auto-sized for the reminder
            // and more-action icons, and they collapse when those icons are hidden or not added.
            var chipGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition {Width= GridLength.Auto},
                    new ColumnDefinition {Width= GridLength.Star},
                    new ColumnDefinition {Width= GridLength.Auto},
                    new ColumnDefinition {Width= GridLength.Auto}
                },
                RowDefinitions =
                {
                     new RowDefinition
                     {
                         Height = GridLength.Auto,
                     },
                },
            };
            // The logo uses PreferedWidth for both width and height, so it is always square.
            var image = new BelraZo.CachedImageFF(false, true)
            {
                Aspect = Aspect.AspectFill, WidthRequest = imageSrcConverterFeedLogo.PreferedWidth, HeightRequest = imageSrcConverterFeedLogo.PreferedWidth,
            };
            var logoImage = new RoundRectangleCachedImage(image, 4 * LayoutDimensions.Instance.reduzeFaktor);
            // The PLogo value passes through imageSrcConverterFeedLogo before it reaches
            // CacheUrlSource.
            image.SetBinding(CachedImageFF.CacheUrlSource, "PLogo", BindingMode.OneWay, imageSrcConverterFeedLogo);
            logoImage.Margin = new Thickness(0,0,LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),0);
            logoImage.SetBinding(VisualElement.IsVisibleProperty, "HasPLogo", BindingMode.OneWay);

            TextLabel label = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
            label.VerticalTextAlignment = TextAlignment.Center;
            label.HorizontalTextAlignment = TextAlignment.Center;
            label.SetBinding(Label.TextProperty, "PLetter", BindingMode.OneWay);

            // Width and height both come to PreferedWidth + 1, because image.WidthRequest was set
            // to that same width above. The badge is therefore a square one unit larger than the
            // logo; for example, a width of 40 gives a 41 by 41 badge.
            var kategorieLetterBorder = new SelveRo
            {
                Margin = new Thickness(0,0,LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),0),
                Radius = 4 * LayoutDimensions.Instance.reduzeFaktor,
                WidthRequest = imageSrcConverterFeedLogo.PreferedWidth + 1,
                HeightRequest = image.WidthRequest + 1,
                Content = label,
            };
            kategorieLetterBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));
            kategorieLetterBorder.SetBinding(VisualElement.IsVisibleProperty, "HasPLetter", BindingMode.OneWay);


            // The badge and the logo share cell (0,0). The logo is added second, so it draws on
            // top when HasPLetter and HasPLogo are both true.
            chipGrid.Add(kategorieLetterBorder,0,0);
            chipGrid.Add(logoImage,0,0);

            var verticalStackLayout = new VerticalStackLayout
            {
                VerticalOptions = LayoutOptions.Center,
            };
            TextLabel titleLabelChip = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs);
            titleLabelChip.LineBreakMode = LineBreakMode.TailTruncation;
            titleLabelChip.MaxLines = 1;
            titleLabelChip.VerticalTextAlignment = TextAlignment.Center;
            titleLabelChip.SetBinding(Label.TextProperty, "P", BindingMode.OneWay);
            titleLabelChip.SetBinding(VisualElement.IsVisibleProperty, "HasP", BindingMode.OneWay);
            verticalStackLayout.Children.Add(titleLabelChip);
            // The chip title sits in the star column, so a long text is cut to one line with a
            // tail ellipsis instead of pushing the icons out of the row.
            chipGrid.Add(verticalStackLayout,1,0);

            var reminderButton = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
            reminderButton.Text = FontAwesome.FABell;
            reminderButton.VerticalTextAlignment = reminderButton.HorizontalTextAlignment = TextAlignment.Center;
            reminderButton.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0 , LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
            // No BindingMode is given here, so the binding uses the property's default mode.
            reminderButton.SetBinding(VisualElement.IsVisibleProperty, "HasReminder");
            SemanticProperties.SetDescription(reminderButton, AppResourceTexts.lblReminder + AppResourceTexts.lblSchaltfläche);
            // In kiosk mode the reminder icon is never added to the grid, so its tap handler below
            // can never fire.
            if (App.KioskGnr == 0)
            { chipGrid.Add(reminderButton, 2, 0); }
            var reminderBtnGesture = new TapGestureRecognizer();
            // Binding "." makes the parameter the card's binding context itself, which then
            // arrives in the handler as e.Parameter.
            reminderBtnGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            reminderBtnGesture.Tapped += (s, e) => { GetFeedReminderBottomSheet(e.Parameter); };
            reminderButton.GestureRecognizers.Add(reminderBtnGesture);

            var actionbarButton = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
            actionbarButton.Text = FontAwesome.FAEllipsisV;
            actionbarButton.VerticalTextAlignment = actionbarButton.HorizontalTextAlignment = TextAlignment.Center;
            actionbarButton.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
            actionbarButton.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar");
            SemanticProperties.SetDescription(actionbarButton, AppResourceTexts.lblMehr + AppResourceTexts.lblSchaltfläche);
            // Unlike the reminder icon, the more-action icon is added in every mode; only the
            // HasActionBar binding hides it.
            chipGrid.Add(actionbarButton, 3, 0);
            var actionbarBtnGesture = new TapGestureRecognizer();
            actionbarBtnGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            actionbarBtnGesture.Tapped += (s, e) => { GetFeedBottomSheet(e.Parameter); };
            actionbarButton.GestureRecognizers.Add(actionbarBtnGesture);

            mainGrid.Add(chipGrid,0,0);


            TextLabel title = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
            title.LineBreakMode = LineBreakMode.TailTruncation;
            title.MaxLines = 2;
            title.LineHeight = 1.24;
            // The main image is sized from imageSrcConverterFullPortrait, and the border is given
            // the same size further down so the frame fits the image exactly.
            BelraZo.CachedImageFF img = new BelraZo.CachedImageFF(false, true)
            {
                Aspect = Aspect.AspectFill, WidthRequest = imageSrcConverterFullPortrait.PreferedWidth, HeightRequest = imageSrcConverterFullPortrait.PreferedHeight,
            };
            var border = new SelveRo(){ Padding = 0, };
            // When useBorderOnImage is false, a thickness of 0 hides the stroke, so no stroke
            // color binding is needed.
            border.Thickness = useBorderOnImage ? 1 : 0;
            if (useBorderOnImage)
            { border.SetBinding(SelveRo.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke")); }
            border.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
            var imageAbsoluteLayout = new Grid{Padding = 0, Margin = 0,};
            imageAbsoluteLayout.Children.Add(img);
            TextLabel copyrightLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelCopyrightOverlay);
            copyrightLabel.Text = " © ";
            SelveRo borderCopyright = new()
            {
                Content = copyrightLabel,
                Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3),
            };
            borderCopyright.Radius = 8 * LayoutDimensions.Instance.reduzeFaktor;
            borderCopyright.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary300)));
            var absoluteLayout = new AbsoluteLayout();
            absoluteLayout.Margin = new Thickness(0,0,LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
            AbsoluteLayout.SetLayoutFlags(borderCopyright, AbsoluteLayoutFlags.PositionProportional);
            // With PositionProportional, the X and Y values of 1 pin the chip to the bottom-right
            // corner. A size of -1 is AbsoluteLayout's autosize, so the chip fits its " © " label.
            AbsoluteLayout.SetLayoutBounds(borderCopyright, new Rect(1, 1, -1, -1));
            AutomationProperties.SetIsInAccessibleTree(borderCopyright, false);
            absoluteLayout.Children.Add(borderCopyright);
            absoluteLayout.SetBinding(VisualElement.IsVisibleProperty, "HasImageCR");
            var dateContainer = new AbsoluteLayout();
            var dateBorder = new SelveRo { Radius = 14 * LayoutDimensions.Instance.reduzeFaktor };
            dateBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            // The date badge is a square feedDateHeight wide and high; the label font sizes below
            // are derived from it.
            dateBorder.WidthRequest = dateBorder.HeightRequest = feedDateHeight;
            Grid monthdayGrid = new()
            {
                RowDefinitions =
                    {
                        new RowDefinition
                        {
                            Height = GridLength.Auto,

                        },
                        new RowDefinition
                        {
                            Height = GridLength.Auto,

                        }
                    },
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Fill
            };

            TextLabel monthLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedMonth);
            monthLabel.SetBinding(Label.TextProperty, "StartMonth");
            // Both font sizes read dateBorder.HeightRequest, so this must come after that height
            // is set; before it, the value is the default -1. For example, a feedDateHeight of 48
            // gives a month size of 12 and a day size of 16.8.
            monthLabel.FontSize = dateBorder.HeightRequest * 0.25;
            monthdayGrid.Add(monthLabel, 0,0);
            TextLabel dayLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedDay);
            dayLabel.SetBinding(Label.TextProperty, "StartDay");
            dayLabel.FontSize = dateBorder.HeightRequest * 0.35;
            monthdayGrid.Add(dayLabel, 0,1);
            dateBorder.Content = monthdayGrid;
            // Proportional position (0,0) with autosize pins the badge to the top-left corner, and
            // the container margin set below insets it from the image edges.
            AbsoluteLayout.SetLayoutBounds(dateBorder, new Rect(0, 0, -1, -1));
            AbsoluteLayout.SetLayoutFlags(dateBorder, AbsoluteLayoutFlags.PositionProportional);
            AutomationProperties.SetIsInAccessibleTree(dateBorder, false);
            dateContainer.Children.Add(dateBorder);
            dateContainer.Margin = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),0,0);
            dateContainer.SetBinding(VisualElement.IsVisibleProperty, "HasDate");
            imageAbsoluteLayout.Children.Add(dateContainer);
            imageAbsoluteLayout.Children.Add(absoluteLayout);
            border.Content = imageAbsoluteLayout;
            border.WidthRequest = imageSrcConverterFullPortrait.PreferedWidth;
            border.HeightRequest = imageSrcConverterFullPortrait.PreferedHeight;
            // The image receives the whole item as well as the converted Image URL and the alt
            // text.
            img.SetBinding(CachedImageFF.ItemProperty, ".");
            img.SetBinding(CachedImageFF.CacheUrlSource, "Image", BindingMode.OneWay, imageSrcConverterFullPortrait);
            img.SetBinding(CachedImageFF.AltTextProperty, "ImgAlt", BindingMode.OneWay);
            border.SetBinding(VisualElement.IsVisibleProperty, "HasImage");
      
            mainGrid.Add(border, 0, 1);
            // The handler is attached before the Title binding is set, so the first binding of
            // each item already runs it. It puts the image frame into the accessibility tree and
            // describes it with img.AltText as that property stands at that moment.
            title.PropertyChanged += (s, e) => { if (e.PropertyName == Label.TextProperty.PropertyName) 
                {
                    AutomationProperties.SetIsInAccessibleTree(border, true);               
                    SemanticProperties.SetDescription(border, img.AltText);
                } }; 
            title.SetBinding(Label.TextProperty, "Title");
            var contentTextContainer = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), };
            contentTextContainer.Children.Add(title);
            TextLabel subTitleLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
            subTitleLabel.MaxLines = 2;
            subTitleLabel.LineHeight = 1.3;
            subTitleLabel.LineBreakMode = LineBreakMode.TailTruncation;
            subTitleLabel.SetBinding(Label.TextProperty, "SubTitle");
            subTitleLabel.SetBinding(VisualElement.IsVisibleProperty, "SubTitleVisible", BindingMode.OneWay);
            contentTextContainer.Children.Add(subTitleLabel);

            // Column 0, which is star-sized, holds the category text. Columns 1 and 2 are
            // auto-sized for the bookmark and share buttons, spaced by FeedSpacing12.
            var footer = new Grid { RowSpacing = 0, ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),

                ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition
                        {
                            Width = GridLength.Star
                        },
                        new ColumnDefinition
                        {
                            Width = GridLength.Auto
                        },
                        new ColumnDefinition
                        {
                            Width = GridLength.Auto
                        },
                    },

                    RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition
                        {
                            Height = GridLength.Auto
                        },
                    }
            };

            var selectedKategorieLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie) as TextLabel;
            selectedKategorieLabel.SetBinding(Label.TextProperty, "KategorieText");

            footer.Add(selectedKategorieLabel, 0,0);
            
            var saveFAB = new TorreviaIconButton(AppResourceTexts.spraddfavorit, FontAwesome.FABookmark, nameof(ThemeColor.ColorWhite), nameof(ThemeColor.ColorSecondary));
            // The button text size is copied from the category label, so the footer texts line up
            // in one size.
            saveFAB.buttonLabel.FontSize = selectedKategorieLabel.FontSize;
            saveFAB.img.SetBinding(Label.FontFamilyProperty, "BookmarkedFont");
            saveFAB.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar");
            saveFAB.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            SemanticProperties.SetDescription(saveFAB, AppResourceTexts.spraddfavorit);
            // The handler acts only when the parameter's exact runtime type is feedItem, so null,
            // other types and subclasses are ignored. An item flagged LightDummy is not
            // bookmarked; instead it raises OnTapped with the notavailable target and returns.
            saveFAB.Tapped += (s, e) => { 
                var obj = e.Parameter;
                if (obj != null && obj.GetType() == typeof(feedItem))
                {
                    var parameterItem = (feedItem)obj;
                    if (parameterItem.LightDummy)
                    {
                        OnTapped(this, new LoadContentEventArgs() { TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.notavailable });
                        return;
                    }
                    BookmarkItem(parameterItem);
                }
            };
            // The hint is bound per item through BookmarkHint, so screen readers get an
            // item-specific hint while the description text stays fixed.
            saveFAB.Content.SetBinding(SemanticProperties.HintProperty, "BookmarkHint");
            if (App.KioskGnr == 0)
            {
                footer.Add(saveFAB, 1, 0);
            }



            var shareFAB = new TorreviaIconButton(AppResourceTexts.lblTeilen, FontAwesome.FAArrowUpFromSquare, nameof(ThemeColor.ColorWhite), nameof(ThemeColor.ColorSecondary));
            shareFAB.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar");
            shareFAB.buttonLabel.FontSize = selectedKategorieLabel.FontSize;
            shareFAB.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            SemanticProperties.SetDescription(shareFAB, AppResourceTexts.lblTeilen + AppResourceTexts.lblSchaltfläche);
            // Sharing uses the same exact feedItem type check as bookmarking, but has no
            // LightDummy branch.
            shareFAB.Tapped += (s, e) => { var obj = e.Parameter;
                if (obj != null && obj.GetType() == typeof(feedItem))
                { var parameterItem = (feedItem)obj; ShareUrl(parameterItem); }};
            if (App.KioskGnr == 0)
            {
                footer.Add(shareFAB, 2, 0);
            }

            // The footer is the last child of the text block, below the title and the subtitle.
            contentTextContainer.Children.Add(footer);
            mainGrid.Add(contentTextContainer, 0, 2);

            var line = LayoutSettings.getLayoutLineStackColorGrays();
            // A top margin of FeedSpacing separates the line from the footer above it.
            line.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 0);
            mainGrid.Add(line, 0, 3);

            SfShimmer shimmer = new SfShimmer
            {
                VerticalOptions = LayoutOptions.Fill,
            };

            // While the shimmer is active, it keeps at least the image's preferred height so the
            // placeholder takes up the card's space. When it goes inactive, the minimum is reset
            // to -1, which removes the constraint and lets the real content decide the height.
            shimmer.PropertyChanged += (s, e) => {
                if (e.PropertyName == SfShimmer.IsActiveProperty.PropertyName)
                    if (shimmer.IsActive)
                    { shimmer.MinimumHeightRequest = imageSrcConverterFullPortrait.PreferedHeight; }
                    else
                    { shimmer.MinimumHeightRequest = -1; }
            };
            // This initial minimum is set before the IsBusy binding, so the first layout already
            // reserves the image height even if no property change has fired yet.
            shimmer.MinimumHeightRequest = imageSrcConverterFullPortrait.PreferedHeight;
            shimmer.SetBinding(SfShimmer.IsActiveProperty, "IsBusy", BindingMode.OneWay);
            shimmer.SetBinding(SfShimmer.FillProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));
            shimmer.SetBinding(SfShimmer.WaveColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
            shimmer.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
            // The Feed shimmer type draws the placeholder shape while loading; the card grid set
            // as Content is what shows afterwards.
            shimmer.Type = ShimmerType.Feed;
            shimmer.Content = mainGrid;

            // The outer stack applies the left, right and vertical content spacing around the
            // whole card, and it carries the card-level tap recognizer.
            var mainContainer = new VerticalStackLayout() { Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing)) };
            AddSizeRefresher(mainContainer, img);
            TapGestureRecognizer tgr = new();
            tgr.Tapped += (s, e) =>
            {
                // The bound item is passed as both the group and the item, with index 0, so
                // OnTapped receives the card's data object as a standard ItemTappedEventArgs.
                var te = new ItemTappedEventArgs(e.Parameter, e.Parameter, 0);

                OnTapped(this, te);
            };
            // The parameter binding is set on the recognizer after its handler; e.Parameter still
            // carries the item because the handler only reads it at tap time.
            tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            mainContainer.GestureRecognizers.Add(tgr);

            // The shimmer, which wraps the whole card grid, is the only child of the outer stack,
            // and this stack is the template's root view.
            mainContainer.Children.Add(shimmer);
            return mainContainer;
        });
}
}
