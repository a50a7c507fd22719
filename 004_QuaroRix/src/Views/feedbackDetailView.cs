/*
 * Builds a feedback form page with an HTML intro text in a web view, fields for name, address,
 * email, phone and subject, a request editor, buttons that add photos from a picker or the camera,
 * a row of thumbnails and a send button. loadDetailData creates every control and keeps it in a
 * field, so the send handler, addFoto and ClearAnfrageForm work only after it has run. Chosen
 * photos collect in fotoFiles through addFoto. The send handler validates the inputs and uploads
 * the texts, photo streams and file names through the stored connection. On success it resets the
 * form through ClearAnfrageForm, and the shared busy indicator is shown while the upload runs.
 */
using static QuaroRix.App;
using QuaroRix.Events;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using System.Linq;
using static QuaroRix.Views.busyIndicatorView;
using static QuaroRix.Views.MasterDetailView;

namespace QuaroRix.Views
{
    public class feedbackDetailView : MasterDetailView
    {
        /// <summary>
        /// Set by loadDetailData and used later by the send handler for the upload.
        /// </summary>
        Gem2GoHttpConnection httpConnection;

        /// <summary>
        /// Photos queued for upload, capped at four by addFoto. Its order is the order of the
        /// stream and name arrays passed to setFeedback.
        /// </summary>
        List<FotoData> fotoFiles;
        /// <summary>
        /// Busy indicator handed in by the constructor. It is switched on before the upload and off
        /// in the upload's finally block.
        /// </summary>
        busyIndicatorView busyLoader = null;
        /// <summary>
        /// Horizontal thumbnail row, one image per queued photo. It is hidden whenever no photo is
        /// queued.
        /// </summary>
        StackLayout slFiles = null;
        TorreviaMaterialTextField entryName = null;
        TorreviaMaterialTextField entryAnschrift = null;
        TorreviaMaterialTextField entryEMail = null;
        TorreviaMaterialTextField entryTelefon = null;
        TorreviaMaterialTextField entryBetreff = null;
        TorreviaMaterialEditor editorAnfrage = null;
        public override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Only stores the busy indicator; every form control is built later in loadDetailData.
        /// </summary>
        public feedbackDetailView(busyIndicatorView biv) : base(false, null, true, false)
        {
            this.busyLoader = biv;
        }


        /// <summary>
        /// Only a tapped dateiItem triggers an action. Its name, URL, size and extension become a
        /// file action; any other event or item is ignored.
        /// </summary>
        protected virtual void DoSwitchContent(object sender, EventArgs e, Gem2GoHttpConnection.Gem2GoFunktion fnkt)
        {
            if (e is ItemTappedEventArgs)
            {
                object item = ((ItemTappedEventArgs)e).Item;
                if (item is dateiItem)
                {
                    OnSwitchContent(sender, new ActionLoadEventArgs { TypeOfAction = ActionType.File, ActionValue = new FileData { FileBez = ((dateiItem)item).dateibez, FileUrl = ((dateiItem)item).datei, FileSize = ((dateiItem)item).dateisize, FileExtension = ((dateiItem)item).fileextenstion } });
                }
            }
        }

