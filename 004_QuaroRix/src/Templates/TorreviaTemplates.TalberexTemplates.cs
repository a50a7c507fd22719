/*
 * Builds two MAUI DataTemplates for list items. The first shows a product in a two-row,
 * four-column grid with unit, price and business price. The second shows a booking: a status
 * badge, booking number and time, a nested box with product, quantity, unit price and total, then
 * terminal, community, card number, optional notes and a signature image. Both templates bind
 * values by property name to each item's binding context and bind background colours to the shared
 * ThemeColor instance. Each template wraps its content in a padded SelveRo inside an outer
 * VerticalStackLayout, and the signature image walks back up to that outer layout when its height
 * changes.
 */
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Plugin.NFC;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;

namespace QuaroRix.Templates;

public partial class TorreviaTemplates
{

    /// <summary>
    /// Returns a template whose rows are fixed: row 0 holds resource-text headers and row 1 holds
    /// labels bound to Title, Unit, PriceUnit and PriceBusinessUnit of the item, each value sitting
    /// under its header in the same column.
    /// </summary>
    public DataTemplate TalberexProductTemplate()
    {
        // ThemeColor.Instance is read once, when the template is created, and every item built
        // from this template shares it.
        var theme = ThemeColor.Instance;
        // The factory lambda runs once for each item the list creates, so every item gets its own
        // controls and bindings.
        var template = new DataTemplate(() =>
        {
            var borderBase = new SelveRo
            {
                Radius = new CornerRadius(5),
                Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)
            };
            // The colour is bound rather than assigned, so the card follows later changes to
            // TalberexLightBlue on the theme instance.
            borderBase.SetBinding(Border.BackgroundColorProperty, theme.GetBinding<ThemeColor>(nameof(ThemeColor.TalberexLightBlue)));

            // Column 1 is Auto and sizes to the unit text. The other three Star columns split the
            // remaining width equally.
            var productGrid = new Grid
            {
                ColumnSpacing = 3,
                RowSpacing = 6,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            // ===== Header =====
            var productHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderTalberexProductListView);
            // Only the product column is set to start alignment. The other headers keep whatever
            // alignment the label layout gives them.
            productHeader.HorizontalTextAlignment = TextAlignment.Start;
            productHeader.Text = AppResourceTexts.txtTalberexProdukt;
            // Grid.Add takes the column before the row, so this places the header at column 0, row
            // 0.
            productGrid.Add(productHeader, 0, 0);

            var unitHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderTalberexProductListView);
            unitHeader.Text = AppResourceTexts.txtTalberexEinheit;
            productGrid.Add(unitHeader, 1, 0);

            var priceHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderTalberexProductListView);
            priceHeader.Text = AppResourceTexts.txtTalberexPreis;
            productGrid.Add(priceHeader, 2, 0);

