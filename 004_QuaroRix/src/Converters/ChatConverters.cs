/*
 * Value converters for a .NET MAUI chat screen. BooleanOrConverter collapses several bound values
 * into one flag. ChatBackLinkConverter turns a copilotItem into a view tree: an expander whose
 * header shows a title, up to six reference symbols and a chevron, and whose body is a horizontal
 * teaser list of the first nine references, followed by one button per reference that carries a
 * backlink. Taps on teaser cards and on buttons both leave through the converter's Clicked event,
 * with the tapped reference in ItemTappedEventArgs. ChatHtmlConverter rewrites [R<digits>] markers
 * in a message string as HTML spans holding a reference icon.
 */
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Grid = Microsoft.Maui.Controls.Grid;

namespace QuaroRix.Converters;

/// <summary>
/// Multibinding converter that returns true if any input values are true.
/// </summary>
public class BooleanOrConverter : IMultiValueConverter
{
    /// <summary>
    /// Scans every bound value and reports true if at least one is a boxed bool set to true. Nulls
    /// and non-bool values count as false, and an empty array yields false. For example, [false,
    /// null, "x", true] gives true. The loop does not stop early, but that does not change the
    /// result.
    /// </summary>
    public object Convert(
        object[] values,
        Type targetType,
        object parameter,
        CultureInfo culture)
    {
        var result = false;

        foreach (var value in values)
        {
            if (value is bool && (bool)value == true)
            {
                result = true;
            }
        }

        return result;
    }

    public object[] ConvertBack(
        object value,
        Type[] targetTypes,
        object parameter,
        CultureInfo culture)
    {
        // Only one-way bindings are supported; any attempt to push a value back to the sources
        // throws.
        throw new NotSupportedException("BooleanAndConverter is a OneWay converter.");
    }
}

