/*
 * Builds .NET MAUI DataTemplates for list cells: a selectable filter row, a group header for a
 * grouped list, and two variants of a quick-link row. Each factory lambda runs once per realised
 * cell, so every cell gets its own controls, and each binding path resolves against the bound
 * item. The two quick-link variants share one three-column layout (icon, title, chevron) and turn
 * an available width into an absolute width for the title column. They keep the accessibility
 * description of the row in step with the bound title. Only the landscape variant attaches a tap
 * gesture, which reports the tapped item to OnTapped.
 */
using QuaroRix.BelraZo;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace QuaroRix.Templates;

public partial class TorreviaTemplates
{
    // filter list
    public DataTemplate MultiFilterTemplate() => new DataTemplate(() =>
    {
        // The outer stack puts the grid row above a separator line, so each filter row carries its
        // own divider.
        VerticalStackLayout verticalStackLayout = new VerticalStackLayout();
        FontAwesomeIconTextLabel filterCheckIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomInfoFilter);
        SelveRo listcellIconBorder = new SelveRo();
        // Sets both minimum sizes to twice the icon font size, giving a square box around the
        // check mark; this width is then reused for the first grid column.
        listcellIconBorder.MinimumHeightRequest = listcellIconBorder.MinimumWidthRequest = filterCheckIcon.FontSize * 2;
        Grid gridIcon = new Grid
        {
            ColumnDefinitions =        // 1 = check icon; 2 = filter text
            {
                new ColumnDefinition { Width = listcellIconBorder.MinimumWidthRequest },
                new ColumnDefinition { Width = GridLength.Star }
            },
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto }
            },
            ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
            Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)
        };
        // The corner radius is scaled by reduzeFaktor, so it grows or shrinks with the other
        // dimensions.
        listcellIconBorder.Radius = 4 * LayoutDimensions.Instance.reduzeFaktor;
        listcellIconBorder.Thickness = 1;
        // Stroke and background come from the item's Stroke and Background properties, so the item
        // decides how a selected box differs from an unselected one.
        listcellIconBorder.SetBinding(SelveRo.StrokeProperty, "Stroke");
        listcellIconBorder.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, "Background");
        filterCheckIcon.Text = FontAwesome.FACheck;
        // The check glyph is fixed and only its visibility follows IsSelected, so an unselected
        // row shows just the empty box.
        filterCheckIcon.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "IsSelected");
        filterCheckIcon.TextColor = Colors.White; filterCheckIcon.VerticalTextAlignment = TextAlignment.Center; filterCheckIcon.HorizontalTextAlignment = TextAlignment.Center;
        listcellIconBorder.Content = filterCheckIcon;
        gridIcon.Add(listcellIconBorder, 0, 0);
        VerticalStackLayout filterTextStack = new VerticalStackLayout { VerticalOptions = LayoutOptions.Center };
        TextLabel filterName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBottomSheetFullscreen);
        filterName.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Text");
        filterName.VerticalTextAlignment = TextAlignment.Center;
        filterTextStack.Children.Add(filterName);
        TextLabel filterHint = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFilterHint);
        filterHint.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Hint");
        // The hint label is shown only while the item's HasHint is true, so rows without a hint
        // collapse to the filter name alone.
        filterHint.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, "HasHint");
        filterHint.VerticalTextAlignment = TextAlignment.Center;
        filterTextStack.Children.Add(filterHint);
        gridIcon.Add(filterTextStack, 1, 0);
        verticalStackLayout.Children.Add(gridIcon);
        // Appends the grey separator below the grid.
        verticalStackLayout.Children.Add(LayoutSettings.getLayoutLineColorGrays());
        return verticalStackLayout;
    });

    // masterview list group header

    public DataTemplate GetMasterListViewHeaderTemplate() => new DataTemplate(() =>            // For Masterview ListView Grouping View
    {
        // Label for the group name, bound to the group's Value through ListGroupHeaderConverter
        // rather than showing the raw value.
        TextLabel listGroupNameLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListGroupHeader);
        QuaroRix.Converters.ListGroupHeaderConverter converter = new QuaroRix.Converters.ListGroupHeaderConverter();
        listGroupNameLabel.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Value", BindingMode.TwoWay, converter);
        listGroupNameLabel.CharacterSpacing = 1.5;
        // Label and header stack share the same background binding to ColorWhite from
        // ThemeColor.Instance, so the header stays one uniform colour.
        listGroupNameLabel.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
        Grid _groupStackLayout = new Grid { RowSpacing = 0, ColumnSpacing = 0, Padding = 0 };
        _groupStackLayout.ColumnDefinitions =
        [
            new ColumnDefinition { Width = GridLength.Star },
        ];
        // Row 0 takes the remaining height for the name, and row 1 takes only what the separator
        // line needs.
        _groupStackLayout.RowDefinitions =
        [
            new RowDefinition { Height = GridLength.Star },         // 0 group name
            new RowDefinition { Height = GridLength.Auto },         // 1 lineview
        ];
        VerticalStackLayout groupHeader = new VerticalStackLayout
        {
            Spacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing),
            VerticalOptions = LayoutOptions.Center,
            Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))
        };
        // This assignment runs after the initializer, so the header ends up with EndAndExpand
        // instead of the Center set above.
        groupHeader.VerticalOptions = LayoutOptions.EndAndExpand;
        groupHeader.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
        groupHeader.Children.Add(listGroupNameLabel);
        _groupStackLayout.Add(groupHeader, 0, 0);
        BoxView lineView = LayoutSettings.getLayoutLineColorGrays();
        _groupStackLayout.Add(lineView, 0, 1);
        return _groupStackLayout;
    });

    // quicklinks feed

    public DataTemplate QuickLinksFeedTemplate(double maxWidth, double maxHeight)
    {
        // maxWidth and maxHeight are captured by the lambda, so every cell built from this
        // template uses the same size limits.
        return new DataTemplate(() =>
        {
            VerticalStackLayout verticalStackLayout = new VerticalStackLayout();
            SelveRo buttonBorder = new SelveRo
            {
                Radius = 8 * LayoutDimensions.Instance.reduzeFaktor,
                Thickness = 1
            };
            // The outline stroke is bound to ColorOutlineStroke from ThemeColor.Instance instead
            // of a value on the item.
            buttonBorder.SetBinding(SelveRo.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
            buttonBorder.HorizontalOptions = LayoutOptions.FillAndExpand;
            buttonBorder.VerticalOptions = LayoutOptions.FillAndExpand;
            FontAwesomeIconTextLabel buttonIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeQuicklinkMainIcon);
            FontAwesomeIconTextLabel iconArrowRight = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeQuicklinkMainIcon);
            // Columns are icon at 1.5 times its font size, title filling the rest, and chevron at
            // 1.1 times its font size, all in one auto-height row.
            Grid grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = buttonIcon.FontSize * 1.5 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = iconArrowRight.FontSize * 1.1 }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto }
                },
                RowSpacing = 0,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3))
            };
            // A positive maxWidth gives the title column an absolute width, so TailTruncation cuts
            // the title at a known edge; zero or negative leaves the Star width.
            if (maxWidth > 0)
            {
                // In kiosk landscape both widths are also fixed, with the SelveRo two units wider
                // than the grid inside it.
                if (LayoutDimensions.Instance.isKioskLandscape) { buttonBorder.WidthRequest = maxWidth + 2; grid.WidthRequest = maxWidth; }
                // Title width is maxWidth minus horizontal padding, both fixed columns and the two
                // column gaps, cast to int; for example 300 - 24 - 30 - 22 - 2*4 gives 216.
                grid.ColumnDefinitions[1].Width = (int)(maxWidth - grid.Padding.HorizontalThickness - grid.ColumnDefinitions[0].Width.Value - grid.ColumnDefinitions[2].Width.Value - 2 * grid.ColumnSpacing);
            }
            else grid.ColumnDefinitions[1].Width = GridLength.Star;
            buttonIcon.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Image");
            buttonIcon.HorizontalTextAlignment = TextAlignment.Start;
            grid.Add(buttonIcon, 0, 0);
            TextLabel lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelQuicklinkButton);
            // The handler is attached before the Title binding, so the description is already set
            // when the binding first fills in Text and again whenever a new item changes it.
            lbl.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == Microsoft.Maui.Controls.Label.TextProperty.PropertyName)
                {
                    // The description is the label text followed by lblSchaltfläche and is set on
                    // the SelveRo, so it describes the whole tappable outline and not the label
                    // alone.
                    SemanticProperties.SetDescription(buttonBorder, lbl.Text + QuaroRix.Texts.AppResourceTexts.lblSchaltfläche);
                }
            };
            lbl.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Title");
            lbl.MaxLines = 1;
            lbl.LineBreakMode = LineBreakMode.TailTruncation;
            lbl.HorizontalTextAlignment = TextAlignment.Start;
            grid.Add(lbl, 1, 0);
            iconArrowRight.Text = FontAwesome.FAChevronRight;
            iconArrowRight.HorizontalTextAlignment = TextAlignment.End;
            grid.Add(iconArrowRight, 2, 0);
            // Height is fixed only for a positive maxHeight; otherwise the SelveRo sizes to its
            // content.
            if (maxHeight > 0) { buttonBorder.HeightRequest = maxHeight; }
            buttonBorder.Content = grid;
            verticalStackLayout.Children.Add(buttonBorder);
            return verticalStackLayout;
        });
    }

    /// <summary>
    /// Same row layout as QuickLinksFeedTemplate, but its width comes from
    /// appSideContainerWidthCurrentWithFaktor, and it adds outer padding and a tap handler.
    /// </summary>
    public DataTemplate QuickLinksFeedTemplateLandscape()
    {
        return new DataTemplate(() =>
        {
            // Horizontal padding uses the content side spacings, and the vertical padding is half
            // of FeedSpacing12 at top and bottom, so stacked rows are one FeedSpacing12 apart.
            VerticalStackLayout verticalStackLayout = new VerticalStackLayout
            {
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2,
                                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2)

            };
            SelveRo buttonBorder = new SelveRo
            {
                Radius = 8 * LayoutDimensions.Instance.reduzeFaktor,
                Thickness = 1
            };
            buttonBorder.SetBinding(SelveRo.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
            buttonBorder.HorizontalOptions = LayoutOptions.FillAndExpand;
            buttonBorder.VerticalOptions = LayoutOptions.FillAndExpand;
            FontAwesomeIconTextLabel buttonIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeQuicklinkMainIcon);
            FontAwesomeIconTextLabel iconArrowRight = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeQuicklinkMainIcon);
            Grid grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = buttonIcon.FontSize * 1.5 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = iconArrowRight.FontSize * 1.1 }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto }
                },
                RowSpacing = 0,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3))
            };
            // The usable width is the side container width minus this stack's horizontal padding,
            // read when each cell is built, so later changes to the container width reach only
            // cells built after them.
            int width = (int)(LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor - verticalStackLayout.Padding.HorizontalThickness);
            // A negative result is clamped to zero, and the check below then leaves the title
            // column at its Star width.
            if(width < 0) { width = 0; }
            if (width > 0)
            {
                // Same subtraction as in QuickLinksFeedTemplate, using the padded container width
                // in place of maxWidth.
                grid.ColumnDefinitions[1].Width = (int)(width - grid.Padding.HorizontalThickness - grid.ColumnDefinitions[0].Width.Value - grid.ColumnDefinitions[2].Width.Value - 2 * grid.ColumnSpacing);
            }
            buttonIcon.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Image");
            buttonIcon.HorizontalTextAlignment = TextAlignment.Start;
            grid.Add(buttonIcon, 0, 0);
            TextLabel lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelQuicklinkButton);
            // Keeps the SelveRo's description in step with the title, as in the portrait variant.
            lbl.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == Microsoft.Maui.Controls.Label.TextProperty.PropertyName)
                {
                    SemanticProperties.SetDescription(buttonBorder, lbl.Text + QuaroRix.Texts.AppResourceTexts.lblSchaltfläche);
                }
            };
            lbl.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, "Title");
            lbl.MaxLines = 1;
            lbl.LineBreakMode = LineBreakMode.TailTruncation;
            lbl.HorizontalTextAlignment = TextAlignment.Start;
            grid.Add(lbl, 1, 0);
            iconArrowRight.Text = FontAwesome.FAChevronRight;
            iconArrowRight.HorizontalTextAlignment = TextAlignment.End;
            grid.Add(iconArrowRight, 2, 0);
            buttonBorder.Content = grid;
            verticalStackLayout.Children.Add(buttonBorder);
            // The tap is caught on the SelveRo, so a touch anywhere inside the outline counts as a
            // tap on the row.
            TapGestureRecognizer itemTapped = new TapGestureRecognizer();
            // The path "." binds CommandParameter to the item itself, so the handler receives the
            // bound object.
            itemTapped.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            itemTapped.Tapped += (s, e) =>
            {
                // The item is passed as both group and item, with index 0, so handlers should read
                // the item from these args and not rely on the index.
                ItemTappedEventArgs itemTappedEvent = new ItemTappedEventArgs(e.Parameter, e.Parameter, 0);
                OnTapped(s, itemTappedEvent);
            };
            buttonBorder.GestureRecognizers.Add(itemTapped);
            return verticalStackLayout;
        });
    }
}
