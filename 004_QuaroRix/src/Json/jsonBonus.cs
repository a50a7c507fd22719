/*
 * Defines three data-contract list entries, jsonBonusCouponlist, jsonBonusGewinnspiellist and
 * jsonBonusPraemienlist, which share bez, validity dates, text, disclaimer, punkte and fotos. Each
 * mixes DataMember properties, filled from serialized data, with unmarked properties the client
 * sets, such as favourite flags, UserPunkte, Distance and a color. Most settable properties write
 * through SetProperty from jsonDataItem. Progress turns punkte and either UserPunkte or
 * anzahlnaechstelos into a fraction capped at 1, checking punkte before it divides.
 * jsonBonusPraemienlist also overrides getOrtFilter with a cached, trimmed GelbeseiteOrt.
 */
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;

namespace QuaroRix.Json
{
    /// <summary>
    /// One coupon entry: the DataMember block carries the serialized fields, and the unmarked
    /// properties after p carry values the client fills in for display.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class jsonBonusCouponlist : jsonDataItem
    {
        private string _bez = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        /// <summary>
        /// The DateTime members have no initializer, so an instance that was never filled holds
        /// DateTime.MinValue in datum, gueltigAb and gueltigBis.
        /// </summary>
        private DateTime _datum;
        [System.Runtime.Serialization.DataMember]
        public DateTime datum
        {
            get { return _datum; }
            set { SetProperty(ref _datum, value); }
        }

        private DateTime _gueltigBis;
        [System.Runtime.Serialization.DataMember]
        public DateTime gueltigBis
        {
            get { return _gueltigBis; }
            set { SetProperty(ref _gueltigBis, value); }
        }

        private DateTime _gueltigAb;
        [System.Runtime.Serialization.DataMember]
        public DateTime gueltigAb
        {
            get { return _gueltigAb; }
            set { SetProperty(ref _gueltigAb, value); }
        }

        private string _text = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        private string _vorschautext = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string vorschautext
        {
            get { return _vorschautext; }
            set { SetProperty(ref _vorschautext, value); }
        }

        private string _disclaimer = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string disclaimer
        {
            get { return _disclaimer; }
            set { SetProperty(ref _disclaimer, value); }
        }

        /// <summary>
        /// Denominator for Progress, which truncates it to int first, so a punkte of 99.9 acts as
        /// 99.
        /// </summary>
        private decimal _punkte;
        [System.Runtime.Serialization.DataMember]
        public decimal punkte
        {
            get { return _punkte; }
            set { SetProperty(ref _punkte, value); }
        }

        //neu 16.7.24
        private int _anzahl;
        [System.Runtime.Serialization.DataMember] public int anzahl
        {
            get { return _anzahl; }
            set { SetProperty(ref _anzahl, value); }
        }

        //neu 16.7.24
        private int _anzahlprobenutzer;
        [System.Runtime.Serialization.DataMember]
        public int anzahlprobenutzer
        {
            get { return _anzahlprobenutzer; }
            set { SetProperty(ref _anzahlprobenutzer, value); }
        }

        /// <summary>
        /// rabattcode has no initializer and stays null until set, unlike the String.Empty strings
        /// around it.
        /// </summary>
        private string _rabattcode;
        [System.Runtime.Serialization.DataMember]
        public string rabattcode
        {
            get { return _rabattcode; }
            set { SetProperty(ref _rabattcode, value); }
        }

        /// <summary>
        /// cooldownTypId starts at 0 explicitly, and cooldownCount has no initializer but is also 0
        /// on a new instance.
        /// </summary>
        private int _cooldownTypId = 0;
        [System.Runtime.Serialization.DataMember]
        public int cooldownTypId
        {
            get { return _cooldownTypId; }
            set { SetProperty(ref _cooldownTypId, value); }
        }

        private int _cooldownCount;
        [System.Runtime.Serialization.DataMember]
        public int cooldownCount
        {
            get { return _cooldownCount; }
            set { SetProperty(ref _cooldownCount, value); }
        }

        //neu 16.7.24 - wie viel Coupons wurden bislang vom aktuellen User eingelöst?
        private int _anzahleingeloest;
        [System.Runtime.Serialization.DataMember]
        public int anzahleingeloest
        {
            get { return _anzahleingeloest; }
            set { SetProperty(ref _anzahleingeloest, value); }
        }

        /// <summary>
        /// gslist and fotos start null, not empty, so enumerating them on an instance that was
        /// never filled throws NullReferenceException.
        /// </summary>
        private List<jsonGelbeSeiteListItem> _gslist;
        [System.Runtime.Serialization.DataMember]
        public List<jsonGelbeSeiteListItem> gslist
        {
            get { return _gslist; }
            set { SetProperty(ref _gslist, value); }
        }

        private List<jsonFotogalerieListItem> _fotos;
        [System.Runtime.Serialization.DataMember]
        public List<jsonFotogalerieListItem> fotos
        {
            get { return _fotos; }
            set { SetProperty(ref _fotos, value); }
        }

        private string _mapicon = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string mapicon
        {
            get { return _mapicon; }
            set { SetProperty(ref _mapicon, value); }
        }

        private string _mapicondesc = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string mapicondesc
        {
            get { return _mapicondesc; }
            set { SetProperty(ref _mapicondesc, value); }
        }

        private int _imgw;
        [System.Runtime.Serialization.DataMember]
        public int imgw
        {
            get { return _imgw; }
            set { SetProperty(ref _imgw, value); }
        }

        private int _imgh;
        [System.Runtime.Serialization.DataMember]
        public int imgh
        {
            get { return _imgh; }
            set { SetProperty(ref _imgh, value); }
        }

        private string _p;
        [System.Runtime.Serialization.DataMember]
        public string p
        {
            get { return _p; }
            set { SetProperty(ref _p, value); }
        }



        /// <summary>
        /// From here on no property carries DataMember, so under the DataContract opt-in these stay
        /// out of serialization and hold whatever the client assigns after loading.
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

        private bool _IsFavorit;
        public bool IsFavorit
        {
            get { return _IsFavorit; }
            set { SetProperty(ref _IsFavorit, value); }
        }


        private bool _IsGelbeseiteFavorit;
        public bool IsGelbeseiteFavorit
        {
            get { return _IsGelbeseiteFavorit; }
            set { SetProperty(ref _IsGelbeseiteFavorit, value); }
        }


        /// <summary>
        /// Numerator of Progress, held as an int while punkte is a decimal.
        /// </summary>
        private int _UserPunkte;
        public int UserPunkte
        {
            get { return _UserPunkte; }
            set { SetProperty(ref _UserPunkte, value); }
        }


        /// <summary>
        /// Recomputed from UserPunkte and punkte on each read, with no setter, so nothing stores
        /// it. Example: UserPunkte 30 and punkte 120 give 30 / 120 = 0.25, while UserPunkte 150 and
        /// punkte 100 give 1.5, which the cap turns into 1.0.
        /// </summary>
        public double Progress
        {
            get
            {
                //gegen Null und Teilung durch Null prüfen, außerdem die Begrenzung auf 100%:

                double ret = 0; //„Default sollte 0 sein.“ (ein Bug in MAUI ProgressBar, bleiben bei 0.97)
                // Only divides when punkte is positive. A negative punkte skips both this step and
                // the next check, leaving 0.
                if (this.punkte > 0.0m)
                    ret = (double)(UserPunkte) / (int)punkte;

                // A punkte of exactly 0 counts as complete and yields 1.0, not 0.
                if (ret > 1.0 || punkte == 0.0m)
                    ret = 1.0;

                return ret;
            }
        }


        private bool _IsCouponAktiv;
        public bool IsCouponAktiv
        {
            get { return _IsCouponAktiv; }
            set { SetProperty(ref _IsCouponAktiv, value); }
        }


        /// <summary>
        /// Distance is kept as a string, so whatever sets it decides the format and unit.
        /// </summary>
        private string _Distance;
        public string Distance
        {
            get { return _Distance; }
            set { SetProperty(ref _Distance, value); }
        }


        /// <summary>
        /// This class uses Microsoft.Maui.Graphics.Color from the using directive, while
        /// jsonBonusPraemienlist uses System.Drawing.Color. The two types cannot be assigned to
        /// each other without a conversion.
        /// </summary>
        private Color _BonusAreaColor;
        public Color BonusAreaColor
        {
            get { return _BonusAreaColor; }
            set { SetProperty(ref _BonusAreaColor, value); }
        }
    }


