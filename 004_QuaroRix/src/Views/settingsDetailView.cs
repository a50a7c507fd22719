/*
 * Builds the settings page as a vertical list of full-width icon items, each of which raises
 * OnSwitchContent with a target and, for server-backed pages, the function to load. Some items are
 * added only when App.KioskGnr is 0, and the Copilot item only when the instance config enables
 * it. The push test item is different: it calls connection.testPush on a background task and shows
 * the result in dialogs marshalled back to the main thread, with a local flag ignoring further
 * taps while a request is pending.
 */
using DevExpress.Maui.Core;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using System;

namespace QuaroRix.Views
{
    public class settingsDetailView : MasterDetailView
	{
        /// <summary>
        /// Holds the connection passed to the most recent loadDetailData call; the tap handlers
        /// below capture the method parameter directly.
        /// </summary>
        private Gem2GoHttpConnection connection;
        public settingsDetailView() : base(false, AppResourceTexts.lblHdrEinstellungen, true, false)
		{
        }
        /// <summary>
        /// Items appear in the order addContainer is called, so reordering the blocks below
        /// reorders the list on screen.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
		{
            this.connection = connection;

            //**********************************************************
            //Einstellungen
            var btnSettings = new TorreviaIconListItem(FontAwesome.FAGearComplex, AppResourceTexts.lblAppEinstellung, LayoutSettings.IconTextLabelLayout.None, true, null);
            btnSettings.Tapped += (s, e) =>
            {
                // No SourceItemData is passed here, unlike the FAQ, feedback, image credit,
                // imprint and privacy items further down.
                OnSwitchContent(s, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.appsettings });
            };
            addContainer(ContainerType.FullWidth, btnSettings, false, false);

            //**********************************************************
            //SOLNOREN Copilot
            if (Tools.instanceConfig.HasCopilot)
            {
                // The label text is a format string whose placeholder is filled with
                // Tools.CopilotText.
                var btnSettingsCopilot = new TorreviaIconListItem(FontAwesome.FAUserHeadset, string.Format(AppResourceTexts.lblKIEinstellungen, Tools.CopilotText), LayoutSettings.IconTextLabelLayout.None, true, null);
                btnSettingsCopilot.Tapped += (s, e) =>
                {
                    OnSwitchContent(s, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.copilotSettings });
                };
                addContainer(ContainerType.FullWidth, btnSettingsCopilot, false, false);
            }

			//**********************************************************
            //QR-Code-Scanner

