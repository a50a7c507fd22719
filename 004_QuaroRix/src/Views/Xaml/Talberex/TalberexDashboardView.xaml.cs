/*
 * Builds the dashboard in code: a bound card with a QR code, a capacity carousel and shortcuts,
 * under a hidden full-screen copy of the same QR code.
 */
using Gem2Go.Contracts.ViewModels.Talberex;
using QuaroRix.BelraZo;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using ZXing.Net.Maui;
using ZXing.Net.Maui.Controls;
using INameScope = Microsoft.Maui.Controls.Internals.INameScope;
using NameScope = Microsoft.Maui.Controls.Internals.NameScope;

namespace QuaroRix.Views.Xaml.Talberex;

public partial class TalberexDashboardView : ViewContainer
{
    /// <summary>
    /// Named elements are registered in the name scope, given their name as StyleId if unset, and
    /// assigned to matching fields.
    /// </summary>
    private void InitializeComponent()
    {
        INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
        NameScope.SetNameScope(this, nameScope);

        void RegisterName(string name, Element element)
        {
            nameScope.RegisterName(name, element);
            if (element.StyleId == null)
                element.StyleId = name;
        }

        RegisterName("This", this);
        This = this;

        var rootLayout = new AbsoluteLayout();
        AbsoluteLayout.SetLayoutBounds(rootLayout, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(rootLayout, AbsoluteLayoutFlags.All);

        var mainGrid = new Grid
        {
            RowSpacing = 6.0,
            ColumnSpacing = 6.0,
        };
        AbsoluteLayout.SetLayoutBounds(mainGrid, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);
        mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
        mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        var contentStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            Spacing = 6.0,
        };
        Grid.SetRow(contentStack, 0);

        var cardStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Spacing = 6.0,
        };

        var headerLabel = new TextLabel
        {
            Text = "Recyclinghof Info",
            FontAttributes = FontAttributes.Bold,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.EndAndExpand,
            VerticalTextAlignment = TextAlignment.Center,
        };
        RegisterName("txtHeader", headerLabel);
        txtHeader = headerLabel;
        headerLabel.SetValue(TextLabel.TorreviaFontSizeProperty, 40.0);
        headerLabel.SetDynamicResource(Label.TextColorProperty, "ColorBlack");
        headerLabel.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorWhite");
        cardStack.Children.Add(headerLabel);

        var cardBorder = new SelveRo
        {
            Radius = new CornerRadius(5),
            Margin = new Thickness(10, 0, 10, 0),
            Padding = new Thickness(10),
            VerticalOptions = LayoutOptions.CenterAndExpand,
        };
        if (Application.Current != null && Application.Current.Resources.TryGetValue("TalberexLightBlue", out var lightBlue))
            cardBorder.SetValue(VisualElement.BackgroundColorProperty, lightBlue);