            var businessPriceHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderTalberexProductListView);
            businessPriceHeader.Text = AppResourceTexts.txtTalberexFirmenpreis;
            productGrid.Add(businessPriceHeader, 3, 0);

            // ===== Values =====
            var productValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailTalberexProductListView);
            productValue.HorizontalTextAlignment = TextAlignment.Start;
            // The path is a plain string. The item needs a Title property for this label to show
            // anything.
            productValue.SetBinding(Label.TextProperty, "Title");
            productGrid.Add(productValue, 0, 1);

            var unitValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailTalberexProductListView);
            unitValue.SetBinding(Label.TextProperty, "Unit");
            productGrid.Add(unitValue, 1, 1);

            var priceValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailTalberexProductListView);
            priceValue.SetBinding(Label.TextProperty, "PriceUnit");
            productGrid.Add(priceValue, 2, 1);

            var businessPriceValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailTalberexProductListView);
            businessPriceValue.SetBinding(Label.TextProperty, "PriceBusinessUnit");
            productGrid.Add(businessPriceValue, 3, 1);

            borderBase.Content = productGrid;

            // The outer stack adds 5 units of padding on every side around the bordered card.
            return new VerticalStackLayout
            {
                Padding = new Thickness(5, 5, 5, 5),
                Children = { borderBase }
            };
        });

        return template;
    }

    /// <summary>
    /// Returns the booking template. Its main grid pairs a caption in column 0 with a bound value
    /// in column 1, row by row. The nested detail box, the notes row and the signature image depend
    /// on item properties for their contents and visibility.
    /// </summary>
    public DataTemplate TalberexTransactionTemplate()
    {
        var theme = ThemeColor.Instance;
        var template = new DataTemplate(() =>
        {
            var borderBase = new SelveRo
            {
                Radius = new CornerRadius(5),
                Padding = new Thickness(12)
            };
            borderBase.SetBinding(Border.BackgroundColorProperty, theme.GetBinding<ThemeColor>(nameof(ThemeColor.TalberexLightBlue)));
            
            // base1 stacks the main grid above the signature image, with 8 units between them.
            var base1 = new VerticalStackLayout
            {
                Spacing = 8
            };

            var mainGrid = new Grid
            {
                ColumnSpacing = 6,
                RowSpacing = 6,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            // Add the initial auto rows
            for (int i = 0; i < 9; i++)
                mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            #region Status Badge
            // ===== Status Badge =====
            var statusBadge = new SelveRo
            {
                Radius = new CornerRadius(5),
                Padding = new Thickness(5),
                Margin = new Thickness(0, 5, 0, 0),
            };
            // This background comes from the item's StatusColor and not from the theme, so each
            // booking can colour its own badge.
            statusBadge.SetBinding(Border.BackgroundColorProperty, new Binding("StatusColor"));

            var statusLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite24);
            statusLabel.FontAttributes = FontAttributes.Bold;
            statusLabel.SetBinding(Label.TextProperty, "Status");
            statusBadge.Content = statusLabel;

            mainGrid.Add(statusBadge, 0, 0);
            // Spanning both columns lets the badge fill the full width of row 0.
            Grid.SetColumnSpan(statusBadge, 2);
            #endregion

            #region Buchungsnummer
            // ===== Buchungsnummer =====
            var buchungsNrLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite24);
            // The colon is appended here and is not part of the resource text.
            buchungsNrLabel.Text = AppResourceTexts.textTalberexBuchungsNr + ":";
            mainGrid.Add(buchungsNrLabel, 0, 1);

            var buchungsNrValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite24);
            buchungsNrValue.SetBinding(Label.TextProperty, "Id");
            mainGrid.Add(buchungsNrValue, 1, 1);
            #endregion

            #region Buchungszeit
            // ===== Buchungszeit =====
            var buchungsZeitLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite24);
            buchungsZeitLabel.Text = AppResourceTexts.txtTalberexBuchungszeit + ":";
            mainGrid.Add(buchungsZeitLabel, 0, 2);

            var buchungsZeitValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite24);
            // The format uses the DateTime value twice: first as day.month.year, then the word
            // "um", then 24-hour time with seconds.
            buchungsZeitValue.SetBinding(Label.TextProperty, new Binding("DateTime", stringFormat: "{0:dd.MM.yyyy} um {0:HH:mm:ss}"));
            mainGrid.Add(buchungsZeitValue, 1, 2);
            #endregion

            #region Detailed Grid
            // ===== Detailed Grid =====
            var detailedBorder = new SelveRo
            {
                Radius = new CornerRadius(5),
                Padding = new Thickness(5),
                Margin = new Thickness(0, 8, 0, 0)
            };
            // The inner box uses ColorBackgroundEven, which sets it apart from the light-blue card
            // around it.
            detailedBorder.SetBinding(Border.BackgroundColorProperty, theme.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBackgroundEven)));

            // Create a separate grid for the detailed information
            var detailedGrid = new Grid
            {
                ColumnSpacing = 6,
                RowSpacing = 6,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };

            // Four Auto rows in order: column headers, bound values, divider, total.
            for (int i = 0; i < 4; i++)
                detailedGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // The two arrays are paired by index. headers[col] titles column col and data[col] is
            // the binding path shown beneath it, so both arrays must keep the same length and
            // order. These headers are literal strings, not resource texts.
            string[] headers = { "Produkt", "Menge", "Preis(EH)" };
            string[] data = { "ProductName", "QuantityWithUnit", "PriceUnit" };

            // Three passes, for col = 0, 1 and 2, each filling row 0 with a bold header and row 1
            // with an italic bound value.
            for (int col = 0; col < headers.Length; col++)
            {
                var hLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexColorBlack24);
                hLabel.Text = headers[col];
                hLabel.FontAttributes = FontAttributes.Bold;
                detailedGrid.Add(hLabel, col, 0); 

                var dLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexColorBlack24);
                dLabel.FontAttributes = FontAttributes.Italic;
                dLabel.SetBinding(Label.TextProperty, data[col]);
                detailedGrid.Add(dLabel, col, 1); 
            }

            var divider = new BoxView
            {
                HeightRequest = 2,
                HorizontalOptions = LayoutOptions.Fill
            };
            // The 2-unit-high divider takes its colour from the theme's ColorBlack binding.
            divider.SetBinding(BoxView.BackgroundColorProperty, theme.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));
            detailedGrid.Add(divider, 0, 2);
            // Spanning 3 columns draws the divider across the whole detail grid in row 2.
            Grid.SetColumnSpan(divider, 3);

            var dsumLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexColorBlack24);
            dsumLabel.Text = AppResourceTexts.txtTalberexGesamtpreis + ":";
            dsumLabel.FontAttributes = FontAttributes.Bold;
            detailedGrid.Add(dsumLabel, 0, 3);
            // The caption spans the two Star columns. That leaves the Auto column 2 for the total,
            // right under the unit price.
            Grid.SetColumnSpan(dsumLabel, 2);

            var dsumValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexColorBlack24);
            dsumValue.FontAttributes = FontAttributes.Bold;
            // PriceTotalUnit is displayed as the item provides it. This label applies no format of
            // its own.
            dsumValue.SetBinding(Label.TextProperty, "PriceTotalUnit");
            detailedGrid.Add(dsumValue, 2, 3);
            #endregion

            detailedBorder.Content = detailedGrid;
            mainGrid.Add(detailedBorder, 0, 3);
            // The detail box fills row 3 of the main grid across both columns.
            Grid.SetColumnSpan(detailedBorder, 2);

            #region Terminal Name
            // ===== Terminal Name =====
            var terminalNameLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite18);
            // The terminal and community rows use the 18 layout, unlike the 24 layout of the rows
            // around them.
            terminalNameLabel.Text = AppResourceTexts.txtTalberexTerminal + ":";
            mainGrid.Add(terminalNameLabel, 0, 4);

            var terminalNameValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite18);
            terminalNameValue.SetBinding(Label.TextProperty, "TerminalName");
            mainGrid.Add(terminalNameValue, 1, 4);
            #endregion

            #region Community Name
            var communityNameLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite18);
            communityNameLabel.Text = AppResourceTexts.lblGemeinde + ":";
            mainGrid.Add(communityNameLabel, 0, 5);

            var communityNameValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite18);
            communityNameValue.SetBinding(Label.TextProperty, "CommunityName");
            mainGrid.Add(communityNameValue, 1, 5);
            #endregion

            #region CardNumber
            // ===== CardNumber =====
            var cardNumberLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite24);
            cardNumberLabel.Text = AppResourceTexts.lblCardNr + ":";
            mainGrid.Add(cardNumberLabel, 0, 6);

            var cardNumberValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite24);
            cardNumberValue.SetBinding(Label.TextProperty, "CardNumber");
            mainGrid.Add(cardNumberValue, 1, 6);
            #endregion

            #region Notes
            // Notes
            var notesLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite24);
            notesLabel.Text = AppResourceTexts.txtTalberexZusatzinfo + ":";
            // The notes label and the notes value both bind IsVisible to NotesVisible, so the
            // whole row in the Auto-height grid hides or shows together.
            notesLabel.SetBinding(Label.IsVisibleProperty, "NotesVisible");
            mainGrid.Add(notesLabel, 0, 7);

            var notesValue = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite24);
            notesValue.SetBinding(Label.TextProperty, "NoteText");
            notesValue.SetBinding(Label.IsVisibleProperty, "NotesVisible");
            mainGrid.Add(notesValue, 1, 7);
            #endregion

            // Signature image
            var signatureImage = new Microsoft.Maui.Controls.Image()
            {
                Aspect = DeviceInfo.Platform == DevicePlatform.iOS ? Microsoft.Maui.Aspect.AspectFill : Microsoft.Maui.Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Fill
            };
            // ImgUrl supplies the image source and BildUrlVisible controls whether the image
            // appears. The aspect set above is AspectFill on iOS and AspectFit on every other
            // platform.
            signatureImage.SetBinding(Microsoft.Maui.Controls.Image.SourceProperty, "ImgUrl");
            signatureImage.SetBinding(Microsoft.Maui.Controls.Image.IsVisibleProperty, "BildUrlVisible");
            // The handler acts only on Height changes and ignores every other property
            // notification.
            signatureImage.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == Microsoft.Maui.Controls.Image.HeightProperty.PropertyName)
                {
                    var el = (Microsoft.Maui.Controls.Image)s;
                    // The chain runs image, then base1, then the SelveRo card, then the outer
                    // VerticalStackLayout returned below. The GetType comparison matches only
                    // VerticalStackLayout itself and not subclasses. An image that has no positive
                    // height, including one not yet measured, skips the call.
                    if (el.Height > 0 && el.Parent?.Parent?.Parent is { } && el.Parent.Parent.Parent.GetType() == typeof(VerticalStackLayout))
                    {
                        ((VerticalStackLayout)el.Parent.Parent.Parent).PlatformSizeChanged();
                    }
                }
            };

            // This order puts the main grid first and the signature image last inside the card.
            base1.Children.Add(mainGrid);
            base1.Children.Add(signatureImage);

            borderBase.Content = base1;

            // The padding is 5 on the left and right, none on top and 10 at the bottom. This
            // differs from the even 5 used by the product template.
            return new VerticalStackLayout
            {
                Padding = new Thickness(5, 0, 5, 10),
                Children = { borderBase }
            };
        });

        return template;
    }
}