/// <summary>
/// Builds a view instead of a plain value, so the binding target is expected to accept a View.
/// Listeners attach to Clicked to learn which reference was tapped.
/// </summary>
public class ChatBackLinkConverter : IValueConverter
{
    public delegate void Tapped(object sender, System.EventArgs e);
    /// <summary>
    /// Raised through OnTapped with the converter as sender and an ItemTappedEventArgs whose Item
    /// is the tapped reference.
    /// </summary>
    public event Tapped Clicked;
    /// <summary>
    /// Always returns a VerticalStackLayout. It stays empty when the value is null, is not exactly
    /// of type copilotItem, or has no references. Otherwise it holds the expander, followed by zero
    /// or more backlink buttons.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var containerElement = new VerticalStackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand
        };

        if (value != null)
        {
            // The exact type comparison means an instance of a type derived from copilotItem also
            // produces an empty container.
            if (value.GetType() == typeof(copilotItem))
            {
                var copilotItem = (copilotItem)value;

                if (copilotItem.ReferencesObj != null && copilotItem.ReferencesObj.Any())
                {
                    var expander = new CommunityToolkit.Maui.Views.Expander();
                    // Holds the header's title so it can later become the screen-reader
                    // description of the whole header grid.
                    string lblTitle = "";

                    // Icon
                    var imgQuelle = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomInfoFilter);

                    // Titel
                    TextLabel lblQuelle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelChatCopilot);

                    // Chat -> Header in Expander
                    var gridHeader = new Grid()
                    {
                        ColumnDefinitions =
                        {
                            new ColumnDefinition {Width = GridLength.Star },
                            new ColumnDefinition {Width = (6 * LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.SpanChatCopilotReferences).FontSize) },
                            new ColumnDefinition {Width = (imgQuelle.FontSize * 1.5) }
                        },
                        RowDefinitions =
                        {
                            new RowDefinition {Height = GridLength.Auto }
                        },
                        ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                        Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
                    };

                    // Column index for the header grid: 0 holds the title, 1 the reference symbols
                    // and 2 the chevron. The column widths above match this order, with a
                    // star-sized title, six span font sizes for up to six symbols, and 1.5 icon
                    // widths for the chevron.
                    int colHdr = 0;

                    // Titel
                    lblQuelle.MaxLines = 1;
                    lblQuelle.LineBreakMode = LineBreakMode.TailTruncation;
                    lblQuelle.VerticalOptions = LayoutOptions.Center;
                    lblQuelle.VerticalTextAlignment = TextAlignment.Center;
                    lblQuelle.HorizontalOptions = LayoutOptions.Start;
                    lblQuelle.HorizontalTextAlignment = TextAlignment.Start;
                    lblQuelle.Text = AppResourceTexts.lblQuelle;

                    // The title label is hidden from the accessibility tree because the header
                    // grid announces the same text as its own semantic description.
                    AutomationProperties.SetIsInAccessibleTree(lblQuelle, false);
                    lblTitle = AppResourceTexts.lblQuelle;

                    gridHeader.Add(lblQuelle, colHdr, 0);
                    colHdr++;

                    // HalfIcons
                    TextLabel lblRefText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelChatCopilot);
                    lblRefText.MaxLines = 1;
                    lblRefText.VerticalOptions = LayoutOptions.Center;
                    lblRefText.VerticalTextAlignment = TextAlignment.Center;
                    lblRefText.HorizontalOptions = LayoutOptions.End;
                    lblRefText.HorizontalTextAlignment = TextAlignment.End;
                    lblRefText.LineBreakMode = LineBreakMode.TailTruncation;

                    var fs = new FormattedString();

                    // Starting at 1 with the test refsCounter <= 6 allows exactly six symbols. The
                    // counter only advances when a symbol was produced, so a reference with empty
                    // text, or whose bracketed text yields no icon, does not use up a slot. The
                    // loop keeps running after the sixth symbol but adds nothing more.
                    int refsCounter = 1;
                    foreach (var reference in copilotItem.ReferencesObj)
                    {
                        if (refsCounter <= 6 && !string.IsNullOrEmpty(reference.text))
                        {
                            // The reference text is wrapped in brackets so it has the same form as
                            // the markers that ChatHtmlConverter passes to GetReferenceIcon.
                            string refSymbol = Tools.GetReferenceIcon("[" + reference.text + "]");
                            if (!string.IsNullOrEmpty(refSymbol))
                            {
                                var span = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.SpanChatCopilotReferences);
                                span.Text = refSymbol;
                                fs.Spans.Add(span);
                                refsCounter++;
                            }
                        }
                    }
                    lblRefText.FormattedText = fs;

                    gridHeader.Add(lblRefText, colHdr, 0);
                    colHdr++;

                    // CollectionView fpr HalfIcons teaser
                    var colVw = new TorreviaCollectionView();
                    colVw.HorizontalScrollBarVisibility = ScrollBarVisibility.Never;
                    colVw.VerticalScrollBarVisibility = ScrollBarVisibility.Never;
                    colVw.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal);
                    colVw.ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems;
                    colVw.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset;
                    // The teaser shows at most the first nine references, while the header shows
                    // at most six symbols. The binding is OneTime, so later changes to
                    // ReferencesObj are not reflected.
                    colVw.SetBinding(ItemsView.ItemsSourceProperty, new Binding
                    {
                        Source = copilotItem.ReferencesObj.Take(9),
                        Mode = BindingMode.OneTime
                    }
                    );
                    // Der aktuell ausgewählte Menüpunkt
                    colVw.BackgroundColor = Colors.Transparent;
                    // Turns a selection into a tap. Clearing SelectedItem afterwards lets the same
                    // card be tapped again. Clearing it raises SelectionChanged a second time, and
                    // the null check keeps that second call from firing another Clicked event.
                    colVw.SelectionChanged += (sender, e) =>
                    {
                        if (colVw.SelectedItem != null)
                        {
                            // Tapped event
                            ItemTappedEventArgs tapevent = new ItemTappedEventArgs(colVw.SelectedItem, colVw.SelectedItem, 0);
                            OnTapped(this, tapevent);
                            colVw.SelectedItem = null;
                        }
                    };

                    colVw.ItemTemplate = Template();
                    // The height is sized to fit one template card. It adds four label font sizes
                    // (a title area of 3× plus one icon line), the card's FeedSpacing12 top and
                    // bottom padding, the row's Spacing4 top and bottom padding, and one Spacing3
                    // gap between title and icon. With a font size of 16 and spacings of 12, 4 and
                    // 3, that gives 64 + 24 + 8 + 3 = 99. The int cast truncates any fraction.
                    colVw.HeightRequest = (int)(
                        4.0 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelChatCopilot).FontSize
                        + 2.0 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                        + 2.0 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4)
                        + LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3)
                    );

                    // Rounded colVw border
                    var roundedTeaser = new SelveRo();
                    roundedTeaser.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding("ColorDeactivated"));
                    // The corner radius scales with the same reduzeFaktor used for every rounded
                    // border in this class.
                    roundedTeaser.Radius = 14.0 * (LayoutDimensions.Instance.reduzeFaktor);
                    roundedTeaser.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3), 0, 0);
                    roundedTeaser.Content = colVw;

                    // Chevron-down
                    var imgChev = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidDetailIconItemArrow);
                    imgChev.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding("White"));
                    imgChev.FontSize = lblQuelle.FontSize;

                    // Keeps the chevron glyph, the model's IsExpanded flag and the teaser width in
                    // step with the expander. The state is written back to copilotItem so that a
                    // later Convert of the same item reopens it in the same state. On expanding,
                    // focus moves to the teaser list.
                    expander.PropertyChanged += (s, e) =>
                    {
                        if (e.PropertyName == CommunityToolkit.Maui.Views.Expander.IsExpandedProperty.PropertyName)
                        {
                            imgChev.Text = expander.IsExpanded ? FontAwesome.FAChevronUp : FontAwesome.FAChevronDown;
                            copilotItem.IsExpanded = expander.IsExpanded;
                            colVw.WidthRequest = expander.Width;
                            if (copilotItem.IsExpanded)
                            {
                                colVw.Focus();
                            }
                        }
                    };

                    // The handler above is attached first, so restoring an expanded state also
                    // runs it. The next line sets the chevron explicitly because no change event
                    // fires when the value stays false.
                    expander.IsExpanded = copilotItem.IsExpanded;
                    imgChev.Text = expander.IsExpanded ? FontAwesome.FAChevronUp : FontAwesome.FAChevronDown;

                    imgChev.VerticalOptions = LayoutOptions.Center;
                    imgChev.VerticalTextAlignment = TextAlignment.Center;
                    imgChev.HorizontalOptions = LayoutOptions.End;
                    imgChev.HorizontalTextAlignment = TextAlignment.End;

                    AutomationProperties.SetIsInAccessibleTree(imgChev, false);

                    // in Container einfügen
                    gridHeader.Add(imgChev, colHdr, 0);
                    // The header grid is the accessible element for the expander, and its
                    // description is the title text captured earlier.
                    AutomationProperties.SetIsInAccessibleTree(gridHeader, true);
                    SemanticProperties.SetDescription(gridHeader, lblTitle);

                    // Rounded gridHeader border
                    var roundedGrid = new SelveRo();
                    roundedGrid.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding("ColorDeactivated"));
                    roundedGrid.Radius = 14.0 * (LayoutDimensions.Instance.reduzeFaktor);
                    // This replaces the vertical-only padding from the initializer with uniform
                    // FeedSpacing16 padding on all sides.
                    gridHeader.Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);
                    roundedGrid.Content = gridHeader;

                    expander.Header = roundedGrid;
                    expander.Content = roundedTeaser;
                    expander.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0, 0);

                    containerElement.Children.Add(expander);

                    // RefList with buttons (AppRuns)
                    if (copilotItem.ReferencesObj != null)
                    {
                        // A reference gets a button only when it has customMetadata, a non-empty
                        // backlink and a copilotTypId above zero. Buttons are appended below the
                        // expander in reference order.
                        if (copilotItem.ReferencesObj.Any(a => a.customMetadata != null && !string.IsNullOrEmpty(a.backlink) && a.customMetadata.copilotTypId > 0))
                        {
                            foreach (var backlinkRef in copilotItem.ReferencesObj.Where(a => a.customMetadata != null && !string.IsNullOrEmpty(a.backlink) && a.customMetadata.copilotTypId > 0))
                            {
                                string backlinkIcon = "";
                                // For links with the custom app scheme, gnr from the instance
                                // config is appended, the start parameters are parsed, and the
                                // icon is borrowed from the menu tile whose KachelId matches
                                // MenuKachelId. Links starting with http get a globe icon. Any
                                // other link, or a failed lookup, leaves the icon empty, which
                                // gives a text-only button.
                                if (backlinkRef.backlink.StartsWith("gem2go://"))
                                {
                                    // Launch appRun
                                    var pars = Tools.GetStartParameter(backlinkRef.backlink + "&gnr=" + Tools.instanceConfig.Gnr);
                                    if (pars != null)
                                    {
                                        if (pars.MenuKachelId > 0)
                                        {
                                            menuItem miTile = Tools.instanceMenuItems.Where(w => w.KachelId.Equals(pars.MenuKachelId)).FirstOrDefault();
                                            if (miTile != null)
                                            {
                                                backlinkIcon = miTile.FontChar;
                                            }
                                        }
                                    }
                                }
                                else if (backlinkRef.backlink.StartsWith("http"))
                                {
                                    backlinkIcon = FontAwesome.FAGlobe;
                                }

                                SelveRo buttonBorder = GetRefButton(
                                        faIcon: backlinkIcon,
                                        Text: backlinkRef.customMetadata.modtitle,
                                        refItem: backlinkRef);

                                buttonBorder.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0, 0);
                                containerElement.Children.Add(buttonBorder);
                            }
                        }
                    }
                }
            }
        }

        return containerElement;
    }

    public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Builds a rounded, tappable button for one reference. With an icon, it lays out an icon
    /// column and a text column. Without one, it shows the text alone, padded inside the border. In
    /// both cases the text is limited to two lines, and a tap raises Clicked with refItem as the
    /// item.
    /// </summary>
    public SelveRo GetRefButton(string faIcon, string Text, Json.Reference refItem)
    {
        // Button border
        var butBorder = new SelveRo();
        butBorder.Radius = 14.0 * (LayoutDimensions.Instance.reduzeFaktor);
        butBorder.Thickness = 0;
        butBorder.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding("ColorDeactivated"));
        butBorder.HorizontalOptions = LayoutOptions.FillAndExpand;
        butBorder.VerticalOptions = LayoutOptions.FillAndExpand;

        // Create Button-Tap
        var TappedEvent = new TapGestureRecognizer();
        TappedEvent.Tapped += (s, e) =>
        {
            // Tapped event
            ItemTappedEventArgs tapevent = new ItemTappedEventArgs(refItem, refItem, 0);
            OnTapped(this, tapevent);
        };

        if (!string.IsNullOrEmpty(faIcon))
        {
            FontAwesomeIconTextLabel lblIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeIconButton);
            // The icon column is 1.5 times the icon font size wide, and the text takes the rest.
            // The grid is centered horizontally inside the full-width border.
            var buttonContainer = new Grid()
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition {Width = (lblIcon.FontSize *1.5) },
                    new ColumnDefinition {Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition {Height = GridLength.Star }
                },
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Center,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacing),
                Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom),
             };

            // Icon
            lblIcon.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding("White"));
            lblIcon.Text = faIcon;

            buttonContainer.Add(lblIcon, 0, 0);

            // Label
            TextLabel lblText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton);
            lblText.MaxLines = 2;
            lblText.LineBreakMode = LineBreakMode.TailTruncation;
            lblText.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding("White"));
            lblText.Text = Text;

            buttonContainer.Add(lblText, 1, 0);

            butBorder.Content = buttonContainer;
        }
        else
        {
            butBorder.Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom);

            TextLabel lblText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton);
            lblText.MaxLines = 2;
            lblText.LineBreakMode = LineBreakMode.TailTruncation;
            lblText.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding("White"));
            lblText.Text = Text;
            lblText.VerticalTextAlignment = TextAlignment.Center;
            butBorder.Content = lblText;

        }
        // The recognizer sits on the border, so the whole rounded area responds to taps, not just
        // the label.
        butBorder.GestureRecognizers.Add(TappedEvent);

        return butBorder;
    }

    /// <summary>
    /// Item template for the teaser list. Each card shows the reference's customMetadata.modtitle
    /// in up to two lines, within a height of three font sizes, and its RefIcon in the solid icon
    /// font below. Both bindings are OneTime. Each card is a third of appContainerWidth wide, so
    /// about three cards fit across before the list scrolls horizontally.
    /// </summary>
    private DataTemplate Template()
    {
        return new DataTemplate(() =>
        {
            var row = new VerticalStackLayout();

            var templateArea = new VerticalStackLayout()
            {
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                    LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                    LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                    LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)),
                Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3)
            };

            // Doc Title
            TextLabel lblText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelChatCopilot);
            lblText.SetBinding(Label.TextProperty, "customMetadata.modtitle", BindingMode.OneTime);
            lblText.MaxLines = 2;
            lblText.LineBreakMode = LineBreakMode.TailTruncation;
            lblText.HeightRequest = 3.0 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelChatCopilot).FontSize;

            templateArea.Children.Add(lblText);

            // Icon
            TextLabel lblIcon = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelChatCopilot);
            lblIcon.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
            lblIcon.MaxLines = 1;
            lblIcon.SetBinding(Label.TextProperty, "RefIcon", BindingMode.OneTime);

            templateArea.Children.Add(lblIcon);


            templateArea.WidthRequest = LayoutDimensions.Instance.appContainerWidth / 3.0;

            // border
            var rounded = new SelveRo();
            rounded.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding("ColorGrays500"));
            rounded.Radius = 14.0 * (LayoutDimensions.Instance.reduzeFaktor);
            rounded.Content = templateArea;

            row.Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4);
            row.Children.Add(rounded);

            return row;
        }
        );
    }

    /// <summary>
    /// Forwards to subscribers only when Clicked has at least one handler, so taps with no listener
    /// are silently dropped.
    /// </summary>
    private void OnTapped(object sender, EventArgs e)
    {
        if (Clicked != null)
        {
            Clicked.Invoke(sender, e);
        }
    }
}

