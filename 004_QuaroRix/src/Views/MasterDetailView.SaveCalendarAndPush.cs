/*
 * Builds the bottom-sheet dialogs for saving an event to the device calendar and for switching its
 * push reminders, and holds small view helpers for weekday text, clipboard copy, row arrows,
 * scroll-view placement and the event date block. Each dialog puts its controls in a
 * VerticalStackLayout and a one-cell Grid holding a save button, then raises OnSwitchContent with
 * a LoadBottomFilterSheetEventArgs to show them. The save handlers read state that the controls'
 * closures captured. They then raise OnSwitchContent again, first with an empty sheet argument and
 * then with ActionLoadEventArgs carrying the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FFImageLoading.Work;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
namespace QuaroRix.Views
{
    public abstract partial class MasterDetailView : ViewContainer
    {
        public void SaveCalendar(CalendarData calendarData)
        {
            // Set on the caller's object before the permission check, so the passed data carries
            // -15 even when no sheet is shown.
            calendarData.RemindTimeMinutes = -15;
            if (App.CheckPermission(new App.AppPermission[] { App.AppPermission.CalendarRead }, true, null))
            {
                // Calendars come as key/value pairs, with the key as the stored value and the
                // value as the shown text; when none are returned, the sheet offers only the
                // series choice.
                var calendar = App.GetUserCalender.Invoke();
                List<TorreviaFilterObj> calendars = null;
                TorreviaFilterCombo calenderTyp = null;
                if (calendar != null && calendar.Any())
                {
                    calendars = new List<TorreviaFilterObj>();
                    // The stored key, defaulting to "", preselects the matching calendar.
                    var userCalenderValue = SqlDatabase.getSetting<string>(0, userSetting.SettingType.UserCalender, "");
                    foreach (var cal in calendar)
                    {
                        calendars.Add(new TorreviaFilterObj()
                        {
                            Value = cal.Key,
                            Text = cal.Value,
                            IsSelected = cal.Key == userCalenderValue
                        });
                    }
                    // The list cannot be empty here because calendar.Any() was checked, so
                    // FirstOrDefault always returns an entry to select.
                    if (!calendars.Any(a => a.IsSelected))
                    {
                        calendars.FirstOrDefault().IsSelected = true;
                    }
                    calenderTyp = new TorreviaFilterCombo(AppResourceTexts.lblCalendar, calendars);
                    calenderTyp.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
                    // The chosen calendar key is written to settings as soon as the selection
                    // changes, before save is tapped.
                    calenderTyp.SelectionChanged += (s, e) =>
                    {
                        var _Value = (string)calenderTyp.SelectedItem.Value;
                        SqlDatabase.setSetting<string>(0, userSetting.SettingType.UserCalender, _Value);
                    };
                }
                var slFilter = new VerticalStackLayout();
                // Captured by the series combo's handler and by the save handler, so the value in
                // effect at tap time is the last selection.
                var addTerminSerie = false;
                var terminSeries = new List<TorreviaFilterObj>();
                // Value 0 means this event only; the handler treats any nonzero value, here 1, as
                // the whole series.
                terminSeries.Add(new TorreviaFilterObj() { Value = 0, Text = AppResourceTexts.lblThisEvent, IsSelected = true });
                terminSeries.Add(new TorreviaFilterObj() { Value = 1, Text = AppResourceTexts.lblTerminserie });
                var terminSerie = new TorreviaFilterCombo(AppResourceTexts.lblTerminOrTermine, terminSeries);
                terminSerie.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
                terminSerie.SelectionChanged += (s, e) =>
                {
                    var _Value = (int)terminSerie.SelectedItem.Value;
                    addTerminSerie = (_Value != 0);
                };
                terminSerie.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
                slFilter.Children.Add(terminSerie);
                slFilter.Children.Add(LayoutSettings.getLayoutLineColorGrays());
                if (calenderTyp != null)
                {
                    // A parent of type VerticalStackLayout has all of its children cleared, which
                    // takes the combo out of it before it is added to slFilter.
                    if (calenderTyp.Parent != null && calenderTyp.Parent.GetType() == typeof(VerticalStackLayout))
                    {
                        ((VerticalStackLayout)calenderTyp.Parent).Children.Clear();
                    }
                    calenderTyp.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
                    slFilter.Children.Add(calenderTyp);
                    slFilter.Children.Add(LayoutSettings.getLayoutLineColorGrays());
                }
                var slTopButton = new Grid()
                {
                    ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition(){Width = GridLength.Star}
                    },
                    RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition(){Height = GridLength.Star}
                    },
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                };
                var torreviaIconButton = new TorreviaIconButton(AppResourceTexts.lblSpeichern);
                torreviaIconButton.Tapped += (s, e) =>
                {
                    // Works on a copy so that tapping save leaves the caller's calendarData
                    // unchanged apart from the -15 set earlier.
                    var doCalendarData = new CalendarData();
                    doCalendarData.Titel = calendarData.Titel;
                    doCalendarData.Beschreibung = calendarData.Beschreibung;
                    doCalendarData.Ort = calendarData.Ort;
                    doCalendarData.RemindTimeMinutes = calendarData.RemindTimeMinutes;
                    doCalendarData.SelectedDatum = calendarData.SelectedDatum;
                    doCalendarData.ItemData = calendarData.ItemData;
                    doCalendarData.Daten = (new List<VeranstaltungDatum>() { doCalendarData.SelectedDatum }).ToArray();
                    // Without source dates the copy keeps the default reminder and the single
                    // selected date.
                    if (calendarData.Daten != null && calendarData.Daten.Any())
                    {
                        var selectedDate = calendarData.SelectedDatum;
                        // A start of exactly 00:00 moves the reminder to -360 minutes, six hours
                        // ahead. For example, 00:00 gives -360 and 00:30 keeps -15.
                        if (selectedDate.dtVon.Hour == 0)
                        {
                            if (selectedDate.dtVon.Minute == 0)
                            {
                                doCalendarData.RemindTimeMinutes = 360 * -1;
                            }
                        }
                        if (!addTerminSerie)
                        {
                            doCalendarData.Daten = (new List<VeranstaltungDatum>() { doCalendarData.SelectedDatum }).ToArray();
                        }
                        else
                        {
                            // Series mode passes the source's whole Daten array, not a copy of it.
                            doCalendarData.Daten = calendarData.Daten;
                        }
                    }
                    // The empty sheet argument is raised before the calendar action, which carries
                    // the prepared copy.
                    OnSwitchContent(s, new LoadBottomFilterSheetEventArgs());
                    OnSwitchContent(this, new ActionLoadEventArgs()
                    {
                        TypeOfAction = ActionType.Calender,
                        ActionValue = doCalendarData
                    });
                };
                slTopButton.Add(torreviaIconButton, 0, 0);
                // Height is 8 plus the button's vertical padding, twice the inner button spacing
                // and the icon label font size. For example, padding 16, spacing 10 and font 16
                // give 8+16+20+16 = 60.
                slTopButton.HeightRequest = 8 + torreviaIconButton.Padding.VerticalThickness + 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom) + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize;
                // Raised with a null sender. The title, filter content and save button fill the
                // sheet.
                OnSwitchContent(null, new LoadBottomFilterSheetEventArgs()
                {
                    Meldung = AppResourceTexts.lblCalendar,
                    Content = slFilter,
                    BottomContent = slTopButton,
                });
            }
        }
        public void SavePush(CalendarData calendarData)
        {
            var slFilter = new VerticalStackLayout();
            // The push view holds the captured calendarData and exposes the enabled flag, the
            // series flag and two tags that the save handler reads.
            var appPushes = new TorreviaPushView(AppResourceTexts.lblBenachrichtigungAktivieren, calendarData);
            appPushes.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
            slFilter.Children.Add(appPushes);
            var slTopButton = new Grid()
            {
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition(){Width = GridLength.Star}
                },
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(){Height = GridLength.Star}
                },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
            };
            var torreviaIconButton = new TorreviaIconButton(AppResourceTexts.lblSpeichern);
            torreviaIconButton.Tapped += (s, e) =>
            {
                OnSwitchContent(s, new LoadBottomFilterSheetEventArgs());
                // Two actions are always sent. If push is enabled without series, PushTag is added
                // and PushTagSerie deleted. If enabled with series, the reverse happens. If
                // disabled, both are deleted.
                OnSwitchContent(s, new ActionLoadEventArgs()
                {
                    ActionValue = appPushes.PushTag,
                    TypeOfAction = ((appPushes.PushEnabled && !appPushes.AddTerminSerie) ? ActionType.PushTagAdd : ActionType.PushTagDel)
                });
                OnSwitchContent(s, new ActionLoadEventArgs()
                {
                    ActionValue = appPushes.PushTagSerie,
                    TypeOfAction = ((appPushes.PushEnabled && appPushes.AddTerminSerie) ? ActionType.PushTagAdd : ActionType.PushTagDel)
                });
            };
            slTopButton.Add(torreviaIconButton, 0, 0);
            slTopButton.HeightRequest = 8 + torreviaIconButton.Padding.VerticalThickness + 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom) + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize;
            OnSwitchContent(null, new LoadBottomFilterSheetEventArgs()
            {
                Meldung = AppResourceTexts.lblReminder,
                Content = slFilter,
                BottomContent = slTopButton,
            });
        }
        public event SwitchBonusFlashDelegate SwitchBonusFlash;
        /// <summary>
        /// Raises SwitchBonusFlash only when it has subscribers, which avoids a null invocation.
        /// </summary>
        protected void OnSwitchBonusFlash(object sender, EventArgs e)
        {
            if (SwitchBonusFlash != null)
            {
                SwitchBonusFlash(sender, e);
            }
        }
        /// <summary>
        /// Takes 1..7 as Sunday..Saturday; AddCalendarBlock passes DayOfWeek+1, so Wednesday (3)
        /// becomes 4 and returns lblMittwoch. Any other number returns "".
        /// </summary>
        protected string TextDayLong(int DayNr)
        {
            switch (DayNr)
            {
                case 1:
                    return AppResourceTexts.lblSonntag;
                case 2:
                    return AppResourceTexts.lblMontag;
                case 3:
                    return AppResourceTexts.lblDienstag;
                case 4:
                    return AppResourceTexts.lblMittwoch;
                case 5:
                    return AppResourceTexts.lblDonnerstag;
                case 6:
                    return AppResourceTexts.lblFreitag;
                case 7:
                    return AppResourceTexts.lblSamstag;
                default:
                    return "";
            }
        }

        public override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }
        /// <summary>
        /// SetTextAsync is not awaited, so the confirmation sheet is raised without waiting for the
        /// copy to finish.
        /// </summary>
        public void CopyToClipboard(string textToCopy, string message = null)
        {
            Clipboard.SetTextAsync(textToCopy);
            OnSwitchContent(null, new LoadBottomInfoSheetEventArgs()
            {
                Meldung = (string.IsNullOrWhiteSpace(message) ? AppResourceTexts.lblBonusCopyClipboardText : message),
                FAMeldungIcon = FontAwesome.FACheckCircle,
                AutoHide = true,
                EStatus = LoadBottomInfoSheetEventArgs.Status.Green
            });
        }
        protected void AddArrowToList(Grid itemRow)
        {
            // A new Auto-width column is appended, and the chevron goes into that last column at
            // row 0.
            itemRow.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            var titleIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);
            titleIcon.Text = FontAwesome.FAChevronRight;
            titleIcon.VerticalOptions = LayoutOptions.Center;
            titleIcon.HorizontalOptions = LayoutOptions.End;
            titleIcon.VerticalTextAlignment = TextAlignment.Center;
            titleIcon.HorizontalTextAlignment = TextAlignment.End;
            // The chevron is kept out of the accessibility tree.
            AutomationProperties.SetIsInAccessibleTree((BindableObject)titleIcon, false);
            itemRow.Add(titleIcon, itemRow.ColumnDefinitions.Count - 1, 0);
        }

        private void AddScrollView()
        {
            // The checks compare exact runtime types, so a subclass of one of these five views
            // still gets the scroll view.
            if (GetType() != typeof(htmlDetailView) && 
                GetType() != typeof(PdfDetailView) && 
                GetType() != typeof(muellkalenderIntroDetailView) &&
                GetType() != typeof(IntroStartView) && 
                GetType() != typeof(copilotChatDetailView))
            {
                slMain.Children.Add(scrollView);
            }
        }
        /// <summary>
        /// Adds nothing when selectedDate is null; Dates must not be null because its Count is
        /// read.
        /// </summary>
        protected void AddCalendarBlock(VeranstaltungDatum selectedDate, List<VeranstaltungDatum> Dates, bool ShowTime, itemBase itemData)
        {
            var smallestDateFromDateIs = selectedDate;

            if (smallestDateFromDateIs != null)
            {
                // Gives a title such as "weekday, 24.12.2024", where the weekday comes from
                // TextDayLong.
                string title = (string.Format("{0}" + ", {1}", TextDayLong((int)smallestDateFromDateIs.dtVon.DayOfWeek + 1), smallestDateFromDateIs.dtVon.ToString("dd.MM.yyyy")));
                string day = "";
                string otherDates = "";
                if (ShowTime)
                {
                    if (smallestDateFromDateIs.isGanztaegig)
                    {
                        // Leading commas and spaces are trimmed from the all-day label so that it
                        // can stand alone.
                        day = AppResourceTexts.lblAllDay.TrimStart(',', ' ');
                    }
                    else
                    {
                        // An end time of 23:59:59 counts as open-ended, so only the start time
                        // goes into the lblTimeFrom format; otherwise the text is "HH:mm - HH:mm".
                        if (smallestDateFromDateIs.dtBis.Hour == 23 && smallestDateFromDateIs.dtBis.Minute == 59 && smallestDateFromDateIs.dtBis.Second == 59)
                        {
                            day = string.Format(AppResourceTexts.lblTimeFrom.TrimStart(',', ' '), smallestDateFromDateIs.dtVon.ToString("HH:mm"));
                        }
                        else
                        {
                            day = string.Format(AppResourceTexts.lblTimeFrom.TrimStart(',', ' '), string.Format("{0} - {1}", smallestDateFromDateIs.dtVon.ToString("HH:mm"), smallestDateFromDateIs.dtBis.ToString("HH:mm")));
                        }
                    }
                }
                if (Dates.Count > 1)
                {
                    // The count excludes one date and picks singular or plural. Three dates give
                    // "2 " plus lblFurtherTermine, and two dates give "1 " plus lblFurtherTermin.
                    otherDates = (Dates.Count - 1).ToString() + " " + ((Dates.Count - 1) > 1 ? AppResourceTexts.lblFurtherTermine : AppResourceTexts.lblFurtherTermin);
                }
                var torreviaIconDetailtem = new TorreviaIconDetailtem(FontAwesome.FACalendar, title, true, day, otherDates);
                torreviaIconDetailtem.Tapped += (s, e) =>
                {
                    // A tap opens the generic view on kalenderTermine, passing itemData as the
                    // sender item.
                    OnSwitchContent(s, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.kalenderTermine, SenderItem = itemData });
                };
                addContainer(ContainerType.Content, torreviaIconDetailtem);
            }
        }
    }
}
