using BarcodeScanning;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using SkiaSharp;
using System.Web;
using ZXing;
using ZXing.Client.Result;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Events.LoadContentEventArgs;
using static QuaroRix.Helpers.DeviceExtensions;
using static QuaroRix.App;

namespace QuaroRix.Views
{
    public class qrScanView : ViewContainer
    {
        /// <summary>
        /// Starts from the app container height, but the constructor always replaces it;
        /// LoadDetailData uses it as the camera's HeightRequest.
        /// </summary>
        double height = LayoutDimensions.Instance.appContainerHeight;
        double curWidth;
        public CameraView cameraBarcodeReaderView;
        /// <summary>
        /// When true, LoadDetailData does not subscribe Qsr_OnScanResult, so the caller must attach
        /// its own handler to cameraBarcodeReaderView.OnDetectionFinished.
        /// </summary>
        public bool UserHandleResult;

        public qrScanView(double height, bool userHandleResult = false)
        {
            // Clipping keeps the camera preview from drawing outside this view's bounds.
            IsClippedToBounds = true;
            this.height = height;
            this.UserHandleResult = userHandleResult;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Only positive widths that differ from the last recorded one are stored, so repeated
            // layout passes with the same width are ignored.
            if (width > 0 && width != curWidth)
            {
                curWidth = width;
            }
        }

        public override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }
        public override string getPageTitle()
        {
            return AppResourceTexts.lblQrScanner;
        }
        /// <summary>
        /// Each call creates a fresh camera view and replaces Content, so the scanner is inactive
        /// until this runs.
        /// </summary>
        public void LoadDetailData(QuaroRix.Data.Gem2GoHttpConnection connection)
        {
            cameraBarcodeReaderView = new CameraView
            {
                BarcodeSymbologies = BarcodeFormats.QRCode
            };
            cameraBarcodeReaderView.HeightRequest = height;
            cameraBarcodeReaderView.CameraEnabled = true;
            // Without this subscription, detections reach only whatever handler the caller
            // attaches.
            if (!UserHandleResult)
                cameraBarcodeReaderView.OnDetectionFinished += Qsr_OnScanResult;
            this.Content = cameraBarcodeReaderView;
        }

