/*
 * Loads one card record from the server and builds its detail page according to the kind of user
 * the card belongs to. A DEFAULT card shows its HTML text and a logout tile, and a GEMEINDEBUERGER
 * card shows the user block and a QR code. A FAHRER card shows a screen for choosing an entry from
 * the Praemien list and for starting, stopping or cancelling a transaction. The open transaction
 * is held in the transaction field and mirrored in the local SQL store, and SwitchButtons flips
 * the screen between its selection state and its running state. Login, logout, stop and cancel all
 * end by calling LoadDetailData again with the stored _loaderData, so the page is always rebuilt
 * from a fresh server response.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using QuaroRix.Helpers;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel.Communication;
using SkiaSharp;
using ZXing.Net.Maui.Controls;
using QuaroRix.Json;
using Microsoft.Maui.Layouts;
using QuaroRix.Sql;

namespace QuaroRix.Views
{
    public class pcardDetailView : MasterDetailView
    {
        /// <summary>
        /// Shared busy indicator from the hosting page; every async tap handler turns it on and
        /// turns it off again in a finally block, so it is cleared even when the request throws.
        /// </summary>
        private busyIndicatorView busyLoader;
        /// <summary>
        /// Stays null when the card has no Praemien entries, because getPraemien then builds
        /// nothing; the start handler and SwitchButtons check for null for that reason.
        /// </summary>
        private TorreviaCollectionView lvPraemien;
        /// <summary>
        /// Last selected list entry, used only to decide which row gets the highlight colour.
        /// </summary>
        private QuaroRix.Sql.praemienItem selPraemie;
        /// <summary>
        /// The three transaction buttons exist only after the FAHRER branch has run; on other cards
        /// they stay null, which is why SwitchButtons checks each one.
        /// </summary>
        private TorreviaIconButton btnStartTranscation;
        private TorreviaIconButton btnStopTranscation;
        private TorreviaIconButton btnCancelTranscation;
        /// <summary>
        /// Camera tile that opens the QR scanner; built only in the FAHRER branch.
        /// </summary>
        private AbsoluteLayout alQr;
        /// <summary>
        /// Logout tile, created fresh by each ShowAbmelden call; callers must run ShowAbmelden
        /// before setting its visibility, or the field is still null.
        /// </summary>
        private AbsoluteLayout alLogout;
        /// <summary>
        /// Only set when getPraemien received a non-empty list and a non-empty header.
        /// </summary>
        private TextLabel lblListHeader;
        /// <summary>
        /// Transaction currently open for this card, or null when none is open; the start handler
        /// replaces it and ShowTransaction reads it.
        /// </summary>
        private transaktionen transaction = null!;
        /// <summary>
        /// When true, a successful stop or cancel leaves the page through OnGoBack instead of
        /// reloading it in place.
        /// </summary>
        private bool hasScanView = false;
        /// <summary>
        /// Three-row grid (start time, duration, entry) that ShowTransaction clears and refills.
        /// </summary>
        private Grid gridTransactionen;
        private string header;
        /// <summary>
        /// Card parsed from the most recent server response; the tap handlers read its Fahrgast
        /// list and onr at tap time.
        /// </summary>
        private pcardItem itemData { get; set; }

        /// <summary>
        /// Only stores the shared loader and flags; no content is built until the base class calls
        /// loadDetailData.
        /// </summary>
        public pcardDetailView(busyIndicatorView busyLoader, bool hasScanView = false, string header = null) : base(false, null, true, false)
        {
            this.busyLoader = busyLoader;
            this.hasScanView = hasScanView;
            this.header = header;
        }
        /// <summary>
        /// Fetches the card list synchronously through .Result and uses only the first element.
        /// fahrgastOnr is sent only for a positive SourceItem onr, e.g. onrAsInt 42 sends "42",
        /// while a null SourceItem or onr 0 sends an empty string. pcardalt carries the card id
        /// from the loading data.
        /// </summary>
        protected override void loadDetailData(Data.Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            List<Json.jsonPcardListItem>? item = connection.getDataList<Json.jsonPcardListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()), new KeyValuePair<string, string>("fahrgastOnr", data.SourceItem != null && data.SourceItem.onrAsInt > 0 ? data.SourceItem.onrAsInt.ToString() : ""), new KeyValuePair<string, string>("pcardalt", data.PCardId)).Result;
            if (item != null && item.Count > 0)
            {
                // The card is filled from the first JSON entry, tagged with the connection's Gnr.
                itemData = new QuaroRix.Sql.pcardItem();
                itemData.loadFromJson(connection.Gnr, false, item[0]);

                // Page header with the card image; must precede the containers added below so they
                // appear beneath it.
                LoadStartElements(itemData.Image, null, null, !hasActionBarItems(), true, false, null, false, null, null);
                addActionsGrid(false);

                // Each case adds its own containers; an eUser value not listed here leaves the
                // page with only the header and actions grid.
                switch (itemData.eUser)
                {
                    case pcardItem.PCardUser.DEFAULT:
                        // The card's Text is shown as HTML body content across the full width.
                        TorreviaWebView webView = new TorreviaWebView(false, false, true, null);
                        webView.HtmlBodyContent = itemData.Text;
                        addContainer(ContainerType.FullWidth, webView, true, true);

                        // ShowAbmelden adds the tile hidden; on a DEFAULT card it is made visible
                        // at once.
                        ShowAbmelden(connection);
                        alLogout.IsVisible = true;
                        break;

                    case pcardItem.PCardUser.GEMEINDEBUERGER:
                        GenerateUser(itemData);
                        // The QR value encodes the card's Gnr and onr, e.g. Gnr 7 and onr 15 end
                        // the string with "&gnr=7&onr=15".
                        addContainer(ContainerType.FullWidth, GenerateQR("gem2go://detailview?category=pcard&gnr=" + itemData.Gnr.ToString() + "&onr=" + itemData.onrAsInt.ToString()));
                        break;
                    case pcardItem.PCardUser.FAHRER:
                        // A locally stored transaction for this Gnr and card onr wins over the
                        // server copy; only when none is stored is the server's first transaction
                        // taken and saved, so a later reload finds it locally.
                        transaction = Data.SqlDatabase.transaktionGet(connection.Gnr, itemData.onrAsInt);
                        if(transaction == null && itemData.Transaktion != null && itemData.Transaktion.Any())
                        {
                            transaction = itemData.Transaktion[0];
                            Data.SqlDatabase.transaktionAdd(transaction);
                        }

                        // Collects the transaction grid, the three buttons and the scan tile; it
                        // is added to the page only at the end of this branch, so the user block
                        // and the Praemien list added directly before then appear above it.
                        StackLayout stackLayout = new StackLayout()
                        {
                            Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                        };

                        // Shows the first passenger in the card's Fahrgast list, if there is one,
                        // above the transaction area.
                        if(itemData.Fahrgast != null && itemData.Fahrgast.Any())
                        {
                            pcardItem pItem = itemData.Fahrgast[0];
                            GenerateUser(pItem);
                        }

                        // First column sizes to the widest label, second takes the rest; the three
                        // rows hold start time, duration and entry.
                        gridTransactionen = new Grid()
                        {
                            ColumnDefinitions = { new ColumnDefinition { Width = new GridLength(0, GridUnitType.Auto) }, new ColumnDefinition() },
                            RowDefinitions = { new RowDefinition(), new RowDefinition(), new RowDefinition() },
                            ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                        };
                        // The grid is filled and shown only when a transaction is already open.
                        if (transaction != null)
                        {
                            ShowTransaction(transaction, true);
                        }
                        gridTransactionen.IsVisible = transaction != null;
                        stackLayout.Children.Add(gridTransactionen);

                        // Adds the selectable list (and its header) straight to the page, ahead of
                        // the stackLayout container.
                        getPraemien(AppResourceTexts.lblSelectdKategorie, itemData.Praemien);

                        btnStartTranscation = new TorreviaIconButton(AppResourceTexts.lblTransStart);
                        // Needs a selected entry and a non-empty session; otherwise only the
                        // "select a category" error dialog appears.
                        btnStartTranscation.Tapped += async (sender, e) =>
                        {
                            if (lvPraemien != null && lvPraemien.SelectedItem != null && !string.IsNullOrEmpty(connection.SessionId))
                            {
                                try
                                {
                                    busyLoader.setLoading(true);
                                    var praemie = (QuaroRix.Sql.praemienItem)lvPraemien.SelectedItem;
                                    // Sends the first passenger's onr (or 0 when there is none),
                                    // the entry's onr and its Betrag; a null result is treated as
                                    // a failed connection.
                                    var newTransactionServer = await connection.setStartTransaktion(itemData.Fahrgast != null && itemData.Fahrgast.Any() ? itemData.Fahrgast[0].onrAsInt : 0, praemie.onrAsInt, praemie.Betrag);
                                    if(newTransactionServer != null)
                                    {
                                        // Local record of the new transaction, stamped with the
                                        // device clock at the moment the server answered.
                                        transaction = new QuaroRix.Sql.transaktionen()
                                        {
                                            Transaktionsnummer = newTransactionServer,
                                            UserOnr = itemData.onrAsInt,
                                            Gnr = connection.Gnr,
                                            Praemie = praemie.onrAsInt,
                                            PraemieBez = praemie.Bezeichnung,
                                            Transaktionstarted = DateTime.Now,
                                            FahrgastOnr = itemData.Fahrgast != null && itemData.Fahrgast.Any() ? itemData.Fahrgast[0].onrAsInt : 0
                                        };
                                        // An entry with SofortBuchen is completed at once: the
                                        // record is not saved locally, the grid shows start time
                                        // and entry without a duration, and the running-state
                                        // buttons are hidden again.
                                        if (praemie.SofortBuchen)
                                        {
                                            ShowTransaction(transaction, false);
                                            SwitchButtons(false);
                                            // Issued after SwitchButtons(false), so this overrides
                                            // its showing of stop and cancel; the screen ends with
                                            // only the grid and a note dialog.
                                            MainThread.BeginInvokeOnMainThread(() =>
                                            {
                                                if (btnCancelTranscation != null) btnCancelTranscation.IsVisible = false;
                                                if (btnStopTranscation != null) btnStopTranscation.IsVisible = false;
                                                App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleNote, AppResourceTexts.lblTransaktionBeendet, App.MessageBoxButtons.Ok);
                                            });


                                        }
                                        else
                                        {
                                            // Saved so that a reload or a later visit restores the
                                            // open transaction through transaktionGet.
                                            Data.SqlDatabase.transaktionAdd(transaction);
                                            ShowTransaction(transaction, true);
                                            SwitchButtons(false);
                                        }
                                    }
                                    else
                                    {
                                        MainThread.BeginInvokeOnMainThread(() =>
                                        {
                                            App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleError, AppResourceTexts.errorNoConnection, App.MessageBoxButtons.Ok);
                                        });
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // Any exception from the request is reported with the same
                                    // no-connection dialog as a null result.
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleError, AppResourceTexts.errorNoConnection, App.MessageBoxButtons.Ok);
                                    });
                                }
                                finally
                                {
                                    busyLoader.setLoading(false);
                                }

                            }
                            else
                            {
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleError, AppResourceTexts.errSelectKategorie, App.MessageBoxButtons.Ok);
                                });
                            }
                        };
                        stackLayout.Children.Add(btnStartTranscation);

                        btnStopTranscation = new TorreviaIconButton(AppResourceTexts.lblTransStop);
                        btnStopTranscation.IsVisible = false;
                        // Ends the open transaction on the server with the cancel flag false. A
                        // result of 0 or more counts as success; then the local record is removed
                        // by Gnr and UserOnr. With no transaction or no session only the busy
                        // indicator flickers.
                        btnStopTranscation.Tapped += async (sender, e) =>
                        {
                            try
                            {
                                busyLoader.setLoading(true);
                                if (transaction != null && !string.IsNullOrEmpty(connection.SessionId))
                                {
                                    if (await connection.setStopTransaktion(transaction.Transaktionsnummer, false) >= 0)
                                    {
                                        Data.SqlDatabase.transaktionDel(transaction.Gnr, transaction.UserOnr);
                                        if (hasScanView)
                                        {
                                            OnGoBack(new EventArgs());
                                        }
                                        else
                                        {
                                            // PageReload set and SourceItem cleared, so the reload
                                            // sends an empty fahrgastOnr and rebuilds the page
                                            // from the server.
                                            _loaderData.PageReload = true;
                                            _loaderData.SourceItem = null;
                                            LoadDetailData(connection, _loaderData, false);
                                        }
                                    }
                                    else
                                    {
                                        MainThread.BeginInvokeOnMainThread(() =>
                                        {
                                            App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleError, AppResourceTexts.errorNoConnection, App.MessageBoxButtons.Ok);
                                        });
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleError, AppResourceTexts.errorNoConnection, App.MessageBoxButtons.Ok);
                                });

                            }
                            finally {
                                busyLoader.setLoading(false);
                            }
                        };
                        stackLayout.Children.Add(btnStopTranscation);

                        btnCancelTranscation = new TorreviaIconButton(AppResourceTexts.lblTransCancel);
                        btnCancelTranscation.IsVisible = false;
                        // Same flow as the stop button, but the server call passes true for the
                        // cancel flag.
                        btnCancelTranscation.Tapped += async (sender, e) =>
                        {
                            try
                            {
                                busyLoader.setLoading(true);
                                if (transaction != null && !string.IsNullOrEmpty(connection.SessionId))
                                {
                                    if (await connection.setStopTransaktion(transaction.Transaktionsnummer, true) >= 0)
                                    {
                                        Data.SqlDatabase.transaktionDel(transaction.Gnr, transaction.UserOnr);
                                        if (hasScanView)
                                        {
                                            OnGoBack(new EventArgs());
                                        }
                                        else
                                        {
                                            _loaderData.PageReload = true;
                                            _loaderData.SourceItem = null;
                                            LoadDetailData(connection, _loaderData, false);
                                        }
                                    }
                                    else
                                    {
                                        MainThread.BeginInvokeOnMainThread(() =>
                                        {
                                            App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleError, AppResourceTexts.errorNoConnection, App.MessageBoxButtons.Ok);
                                        });
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleError, AppResourceTexts.errorNoConnection, App.MessageBoxButtons.Ok);
                                });
                            }
                            finally
                            {
                                busyLoader.setLoading(false);
                            }
                        };
                        stackLayout.Children.Add(btnCancelTranscation);

                        TapGestureRecognizer onQrClick = new TapGestureRecognizer();
                        // Tapping anywhere on the camera tile asks the host to switch to the
                        // scanner.
                        onQrClick.Tapped += (object s, TappedEventArgs e) =>
                        {
                            this.StartQRScanner();
                        };

                        alQr = new AbsoluteLayout();

                        SelveRo backQr = new SelveRo();
                        // Square tile whose side is 30% of the app container width, e.g. a
                        // 400-unit container gives 120.
                        backQr.WidthRequest = LayoutDimensions.Instance.appContainerWidth * 0.3;
                        backQr.HeightRequest = LayoutDimensions.Instance.appContainerWidth * 0.3;
                        backQr.SetBinding(SelveRo.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorActionBar)));
                        // With all flags proportional, x 0.5 and y 0.5 centre the background in
                        // the layout; the icon sits at 25% and the text at 80% of the height.
                        AbsoluteLayout.SetLayoutBounds(backQr, new Rect(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                        AbsoluteLayout.SetLayoutFlags(backQr, AbsoluteLayoutFlags.All);
                        alQr.Children.Add(backQr);

                        FontAwesomeIconTextLabel lblQrIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidBigIcon);
                        lblQrIcon.SetBinding(FontAwesomeIconTextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorActionBarText)));
                        lblQrIcon.Text = FontAwesome.FACamera;
                        AbsoluteLayout.SetLayoutBounds(lblQrIcon, new Rect(0.5, 0.25, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                        AbsoluteLayout.SetLayoutFlags(lblQrIcon, AbsoluteLayoutFlags.All);


                        alQr.Children.Add(lblQrIcon);

                        TextLabel lblQrText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelQrCodeScanner);
                        lblQrText.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorActionBarText)));
                        lblQrText.Text = AppResourceTexts.lblScanQrCode;
                        // Text width is 80% of the tile so it wraps inside it instead of
                        // overflowing.
                        lblQrText.WidthRequest = backQr.WidthRequest * 0.8;
                        AbsoluteLayout.SetLayoutBounds(lblQrText, new Rect(0.5, 0.8, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                        AbsoluteLayout.SetLayoutFlags(lblQrText, AbsoluteLayoutFlags.All);
                        alQr.Children.Add(lblQrText);

                        alQr.GestureRecognizers.Add(onQrClick);
                        // Visible only when no transaction is open and the Fahrgast list is null;
                        // an empty but non-null list also keeps the tile hidden.
                        alQr.IsVisible = transaction == null && itemData.Fahrgast == null;
                        stackLayout.Children.Add(alQr);

                        addContainer(ContainerType.Content, stackLayout);

                        // The logout tile follows the same visibility rule as the scan tile.
                        ShowAbmelden(connection);
                        alLogout.IsVisible = transaction == null && itemData.Fahrgast == null;
                        // An open transaction puts the screen straight into the running state.
                        if (transaction != null)
                        {
                            SwitchButtons(false);
                        }
                        else
                        {
                            // No passenger, or a first passenger whose card has expired, hides the
                            // list, its header and the start button. An empty Fahrgast list fails
                            // both tests, so those controls stay visible.
                            if (itemData.Fahrgast == null || (itemData.Fahrgast.Any() && itemData.Fahrgast[0].Abgelaufen))
                            {
                                if (lvPraemien != null)
                                {
                                    lvPraemien.IsVisible = false;
                                }
                                if (lblListHeader != null)
                                {
                                    lblListHeader.IsVisible = false;
                                }
                                if (btnStartTranscation != null)
                                {
                                    btnStartTranscation.IsVisible = false;
                                }
                            }
                        }

                        break;
                    default:
                        break;
                }
            }
            else
            {
                // With no card returned, a missing session means the user must log in; with a
                // session the failure is raised as an exception for the caller to handle.
                if (string.IsNullOrEmpty(connection.SessionId))
                {
                    ShowLogin(connection);
                }
                else
                {
                    throw new Exception("No Connection");
                }
            }
        }

        /// <summary>
        /// Adds three containers to the page in order: a header label, a row with the icon box and
        /// the info grid, and a separator line. Called for the card owner or for the first
        /// passenger.
        /// </summary>
        public void GenerateUser(pcardItem pcard)
        {
            TextLabel headerText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
            headerText.Text = AppResourceTexts.lblBenutzer;
            headerText.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorDetailText)));

            addContainer(ContainerType.Content, headerText, true, true);

            // First column has the fixed icon width from LayoutSettings, the second takes the
            // remaining width for the text rows.
            Grid grid = new Microsoft.Maui.Controls.Grid()
            {
                ColumnDefinitions = { new ColumnDefinition() { Width = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImageWithSpaceing) } , new Microsoft.Maui.Controls.ColumnDefinition() },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
            };

            Grid gridInfo = new Microsoft.Maui.Controls.Grid()
            {
                ColumnDefinitions = { new Microsoft.Maui.Controls.ColumnDefinition() },
                VerticalOptions = LayoutOptions.CenterAndExpand,
                RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
            };

            FontAwesomeIconTextLabel lblIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidBigIcon);
            // Only a Geschlecht of exactly 521 picks the female icon; every other value, 0
            // included, picks the male icon.
            lblIcon.Text = pcard.Geschlecht == 521 ? FontAwesome.FAFemale : FontAwesome.FAMale;
            lblIcon.SetBinding(FontAwesomeIconTextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorBlack)));
            // The glyph is 8% of the container height and its framed box 11%, e.g. 800 units give
            // a 64-unit glyph in an 88-unit box; the int cast truncates.
            lblIcon.FontSize = LayoutDimensions.Instance.appContainerHeight * 0.08;
            lblIcon.VerticalOptions = LayoutOptions.Center;
            lblIcon.HorizontalOptions = LayoutOptions.Center;

            var lblIconContainer = new SelveRo()
            {
                Content = lblIcon,
                Stroke = Colors.Black,
                Thickness = 3,
                Radius = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Padding = 0
            };

            lblIconContainer.WidthRequest = (int)(LayoutDimensions.Instance.appContainerHeight * 0.11);
            lblIconContainer.HeightRequest = (int)(LayoutDimensions.Instance.appContainerHeight * 0.11);

            TextLabel lblName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItem);
            lblName.Text = pcard.Vorname + " " + pcard.Nachname;
            lblName.VerticalOptions = LayoutOptions.Center;

            TextLabel lblAbgelaufenAm = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItem);
            // An expired card shows the expiry label in red with the expired text instead of a
            // date.
            if (pcard.Abgelaufen)
            {
                lblAbgelaufenAm.Text = AppResourceTexts.lblAblaufdatum + ": " + AppResourceTexts.lblAbgelaufen;
                lblAbgelaufenAm.TextColor = Colors.Red;
            }
            else
            {
                lblAbgelaufenAm.Text = AppResourceTexts.lblAblaufdatum + ": " + pcard.AblaufdatumLocalDate.ToString("dd.MM.yyyy");
            }
            lblAbgelaufenAm.VerticalOptions = LayoutOptions.Center;

            // Each label gets a new row and is placed at the last row index, so the row count
            // always equals the number of labels.
            gridInfo.RowDefinitions.Add(new RowDefinition());
            gridInfo.Add(lblName, 0, gridInfo.RowDefinitions.Count - 1);
            gridInfo.RowDefinitions.Add(new RowDefinition());
            gridInfo.Add(lblAbgelaufenAm, 0, gridInfo.RowDefinitions.Count - 1);
            // DateTime.MinValue marks a missing birth date; otherwise only the year, converted to
            // local time, is shown.
            if (pcard.Geburtsdatum != DateTime.MinValue)
            {
                TextLabel lblGeburtsJahr = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItem);
                lblGeburtsJahr.Text = AppResourceTexts.lblGebJahr + ": " + pcard.Geburtsdatum.ToLocalTime().ToString("yyyy");
                lblGeburtsJahr.VerticalOptions = LayoutOptions.Center;

                gridInfo.RowDefinitions.Add(new RowDefinition());
                gridInfo.Add(lblGeburtsJahr, 0, gridInfo.RowDefinitions.Count - 1);
            }


            grid.Add(lblIconContainer, 0, 0);
            grid.Add(gridInfo, 1, 0);
            addContainer(ContainerType.Content, grid, true, true);
            addContainer(ContainerType.Line, LayoutSettings.getLayoutLine());
        }

        /// <summary>
        /// Builds the page without an image, then a hint text containing the user-page link for the
        /// connection's language, the two input fields and the login button.
        /// </summary>
        public void ShowLogin(Data.Gem2GoHttpConnection connection)
        {
            LoadStartElements(null, null, null, !hasActionBarItems(), true, false, null, false, null, null);

            TorreviaWebView webView = new TorreviaWebView(false, false, true, null);
            // Root domain plus the user page path, with SprachId as the sprache query value.
            var url = Tools.instanceRootDomain + "system/web/benutzer.aspx?sprache=" + connection.SprachId.ToString();
            var body = string.Format(AppResourceTexts.lblLoginHinweis, url);
            webView.HtmlBodyContent = body;
            addContainer(ContainerType.FullWidth, webView, true, true);

            StackLayout stLogin = new StackLayout();
            addContainer(ContainerType.FormInput, stLogin, true, true);

            TorreviaMaterialTextField entryUserName = new TorreviaMaterialTextField(true, true)
            {
                Placeholder = AppResourceTexts.frmUserName,
                ReturnType = ReturnType.Send,
            };

            TorreviaMaterialTextField entryPasswort = new TorreviaMaterialTextField(true, true)
            {
                Placeholder = AppResourceTexts.frmPassword,
                InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Password,
                ReturnType = ReturnType.Done,
            };

            stLogin.Children.Add(entryUserName);
            stLogin.Children.Add(entryPasswort);

            TorreviaIconButton loginButton = new TorreviaIconButton(AppResourceTexts.frmLogin);
            loginButton.Tapped += async (sender, e) =>
            {
                // Field values are read when the button is tapped, not when the form is built.
                string username = entryUserName.Text;
                string passwort = entryPasswort.Text;
                busyLoader.setLoading(true);
                try
                {
                    // The push tag list of the configured Gnr is sent along with the credentials.
                    var pushTags = Data.SqlDatabase.gemeindePushList(Tools.instanceConfig.Gnr);
                    var response = await connection.setLogin(username, passwort, pushTags, "", "");
                    // Success needs a non-empty response string in the first entry, plus either
                    // the success flag or a positive onr; the response string is then taken as the
                    // session id.
                    if (response != null && response.Count > 0 && !string.IsNullOrEmpty(response[0].response))
                    {
                        if (response[0].success || response[0].onrAsInt > 0)
                        {
                            // The login is stored locally and copied onto the connection before
                            // the reload, so the reloaded request runs with the new session.
                            QuaroRix.Sql.userLoging login = new QuaroRix.Sql.userLoging()
                            {
                                Gnr = connection.Gnr,
                                SessionId = response[0].response,
                                BenutzerOnr = response[0].onrAsInt,
                                LastLoggedIn = DateTime.Now,
                                UserName = username
                            };
                            Data.SqlDatabase.userLoginAdd(login);
                            connection.SessionId = login.SessionId;
                            connection.UserOnr = login.BenutzerOnr;
                            _loaderData.PageReload = true;
                            _loaderData.SourceItem = null;
                            LoadDetailData(connection, _loaderData, false);
                        }
                        else
                        {
                            // A rejected login clears the stored login and resets the connection
                            // to no session and UserOnr int.MinValue; the server's response text
                            // becomes the dialog title.
                            Data.SqlDatabase.userLoginDel(connection.Gnr);
                            connection.SessionId = null;
                            connection.UserOnr = int.MinValue;
                            App.GetMessageBoxDialog.Invoke(response[0].response, AppResourceTexts.frmLoggedInError, App.MessageBoxButtons.Ok);
                        }
                    }
                    else
                    {
                        // An empty or missing response is handled like a rejection but with the
                        // generic error title.
                        Data.SqlDatabase.userLoginDel(connection.Gnr);
                        connection.SessionId = null;
                        connection.UserOnr = int.MinValue;
                        App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleError, AppResourceTexts.frmLoggedInError, App.MessageBoxButtons.Ok);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged in full before the generic login error dialog is
                    // shown.
                    Logger.Log(ex.ToString());
                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.frmLoggedInError, App.MessageBoxButtons.Ok);
                }
                finally
                {
                    busyLoader.setLoading(false);
                }
            };
            stLogin.Children.Add(loginButton);

            
        }
        
        /// <summary>
        /// Builds the logout tile the same way as the scan tile and adds it to the page at the
        /// current position, initially hidden; each call replaces alLogout with a new layout.
        /// </summary>
        public void ShowAbmelden(Data.Gem2GoHttpConnection connection)
        {
            alLogout = new AbsoluteLayout();
            alLogout.IsVisible = false;
            SelveRo backLogout = new SelveRo();
            backLogout.WidthRequest = LayoutDimensions.Instance.appContainerWidth * 0.3;
            backLogout.HeightRequest = LayoutDimensions.Instance.appContainerWidth * 0.3;
            backLogout.SetBinding(SelveRo.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorActionBar)));
            AbsoluteLayout.SetLayoutBounds(backLogout, new Rect(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(backLogout, AbsoluteLayoutFlags.All);
            alLogout.Children.Add(backLogout);

            FontAwesomeIconTextLabel lblQrIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidBigIcon);
            lblQrIcon.SetBinding(FontAwesomeIconTextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorActionBarText)));
            lblQrIcon.Text = FontAwesome.FASignOut;
            AbsoluteLayout.SetLayoutBounds(lblQrIcon, new Rect(0.5, 0.25, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(lblQrIcon, AbsoluteLayoutFlags.All);


            alLogout.Children.Add(lblQrIcon);

            TextLabel lblQrText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelQrCodeScanner);
            lblQrText.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorActionBarText)));
            lblQrText.Text = AppResourceTexts.frmLogout;
            lblQrText.WidthRequest = backLogout.WidthRequest * 0.8;
            AbsoluteLayout.SetLayoutBounds(lblQrText, new Rect(0.5, 0.8, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(lblQrText, AbsoluteLayoutFlags.All);
            alLogout.Children.Add(lblQrText);

            TapGestureRecognizer onLogoutClick = new TapGestureRecognizer();
            onLogoutClick.Tapped += async (object s, TappedEventArgs ev) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Asks for confirmation; the first two platform values use Yes and No buttons,
                    // the third Ok and Cancel.
                    App.GetMessageBoxDialog.Invoke(AppResourceTexts.frmLogout, AppResourceTexts.lblHinweisLogoutConfirm, Helpers.DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Ok | App.MessageBoxButtons.Cancel), (object sener, App.MessageBoxResult e) =>
                {
                    // The confirming button is looked up with the same per-platform mapping, so
                    // Yes on the first two platforms and Ok on the third start the logout.
                    if (e.ButtonClicked == Helpers.DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes, App.MessageBoxButtons.Yes, App.MessageBoxButtons.Ok))
                        Task.Factory.StartNew(async () =>
                        {
                            await connection.setLogout(true);
                            Data.SqlDatabase.userLoginDel(connection.Gnr);
                            connection.SessionId = null;
                            connection.UserOnr = int.MinValue;
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                _loaderData.PageReload = true;
                                _loaderData.SourceItem = null;
                                LoadDetailData(connection, _loaderData, false);
                            });

                        });

                });
                });
            };
            alLogout.GestureRecognizers.Add(onLogoutClick);
            addContainer(ContainerType.Content, alLogout);
        }

        /// <summary>
        /// Asks the host to switch to the QR scanner with an empty menu item as source.
        /// </summary>
        public void StartQRScanner()
        {
            OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.QrScanner, SourceItemData = new QuaroRix.Sql.menuItem() });
        }

        /// <summary>
        /// Asks the host, on the main thread, to open the generic login view with the pcard
        /// function as the redirect target after login.
        /// </summary>
        public void RedirectToLogin()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.login, RedirectFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.pcard, SourceItemData = null });
            });
        }

        /// <summary>
        /// The side is 80% of the current width, capped at 40% of the current height, e.g. width
        /// 400 and height 700 give 320, capped to 280. The top margin is half the leftover width,
        /// here (400 - 280) / 2 = 60, matching the side gap.
        /// </summary>
        public ZXing.Net.Maui.Controls.BarcodeGeneratorView GenerateQR(string codeValue)
        {
            int qrHeightWidth = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.8);
            if (qrHeightWidth > LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor * 0.4)
            {
                qrHeightWidth = (int)(LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor * 0.4);
            }
            return new ZXing.Net.Maui.Controls.BarcodeGeneratorView()
            {
                Format = ZXing.Net.Maui.BarcodeFormat.QrCode,
                Value = codeValue,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                BarcodeMargin = 0,
                Margin = new Microsoft.Maui.Thickness(0, (int)((LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - qrHeightWidth) / 2.0), 0, 0),
                WidthRequest = qrHeightWidth,
                HeightRequest = qrHeightWidth
            };
        }

        /// <summary>
        /// Does nothing for a null or empty list, leaving lvPraemien null. Otherwise resets every
        /// entry to white, wires the highlight and adds the list (with an optional header) to the
        /// page.
        /// </summary>
        private void getPraemien(string header, List<QuaroRix.Sql.praemienItem> praemienlist)
        {
            if (praemienlist != null && praemienlist.Count > 0)
            {
                foreach (var item in praemienlist)
                {
                    item.Color = ThemeColor.Instance.ColorWhite;
                }
                lvPraemien = new QuaroRix.BelraZo.TorreviaCollectionView();
                // Recolours every row on the main thread: the selected entry light grey, all
                // others white; the template binds its background to Color, so the change shows on
                // screen.
                lvPraemien.SelectionChanged += (object sender, SelectionChangedEventArgs e) =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        if (selPraemie != (QuaroRix.Sql.praemienItem)lvPraemien.SelectedItem)
                        {
                            selPraemie = (QuaroRix.Sql.praemienItem)lvPraemien.SelectedItem;
                        }
                        foreach (var item in lvPraemien.ItemsSource)
                        {
                            if ((QuaroRix.Sql.praemienItem)item == selPraemie)
                            {
                                ((QuaroRix.Sql.praemienItem)item).Color = Colors.LightGray;
                            }
                            else
                            {
                                ((QuaroRix.Sql.praemienItem)item).Color = ThemeColor.Instance.ColorWhite;
                            }
                        }
                    });
                };
                lvPraemien.ItemTemplate = getPraemienItemTemplateItem();
                lvPraemien.ItemsSource = praemienlist;
                lvPraemien.BackgroundColor = Colors.Transparent;
                // List height is 30% of the app container height.
                lvPraemien.HeightRequest = LayoutDimensions.Instance.appContainerHeight * 0.3;
                // A non-empty header puts a title label above the list in a vertical stack;
                // otherwise the list is added alone.
                if (!string.IsNullOrEmpty(header))
                {
                    VerticalStackLayout vlayout = new VerticalStackLayout()
                    {
                        Spacing = 3,
                    };
                    lblListHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
                    lblListHeader.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorDetailText)));
                    lblListHeader.Text = header;
                    vlayout.Children.Add(lblListHeader);
                    vlayout.Children.Add(lvPraemien);
                    addContainer(ContainerType.Content, vlayout, true, true, false);
                }
                else
                {
                    addContainer(ContainerType.Content, lvPraemien, true, true, false);
                }
            }
        }


        /// <summary>
        /// Erstellt ein DataTemplate mit zentriertem Titel und Untertitel
        /// </summary>
        /// <returns></returns>
        private DataTemplate getPraemienItemTemplateItem()
        {
            // The string paths Color, Title, SubTitle and SubTitleVisible are resolved on each
            // entry at runtime; a renamed property leaves its binding empty without a compile
            // error.
            return new DataTemplate(() =>
            {
                // Create views to bind to:
                StackLayout mainStackLayout = new StackLayout()
                {
                    Orientation = StackOrientation.Vertical,
                };
                mainStackLayout.SetBinding(StackLayout.BackgroundColorProperty, "Color");

                StackLayout stackLayoutContent = new StackLayout()
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };
                stackLayoutContent.SetBinding(StackLayout.BackgroundColorProperty, "Color");


                TextLabel titleLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItem);
                titleLabel.SetBinding(TextLabel.TextProperty, "Title");
                titleLabel.HorizontalTextAlignment = TextAlignment.Center;
                stackLayoutContent.Children.Add(titleLabel);

                TextLabel subTitleLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItem);
                subTitleLabel.SetBinding(TextLabel.TextProperty, "SubTitle");
                subTitleLabel.SetBinding(TextLabel.IsVisibleProperty, "SubTitleVisible");
                subTitleLabel.HorizontalTextAlignment = TextAlignment.Center;
                stackLayoutContent.Children.Add(subTitleLabel);


                mainStackLayout.Children.Add(stackLayoutContent);
                mainStackLayout.HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ListItem);
                return mainStackLayout;

            });
        }

        /// <summary>
        /// true shows the selection state (scan tile, logout tile, list, header, start button);
        /// false shows the running state (stop, cancel, transaction grid). Runs on the main thread
        /// and skips controls not built.
        /// </summary>
        public void SwitchButtons(bool Show)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (alQr != null) alQr.IsVisible = Show;
                if (alLogout != null) alLogout.IsVisible = Show;
                if (lvPraemien != null) lvPraemien.IsVisible = Show;
                if (lblListHeader != null) lblListHeader.IsVisible = Show;
                if (btnStartTranscation != null) btnStartTranscation.IsVisible = Show;
                if (btnCancelTranscation != null) btnCancelTranscation.IsVisible = !Show;
                if (btnStopTranscation != null) btnStopTranscation.IsVisible = !Show;
                if (gridTransactionen != null) gridTransactionen.IsVisible = !Show;
            });

        }

        /// <summary>
        /// Clears the grid and refills it, so repeated calls never stack rows.
        /// </summary>
        public void ShowTransaction(QuaroRix.Sql.transaktionen transactionItem, bool showDauer = true)
        {
            gridTransactionen.Children.Clear();

            var lblZeitHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItem);
            lblZeitHeader.Text = AppResourceTexts.lblStartzeit;
            lblZeitHeader.VerticalOptions = LayoutOptions.Center;

            var lblZeit = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItem);
            // Start time is shown in local time as day.month.year hours:minutes.
            lblZeit.Text = transaction.TransaktionstartedLocalDate.ToString("dd.MM.yyyy HH:mm");
            lblZeit.VerticalOptions = LayoutOptions.Center;

            var lblDauerHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItem);
            lblDauerHeader.Text = AppResourceTexts.lblRouteDauer;
            lblDauerHeader.VerticalOptions = LayoutOptions.Center;
            var lblDauer = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItem);
            // Computed once when the grid is built and not updated afterwards; e.g. 12 minutes 5
            // seconds after the start reads "12:05".
            var diffTime = DateTime.Now - transaction.TransaktionstartedLocalDate;
            lblDauer.Text = diffTime.Minutes.ToString("00") + ":" + diffTime.Seconds.ToString("00");
            lblDauer.VerticalOptions = LayoutOptions.Center;

            var lblPraemieHeder = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItem);
            lblPraemieHeder.Text = AppResourceTexts.lblKategorie;
            lblPraemieHeder.VerticalOptions = LayoutOptions.Center;

            var lblPraemie = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItem);
            lblPraemie.Text = transaction.PraemieBez;
            lblPraemie.VerticalOptions = LayoutOptions.Center;
            gridTransactionen.Add(lblZeitHeader, 0, 0);
            gridTransactionen.Add(lblZeit, 1, 0);

            // The duration row is skipped for transactions booked at once.
            if (showDauer)
            {
                gridTransactionen.Add(lblDauerHeader, 0, 1);
                gridTransactionen.Add(lblDauer, 1, 1);
            }

            // Without the duration row the entry moves up to row 1, e.g. rows 0 and 1 are used and
            // row 2 stays empty, so no gap appears.
            gridTransactionen.Add(lblPraemieHeder, 0, showDauer ? 2 : 1);
            gridTransactionen.Add(lblPraemie, 1, showDauer ? 2 : 1);

        }
    }
}
