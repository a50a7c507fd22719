/*
 * Turns taps and long presses on action bar items into confirmation dialogs, a biometric check or
 * content switches, all of which end in OnSwitchContent. Each dialog picks its buttons per
 * platform through DeviceExtensions.OnPlatform, and the button tested on the answer is picked the
 * same way so the two match. The event push-tag flow appears in both entry points: it removes the
 * municipality's stored push tags for the event, sends one add per event date with a reminder time
 * rounded to a half hour, and then replays the arguments stored on the item's tap gesture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using static QuaroRix.App;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Data.SqlDatabase;
using static QuaroRix.Data.Tools;

namespace QuaroRix.Views
{
    public abstract partial class MasterDetailView : ViewContainer
    {
        /// <summary>
        /// Dispatches on the tapped item's Func. Functions without a case fall through and do
        /// nothing. Every case hands its follow-up to a callback, so the method returns before the
        /// user answers or the check completes.
        /// </summary>
        public async void handleActionItemSelectionAsync(object sender, ActionBarItem data, EventArgs e)
        {
            switch (data.Func)
            {
                case Gem2GoFunktion.notLoggedIn:
                    App.GetMessageBoxDialog(AppResourceTexts.sprattention, AppResourceTexts.sprlogin, DeviceExtensions.OnPlatform(MessageBoxButtons.Yes | MessageBoxButtons.No,
                                                                                    MessageBoxButtons.Yes | MessageBoxButtons.No,
                                                                                    MessageBoxButtons.Cancel | MessageBoxButtons.Ok), (_, e) =>
                                            {
                                                if (e.ButtonClicked == DeviceExtensions.OnPlatform(MessageBoxButtons.Yes,
                                                                                                    MessageBoxButtons.Yes,
                                                                                                    MessageBoxButtons.Ok))
                                                {
                                                    // Only the confirming button switches to the login
                                                    // content. Any other answer closes the dialog with
                                                    // no further action.
                                                    OnSwitchContent(this, new LoadContentEventArgs() { TargetFunktion = Gem2GoFunktion.login });
                                                }
                                            }
                                            );
                    break;
                case Gem2GoFunktion.infoheute:
                     // No dialog is shown here; the bottom info sheet is requested directly.
                     OnSwitchContent(this, new LoadBottomInfoSheetEventArgs());
                    break;
                 case Gem2GoFunktion.stempelsammeln:
                    Services.SecureStorageService __secureStorageService = new Services.SecureStorageService();
                     // The stamp-collecting content loads only when the secure storage service
                     // reports biometrics as allowed. When it is not allowed, nothing happens.
                     __secureStorageService.IsBiometricAllowedAsync((allowed) =>
                    {
                        if (allowed)
                        {
                            // This cast needs the current view to be a
                            // bonusweltStempelpassDetailView. On any other subclass the cast
                            // throws inside the callback.
                            OnSwitchContent(this, ((bonusweltStempelpassDetailView)this).LoadStempelSammeln());
                        }
                    });
                     break;
                case Gem2GoFunktion.snprofil:
                     App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.txtCreateSNProfil, DeviceExtensions.OnPlatform(MessageBoxButtons.Yes | MessageBoxButtons.No,
                                     MessageBoxButtons.Yes | MessageBoxButtons.No,
                                     MessageBoxButtons.Cancel | MessageBoxButtons.Ok), (_, e) =>
                                            {
                                                if (e.ButtonClicked == DeviceExtensions.OnPlatform(MessageBoxButtons.Yes,
                                                                                                    MessageBoxButtons.Yes,
                                                                                                    MessageBoxButtons.Ok))
                                                {
                                                    // The item's actionData must be an itemBase or null,
                                                    // because otherwise the cast throws. It is passed as
                                                    // the source item of the generic view that opens for
                                                    // snlogin.
                                                    OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoFunktion.snlogin, SourceItemData = (itemBase)data.actionData });
                                                }
                                            }
                            );
                     break;
                case Gem2GoFunktion.snprofilRestart:
                     App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.txtschnitzeljagdrestart, DeviceExtensions.OnPlatform(MessageBoxButtons.Yes | MessageBoxButtons.No,
                                     MessageBoxButtons.Yes | MessageBoxButtons.No,
                                     MessageBoxButtons.Cancel | MessageBoxButtons.Ok), (_, e) =>
                                            {
                                                if (e.ButtonClicked == DeviceExtensions.OnPlatform(MessageBoxButtons.Yes,
                                                                                                    MessageBoxButtons.Yes,
                                                                                                    MessageBoxButtons.Ok))
                                                {
                                                    // Replays the arguments stored on the item's tap
                                                    // gesture. CommandParameter must hold an EventArgs,
                                                    // since a value of another type makes the cast
                                                    // throw.
                                                    OnSwitchContent(this, (EventArgs)(data.Tgr.CommandParameter));
                                                }
                                            }
                            );
                     break;
                 case Gem2GoFunktion.vapushtagadd:
                     App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.lblPushVAAnmeldung, DeviceExtensions.OnPlatform(MessageBoxButtons.Yes | MessageBoxButtons.No,
                                     MessageBoxButtons.Yes | MessageBoxButtons.No,
                                     MessageBoxButtons.Cancel | MessageBoxButtons.Ok), (_, em) =>
                                            {

                                                // The dialog answer is handled inside a task started
                                                // from the callback, so the deletes and adds below
                                                // run as that task's work.
                                                new TaskFactory().StartNew(() =>
                                                {
                                                    if (em.ButtonClicked == DeviceExtensions.OnPlatform(MessageBoxButtons.Yes,
                                                                                                        MessageBoxButtons.Yes,
                                                                                                        MessageBoxButtons.Ok))
                                                    {
                                                        veranstaltungItem vaItem = (veranstaltungItem)data.actionData;
                                                        if (vaItem != null && vaItem.Dates != null)
                                                        {
                                                            // Fetches the stored push tags for the current
                                                            // municipality number. A null list skips only the
                                                            // delete loop, and the adds still follow.
                                                            List<pushTags> pushTags = gemeindePushList(instanceConfig.Gnr);
                                                            if (pushTags != null)
                                                            {
                                                                // Matches tags with the same Gnr and Onr whose
                                                                // ObjektAktionsDatum is set (later than
                                                                // DateTime.MinValue). ToList takes a snapshot first,
                                                                // so the delete handlers run over a fixed set of
                                                                // items.
                                                                foreach (pushTags delItem in pushTags.Where(x => x.Gnr == instanceConfig.Gnr && x.Onr == vaItem.onrAsInt && x.ObjektAktionsDatum > DateTime.MinValue).ToList())
                                                                {
                                                                    OnSwitchContent(this, new ActionLoadEventArgs() { ActionValue = (pushTags)delItem, TypeOfAction = ActionType.PushTagDel });
                                                                }
                                                            }
                                                            // Sends one add per date of the event. All deletes
                                                            // above are sent before any add.
                                                            foreach (VeranstaltungDatum date in vaItem.Dates)
                                                            {
                                                                DateTime pushTimeAsDate = date.datumvon;
                                                                // The reminder starts 30 minutes before the event
                                                                // begins.
                                                                pushTimeAsDate = pushTimeAsDate.AddMinutes(-30);
                                                                // Rounds down to the previous full or half hour. For
                                                                // example, a start of 18:45 becomes 18:15 and then
                                                                // 18:00, while 19:00 becomes 18:30 and stays there
                                                                // because 30 % 30 is 0. Seconds are left unchanged.
                                                                pushTimeAsDate = pushTimeAsDate.AddMinutes(-(pushTimeAsDate.Minute % 30));
                                                                OnSwitchContent(this, new ActionLoadEventArgs()
                                                                {
                                                                    ActionValue = new pushTags() { Gnr = instanceConfig.Gnr, Bez = vaItem.Bezeichnung, OnrGnr = vaItem.onrGnrAsInt, Onr = vaItem.onrAsInt, ObjektAktionsDatum = date.datumvon, PushDate = pushTimeAsDate },
                                                                    TypeOfAction = ActionType.PushTagAdd
                                                                });
                                                            }
                                                        }
                                                    }
                                                    // This line sits outside the button check, so it
                                                    // runs after every answer, not only after
                                                    // confirmation.
                                                    OnSwitchContent(this, (EventArgs)(data.Tgr.CommandParameter));
                                                }
                                                );
                                            }
                            );
                     break;
            }

        }

        /// <summary>
        /// Long-press entry point. It locates the item through the pressed layout's ClassId and
        /// reacts only to the vapushtagadd function. It repeats the confirmation and push-tag steps
        /// of the tap handler.
        /// </summary>
        public async void onActionItemLongPress(object sender, EventArgs e)
        {
            // A sender that is not a StackLayout makes this cast throw. A null sender passes the
            // cast and leads to the return below.
            StackLayout item = (Microsoft.Maui.Controls.StackLayout)sender;
            if (item == null || item.ClassId == null)
                return;
            // Looks up the action bar item whose Cid equals the layout's ClassId. If several items
            // share that id, the first one is used.
            ActionBarItem data = this.actionBarItemList.FirstOrDefault(x => x.Cid == item.ClassId);
            if (data == null)
                return;
            
            if (data.Func == Gem2GoFunktion.vapushtagadd)
            {
                // The loading spinner is disposed when this block ends, so it covers the call that
                // opens the dialog. It does not cover the work done in the dialog callback.
                using (await LoadSpinnerAsync())
                {
                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.lblPushVAAnmeldung, DeviceExtensions.OnPlatform(MessageBoxButtons.Yes | MessageBoxButtons.No,
                                    MessageBoxButtons.Yes | MessageBoxButtons.No,
                                    MessageBoxButtons.Cancel | MessageBoxButtons.Ok), (_, em) =>
                                    {
                                        new TaskFactory().StartNew(() =>
                                        {
                                            if (em.ButtonClicked == DeviceExtensions.OnPlatform(MessageBoxButtons.Yes,
                                                                                                MessageBoxButtons.Yes,
                                                                                                MessageBoxButtons.Ok))
                                            {
                                                // Same push-tag work as the tap handler. A null
                                                // actionData or null Dates skips the deletes and
                                                // adds.
                                                veranstaltungItem vaItem = (veranstaltungItem)data.actionData;
                                                if (vaItem != null && vaItem.Dates != null)
                                                {
                                                    List<pushTags> pushTags = gemeindePushList(instanceConfig.Gnr);
                                                    if (pushTags != null)
                                                    {
                                                        // Removes earlier dated tags for this event in this
                                                        // municipality before the new ones are added below.
                                                        foreach (pushTags delItem in pushTags.Where(x => x.Gnr == instanceConfig.Gnr && x.Onr == vaItem.onrAsInt && x.ObjektAktionsDatum > DateTime.MinValue).ToList())
                                                        {
                                                            OnSwitchContent(this, new ActionLoadEventArgs() { ActionValue = (pushTags)delItem, TypeOfAction = ActionType.PushTagDel });
                                                        }
                                                    }
                                                    foreach (VeranstaltungDatum date in vaItem.Dates)
                                                    {
                                                        DateTime pushTimeAsDate = date.datumvon;
                                                        pushTimeAsDate = pushTimeAsDate.AddMinutes(-30);
                                                        // Same rounding as in the tap handler: 30 minutes
                                                        // earlier, then down to a half hour, so a 10:20
                                                        // start gives 09:30.
                                                        pushTimeAsDate = pushTimeAsDate.AddMinutes(-(pushTimeAsDate.Minute % 30));
                                                        OnSwitchContent(this, new ActionLoadEventArgs()
                                                        {
                                                            ActionValue = new pushTags() { Gnr = instanceConfig.Gnr, Bez = vaItem.Bezeichnung, OnrGnr = vaItem.onrGnrAsInt, Onr = vaItem.onrAsInt, ObjektAktionsDatum = date.datumvon, PushDate = pushTimeAsDate },
                                                            TypeOfAction = ActionType.PushTagAdd
                                                        });
                                                    }
                                                }
                                            }
                                            // Runs whatever the user answered. The tap gesture's
                                            // CommandParameter must be an EventArgs for the cast
                                            // to succeed.
                                            OnSwitchContent(this, (EventArgs)(data.Tgr.CommandParameter));
                                        }
                                        );
                                    }
                    );
                }
            }
        }
    }
    
}
