/*
 * Builds two collapsible sections of the login detail view: one changes the account's e-mail
 * address, the other edits titles, names, address, mobile number and website. Each method builds a
 * grid of input fields with a save button, wraps it in a framed stack that starts hidden, and puts
 * that into a TorreviaExpander followed by a grey divider line. Opening a section awaits
 * Tools.LoadBenutzer, reads the stored login for httpConnection.Gnr, and shows the form only when
 * that login exists; closing hides it again. Saving sends trimmed field values through
 * httpConnection and maps the first result's status to a red or green sheet via
 * ShowMessageInfoSheet, with busyLoader on during the call. The salutation combo, kept in the
 * comboAnredeChange field, also enables, disables and clears name fields depending on the entry
 * chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuaroRix.Data;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using QuaroRix.Views;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace QuaroRix.Views
{

    /// <summary>
    /// Das Loginview
    /// </summary>
    public partial class loginDetailView : MasterDetailView
    {

        /// <summary>
        /// E-Mail Adresse ändern
        /// </summary>
        private StackLayout GetChangeUserEmailView()
        {

            
            // Outer container that the method returns; it ends up holding the expander and a
            // divider line below it, with no spacing between them.
            StackLayout slMain = new StackLayout() { Spacing = 0 };


            // A single star column, so each control takes the full width; rows are not declared up
            // front but added one at a time as controls are placed.
            Grid gUserData = new Grid()
            {
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition() { Width = GridLength.Star },
                },
                ColumnSpacing = 0,

            };


            // Hint about the login name. It starts hidden and is only shown when the section opens
            // and the cached account's e-mail differs from its login.
            var infoTextLoginName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
            infoTextLoginName.Text = QuaroRix.Texts.AppResourceTexts.lblNewEmailHinweisLoginName;
            infoTextLoginName.IsVisible = false;


            // Placement pattern used throughout: add an Auto row, then put the control into row
            // Count - 1, which is the row just added. The order of these blocks therefore sets the
            // vertical order of the form.
            gUserData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gUserData.Add(infoTextLoginName, 0, gUserData.RowDefinitions.Count - 1);

            // The only input in this form, so its return key is Done rather than Next; the Email
            // input type is set on the next line.
            var entryNewEmail = new TorreviaMaterialTextField(true, true) { Placeholder = QuaroRix.Texts.AppResourceTexts.lblNewEmail, ReturnType = ReturnType.Done };
            entryNewEmail.InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Email;
            gUserData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gUserData.Add(entryNewEmail, 0, gUserData.RowDefinitions.Count - 1);




            // Explanatory text under the field; its bottom padding of FeedSpacing16 keeps the save
            // button apart from it.
            var labelEmailInfo = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            labelEmailInfo.Text = QuaroRix.Texts.AppResourceTexts.lblNewEmailInfo;
            labelEmailInfo.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));

            gUserData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gUserData.Add(labelEmailInfo, 0, gUserData.RowDefinitions.Count - 1);




            // Save handler: it checks the input locally first and only calls the server when both
            // checks pass.
            TorreviaButton btnSubmitNewEmail = new TorreviaButton(QuaroRix.Texts.AppResourceTexts.lblSpeichern);
            btnSubmitNewEmail.Tapped += async (s, e) =>
            {
                // Collects validation texts; it is shown in a red sheet only when no request was
                // made and it is not empty.
                string message = "";

                // Accumulates the result of the checks; the |= keeps an earlier failure from being
                // reset by a later check.
                bool error = false;

                //Länge Username nach EMail adresse checken.
                error |= entryNewEmail.isInputInvalid(@"\w+", out string errorStr);

                // The address pattern is only tested when the first check passed. If the field
                // already fails the \w+ check, error is true, this block is skipped and message
                // stays empty, so the handler raises no sheet for it.
                if (!error && entryNewEmail.isInputInvalid(ContactData.emailValidationRegex, out errorStr))
                {
                    //Eintage prüfen, und wenn alle richtig ausgewertet
                    message += string.Format(AppResourceTexts.frmErrorEmail, entryNewEmail.Placeholder) + "\r\n\r\n";
                    // Blocks the request below; the formatted message carries the field's
                    // placeholder text as the field name.
                    error = true;
                }
                // Only input that passed both checks reaches the network call.
                if (!error)
                {
                    // Any exception from the request only turns the busy loader off again; no
                    // sheet is shown for it.
                    try
                    {
                        // Wartemodus an
                        busyLoader.setLoading(true);

                        var res = await httpConnection.updateUserEmail((entryNewEmail.Text ?? "").Trim());

                        // Only the first result's status is checked. The null and Any() tests come
                        // first, so res[0] is never read on a null or empty list; those cases and
                        // statuses -3 and -4 all show the generic e-mail error.
                        if (res == null || res.Any() == false || res[0].status == -3 || res[0].status == -4)
                        {
                            // Wartemodus aus
                            busyLoader.setLoading(false);

                            ShowMessageInfoSheet(AppResourceTexts.errChangeEmail, true, Events.LoadBottomInfoSheetEventArgs.Status.Red);
                            return;
                        }
                        else if (res[0].status == -5)
                        {
                            // Wartemodus aus
                            busyLoader.setLoading(false);

                            // Status -5 is the one case where the server's own response text is
                            // shown instead of a local resource text.
                            ShowMessageInfoSheet(res[0].response, true, Events.LoadBottomInfoSheetEventArgs.Status.Red);
                            return;
                        }
                        else if (res[0].status < 0)
                        {
                            // Wartemodus aus
                            busyLoader.setLoading(false);

                            // Any other negative status, for example -1 or -2, falls back to the
                            // generic error text.
                            ShowMessageInfoSheet(AppResourceTexts.errChangeEmail, true, Events.LoadBottomInfoSheetEventArgs.Status.Red);
                            return;
                        }
                        else 
                        {
                            //jsonBenutzer löschen
                            Tools.jsonBenutzer = null;

                            // Wartemodus aus
                            busyLoader.setLoading(false);

                            // Reached for status zero or above. The cached account object was set
                            // to null just before, and the loader is turned off before the green
                            // success sheet appears.
                            ShowMessageInfoSheet(AppResourceTexts.successChangeEmail, true, Events.LoadBottomInfoSheetEventArgs.Status.Green);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Wartemodus aus
                        busyLoader.setLoading(false);
                    }
                }
                else if (!string.IsNullOrEmpty(message))
                {
                    // Shows the collected validation text in red; this runs only on the
                    // local-error path.
                    ShowMessageInfoSheet(message, true, Events.LoadBottomInfoSheetEventArgs.Status.Red);
                }
            };

            // The save button goes into the last row, below the info text.
            gUserData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gUserData.Add(btnSubmitNewEmail, 0, gUserData.RowDefinitions.Count - 1);

            //Grid Invivsbel setzen
            setIsVisible(gUserData, false);

            // Holds the grid and starts hidden. The expander handler makes it visible together
            // with the grid only when a stored login is found.
            StackLayout slChangeEmailDataContent = new StackLayout()
            {
                Spacing = 0,
                Children = { gUserData },
                IsVisible = false
            };

            // Content handed to the expander; its bottom padding of FeedSpacing8 separates the
            // framed form from the divider line.
            VerticalStackLayout vsl = new VerticalStackLayout()
            {
                Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))
            };


            // Frame around the form. The corner radius scales with reduzeFaktor, so a factor of
            // 0.5 gives 14 × 0.5 = 7.
            SelveRo rbEmailDataForm = new SelveRo()
            {
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
                Thickness = 1,
                Radius = new CornerRadius(14d * LayoutDimensions.Instance.reduzeFaktor),

                Content = slChangeEmailDataContent,
            };
            // The frame colour comes from ThemeColor through a binding rather than a fixed value,
            // so it follows that source's ColorGrays200 value.
            rbEmailDataForm.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));

            vsl.Children.Add(rbEmailDataForm);


            //Hier erstmal einen normalen Expander machen, da icon Expanding besser ausschaut
            TorreviaExpander expander = new TorreviaExpander(FontAwesome.FAEnvelope, AppResourceTexts.lblChangeEmail, vsl);




            
            // PropertyChanged fires for every property of the expander, so the handler first
            // filters for the expand state.
            expander.PropertyChanged += (s, e) =>
            {
                // Only a change of the property named like the Community Toolkit Expander's
                // IsExpanded triggers loading or hiding.
                if (e.PropertyName == CommunityToolkit.Maui.Views.Expander.IsExpandedProperty.PropertyName)
                {
                    if (expander.IsExpanded == true)
                    {
                        // Opening runs the reload on a started task; the field and visibility
                        // changes are then sent back to the UI thread through MainThread.
                        Task.Factory.StartNew(async () =>
                        {
                            try
                            {
                                // Wartemodus an
                                busyLoader.setLoading(true);

                                //Neuer User abfrage
                                await Tools.LoadBenutzer(httpConnection);

                                // Looks up the stored login for the current Gnr; a null result
                                // leaves the form hidden, even though the field is still reset.
                                var user = SqlDatabase.userLoginGet(httpConnection.Gnr);

                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    // Each opening clears earlier input and the error state, so a
                                    // failed attempt does not show up again on the next opening.
                                    entryNewEmail.Text = "";
                                    entryNewEmail.HasError = false;


                                    if (user != null)
                                    {
                                        setIsVisible(gUserData, true);
                                        infoTextLoginName.IsVisible = Tools.jsonBenutzer is not null && Tools.jsonBenutzer.email != Tools.jsonBenutzer.login;

                                        // The outer stack has to be shown as well as the grid,
                                        // because both were hidden separately.
                                        slChangeEmailDataContent.IsVisible = true;
                                    }

                                    // Wartemodus aus
                                    busyLoader.setLoading(false);
                                });
                            }
                            catch (Exception ex)
                            {
                                // Wartemodus aus
                                busyLoader.setLoading(false);
                            }
                        });
                    }
                    else
                    {

                        // Closing hides the stack and the grid again, in the same two places that
                        // opening made visible.
                        slChangeEmailDataContent.IsVisible = false;
                        setIsVisible(gUserData, false);
                    }
                }
            };

            //Content setzen
            slMain.Children.Add(expander);
            // Divider line below the expander, separating this section from the next.
            slMain.Children.Add(LayoutSettings.getLayoutLineColorGrays());

            // No bottom padding here, unlike the user data section, which ends with
            // DetailSpacingBot.
            slMain.Padding = new Thickness(0, 0, 0, 0);
            return slMain;
        }



        /// <summary>
        /// Benutzerdaten ändern
        /// </summary>
        private StackLayout GetChangeUserDataView()
        {
            // Outer container returned to the caller, holding the expander and the divider line
            // below it.
            StackLayout slMain = new StackLayout() { Spacing = 0 };
            // Two equal columns of 0.5 star each with 10 units of spacing; most rows hold a pair
            // of fields side by side.
            Grid gUserData = new Grid()
            {
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) },
                    new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) }
                },
                ColumnSpacing = 10,
            };

            // The fields are declared as null first so the salutation handler below can capture
            // these variables; they are only assigned later, after the combo exists.
            TorreviaMaterialTextField entryVTitel = null;
            TorreviaMaterialTextField entryVName = null;
            TorreviaMaterialTextField entryNName = null;
            TorreviaMaterialTextField entryHTitel = null;
            TorreviaMaterialTextField entryPlz = null;
            TorreviaMaterialTextField entryOrt = null;
            TorreviaMaterialTextField entryStrasse = null;
            TorreviaMaterialTextField entryHnr = null;
            TorreviaMaterialTextField entryMobil = null;
            TorreviaMaterialTextField entryWeb = null;


            // Salutation entries. The value 523 belongs to the no-selection text and is
            // preselected, which matches the starting value of comboEntryValue.
            List<Helpers.TorreviaFilterObj> comboEntryList = new List<Helpers.TorreviaFilterObj>();
            comboEntryList.Add(new Helpers.TorreviaFilterObj { Text = AppResourceTexts.frmAnredeKeineAuswahl, Value = 523, IsSelected = true });
            comboEntryList.Add(new Helpers.TorreviaFilterObj { Text = AppResourceTexts.frmAnredeHerr, Value = 520 });
            comboEntryList.Add(new Helpers.TorreviaFilterObj { Text = AppResourceTexts.frmAnredeFrau, Value = 521 });
            comboEntryList.Add(new Helpers.TorreviaFilterObj { Text = AppResourceTexts.frmAnredeDamenHerren, Value = 522 });
            comboEntryList.Add(new Helpers.TorreviaFilterObj { Text = AppResourceTexts.frmAnredeFamilie, Value = 524 });
            comboEntryList.Add(new Helpers.TorreviaFilterObj { Text = AppResourceTexts.frmAnredeVerein, Value = 525 });
            comboEntryList.Add(new Helpers.TorreviaFilterObj { Text = AppResourceTexts.frmAnredeOrg, Value = 526 });
            comboEntryList.Add(new Helpers.TorreviaFilterObj { Text = AppResourceTexts.frmAnredeFirma, Value = 527 });


            // Stored in the class field comboAnredeChange. Its bottom padding adds FeedSpacing16
            // and Spacing4 to set it apart from the title and name row.
            comboAnredeChange = new TorreviaFilterCombo(AppResourceTexts.frmAnrede, comboEntryList, null, false, true, true, TorreviaFilterCombo.Mode.DropDown) { Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) + LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4)) };
            // The salutation chosen before; the combo marks the new entry as the only selected
            // one before it raises SelectionChanged, so the list cannot tell the old one.
            int comboEntryValue = 523;
            // Runs for each selection and changes which name fields are editable, based on the
            // newly selected value.
            comboAnredeChange.SelectionChanged += (s, e) =>
            {
                // Takes the Value of the selected entry; it is null when the selected object is
                // not a TorreviaFilterObj.
                object selected = (e.SelectedObject as Helpers.TorreviaFilterObj)?.Value;
                // Only int values are handled; anything else leaves the fields and comboEntryValue
                // unchanged.
                if (selected != null && selected.GetType() == typeof(int))
                {
                    {
                        // Each branch also requires the value to differ from the previous one, so
                        // picking the same entry again changes nothing. Example: going from 527
                        // back to 523 enables all four name fields again.
                        if ((int)selected == 523 &&
                            ((int)selected) != comboEntryValue)
                        {
                            //keine Anrede
                            //Alle Felder zugänglich

                            entryVTitel.Disabled = false;
                            entryVName.Disabled = false;
                            entryNName.Disabled = false;
                            entryHTitel.Disabled = false;

                            // The combo's font size is set to match the text fields after each
                            // change of mode.
                            comboAnredeChange.FontSize = entryVTitel.FontSize;
                        }
                        else if (
                            ((int)selected == 520 || (int)selected == 521 || (int)selected == 522) &&
                            ((int)selected) != comboEntryValue)
                        {
                            //Anrede in diesem Fall eine Person
                            //Alle Felder zugänglich

                            if (entryVTitel != null)
                            {
                                // Entries 520, 521 and 522 are paired with person salutations;
                                // they re-enable all four title and name fields without clearing
                                // their text.
                                entryVTitel.Disabled = false;
                                entryVName.Disabled = false;
                                entryNName.Disabled = false;
                                entryHTitel.Disabled = false;
                            }
                            if (comboAnredeChange != null)
                                comboAnredeChange.FontSize = entryVTitel.FontSize;
                        }
                        else if (
                            ((int)selected == 524 || (int)selected == 525 || (int)selected == 526 || (int)selected == 527) &&
                            ((int)selected) != comboEntryValue)
                        {
                            //Anrede in diesem Fall eine Firma
                            //gerade im Vornamen Feld und Nachnamen Feld die Daten löschen


                            if (entryVName != null)
                            {
                                // Entries 524 to 527 are paired with family, club, organisation
                                // and company. First and last name are emptied and disabled, the
                                // prefix title stays editable but is emptied, and the suffix title
                                // is emptied and disabled. Example: 520 → 527 locks three fields.
                                entryVName.Text = "";
                                entryVName.Disabled = true;
                            }
                            if (entryNName != null)
                            {
                                entryNName.Text = "";
                                entryNName.Disabled = true;
                            }

                            if (entryVTitel != null)
                            {
                                entryVTitel.Disabled = false;
                                entryVTitel.Text = "";
                            }

                            if (entryHTitel != null)
                            {
                                entryHTitel.Disabled = true;
                                entryHTitel.Text = "";
                            }

                            if (comboAnredeChange != null)
                                comboAnredeChange.FontSize = entryVTitel.FontSize;
                        }
                    }
                    // Stored after the branches run, so the next event compares against this
                    // selection.
                    comboEntryValue = (int)selected;
                }
            };


            // The combo gets its own first row and spans both columns through the next two lines.
            gUserData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gUserData.Add(comboAnredeChange, 0, gUserData.RowDefinitions.Count - 1);
            Grid.SetColumnSpan(comboAnredeChange, 2);


            // Prefix title on the left; the first-name field goes into the same row because no new
            // row is added before it.
            entryVTitel = new TorreviaMaterialTextField(false, true) { Placeholder = AppResourceTexts.frmVTitel, ReturnType = ReturnType.Next };
            gUserData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gUserData.Add(entryVTitel, 0, gUserData.RowDefinitions.Count - 1);


            entryVName = new TorreviaMaterialTextField(true, true) { Placeholder = AppResourceTexts.frmVorname, ReturnType = ReturnType.Next };
            gUserData.Add(entryVName, 1, gUserData.RowDefinitions.Count - 1);


            // Starts a new row with last name on the left and suffix title on the right.
            entryNName = new TorreviaMaterialTextField(true, true) { Placeholder = AppResourceTexts.frmNachname, ReturnType = ReturnType.Next };
            gUserData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gUserData.Add(entryNName, 0, gUserData.RowDefinitions.Count - 1);


            entryHTitel = new TorreviaMaterialTextField(false, true) { Placeholder = AppResourceTexts.frmHTitel, ReturnType = ReturnType.Next };
            gUserData.Add(entryHTitel, 1, gUserData.RowDefinitions.Count - 1);




            // Postcode and town share one row, left and right.
            entryPlz = new TorreviaMaterialTextField(false, true) { Placeholder = AppResourceTexts.frmPlz, ReturnType = ReturnType.Next };
            gUserData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gUserData.Add(entryPlz, 0, gUserData.RowDefinitions.Count - 1);

            entryOrt = new TorreviaMaterialTextField(false, true) { Placeholder = AppResourceTexts.frmOrt, ReturnType = ReturnType.Next };
            gUserData.Add(entryOrt, 1, gUserData.RowDefinitions.Count - 1);



            // Street and house number share one row, left and right.
            entryStrasse = new TorreviaMaterialTextField(false, true) { Placeholder = AppResourceTexts.frmStrasse, ReturnType = ReturnType.Next };
            gUserData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gUserData.Add(entryStrasse, 0, gUserData.RowDefinitions.Count - 1);

            entryHnr = new TorreviaMaterialTextField(false, true) { Placeholder = AppResourceTexts.frmHnr, ReturnType = ReturnType.Next };
            gUserData.Add(entryHnr, 1, gUserData.RowDefinitions.Count - 1);


            // Mobile uses the telephone input type; its row also holds the website field, the last
            // input, which has Done as its return key.
            entryMobil = new TorreviaMaterialTextField(false, true) { Placeholder = AppResourceTexts.frmMobil, InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Telephone, ReturnType = ReturnType.Next };
            gUserData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gUserData.Add(entryMobil, 0, gUserData.RowDefinitions.Count - 1);

            entryWeb = new TorreviaMaterialTextField(false, true) { Placeholder = AppResourceTexts.frmWeb, InputType = TorreviaMaterialTextField.TorreviaMaterialInputType.Url, ReturnType = ReturnType.Done };
            gUserData.Add(entryWeb, 1, gUserData.RowDefinitions.Count - 1);




            // Save handler: it sends all nine fields in a single request.
            TorreviaButton btnSubmitChangeUserData = new TorreviaButton(QuaroRix.Texts.AppResourceTexts.lblSpeichern);
            btnSubmitChangeUserData.Tapped += async (s, e) =>
            {
                string message = "";


                // Nothing in this handler sets error, so every tap sends the request and message
                // stays empty.
                bool error = false;


                if (!error)
                {
                    try
                    {
                        // Wartemodus an
                        busyLoader.setLoading(true);

                        // Each value is null-coalesced and trimmed, so empty or untouched fields
                        // are sent as empty strings.
                        string vTitl = (entryVTitel.Text ?? "").Trim();
                        string vName = (entryVName.Text ?? "").Trim();
                        string nName = (entryNName.Text ?? "").Trim();
                        string hTitl = (entryHTitel.Text ?? "").Trim();

                        string regStrasse = (entryStrasse.Text ?? "").Trim();
                        string regPlz = (entryPlz.Text ?? "").Trim();
                        string regOrt = (entryOrt.Text ?? "").Trim();
                        string regMobil = (entryMobil.Text ?? "").Trim();
                        string regWeb = (entryWeb.Text ?? "").Trim();

                        // The arguments are positional: titles and names first, then street,
                        // postcode, town, mobile and website.
                        var res = await httpConnection.updateUserData(vTitl, vName, nName, hTitl,
                                        regStrasse, regPlz, regOrt, regMobil, regWeb);

                        // Same status handling as the e-mail form: a null or empty list and
                        // statuses -3 and -4 show the generic error, with the order of checks
                        // guarding res[0].
                        if (res == null || res.Any() == false || res[0].status == -3 || res[0].status == -4)
                        {
                            // Wartemodus aus
                            busyLoader.setLoading(false);

                            ShowMessageInfoSheet(AppResourceTexts.errChangeData, true, Events.LoadBottomInfoSheetEventArgs.Status.Red);
                            return;
                        }
                        else if (res[0].status == -5)
                        {
                            // Wartemodus aus
                            busyLoader.setLoading(false);

                            // Status -5 shows the server's response text.
                            ShowMessageInfoSheet(res[0].response, true, Events.LoadBottomInfoSheetEventArgs.Status.Red);
                            return;
                        }
                        else if (res[0].status < 0)
                        {
                            // Wartemodus aus
                            busyLoader.setLoading(false);

                            // Remaining negative statuses show the generic error text.
                            ShowMessageInfoSheet(AppResourceTexts.errChangeData, true, Events.LoadBottomInfoSheetEventArgs.Status.Red);
                            return;
                        }
                        else
                        {
                            // Wartemodus aus
                            busyLoader.setLoading(false);

                            // Status zero or above shows success; unlike the e-mail form, the
                            // cached account data is left as it is.
                            ShowMessageInfoSheet(AppResourceTexts.successChangeData, true, Events.LoadBottomInfoSheetEventArgs.Status.Green);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Wartemodus aus
                        busyLoader.setLoading(false);
                    }
                }
                else if (!string.IsNullOrEmpty(message))
                {
                    ShowMessageInfoSheet(message, true, Events.LoadBottomInfoSheetEventArgs.Status.Red);
                }
            };

            // The button gets the last row and spans both columns.
            gUserData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gUserData.Add(btnSubmitChangeUserData, 0, gUserData.RowDefinitions.Count - 1);
            Grid.SetColumnSpan(btnSubmitChangeUserData, 2);



            //Grid Invivsbel setzen
            setIsVisible(gUserData, false);


            // Starts hidden, like the grid; both are shown only after a stored login is found.
            StackLayout slChangeUserDataContent = new StackLayout() { Spacing = 0, Children = { gUserData }, IsVisible = false };

            VerticalStackLayout vsl = new VerticalStackLayout()
            {
                Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))
            };

            // Same frame as the e-mail section: a radius of 14 scaled by reduzeFaktor, and a
            // stroke colour bound to the theme.
            SelveRo rbUserDataForm = new SelveRo()
            {
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
                Thickness = 1,
                Radius = new CornerRadius(14d * LayoutDimensions.Instance.reduzeFaktor),
                Content = slChangeUserDataContent,
            };
            rbUserDataForm.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));

            vsl.Children.Add(rbUserDataForm);


            //Hier erstmal einen normalen Expander machen, da icon Expanding besser ausschaut
            TorreviaExpander expander = new TorreviaExpander(FontAwesome.FAUser, AppResourceTexts.lblBenutzerdatenAendern, vsl);

            // Here the async handler awaits the reload directly instead of starting a separate
            // task; field updates still go through MainThread.
            expander.PropertyChanged += async (s, e) =>
            {
                if (e.PropertyName == CommunityToolkit.Maui.Views.Expander.IsExpandedProperty.PropertyName)
                {
                    if (expander.IsExpanded == true)
                    {
                        try
                        {
                            // Wartemodus an
                            busyLoader.setLoading(true);

                            //Neuer User abfrage
                            await Tools.LoadBenutzer(httpConnection);

                            // Reads the stored login for the current Gnr; null keeps the form
                            // hidden after the fields are filled.
                            var user = SqlDatabase.userLoginGet(httpConnection.Gnr);

                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                // The titles, names, address, mobile and website come from the
                                // cached account data. Each value falls back to an empty string
                                // when its source is null.
                                entryVTitel.Text = Tools.jsonBenutzer?.vtitel ?? "";
                                entryVName.Text = Tools.jsonBenutzer?.vname ?? "";
                                entryNName.Text = Tools.jsonBenutzer?.nname ?? "";
                                entryHTitel.Text = Tools.jsonBenutzer?.htitel ?? "";

                                if (entryHTitel != null)
                                    entryHTitel.Text = Tools.jsonBenutzer?.htitel ?? "";

                                entryStrasse.Text = Tools.jsonBenutzer?.strasse ?? "";
                                entryPlz.Text = Tools.jsonBenutzer?.plz ?? "";
                                entryOrt.Text = Tools.jsonBenutzer?.ort ?? "";
                                entryMobil.Text = Tools.jsonBenutzer?.mobil ?? "";
                                entryWeb.Text = Tools.jsonBenutzer?.web;

                                entryHnr.Text = Tools.jsonBenutzer?.hnr ?? "";

                                // Clears the error marking on all ten fields so that errors from
                                // an earlier attempt disappear when the section is opened.
                                entryVTitel.HasError = false;
                                entryVName.HasError = false;
                                entryNName.HasError = false;
                                entryHTitel.HasError = false;

                                entryStrasse.HasError = false;
                                entryPlz.HasError = false;
                                entryOrt.HasError = false;
                                entryMobil.HasError = false;
                                entryWeb.HasError = false;

                                entryHnr.HasError = false;

                                // Only an existing stored login reveals the grid and its stack.
                                if (user != null)
                                {
                                    setIsVisible(gUserData, true);
                                    slChangeUserDataContent.IsVisible = true;
                                }

                                // Wartemodus aus
                                busyLoader.setLoading(false);
                            });
                        }
                        catch (Exception ex)
                        {
                            // Wartemodus aus
                            busyLoader.setLoading(false);
                        }
                    }
                    else
                    {
                        // Closing hides the stack and the grid again.
                        slChangeUserDataContent.IsVisible = false;
                        setIsVisible(gUserData, false);
                    }
                }
            };

            //Content setzen
            slMain.Children.Add(expander);
            slMain.Children.Add(LayoutSettings.getLayoutLineColorGrays());

            // The spacing value is cast to int before it is used as bottom padding, so a
            // fractional height such as 12.8 becomes 12.
            slMain.Padding = new Thickness(0, 0, 0, (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));
            return slMain;
        }
    }
}