        protected override void loadDetailData(QuaroRix.Data.Gem2GoHttpConnection connection, MasterDetailView.DetailLoadingData data)
        {
            this.httpConnection = connection;
            // Sets the page header to the feedback label with no image.
            LoadStartElements(null, AppResourceTexts.lblFeedback, null, false, false, true);
            TorreviaWebView webView = new TorreviaWebView(false, false, false, null)
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // A URL starting with http (which also covers https), mailto or tel is passed on as a
            // web action and returns true. A URL starting with about:blank returns false, and any
            // other URL returns true with no action.
            webView.OnNavigateTo += (object s, Uri u) =>
            {
                string url= u.ToString();
                if (url.StartsWith("http")|| url.StartsWith("mailto")|| url.StartsWith("tel"))
                {
                    OnSwitchContent(this, new ActionLoadEventArgs { TypeOfAction = ActionType.Web, ActionValue = url });
                    return true;
                }
                else if (url.StartsWith("about:blank"))
                    return false;
                return true;
            };
            webView.HtmlBodyContent = AppResourceTexts.txtFeedbackFormular;
            base.addContainer(ContainerType.Content, webView, true, true, false);

            // Spacing 0 keeps the padded field wrappers flush; the container is registered first
            // and its children are appended below.
            StackLayout formLayout = new StackLayout(){ Spacing =0};

            base.addContainer(ContainerType.FullWidth, formLayout, true, true);

            // The first constructor flag is true for name, email, subject and the request editor
            // and false for address and phone. This matches the split between the fields the send
            // handler validates and the ones it only trims.
            entryName = new TorreviaMaterialTextField(true, true)
            {
                Placeholder = AppResourceTexts.frmName,
                Text = "",
                ReturnType = ReturnType.Next
            };
            
            entryAnschrift = new TorreviaMaterialTextField(false, true)
            {
                Placeholder = AppResourceTexts.frmAnschrift,
                Text = "",
                ReturnType = ReturnType.Next
            };
           

            entryTelefon = new TorreviaMaterialTextField(false, true)
            {
                Placeholder = AppResourceTexts.frmTelefon,
                InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Telephone,
                Text = "",
                ReturnType = ReturnType.Next
            };

            entryEMail = new TorreviaMaterialTextField(true, true)
            {
                Placeholder = AppResourceTexts.frmEMail,
                InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Email,
                Text = "",
                ReturnType = ReturnType.Next
            };

            entryBetreff = new TorreviaMaterialTextField(true, true)
            {
                Placeholder = AppResourceTexts.frmBetreff,
                Text = "",
                ReturnType = ReturnType.Done
            };

            editorAnfrage = new TorreviaMaterialEditor(true, true)
            {
                Placeholder = AppResourceTexts.lblFeedback
            };


            // Each input sits in its own StackLayout padded with the left and right content
            // spacing. The email field is placed before the phone field even though it is created
            // after it.
            formLayout.Children.Add(new StackLayout
            {
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0),
                Children =
                {
                    entryName
                }
            });

            formLayout.Children.Add(new StackLayout
            {
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0),
                Children =
                {
                    entryAnschrift
                }
            });

