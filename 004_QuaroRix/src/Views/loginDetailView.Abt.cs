/*
 * Loads, shows and saves the signed-in user's personal data in a collapsible section of the login
 * detail view. Expanding the expander starts a background load into Tools.jsonBenutzer, and the
 * entries are then filled on the main thread. Collapsing hides the section again. Saving validates
 * the names, the mobile number and the web address, collects every problem into one red info
 * sheet, and otherwise sends the trimmed values through the shared HTTP connection and reports the
 * result. The busy loader is switched on before each network call and switched off again when the
 * load or save ends, including after an exception.
 */
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.ApplicationModel;
using System.ComponentModel;
using QuaroRix.Json;
using CommunityToolkit.Maui.Views;
using Expander = CommunityToolkit.Maui.Views.Expander;

namespace QuaroRix.Views
{
    public partial class loginDetailView : MasterDetailView
    {
        private sealed partial class abt
        {
            internal void OnExpanderPropertyChanged(object s, PropertyChangedEventArgs e)
            {
                // Other property changes on the expander are ignored; only a change of the
                // expanded state matters here.
                if (e.PropertyName == Expander.IsExpandedProperty.PropertyName)
                {
                    if (expander.IsExpanded)
                    {
                        // The load runs on a worker task and is not awaited, so the handler
                        // returns at once and the UI thread stays free while data is fetched.
                        Task.Factory.StartNew<Task>(LoadUserDataAsync);
                        return;
                    }
                    // Collapsing hides both the edit content and the data grid, so stale values
                    // are not shown on the next expand before the reload finishes.
                    slChangeUserDataContent.IsVisible = false;
                    fyd.setIsVisible(gUserData, false);
                }
            }

            internal async Task LoadUserDataAsync()
            {
                try
                {
                    // The loader stays on after this method returns and is turned off by
                    // ShowUserData once the entries are filled.
                    fyd.busyLoader.setLoading(true);
                    await Tools.LoadBenutzer(fyd.httpConnection);
                    // Control updates must run on the main thread because this method runs on a
                    // worker task.
                    MainThread.BeginInvokeOnMainThread(ShowUserData);
                }
                catch (Exception)
                {
                    // A failed load only stops the loader; no message is shown and the section
                    // stays hidden.
                    fyd.busyLoader.setLoading(false);
                }
            }

            internal void ShowUserData()
            {
                // Clears error markers left over from an earlier save attempt.
                entryVName.HasError = false;
                entryNName.HasError = false;
                entryMobil.HasError = false;
                entryWeb.HasError = false;
                // With no loaded record, the entries keep their previous text and only the loader
                // is turned off.
                if (Tools.jsonBenutzer != null)
                {
                    fyd.setIsVisible(gUserData, true);
                    int anrede = Tools.jsonBenutzer.anrede;
                    // The salutation is selected only when it is positive and matches a combo
                    // entry; a value of 0 leaves the current selection unchanged.
                    if (anrede > 0 && comboEntryList.Any(item => (int)item.Value == anrede))
                    {
                        fyd.comboAnredeChange.SetSelectedValue(anrede);
                    }
                    entryVTitel.Text = Tools.jsonBenutzer.vtitel;
                    entryHTitel.Text = Tools.jsonBenutzer.htitel;
                    entryVName.Text = Tools.jsonBenutzer.vname;
                    entryNName.Text = Tools.jsonBenutzer.nname;
                    entryPlz.Text = Tools.jsonBenutzer.plz;
                    entryOrt.Text = Tools.jsonBenutzer.ort;
                    entryStrasse.Text = Tools.jsonBenutzer.strasse;
                    entryHnr.Text = Tools.jsonBenutzer.hnr;
                    entryMobil.Text = Tools.jsonBenutzer.mobil;
                    entryWeb.Text = Tools.jsonBenutzer.web;
                    slChangeUserDataContent.IsVisible = true;
                }
                fyd.busyLoader.setLoading(false);
            }

