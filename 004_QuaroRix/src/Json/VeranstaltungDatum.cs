/*
 * Describes one date range of an event and turns it into display text. dtVon and dtBis convert the
 * two stored values to local time, and all other members work on those local values. isGanztaegig
 * decides whether the range counts as all-day. ToString builds a line with day name and date, then
 * adds a time range or an all-day text. IsList switches between a compact single-line form and a
 * longer form that puts the time on its own line. Day names depend on a language setting that is
 * read on each call.
 */
using System.Runtime.Serialization;
using QuaroRix.Data;
using QuaroRix.Sql;
using System;
using System.Globalization;
using System.Text;

namespace QuaroRix.Json
{
    public class VeranstaltungDatum
    {
        public string UntilEndOfDayFormatString { get; set; }
        public string AllDayLongFormatString { get; set; }

        private bool _ShowTimeToString = true;
        public bool ShowTimeToString
        {
            get { return _ShowTimeToString; }
            set { _ShowTimeToString = value; }
        }

        private DateTime _datumvon;
        [DataMember]
        public DateTime datumvon
        {
            get { return _datumvon; }
            set { _datumvon = value; }
        }

        private DateTime _datumbis;
        [DataMember]
        public DateTime datumbis
        {
            get { return _datumbis; }
            set { _datumbis = value; }
        }

        public DateTime dtVon
        {
            // ToLocalTime treats a value of Unspecified kind as UTC and leaves a Local value
            // unchanged, so the result depends on the Kind the stored value carries.
            get { return datumvon.ToLocalTime(); }
        }

        public DateTime dtBis
        {
            get { return datumbis.ToLocalTime(); }
        }

        public bool isGanztaegig
        {
            get
            {
                TimeSpan b = dtBis.Subtract(dtVon);
                // Taking the span modulo one day also catches multi-day ranges. From 00:00 to
                // 23:59 two days later is 2*86400+86340 seconds, remainder 86340, so it counts as
                // all-day. Exactly 24 hours matches too, but 48 hours leaves remainder 0 and does
                // not. Only the hour and minute of the start are checked.
                if (b.TotalSeconds % 86400 == 86340 || b.TotalSeconds % 86400 == 86399 || b.TotalHours == 24)
                {
                    if (dtVon.Hour == 0 && dtVon.Minute == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool IsList { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append((IsList ? TextDay(dtVon) + "." : TextDayLong(dtVon)) + " " + dtVon.ToString("dd.MM.yyyy"));
            // The end date is added only when the range spans at least 24 hours, so a single-day
            // range shows one date.
            if (dtBis.Subtract(dtVon).TotalHours >= 24)
            {
                sb.AppendFormat(" - {0}", (IsList ? TextDay(dtBis) + "." : TextDayLong(dtBis)) + " " + dtBis.ToString("dd.MM.yyyy"));
            }

            if (ShowTimeToString)
            {
                if (!isGanztaegig)
                {
                    if (!IsList)
                    {
                        sb.AppendFormat("{0}", "\r\n");
                    }

                    // When the end is exactly 23:59:59, the supplied format gets the start time as
                    // {0}. In the non-list form, leading and trailing commas and spaces are
                    // trimmed, since the text follows a line break there instead of the date.
                    if (!string.IsNullOrEmpty(UntilEndOfDayFormatString) && dtBis.Hour == 23 && dtBis.Minute == 59 && dtBis.Second == 59)
                    {
                        sb.AppendFormat(IsList == false ? UntilEndOfDayFormatString.Trim(new char[] { ',', ' ' }) : UntilEndOfDayFormatString, dtVon.ToString("HH:mm"));
                    }
                    else
                    {
                        // Example: 09:00 to 17:30 appends " 09:00 - 17:30" in list form and "09:00
                        // - 17:30" after the line break otherwise.
                        sb.AppendFormat((IsList == false ? "" : " ") + "{0} - {1}", dtVon.ToString("HH:mm"), dtBis.ToString("HH:mm"));
                    }
                }
                else if (!string.IsNullOrEmpty(AllDayLongFormatString))
                {
                    if (!IsList)
                    {
                        sb.AppendFormat("{0}", "\r\n");
                    }

                    // The all-day text is passed as an argument, not used as the format, so braces
                    // in it appear literally.
                    sb.AppendFormat("{0}", IsList == false ? AllDayLongFormatString.Trim(new char[] { ',', ' ' }) : AllDayLongFormatString);

                }
            }


            return sb.ToString();
        }

        private string TextDayLong(DateTime dt)
        {
            // Each call reads the setting anew; 3 selects Italian and any other value gives
            // German.
            int language = SqlDatabase.getSetting(0, userSetting.SettingType.Language, -1);
            switch (language)
            {
                case 3: // Italian
                    {
                        var t = dt.ToString("dddd", new CultureInfo("it-IT"));
                        // Upper-cases the first letter and lower-cases the rest of the Italian day
                        // name.
                        return char.ToUpper(t[0]) + t.Substring(1).ToLower();
                    }
                default: // de
                    return dt.ToString("dddd", new CultureInfo("de-DE"));
            }
        }

        private string TextDay(DateTime dt)
        {
            int language = SqlDatabase.getSetting(0, userSetting.SettingType.Language, -1);
            switch (language)
            {
                case 3: // Italian
                    {
                        var t = dt.ToString("ddd", new CultureInfo("it-IT"));
                        return char.ToUpper(t[0]) + t.Substring(1).ToLower();
                    }
                default: // de
                    return dt.ToString("ddd", new CultureInfo("de-DE"));
            }
        }

        public string TimeString()
        {
            // With an end of 23:59:59 or 00:00:00, only the start time is returned, or an empty
            // string when the start is also 00:00:00. Otherwise both times are returned, each in
            // the current culture's short time format.
            if (dtBis.TimeOfDay.TotalSeconds == 86399 || dtBis.TimeOfDay.TotalSeconds == 0)
            {
                if (dtVon.TimeOfDay.TotalSeconds != 0)
                {
                    return dtVon.ToShortTimeString();
                }
            }
            else
            {
                return dtVon.ToShortTimeString() + " - " + dtBis.ToShortTimeString();
            }

            return "";

        }
    }
}