        void Qsr_OnScanResult(object sender, OnDetectionFinishedEventArg e)
        {
            // CameraEnabled doubles as a one-shot guard: any detection event arriving after a
            // result was accepted finds the camera disabled and returns.
            if (e == null || e.BarcodeResults == null || e.BarcodeResults.Count <= 0 || !cameraBarcodeReaderView.CameraEnabled)
                return;
            // The camera is disabled before any handling, so it stays off even if an exception is
            // caught below.
            cameraBarcodeReaderView.CameraEnabled = false;
            try
            {
                OnGoBack(new EventArgs());
                if (e == null || e.BarcodeResults == null)
                {
                    OnSwitchContent(sender, new LoadBottomInfoSheetEventArgs { Meldung = AppResourceTexts.lblBonusQrScanFailed, FAMeldungIcon = FontAwesome.FAExclamationCircle, AutoHide = true, EStatus = LoadBottomInfoSheetEventArgs.Status.Red });
                    return;
                }
                var barcresult = e.BarcodeResults.FirstOrDefault();
                List<ResultPoint> pt = new List<ZXing.ResultPoint>();
                // The raw value is wrapped in a ZXing Result with no result points so that ZXing's
                // ResultParser can parse vCard and calendar content further down.
                var res = new ZXing.Result(barcresult.RawValue, barcresult.RawBytes, pt.ToArray(), ZXing.BarcodeFormat.QR_CODE);
                // An empty or null text falls through to the red, auto-hiding failure sheet in the
                // else branch.
                if (res.BarcodeFormat == ZXing.BarcodeFormat.QR_CODE && !string.IsNullOrEmpty(res.Text))
                {
                    var result = res.Text;
                    // Test für Pcard: der Aufbau eines pcard-Inhaltes ist eindeutig erkennbar:
                    if (Tools.instanceConfig != null && (Tools.instanceConfig.Gnr == 1967 || Tools.instanceConfig.Gnr == 3070))
                    {
                        if (result.Length == 24)
                            result = $"gem2go://detailview?category=pcard&gnr={Tools.instanceConfig.Gnr}&pcardid=" + res.Text;
                    }
                    if (result.StartsWith("http://") || result.StartsWith("https://"))
                    {
                        // The launch is marshalled onto the main thread, like the other UI
                        // switches in this handler.
                        MainThread.BeginInvokeOnMainThread(() => App.GetUriLauncher.Invoke(result));
                        return;
                    }
                    else if (result.StartsWith("gem2go://"))
                    {
                        // The content switch runs later from a background task, so this method
                        // returns immediately; url holds the link for the delayed main-thread
                        // call.
                        Task.Factory.StartNew(async () =>
                        {
                            var url = result;
                            await Task.Delay(250); //warten bis die Animeation für das BottomInfoSheet geschlossen ist
                            MainThread.BeginInvokeOnMainThread(() => { OnSwitchContent(this, new LoadContentByUrlEventArgs { Url = url }); });
                        });
                        Logger.Log.Invoke("intern Link: " + result);
                        return;
                    }
                    else if (result.StartsWith("BEGIN:VCARD"))
                    {
                        // Parse results of any other type cast to null, and then nothing is shown
                        // before returning.
                        var contact = res.Text != null ? ResultParser.parseResult(res) as AddressBookParsedResult : null;
                        if (contact != null)
                        {
                            // Surname, e-mail and web start from ZXing's parse: the first name
                            // entry, first e-mail and first URL. The N line parsed below
                            // overwrites the name fields.
                            var cd = new ContactData { Nachname = contact.Names[0], EMail = contact.Emails != null && contact.Emails.Length > 0 ? contact.Emails[0] : null, Web = contact.URLs != null && contact.URLs.Length > 0 ? contact.URLs[0] : null };
                            //Gem2Go verwendet VCards ohne VERSION: 3.0 mit codierten Umlauten
                            if (contact.PhoneNumbers != null)
                            {
                                // The first CELL number goes to Mobile and the next non-assigned
                                // number to Telefon1, so later numbers are dropped; e.g. types
                                // [WORK, CELL, CELL] give Telefon1 = number 0, Mobile = number 1,
                                // and number 2 is ignored.
                                for (int i = 0; i < contact.PhoneTypes.Length; i++)
                                {
                                    if (cd.Mobile == null && contact.PhoneTypes[i] == "CELL")
                                        cd.Mobile = contact.PhoneNumbers[i];
                                    else if (cd.Telefon1 == null)
                                        cd.Telefon1 = contact.PhoneNumbers[i];
                                }
                            }
                            // The raw text is also split into lines by hand, and the N and ADR
                            // values are quoted-printable decoded as UTF-8. The null checks on
                            // names and strAdr mean only the first matching line of each kind is
                            // used.
                            var lines = result.Split(new string[] { "\n" }, StringSplitOptions.None);
                            String[] strAdr = null, names = null;
                            foreach (var lin in lines)
                            {
                                var took = lin.Split(':');
                                if (took.Length > 1)
                                {
                                    if (took[0].StartsWith("N") && names == null)
                                    {
                                        names = took[1].Split(';');
                                        // Names are taken only with at least five components:
                                        // index 0 surname, 1 given name, 3 leading title, 4
                                        // trailing title; e.g. "N:A;B;;C;D" gives Nachname A,
                                        // Vorname B, TitelVorangestellt C, TitelNachgestellt D.
                                        if (names.Length > 4)
                                        {
                                            cd.Nachname = Tools.DecodeQuotedPrintable(names[0], "UTF-8");
                                            cd.Vorname = Tools.DecodeQuotedPrintable(names[1], "UTF-8");
                                            cd.TitelVorangestellt = Tools.DecodeQuotedPrintable(names[3], "UTF-8");
                                            cd.TitelNachgestellt = Tools.DecodeQuotedPrintable(names[4], "UTF-8");
                                        }
                                    }
                                    else if (took[0].StartsWith("ADR") && strAdr == null)
                                    {
                                        strAdr = took[1].Split(';');
                                        // An address needs at least seven components: index 2
                                        // street, 3 locality, 5 postal code; e.g. "ADR:;;Street
                                        // 1;Town;;1234;Country" fills Strasse, Ort and Plz.
                                        if (strAdr.Length > 6)
                                        {
                                            cd.Strasse = Tools.DecodeQuotedPrintable(strAdr[2], "UTF-8");
                                            cd.Ort = Tools.DecodeQuotedPrintable(strAdr[3], "UTF-8");
                                            cd.Plz = Tools.DecodeQuotedPrintable(strAdr[5], "UTF-8");
                                        }
                                    }
                                }
                            }
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                OnSwitchContent(sender, new ActionLoadEventArgs { TypeOfAction = ActionType.Contact, ActionValue = cd });
                            });
                        }
                        return;
                    }
                    else if (result.StartsWith("BEGIN:VEVENT"))
                    {
                        var cal = res.Text != null ? ResultParser.parseResult(res) as CalendarParsedResult : null;
                        // Events without an end time are skipped silently.
                        if (cal != null && cal.End.HasValue)
                        {
                            var vd = new VeranstaltungDatum { datumvon = cal.Start, datumbis = cal.End.Value };
                            var cd = new CalendarData { Titel = cal.Summary, Ort = cal.Location, Daten = new VeranstaltungDatum[] { vd } };
                            // All-day events get a reminder 360 minutes ahead; timed events get
                            // one 15 minutes ahead.
                            cd.RemindTimeMinutes = vd.isGanztaegig ? -360 : -15;
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                // The button set differs per platform (Yes/No on the first two,
                                // Cancel/Ok on the third). The check inside compares against the
                                // matching affirmative button, so only Yes or Ok opens the
                                // calendar action.
                                App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleNote, AppResourceTexts.lblSaveTermin, DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Cancel | App.MessageBoxButtons.Ok), (s, e) =>
                                {
                                    if (e.ButtonClicked == DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes, App.MessageBoxButtons.Yes, App.MessageBoxButtons.Ok))
                                        OnSwitchContent(sender, new ActionLoadEventArgs { TypeOfAction = ActionType.Calender, ActionValue = cd });
                                });
                            });
                        }
                        return;
                    }
                    // Any other text ends up in a green sheet that stays open and shows the
                    // decoded text; tapping it shares that text.
                    var showLocalizedText = new LoadBottomInfoSheetEventArgs { Meldung = AppResourceTexts.lblBonusCodeScanSuccess.ToUpper(), FAMeldungIcon = FontAwesome.FACheckCircle, AutoHide = false, EStatus = LoadBottomInfoSheetEventArgs.Status.Green };
                    var content = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                    var resultLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionInfoSheetMeldung);
                    resultLabel.Text = res.Text;
                    resultLabel.VerticalTextAlignment = TextAlignment.Center;
                    content.Children.Add(resultLabel);
                    var tgr = new TapGestureRecognizer();
                    tgr.Tapped += (s, e) => { App.ShareUrl("", res.Text); };
                    content.GestureRecognizers.Add(tgr);
                    showLocalizedText.Content = content;
                    OnSwitchContent(sender, showLocalizedText);
                }
                else
                {
                    OnSwitchContent(sender, new LoadBottomInfoSheetEventArgs { Meldung = AppResourceTexts.lblBonusQrScanFailed, FAMeldungIcon = FontAwesome.FAExclamationCircle, AutoHide = true, EStatus = LoadBottomInfoSheetEventArgs.Status.Red });
                }
            }
            catch (Exception eex)
            {
                // Exceptions are only written to the console, and the camera remains disabled
                // afterwards.
                System.Console.WriteLine("FEHLER QR CODE SCANNER: " + eex);
            }
        }
    }
}
