/*
 * Shows a menu as a list of titles that can be tapped, and turns a tap into a request to switch
 * content. loadListData makes no request of its own: on the main thread it copies the SenderItems
 * from the loading data into OriginalList, then into the bound Items collection. GetTemplate draws
 * each row as the bound Title with a chevron and a divider. DoSwitchContent takes the tapped
 * menuItem's KachelFunktion and Text and asks for a generic view built from them.
 */
namespace QuaroRix.Views;

using Data;
using Sql;
using Events;

public class menuListView : MasterListView
{
    public menuListView(
            string header) :
        base(false, false, header, MasterListView.eListImageTyp.Standard)
	{
	}

    public override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }

    /// <summary>
    /// Liste ohne Untertitel
    /// </summary>
    protected override bool ListHasSubtitle()
    {
        return false;
    }

    /// <summary>
    /// Returns undefined; the function that a tap opens comes from the tapped item in
    /// DoSwitchContent instead.
    /// </summary>
    protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
        return Gem2GoHttpConnection.Gem2GoFunktion.undefined;
    }

    protected override void loadListData(
            Gem2GoHttpConnection connection, ListLoadingData data)
	{
        // Items is bound to the UI, so the copy is queued on the main thread and runs later; the
        // connection argument is not used.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // If data or its SenderItems is null, the list stays unchanged.
            if (data != null && data.SenderItems != null)
            {
                // Add data to list
                OriginalList.AddRange(data.SenderItems);
                Items.AddRange(OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            }
        });
    }

    /// <summary>
    /// Event Handler für das Klicken auf ein Menü-Item
    /// </summary>
    protected override void DoSwitchContent(object sender, EventArgs e)
    {
        // Determine the selected menu item (if tap is performed)
        if (e is Microsoft.Maui.Controls.ItemTappedEventArgs args)
        {
            // The tapped item must be a menuItem; any other item type makes this cast throw.
            menuItem menuItem = (menuItem)args.Item;
            // The tapped item is passed on as the source data, and its Text becomes the header of
            // the new view.
            OnSwitchContent(sender, new LoadContentEventArgs
            {
                Target = LoadContentEventArgs.SwitchTarget.GenericView,
                TargetFunktion = menuItem.KachelFunktion,
                SourceItemData = menuItem,
                Header = menuItem.Text
            });
        }
    }

    /// <summary>
    /// Item Template
    /// </summary>
    protected override DataTemplate GetTemplate()
    {
        // The factory runs once for each row, so each row gets its own labels and grid.
        return new DataTemplate(() =>
        {
            // Each row stacks a two-column title grid over a divider. The second column is 1.10
            // times the icon font size, so a 20-unit icon gets a 22-unit column, and the title
            // fills the rest.
            VerticalStackLayout stcLayout = new VerticalStackLayout();

            // Standard icon label
            FontAwesomeIconTextLabel iconLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);

            // Title
            Grid grdTitle = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = iconLabel.FontSize * 1.10 },
                },
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)
            };
            TextLabel lblTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBottomSheetFullscreen, null, false);

            // Binds to the Title property of the row's item.
            lblTitle.SetBinding(Label.TextProperty, "Title");
            lblTitle.VerticalTextAlignment = TextAlignment.Center;
            grdTitle.Add(lblTitle, 0, 0);

            // Arrow
            iconLabel.Text = FontAwesome.FAChevronRight;

            iconLabel.VerticalOptions = LayoutOptions.Center;
            iconLabel.HorizontalOptions = LayoutOptions.End;
            iconLabel.VerticalTextAlignment = TextAlignment.Center;
            iconLabel.HorizontalTextAlignment = TextAlignment.End;
            // The chevron is kept out of the accessibility tree, so screen readers announce only
            // the title.
            iconLabel.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);

            grdTitle.Add(iconLabel, 1, 0);
            stcLayout.Children.Add(grdTitle);

            // Divider
            BoxView boxViewDivider = LayoutSettings.getLayoutLine();

            // The colour is a theme binding rather than a fixed value, so the divider follows
            // theme changes.
            boxViewDivider.SetBinding(BoxView.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
            boxViewDivider.HorizontalOptions = LayoutOptions.FillAndExpand;
            Grid.SetColumnSpan(boxViewDivider, 2);
            stcLayout.Children.Add(boxViewDivider);

            return stcLayout;
        });
    }
}