            formLayout.Children.Add(new StackLayout
            {
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0),
                Children =
                {
                    entryEMail
                }
            });

            formLayout.Children.Add(new StackLayout
            {
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0),
                Children =
                {
                   entryTelefon
                }
            });

            formLayout.Children.Add(new StackLayout
            {
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0),
                Children =
                {
                    entryBetreff
                }
            });  

            formLayout.Children.Add(new StackLayout
            {
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0),
                Children =
                {
                    editorAnfrage
                }
            });

            // A fresh list on every load, so a reloaded page starts with no queued photos.
            this.fotoFiles = new List<FotoData>();
            TorreviaIconButton btnFoto = new TorreviaIconButton(AppResourceTexts.btnFotoFile)
            {
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot))
            };
            TorreviaIconButton addCam = new TorreviaIconButton(AppResourceTexts.btnCamera)
            {
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot))
            };

            // Fixed at 70 high, which fits the 60x60 thumbnails, and hidden until addFoto adds the
            // first photo.
            slFiles = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.Center, HeightRequest = 70, IsVisible = false, Padding = new Thickness(0, 0, 0, (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)) };

            formLayout.Children.Add(btnFoto);
            formLayout.Children.Add(addCam);
            formLayout.Children.Add(slFiles);

            // The camera launcher and the photo picker both report their results through addFoto,
            // which applies the limit and duplicate rules.
            addCam.Tapped += (s, e) =>
            {
                App.GetCameraLauncher.Invoke(addFoto);
            };

            btnFoto.Tapped += (s, e) =>
            {
                App.GetFotoLauncher.Invoke(true, addFoto);
            };

            TorreviaIconButton btnSend = new TorreviaIconButton(AppResourceTexts.frmSend);
            // Validates every field first and uploads only if none failed; otherwise it scrolls to
            // the top and may show an error sheet.
            btnSend.Tapped += async (s, e) =>
            {
                bool hasErrors = false;
                string errorText = "";
               
                string? vname;
                // The name must contain at least one word character ("\\w+"). A failure sets
                // hasErrors but adds no message text.
                if (this.entryName.isInputInvalid("\\w+",out vname))
                {
                    hasErrors = true;
                }

                string? vemail;
                // Address and phone are optional: a null text becomes "" and any other text is
                // trimmed. Neither is validated.
                string vanschrift = entryAnschrift.Text != null? entryAnschrift.Text.Trim(): "";
                // The email is checked in two steps: it must first contain a word character and
                // then match ContactData.emailValidationRegex. Both failures add the same message,
                // and the else branch runs only when the first check passes.
                if (entryEMail.isInputInvalid("\\w+", out vemail))
                {
                    errorText += String.Format(AppResourceTexts.frmErrorEmail, entryEMail.Placeholder) + "\r\n\r\n";
                    hasErrors = true;
                } else if (entryEMail.isInputInvalid(ContactData.emailValidationRegex, out vemail))
                {
                    errorText += String.Format(AppResourceTexts.frmErrorEmail, entryEMail.Placeholder) + "\r\n\r\n";
                    hasErrors = true;
                }
                string vtelefon = entryTelefon.Text != null ? entryTelefon.Text.Trim(): "";
               
                string? vBetreff; 
                // Subject and request use the same "\\w+" rule as the name and, like it, add no
                // message text.
                if (this.entryBetreff.isInputInvalid("\\w+", out vBetreff))
                {
                    hasErrors = true;
                }
                string? anfrage; 
                if (this.editorAnfrage.isInputInvalid("\\w+", out anfrage))
                {
                    hasErrors = true;
                }

                if (!hasErrors)
                {

                    busyLoader.setLoading(true);
                    try
                    {

                        // Two parallel arrays are built from fotoFiles: the stream data and the
                        // file names, in list order. With two photos queued, index 0 of both
                        // arrays describes the first photo.
                        int status = await httpConnection.setFeedback(vname, vemail, vtelefon, vanschrift, vBetreff, anfrage, fotoFiles != null ? fotoFiles.Select(f => f.msFileData).ToArray() : null, fotoFiles != null ? fotoFiles.Select(f => f.FileName).ToArray() : null);
                        // A status above zero counts as success. Zero or a negative value shows
                        // the error dialog and leaves the form filled.
                        if (status > 0)
                        {
                            // The reset changes controls, so it is posted to the main thread. The
                            // success dialog is invoked right after without waiting for it.
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                ClearAnfrageForm();
                            });

                            App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleNote, AppResourceTexts.lblFeedbackSuccess, MessageBoxButtons.Ok, null);
                        }
                        else
                        {
                            App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleError, AppResourceTexts.lblFeedbackError, MessageBoxButtons.Ok, null);

                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception is logged in full and shows the same error dialog as a
                        // non-positive status; the input is kept.
                        Logger.Log(ex.ToString());

                        App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleError, AppResourceTexts.lblFeedbackError, MessageBoxButtons.Ok, null);
                    }
                    finally
                    {
                        // Runs on every path, so the busy indicator is switched off even after an
                        // exception.
                        busyLoader.setLoading(false);
                    }

                }
                else
                {
                    // Scrolls to the top so the fields are back in view.
                    await base.scrollView.ScrollToAsync(0, 0, true);
                    // Only the email checks add text, so a failure in name, subject or request
                    // alone just scrolls and shows no sheet.
                    if (!String.IsNullOrEmpty(errorText))
                    {
                        ShowMessageInfoSheet(errorText, true, LoadBottomInfoSheetEventArgs.Status.Red);
                    }

                }
            };

            base.addContainer(ContainerType.Content, btnSend, true, true, false);

        }

        /// <summary>
        /// Adds photos in order until four are queued. A file whose name is already queued is
        /// skipped without notice. Each accepted photo gets a thumbnail that removes it again when
        /// tapped. Example: with three photos queued and three new ones chosen, the first is added,
        /// the second shows the limit dialog, and the loop stops before the third.
        /// </summary>
        private void addFoto(FotoData[] files)
        {
            int maxFotos = 4;
            foreach (FotoData file in files)
            {
                Logger.Log("> " + file.FileName);
                // Once the limit is reached the dialog is shown once and break drops all remaining
                // files.
                if (this.fotoFiles.Count >= maxFotos)
                {
                    App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleNote, String.Format(AppResourceTexts.dlgErrMaxFotos, maxFotos), MessageBoxButtons.Ok, null);
                    break;
                }
                else if (this.fotoFiles.Where(s => s.FileName == file.FileName).Any() == false)
                {
                    this.fotoFiles.Add(file);
                    this.slFiles.IsVisible = true;

                    TaggedImage img = new TaggedImage
                    {
                        Source = ImageSource.FromStream(() =>
                        {
                            MemoryStream ms = new MemoryStream();
                            file.msFileData.Seek(0, SeekOrigin.Begin);
                            file.msFileData.CopyTo(ms);
                            ms.Seek(0, SeekOrigin.Begin);

                            return ms;
                        }),
                        WidthRequest = 60,
                        HeightRequest = 60,
                        Aspect = Aspect.AspectFit,
                        AltText = ((DeviceInfo.Platform != DevicePlatform.iOS) ? AppResourceTexts.sprbildfor + " " : "") + " " + file.FileName + ". " + AppResourceTexts.sprclicktoopenpic
                    };
                    this.slFiles.Children.Add(img);

                   

                    // The tapped file is carried as the CommandParameter, so the handler removes
                    // exactly that photo and the image that raised the tap.
                    TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
                    tapGestureRecognizer.CommandParameter = file;
                    tapGestureRecognizer.Tapped += (st, et) =>
                    {
                        this.slFiles.Children.Remove((Image)st);
                        this.fotoFiles.Remove((FotoData)et.Parameter);
                        // Hides the thumbnail row again when the last photo is removed.
                        if (this.fotoFiles.Count == 0)
                        {
                            this.slFiles.IsVisible = false;
                        }

                    };
                    img.GestureRecognizers.Add(tapGestureRecognizer);

                }
            }
        }


        private bool isInputInvalidEditRender(InputView input, String validationExpression, out String Value)
        {
            Value = null;
            if (input is Editor && !String.IsNullOrEmpty(((Editor)input).Text))
            {
                Value = ((Editor)input).Text.Trim();
            }

            if (String.IsNullOrEmpty(Value) || !System.Text.RegularExpressions.Regex.IsMatch(Value, validationExpression))
                return true;

            return false;

        }

        /// <summary>
        /// Runs after a successful send. Name, address, phone and email are refilled from the
        /// stored settings, falling back to "". Subject and request are emptied after their init
        /// flag is set. The queued photos and their thumbnails are removed.
        /// </summary>
        private void ClearAnfrageForm()
        {
            this.entryName.Text = SqlDatabase.getSetting<String>(0, userSetting.SettingType.AnfrageName, "");
            this.entryAnschrift.Text = SqlDatabase.getSetting<String>(0, userSetting.SettingType.AnfrageAnschrift, "");
            this.entryTelefon.Text = SqlDatabase.getSetting<String>(0, userSetting.SettingType.AnfrageTelefon, "");
            this.entryEMail.Text  = SqlDatabase.getSetting<String>(0, userSetting.SettingType.AnfrageEmail, "");
            this.entryBetreff.init = true;
            this.entryBetreff.Text = "";
            this.editorAnfrage.init = true;
            this.editorAnfrage.Text = "";
            this.fotoFiles?.Clear();
            // slFiles is null until loadDetailData has built it, so the thumbnail reset is skipped
            // in that case.
            if(this.slFiles!=null)
            {
                this.slFiles.Children.Clear();
                this.slFiles.IsVisible = false;
            }
        }
    }
}
