/*
 * Holds one walletbeleg entry with a bez, a decimal punkte and a datum that is returned in local
 * time.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonBonusWalletBeleg : jsonDataItem
    {
        private string _bez = string.Empty;
        [DataMember] public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        private DateTime _datum;
        [DataMember] public DateTime datum
        {
            get
            {
                // DateTime.MinValue passes through unconverted as the unset value. Any other value
                // goes through ToLocalTime, which treats Utc and Unspecified kinds as UTC, so a
                // stored 12:00 reads back as 14:00 on a UTC+2 device.
                if (_datum != DateTime.MinValue)
                    return _datum.ToLocalTime();

                return DateTime.MinValue;
            }
            set { SetProperty(ref _datum, value); }
        }

        private decimal _punkte;
        [DataMember] public decimal punkte
        {
            get { return _punkte; }
            set { SetProperty(ref _punkte, value); }
        }

        /// <summary>
        /// Read-only alias that returns the already converted datum.
        /// </summary>
        public DateTime dtBeginnDate
        {
            get { return datum; }
        }
    }
}
