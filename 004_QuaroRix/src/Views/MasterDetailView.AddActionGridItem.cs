/*
 * Builds one entry for the detail view's action bar from an ActionBarItem description. It first
 * drops phone-number actions on devices that are not phones. It then chooses what a tap should
 * carry, as LoadContentEventArgs for in-app navigation or ActionLoadEventArgs for direct actions,
 * and applies a visibility gate that depends on kiosk mode. For entries that pass, it builds a
 * caption and a FontAwesome icon per action type, appends a new ActionBarItem to acionItems and
 * increments actionBarItems. Entries that fail the gate get a Tapped handler instead and are not
 * added. The bool result tells the caller whether an entry went onto the bar.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using QuaroRix.Views;
using System;
using Dt = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion;
using Microsoft.Maui;
using Microsoft.Maui.Devices;

namespace QuaroRix.Views
{
    public abstract partial class MasterDetailView : ViewContainer
    {
        /// <summary>
        /// Returns true only when an entry was appended to acionItems; false covers three cases:
        /// Telefon on a non-phone device, a type that passes the gate but has no case in the
        /// switch, and any entry rejected by the gate. It reads App.KioskGnr, App.nextPoi,
        /// Tools.IsBonusWorld and the stored SN settings, and it writes to acionItems and
        /// actionBarItems.
        /// </summary>
        bool AddActionGridItem(ActionBarItem data)
        {
            // Caption text for the entry; every case in the switch assigns it before the item is
            // built.
            TextLabel top;
            // Icon label; it starts as null and each switch case replaces it with a FontAwesome
            // label whose glyph is copied into the item's FontChar.
            FontAwesomeIconTextLabel lbl = null;

            //Mobiltelefonnummer schon auf Desktops unterdrücken
            if (DeviceInfo.Idiom != DeviceIdiom.Phone)
            {
                // On tablets, desktops and other non-phone idioms a Telefon entry is rejected
                // before any recognizer or counter is touched. For example, a tablet given a
                // Telefon item returns false with acionItems unchanged, while a phone carries on
                // to the gate below.
                if (data.actionType == ActionType.Telefon)
                    return false;
            }

            // Each entry gets its own recognizer, so the CommandParameter set below belongs to
            // this entry only and is passed to the new ActionBarItem as Tgr.
            TapGestureRecognizer TGR = new TapGestureRecognizer();

            // The calendar scroll type gets no CommandParameter; its tap, when wired, scrolls the
            // page in the rejected branch further down instead of switching content.
            if (data.actionType != ActionType.scrollViewScrollToPosKalender)
            {
                if (data.actionType != ActionType.scrollViewScrollToPosKalender)
                {
                    // Maps navigation-style types to LoadContentEventArgs with a target view and a
                    // server function from Dt. For these types actionData must be null or an
                    // itemBase, since the explicit (itemBase) cast throws InvalidCastException for
                    // any other object. For example, a Review entry opens the generic view with
                    // Dt.reviewObjekt and the reviewed item as SourceItemData.
                    if (data.actionType == ActionType.Review)
                        TGR.CommandParameter = new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Dt.reviewObjekt, SourceItemData = (itemBase)data.actionData };
                    else if (data.actionType == ActionType.Firma)
                        TGR.CommandParameter = new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Dt.gelbeseite, SourceItemData = (itemBase)data.actionData };
                    else if (data.actionType == ActionType.BonusUnternehmen)
                        TGR.CommandParameter = new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Dt.bonusweltunternehmen, SourceItemData = (itemBase)data.actionData };
                    else if (data.actionType == ActionType.StartSchnitzeljagd)
                        TGR.CommandParameter = new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.MapView, TargetFunktion = Dt.schnitzljagdPlan, MapData = getOnMapClickData() };
                    else if (data.actionType == ActionType.SNLogin)
                        TGR.CommandParameter = new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Dt.snlogin, SourceItemData = (itemBase)data.actionData };
                    else if (data.actionType == ActionType.ResetSchnitzeljagd)
                        TGR.CommandParameter = new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Dt.schnitzeljagdreset, SourceItemData = (itemBase)data.actionData };
                    else if (data.actionType == ActionType.NextSnPoi)
                        TGR.CommandParameter = new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Dt.schnitzeljagd, SourceItemData = (itemBase)data.actionData };
                    else if (data.actionType == ActionType.Bestenliste)
                        TGR.CommandParameter = new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Dt.schnitzeljagdranking, SourceItemData = (itemBase)data.actionData };
                    else if (data.actionType == ActionType.VAAnmeldung)
                        TGR.CommandParameter = new ActionLoadEventArgs { TypeOfAction = data.actionType, ActionValue = ((veranstaltungItem)data.actionData).AnmeldeUrl };
                    else if (data.actionType == ActionType.CalenderEvents)
                        TGR.CommandParameter = new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Dt.kalenderTermine, SourceItemData = (itemBase)data.actionData };
                    else
                        TGR.CommandParameter = new ActionLoadEventArgs { TypeOfAction = data.actionType, ActionValue = data.actionData };
                }
            }

            // Gate for showing the entry. Outside kiosk mode (KioskGnr == 0) every entry not
            // flagged SkipOnActionBar passes. In kiosk mode (KioskGnr > 0) SkipOnActionBar is
            // ignored, and only the twelve listed types pass. For example, with KioskGnr 3 a
            // Review entry passes even when SkipOnActionBar is true, while a Web entry goes to the
            // else branch and returns false. A negative KioskGnr matches neither clause, so every
            // entry is rejected.
            if ((!data.SkipOnActionBar && App.KioskGnr == 0) ||
                (App.KioskGnr > 0 && (data.actionType == ActionType.File ||
                 data.actionType == ActionType.DetailPage ||
                 data.actionType == ActionType.Filter ||
                 data.actionType == ActionType.Reminder ||
                 data.actionType == ActionType.Provider ||
                 data.actionType == ActionType.CalenderEvents ||
                 data.actionType == ActionType.Review ||
                 data.actionType == ActionType.Firma ||
                 data.actionType == ActionType.Info ||
                 data.actionType == ActionType.StempelpassEinloesen ||
                 data.actionType == ActionType.StempelpassSammeln ||
                 data.actionType == ActionType.CouponEinloesen
                 )
                ))
            {
                // Picks caption and icon per type. The common pattern `actionText != null ?
                // actionText : resource` uses the resource text only for null, so an empty
                // actionText gives an empty caption. The calendar cases below use IsNullOrEmpty
                // and fall back on empty strings too.
                switch (data.actionType)
                {
                    // The reminder case puts its icon into a horizontal StackLayout with zero
                    // spacing; the entry itself is still built from lbl and top like every other
                    // case.
                    case ActionType.Reminder:
                        StackLayout stk = new StackLayout();
                        stk.Spacing = 0;
                        stk.Orientation = StackOrientation.Horizontal;
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblReminder };
                        // getFontAwesomeIconsLabel returns a label in the light action icon
                        // layout; setting Text to a FontAwesome constant chooses the glyph, and
                        // that glyph later becomes the item's FontChar.
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FABell;
                        stk.Children.Add(lbl);
                        break;
                    case ActionType.CalenderEvents:
                        top = new TextLabel();
                        // An actionText that is null or empty falls through to a text chosen from
                        // the kind of data attached.
                        if (!string.IsNullOrEmpty(data.actionText))
                        {
                            top.Text = data.actionText;
                        }
                        else
                        {
                            // Using `as` means an actionData of another type yields null instead
                            // of throwing, so the chain can test each known date-bearing type in
                            // turn.
                            if ((data.actionData as Sql.veranstaltungItem) != null)
                            {
                                // More than one date gives the plural caption; for example, an
                                // event with 3 dates shows actionTermine, while one with a single
                                // date, or none, shows actionCalender.
                                top.Text = ((data.actionData as Sql.veranstaltungItem).Dates.Count > 1) ? AppResourceTexts.actionTermine : AppResourceTexts.actionCalender;
                            }
                            else if ((data.actionData as amtlicherTerminItem) != null)
                            {
                                // Same plural rule for the official-date item type: a Dates count
                                // above 1 selects actionTermine.
                                top.Text = ((data.actionData as amtlicherTerminItem).Dates.Count > 1) ? AppResourceTexts.actionTermine : AppResourceTexts.actionCalender;

                            }
                            else
                            {
                                // Any other or missing actionData gets the singular calendar
                                // caption.
                                top.Text = AppResourceTexts.actionCalender;
                            }
                        }
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        lbl.Text = FontAwesome.FACalendarAlt;
                        break;
                    case ActionType.scrollViewScrollToPosKalender:
                        // The calendar scroll entry only reaches this case outside kiosk mode,
                        // because its type is not on the kiosk list in the gate.
                        top = new TextLabel();
                        if (!string.IsNullOrEmpty(data.actionText))
                        {
                            top.Text = data.actionText;
                        }
                        else
                        {
                            // An actionText that is null or empty falls back to the dates caption
                            // lblTermine.
                            top.Text = AppResourceTexts.lblTermine;
                        }
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        lbl.Text = FontAwesome.FACalendarAlt;
                        break;
                    case ActionType.scrollViewScrollToPosAnhang:
                        top = new TextLabel();
                        // The attachment scroll entry always uses the fixed lblAnlagen caption;
                        // actionText is not read here.
                        top.Text = AppResourceTexts.lblAnlagen;
                        
                        if (Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        // The down-angle glyph marks this entry as a jump further down the same
                        // page rather than a navigation.
                        lbl.Text = FontAwesome.FAAngleDown;
                        break;
                    case ActionType.Web:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.actionWeb };
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }

                        lbl.Text = FontAwesome.FAGlobe;
                        break;
                    case ActionType.ShopUrl:
                        // The shop link uses the ticket caption and glyph, while registration
                        // below uses the alternate ticket glyph, so the two stay apart on the bar.
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.actionTicket };
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }

                        lbl.Text = FontAwesome.FATicket;
                        break;
                    case ActionType.VAAnmeldung:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblAnmelden };
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        lbl.Text = FontAwesome.FATicketAlt;
                        break;
                    case ActionType.VMVAAnmeldung:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblAnmelden };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        // Registration of this other type shares the lblAnmelden caption but uses
                        // a pen glyph.
                        lbl.Text = FontAwesome.FAPen;
                        break;
                    case ActionType.VMLeaveClub:
                        // The fallback caption here is a fixed German literal rather than a
                        // resource text, so it is not translated with the app's other texts.
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : "Verein verlassen" };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FASignOut;
                        break;
                    case ActionType.Review:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblBewerten };
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        lbl.Text = FontAwesome.FAStar;
                        break;
                    case ActionType.SNLogin:
                        // Both SN settings are read from the local settings store with user key 0,
                        // and an empty string is the default when a setting is missing.
                        string username = SqlDatabase.getSetting<string>(0, userSetting.SettingType.SNUser, "");
                        string email = SqlDatabase.getSetting<string>(0, userSetting.SettingType.SNEmail, "");
                        // The user counts as logged in only when both name and e-mail are
                        // non-empty; for example, a stored name with an empty e-mail gives false.
                        bool islogin = (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(email));
                        // The caption is always lblProfil; only the icon below reflects the login
                        // state.
                        top = new TextLabel { Text = AppResourceTexts.lblProfil };
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        // A logged-in user sees the sign-out glyph and a logged-out user sees
                        // sign-in, so the icon shows what a tap would do next.
                        lbl.Text = (islogin ? FontAwesome.FASignOut : FontAwesome.FASignIn);
                        break;
                    case ActionType.Bestenliste:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblBestenliste };
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        lbl.Text = FontAwesome.FAAward;
                        break;
                    case ActionType.NextSnPoi:
                        // The caption comes from actionText with no fallback, so a null actionText
                        // gives an empty label.
                        top = new TextLabel { Text = data.actionText };
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        // int.MinValue in App.nextPoi serves as the "no next point" value. Any
                        // other value shows binoculars, which points to the next stop, while the
                        // sentinel shows the award glyph.
                        lbl.Text = (App.nextPoi != int.MinValue) ? FontAwesome.FABinoculars : FontAwesome.FAAward;
                        break;
                    case ActionType.NotAvaliableYes:
                        // The availability entries below also take actionText without a fallback;
                        // they differ only in their check or cross glyph.
                        top = new TextLabel { Text = data.actionText };
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        lbl.Text = FontAwesome.FACheckCircle;
                        break;
                    case ActionType.NotAvaliableNo:
                        top = new TextLabel { Text = data.actionText };
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        lbl.Text = FontAwesome.FATimesCircle;
                        break;
                    case ActionType.Provider:
                        // A provider entry overwrites the earlier parameter so that a tap is
                        // handled as a Web action on actionData; its caption is the fixed source
                        // label lblQuelle.
                        TGR.CommandParameter = new ActionLoadEventArgs { TypeOfAction = ActionType.Web, ActionValue = data.actionData };
                        top = new TextLabel { Text = AppResourceTexts.lblQuelle };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FACopyright;
                        break;
                    case ActionType.File:
                        // File entries always show the download caption; actionText is not used.
                        top = new TextLabel { Text = AppResourceTexts.btnDownload };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FADownload;
                        break;
                    case ActionType.DetailPage:
                        // Detail and info entries overwrite the parameter with the raw actionData
                        // object itself rather than an event-args wrapper, so whatever handles the
                        // tap receives the data item directly.
                        TGR.CommandParameter = data.actionData;
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblDetails };

                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }

                        lbl.Text = FontAwesome.FAFileAlt;
                        break;
                    case ActionType.Info:
                        TGR.CommandParameter = data.actionData;
                        // The info caption is fixed and ignores actionText, unlike BonusWeltInfo
                        // below, which honours it.
                        top = new TextLabel { Text = AppResourceTexts.lblWeitereInformationen };
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        lbl.Text = FontAwesome.FAInfo;

                        break;
                    case ActionType.VereinAbo:
                        // Club and bonus subscriptions share the lblAbonnieren caption and the
                        // bell glyph used by reminders.
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblAbonnieren };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FABell;
                        break;
                    case ActionType.BonusAbo:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblAbonnieren };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FABell;
                        break;
                    case ActionType.Firma:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblFirma };
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }

                        lbl.Text = FontAwesome.FABriefcase;
                        break;
                    case ActionType.GutscheinScannen:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblScanQrCode };
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        lbl.Text = FontAwesome.FABarcodeRead;
                        break;

                    case ActionType.BonusFavoriten:
                        // The icon label is created before the caption here, because the caption
                        // depends on IsAktiv.
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        if (data.IsAktiv == false)
                        {
                            top = new TextLabel { Text = AppResourceTexts.spraddfavorit };
                        }
                        else
                        {
                            top = new TextLabel { Text = AppResourceTexts.spraddfavorit };
                        }
                        lbl.Text = (FontAwesome.FAStar);
                        break;
                    case ActionType.BonusWeltInfo:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblWeitereInformationen };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FAInfoCircle;
                        break;
                    case ActionType.BonusFlashLight:
                        // The default caption is the "switch on" text; a caller that wants another
                        // caption must pass it in actionText.
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblBonusFlashLightEin };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FAFlashlight;
                        break;
                    case ActionType.Calender:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblCalendar };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FACalendarPlus;
                        break;
                    case ActionType.BonusUnternehmen:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblPushZumUnternehmen };
                        if (QuaroRix.Data.Tools.IsBonusWorld)
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        else
                        {
                            lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        }
                        lbl.Text = FontAwesome.FAGift;
                        break;
                    case ActionType.Mail:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.actionMail };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FAEnvelope;
                        break;
                    case ActionType.Telefon:
                        // This case is reached only on phones, since other idioms returned false
                        // at the top.
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.actionTelefon };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FAPhoneFlip;
                        break;
                    case ActionType.Contact:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.actionSaveContact };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FAUser;
                        break;
                    case ActionType.StempelpassEinloesen:
                    // Both stamp-pass types share one case, and both default to the collect
                    // caption unless actionText is given.
                    case ActionType.StempelpassSammeln:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblBonusStempelpassSammeln };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FAStamp;
                        break;
                    case ActionType.CouponEinloesen:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblBonusCouponEinloesen };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FACoins;
                        break;
                    case ActionType.Firanten:
                        // Like VMLeaveClub, the fallback caption is a hard-coded literal rather
                        // than a resource text.
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : "Fieranten" };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FAList;
                        break;
                    case ActionType.Visitenkarte:
                        top = new TextLabel { Text = data.actionText != null ? data.actionText : AppResourceTexts.lblVisitenkarte };
                        lbl = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                        lbl.Text = FontAwesome.FAAddressCard;
                        break;
                    default:
                        // Types that pass the gate but have no case, such as Filter or Reminder...
                        // no, such as Filter, return false here before the counter or list
                        // changes. For example, a Filter entry in kiosk mode passes the gate and
                        // still ends here.
                        return false;
                }

                // The counter goes up for every entry that reached a case, before the new item is
                // built.
                actionBarItems++;

                if (lbl != null)
                {
                    // The new item keeps the caption label, its text (an empty string if top is
                    // null), the icon and glyph, the recognizer with its CommandParameter, and the
                    // original action type.
                    ActionBarItem item = new ActionBarItem { FontChar = lbl.Text, Lbl = top, Text = (top != null) ? top.Text : "", Tgr = TGR, ImgFont = lbl, actionType = data.actionType };
                    if (data.actionType == ActionType.Contact || data.actionType == ActionType.Telefon || data.actionType == ActionType.Mail || data.actionType == ActionType.Web)
                        acionItems.Add(item);
                    else
                        acionItems.Add(item);
                }
                // True means the entry was accepted for the bar. On this path no Tapped handler is
                // attached here; only the recognizer and its parameter go to the item.
                return true;
            }
            else
            {
                // Entries rejected by the gate are not added to acionItems; this path only
                // attaches Tapped handlers to the local recognizer.
                if (data.actionType == ActionType.scrollViewScrollToPosKalender ||
                    data.actionType == ActionType.scrollViewScrollToPosAnhang)
                {
                    // The scroll handler is attached only when actionData is a View. On tap it
                    // animates scrollView until that element sits at the end of the viewport; any
                    // other actionData leaves the recognizer without a handler.
                    if (data.actionData is View)
                        TGR.Tapped += (sender, e) => scrollView.ScrollToAsync(data.actionData as Element, Microsoft.Maui.Controls.ScrollToPosition.End, true);
                }
                else
                {
                    // Other types forward the CommandParameter chosen at the top to
                    // OnSwitchContent. The `as EventArgs` cast yields null for a parameter that is
                    // not an EventArgs.
                    TGR.Tapped += (object sender, Microsoft.Maui.Controls.TappedEventArgs e) =>
                    {
                        OnSwitchContent(sender, TGR.CommandParameter as EventArgs);
                    };
                }
            }

            // Reached only by gate-rejected entries, so false always means nothing was appended
            // and actionBarItems is unchanged.
            return false;
        }
    }
}