public class ChatHtmlConverter : IValueConverter
{
    /// <summary>
    /// Regex for identifying email addresses
    /// </summary>
    private static readonly RegexOptions regexOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled;
    /// <summary>
    /// Matches a local part, an @ sign, a domain and a two-to-four-letter final label, all bounded
    /// by word boundaries.
    /// </summary>
    private static readonly Regex RegexEmail = new Regex(pattern: @"\b[a-zA-Z0-9._%-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4}\b", options: regexOptions);

    /// <summary>
    /// Regex for identifying web/http(s) addresses.
    /// See http://stackoverflow.com/questions/6038061/regular-expression-to-find-urls-within-a-string
    /// </summary>
    private static readonly Regex RegexUrl = new Regex(pattern: @"\b(?:https?://|www\.)[^ \f\n\r\t\v\]]+\b", options: regexOptions);

    /// <summary>
    /// Regex for identifying references
    /// </summary>
    private static readonly Regex RegexReferences = new Regex(pattern: @"\[R\d+\]", options: regexOptions);

#pragma warning disable 1584,1711,1572,1581,1580
    /// <summary>
    /// Regex for identifying telephone numbers (Germany)
    /// See http://stackoverflow.com/questions/7323441/regular-expression-to-find-telephone-numbers
    /// /// See http://stackoverflow.com/questions/21005410/regular-expression-for-german-phone-numbers
    /// </summary>
    private static readonly Regex RegexTel = new Regex(pattern: @"(?<![\d\+])((?:\+\d{1,3})(?: \d+?)(?: \d+?)+)(?=$|(?:[ \D])+)", options: regexOptions);
#pragma warning restore 1584,1711,1572,1581,1580
    private bool isAssistant = false;

    public delegate void Tapped(object sender, System.EventArgs e);
    public event Tapped Clicked;

    public ChatHtmlConverter(bool isAssistant)
    {
        this.isAssistant = isAssistant;
    }


    private void OnTapped(object sender, EventArgs e)
    {
        if (Clicked != null)
        {
            Clicked.Invoke(sender, e);
        }
    }

    /// <summary>
    /// Returns an empty string for null or non-string values. Otherwise, each [R&lt;digits&gt;]
    /// marker, matched case-insensitively, is replaced by a span with class "references" that wraps
    /// the icon GetReferenceIcon returns for that marker. For example, "See [R2]." becomes "See
    /// &lt;span class="references"&gt;…&lt;/span&gt;." with the icon in place of the ellipsis.
    /// Bracketed text that does not fit the pattern, such as [Ra], is left unchanged.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        string retValue = "";
        if (value != null)
        {
            if (value.GetType() == typeof(string))
            {
                retValue = (string)value;

                retValue = RegexReferences.Replace(retValue, (match) =>
                {
                    string unicode = Tools.GetReferenceIcon(match.Value);
                    return "<span class=\"references\">" + unicode + "</span>";
                });

                Console.WriteLine(retValue);
            }
        }

        return retValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
