/*
 * Holds a datumvon/datumbis DateTime pair and derives from them whether the span is one full day
 * starting at midnight.
 */
using System;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    public class jsonDateTimeVonBis
    {

        private DateTime _datumvon;
        private DateTime _datumbis;

        [DataMember]
        public DateTime datumvon
        {
            get { return _datumvon; }
            set
            {
                _datumvon = value;
            }
        }
        [DataMember]
        public DateTime datumbis
        {
            get { return _datumbis; }
            set
            {
                _datumbis = value;
            }
        }

        public bool isGanztaegig
        {
            get
            {
                // True needs a span of exactly 86399 s (00:00 to 23:59:59) or exactly 24 h, plus a
                // start at hour 0 and minute 0; a start of 00:00:30 still passes, while a span of
                // 86399.5 s fails both checks.
                if (datumbis.Subtract(datumvon).TotalSeconds == 86399 || (datumbis.Subtract(datumvon).TotalHours == 24))
                {
                    if (datumvon.Hour == 0 && datumvon.Minute == 0)
                    {
                        return true;
                    }
                }
                return false;

            }
        }
    }
}
