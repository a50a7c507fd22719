/*
 * Builds a reminder settings panel for one calendar item. It looks up stored push reminders for
 * the item and derives from them a starting lead-day choice and time of day. It then shows an
 * on/off switch, a lead-time picker, a time picker and a series switch, and event handlers copy
 * each control's value into PushEnabled, Vorlauf, RemindTime and AddTerminSerie. The PushTag and
 * PushTagSerie getters turn the current Vorlauf and RemindTime into a UTC push date. A series
 * reminder has no action date and stores its push date relative to 2000-01-01, and the constructor
 * and both getters share that encoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Views;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace QuaroRix.BelraZo
{
    public class TorreviaPushView : ViewContainer
    {
        private bool error;
        private string errorText;

        /// <summary>
        /// Lead-time options from Tools.GetVorlaufZeitList; the entry whose Value equals the stored
        /// lead days is preselected.
        /// </summary>
        private List<TorreviaFilterObj> objects;

        /// <summary>
        /// Supplies the item, its title and the selected occurrence date that both lookups and both
        /// push tags are keyed to.
        /// </summary>
        CalendarData calendarData;
        /// <summary>
        /// Reminder for the selected occurrence only; null until the constructor finds one or
        /// PushTag first builds it.
        /// </summary>
        private pushTags _pushTag;
        /// <summary>
        /// Series reminder for the item, recognised in the constructor by an ObjektAktionsDatum of
        /// DateTime.MinValue.
        /// </summary>
        private pushTags _pushTagSerie;

        /// <summary>
        /// Selected lead-time option; its Value is cast to int and added as days to the push date,
        /// so it must be set before PushTag or PushTagSerie is read.
        /// </summary>
        public TorreviaFilterObj Vorlauf { get; set; }
        /// <summary>
        /// Time of day for the reminder; only hours and minutes are used.
        /// </summary>
        public TimeSpan RemindTime { get; set; }
        public bool AddTerminSerie { get; set; }
        public bool PushEnabled { get; set; }

        public pushTags PushTag
        {
            // Creates the tag lazily, keyed to the selected occurrence, but recomputes PushDate on
            // every read so it follows the latest picker choices. Example: an occurrence on the
            // 10th, RemindTime 18:00 and a Vorlauf of -1 give 18:00 local on the 9th, returned in
            // UTC.
            get
            {
                if (_pushTag == null)
                    _pushTag = new pushTags { Gnr = Tools.instanceConfig.Gnr, Onr = ((itemBase)calendarData.ItemData).onrAsInt, OnrGnr = ((itemBase)calendarData.ItemData).onrGnrAsInt, ObjektAktionsDatum = calendarData.SelectedDatum.dtVon.ToUniversalTime(), PushDelay = 0, Bez = ((itemBase)calendarData.ItemData).Title ?? calendarData.Titel };

                // UTC → lokal, falls vorhanden, sonst Default
                var dtValue = _pushTag.ObjektAktionsDatum;
                // A min or max value has no usable day, so the 2000-01-01 base is used instead;
                // that base is how a series tag encodes its lead days.
                if (dtValue == DateTime.MinValue || dtValue == DateTime.MaxValue)
                    dtValue = new DateTime(2000, 1, 1);
                else
                    dtValue = dtValue.ToLocalTime();

                // Datum ohne Zeit extrahieren und neue Zeit setzen (aus RemindTime)
                _pushTag.PushDate = new DateTime(dtValue.Year, dtValue.Month, dtValue.Day,
                                               RemindTime.Hours, RemindTime.Minutes, 0, DateTimeKind.Local)
                                   .AddDays((int)Vorlauf.Value)
                                   .ToUniversalTime();

                return _pushTag;
            }
        }
        public pushTags PushTagSerie
        {
            // Same calculation as PushTag, but the tag is created without an action date, so it
            // takes the 2000-01-01 base when that date is MinValue or MaxValue. Example: Vorlauf
            // -2 and RemindTime 17:30 give 17:30 local on 1999-12-30, stored in UTC, which the
            // constructor decodes back to -2 days.
            get
            {
                if (_pushTagSerie == null)
                    _pushTagSerie = new pushTags { Gnr = Tools.instanceConfig.Gnr, Onr = ((itemBase)calendarData.ItemData).onrAsInt, OnrGnr = ((itemBase)calendarData.ItemData).onrGnrAsInt, PushDelay = 0, Bez = ((itemBase)calendarData.ItemData).Title ?? calendarData.Titel };

                // UTC → lokal, falls vorhanden, sonst Default
                var dtValue = _pushTagSerie.ObjektAktionsDatum;
                if (dtValue == DateTime.MinValue || dtValue == DateTime.MaxValue)
                    dtValue = new DateTime(2000, 1, 1);
                else
                    dtValue = dtValue.ToLocalTime();

                // Datum ohne Zeit extrahieren und neue Zeit setzen (aus RemindTime)
                _pushTagSerie.PushDate = new DateTime(dtValue.Year, dtValue.Month, dtValue.Day,
                                                      RemindTime.Hours, RemindTime.Minutes, 0, DateTimeKind.Local)
                                        .AddDays((int)Vorlauf.Value)
                                        .ToUniversalTime();

                return _pushTagSerie;
            }
        }

        /// <summary>
        /// Takes the series reminder first and uses the single-occurrence reminder only if no
        /// series date was found. It decodes the chosen push date into a local DateTime near
        /// 2000-01-01, whose day offset is the lead days and whose clock time is the reminder time.
        /// </summary>
        public TorreviaPushView(string text, CalendarData calendarData)
        {

            errorText = "";
                    

            this.calendarData = calendarData;
            List<pushTags> gemeindePush = SqlDatabase.gemeindePushList(Tools.instanceConfig.Gnr);

            _pushTag = null;

            _pushTagSerie = null;

            // serie
            DateTime pushDate = DateTime.MinValue;
            // A series reminder matches the item's onr and onrGnr and has no action date;
            // FirstOrDefault keeps the first of any duplicates and yields null when none exists.
            _pushTagSerie = gemeindePush.Where(x => x.Onr == ((itemBase)calendarData.ItemData).onrAsInt && x.OnrGnr == ((itemBase)calendarData.ItemData).onrGnrAsInt && x.ObjektAktionsDatum == DateTime.MinValue).FirstOrDefault();
            if (_pushTagSerie != null)
            {
                pushDate = _pushTagSerie.PushDate;
                // A year after 2000 means a real calendar date. It is re-based onto 2000-01-01 by
                // keeping the local hour and minute and adding the day difference to the selected
                // occurrence. Example: a push on the 8th at 18:00 for an occurrence on the 10th
                // gives 18:00 on 1999-12-30, a lead of -2 days. Otherwise the date is already
                // encoded and only needs converting to local time.
                if (pushDate.Year > 2000)
                {
                    var hd = _pushTagSerie.PushDate.ToLocalTime();
                    var d = new DateTime(2000, 1, 1, hd.Hour, hd.Minute, 0, DateTimeKind.Local);
                    var td = new DateTime(_pushTagSerie.PushDate.Year, _pushTagSerie.PushDate.Month, _pushTagSerie.PushDate.Day);
                    var od = new DateTime(calendarData.SelectedDatum.dtVon.Year, calendarData.SelectedDatum.dtVon.Month, calendarData.SelectedDatum.dtVon.Day);

                    pushDate = d.AddDays(td.Subtract(od).Days);

                }
                else
                {
                    pushDate = _pushTagSerie.PushDate.ToLocalTime();
                }
            }

            // einzel
            _pushTag = gemeindePush.Where(x => x.Onr == ((itemBase)calendarData.ItemData).onrAsInt && x.OnrGnr == ((itemBase)calendarData.ItemData).onrGnrAsInt && x.ObjektAktionsDatum.ToLocalTime() == calendarData.SelectedDatum.dtVon).FirstOrDefault();
            // The single reminder matches when its action date in local time equals the selected
            // occurrence start exactly, and it only supplies the push date when the series gave
            // none.
            if (_pushTag != null && pushDate == DateTime.MinValue)
            {
                pushDate = _pushTag.PushDate;
                if (pushDate.Year > 2000)
                {
                    var hd = _pushTag.PushDate.ToLocalTime();
                    var d = new DateTime(2000, 1, 1, hd.Hour, hd.Minute, 0, DateTimeKind.Local);
                    var td = new DateTime(_pushTag.PushDate.Year, _pushTag.PushDate.Month, _pushTag.PushDate.Day);
                    // Here the day difference is taken against the reminder's own action date
                    // rather than the selected occurrence.
                    var od = new DateTime(_pushTag.ObjektAktionsDatum.ToLocalTime().Year, _pushTag.ObjektAktionsDatum.ToLocalTime().Month, _pushTag.ObjektAktionsDatum.ToLocalTime().Day);

                    pushDate = d.AddDays(td.Subtract(od).Days);

                }
                else
                {
                    pushDate = _pushTag.PushDate.ToLocalTime();
                }
            }


            // The main switch starts on when either reminder exists; the series switch starts on
            // only when a series reminder exists.
            var isEnabled = _pushTag != null || _pushTagSerie != null;
            var isSerie = _pushTagSerie != null;
           

            // -1 is the lead when nothing is stored; otherwise the whole days between the decoded
            // date and 2000-01-01 at the same clock time give the lead, so 1999-12-30 18:00 yields
            // -2.
            int vorlaufZeit = -1;
            if (pushDate != DateTime.MinValue)
            {
                vorlaufZeit = (int)pushDate.Subtract(new DateTime(2000, 1, 1, pushDate.Hour, pushDate.Minute, 0, DateTimeKind.Local)).TotalDays;
            }

            objects = Tools.GetVorlaufZeitList();

            PushEnabled = isEnabled;

            VerticalStackLayout struc = new VerticalStackLayout();

            VerticalStackLayout layout = new VerticalStackLayout();

            // ------------------------- App Push ------------------------- 
            TorreviaPushSwitch appPush = new TorreviaPushSwitch(text, new List<TorreviaFilterObj> { new TorreviaFilterObj { IsSelected = PushEnabled } }, false, null, null);
            appPush.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2);
            appPush.Toogled += (s, e) =>
            {
                PushEnabled = e.Value;
            };
            struc.Children.Add(appPush);
            struc.Children.Add(LayoutSettings.getLayoutLineColorGrays());

            // ------------------------- Vorlauf Zeit Auswahl Picker ------------------------- 
            if (objects.Any(a => (int)a.Value == vorlaufZeit))
            {
                // Makes the option equal to the stored lead days the only selected one; if none
                // matches, the list keeps its own default selection.
                objects.ForEach(f => f.IsSelected = false);
                objects.FirstOrDefault(f => (int)f.Value == vorlaufZeit).IsSelected = true;
            }

            TorreviaPushSwitch appPushVorlauf = new TorreviaPushSwitch(AppResourceTexts.lblReminder, objects, true, null, null);
            // Takes the switch's initial selection so the getters have a Vorlauf even if the user
            // never changes it.
            Vorlauf = appPushVorlauf.selectedObj;
            appPushVorlauf.SelectedObjChanged += (s, e) =>
            {
                // Ignores events whose payload is not a TorreviaFilterObj, then reads the switch's
                // current selection rather than the payload.
                if (e.SelectedObject != null && e.SelectedObject.GetType() == typeof(TorreviaFilterObj))
                {
                    Vorlauf = (TorreviaFilterObj)appPushVorlauf.selectedObj;
                }
            };
            appPushVorlauf.SwitchContent += (s, e) =>
            {
                OnSwitchContent(s, e);
            };
            appPushVorlauf.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
            layout.Children.Add(appPushVorlauf);
            layout.Children.Add(LayoutSettings.getLayoutLineColorGrays());

            // ------------------------- Remind Time Auswahl Picker ------------------------- 
            TimeSpan suggestedTime = TimeSpan.Zero;
            // A stored reminder keeps its clock time. Otherwise an occurrence starting at midnight
            // defaults to 18:00, and any other gets a random full hour from 16 to 20, because
            // Random.Next excludes the upper bound 21.
            if (pushDate != DateTime.MinValue)
            {
                suggestedTime = new TimeSpan(pushDate.Hour, pushDate.Minute, 0);
            }
            else
            {
                VeranstaltungDatum veranstaltungDatum = calendarData.SelectedDatum;

                // check if veranstaltung time 00:00
                if (veranstaltungDatum.dtVon.Hour == 0 && veranstaltungDatum.dtVon.Minute == 0)
                {

                    suggestedTime = new TimeSpan(18, 0, 0); // default

                }
                else
                {
                    Random random = new Random();
                    int luckyHour = random.Next(16, 21);
                    suggestedTime = new TimeSpan(luckyHour, 0, 0);
                }
            }

            TorreviaTimePicker appTimePicker = new TorreviaTimePicker(AppResourceTexts.lblUhrzeit, suggestedTime);
            // Read back from the picker so RemindTime starts with the value the picker shows.
            RemindTime = appTimePicker.SelectedTime;

            appTimePicker.SelectionChanged += (s, e) =>
            {
                // Only TimeSpan payloads update RemindTime, and the value is read from the picker
                // itself.
                if (e.SelectedObject != null && e.SelectedObject.GetType() == typeof(TimeSpan))
                {
                    RemindTime = (TimeSpan)appTimePicker.SelectedTime;
                }
            };
            appTimePicker.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2);

          
            layout.Children.Add(appTimePicker);
            layout.Children.Add(LayoutSettings.getLayoutLineColorGrays());

            // ------------------------- Serientermin hinzufügen ------------------------- 

            AddTerminSerie = isSerie;
            // Single-item list so TorreviaPushSwitch renders a plain on/off toggle. Its initial
            // state reflects whether a series entry was found.
            TorreviaFilterObj serieObj = new TorreviaFilterObj() { Value = "1", IsSelected = AddTerminSerie };
            TorreviaPushSwitch serieSwitch = new TorreviaPushSwitch(AppResourceTexts.lblPushTerminSerie, new List<TorreviaFilterObj> { serieObj }, false, null, null);
            serieSwitch.Toogled += (s, e) =>
            {
                AddTerminSerie = e.Value;
            };
            serieSwitch.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2);
            layout.Children.Add(serieSwitch);
            layout.Children.Add(LayoutSettings.getLayoutLineColorGrays());
            struc.Children.Add(layout);
            // The push switch sits on top, with the lead, time and series rows stacked below it.
            Content = struc;
        }

        /// <summary>
        /// Reports the negation of the error flag; ErrorText is empty after construction.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return !error;
            }
        }

        public string ErrorText
        {
            get
            {
                return errorText;
            }
        }
    }
}
