/*
 * Builds a scrolling profile page in code. It has an info header, then a framed address block
 * bound to CustomerData fields, with a credits button. A credits header and credit list follow,
 * shown only while IsCreditsVisible is true, and a logout button bound to SignOutCommand closes
 * the page. Every binding resolves against the page's binding context. loadDetailData only logs,
 * so nothing here fetches data.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace QuaroRix.Views.Xaml.Talberex.Detail;

public partial class TalberexProfilDetailView : MasterDetailView
{
    public TalberexProfilDetailView() : base(false, null, true)
    {
        // This calls the private builder defined below, which ends by setting the page content to
        // the scroll view.
        InitializeComponent();
    }

    protected override void loadDetailData(QuaroRix.Data.Gem2GoHttpConnection connection, DetailLoadingData data)
    {
        QuaroRix.Data.Logger.Log("TalberexProfilDetailView.loadDetailData invoked ...");
    }

    private void InitializeComponent()
    {
        var scrollView = new ScrollView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        var contentGrid = new Grid
        {
            Margin = new Thickness(5),
            ColumnSpacing = 6,
            RowSpacing = 6,
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star }
            },
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto }
            }
        };

        var infoHeader = new StackLayout { Spacing = 6, Orientation = StackOrientation.Horizontal };
        Grid.SetColumn(infoHeader, 0);
        Grid.SetRow(infoHeader, 0);
        infoHeader.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorWhite");
        infoHeader.Margin = new Thickness(5, 0, 0, 0);

        var infoIcon = new FontAwesomeIconTextLabel();
        infoIcon.SetDynamicResource(Label.TextColorProperty, "ColorBlack");
        infoIcon.Text = FontAwesome.FAInfo;
        infoIcon.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
        infoIcon.SetValue(TextLabel.TorreviaFontSizeProperty, 28d);
        infoIcon.VerticalOptions = LayoutOptions.Center;
        infoIcon.HorizontalTextAlignment = TextAlignment.Center;
        infoHeader.Children.Add(infoIcon);

        var infoTitle = new TextLabel { Text = "Info", FontAttributes = FontAttributes.Bold, VerticalOptions = LayoutOptions.Center };
        infoTitle.SetValue(TextLabel.TorreviaFontSizeProperty, 30d);
        infoTitle.SetDynamicResource(Label.TextColorProperty, "ColorBlack");
        infoHeader.Children.Add(infoTitle);
        contentGrid.Children.Add(infoHeader);

        var addressFrame = new Frame { CornerRadius = 5f };
        Grid.SetColumn(addressFrame, 0);
        Grid.SetColumnSpan(addressFrame, 2);
        Grid.SetRow(addressFrame, 1);
        addressFrame.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("TalberexLightBlue"));
        addressFrame.HasShadow = false;

        var addressGrid = new Grid
        {
            ColumnSpacing = 6,
            RowSpacing = 6,
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) }
            },
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Star }
            }
        };

        AddCaption(addressGrid, 0, "Straße: ");
        AddValue(addressGrid, 0, "CustomerData.AddressWithNumber");
        AddCaption(addressGrid, 1, "Gemeinde: ");
        AddValue(addressGrid, 1, "CustomerData.Community");
        AddCaption(addressGrid, 2, "Stadt: ");
        AddValue(addressGrid, 2, "CustomerData.AddressCity");
        AddCaption(addressGrid, 3, "PLZ: ");
        AddValue(addressGrid, 3, "CustomerData.AddressZipString");
        AddCaption(addressGrid, 4, "Land: ");
        AddValue(addressGrid, 4, "CustomerData.AddressCountry");

        var creditsCaption = AddCaption(addressGrid, 5, "Guthaben: ");
        creditsCaption.VerticalTextAlignment = TextAlignment.Center;
        creditsCaption.VerticalOptions = LayoutOptions.Center;

        var creditsButton = new Button();
        Grid.SetColumn(creditsButton, 1);
        Grid.SetRow(creditsButton, 5);
        creditsButton.SetBinding(Button.TextProperty, "CreditsText");
        creditsButton.SetValue(Button.BorderColorProperty, GetStaticResource("White"));
        creditsButton.BorderWidth = 2;
        creditsButton.CornerRadius = 5;
        creditsButton.SetBinding(Button.CommandProperty, "CreditsCommand");
        creditsButton.SetDynamicResource(Button.TextColorProperty, "White");
        creditsButton.SetDynamicResource(VisualElement.BackgroundColorProperty, "TalberexLightBlue");
        creditsButton.VerticalOptions = LayoutOptions.Center;
        addressGrid.Children.Add(creditsButton);

        addressFrame.Content = addressGrid;
        contentGrid.Children.Add(addressFrame);

        var creditsHeader = new StackLayout { Orientation = StackOrientation.Horizontal };
        Grid.SetColumn(creditsHeader, 0);
        Grid.SetRow(creditsHeader, 2);
        creditsHeader.SetBinding(VisualElement.IsVisibleProperty, "IsCreditsVisible");
        creditsHeader.Margin = new Thickness(5, 10, 0, 5);
        creditsHeader.Spacing = 6;

        var euroIcon = new FontAwesomeIconTextLabel();
        euroIcon.SetDynamicResource(Label.TextColorProperty, "ColorBlack");
        euroIcon.Text = FontAwesome.FAEuroSign;
        euroIcon.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
        euroIcon.SetValue(TextLabel.TorreviaFontSizeProperty, 28d);
        euroIcon.VerticalOptions = LayoutOptions.Center;
        euroIcon.HorizontalTextAlignment = TextAlignment.Center;
        creditsHeader.Children.Add(euroIcon);

        var creditsTitle = new TextLabel { Text = "Guthaben", FontAttributes = FontAttributes.Bold, VerticalOptions = LayoutOptions.Center };
        creditsTitle.SetValue(TextLabel.TorreviaFontSizeProperty, 30d);
        creditsTitle.SetDynamicResource(Label.TextColorProperty, "ColorBlack");
        creditsHeader.Children.Add(creditsTitle);
        contentGrid.Children.Add(creditsHeader);

        var creditList = new StackLayout { Spacing = 6 };
        Grid.SetColumn(creditList, 0);
        Grid.SetColumnSpan(creditList, 2);
        Grid.SetRow(creditList, 3);
        creditList.SetBinding(VisualElement.IsVisibleProperty, "IsCreditsVisible");
        creditList.SetBinding(BindableLayout.ItemsSourceProperty, "Credits");
        creditList.Orientation = StackOrientation.Vertical;
        BindableLayout.SetItemTemplate(creditList, new DataTemplate(new CreditItemTemplate { root = this }.LoadDataTemplate));
        contentGrid.Children.Add(creditList);

        var logoutButton = new Button { Text = "Logout", Margin = new Thickness(0, 0, 0, 0) };
        Grid.SetColumn(logoutButton, 0);
        Grid.SetColumnSpan(logoutButton, 2);
        Grid.SetRow(logoutButton, 4);
        logoutButton.SetDynamicResource(Button.BorderColorProperty, "TalberexLightBlue");
        logoutButton.BorderWidth = 1;
        logoutButton.CornerRadius = 5;
        logoutButton.SetDynamicResource(Button.TextColorProperty, "White");
        logoutButton.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("TalberexLightBlue"));
        logoutButton.SetBinding(Button.CommandProperty, "SignOutCommand");
        contentGrid.Children.Add(logoutButton);

        scrollView.Content = contentGrid;
        SetValue(ContentView.ContentProperty, scrollView);
    }

    /// <summary>
    /// One credit of the list: its value with unit beside the products it is for, one label a
    /// product token.
    /// </summary>
    private sealed class CreditItemTemplate
    {
        internal TalberexProfilDetailView root;

        /// <summary>
        /// The DataTemplate calls this once per entry in Credits, building a fresh tree bound to
        /// that entry's ValueWithUnit and ProductTokens.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var border = new BelraZo.SelveRo { Radius = new CornerRadius(5), Padding = new Thickness(10) };
            border.SetValue(VisualElement.BackgroundColorProperty, root.GetStaticResource("TalberexLightBlue"));

            var grid = new Grid
            {
                ColumnSpacing = 6,
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star }, new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) } }
            };

            var value = new TextLabel { FontAttributes = FontAttributes.Bold, VerticalTextAlignment = TextAlignment.Center };
            value.SetValue(TextLabel.TorreviaFontSizeProperty, 24d);
            value.SetDynamicResource(Label.TextColorProperty, "White");
            value.SetBinding(Label.TextProperty, "ValueWithUnit");
            grid.Children.Add(value);

            var products = new StackLayout { Spacing = 6, VerticalOptions = LayoutOptions.Center };
            Grid.SetColumn(products, 1);
            products.SetBinding(BindableLayout.ItemsSourceProperty, "ProductTokens");
            // The inner template adds one italic label per ProductTokens element, bound to that
            // element's Token.
            BindableLayout.SetItemTemplate(products, new DataTemplate(() =>
            {
                var token = new TextLabel { FontAttributes = FontAttributes.Italic, HorizontalTextAlignment = TextAlignment.Center };
                token.SetValue(TextLabel.TorreviaFontSizeProperty, 24d);
                token.SetDynamicResource(Label.TextColorProperty, "White");
                token.SetBinding(Label.TextProperty, "Token");
                return token;
            }));
            grid.Children.Add(products);

            border.Content = grid;
            return border;
        }
    }

    /// <summary>
    /// Places the caption in column 0 of the given row and returns it so callers can adjust it, as
    /// row 5 does for vertical centering.
    /// </summary>
    private static TextLabel AddCaption(Grid grid, int row, string text)
    {
        var label = new TextLabel { Text = text };
        Grid.SetColumn(label, 0);
        Grid.SetRow(label, row);
        label.SetValue(TextLabel.TorreviaFontSizeProperty, 24d);
        label.SetDynamicResource(Label.TextColorProperty, "White");
        grid.Children.Add(label);
        return label;
    }

    /// <summary>
    /// The path is relative to the page's binding context, for example "CustomerData.Community" in
    /// row 1.
    /// </summary>
    private static TextLabel AddValue(Grid grid, int row, string path)
    {
        var label = new TextLabel();
        Grid.SetColumn(label, 1);
        Grid.SetRow(label, row);
        label.SetValue(TextLabel.TorreviaFontSizeProperty, 24d);
        label.SetBinding(Label.TextProperty, path);
        label.SetDynamicResource(Label.TextColorProperty, "White");
        grid.Children.Add(label);
        return label;
    }

    /// <summary>
    /// This reads the value once, unlike SetDynamicResource, which follows later changes. The
    /// page's own dictionary wins over the application's, and the final indexer throws if neither
    /// holds the key.
    /// </summary>
    private object GetStaticResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        return Application.Current.Resources[key];
    }
}
