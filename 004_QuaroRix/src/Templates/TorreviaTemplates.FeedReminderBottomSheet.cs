/*
 * Builds a bottom sheet where the user picks push reminders for a feed entry, and saves those
 * picks when the confirm button is tapped. GetFeedReminderBottomSheet turns the tapped item into a
 * feedItem and fills one stack layout with controls. These are an event push view for dated
 * VERANSTALTUNG or EVENTMARKT entries, then either a list of switches when the entry's SenderItem
 * is a gelbeseiteItem, or one tile switch when no event view was built. Every UI request leaves
 * through OnTapped as an event-args object. The confirm handler reads the controls held in
 * captured locals and turns their state into push tag add or delete actions, local SQL writes or
 * server calls, and ends with a push tag sync request.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Views;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {
        #region Popups
        /// <summary>
        /// Runs only for a non-null item that is a feedItem or can be turned into one. Otherwise it
        /// returns without raising any event.
        /// </summary>
        private void GetFeedReminderBottomSheet(object item, itemBase senderItem = null)
        {
            // Nothing is built unless App.KioskGnr is zero.
            if (App.KioskGnr == 0)
            {
                // Items that are not feedItem are mapped to their feedItem through GetActionItem.
                if (item != null && item.GetType() != typeof(feedItem))
                {
                    // The cast to itemBase or GetActionItem may throw. The exception is caught,
                    // item keeps its old value, and the type check below then skips the sheet.
                    try
                    {
                        item = GetActionItem((itemBase)item);
                    }
                    catch (Exception)
                    {
                    }
                }
                if (item != null && item.GetType() == typeof(feedItem))
                {
                    feedItem actionItem = (feedItem)item;
                    // Chooses the switch-list section and the sheet title: lblAbonnieren when
                    // true, lblReminder when false.
                    bool isGelbeSeiten = actionItem.SenderItem != null && actionItem.SenderItem.GetType() == typeof(gelbeseiteItem);
                    // Set to true once the entry's interest list is used for the switches. This
                    // changes the button label and how the confirm handler saves.
                    bool isVereinsInterssen = false;
                    OnTapped(this, new LoadBottomInfoSheetEventArgs());
                    VerticalStackLayout myContent = new VerticalStackLayout();
                    // appPushes, swPush and pushSwitches are captured by the confirm handler. A
                    // null value there means that section was not built.
                    TorreviaPushView appPushes = null;
                    TorreviaPushSwitch swPush = null;
                    List<TorreviaPushSwitch> pushSwitches = null;
                    // Collects Gnr values of tags that belong to another place. It is passed with
                    // the final sync action, or null when it is empty.
                    List<int> gnrsToSync = new List<int>();
                    if (actionItem.Ot == "VERANSTALTUNG" || actionItem.Ot == "EVENTMARKT")
                    {
                        // DateTime.MinValue marks an entry without a start. No event view is added
                        // then, so appPushes stays null and the tile-switch path below can still
                        // run.
                        if (actionItem.Start != DateTime.MinValue)
                        {
                            CalendarData data = new CalendarData();
                            data.SelectedDatum = new VeranstaltungDatum();
                            // The start time is stored in UTC for the calendar data.
                            data.SelectedDatum.datumvon = actionItem.Start.ToUniversalTime();
                            data.Titel = actionItem.Title;
                            int serieId = actionItem.onrAsInt;
                            int gnr = 0;
                            // The series id comes from the leading part of Eid only for EVENTMARKT
                            // entries. For example, Eid "123-7" splits into "123" and "7", so
                            // serieId becomes 123. An Eid without '-', or with a non-numeric first
                            // part, keeps onrAsInt.
                            if (!string.IsNullOrEmpty(actionItem.Eid) && !string.IsNullOrEmpty(actionItem.Eot) && actionItem.Eot == "EVENTMARKT" && actionItem.Eid.Split('-').Length >= 2 && int.TryParse(actionItem.Eid.Split('-')[0], out gnr))
                            {
                                serieId = gnr;
                            }
                            data.ItemData = new veranstaltungItem() { onr = serieId.ToString(), onrgnr = actionItem.onrgnr, Gnr = actionItem.Gnr };
                            appPushes = new TorreviaPushView(AppResourceTexts.lblBenachrichtigungAktivieren, data);
                            // SwitchContent events from the push view are passed on unchanged
                            // through OnTapped.
                            appPushes.SwitchContent += delegate (object s, EventArgs e)
                            {
                                OnTapped(s, e);
                            };
                            TextLabel lblReminder = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader);
                            lblReminder.Text = AppResourceTexts.lblTerminBenachrichtigung;
                            // Horizontal padding is FeedSpacing16 on each side. Top and bottom
                            // padding are each half of FeedSpacing12.
                            lblReminder.Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2);
                            myContent.Children.Add(lblReminder);
                            myContent.Children.Add(appPushes);
                        }
                    }
                    if (isGelbeSeiten)
                    {
                        gelbeseiteItem gsItemData = (gelbeseiteItem)actionItem.SenderItem;
                        // Push tags stored for the current connection's Gnr. They are matched
                        // against the interest switches and the local fallback tags.
                        List<pushTags> allPushItemsForACurrentPlace = SqlDatabase.gemeindePushList(connection.Gnr);
                        // Stored tags for this entry (same Onr and OnrGnr) that belong to a Gnr
                        // other than the instance's own. A non-empty result leads to the
                        // other-place path below.
                        List<pushTags> allGlobalPushItemsForACurrentPlace = SqlDatabase.getAllPushTags().Where(w => w.Gnr != Tools.instanceConfig.Gnr & (w.OnrGnr == gsItemData.onrGnrAsInt & w.Onr == gsItemData.onrAsInt)).ToList();
                        List<pushTags> pushItemsForACurrentOtherPlace = null;
                        List<pushTags> pushTagsToAdd = new List<pushTags>();
                        List<pushTags> pushTagsGsItem = new List<pushTags>();

                        // The interest list is built lazily, only for GELBESEITE_NEWS and
                        // VERANSTALTUNG entries, and cached on gsItemData for later opens.
                        if (actionItem.Ot == "GELBESEITE_NEWS" || actionItem.Ot == "VERANSTALTUNG")
                        {
                            if (gsItemData.pushListInteressenVereine == null)
                            {
                                // Stays null when jsonVereinsInteressen is null or has no entry
                                // with a matching gsonr. The cache then stays null and is rebuilt
                                // on the next open.
                                List<pushInteressenItem> pushInteressenItems = null;
                                if (Tools.jsonVereinsInteressen != null)
                                {
                                    foreach (jsonInteressenItem jsonInteressenItem in Tools.jsonVereinsInteressen.Where(w => w.gsonr == gsItemData.onrAsInt))
                                    {
                                        pushInteressenItem newPushInteressenItem = new pushInteressenItem();
                                        newPushInteressenItem.loadFromJson(connection.Gnr, true, jsonInteressenItem);

                                        if (pushInteressenItems == null)
                                        {
                                            pushInteressenItems = new List<pushInteressenItem>();
                                        }
                                        pushInteressenItems.Add(newPushInteressenItem);
                                    }
                                }
                                gsItemData.pushListInteressenVereine = pushInteressenItems;
                            }
                        }
                        // Any non-null interest list picks the interest path, even an empty one,
                        // which yields no switches.
                        if (gsItemData.pushListInteressenVereine != null)
                        {
                            isVereinsInterssen = true;
                            foreach (pushInteressenItem pushVereinsInteresse in gsItemData.pushListInteressenVereine.OrderBy(o => o.Bezeichnung))
                            {
                                // Reuses a stored tag with the same GsOnr and TypoOnr and an empty
                                // HnrId. Otherwise it creates a new tag for connection.Gnr. The
                                // switch state later follows the tag's DataRecordId.
                                pushTags pushTagsThisOne = allPushItemsForACurrentPlace.Where(x => x.Onr == pushVereinsInteresse.GsOnr && x.TypoOnr == pushVereinsInteresse.onr && string.IsNullOrEmpty(x.HnrId)).FirstOrDefault();
                                if (pushTagsThisOne == null)
                                {
                                    pushTagsThisOne = new pushTags() { Gnr = connection.Gnr, TypoOnr = pushVereinsInteresse.onr, Onr = pushVereinsInteresse.GsOnr };
                                }
                                // A stored tag's own Bez wins. The interest name only fills an
                                // empty one.
                                if (string.IsNullOrEmpty(pushTagsThisOne.Bez))
                                    pushTagsThisOne.Bez = pushVereinsInteresse.Bezeichnung;
                                pushTagsGsItem.Add(pushTagsThisOne);
                            }
                        }
                        else
                        {
                            int gnrOfTag;
                            // Only entries with a positive OnrGnr that already have tags under
                            // another Gnr start out assigned to that Gnr. The Gnr is taken from
                            // the first such tag.
                            if (gsItemData.onrGnrAsInt > 0 && allGlobalPushItemsForACurrentPlace.Any())
                            {
                                pushItemsForACurrentOtherPlace = allGlobalPushItemsForACurrentPlace;
                                gnrOfTag = allGlobalPushItemsForACurrentPlace.FirstOrDefault().Gnr;
                                pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = gnrOfTag, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.Feed_Gutscheine, OnrGnr = gsItemData.onrGnrAsInt, Bez = AppResourceTexts.lblPushCoupons });
                                pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = gnrOfTag, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.NEWS_LATEST, OnrGnr = gsItemData.onrGnrAsInt, Bez = AppResourceTexts.lblPushNews });
                                pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = gnrOfTag, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.VERANSTALTUNGEN, OnrGnr = gsItemData.onrGnrAsInt, Bez = AppResourceTexts.lblPushVeranstaltungen });
                                // Checks whether any of those foreign tags is a stored record
                                // (DataRecordId > 0) with one of the three FunktionTypId values.
                                // If none is, the three tags are rebuilt for connection.Gnr and
                                // matched against local tags instead.
                                if (!pushItemsForACurrentOtherPlace.Any(x => x.DataRecordId > 0 && x.Onr == gsItemData.onrAsInt && x.OnrGnr == gsItemData.onrGnrAsInt && pushTagsToAdd.Any(a => a.FunktionTypId == x.FunktionTypId)))
                                {
                                    pushItemsForACurrentOtherPlace = allPushItemsForACurrentPlace;
                                    pushTagsToAdd.Clear();
                                    pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = connection.Gnr, OnrGnr = gsItemData.onrGnrAsInt, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.Feed_Gutscheine, Bez = AppResourceTexts.lblPushCoupons });
                                    pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = connection.Gnr, OnrGnr = gsItemData.onrGnrAsInt, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.NEWS_LATEST, Bez = AppResourceTexts.lblPushNews });
                                    pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = connection.Gnr, OnrGnr = gsItemData.onrGnrAsInt, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.VERANSTALTUNGEN, Bez = AppResourceTexts.lblPushVeranstaltungen });
                                }
                                else
                                {
                                    // A foreign Gnr with stored coupon, news or event tags is
                                    // kept, for example 42, and added once to gnrsToSync so the
                                    // sync action covers it.
                                    if (!gnrsToSync.Contains(gnrOfTag))
                                        gnrsToSync.Add(gnrOfTag);
                                }
                            }
                            else
                            {
                                // Entries without a positive OnrGnr, or without foreign tags, use
                                // the current connection's tags and Gnr.
                                pushItemsForACurrentOtherPlace = SqlDatabase.gemeindePushList(connection.Gnr);
                                pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = connection.Gnr, OnrGnr = gsItemData.onrGnrAsInt, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.Feed_Gutscheine, Bez = AppResourceTexts.lblPushCoupons });
                                pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = connection.Gnr, OnrGnr = gsItemData.onrGnrAsInt, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.NEWS_LATEST, Bez = AppResourceTexts.lblPushNews });
                                pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = connection.Gnr, OnrGnr = gsItemData.onrGnrAsInt, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.VERANSTALTUNGEN, Bez = AppResourceTexts.lblPushVeranstaltungen });
                            }

                            // Each of the three candidate tags is replaced by a stored tag with
                            // the same Onr, OnrGnr and FunktionTypId when one exists. A stored
                            // tag's DataRecordId then turns its switch on.
                            foreach (pushTags pushTagToAdd in pushTagsToAdd)
                            {
                                pushTags pushTagsThisOne = pushItemsForACurrentOtherPlace.Where(x => x.Onr == pushTagToAdd.Onr && x.OnrGnr == pushTagToAdd.OnrGnr && x.FunktionTypId == pushTagToAdd.FunktionTypId).FirstOrDefault();
                                if (pushTagsThisOne == null)
                                {
                                    pushTagsThisOne = pushTagToAdd;
                                }
                                if (string.IsNullOrEmpty(pushTagsThisOne.Bez))
                                    pushTagsThisOne.Bez = pushTagToAdd.Bez;
                                pushTagsGsItem.Add(pushTagsThisOne);
                            }
                        }

                        VerticalStackLayout content = new VerticalStackLayout();
                        pushSwitches = new List<TorreviaPushSwitch>();
                        // The header with the entry's name is added only when Bez is not empty.
                        if (!string.IsNullOrEmpty(gsItemData.Bez))
                        {
                            TextLabel lblCompanyHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader);
                            lblCompanyHeader.Text = gsItemData.Bez;
                            lblCompanyHeader.Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2);
                            myContent.Children.Add(lblCompanyHeader);
                        }

                        foreach (pushTags pushTagsGsThisOne in pushTagsGsItem)
                        {
                            // Each tag gets its own switch with a single filter object. The switch
                            // starts on exactly when the tag has a positive DataRecordId, which
                            // marks it as stored.
                            TorreviaFilterObj torreviaFilterObj = new TorreviaFilterObj() { IsSelected = pushTagsGsThisOne.DataRecordId > 0, Value = pushTagsGsThisOne };
                            TorreviaPushSwitch torreviaPushSwitch = new TorreviaPushSwitch(pushTagsGsThisOne.Bez, new List<TorreviaFilterObj>() { torreviaFilterObj });
                            torreviaPushSwitch.Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0);
                            torreviaPushSwitch.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                            pushSwitches.Add(torreviaPushSwitch);
                            myContent.Children.Add(torreviaPushSwitch);
                        }

                        // The label depends on isVereinsInterssen: lblZumVerein when true,
                        // lblPushZumUnternehmen when false.
                        TorreviaIconButton btnPushAlleUnternehmen = new TorreviaIconButton(isVereinsInterssen ? AppResourceTexts.lblZumVerein : AppResourceTexts.lblPushZumUnternehmen) { Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)), VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center };
                        btnPushAlleUnternehmen.Tapped += (object s, Microsoft.Maui.Controls.TappedEventArgs e) =>
                        {
                            // First sends an empty LoadBottomFilterSheetEventArgs. It then
                            // requests the gelbeseite generic view with gsItemData as its source
                            // and IgnoreUserTapped set.
                            OnTapped(null, new LoadBottomFilterSheetEventArgs());
                            OnTapped(this, new LoadContentEventArgs() { IgnoreUserTapped = true, Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite, SourceItemData = gsItemData });
                        };

                        myContent.Children.Add(btnPushAlleUnternehmen);
                        myContent.Children.Add(LayoutSettings.getLayoutLineColorGrays());
                    }
                    else if (Tools.jsonConfig.gruppen != null && appPushes == null)
                    {
                        // Searches every group's function tiles, skipping groups whose funktionen
                        // is null. It takes the first tile whose kachelId equals the entry's Kid.
                        // No tile means no switch is added.
                        jsonGmdKonfig.KachelGruppeItem kachel = Tools.jsonConfig.gruppen.Where(w => w.funktionen != null).SelectMany(s => s.funktionen).Where(w => w.kachelId == actionItem.Kid).FirstOrDefault();
                        if (kachel != null)
                        {
                            // Looks for a stored tile-level tag for the instance Gnr: Onr 0, no
                            // TypoOnr, no HnrId, and the tile's KachelGid. kachelgid must parse as
                            // a Guid or the Guid constructor throws.
                            pushTags pushTagsThisOne = SqlDatabase.gemeindePushList(Tools.instanceConfig.Gnr).Where(x => x.Onr == 0 && string.IsNullOrEmpty(x.TypoOnr) && x.KachelGid == new Guid(kachel.kachelgid) && string.IsNullOrEmpty(x.HnrId)).FirstOrDefault();
                            if (pushTagsThisOne == null)
                            {
                                // A new tag falls back to the tile's funktiontypid and icontext.
                                // Its switch state comes from DataRecordId > 0 like the others.
                                pushTagsThisOne = new pushTags() { Gnr = Tools.instanceConfig.Gnr, KachelGid = new Guid(kachel.kachelgid), Onr = 0, FunktionTypId = kachel.funktiontypid, Bez = kachel.icontext };
                            }
                            TorreviaFilterObj torreviaFilterObj = new TorreviaFilterObj() { IsSelected = pushTagsThisOne.DataRecordId > 0, Value = pushTagsThisOne };
                            swPush = new TorreviaPushSwitch(kachel.icontext, new List<TorreviaFilterObj>() { torreviaFilterObj });
                            swPush.Padding = new Microsoft.Maui.Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2);
                            swPush.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                            swPush.Toogled += delegate (object s, Microsoft.Maui.Controls.ToggledEventArgs e)
                            {

                            };
                            myContent.Children.Add(swPush);
                            myContent.Children.Add(LayoutSettings.getLayoutLineColorGrays());
                        }
                    }

                    // A single star-sized cell that holds only the confirm button.
                    Grid gridBottomContent = new Grid() { ColumnDefinitions = new ColumnDefinitionCollection() { new ColumnDefinition() { Width = Microsoft.Maui.GridLength.Star } }, RowDefinitions = new RowDefinitionCollection() { new RowDefinition() { Height = Microsoft.Maui.GridLength.Star } }, ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) };
                    TorreviaIconButton btnConfirm = new TorreviaIconButton(AppResourceTexts.lblSpeichern) { Padding = new Microsoft.Maui.Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)) };
                    // On confirm, sends an empty LoadBottomFilterSheetEventArgs first. It then
                    // issues the push actions for whichever sections were built.
                    btnConfirm.Tapped += delegate (object s, Microsoft.Maui.Controls.TappedEventArgs e)
                    {
                        OnTapped(s, new LoadBottomFilterSheetEventArgs());
                        if (appPushes != null)
                        {
                            // Both the single-date tag and the series tag always get an action,
                            // and at most one of them is an add. For example, PushEnabled true
                            // with AddTerminSerie false adds PushTag and deletes PushTagSerie.
                            // PushEnabled false deletes both.
                            OnTapped(s, new ActionLoadEventArgs() { ActionValue = appPushes.PushTag, TypeOfAction = appPushes.PushEnabled && !appPushes.AddTerminSerie ? ActionType.PushTagAdd : ActionType.PushTagDel });
                            OnTapped(s, new ActionLoadEventArgs() { ActionValue = appPushes.PushTagSerie, TypeOfAction = appPushes.PushEnabled && appPushes.AddTerminSerie ? ActionType.PushTagAdd : ActionType.PushTagDel });
                        }
                        else if (swPush != null)
                        {
                            // The tile switch's tag is added when toggled and deleted when not.
                            OnTapped(s, new ActionLoadEventArgs() { ActionValue = swPush.selectedObj.Value, TypeOfAction = swPush.IsToggled ? ActionType.PushTagAdd : ActionType.PushTagDel });
                        }
                        if (pushSwitches != null)
                        {
                            // With a session and interest-based switches, saving goes through the
                            // server per interest. In every other case the switches are written to
                            // local SQL.
                            if (!string.IsNullOrEmpty(connection.SessionId) & isVereinsInterssen)
                            {
                                // StartNew with an async lambda is not awaited. The handler
                                // returns at once, and the closing events come from the background
                                // task after all server calls have finished.
                                Task.Factory.StartNew(async () =>
                                {
                                    foreach (TorreviaPushSwitch torreviaPushSwitch in pushSwitches)
                                    {
                                        bool toggled = torreviaPushSwitch.IsToggled;
                                        pushTags pushTagsGsThisOne = (pushTags)torreviaPushSwitch.selectedObj.Value;
                                        try
                                        {
                                            // Only tags with a TypoOnr are sent. An exception for
                                            // one switch is caught so the remaining switches are
                                            // still processed.
                                            if (!string.IsNullOrEmpty(connection.SessionId) && !string.IsNullOrEmpty(pushTagsGsThisOne.TypoOnr))
                                            {
                                                bool saved = await connection.setInteresse(pushTagsGsThisOne.TypoOnr, toggled);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    OnTapped(s, new LoadBottomFilterSheetEventArgs());
                                    // The sync action carries the collected foreign Gnr values, or
                                    // null when none were collected.
                                    OnTapped(s, new ActionLoadEventArgs() { TypeOfAction = ActionType.PushTagSync, AdditionalValue = gnrsToSync.Count > 0 ? gnrsToSync : null });
                                });
                            }
                            else
                            {
                                // Each tag is deleted first and added again only when its switch
                                // is on. A switch that is off therefore results in a delete call
                                // alone.
                                foreach (TorreviaPushSwitch torreviaPushSwitch in pushSwitches)
                                {
                                    SqlDatabase.gemeindePushTagDel((pushTags)torreviaPushSwitch.selectedObj.Value);
                                    if (torreviaPushSwitch.IsToggled)
                                    {
                                        SqlDatabase.gemeindePushTagAdd((pushTags)torreviaPushSwitch.selectedObj.Value);
                                    }
                                }
                                OnTapped(s, new LoadBottomFilterSheetEventArgs());
                                OnTapped(s, new ActionLoadEventArgs() { TypeOfAction = ActionType.PushTagSync, AdditionalValue = gnrsToSync.Count > 0 ? gnrsToSync : null });
                            }
                        }
                    };
                    gridBottomContent.Add(btnConfirm, 0, 0);
                    // Height is 8, plus the button's vertical padding, plus twice
                    // ButtonSpacingInnerTopBottom, plus the icon-button label font size.
                    gridBottomContent.HeightRequest = 8 + btnConfirm.Padding.VerticalThickness + (2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom)) + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize;

                    // Requests the sheet with its title, the collected controls as Content, and
                    // the confirm grid as BottomContent.
                    OnTapped(null, new LoadBottomFilterSheetEventArgs() 
                            { Meldung = isGelbeSeiten ? AppResourceTexts.lblAbonnieren : AppResourceTexts.lblReminder, Content = myContent, BottomContent = gridBottomContent});
                }
            }
        }
        #endregion        
    }
}
