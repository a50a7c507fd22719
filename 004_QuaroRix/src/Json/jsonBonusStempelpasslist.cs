/*
 * Carries the data-contract fields of one jsonBonusStempelpasslist entry plus client-side display
 * state, on top of the identity fields inherited from jsonDataItem. Every setter goes through the
 * inherited SetProperty, so values assigned by a deserializer and values assigned by app code take
 * the same path. Only members marked [DataMember] belong to the serialized contract.
 * GelbeseiteName through BonusAreaColor carry no such attribute, so a serializer honouring the
 * contract attributes neither reads nor writes them, and they hold whatever the app assigns.
 * Progress has no backing field and is worked out from anzahlgesammelt and anzahlstempel on every
 * read.
 */
using Microsoft.Maui.Graphics;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonBonusStempelpasslist : jsonDataItem
    {
        /// <summary>
        /// String fields with an initializer start as string.Empty, so a freshly built object
        /// returns "" from them. _p, _GelbeseiteName and _Distance have no initializer and start
        /// null, as do both lists.
        /// </summary>
        private string _bez = string.Empty;
        [DataMember] public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        /// <summary>
        /// datum, gueltigBis and gueltigAb are stored and returned exactly as assigned, with no
        /// time-zone conversion. This differs from datum in jsonBonusWalletBeleg and
        /// jsonBonusWalletCoupon.
        /// </summary>
        private DateTime _datum;
        [DataMember] public DateTime datum
        {
            get { return _datum; }
            set { SetProperty(ref _datum, value); }
        }

        private DateTime _gueltigBis;
        [DataMember] public DateTime gueltigBis
        {
            get { return _gueltigBis; }
            set { SetProperty(ref _gueltigBis, value); }
        }

        private DateTime _gueltigAb;
        [DataMember] public DateTime gueltigAb
        {
            get { return _gueltigAb; }
            set { SetProperty(ref _gueltigAb, value); }
        }

        private string _text = string.Empty;
        [DataMember] public string text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        private string _vorschautext = string.Empty;
        [DataMember] public string vorschautext
        {
            get { return _vorschautext; }
            set { SetProperty(ref _vorschautext, value); }
        }

        private string _disclaimer = string.Empty;
        [DataMember] public string disclaimer
        {
            get { return _disclaimer; }
            set { SetProperty(ref _disclaimer, value); }
        }

        /// <summary>
        /// anzahlstempel is the divisor and anzahlgesammelt the dividend in Progress;
        /// anzahlprobenutzer takes no part in it.
        /// </summary>
        private int _anzahlstempel;
        [DataMember] public int anzahlstempel
        {
            get { return _anzahlstempel; }
            set { SetProperty(ref _anzahlstempel, value); }
        }

        private int _anzahlprobenutzer;
        [DataMember] public int anzahlprobenutzer
        {
            get { return _anzahlprobenutzer; }
            set { SetProperty(ref _anzahlprobenutzer, value); }
        }

        private int _anzahlgesammelt;
        [DataMember] public int anzahlgesammelt
        {
            get { return _anzahlgesammelt; }
            set { SetProperty(ref _anzahlgesammelt, value); }
        }

        /// <summary>
        /// Both lists pass through SetProperty only when a whole list is assigned; adding to or
        /// removing from the existing list in place bypasses the setter.
        /// </summary>
        private List<jsonGelbeSeiteListItem> _gslist;
        [DataMember] public List<jsonGelbeSeiteListItem> gslist
        {
            get { return _gslist; }
            set {  SetProperty(ref _gslist, value); }
        }

        private List<jsonFotogalerieListItem> _fotos;
        [DataMember] public List<jsonFotogalerieListItem> fotos
        {
            get { return _fotos; }
            set { SetProperty(ref _fotos, value); }
        }

        private string _mapicon = string.Empty;
        [DataMember] public string mapicon
        {
            get { return _mapicon; }
            set { SetProperty(ref _mapicon, value); }
        }
        private string _mapicondesc = string.Empty;
        [DataMember] public string mapicondesc
        {
            get { return _mapicondesc; }
            set { SetProperty(ref _mapicondesc, value); }
        }

        private bool _canBenutzerCashStempelpass;
        [DataMember] public bool canBenutzerCashStempelpass
        {
            get { return _canBenutzerCashStempelpass; }
            set { SetProperty(ref _canBenutzerCashStempelpass, value); }
        }

        private bool _canBenutzerInsertStempelpass;
        [DataMember] public bool canBenutzerInsertStempelpass
        {
            get { return _canBenutzerInsertStempelpass; }
            set { SetProperty(ref _canBenutzerInsertStempelpass, value); }
        }

        private int _qrcodeonr;
        [DataMember] public int qrcodeonr
        {
            get { return _qrcodeonr; }
            set { SetProperty(ref _qrcodeonr, value); }
        }

        private int _imgw;
        [DataMember] public int imgw
        {
            get { return _imgw; }
            set { SetProperty(ref _imgw, value); }
        }

        private int _imgh;
        [DataMember] public int imgh
        {
            get { return _imgh; }
            set { SetProperty(ref _imgh, value); }
        }

        private string _p;
        [DataMember] public string p
        {
            get { return _p; }
            set { SetProperty(ref _p, value); }
        }

        /// <summary>
        /// From here to BonusAreaColor no member carries [DataMember], so these values live only on
        /// the client object and are not round-tripped through the data contract.
        /// </summary>
        private string _GelbeseiteName;
        public string GelbeseiteName
        {
            get { return _GelbeseiteName; }
            set { SetProperty(ref _GelbeseiteName, value); }
        }

        private int _GelbeseiteOnr;
        public int GelbeseiteOnr
        {
            get { return _GelbeseiteOnr; }
            set { SetProperty(ref _GelbeseiteOnr, value); }
        }

        private int _GelbeseiteOnrGnr;
        public int GelbeseiteOnrGnr
        {
            get { return _GelbeseiteOnrGnr; }
            set { SetProperty(ref _GelbeseiteOnrGnr, value); }
        }

        private bool _IsFavorit = false;
        public bool IsFavorit
        {
            get { return _IsFavorit; }
            set { SetProperty(ref _IsFavorit, value); }
        }

        private bool _IsGelbeseiteFavorit = false;
        public bool IsGelbeseiteFavorit
        {
            get { return _IsGelbeseiteFavorit; }
            set { SetProperty(ref _IsGelbeseiteFavorit, value); }
        }

        private bool _IsStempelAktiv = false;
        public bool IsStempelAktiv
        {
            get { return _IsStempelAktiv; }
            set { SetProperty(ref _IsStempelAktiv, value); }
        }

        private string _Distance;
        public string Distance
        {
            get { return _Distance; }
            set { SetProperty(ref _Distance, value); }
        }

        /// <summary>
        /// Color is the Microsoft.Maui.Graphics class imported at the top; the field is null until
        /// a value is assigned.
        /// </summary>
        private Color _BonusAreaColor;
        public Color BonusAreaColor
        {
            get { return _BonusAreaColor; }
            set { SetProperty(ref _BonusAreaColor, value); }
        }

        /// <summary>
        /// Ratio in the range 0 to 1 for non-negative counts. For example, 4 collected of 10 gives
        /// 0.4; 12 of 10 gives 1.2, which is capped to 1; and an anzahlstempel of 0 gives 1.
        /// </summary>
        public double Progress
        {
            get
            {
                double progress = 0;
                // The positive check keeps the division off a zero divisor; a negative
                // anzahlstempel skips it and leaves progress at 0.
                if (anzahlstempel > 0)
                    progress = (double)anzahlgesammelt / (double)anzahlstempel;

                // Caps any overshoot at 1 and maps an anzahlstempel of 0 to 1 instead of the 0
                // left by the skipped division.
                if (progress > 1 || anzahlstempel == 0)
                    progress = 1;

                return progress;
            }
        }
    }
}
