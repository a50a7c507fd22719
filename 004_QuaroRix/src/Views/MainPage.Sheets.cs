/*
 * Holds the MainPage logic for first-run prompts, full layout resets, opening documents and the
 * bottom sheets. Five sheet kinds share one pattern: a Show handler either opens its sheet or,
 * given an empty message and no content, closes it, and each close restores VoiceOver.
 * OpenPDFViewer classifies a file on a background task and then picks a view on the main thread.
 * MessageBoxDialog builds a dialog as bottom-sheet content from a button flag set and sends it
 * through MainPage_SwitchContent. ForceReloadCompleteLayout drops cached start views so they are
 * rebuilt, then signals anything waiting on an orientation change.
 */
using CommunityToolkit.Maui.Alerts;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using ZXing.Net.Maui;
using static QuaroRix.Data.Gem2GoHttpConnection;
using Action = System.Action;

namespace QuaroRix.Views;

public partial class MainPage : ContentPage
{
    /// <summary>
    /// Closes the intro overlay passed in and lets gemeindeStartView take input again. It stores
    /// the ShowShowCase setting for user 0 and mirrors it in LayoutDimensions so later reads do not
    /// need the database. The landscape question comes last, so it only appears after the intro is
    /// gone.
    /// </summary>
    private void CloseIntro(AbsoluteLayout al)
    {
        aMain.Children.Remove(al);
        gemeindeStartView.InputTransparent = false;

        SqlDatabase.setSetting(0, userSetting.SettingType.ShowShowCase, true);
        LayoutDimensions.Instance.showShowCase = true;

        AskUserForLandscapeUse();
    }

