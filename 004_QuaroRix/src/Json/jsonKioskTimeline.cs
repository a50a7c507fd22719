/*
 * Describes one kiosk timeline entry with a layout type, a duration, a daily time window and a
 * list of jsonKioskTimelineItem entries. Properties write through SetProperty from jsonDataItem,
 * and isInTime tests the window against the current local clock.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json;

[DataContract]
public class jsonKioskTimeline : jsonDataItem
{
    public jsonKioskTimeline()
    {
    }

    private int _layouttypid = 0;

    [DataMember]
    public int layouttypid
    {
        get => _layouttypid;
        set => SetProperty(ref _layouttypid, value);
    }

    private int _duration = 0;

    [DataMember]
    public int duration
    {
        get => _duration;
        set => SetProperty(ref _duration, value);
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

    private List<jsonKioskTimelineItem>? _timelineitem;

    [DataMember]
    public List<jsonKioskTimelineItem>? timelineitem
    {
        get => _timelineitem;
        set => SetProperty(ref _timelineitem, value);
    }

    /// <summary>
    /// Uses the same daily-window test as jsonKioskPlaylist.isInTime, but with no date range. It
    /// returns true when both bounds are unset or both are satisfied. When only one bound is
    /// satisfied, it returns true only if zeitvon's full local value is later than zeitbis's; this
    /// is how a window such as 22:00 to 06:00 accepts both 23:00 and 03:00.
    /// </summary>
    public bool isInTime
    {
        get
        {
            var now = DateTime.Now;
            // ts drops milliseconds, so a bound of 17:00:00 already matches at 17:00:00.500.
            var ts = new TimeSpan(now.Hour, now.Minute, now.Second);
            var result1 = zeitvon == DateTime.MinValue || zeitvon.ToLocalTime().TimeOfDay == new TimeSpan(0, 0, 0)
                    ? true
                    : new TimeSpan(zeitvon.ToLocalTime().Hour, zeitvon.ToLocalTime().Minute, zeitvon.ToLocalTime().Second) <= ts;
            var result2 = zeitbis == DateTime.MinValue || zeitbis.ToLocalTime().TimeOfDay == new TimeSpan(0, 0, 0)
                    ? true
                    : new TimeSpan(zeitbis.ToLocalTime().Hour, zeitbis.ToLocalTime().Minute, zeitbis.ToLocalTime().Second) >= ts;
            var result3 = zeitvon.ToLocalTime() > zeitbis.ToLocalTime();
            if (zeitvon == DateTime.MinValue && zeitbis == DateTime.MinValue)
            {
                return true;
            }
            else if (result1 && result2)
            {
                return true;
            }
            else if ((result1 || result2) && result3)
            {
                return true;
            }
            return false;
        }
    }
}