			var btnQrScanner = new TorreviaIconListItem(FontAwesome.FAQrcode, AppResourceTexts.lblQrScanner, LayoutSettings.IconTextLabelLayout.None, true, null);
			btnQrScanner.Tapped += (s, e) =>
			{
				OnSwitchContent(s, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.QrScanner });
			};
			// The item and its handler are always created, but the item is only added to the page
			// when App.KioskGnr is 0; the FAQ, feedback, rating and push test items follow the
			// same rule.
			if (App.KioskGnr == 0) { addContainer(ContainerType.FullWidth, btnQrScanner, false, false); }

            //**********************************************************
            //FAQ
            var btnFaq = new TorreviaIconListItem(FontAwesome.FAQuestion, AppResourceTexts.lblFaq, LayoutSettings.IconTextLabelLayout.None, true, null);
            btnFaq.Tapped += (s, e) =>
            {
                // SourceItemData carries a menuItem whose KachelFunktion repeats TargetFunktion
                // and whose Text supplies the caption for the opened page.
                OnSwitchContent(s, new Events.LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.faq, SourceItemData = new menuItem() 
                { KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.faq, Text = AppResourceTexts.lblFaq } });
            };
            if (App.KioskGnr == 0) { addContainer(ContainerType.FullWidth, btnFaq, false, false); }
			//**********************************************************
			// Feedback
			var btnFeedback = new TorreviaIconListItem(FontAwesome.FAEnvelope, AppResourceTexts.lblGiveFeedback, LayoutSettings.IconTextLabelLayout.None, true, null);
			btnFeedback.Tapped += (s, e) =>
			{
				// The opened page's Text is lblFeedback, not the button caption lblGiveFeedback.
				OnSwitchContent(s, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.feedback, SourceItemData = new menuItem() 
                    { KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.feedback, Text = AppResourceTexts.lblFeedback } });
			};
			if (App.KioskGnr == 0) { addContainer(ContainerType.FullWidth, btnFeedback, false, false); }
            //**********************************************************
            //Bildnachweis
            var btnImageLicences = new TorreviaIconListItem(FontAwesome.FACopyright, AppResourceTexts.lblBildnachweis, LayoutSettings.IconTextLabelLayout.None, true, null);
            btnImageLicences.Tapped += (s, e) =>
            {
                OnSwitchContent(s, new Events.LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.bildnachweislist, SourceItemData = new menuItem() 
                    {KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.bildnachweislist,Text = AppResourceTexts.lblBildnachweis } });
            };
            // Added unconditionally, like the settings, imprint, privacy and accessibility items.
            addContainer(ContainerType.FullWidth, btnImageLicences, false, false);
            
            //***************************************
            //Bewerten
            var btnRateApp = new TorreviaIconListItem(FontAwesome.FAStar, AppResourceTexts.lblBewerten, LayoutSettings.IconTextLabelLayout.None, true, null);
            btnRateApp.Tapped += (s, e) =>
            {
                OnSwitchContent(s, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.RatingOverlay });
            };
            if (App.KioskGnr == 0) { addContainer(ContainerType.FullWidth, btnRateApp, false, false); }

			//**********************************************************
			//Impressum
			var btnImpress = new TorreviaIconListItem(FontAwesome.FAInfo, AppResourceTexts.lblAbout, LayoutSettings.IconTextLabelLayout.None, true, null);
			btnImpress.Tapped += (s, e) =>
			{
				// The button shows lblAbout, while the opened page receives lblImprint as its
				// Text.
				OnSwitchContent(s, new Events.LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.impressum, SourceItemData = new menuItem() 
                { KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.impressum, Text = AppResourceTexts.lblImprint } });
			};
			addContainer(ContainerType.FullWidth, btnImpress, false, false);

            //**********************************************************
            //Datenschutz
            var btnDatenschutz = new TorreviaIconListItem(FontAwesome.FAUserSecret, AppResourceTexts.lblDatenschutz, LayoutSettings.IconTextLabelLayout.None, true, null);
            btnDatenschutz.Tapped += (s, e) =>
            {
                OnSwitchContent(s, new Events.LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.datenschutzlist, SourceItemData = new menuItem()
                    { KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.datenschutzlist, Text = AppResourceTexts.lblDatenschutz } });
            };
            addContainer(ContainerType.FullWidth, btnDatenschutz, false, false);

            //**********************************************************
            //Barrierefreiheit
            var btnBarriereFreiheit = new TorreviaIconListItem(FontAwesome.FAUniversalAccess, AppResourceTexts.lblBarrierefreiheitserklärung, LayoutSettings.IconTextLabelLayout.None, true, null);
            btnBarriereFreiheit.Tapped += (s, e) =>
            {
                // Passes an empty menuItem as SourceItemData and no TargetFunktion.
                OnSwitchContent(s, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.BarriereFreiheitsDokument, SourceItemData = new menuItem() });
            };
            addContainer(ContainerType.FullWidth, btnBarriereFreiheit, false, false);

            //**********************************************************
            //Facebook
            if (App.KioskGnr == 0 && App.ApplicationRunAs != App.AppRunAs.Shell && App.ApplicationRunAs != App.AppRunAs.Gem2GoSOLNOREN && App.ApplicationRunAs != App.AppRunAs.Gem2GoSOLNORENShell)
			{
				var btnFacebook = new TorreviaIconListItem(FontAwesome.FAFacebookSquare, "Facebook", LayoutSettings.IconTextLabelLayout.None, true, null);
				btnFacebook.Tapped += (s, e) =>
				{
					OnSwitchContent(s, new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = "https://www.facebook.com/exampleproduct" });
				};
			}

			//**********************************************************
			//Push-Test
			var btnTestPush = new TorreviaIconListItem(FontAwesome.FABell, AppResourceTexts.lblPushTesten, LayoutSettings.IconTextLabelLayout.None, true, null);
            // Local flag captured by the tap handler: it is set before the background task starts
            // and cleared once testPush returns or throws, so taps made while a request is pending
            // do nothing.
            var pushTapped = false;
            btnTestPush.Tapped += (s, e) =>
			{
                if (pushTapped == false)
                {
                    pushTapped = true;
                    // The request runs on a thread pool task, so blocking on .Result below does
                    // not block the UI thread.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // Any exception from testPush surfaces through .Result and lands in
                            // the catch block, which shows the same error dialog as an
                            // unsuccessful response.
                            var returnList = connection.testPush().Result;
                            // Cleared as soon as the response arrives, before any dialog is shown,
                            // so another test can start while a result dialog is still open.
                            pushTapped = false;
                            // Success requires a non-null, non-empty list whose first entry
                            // reports success; a null list, an empty list or a first entry with
                            // success false all lead to the error dialog.
                            if (returnList != null && returnList.Any() && returnList[0].success)
                            {
                                // On platforms other than iOS, the success dialog can lead to a
                                // second dialog about battery optimization; iOS gets a different
                                // success text with no follow-up.
                                if (Microsoft.Maui.Devices.DeviceInfo.Platform != Microsoft.Maui.Devices.DevicePlatform.iOS)
                                {
                                    // Dialogs are created on the main thread because this code
                                    // runs on the background task.
                                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitelHinweis, AppResourceTexts.dlgPushTestSuccess, App.MessageBoxButtons.Ok, (sender, c) =>
                                        {
                                            // The battery optimization prompt appears only after
                                            // OK is pressed and only when
                                            // Gem2GoHttpConnection.AndroidApi is 23 or higher;
                                            // with 22 the flow ends after the success dialog.
                                            if (c.ButtonClicked == App.MessageBoxButtons.Ok && Gem2GoHttpConnection.AndroidApi >= 23)
                                            {
                                                // The message is a format string filled with the app
                                                // title; only the Yes button leads to the redirect.
                                                App.GetMessageBoxDialog(AppResourceTexts.dlgTitelHinweis, string.Format(AppResourceTexts.lblBatteryOptimization, AppResourceTexts.appTitle), App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, (obj, mbr) =>
                                                {
                                                    if (mbr.ButtonClicked == App.MessageBoxButtons.Yes)
                                                    {
                                                        App.RedirectToBatteryOptimization();
                                                    }
                                                });
                                            }
                                        });
                                    });
                                }
                                else
                                {
                                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitelHinweis, AppResourceTexts.dlgPushTestSuccessIos, App.MessageBoxButtons.Ok, null);
                                    });
                                }
                            }
                            else
                            {
                                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.dlgPushTestError, App.MessageBoxButtons.Ok, null);
                                });
                            }
                        }
                        catch (Exception)
                        {
                            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                            {
                                App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.dlgPushTestError, App.MessageBoxButtons.Ok, null);
                            });
                            // Resets the flag so the item can be tapped again after a failure.
                            pushTapped = false;
                        }
                    });
                }
			};
			if (App.KioskGnr == 0) { addContainer(ContainerType.FullWidth, btnTestPush, false, false); }
        }
        /// <summary>
        /// Returns false, so this view never offers sharing.
        /// </summary>
        public override bool CanShare()
        {
            return false;
        }
    }
}
