/*
 * Describes one kiosk playlist entry: a background picture, a hex color, daily time bounds, date
 * bounds with an optional yearly repeat, and a list of jsonKioskTimeline entries. getColor turns
 * the color string into a MAUI Color. isInTime checks the current local clock and date against the
 * bounds. Properties write through SetProperty from jsonDataItem.
 */
using Microsoft.Maui.Graphics;

using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json;

[DataContract]
public class jsonKioskPlaylist : jsonDataItem
{
    public jsonKioskPlaylist()
    {
    }

    private string _hintergrundfoto = string.Empty;

    [DataMember]
    public string? hintergrundfoto
    {
        get => !string.IsNullOrEmpty(_hintergrundfoto) ? _hintergrundfoto : null;
        set => SetProperty(ref _hintergrundfoto, value);
    }

    private string _color = string.Empty;

    [DataMember]
    public string? color
    {
        get => _color;
        set => SetProperty(ref _color, value);
    }

    private DateTime _zeitvon;

    [DataMember]
    public DateTime zeitvon
    {
        get => _zeitvon;
        set => SetProperty(ref _zeitvon, value);
    }

    private DateTime _zeitbis;

    [DataMember]
    public DateTime zeitbis
    {
        get => _zeitbis;
        set => SetProperty(ref _zeitbis, value);
    }

    private DateTime _datumvon;

    [DataMember]
    public DateTime datumvon
    {
        get => _datumvon;
        set => SetProperty(ref _datumvon, value);
    }

    private DateTime _datumbis;

    [DataMember]
    public DateTime datumbis
    {
        get => _datumbis;
        set => SetProperty(ref _datumbis, value);
    }

    private bool _repeatYearly = false;

    [DataMember]
    public bool repeatyearly
    {
        get => _repeatYearly;
        set => SetProperty(ref _repeatYearly, value);
    }

    private List<jsonKioskTimeline>? _timeline;

    [DataMember]
    public List<jsonKioskTimeline>? timeline
    {
        get => _timeline;
        set => SetProperty(ref _timeline, value);
    }

    /// <summary>
    /// Accepts six hex digits as they are, or seven characters with the first one dropped, so
    /// "#1A2B3C" and "1A2B3C" both reach Color.FromHex as "1A2B3C". Null, empty and any other
    /// length yield Colors.Black.
    /// </summary>
    public Microsoft.Maui.Graphics.Color getColor()
    {
        if (!String.IsNullOrEmpty(color))
        {
            if (color.Length == 6)
            {
                return Microsoft.Maui.Graphics.Color.FromHex(color);
            }
            else if (color.Length == 7)
            {
                return Microsoft.Maui.Graphics.Color.FromHex(color.Substring(1));
            }
        }
        return Microsoft.Maui.Graphics.Colors.Black;
    }

    /// <summary>
    /// A daily bound that is DateTime.MinValue, or that falls at midnight local time, counts as
    /// open.
    /// </summary>
    public bool isInTime
    {
        get
        {
            var now = DateTime.Now;
            var ts = new TimeSpan(now.Hour, now.Minute, now.Second);
            // These compare time of day only, truncated to whole seconds. result1 checks the start
            // and result2 the end. result3 holds when zeitvon's full local value is later than
            // zeitbis's.
            var result1 = zeitvon == DateTime.MinValue || zeitvon.ToLocalTime().TimeOfDay == new TimeSpan(0, 0, 0)
                    ? true
                    : new TimeSpan(zeitvon.ToLocalTime().Hour, zeitvon.ToLocalTime().Minute, zeitvon.ToLocalTime().Second) <= ts;
            var result2 = zeitbis == DateTime.MinValue || zeitbis.ToLocalTime().TimeOfDay == new TimeSpan(0, 0, 0)
                    ? true
                    : new TimeSpan(zeitbis.ToLocalTime().Hour, zeitbis.ToLocalTime().Minute, zeitbis.ToLocalTime().Second) >= ts;
            var result3 = zeitvon.ToLocalTime() > zeitbis.ToLocalTime();

            // dateMatch stays true unless the yearly check below runs. Without repeatyearly,
            // datumvon and datumbis are ignored here.
            bool dateMatch = true;

            if (repeatyearly && datumvon != DateTime.MinValue && datumbis != DateTime.MinValue)
            {
                // Today and both bounds are projected onto the year 2000, a leap year, so 29
                // February still builds. If the start lies after the end, the range spans New
                // Year. For example, with 1 Dec to 31 Jan, a current date of 10 Jan moves the
                // start back to 1 Dec 1999, while 15 Dec moves the end forward to 31 Jan 2001.
                var currentDateLocal = new DateTime(2000, now.Month, now.Day, now.Hour, now.Minute, now.Second);
                var yearAgoLocal = new DateTime(2000, datumvon.ToLocalTime().Month, datumvon.ToLocalTime().Day, datumvon.ToLocalTime().Hour, datumvon.ToLocalTime().Minute, datumvon.ToLocalTime().Second);
                var yearTomorrowLocal = new DateTime(2000, datumbis.ToLocalTime().Month, datumbis.ToLocalTime().Day, datumbis.ToLocalTime().Hour, datumbis.ToLocalTime().Minute, datumbis.ToLocalTime().Second);


                if (yearAgoLocal > yearTomorrowLocal)
                {
                    if (currentDateLocal <= yearTomorrowLocal)
                        yearAgoLocal = yearAgoLocal.AddYears(-1);
                    else
                        yearTomorrowLocal = yearTomorrowLocal.AddYears(1);
                }

                if (currentDateLocal < yearAgoLocal || currentDateLocal > yearTomorrowLocal)
                    dateMatch = false;
                else
                    dateMatch = true;
            }

            // The last clause covers windows that cross midnight. With zeitvon 22:00 later than
            // zeitbis 06:00, at 23:00 result1 is true and result2 is false, so only this clause
            // matches.
            return ((zeitvon == DateTime.MinValue && zeitbis == DateTime.MinValue) && dateMatch)
                || (result1 && result2 && dateMatch)
                || ((result1 || result2) && result3 && dateMatch);
        }
    }
}