    /// <summary>
    /// Entry of the Gewinnspiel list. Compared with the coupon class, it adds anzahlnaechstelos,
    /// anzahllosegesammelt and angemeldet, has no gslist, and bases Progress on anzahlnaechstelos
    /// instead of UserPunkte.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class jsonBonusGewinnspiellist : jsonDataItem
    {
        private string _bez = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        private DateTime _datum;
        [System.Runtime.Serialization.DataMember]
        public DateTime datum
        {
            get { return _datum; }
            set { SetProperty(ref _datum, value); }
        }

        private DateTime _gueltigBis;
        [System.Runtime.Serialization.DataMember]
        public DateTime gueltigBis
        {
            get { return _gueltigBis; }
            set { SetProperty(ref _gueltigBis, value); }
        }

        private DateTime _gueltigAb;
        [System.Runtime.Serialization.DataMember]
        public DateTime gueltigAb
        {
            get { return _gueltigAb; }
            set { SetProperty(ref _gueltigAb, value); }
        }

        private string _text = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        private string _disclaimer = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string disclaimer
        {
            get { return _disclaimer; }
            set { SetProperty(ref _disclaimer, value); }
        }

        private decimal _punkte;
        [System.Runtime.Serialization.DataMember]
        public decimal punkte
        {
            get { return _punkte; }
            set { SetProperty(ref _punkte, value); }
        }

        /// <summary>
        /// Decimal on the wire, and both anzahlnaechstelosint and Progress derive from it.
        /// </summary>
        private decimal _anzahlnaechstelos;
        [System.Runtime.Serialization.DataMember]
        public decimal anzahlnaechstelos
        {
            get { return _anzahlnaechstelos; }
            set { SetProperty(ref _anzahlnaechstelos, value); }
        }

        /// <summary>
        /// Truncates toward zero and turns negatives into 0: 3.7 gives 3 and -1.5 gives 0. A value
        /// beyond the int range makes the explicit decimal-to-int cast throw OverflowException.
        /// </summary>
        public int anzahlnaechstelosint
        {
            get
            {
                if (_anzahlnaechstelos >= 0.0m)
                    return (int)_anzahlnaechstelos;

                return 0;
            }
        }

        private int _anzahllosegesammelt;
        [System.Runtime.Serialization.DataMember]
        public int anzahllosegesammelt
        {
            get { return _anzahllosegesammelt; }
            set { SetProperty(ref _anzahllosegesammelt, value); }
        }

        private bool _angemeldet;
        [System.Runtime.Serialization.DataMember]
        public bool angemeldet
        {
            get { return _angemeldet; }
            set { SetProperty(ref _angemeldet, value); }
        }

        /// <summary>
        /// fotos starts null here, as in the other two classes.
        /// </summary>
        private List<jsonFotogalerieListItem> _fotos;
        [System.Runtime.Serialization.DataMember]
        public List<jsonFotogalerieListItem> fotos
        {
            get { return _fotos; }
            set { SetProperty(ref _fotos, value); }
        }

        private bool _IsFavorit;
        public bool IsFavorit
        {
            get { return _IsFavorit; }
            set { SetProperty(ref _IsFavorit, value); }
        }


        /// <summary>
        /// Returns float, where the other two classes return double. Example: punkte 10 and
        /// anzahlnaechstelos 4 give (10 - 4) / 10 = 0.6. With punkte 0 the guard fails and the
        /// result stays 0, unlike the coupon Progress, which returns 1 for a punkte of 0.
        /// </summary>
        public float Progress
        {
            get
            {
                //gegen Null und Teilung durch Null prüfen, außerdem die Begrenzung auf 100%:

                float ret = 0; //„Default sollte 0 sein.“ (ein Bug in MAUI ProgressBar, bleiben bei 0.97)
                // The guard compares truncated ints, so an anzahlnaechstelos larger than punkte
                // (say 12 against 10) leaves 0. A negative anzahlnaechstelos passes, because
                // anzahlnaechstelosint turns it into 0.
                if ((int)this.punkte > 0 && ((int)punkte - anzahlnaechstelosint) >= 0)
                    ret = (float)(punkte - anzahlnaechstelos) / (int)punkte;

                // Reached when anzahlnaechstelos is negative: punkte 10 and anzahlnaechstelos -2
                // give 12 / 10 = 1.2, which is cut to 1.
                if (ret > 1.0f)
                    ret = 1.0f;

                return ret;
            }
        }
    }