    /// <summary>
    /// Asks at most once whether the user wants landscape mode, and only in these cases: not a
    /// kiosk (KioskGnr 0), not a phone, not already in landscape, and not asked before.
    /// </summary>
    private void AskUserForLandscapeUse()
    {
        if (App.KioskGnr == 0 && DeviceInfo.Idiom != DeviceIdiom.Phone && !LayoutDimensions.Instance.isUserLandscape &&
            !SqlDatabase.getSetting(0, userSetting.SettingType.AskedForOrientation, false))
        {
            // The flag is stored before the dialog is shown, so dismissing or ignoring the dialog
            // still counts as asked.
            SqlDatabase.setSetting(0, userSetting.SettingType.AskedForOrientation, true);

            App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote,
                "Möchtest du GEM2GO im Querformat verwenden? Die Einstellungen kannst du jederzeit in den App Einstellungen ändern.",
                DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Cancel | App.MessageBoxButtons.Ok), (sender, e) =>
                {
                    // The confirm check follows the same OnPlatform variant as the button set, Yes
                    // where Yes/No is offered and Ok where Ok/Cancel is offered, so the accepting
                    // button always switches the orientation.
                    if (e.ButtonClicked == DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes, App.MessageBoxButtons.Yes, App.MessageBoxButtons.Ok))
                    {
                        Tools.SwitchOrientation(true);
                    }
                });
        }
    }

    /// <summary>
    /// Rebuilds the whole page layout. When loadStartView is true it also throws away every cached
    /// start view so the next navigation rebuilds it. When it is false only the background and
    /// layout are refreshed.
    /// </summary>
    public void ForceReloadCompleteLayout(bool loadStartView = true)
    {
        // Clears the shared loadStartView flag before anything else, so layout code running during
        // this reload does not act on a stale request.
        LayoutDimensions.Instance.loadStartView = false;

        if (loadStartView)
        {
            LoadStartView();
        }

        // The background is black when the layout is scaled down (reduzeFaktor below 1) or in
        // kiosk mode, and white otherwise.
        if (LayoutDimensions.Instance.reduzeFaktor < 1 || App.KioskGnr > 0)
        {
            Content.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.Black)));
        }
        else
        {
            Content.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorWhite)));
        }

        ReloadLayout(force: true, loadStartView: loadStartView);

        // Setting each cached view to null together with its Loaded flag makes the next navigation
        // create that view anew instead of reusing one laid out for the old dimensions.
        if (loadStartView) // map is reloaded too, we start fresh
        {
            cleanViewContainer(true);
            if (erkundenStartView != null)
            {
                erkundenStartView = null;
                erkundenStartViewLoaded = false;
            }

            if (kioskErkundenStartView != null)
            {
                kioskErkundenStartView = null;
                kioskErkundenStartViewLoaded = false;
            }

            if (profilStartView != null)
            {
                profilStartView = null;
                profilStartViewLoaded = false;
            }

            if (mitteilungenStartView != null)
            {
                mitteilungenStartView = null;
                mitteilungenStartViewLoaded = false;
            }
            if(kioskNavView != null)
            {
                kioskNavView = null;
            }
            if (kioskStartView != null)
            {
                kioskStartView = null;
            }

            if (gemeindeStartView != null)
            {
                // The municipal start view is kept and only reloads its data, queued on the main
                // thread because it updates UI.
                MainThread.BeginInvokeOnMainThread(() => { gemeindeStartView.LoadData(instanceHttpConnection, true, false, null, busyIndicator, true); });
            }
        }
        // Signals the orientation wait handle, if one exists, so code blocked until the layout
        // finished reloading can continue. This happens for both values of loadStartView.
        if(areWaitOrientationChanged != null)
            areWaitOrientationChanged.Set();
    }

    /// <summary>
    /// Opens a file or link on a background task and shows the busy indicator until that work ends.
    /// A FileData whose extension contains ".pdf" (case-insensitive) is treated as a PDF straight
    /// away. A getdocument.ashx URL with a png, jpg or jpeg extension is treated as a picture.
    /// Anything else is checked with an HTTP HEAD request, and the reply's Content-Type decides.
    /// </summary>
    private void OpenPDFViewer(ActionLoadEventArgs ale)
    {
        busyIndicator.setLoading(true);

        new Task(async () =>
        {
            try
            {
                string? url = null;
                bool isPdf = false;
                bool isPicture = false;

                // Only an exact FileData type is used here. Any other ActionValue is later treated
                // as a plain URL string.
                var fileData = ale.ActionValue.GetType() == typeof(FileData) ? (FileData)ale.ActionValue : null;

                if (fileData != null && fileData.FileExtension != null && fileData.FileExtension.ToLower().Contains(".pdf"))
                {
                    isPdf = true;
                }

                else if (fileData != null && fileData.FileExtension != null && fileData.FileUrl != null && fileData.FileUrl.Contains("getdocument.ashx", StringComparison.CurrentCultureIgnoreCase) &&
                    (fileData.FileExtension.EndsWith(".png", StringComparison.CurrentCultureIgnoreCase) || fileData.FileExtension.EndsWith(".jpg", StringComparison.CurrentCultureIgnoreCase) || fileData.FileExtension.EndsWith(".jpeg", StringComparison.CurrentCultureIgnoreCase)))
                {
                    isPicture = true;
                }

                else
                {
                    // Only this path sets url, so the kiosk branch below, which can only be
                    // reached after this probe, always has it.
                    url = ale.ActionValue.GetType() == typeof(FileData) ? ((FileData)ale.ActionValue).FileUrl : (string)ale.ActionValue;

                    var client = new HttpClient();
                    // HEAD fetches only the headers, so the media type is learned without
                    // downloading the file. If the request throws, the catch logs it and no view
                    // or message is shown.
                    var request = new HttpRequestMessage(HttpMethod.Head, new Uri(url));
                    var reponse = await client.SendAsync(request);

                    if (reponse.IsSuccessStatusCode && reponse.Content.Headers.ContentType != null)
                    {
                        if (reponse.Content.Headers.ContentType.MediaType == "application/pdf")
                        {
                            isPdf = true;
                        }

                        else if (fileData != null && fileData.FileUrl != null && fileData.FileUrl.Contains("getdocument.ashx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (reponse.Content.Headers.ContentType.MediaType == "image/jpeg" || reponse.Content.Headers.ContentType.MediaType == "image/png")
                            {
                                isPicture = true;
                            }
                        }
                    }
                }

                // The decision is made off the UI thread, but every view change is queued on the
                // main thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (isPdf)
                    {
                        itemBase? sender = null;
                        var rememberItem = new dateiItem();

                        // For a Web action ActionValue is the URL string itself, so only datei is
                        // filled. Otherwise all file details and the sender item are copied from
                        // the FileData.
                        if (ale.TypeOfAction == ActionType.Web)
                        {
                            rememberItem = new dateiItem
                            {
                                datei = (string)ale.ActionValue
                            };
                        }
                        else
                        {
                            rememberItem = new dateiItem
                            {
                                dateibez = ((FileData)ale.ActionValue).FileBez,
                                datei = ((FileData)ale.ActionValue).FileUrl,
                                dateisize = ((FileData)ale.ActionValue).FileSize,
                                fileextenstion = ((FileData)ale.ActionValue).FileExtension,
                                senderItem = ((FileData)ale.ActionValue).SenderItem,
                                senderTargetFunktion = ((FileData)ale.ActionValue).TargetFunktion
                            };
                            sender = ((FileData)ale.ActionValue).Item;
                        }

                        MainPage_SwitchContent(this, new LoadContentEventArgs
                        {
                            TargetFunktion = ale is KioskLoadEventArgs ? Gem2GoFunktion.KioskDokument : Gem2GoFunktion.Dokument,
                            Target = LoadContentEventArgs.SwitchTarget.GenericView,
                            SourceItemData = rememberItem,
                            SenderItem = sender,
                            Header = ale.Header
                        });
                    }

                    else if (fileData != null && isPicture)
                    {
                        MainPage_SwitchContent(this, new LoadContentEventArgs
                        {
                            Target = LoadContentEventArgs.SwitchTarget.FullscreenFotoView,
                            SourceItemData = new fotogalerieItem
                            {
                                Foto = fileData.FileUrl.Replace("getdocument.ashx", "getimage.ashx", StringComparison.CurrentCultureIgnoreCase)
                            }
                        });
                    }

                    else if (App.KioskGnr > 0)
                    {
                        string? externalLink = null;

                        // With no open view container, externalLink stays null and the error
                        // dialog is shown.
                        if (viewContainers != null && viewContainers.Count > 0 && viewContainers.Last().Content != null)
                        {
                            if (viewContainers.Last().Content is MasterDetailView && ((MasterDetailView)viewContainers.Last().Content).CanShare())
                            {
                                externalLink = ((MasterDetailView)viewContainers.Last().Content).getShareLink();
                            }
                            else
                            {
                                externalLink = url;
                            }
                        }

                        if (string.IsNullOrEmpty(externalLink))
                        {
                            App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.lblCouldNotOpenLinkKiosk, App.MessageBoxButtons.Ok, null);
                        }
                        else
                        {
                            ShowLinkerPanel(AppResourceTexts.dlgTitleNote, externalLink);
                        }
                    }

                    else
                    {
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.lblCouldNotOpenFile, App.MessageBoxButtons.Ok, null);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log(ex.ToString());
            }
            finally
            {
                // Runs once the background part ends, whether or not it threw. The queued
                // main-thread work may still be pending at that moment.
                busyIndicator.setLoading(false);
            }
        }).Start();
    }

    /// <summary>
    /// Closes all five bottom sheet kinds. Each close does something only if that sheet exists, has
    /// content and is accepting input, so calling this with nothing open has no effect.
    /// </summary>
    public void CloseAllBottomInfoSheets()
    {
        CloseBottomInfoSheet();
        CloseBottomInfoSheetContent();
        CloseBottomFilterSheet();
        CloseBottomFullscreenSheet();
        CloseBottomExternalSheet();
    }

    public bool IsBottomInfoSheetAvailable => bottomInfoSheet != null;

    /// <summary>
    /// The InputTransparent check means a sheet that is not accepting input is left alone. After a
    /// real close, VoiceOver is turned back on for the content underneath.
    /// </summary>
    private void CloseBottomInfoSheet()
    {
        if (IsBottomInfoSheetAvailable && bottomInfoSheet.HasContent && bottomInfoSheet.InputTransparent == false)
        {
            bottomInfoSheet.CloseSheet();
            EnableVoiceOver();
        }
    }

    /// <summary>
    /// Serves both as open and close request. A null argument is ignored. An empty Meldung with no
    /// Content closes the sheet. Anything else opens it.
    /// </summary>
    private void ShowBottomInfoSheet(object sender, LoadBottomInfoSheetEventArgs sheetItem)
    {
        if (sheetItem == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(sheetItem.Meldung) && sheetItem.Content == null && IsBottomInfoSheetAvailable)
        {
            bottomInfoSheet.CloseSheet();
            EnableVoiceOver();
        }
        else
        {
            // Bottom bar accessibility is switched off while a sheet is open, and EnableVoiceOver
            // on close is its counterpart.
            BotBar.RemoveAccessibility = true;

            // The view container stack is passed along with the sheet item.
            bottomInfoSheet.ShowBottomInfoSheet(sheetItem, viewContainers);
        }
    }

    public bool IsBottomInfoSheetContentAvailable => bottomInfoSheetContent != null;

    /// <summary>
    /// Works like CloseBottomInfoSheet, but for the content sheet.
    /// </summary>
    private void CloseBottomInfoSheetContent()
    {
        if (IsBottomInfoSheetContentAvailable && bottomInfoSheetContent.HasContent && bottomInfoSheetContent.InputTransparent == false)
        {
            bottomInfoSheetContent.CloseSheet();
            EnableVoiceOver();
        }
    }

    /// <summary>
    /// Works like ShowBottomInfoSheet: a null argument is ignored, an empty message with no Content
    /// closes, and anything else opens the content sheet.
    /// </summary>
    private void ShowBottomInfoSheetContent(object sender, LoadBottomInfoSheetEventArgsContent sheetItem)
    {
        if (sheetItem == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(sheetItem.Meldung) && sheetItem.Content == null && IsBottomInfoSheetContentAvailable)
        {
            bottomInfoSheetContent.CloseSheet();
            EnableVoiceOver();
        }
        else
        {
            BotBar.RemoveAccessibility = true;

            bottomInfoSheetContent.ShowBottomInfoSheet(sheetItem, viewContainers);
        }
    }

    public bool IsBottomInfoSheetFilterAvailable => bottomFilterSheet != null;

    /// <summary>
    /// Works like CloseBottomInfoSheet, but for the filter sheet.
    /// </summary>
    private void CloseBottomFilterSheet()
    {
        if (IsBottomInfoSheetFilterAvailable && bottomFilterSheet.HasContent && bottomFilterSheet.InputTransparent == false)
        {
            bottomFilterSheet.CloseSheet();
            EnableVoiceOver();
        }
    }

    /// <summary>
    /// Works like ShowBottomInfoSheet, but for the filter sheet.
    /// </summary>
    private void ShowBottomFilterSheet(object sender, LoadBottomFilterSheetEventArgs sheetItem)
    {
        if (sheetItem == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(sheetItem.Meldung) && sheetItem.Content == null && IsBottomInfoSheetFilterAvailable)
        {
            bottomFilterSheet.CloseSheet();
            EnableVoiceOver();
        }
        else
        {
            BotBar.RemoveAccessibility = true;

            bottomFilterSheet.ShowBottomInfoSheet(sheetItem, viewContainers);
        }
    }

    public bool IsBottomInfoSheetFullscreenAvailable => bottomFullscreenSheet != null;

    /// <summary>
    /// Works like CloseBottomInfoSheet, but for the fullscreen sheet.
    /// </summary>
    private void CloseBottomFullscreenSheet()
    {
        if (IsBottomInfoSheetFullscreenAvailable && bottomFullscreenSheet.HasContent && bottomFullscreenSheet.InputTransparent == false)
        {
            bottomFullscreenSheet.CloseSheet();
            EnableVoiceOver();
        }
    }

    /// <summary>
    /// Works like ShowBottomInfoSheet, but for the fullscreen sheet.
    /// </summary>
    private void ShowBottomFullscreenSheet(object sender, LoadBottomFullscreenSheetEventArgs sheetItem)
    {
        if (sheetItem == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(sheetItem.Meldung) && sheetItem.Content == null && IsBottomInfoSheetFullscreenAvailable)
        {
            bottomFullscreenSheet.CloseSheet();
            EnableVoiceOver();
        }
        else
        {
            BotBar.RemoveAccessibility = true;

            bottomFullscreenSheet.ShowBottomInfoSheet(sheetItem, viewContainers);
        }
    }

    public bool IsBottomInfoSheetExternalnAvailable => bottomSheetExternal != null;

    /// <summary>
    /// Unlike the other close methods this one takes a close duration, which defaults to 0, and
    /// passes it with true to CloseSheet. The matching Show handler's close path calls CloseSheet
    /// without arguments instead.
    /// </summary>
    private void CloseBottomExternalSheet(uint closeDuration = 0)
    {
        if (IsBottomInfoSheetExternalnAvailable && bottomSheetExternal.HasContent && bottomSheetExternal.InputTransparent == false)
        {
            bottomSheetExternal.CloseSheet(true, closeDuration);
            EnableVoiceOver();
        }
    }
    /// <summary>
    /// Works like ShowBottomInfoSheet, but for the external sheet.
    /// </summary>
    private void ShowBottomExternalscreenSheet(object sender, LoadBottomExternalSheetEventArgs sheetItem)
    {
        if (sheetItem == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(sheetItem.Meldung) && sheetItem.Content == null && IsBottomInfoSheetExternalnAvailable)
        {
            bottomSheetExternal.CloseSheet();
            EnableVoiceOver();
        }
        else
        {
            BotBar.RemoveAccessibility = true;

            bottomSheetExternal.ShowBottomInfoSheet(sheetItem, viewContainers);
        }
    }

    /// <summary>
    /// Creates the status bar and routes its navigation requests into MainPage_SwitchContent. On a
    /// municipality switch only the number is passed on, together with a callback that refreshes
    /// the status bar once the switch completes. The redirect flag and the sheet argument are not
    /// forwarded.
    /// </summary>
    private void AddStatusBar()
    {
        torreviaStatusBar = new TorreviaStatusBar();
        torreviaStatusBar.SwitchContent += new ViewContainer.SwitchContentDelegate(MainPage_SwitchContent);
        torreviaStatusBar.GemeindeSwitch += (int gnr, bool redirectToStartPage, LoadBottomInfoSheetEventArgs? bottomInfoSheet) => MainPage_OnGemeindeSwitch(gnr, new Action(() =>
        {
            ReloadStatusBar();
        }));
    }

    /// <summary>
    /// Nothing happens until both the status bar and the HTTP connection exist.
    /// </summary>
    private void ReloadStatusBar()
    {
        if (torreviaStatusBar != null && instanceHttpConnection != null)
            torreviaStatusBar.SetStatusBar(instanceHttpConnection);
    }

    /// <summary>
    /// Pads the page content by all four safe-area insets. It only applies when Content is exactly
    /// an AbsoluteLayout, because the GetType comparison does not match subclasses.
    /// </summary>
    public void SetTopPadding()
    {
        if (Content != null && Content.GetType() == typeof(AbsoluteLayout))
        {
            ((AbsoluteLayout)Content).Padding = new Thickness(Tools.safeArea.Left, Tools.safeArea.Top, Tools.safeArea.Right, Tools.safeArea.Bottom);
        }
    }

    /// <summary>
    /// Shows a message box as a bottom info sheet. The title becomes the sheet message, the
    /// optional text becomes a label, and each requested button flag becomes a button whose tap
    /// calls MessageBoxDialogRedirect with that flag. An empty title shows nothing, so the callback
    /// is never called.
    /// </summary>
    public void MessageBoxDialog(string Title, string Text, App.MessageBoxButtons Buttons, App.MessageBoxButtonCallback callback)
    {
        if (string.IsNullOrEmpty(Title))
        {
            return;
        }

        // A dialog counts as an error only if its title is exactly the error title resource. That
        // choice sets both the icon and the Fail or Info status.
        bool isError = Title == AppResourceTexts.dlgTitleError;
        string fontColor = "ColorWhite";

        if (isError)
            fontColor = "ColorWhite";


        LoadBottomInfoSheetEventArgs arg = new LoadBottomInfoSheetEventArgs
        {
            Meldung = Title,
            FAMeldungIcon = isError ? FontAwesome.FAExclamationCircle : FontAwesome.FACheckCircle,
            AutoHide = false,
            EStatus = isError ? LoadBottomInfoSheetEventArgs.Status.Fail : LoadBottomInfoSheetEventArgs.Status.Info
        };
        

        var container = new StackLayout
        {
            Spacing = 0,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
        };

        if (!string.IsNullOrEmpty(Text))
        {
            TextLabel label = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionInfoSheetMeldung);
            label.Text = Text;
            label.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));
            label.VerticalTextAlignment = TextAlignment.Center;
            container.Children.Add(label);
        }

        // Flags are checked in a fixed order, and within each if/else chain only the first match
        // becomes a button. The chains are Open, then Yes/Ok/CancelNo, Explain, Detail,
        // Cancel/Retry/Facebook, and No/Download, so at most six buttons appear. For example
        // Yes|No gives [Yes, No], and Cancel|Ok gives [Ok, Cancel].
        List<BottomInfoSheetButton> buttons = new List<BottomInfoSheetButton>();

        if ((Buttons & App.MessageBoxButtons.Open) == App.MessageBoxButtons.Open)
        {
            BottomInfoSheetButton button = new BottomInfoSheetButton(AppResourceTexts.btnOeffnen, FontAwesome.FAChevronRight, fontColor);
            button.Tapped += (object s, EventArgs e) => { MessageBoxDialogRedirect(callback, App.MessageBoxButtons.Open); };
            buttons.Add(button);
        }

        if ((Buttons & App.MessageBoxButtons.Yes) == App.MessageBoxButtons.Yes)
        {
            BottomInfoSheetButton button = new BottomInfoSheetButton(AppResourceTexts.lblJa, FontAwesome.FAChevronRight, fontColor);
            button.Tapped += (object s, EventArgs e) => { MessageBoxDialogRedirect(callback, App.MessageBoxButtons.Yes); };
            buttons.Add(button);
        }

        else if ((Buttons & App.MessageBoxButtons.Ok) == App.MessageBoxButtons.Ok)
        {
            BottomInfoSheetButton button = new BottomInfoSheetButton(AppResourceTexts.btnOk, FontAwesome.FAChevronRight, fontColor);
            button.Tapped += (object s, EventArgs e) => { MessageBoxDialogRedirect(callback, App.MessageBoxButtons.Ok); };
            buttons.Add(button);
        }

        else if ((Buttons & App.MessageBoxButtons.CancelNo) == App.MessageBoxButtons.CancelNo)
        {
            BottomInfoSheetButton button = new BottomInfoSheetButton(AppResourceTexts.btnNo, FontAwesome.FAChevronRight, fontColor);
            button.Tapped += (object s, EventArgs e) => { MessageBoxDialogRedirect(callback, App.MessageBoxButtons.CancelNo); };
            buttons.Add(button);
        }

        if ((Buttons & App.MessageBoxButtons.Explain) == App.MessageBoxButtons.Explain)
        {
            BottomInfoSheetButton button = new BottomInfoSheetButton(AppResourceTexts.lblErklaeren, FontAwesome.FAChevronRight, fontColor);
            button.Tapped += (object s, EventArgs e) => { MessageBoxDialogRedirect(callback, App.MessageBoxButtons.Explain); };
            buttons.Add(button);
        }

        if ((Buttons & App.MessageBoxButtons.Detail) == App.MessageBoxButtons.Detail)
        {
            BottomInfoSheetButton button = new BottomInfoSheetButton(AppResourceTexts.lblDetails, FontAwesome.FAChevronRight, fontColor);
            button.Tapped += (object s, EventArgs e) => { MessageBoxDialogRedirect(callback, App.MessageBoxButtons.Detail); };
            buttons.Add(button);
        }

        if ((Buttons & App.MessageBoxButtons.Cancel) == App.MessageBoxButtons.Cancel)
        {
            BottomInfoSheetButton button = new BottomInfoSheetButton(AppResourceTexts.btnCancel, FontAwesome.FAChevronRight, fontColor);
            button.Tapped += (object s, EventArgs e) => { MessageBoxDialogRedirect(callback, App.MessageBoxButtons.Cancel); };
            buttons.Add(button);
        }
        else if ((Buttons & App.MessageBoxButtons.Retry) == App.MessageBoxButtons.Retry)
        {
            BottomInfoSheetButton button = new BottomInfoSheetButton(AppResourceTexts.btnRetry, FontAwesome.FAChevronRight, fontColor);
            button.Tapped += (object s, EventArgs e) => { MessageBoxDialogRedirect(callback, App.MessageBoxButtons.Retry); };
            buttons.Add(button);
        }
        else if ((Buttons & App.MessageBoxButtons.Facebook) == App.MessageBoxButtons.Facebook)
        {
            BottomInfoSheetButton button = new BottomInfoSheetButton(AppResourceTexts.btnFacebook, FontAwesome.FAChevronRight, fontColor);
            button.Tapped += (object s, EventArgs e) => { MessageBoxDialogRedirect(callback, App.MessageBoxButtons.Facebook); };
            buttons.Add(button);
        }

        if ((Buttons & App.MessageBoxButtons.No) == App.MessageBoxButtons.No)
        {
            BottomInfoSheetButton button = new BottomInfoSheetButton(AppResourceTexts.lblNein, FontAwesome.FAChevronRight, fontColor);
            button.Tapped += (object s, EventArgs e) => { MessageBoxDialogRedirect(callback, App.MessageBoxButtons.No); };
            buttons.Add(button);
        }
        else if ((Buttons & App.MessageBoxButtons.Download) == App.MessageBoxButtons.Download)
        {
            BottomInfoSheetButton button = new BottomInfoSheetButton(AppResourceTexts.btnDownload, FontAwesome.FAChevronRight, fontColor);
            button.Tapped += (object s, EventArgs e) => { MessageBoxDialogRedirect(callback, App.MessageBoxButtons.Download); };
            buttons.Add(button);
        }

        if (buttons.Any())
        {
            Grid buttonContainer = new Grid
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2,
                Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), 0, 0)
            };

            buttonContainer.ColumnDefinitions = new ColumnDefinitionCollection();
            buttonContainer.RowDefinitions = new RowDefinitionCollection();

            // Four or more buttons use two columns, and fewer use one column per button. For 2
            // buttons that is 2 columns and 1 row. For 3 it is 3 columns and 1 row. For 4 it is 2
            // columns and 4/2 = 2 rows. The row count uses integer division.
            int maxInColumn = buttons.Count >= 4 ? 2 : buttons.Count;
            int rows = maxInColumn >= 2 ? buttons.Count / maxInColumn : 1;

            for (int i = 0; i < rows; i++)
            {
                buttonContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            if (rows >= 2)
            {
                buttonContainer.RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2;
            }

            // These are star widths, so each column gets an equal share: 1, 0.5 or 0.33.
            var colWidthDef = maxInColumn == 1 ? 1 : maxInColumn == 2 ? 0.5 : 0.33;

            for (int i = 0; i < maxInColumn; i++)
            {
                buttonContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(colWidthDef, GridUnitType.Star) });
            }
            // This is the label width for one column: usable width minus side spacing and the gaps
            // between columns, times the column share. For example, with width 400, side spacings
            // of 16 each, a gap of 6 and 2 columns: (400 - 32 - 6) * 0.5 = 181.
            double maxWidth = (LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) - ((maxInColumn - 1) * buttonContainer.ColumnSpacing)) * colWidthDef;
            double textSizeDiv = 0;

            int counterInGrid = 0;
            int counterInColumn = 0;

            foreach (var button in buttons)
            {
                // Only the three-column layout shrinks its fonts. The factor is worked out once,
                // from the longest button text and the current button's font size, as (width / 4)
                // / (fontSize * length). For example, 400 wide, font 16 and 10 characters give 100
                // / 160 = 0.625, and labels and icons are scaled by that. A factor of 1 or more
                // leaves them unchanged.
                if (colWidthDef <= 0.33)
                {
                    if (textSizeDiv == 0)
                    {
                        int textMaxLengh = buttons.Max(m => m.lblMeldung.Text.Length);
                        if (textMaxLengh > 0)
                            textSizeDiv = (LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor / 4) / ((button.lblMeldung.FontSize) * textMaxLengh);
                    }

                    if (button.lblMeldung != null && textSizeDiv < 1)
                    {
                        button.lblMeldung.FontSize = button.lblMeldung.FontSize * textSizeDiv;
                        button.imgMeldung.FontSize = button.imgMeldung.FontSize * textSizeDiv;
                    }
                }

                // Grid.Add takes the column first and the row second. Here counterInGrid is the
                // column and counterInColumn is the row.
                buttonContainer.Add(button, counterInGrid, counterInColumn);
                button.SetLabelWidth = maxWidth;

                counterInGrid++;

                // In multi-row layouts the position wraps to the next row after every second
                // button. A single-row layout just keeps moving to the next column.
                if (rows > 1 && counterInGrid % 2 == 0)
                {
                    counterInGrid = 0;
                    counterInColumn++;
                }
            }

            container.Children.Add(buttonContainer);
        }

        arg.Content = container;

        // The finished sheet arguments go through the same content switch as other navigation,
        // which opens the info sheet.
        MainPage_SwitchContent(this, arg);
    }
}
