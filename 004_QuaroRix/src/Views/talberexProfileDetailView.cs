/*
 * Loads the signed-in customer's profile from the talberex API and shows it as a page with address
 * details, a collapsible list of credits and a logout button. When loadDetailData runs, it
 * validates the user, fetches the customer, maps the result into a talberexCustomerItem and
 * assigns it to CustomerData, and only then calls BuildUI. The controls built there bind to paths
 * under CustomerData with the view itself as BindingContext, so the PropertyChanged event raised
 * by the setter is what feeds them. If validation or the fetch fails, a message dialog is posted
 * and the page switches to the community view through OnGemeindeSwitch. Logout asks for
 * confirmation before clearing credentials and switching away.
 */
using Gem2Go.Contracts.Models.Api.AccessControl.Customer;
using QuaroRix.Data;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace QuaroRix.Views
{
    /// <summary>
    /// Acts as its own binding source: the view holds the loaded customer and raises change
    /// notifications for the labels and lists it builds.
    /// </summary>
    public class talberexProfileDetailView : MasterDetailView, INotifyPropertyChanged
    {
        /// <summary>
        /// Kept from loadDetailData so Logout can later check its SessionId and send the sign-out
        /// request; stays null until data loading has run.
        /// </summary>
        Gem2GoHttpConnection? connection = null;

        /// <summary>
        /// Backing field for CustomerData; null until a customer has been loaded.
        /// </summary>
        talberexCustomerItem? _customerData = null;

        /// <summary>
        /// Because the class lists INotifyPropertyChanged again, the interface event maps to this
        /// declaration, so listeners subscribing through the interface receive what
        /// OnPropertyChanged below raises.
        /// </summary>
        public new event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Returns false and raises nothing when the new value equals the stored one; otherwise it
        /// stores the value, runs onChanged and then notifies. For example, assigning the same
        /// instance to CustomerData twice raises only one notification.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "", Action? onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Bindings use paths such as CustomerData.Community, so each new assignment raises
        /// PropertyChanged with the name CustomerData, supplied by CallerMemberName, and every one
        /// of those paths is read again.
        /// </summary>
        public talberexCustomerItem? CustomerData
        {
            get { return _customerData; }
            set
            {
                SetProperty(ref _customerData, value);
            }
        }


        public talberexProfileDetailView() : base(allowNotification: false)
        {
            // diese View hat vertrauliche Daten und wird nicht in Screenshots angezeigt
            App.AllowScreenshot?.Invoke(true);

            // Makes the relative binding paths in BuildUI, such as CustomerData.AddressCity,
            // resolve against this view's own properties.
            BindingContext = this;
        }


        public override bool OnBackButtonPressed()
        {
            // Screenshots beim Verlassen wieder erlauben
            App.AllowScreenshot?.Invoke(false);

            // Passes the base class's result through unchanged after the screenshot call above.
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Runs synchronously: both API calls are waited on with .Result, and the page content is
        /// only added after a customer response with code 200 has been mapped.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // Stored before validation, so Logout has the connection even though it can only be
            // reached once the page has been built.
            this.connection = connection;

            // Benutzer validieren
            var validateResult = Tools.TalberexApiInstance.ValidateUser().Result;
            // The dialog text falls back in order: the auth error message, then the API error
            // message, then the fixed German text.
            if (!validateResult.IsValid)
            {
                // Posting to the main thread keeps the dialog on the UI thread whichever thread
                // runs this method. The credential clearing and view switch below run right away,
                // without waiting for the dialog.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    App.GetMessageBoxDialog(
                        AppResourceTexts.dlgTitelHinweis,
                        validateResult.AuthError?.Message ?? validateResult.ApiError?.Message ?? "Sie haben keine Berechtigung",
                        App.MessageBoxButtons.Ok
                    );
                });

                // talberex Zugangsdaten löschen
                Tools.TalberexApiInstance.ClearApiCredentials();

                // GemeindeView wird ohne Animation geladen
                OnGemeindeSwitch(Tools.instanceConfig.Gnr);
                // Leaves before any customer request, so no customer data is set on this path.
                return;
            }

            // Customer holen
            var customerResult = Tools.TalberexApiInstance.GetCustomerData(validateResult.AuthToken).Result;
            // The result is a pair: Item1 is the API response, Item2 an error object that is
            // non-null when the call failed.
            var response = customerResult.Item1;
            var err = customerResult.Item2;

            if (err != null)
            {
                // nameof yields just "GetCustomerData", so the text reads like "Talberex Api -
                // GetCustomerData Error - Code: …, Message: …". The same string is logged and
                // shown to the user.
                string error = $"Talberex Api - {nameof(Tools.TalberexApiInstance.GetCustomerData)} Error - Code: {err.Code}, Message: {err.Message}";
                Logger.Log(error);

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    App.GetMessageBoxDialog(
                    AppResourceTexts.dlgTitelHinweis,
                    error,
                    App.MessageBoxButtons.Ok
                    );
                });

                // Unlike the validation failure, this path leaves the stored credentials in place
                // and only switches to the community view.
                OnGemeindeSwitch(Tools.instanceConfig.Gnr);
                return;
            }

            // Only code 200 builds the page. Any other code with no error object returns without
            // adding content.
            if (response.Code == 200)
            {
                var customer = response.Data.Customer;

                // Products is a comma-separated string. For example, "A,,B," becomes two tokens,
                // "A" and "B", because empty entries are removed.
                foreach (var c in customer.Credit)
                {
                    c.ProductTokens = c.Products.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(t => new ProduktToken(t)).ToArray();
                }

                // Copies the API customer into the item the bindings use. Credits and their tokens
                // get new objects built from the token strings, so the template bindings read
                // talberexCreditItem and Sql.ProduktToken instances.
                var ci = new talberexCustomerItem
                {
                    Id = customer.Id,
                    InternalId = customer.InternalId,
                    AddressStreet = customer.AddressStreet,
                    AddressStreetNumber = customer.AddressStreetNumber,
                    AddressZip = customer.AddressZip,
                    AddressCity = customer.AddressCity,
                    AddressCountry = customer.AddressCountry,
                    Community = customer.Community,
                    Credit = customer.Credit.Select(c => new talberexCreditItem
                    {
                        Unit = c.Unit,
                        Value = c.Value,
                        Products = c.Products,
                        ProductTokens = c.ProductTokens.Select(pt => new Sql.ProduktToken(pt.Token)).ToArray()
                    }).ToArray(),
                };

                // Set before BuildUI, so every bound control finds the customer as soon as it is
                // created.
                CustomerData = ci;

                LoadStartElements(null, AppResourceTexts.lblProfil, null);
                // The whole profile layout is added as a single full-width container.
                addContainer(ContainerType.FullWidth, BuildUI());
            }
        }


        /// <summary>
        /// Builds a grid with two equal columns and five auto-height rows: the info header in row
        /// 0, the address box in row 1, the hidden credits header in row 2, the hidden credits list
        /// in row 3 and logout in row 4. Every element spans both columns.
        /// </summary>
        private Grid BuildUI()
        {
            Grid mainGrid = new Grid
            {
                Margin = new Thickness(5),

                ColumnSpacing = 6,
                RowSpacing = 6,

            };

            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });


            // Info
            StackLayout infoHeaderStack = new StackLayout
            {
                Spacing = 6,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 0, 0, 0),
            };

            // Colors here and throughout this method are bound to ThemeColor properties rather
            // than set to fixed values.
            infoHeaderStack.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

            FontAwesomeIconTextLabel hxInfo = new FontAwesomeIconTextLabel
            {
                Text = FontAwesome.FAInfo,
                FontFamily = "FontAwesomeSolid",
                FontSize = 22,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            hxInfo.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));

            TextLabel txInfo = new TextLabel
            {
                Text = "Info",
                FontAttributes = Microsoft.Maui.Controls.FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 20,
            };
            txInfo.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));

            infoHeaderStack.Children.Add(hxInfo);
            infoHeaderStack.Children.Add(txInfo);

            Grid.SetRow(infoHeaderStack, 0);
            Grid.SetColumn(infoHeaderStack, 0);

            Grid.SetColumnSpan(infoHeaderStack, 2);

            mainGrid.Children.Add(infoHeaderStack);


            // Infos
            SelveRo informationBorder = new SelveRo
            {
                Radius = new CornerRadius(5),
                Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
            };

            // The address box sits in row 1 across both columns, and informationGrid becomes its
            // content further down.
            informationBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.TalberexLightBlue)));


            Grid.SetRow(informationBorder, 1);
            Grid.SetColumn(informationBorder, 0);

            Grid.SetColumnSpan(informationBorder, 2);
            mainGrid.Children.Add(informationBorder);


            // Informations Grid
            Grid informationGrid = new Grid
            {
                ColumnSpacing = 6,
                RowSpacing = 6,
            };

            // The label column takes one third of the width and the value column two thirds.
            informationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            informationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

            // Rows 0 to 4 hold the five address lines. Row 5, the star row, holds the credit label
            // and the show/hide button.
            for (int i = 0; i < 5; i++)
            {
                informationGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            informationGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Grid.Add takes the column before the row, so each caption goes in column 0 and its
            // bound value in column 1 of the same row.
            informationGrid.Add(
                CreateWhiteLabel("Straße: "), 0, 0);
            // A caption of null with a binding path produces a label whose text comes only from
            // the binding.
            informationGrid.Add(
                CreateWhiteLabel(null, bindingPath: $"{nameof(CustomerData)}.{nameof(CustomerData.AddressWithNumber)}"), 1, 0);

            informationGrid.Add(
                CreateWhiteLabel("Gemeinde: "), 0, 1);
            informationGrid.Add(
                CreateWhiteLabel(null, bindingPath: $"{nameof(CustomerData)}.{nameof(CustomerData.Community)}"), 1, 1);

            informationGrid.Add(
                CreateWhiteLabel("Stadt: "), 0, 2);
            informationGrid.Add(
                CreateWhiteLabel(null, bindingPath: $"{nameof(CustomerData)}.{nameof(CustomerData.AddressCity)}"), 1, 2);

            informationGrid.Add(
                CreateWhiteLabel("PLZ: "), 0, 3);
            // Binds to AddressZipString rather than the raw AddressZip that loadDetailData copies.
            informationGrid.Add(
                CreateWhiteLabel(null, bindingPath: $"{nameof(CustomerData)}.{nameof(CustomerData.AddressZipString)}"), 1, 3);

            informationGrid.Add(
                CreateWhiteLabel("Land: "), 0, 4);
            informationGrid.Add(
                CreateWhiteLabel(null, bindingPath: $"{nameof(CustomerData)}.{nameof(CustomerData.AddressCountry)}"), 1, 4);

            // Centered vertically so the text lines up with the button placed beside it in row 5.
            var guthabenLbl = CreateWhiteLabel(text: "Guthaben: ");
            guthabenLbl.VerticalOptions = LayoutOptions.Center;
            guthabenLbl.VerticalTextAlignment = TextAlignment.Center;

            informationGrid.Add(
                 guthabenLbl, 0, 5);

            // Both the credits header and the list start hidden. They are created before the
            // button because its click handler captures them.
            StackLayout creditsHeaderStack = new StackLayout
            {
                Spacing = 6,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 10, 0, 5),
                IsVisible = false,
            };

            StackLayout creditsListStack = new StackLayout
            {
                Spacing = 6,
                Orientation = StackOrientation.Vertical,
                IsVisible = false,
            };

            Button creditsButton = new Button
            {
                VerticalOptions = LayoutOptions.Center,
                BorderWidth = 1,
                CornerRadius = 5,
            };

            creditsButton.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.TalberexLightBlue)));
            creditsButton.SetBinding(Button.BorderColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.White)));
            creditsButton.SetBinding(Button.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.White)));

            creditsButton.Text = "Anzeigen";
            creditsButton.Clicked += (object? s, EventArgs e) =>
            {
                // Both visibilities are taken from the list's current state, so header and list
                // always change together. For example, on the first click the list is hidden, so
                // both become visible and the text changes to "Verbergen".
                creditsListStack.IsVisible = creditsHeaderStack.IsVisible = !creditsListStack.IsVisible;
                creditsButton.Text = creditsListStack.IsVisible ? "Verbergen" : "Anzeigen";
            };

            informationGrid.Add(
                 creditsButton, 1, 5);

            informationBorder.Content = informationGrid;

            // Credits
            FontAwesomeIconTextLabel hxCredits = new FontAwesomeIconTextLabel
            {
                Text = FontAwesome.FAEuroSign,
                FontFamily = "FontAwesomeSolid",
                FontSize = 20,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            hxCredits.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));

            TextLabel txCredits = new TextLabel
            {
                Text = "Guthaben",
                FontAttributes = Microsoft.Maui.Controls.FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 22,
            };
            txCredits.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));

            creditsHeaderStack.Children.Add(hxCredits);
            creditsHeaderStack.Children.Add(txCredits);

            Grid.SetRow(creditsHeaderStack, 2);
            Grid.SetColumn(creditsHeaderStack, 0);

            Grid.SetColumnSpan(creditsHeaderStack, 2);

            mainGrid.Children.Add(creditsHeaderStack);

            // Credits List

            creditsListStack.SetBinding(BindableLayout.ItemsSourceProperty, path: $"{nameof(CustomerData)}.{nameof(CustomerData.Credit)}");

            BindableLayout.SetItemTemplate(creditsListStack, new DataTemplate(() =>
            {
                SelveRo creditsBorder = new SelveRo
                {
                    Radius = new CornerRadius(5),
                    Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                };
                creditsBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.TalberexLightBlue)));

                Grid creditsBorderGrid = new Grid
                {
                    ColumnSpacing = 6,
                    RowSpacing = 6,
                };
                creditsBorderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                creditsBorderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

                // Shows the credit's ValueWithUnit in bold in the narrow left column, next to its
                // product tokens on the right.
                var creditBoxLbl = CreateWhiteLabel(null, "ValueWithUnit");
                creditBoxLbl.VerticalTextAlignment = TextAlignment.Center;
                creditBoxLbl.FontAttributes = FontAttributes.Bold;

                Grid.SetColumn(creditBoxLbl, 0);

                creditsBorderGrid.Children.Add(creditBoxLbl);


                SelveRo productBorder = new SelveRo
                {
                    Radius = new CornerRadius(5),
                    Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                };
                productBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.TalberexLightBlue)));

                var creditBoxProductsStack = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center,
                    Spacing = 6
                };
                // A nested bindable layout: each ProductTokens entry of the credit gets one
                // centered, italic label bound to its Token.
                creditBoxProductsStack.SetBinding(BindableLayout.ItemsSourceProperty, path: "ProductTokens");
                BindableLayout.SetItemTemplate(creditBoxProductsStack, new DataTemplate(() =>
                {
                    var pl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite24);

                    pl.VerticalTextAlignment = TextAlignment.Center;
                    pl.HorizontalTextAlignment = TextAlignment.Center;
                    pl.FontAttributes = FontAttributes.Italic;

                    pl.SetBinding(Label.TextProperty, "Token");

                    return pl;
                }));

                productBorder.Content = creditBoxProductsStack;

                Grid.SetColumn(productBorder, 1);

                creditsBorderGrid.Children.Add(productBorder);


                creditsBorder.Content = creditsBorderGrid;
                return creditsBorder;
            }));

            Grid.SetRow(creditsListStack, 3);
            Grid.SetColumn(creditsListStack, 0);

            Grid.SetColumnSpan(creditsListStack, 2);

            mainGrid.Children.Add(creditsListStack);

            // The logout button fills row 4 across both columns.
            var logoutButton = new Button
            {
                Text = "Logout",
                Margin = new(0),
                BorderWidth = 1,
                CornerRadius = 5
            };
            logoutButton.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.TalberexLightBlue)));
            logoutButton.SetBinding(Button.BorderColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.White)));
            logoutButton.SetBinding(Button.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.White)));

            logoutButton.Clicked += (object? s, EventArgs e) =>
            {
                Logout();
            };


            Grid.SetRow(logoutButton, 4);
            Grid.SetColumn(logoutButton, 0);

            Grid.SetColumnSpan(logoutButton, 2);

            mainGrid.Children.Add(logoutButton);


            return mainGrid;
        }


        /// <summary>
        /// Posts a Yes/No dialog to the main thread. Answering No, or closing the dialog any other
        /// way, only logs the result.
        /// </summary>
        private void Logout()
        {
            Logger.Log("SignOutCommandAction invoked");

            MainThread.BeginInvokeOnMainThread(() =>
            {

                App.GetMessageBoxDialog(
                "Abmelden",
                "Wollen Sie sich wirklich abmelden?",
                App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, (object? sender, App.MessageBoxResult result) =>
                {
                    Logger.Log($"Logout dialog result: {result.ButtonClicked}");

                    if (result.ButtonClicked == App.MessageBoxButtons.Yes)
                    {
                        Logger.Log("User confirmed logout");

                        // The sign-out request is only sent when loadDetailData stored a
                        // connection with a non-empty SessionId. It starts as a separate task that
                        // is not awaited, so clearing credentials and switching views do not wait
                        // for it.
                        if (connection != null && !string.IsNullOrEmpty(connection.SessionId))
                        {
                            Task.Factory.StartNew(async () =>
                            {
                                await connection.setUserLoggedInForTalberex();

                                Logger.Log("Session sign out request completed");
                            });
                        }

                        // talberex Zugangsdaten löschen
                        Tools.TalberexApiInstance.ClearApiCredentials();

                        // GemeindeView wird ohne Animation geladen
                        OnGemeindeSwitch(Tools.instanceConfig.Gnr);
                    }
                });
            });
        }

        /// <summary>
        /// Every label starts from the LabelTalberexWhite24 layout. A null or empty text leaves the
        /// text unset, and a null or empty path adds no binding. Callers here pass either a fixed
        /// caption or a binding path.
        /// </summary>
        internal static TextLabel CreateWhiteLabel(string? text = null, string? bindingPath = null)
        {
            TextLabel lb;

            lb = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTalberexWhite24);

            if (!string.IsNullOrEmpty(text)) lb.Text = text;
            if (!string.IsNullOrEmpty(bindingPath)) lb.SetBinding(Label.TextProperty, bindingPath);

            return lb;
        }
    }
}