    /// <summary>
    /// Entry of the Prämien list. It has most of the coupon's fields plus the client-side loaded,
    /// start, ticks, GelbeseiteOrt, Funktion and senderItem, and it holds the only getOrtFilter
    /// override in this file.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class jsonBonusPraemienlist : jsonDataItem
    {
        private string _bez = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        private DateTime _datum;
        [System.Runtime.Serialization.DataMember]
        public DateTime datum
        {
            get { return _datum; }
            set { SetProperty(ref _datum, value); }
        }

        private DateTime _gueltigBis;
        [System.Runtime.Serialization.DataMember]
        public DateTime gueltigBis
        {
            get { return _gueltigBis; }
            set { SetProperty(ref _gueltigBis, value); }
        }

        private DateTime _gueltigAb;
        [System.Runtime.Serialization.DataMember]
        public DateTime gueltigAb
        {
            get { return _gueltigAb; }
            set { SetProperty(ref _gueltigAb, value); }
        }

        private string _text = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        private string _disclaimer = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string disclaimer
        {
            get { return _disclaimer; }
            set { SetProperty(ref _disclaimer, value); }
        }

        private decimal _punkte;
        [System.Runtime.Serialization.DataMember]
        public decimal punkte
        {
            get { return _punkte; }
            set { SetProperty(ref _punkte, value); }
        }

        //neu 16.7.24
        private int _anzahl;
        [System.Runtime.Serialization.DataMember]
        public int anzahl
        {
            get { return _anzahl; }
            set { SetProperty(ref _anzahl, value); }
        }

        //neu 16.7.24
        private int _anzahlprobenutzer;
        [System.Runtime.Serialization.DataMember]
        public int anzahlprobenutzer
        {
            get { return _anzahlprobenutzer; }
            set { SetProperty(ref _anzahlprobenutzer, value); }
        }


        /// <summary>
        /// rabattcode has no initializer and starts null, while p in this class starts as
        /// String.Empty.
        /// </summary>
        private string _rabattcode;
        [System.Runtime.Serialization.DataMember]
        public string rabattcode
        {
            get { return _rabattcode; }
            set { SetProperty(ref _rabattcode, value); }
        }

        private int _cooldownTypId = 0;
        [System.Runtime.Serialization.DataMember]
        public int cooldownTypId
        {
            get { return _cooldownTypId; }
            set { SetProperty(ref _cooldownTypId, value); }
        }

        private int _cooldownCount;
        [System.Runtime.Serialization.DataMember]
        public int cooldownCount
        {
            get { return _cooldownCount; }
            set { SetProperty(ref _cooldownCount, value); }
        }

        //neu 16.7.24 - wie viel Prämien wurden bislang vom aktuellen User eingelöst?
        private int _anzahleingeloest;
        [System.Runtime.Serialization.DataMember]
        public int anzahleingeloest
        {
            get { return _anzahleingeloest; }
            set { SetProperty(ref _anzahleingeloest, value); }
        }


        private List<jsonGelbeSeiteListItem> _gslist;
        [System.Runtime.Serialization.DataMember]
        public List<jsonGelbeSeiteListItem> gslist
        {
            get { return _gslist; }
            set { SetProperty(ref _gslist, value); }
        }

        private List<jsonFotogalerieListItem> _fotos;
        [System.Runtime.Serialization.DataMember]
        public List<jsonFotogalerieListItem> fotos
        {
            get { return _fotos; }
            set { SetProperty(ref _fotos, value); }
        }

        private string _mapicon = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string mapicon
        {
            get { return _mapicon; }
            set { SetProperty(ref _mapicon, value); }
        }

        private string _mapicondesc = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string mapicondesc
        {
            get { return _mapicondesc; }
            set { SetProperty(ref _mapicondesc, value); }
        }

        private string _p = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string p
        {
            get { return _p; }
            set { SetProperty(ref _p, value); }
        }

        /// <summary>
        /// Starts true, so a new instance counts as loaded until code sets it to false.
        /// </summary>
        private bool _loaded = true;
        public bool loaded
        {
            get { return _loaded; }
            set { SetProperty(ref _loaded, value); }
        }

        /// <summary>
        /// DateTime.MinValue is the starting value, distinct from any real start time a caller
        /// assigns.
        /// </summary>
        private DateTime _start = DateTime.MinValue; //`läuft der Timer?
        public DateTime start
        {
           get { return _start; }
           set { SetProperty(ref _start, value); }
        }

        /// <summary>
        /// long.MinValue is the starting value, and since real DateTime tick counts are never
        /// negative, it cannot be mistaken for one.
        /// </summary>
        private long _ticks = long.MinValue; //`Datum vom aktuellen Server
        public long ticks
        {
           get { return _ticks; }
           set { SetProperty(ref _ticks, value); }
        }

        private int _imgw;
        [System.Runtime.Serialization.DataMember]
        public int imgw
        {
            get { return _imgw; }
            set { SetProperty(ref _imgw, value); }
        }

        private int _imgh;
        [System.Runtime.Serialization.DataMember]
        public int imgh
        {
            get { return _imgh; }
            set { SetProperty(ref _imgh, value); }
        }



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


        private string _GelbeseiteOrt;
        public string GelbeseiteOrt
        {
            get { return _GelbeseiteOrt; }
            set { SetProperty(ref _GelbeseiteOrt, value); }
        }
        /// <summary>
        /// Cache for getOrtFilter: null means not yet computed, while an empty string is a computed
        /// result.
        /// </summary>
        string? _ortfilter;
        /// <summary>
        /// Returns GelbeseiteOrt trimmed, or an empty string when it is null, empty or whitespace,
        /// so "  Nord " gives "Nord". The value is fixed on the first call, so setting
        /// GelbeseiteOrt later does not change what this returns.
        /// </summary>
        protected override string getOrtFilter()
        {
            // The null check makes the computation happen only once. The stored value is never
            // null afterwards, so later calls return it directly.
            if (_ortfilter == null)
                _ortfilter = !String.IsNullOrWhiteSpace(GelbeseiteOrt) ? GelbeseiteOrt!.Trim() : "";

            return _ortfilter;
        }


        private bool _IsFavorit;
        public bool IsFavorit
        {
            get { return _IsFavorit; }
            set { SetProperty(ref _IsFavorit, value); }
        }


        private bool _IsGelbeseiteFavorit;
        public bool IsGelbeseiteFavorit
        {
            get { return _IsGelbeseiteFavorit; }
            set { SetProperty(ref _IsGelbeseiteFavorit, value); }
        }


        private int _UserPunkte;
        public int UserPunkte
        {
            get { return _UserPunkte; }
            set { SetProperty(ref _UserPunkte, value); }
        }


        /// <summary>
        /// Same calculation as the coupon Progress: UserPunkte 45 over punkte 60 gives 0.75, punkte
        /// 0 gives 1.0, and results above 1 are capped.
        /// </summary>
        public double Progress
        {
            get
            {
                //gegen Null und Teilung durch Null prüfen, außerdem die Begrenzung auf 100%:

                double ret = 0; //„Default sollte 0 sein.“ (ein Bug in MAUI ProgressBar, bleiben bei 0.97)
                if (this.punkte > 0.0m)
                    ret = (double)(UserPunkte) / (int)punkte;

                if (ret > 1.0 || punkte == 0.0m)
                    ret = 1.0;

                return ret;
            }
        }


        private bool _IsCouponAktiv;
        public bool IsCouponAktiv
        {
            get { return _IsCouponAktiv; }
            set { SetProperty(ref _IsCouponAktiv, value); }
        }


        private string _Distance;
        public string Distance
        {
            get { return _Distance; }
            set { SetProperty(ref _Distance, value); }
        }


        /// <summary>
        /// Here the color is System.Drawing.Color, a struct, not the Maui Color of
        /// jsonBonusCouponlist, so an unset value is the default empty color rather than null.
        /// </summary>
        private System.Drawing.Color _BonusAreaColor;
        public System.Drawing.Color BonusAreaColor
        {
            get { return _BonusAreaColor; }
            set { SetProperty(ref _BonusAreaColor, value); }
        }



        //neu 16.7.24
        public QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion Funktion { get; set; }


        /// <summary>
        /// Holds a reference to another jsonDataItem, typed as the base class so any item kind
        /// fits. It is not serialized.
        /// </summary>
        private jsonDataItem _senderItem;
        public jsonDataItem senderItem
        {
            get { return _senderItem; }
            set { SetProperty(ref _senderItem, value); }
        }
    }
}