            internal async void SaveUserData(object sender, EventArgs e)
            {
                string errorText = "";
                bool hasError = false;
                // The pattern requires at least one word character, so an empty or
                // punctuation-only first name is reported.
                if (entryVName.isInputInvalid("\\w+", out _))
                {
                    errorText += string.Format(AppResourceTexts.frmErrorRequiredField, entryVName.Placeholder) + "\r\n\r\n";
                    hasError = true;
                }
                if (entryNName.isInputInvalid("\\w+", out _))
                {
                    errorText += string.Format(AppResourceTexts.frmErrorRequiredField, entryNName.Placeholder) + "\r\n\r\n";
                    hasError = true;
                }
                // The mobile number is optional: an empty value passes, and only a non-empty value
                // is checked for a valid format.
                string mobil = (entryMobil.Text ?? "").Trim();
                if (!string.IsNullOrEmpty(mobil) && !ContactData.isTelefonValid(mobil))
                {
                    errorText += string.Format(AppResourceTexts.frmErrorTelNumber, entryMobil.Placeholder) + "\r\n\r\n";
                    entryMobil.HasError = true;
                    hasError = true;
                }
                else
                {
                    entryMobil.HasError = false;
                }
                string web = (entryWeb.Text ?? "").Trim();
                if (!string.IsNullOrEmpty(web) && !ContactData.isWebValid(web))
                {
                    errorText += string.Format(AppResourceTexts.frmErrorWeb, entryWeb.Placeholder) + "\r\n\r\n";
                    entryWeb.HasError = true;
                    hasError = true;
                }
                else
                {
                    entryWeb.HasError = false;
                }

                // All checks run before this point, so one sheet lists every problem, with each
                // message separated by a blank line.
                if (hasError)
                {
                    if (!string.IsNullOrEmpty(errorText))
                    {
                        fyd.ShowMessageInfoSheet(errorText, true, LoadBottomInfoSheetEventArgs.Status.Red, false);
                    }
                    return;
                }

                try
                {
                    fyd.busyLoader.setLoading(true);
                    // A fixed fallback code is sent as the salutation when nothing is selected in
                    // the combo.
                    List<jsonStatusResponse> result = await fyd.httpConnection.updateUser(
                        fyd.comboAnredeChange.SelectedItem != null ? fyd.comboAnredeChange.SelectedItem.ValueAsInt : 523,
                        (entryVTitel.Text ?? "").Trim(),
                        (entryVName.Text ?? "").Trim(),
                        (entryNName.Text ?? "").Trim(),
                        (entryHTitel.Text ?? "").Trim(),
                        (entryPlz.Text ?? "").Trim(),
                        (entryOrt.Text ?? "").Trim(),
                        (entryStrasse.Text ?? "").Trim(),
                        (entryHnr.Text ?? "").Trim(),
                        (entryMobil.Text ?? "").Trim(),
                        (entryWeb.Text ?? "").Trim());
                    // Only the first status entry decides the outcome; a status of zero or less
                    // counts as failure.
                    if (result == null || result[0].status <= 0)
                    {
                        fyd.busyLoader.setLoading(false);
                        fyd.ShowMessageInfoSheet("Benutzerdaten konnten nicht geändert werden", true, LoadBottomInfoSheetEventArgs.Status.Red, false);
                    }
                    else
                    {
                        // Drops the cached record, which no longer matches the values just saved.
                        Tools.jsonBenutzer = null;
                        fyd.busyLoader.setLoading(false);
                        fyd.ShowMessageInfoSheet("Benutzerdaten wurden erfolgreich geändert", true, LoadBottomInfoSheetEventArgs.Status.Green, false);
                    }
                }
                catch (Exception)
                {
                    // A save that throws only stops the loader and shows no message.
                    fyd.busyLoader.setLoading(false);
                }
            }
        }

        /// <summary>
        /// Lists the screens the login view can show.
        /// </summary>
        public enum LoginState
        {
            Start,
            Login,
            Register,
            ForgotPassword
        };
    }
}
