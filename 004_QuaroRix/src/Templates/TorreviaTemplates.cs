/*
 * Builds a .NET MAUI DataTemplate for one list row, made of a two-row grid with the item content
 * on top and a gray separator line below. The content row has three columns: an image or icon
 * tile, a stack of bound text labels, and a chevron. The bool parameters choose between an icon
 * tile and a plain photo, add an info button, set truncation and show or hide the chevron. With
 * autoSize on, an IsVisible handler on the tile collapses the image column and widens the text
 * stack. Tapping the info icon opens the item's info text in a web view inside a bottom sheet,
 * raised through OnTapped.
 */
using DevExpress.Maui.CollectionView;
using QuaroRix.Converters;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using Syncfusion.Maui.PdfViewer;
using Syncfusion.Maui.Scheduler;
using System.Collections.ObjectModel;

namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {
        public DataTemplate BasicListTemplate(bool autoSize = false, bool showInfo = false, bool hasFaIcon = false, bool showArrow = true, bool limitBez=true, bool limitText=true, bool showFoto = true)
        {

            // The factory lambda runs once for every row the list creates, so each view, binding
            // and event handler below belongs to one row; the bool parameters are captured and
            // shared by all rows.
            return new DataTemplate(() =>
                {
                    // The single star column spans the row width; row 0 holds the content grid and
                    // row 1 the separator line.
                    var outerGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0, Padding = 0 };
                    outerGrid.ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                    };

                    outerGrid.RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition {Height = GridLength.Auto},
                        new RowDefinition {Height = GridLength.Auto},
                    };
                    
                    // The chevron is created before the content grid even when showArrow is false,
                    // because its font size sets the width of column 2.
                    FontAwesomeIconTextLabel arrow = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);

                    var itemRowContent = new Grid { RowSpacing = 0 };
                    itemRowContent.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                    // Left and right padding use the content spacing and top and bottom use
                    // FeedSpacing16; the width of the text stack below subtracts this horizontal
                    // padding.
                    itemRowContent.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
                    // Column 0 takes the ListImage width truncated to int. Column 2 takes the
                    // arrow font size truncated to int times 1.1, so a font size of 16 gives 17.6.
                    // Column 2 keeps this width even when the arrow is not added.
                    itemRowContent.ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition {Width = (int) LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage)},
                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                        new ColumnDefinition {Width = ((int)arrow.FontSize) * 1.1},
                    };
                    itemRowContent.RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition {Height = GridLength.Auto},
                    };
                    itemRowContent.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);
                        
                    // The outer container is filled and shown only when hasFaIcon is true; in that
                    // case it is the element in column 0 whose visibility drives the autoSize
                    // handler.
                    SelveRo outer = new SelveRo();
                    
                    // The photo is wrapped in a rounded-corner element, and only the wrapper goes
                    // into the grid, in the non-icon path.
                    CachedImageFF img = new CachedImageFF();
                    RoundRectangleCachedImage roundImg = new RoundRectangleCachedImage(img);
                    
                    TextLabel titleLbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderBaseTemplate);
                    // titleGrid and infoImg stay null unless showInfo is set, and both are
                    // assigned together. The autoSize handlers test titleGrid for null before they
                    // read infoImg.
                    Grid titleGrid = null;
                    FontAwesomeIconTextLabel infoImg = null;
                    VerticalStackLayout titleStack = new VerticalStackLayout{Spacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing), VerticalOptions = LayoutOptions.Center };
                    // The stack width is set explicitly: container width minus horizontal padding,
                    // the widths of columns 0 and 2, and the two column spacings between the three
                    // columns. For example, 400 − 32 − 60 − 17.6 − 12 − 12 = 266.4.
                    titleStack.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - itemRowContent.Padding.HorizontalThickness - itemRowContent.ColumnDefinitions[0].Width.Value - itemRowContent.ColumnDefinitions[2].Width.Value - itemRowContent.ColumnSpacing- itemRowContent.ColumnSpacing;
                    FontAwesomeIconTextLabel faIcon = null;
                    // The handler goes on whichever element occupies column 0. It is attached
                    // before that element's visibility is bound or set, so an item that starts
                    // hidden also triggers the collapse.
                    if (autoSize)
                    {
                        if (hasFaIcon)
                        {
                            outer.PropertyChanged += (s, e) =>
                            {
                                if (e.PropertyName == "IsVisible")
                                {
                                    if (!outer.IsVisible)
                                    {
                                        // Hiding zeroes column 0 and gives its width plus one
                                        // column spacing to the text stack.
                                        itemRowContent.ColumnDefinitions[0].Width = 0;
                                        titleStack.WidthRequest += (int) LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) + itemRowContent.ColumnSpacing;
                                        if (titleGrid != null)
                                        {
                                            // The title is capped at the stack width minus the
                                            // info icon's width (its font size times 1.1) and the
                                            // title grid spacing, so a long title truncates before
                                            // it reaches the icon.
                                            titleLbl.MaximumWidthRequest = titleStack.WidthRequest - ((infoImg.FontSize * 1.1) + titleGrid.ColumnSpacing);
                                        }
                                        // The negative left margin pulls the stack over the
                                        // spacing gap that remains beside the empty column, so the
                                        // text starts at the padding edge.
                                        titleStack.Margin = new Thickness(-itemRowContent.ColumnSpacing, 0, 0, 0);
                                    }
                                    else
                                    {
                                        // Showing restores the image column and recomputes the
                                        // stack width from scratch with the same formula as the
                                        // initial width, instead of subtracting what was added.
                                        itemRowContent.ColumnDefinitions[0].Width = (int) LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage);
                                        titleStack.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - itemRowContent.Padding.HorizontalThickness - itemRowContent.ColumnDefinitions[0].Width.Value - itemRowContent.ColumnDefinitions[2].Width.Value - itemRowContent.ColumnSpacing - itemRowContent.ColumnSpacing;
                                        if (titleGrid != null)
                                        {
                                            titleLbl.MaximumWidthRequest = titleStack.WidthRequest - ((infoImg.FontSize * 1.1) + titleGrid.ColumnSpacing);
                                        }
                                        titleStack.Margin = 0;
                                    }
                                }
                            };
                        }
                        else
                        {
                            // Same collapse and restore logic as above, driven by the photo
                            // wrapper's visibility for rows without an icon tile.
                            roundImg.PropertyChanged += (s, e) =>
                            {
                                if (e.PropertyName == "IsVisible")
                                {
                                    if (!roundImg.IsVisible)
                                    {
                                        itemRowContent.ColumnDefinitions[0].Width = 0;
                                        titleStack.WidthRequest += (int) LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) + itemRowContent.ColumnSpacing;
                                        if (titleGrid != null)
                                        {
                                            titleLbl.MaximumWidthRequest = titleStack.WidthRequest - ((infoImg.FontSize * 1.1) + titleGrid.ColumnSpacing);
                                        }
                                        titleStack.Margin = new Thickness(-itemRowContent.ColumnSpacing, 0, 0, 0);
                                    }
                                    else
                                    {
                                        // The restore path sets back the truncated ListImage width
                                        // before the text width is recomputed from it.
                                        itemRowContent.ColumnDefinitions[0].Width = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage);
                                        titleStack.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - itemRowContent.Padding.HorizontalThickness - itemRowContent.ColumnDefinitions[0].Width.Value - itemRowContent.ColumnDefinitions[2].Width.Value - itemRowContent.ColumnSpacing - itemRowContent.ColumnSpacing;
                                        if (titleGrid != null)
                                        {
                                            titleLbl.MaximumWidthRequest = titleStack.WidthRequest - ((infoImg.FontSize * 1.1) + titleGrid.ColumnSpacing);
                                        }
                                        titleStack.Margin = 0;
                                    }
                                }
                            };
                        }
                    }                    
                    // The icon tile layers the font icon and the photo in one AbsoluteLayout. The
                    // photo is added after the icon, so it is drawn on top when both are visible.
                    if (hasFaIcon)
                    {
                        CachedImageFF faImage = new CachedImageFF();
                        faImage.Aspect = Aspect.AspectFit;
                        faImage.VerticalOptions = LayoutOptions.Center;
                        faImage.HorizontalOptions = LayoutOptions.Center;
                        // The tile photo is square; both sides use the converter's PreferedWidth.
                        faImage.WidthRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth;
                        faImage.HeightRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth;
                        faImage.SetBinding(CachedImageFF.CacheUrlSource, "Image", BindingMode.OneWay, imageSrcConverterBasicFotoNoCenter);
                        faImage.SetBinding(CachedImageFF.IsVisibleProperty, "HasImage");
                        var fInnerGrid = new AbsoluteLayout
                        {
                            WidthRequest = (int) imageSrcConverterBasicFotoNoCenter.PreferedWidth,
                            HeightRequest = (int) imageSrcConverterBasicFotoNoCenter.PreferedWidth
                        };
                        //FontIcon
                        faIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidListIcon);
                        faIcon.WidthRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth;
                        faIcon.HeightRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth;
                        faIcon.VerticalOptions = LayoutOptions.Center;
                        faIcon.HorizontalOptions = LayoutOptions.Center;
                        faIcon.HorizontalTextAlignment = TextAlignment.Center;
                        faIcon.VerticalTextAlignment = TextAlignment.Center;
                        // The glyph size is 40 percent of the tile width truncated to int, so a
                        // width of 60 gives a font size of 24.
                        faIcon.FontSize = (int) (imageSrcConverterBasicFotoNoCenter.PreferedWidth * 0.4);
                        faIcon.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
                        // Proportional position 0.5,0.5 with −1 width and height centers the child
                        // at its own measured size.
                        AbsoluteLayout.SetLayoutBounds(faIcon, new Rect(0.5, 0.5, -1, -1));
                        AbsoluteLayout.SetLayoutFlags(faIcon, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);
                        faIcon.SetBinding(Label.TextProperty, "FontChar");
                        faIcon.SetBinding(Label.IsVisibleProperty, "HasFontAwesomeIcon");
                        fInnerGrid.Children.Add(faIcon);

                        AbsoluteLayout.SetLayoutBounds(faImage, new Rect(0.5, 0.5, -1, -1));
                        AbsoluteLayout.SetLayoutFlags(faImage, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);
                        fInnerGrid.Children.Add(faImage);
                        // The corner radius of 8 is scaled by reduzeFaktor, like the other layout
                        // sizes.
                        outer.Radius = 8 * LayoutDimensions.Instance.reduzeFaktor;
                        outer.Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);
                        outer.Content = fInnerGrid;
                        // The container is the same square size as its inner layout, with
                        // FeedSpacing8 padding and the background color bound to the item's
                        // FontBackgroundColor.
                        outer.WidthRequest = outer.HeightRequest = (int) imageSrcConverterBasicFotoNoCenter.PreferedWidth;
                        outer.VerticalOptions = LayoutOptions.FillAndExpand;
                                outer.HorizontalOptions = LayoutOptions.FillAndExpand;
                        outer.SetBinding(VisualElement.BackgroundColorProperty, "FontBackgroundColor");
                        // The tile's visibility comes from HasImage and HasFontAwesomeIcon
                        // combined through BooleanOrConverter. With autoSize on, changes to this
                        // value run the column collapse handler above.
                        outer.SetBinding(VisualElement.IsVisibleProperty, new MultiBinding() { Converter = new BooleanOrConverter(), Bindings = new Collection<BindingBase>() { new Binding("HasImage"), new Binding("HasFontAwesomeIcon")},  Mode=BindingMode.OneWay });
                        itemRowContent.Add(outer, 0, 0);
                        
                    }
                    else
                    {
                        // The plain photo uses PreferedWidth and PreferedHeight, so unlike the
                        // icon tile it need not be square.
                        img.Aspect = Aspect.AspectFit;
                        img.WidthRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth;
                        img.HeightRequest = imageSrcConverterBasicFotoNoCenter.PreferedHeight;
                        // With showFoto false, no image source is bound and the wrapper is hidden
                        // for good. If autoSize is also on, the handler already attached collapses
                        // column 0 at this point.
                        if (showFoto)
                        {
                            img.SetBinding(CachedImageFF.CacheUrlSource, "Image", BindingMode.OneWay, imageSrcConverterBasicFotoNoCenter);
                            roundImg.SetBinding(CachedImageFF.IsVisibleProperty, "HasImage");
                        }
                        else
                        {
                            roundImg.IsVisible = false;
                        }
                        roundImg.VerticalOptions = LayoutOptions.Center;
                        roundImg.HorizontalOptions = LayoutOptions.Center;
                        // The decorative photo is removed from the accessibility tree; the chevron
                        // below gets the same treatment.
                        roundImg.SetIsInAccessibleTree(false);
                        itemRowContent.Add(roundImg, 0, 0);
                    }
                    // limitBez caps the title at two lines with tail truncation; otherwise it
                    // wraps with no line limit.
                    if (limitBez)
                    {
                        titleLbl.LineBreakMode = LineBreakMode.TailTruncation;
                        titleLbl.MaxLines = 2;
                    }
                    else
                    {
                        titleLbl.LineBreakMode = LineBreakMode.WordWrap;
                    }
                    titleLbl.SetBinding(Label.TextProperty, "Title");
                    // With showInfo, the title and the info icon sit side by side in two
                    // auto-width columns.
                    if (showInfo)
                    {
                        titleGrid = new Grid();
                        titleGrid.ColumnDefinitions = new ColumnDefinitionCollection()
                        {
                            new ColumnDefinition() { Width= GridLength.Auto },
                            new ColumnDefinition() { Width = GridLength.Auto },
                        };
                        titleGrid.RowDefinitions = new RowDefinitionCollection()
                        {
                            new RowDefinition() { Height = GridLength.Star }
                        };
                        titleGrid.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);
                        titleGrid.Add(titleLbl, 0, 0);
                        infoImg = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLabelListInfoKalender);
                        infoImg.Text = FontAwesome.FAInfoCircle;
                        // The info glyph copies the title's font size, and the autoSize handlers
                        // use this same value to reserve the icon's width.
                        infoImg.FontSize = titleLbl.FontSize;
                        infoImg.HorizontalOptions = LayoutOptions.Start;
                        infoImg.VerticalOptions = LayoutOptions.Center;
                        infoImg.VerticalTextAlignment = TextAlignment.Center;
                        var taptRecInfo = new TapGestureRecognizer();
                        // Binding CommandParameter to InfoText delivers the item's info text to
                        // the Tapped handler as e.Parameter.
                        taptRecInfo.SetBinding(TapGestureRecognizer.CommandParameterProperty, "InfoText");
                        taptRecInfo.Tapped += (s, e) =>
                        {
                            // Only a non-null string parameter opens the sheet; any other value
                            // makes the tap do nothing.
                            if (e.Parameter != null && e.Parameter is string)
                            {
                                TorreviaWebView webV = new TorreviaWebView(false, false, true)
                                {
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                };
                                // URLs starting with http, mailto or tel are sent on through
                                // OnTapped as a Web action, and the handler returns true.
                                // about:blank returns false. Every other URL, including the prefix
                                // with the empty branch, returns true.
                                webV.OnNavigateTo += (b, u) =>
                                {
                                    var url = u.ToString();
                                    if (url.StartsWith("http") || url.StartsWith("mailto") || url.StartsWith("tel"))
                                    {
                                        OnTapped(this, new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = url });
                                        return true;
                                    }
                                    if (url.StartsWith("gem2go"))
                                    {
                                    }
                                    else if (url.StartsWith("about:blank"))
                                    {
                                        return false;
                                    }
                                    return true;
                                };
                                // The info text is loaded as HTML body content, and then the web
                                // view is passed as the content of a fullscreen bottom sheet
                                // request, with the tap recognizer as sender.
                                webV.HtmlBodyContent = (string) e.Parameter;
                                OnTapped(s, new LoadBottomFullscreenSheetEventArgs() { Content = webV });
                            }
                        };
                        infoImg.GestureRecognizers.Add(taptRecInfo);
                        // The info icon is shown only for items whose HasInfo is true, but its
                        // column stays in the title grid either way.
                        infoImg.SetBinding(VisualElement.IsVisibleProperty, "HasInfo");
                        titleGrid.Add(infoImg, 1, 0);

                        titleStack.Children.Add(titleGrid);
                    }
                    else
                    {
                        // Without showInfo, the title label goes straight into the stack and
                        // titleGrid stays null.
                        titleStack.Children.Add(titleLbl);
                    }
                    
                    // limitText keeps the subtitle to one truncated line; otherwise it wraps. Its
                    // visibility follows SubTitleVisible.
                    TextLabel lblSubTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate);
                    if (limitText)
                    {
                        lblSubTitle.MaxLines = 1;
                        lblSubTitle.LineBreakMode = LineBreakMode.TailTruncation;
                    }
                    else
                    {
                        lblSubTitle.LineBreakMode = LineBreakMode.WordWrap;
                    }
                    lblSubTitle.SetBinding(Label.TextProperty, "SubTitle");
                    lblSubTitle.SetBinding(Label.IsVisibleProperty, "SubTitleVisible");
                    titleStack.Children.Add(lblSubTitle);
                    // The status line binds FormattedText rather than Text, so FormattedStatus
                    // must supply formatted text. It is limited to three lines with tail
                    // truncation.
                    var lblFormattedStatus = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate);
                    lblFormattedStatus.MaxLines = 3;
                    lblFormattedStatus.VerticalTextAlignment = TextAlignment.Center;
                    lblFormattedStatus.VerticalOptions = LayoutOptions.Center;
                    lblFormattedStatus.LineBreakMode = LineBreakMode.TailTruncation;
                    lblFormattedStatus.SetBinding(Label.FormattedTextProperty, "FormattedStatus");
                    lblFormattedStatus.SetBinding(Label.IsVisibleProperty, "FormattedStatusVisible");
                    titleStack.Children.Add(lblFormattedStatus);
                    // GemeindeName is also bound to FormattedText, so the item property must
                    // provide formatted text, not a plain string.
                    var lblGemeindeName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItemItalic);
                    lblGemeindeName.SetBinding(Label.FormattedTextProperty, "GemeindeName");
                    lblGemeindeName.SetBinding(Label.IsVisibleProperty, "GemeindeNameVisible");
                    titleStack.Children.Add(lblGemeindeName);

                    // The text stack fills column 1, at the explicit width computed above.
                    itemRowContent.Add(titleStack, 1, 0);

                    
                    // The chevron is always configured, but it enters the grid only when showArrow
                    // is true. Column 2 keeps its width in both cases.
                    arrow.Text = FontAwesome.FAChevronRight;
                    arrow.VerticalOptions = LayoutOptions.Center;
                    arrow.HorizontalOptions = LayoutOptions.End;
                    arrow.VerticalTextAlignment = TextAlignment.Center;
                    arrow.HorizontalTextAlignment = TextAlignment.End;
                    arrow.SetIsInAccessibleTree(false);
                    if (showArrow)
                    {
                        itemRowContent.Add(arrow, 2, 0);
                    }
                    
                    // The content fills row 0, and the separator fills row 1 beneath it.
                    outerGrid.Add(itemRowContent, 0, 0);
                    
                    var lineBorder = LayoutSettings.getLayoutLineColorGrays();
                    outerGrid.Add(lineBorder, 0, 1);
                    
                    return outerGrid;
                }
            );

        }  
    }
}
