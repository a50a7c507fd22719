/*
 * Holds one wallet coupon with serialized fields plus client-side state, and derives a Progress
 * ratio from the coupon's punkte and the client-set UserPunkte. Here punkte is an int, where
 * jsonBonusWalletBeleg uses decimal. IsFavorit, UserPunkte, IsCouponAktiv and BonusAreaColor have
 * no [DataMember], so they stay outside the serialized contract. Because Progress reads
 * UserPunkte, it reflects the user only after that value is assigned.
 */
using Microsoft.Maui.Graphics;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonBonusWalletCoupon : jsonDataItem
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
                // Uses the same conversion as jsonBonusWalletBeleg: MinValue stays as the unset
                // value, and every other value goes through ToLocalTime. dtBeginnDate returns this
                // converted result.
                if (_datum != DateTime.MinValue)
                    return _datum.ToLocalTime();

                return DateTime.MinValue;
            }
            set { SetProperty(ref _datum, value); }
        }

        private int _punkte;
        [DataMember] public int punkte
        {
            get { return _punkte; }
            set { SetProperty(ref _punkte, value); }
        }

        public DateTime dtBeginnDate
        {
            get { return datum; }
        }

        /// <summary>
        /// Unlike datum, gueltigBis is returned exactly as stored, with no local-time conversion.
        /// </summary>
        private DateTime _gueltigBis;
        [DataMember] public DateTime gueltigBis
        {
            get { return _gueltigBis; }
            set { SetProperty(ref _gueltigBis, value); }
        }

        private int _anzahl;
        [DataMember] public int anzahl
        {
            get { return _anzahl; }
            set { SetProperty(ref _anzahl, value); }
        }

        private int _anzahlprobenutzer;
        [DataMember] public int anzahlprobenutzer
        {
            get { return _anzahlprobenutzer; }
            set { SetProperty(ref _anzahlprobenutzer, value); }
        }

        private int _anzahleingeloest;
        [DataMember] public int anzahleingeloest
        {
            get { return _anzahleingeloest; }
            set { SetProperty(ref _anzahleingeloest, value); }
        }

        private string _gsbez = string.Empty;
        [DataMember] public string gsbez
        {
            get { return _gsbez; }
            set { SetProperty(ref _gsbez, value); }
        }

        private bool _IsFavorit = false;
        public bool IsFavorit
        {
            get { return _IsFavorit; }
            set { SetProperty(ref _IsFavorit, value); }
        }

        private int _UserPunkte = 0;
        public int UserPunkte
        {
            get { return _UserPunkte; }
            set { SetProperty(ref _UserPunkte, value); }
        }

        private bool _IsCouponAktiv = false;
        public bool IsCouponAktiv
        {
            get { return _IsCouponAktiv; }
            set { SetProperty(ref _IsCouponAktiv, value); }
        }

        private Color _BonusAreaColor;
        public Color BonusAreaColor
        {
            get { return _BonusAreaColor; }
            set { SetProperty(ref _BonusAreaColor, value); }
        }

        /// <summary>
        /// For example, punkte 500 with UserPunkte 200 gives 0.4, and UserPunkte 650 gives 1.3,
        /// which is capped to 1. A punkte of 0 gives 1, and a negative punkte skips the division
        /// and leaves 0.
        /// </summary>
        public double Progress
        {
            get
            {
                double progress = 0;
                if (punkte > 0)
                    progress = (double)UserPunkte / (double)punkte;

                if (progress > 1 || punkte == 0)
                    progress = 1;

                return progress;
            }
        }
    }
}