        var toggleQrCodeTap = new TapGestureRecognizer();
        toggleQrCodeTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(IDashboardViewModel.ToggleQrCodeImageColorCommand)));
        cardBorder.GestureRecognizers.Add(toggleQrCodeTap);

        var cardGrid = new Grid
        {
            RowSpacing = 6.0,
            ColumnSpacing = 6.0,
        };
        RegisterName("buergerkarte", cardGrid);
        buergerkarte = cardGrid;
        cardGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
        cardGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
        cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

        var cardInfoGrid = new Grid
        {
            RowSpacing = 6.0,
            ColumnSpacing = 6.0,
        };
        Grid.SetRow(cardInfoGrid, 0);
        Grid.SetColumn(cardInfoGrid, 0);
        cardInfoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        cardInfoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        cardInfoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        cardInfoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        cardInfoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        cardInfoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
        cardInfoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        cardInfoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        var cardHeaderLabel = new TextLabel
        {
            FontAttributes = FontAttributes.Bold,
        };
        Grid.SetRow(cardHeaderLabel, 0);
        Grid.SetColumn(cardHeaderLabel, 0);
        Grid.SetColumnSpan(cardHeaderLabel, 2);
        cardHeaderLabel.SetBinding(Label.TextProperty, new Binding(nameof(IDashboardViewModel.CardHeader)));
        cardHeaderLabel.SetValue(TextLabel.TorreviaFontSizeProperty, 32.0);
        cardHeaderLabel.SetDynamicResource(Label.TextColorProperty, "White");
        cardInfoGrid.Children.Add(cardHeaderLabel);

        var tagNumberCaption = new TextLabel
        {
            Text = "Tagnummer:",
        };
        Grid.SetRow(tagNumberCaption, 1);
        Grid.SetColumn(tagNumberCaption, 0);
        tagNumberCaption.SetValue(TextLabel.TorreviaFontSizeProperty, 20.0);
        tagNumberCaption.SetDynamicResource(Label.TextColorProperty, "White");
        cardInfoGrid.Children.Add(tagNumberCaption);

        var tagNumberLabel = new TextLabel();
        Grid.SetRow(tagNumberLabel, 1);
        Grid.SetColumn(tagNumberLabel, 1);
        tagNumberLabel.SetBinding(Label.TextProperty, new Binding(nameof(IDashboardViewModel.TagNumber)));
        tagNumberLabel.SetValue(TextLabel.TorreviaFontSizeProperty, 20.0);
        tagNumberLabel.SetDynamicResource(Label.TextColorProperty, "White");
        cardInfoGrid.Children.Add(tagNumberLabel);

        var infoCaption = new TextLabel
        {
            Text = "Info:",
        };
        Grid.SetRow(infoCaption, 2);
        Grid.SetColumn(infoCaption, 0);
        infoCaption.SetValue(TextLabel.TorreviaFontSizeProperty, 20.0);
        infoCaption.SetDynamicResource(Label.TextColorProperty, "White");
        cardInfoGrid.Children.Add(infoCaption);

        var infoLabel = new TextLabel();
        Grid.SetRow(infoLabel, 2);
        Grid.SetColumn(infoLabel, 1);
        infoLabel.SetBinding(Label.TextProperty, new Binding(nameof(IDashboardViewModel.Info)));
        infoLabel.SetValue(TextLabel.TorreviaFontSizeProperty, 20.0);
        infoLabel.SetDynamicResource(Label.TextColorProperty, "White");
        cardInfoGrid.Children.Add(infoLabel);

        var validFromCaption = new TextLabel
        {
            Text = "Gültig ab:",
        };
        Grid.SetRow(validFromCaption, 3);
        Grid.SetColumn(validFromCaption, 0);
        validFromCaption.SetValue(TextLabel.TorreviaFontSizeProperty, 20.0);
        validFromCaption.SetDynamicResource(Label.TextColorProperty, "White");
        cardInfoGrid.Children.Add(validFromCaption);

        var validFromLabel = new TextLabel();
        Grid.SetRow(validFromLabel, 3);
        Grid.SetColumn(validFromLabel, 1);
        validFromLabel.SetBinding(Label.TextProperty, new Binding(nameof(IDashboardViewModel.ValidFrom)));
        validFromLabel.SetValue(TextLabel.TorreviaFontSizeProperty, 20.0);
        validFromLabel.SetDynamicResource(Label.TextColorProperty, "White");
        cardInfoGrid.Children.Add(validFromLabel);

        var validUntilCaption = new TextLabel
        {
            Text = "Gültig bis:",
        };
        Grid.SetRow(validUntilCaption, 4);
        Grid.SetColumn(validUntilCaption, 0);
        validUntilCaption.SetValue(TextLabel.TorreviaFontSizeProperty, 20.0);
        validUntilCaption.SetDynamicResource(Label.TextColorProperty, "White");
        cardInfoGrid.Children.Add(validUntilCaption);

        var refreshCountDownLabel = new TextLabel();
        Grid.SetRow(refreshCountDownLabel, 4);
        Grid.SetColumn(refreshCountDownLabel, 1);
        refreshCountDownLabel.SetBinding(Label.TextProperty, new Binding(nameof(IDashboardViewModel.RefreshCountDown), stringFormat: "{0} Sek."));
        refreshCountDownLabel.SetValue(TextLabel.TorreviaFontSizeProperty, 20.0);
        refreshCountDownLabel.SetDynamicResource(Label.TextColorProperty, "White");
        cardInfoGrid.Children.Add(refreshCountDownLabel);

        cardGrid.Children.Add(cardInfoGrid);

        var qrCodeStack = new StackLayout();
        RegisterName("slTalberexQrCode", qrCodeStack);
        slTalberexQrCode = qrCodeStack;
        Grid.SetRow(qrCodeStack, 0);
        Grid.SetColumn(qrCodeStack, 1);

        var qrCode = new BarcodeGeneratorView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Format = BarcodeFormat.QrCode,
        };
        RegisterName("talberexQrCode", qrCode);
        talberexQrCode = qrCode;
        qrCode.SetBinding(BarcodeGeneratorView.ValueProperty, new Binding(nameof(IDashboardViewModel.QrCodeValue)));
        qrCodeStack.Children.Add(qrCode);
        cardGrid.Children.Add(qrCodeStack);

        var qrCountDownBar = new Microsoft.Maui.Controls.ProgressBar();
        Grid.SetRow(qrCountDownBar, 1);
        Grid.SetColumn(qrCountDownBar, 0);
        Grid.SetColumnSpan(qrCountDownBar, 2);
        qrCountDownBar.SetBinding(Microsoft.Maui.Controls.ProgressBar.ProgressProperty, new Binding(nameof(IDashboardViewModel.QrCountDownValue)));
        qrCountDownBar.SetDynamicResource(Microsoft.Maui.Controls.ProgressBar.ProgressColorProperty, "White");
        cardGrid.Children.Add(qrCountDownBar);

        cardBorder.Content = cardGrid;
        cardStack.Children.Add(cardBorder);
        contentStack.Children.Add(cardStack);

        var capacityFrame = new Frame
        {
            HasShadow = false,
            BorderColor = Colors.Transparent,
            CornerRadius = 5,
            Margin = new Thickness(10, 0, 10, 0),
            Padding = new Thickness(10, 0, 10, 0),
            VerticalOptions = LayoutOptions.End,
        };
        capacityFrame.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorWhite");
        capacityFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(IDashboardViewModel.HasCapacity)));

        var capacityGrid = new Grid
        {
            RowSpacing = 6.0,
            ColumnSpacing = 6.0,
        };
        capacityGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        capacityGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        var capacityLabel = new TextLabel
        {
            Text = "Recyclinghof Auslastung",
            FontAttributes = FontAttributes.Bold,
            HorizontalTextAlignment = TextAlignment.Center,
        };
        RegisterName("txtAuslastung", capacityLabel);
        txtAuslastung = capacityLabel;
        Grid.SetRow(capacityLabel, 0);
        capacityLabel.SetValue(TextLabel.TorreviaFontSizeProperty, 20.0);
        capacityGrid.Children.Add(capacityLabel);

        var capacityStack = new StackLayout();
        Grid.SetRow(capacityStack, 1);

        var capacityIndicator = new Microsoft.Maui.Controls.IndicatorView
        {
            IndicatorColor = Colors.LightGray,
            SelectedIndicatorColor = Colors.DarkGray,
            HorizontalOptions = LayoutOptions.Center,
        };
        RegisterName("IndicatorView", capacityIndicator);
        IndicatorView = capacityIndicator;

        var capacityCarousel = new CarouselView
        {
            IndicatorView = capacityIndicator,
            HeightRequest = 85,
        };
        capacityCarousel.SetBinding(ItemsView.ItemsSourceProperty, new Binding(nameof(IDashboardViewModel.CapacityItems)));

        var capacityItemTemplate = new DataTemplate();
        var capacityItemTemplateLoader = new CapacityItemTemplate
        {
            root = this,
            parentValues = new object[] { capacityItemTemplate, capacityCarousel, capacityStack, capacityGrid, capacityFrame, contentStack, mainGrid, rootLayout, this },
        };
        capacityItemTemplate.LoadTemplate = capacityItemTemplateLoader.LoadDataTemplate;
        capacityCarousel.ItemTemplate = capacityItemTemplate;

        capacityStack.Children.Add(capacityCarousel);
        capacityStack.Children.Add(capacityIndicator);
        capacityGrid.Children.Add(capacityStack);
        capacityFrame.Content = capacityGrid;
        contentStack.Children.Add(capacityFrame);
        mainGrid.Children.Add(contentStack);

        var shortCutStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            VerticalOptions = LayoutOptions.EndAndExpand,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
        };
        shortCutStack.SetBinding(BindableLayout.ItemsSourceProperty, new Binding(nameof(IDashboardViewModel.ShortCutItems)));
        Grid.SetRow(shortCutStack, 1);

        var shortCutItemTemplate = new DataTemplate();
        var shortCutItemTemplateLoader = new ShortCutItemTemplate
        {
            root = this,
            parentValues = new object[] { shortCutItemTemplate, shortCutStack, mainGrid, rootLayout, this },
        };
        shortCutItemTemplate.LoadTemplate = shortCutItemTemplateLoader.LoadDataTemplate;
        BindableLayout.SetItemTemplate(shortCutStack, shortCutItemTemplate);

        mainGrid.Children.Add(shortCutStack);
        rootLayout.Children.Add(mainGrid);

        var fullQrCodeStack = new StackLayout
        {
            Opacity = 0,
        };
        RegisterName("slTalberexQrCodeFull", fullQrCodeStack);
        slTalberexQrCodeFull = fullQrCodeStack;
        AbsoluteLayout.SetLayoutBounds(fullQrCodeStack, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(fullQrCodeStack, AbsoluteLayoutFlags.All);
        fullQrCodeStack.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorWhite");

        var fullQrCode = new BarcodeGeneratorView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Format = BarcodeFormat.QrCode,
        };
        RegisterName("talberexQrCodeFull", fullQrCode);
        talberexQrCodeFull = fullQrCode;
        fullQrCode.SetBinding(BarcodeGeneratorView.ValueProperty, new Binding(nameof(IDashboardViewModel.QrCodeValue)));
        fullQrCodeStack.Children.Add(fullQrCode);
        rootLayout.Children.Add(fullQrCodeStack);

        Content = rootLayout;
    }
}
