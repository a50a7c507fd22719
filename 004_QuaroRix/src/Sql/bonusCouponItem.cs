/*
 * Represents a bonus coupon loaded from a jsonBonusCouponlist, plus display values derived from
 * it. loadJsonData copies the coupon's fields and builds nested gelbeseiteItem and fotogalerieItem
 * lists through their own loadFromJson with this item's Gnr. For list data it also derives a plain
 * preview text and an image aspect. It then takes the map position from the first gelbeseite entry
 * and sets the formatted date from GueltigAb. The computed properties (points text, progress
 * colour, P letter) read the loaded values each time they are asked.
 */
using QuaroRix.Json;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace QuaroRix.Sql
{
    public class bonusCouponItem : itemBase
    {
        private string _Bezeichnung;
        private DateTime _Datum;
        private DateTime _GueltigBis;
        private DateTime _GueltigAb;
        private string _text;
        private string _Disclaimer;
        private decimal _Punkte;
        private int _Anzahl;
        private int _AnzahlProBenutzer;
        private string _Rabattcode;
        private int _CooldownTypId;
        private int _CooldownCount;
        private int _AnzahlEingeloest;
        private string _Foto;
        private string _MapIcon;
        private string _MapIconDesc;
        private bool _IsFavorit;
        private int _UserPunkte;
        private bool _IsCouponAktiv;
        private double _Progress;
        private Color _BonusAreaColor;
        private List<gelbeseiteItem> _GelbeSeiteList;
        private List<fotogalerieItem> _Fotos;
        private string _GelbeseiteName;
        private int _GelbeseiteOnr;
        private bool _IsGelbeseiteFavorit;
        /// <summary>
        /// _P and _PLogo start as null, so until a value is set the P getter falls back to the
        /// configured MobileName and HasPLogo is false.
        /// </summary>
        private string _P = null;
        private string _PLogo = null;
        private string _VorschauText;


        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public DateTime Datum { get => _Datum; set => SetProperty(ref _Datum, value); }
        public DateTime GueltigBis { get => _GueltigBis; set => SetProperty(ref _GueltigBis, value); }
        public DateTime GueltigAb { get => _GueltigAb; set => SetProperty(ref _GueltigAb, value); }
        public string Text { get => _text; set => SetProperty(ref _text, value); }
        public string Disclaimer { get => _Disclaimer; set => SetProperty(ref _Disclaimer, value); }
        public decimal Punkte { get => _Punkte; set => SetProperty(ref _Punkte, value); }
        public int Anzahl { get => _Anzahl; set => SetProperty(ref _Anzahl, value); }
        public int AnzahlProBenutzer { get => _AnzahlProBenutzer; set => SetProperty(ref _AnzahlProBenutzer, value); }
        public string Rabattcode { get => _Rabattcode; set => SetProperty(ref _Rabattcode, value); }
        public int CooldownTypId { get => _CooldownTypId; set => SetProperty(ref _CooldownTypId, value); }
        public int CooldownCount { get => _CooldownCount; set => SetProperty(ref _CooldownCount, value); }
        public int AnzahlEingeloest { get => _AnzahlEingeloest; set => SetProperty(ref _AnzahlEingeloest, value); }
        public string Foto { get => _Foto; set => SetProperty(ref _Foto, value); }
        public string MapIcon { get => _MapIcon; set => SetProperty(ref _MapIcon, value); }
        public string MapIconDesc { get => _MapIconDesc; set => SetProperty(ref _MapIconDesc, value); }
        public bool IsFavorit { get => _IsFavorit; set => SetProperty(ref _IsFavorit, value); }
        /// <summary>
        /// Casts to int, which drops the fraction: 12.7 gives "12". Any value of zero or below
        /// gives "0", and so does 0.5 through the cast.
        /// </summary>
        public string PunkteString { get { if (Punkte > 0) { return ((int)Punkte).ToString(); } else { return "0"; } } }
        public int UserPunkte { get => _UserPunkte; set => SetProperty(ref _UserPunkte, value); }
        public bool IsCouponAktiv { get => _IsCouponAktiv; set => SetProperty(ref _IsCouponAktiv, value); }
        public double Progress { get => _Progress; set => SetProperty(ref _Progress, value); }
        /// <summary>
        /// White is returned only when all of these hold: fewer redemptions than AnzahlProBenutzer
        /// allows, GueltigBis unset (MinValue) or not yet passed in local time, Progress strictly
        /// between 0 and 1, and BonusAreaColor equal to 4d0099 by hex string. Everything else gives
        /// Transparent, e.g. the same coupon at Progress 1.0 or with 3 of 3 redemptions.
        /// </summary>
        public Color BonusAreaProgressColor
        {
            get
            {
                if (AnzahlEingeloest < AnzahlProBenutzer)
                {
                    if (GueltigBis == DateTime.MinValue || GueltigBis.ToLocalTime() >= DateTime.Now)
                    {
                        // Comparing the ToHex strings of both colours matches them by hex value
                        // rather than by Color instance.
                        if (_Progress > 0 && _Progress < 1 && BonusAreaColor.ToHex() == Color.FromHex("4d0099").ToHex())
                        {
                            return Color.FromHex("FFFFFF");
                        }
                    }
                }

                return Colors.Transparent;
            }
        }
        /// <summary>
        /// Visibility follows the colour rule above, so any change to those conditions also changes
        /// whether progress is visible.
        /// </summary>
        public bool IsProgressVisible { get { return BonusAreaProgressColor != Colors.Transparent; } }
        public Color BonusAreaColor { get => _BonusAreaColor; set => SetProperty(ref _BonusAreaColor, value); }
        /// <summary>
        /// GelbeSeiteList and Fotos are assigned directly instead of through SetProperty like the
        /// other properties.
        /// </summary>
        public List<gelbeseiteItem> GelbeSeiteList { get => _GelbeSeiteList; set => _GelbeSeiteList = value; }
        public List<fotogalerieItem> Fotos { get => _Fotos; set => _Fotos = value; }
        public string GelbeseiteName { get => _GelbeseiteName; set => SetProperty(ref _GelbeseiteName, value); }
        public int GelbeseiteOnr
        {
            get => _GelbeseiteOnr; set => SetProperty(ref _GelbeseiteOnr, value);
        }
        public bool IsGelbeseiteFavorit { get => _IsGelbeseiteFavorit; set => SetProperty(ref _IsGelbeseiteFavorit, value); }
        /// <summary>
        /// An empty or null _P reads as Tools.instanceConfig.MobileName, so assigning "" restores
        /// the fallback instead of clearing the value.
        /// </summary>
        public string P
        {
            get
            {
                if (string.IsNullOrEmpty(_P))
                {
                    return Tools.instanceConfig.MobileName;
                }
                else
                {
                    return _P;
                }
            } set => SetProperty(ref _P, value);
        }
        public string PLogo { get => _PLogo; set => SetProperty(ref _PLogo, value); }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        /// <summary>
        /// SQLite.Ignore keeps these computed or view-only properties out of the SQLite table
        /// mapping.
        /// </summary>
        [SQLite.Ignore()]
        public string SubTitleFormat { get; set; }

        protected override string getSubTitle()
        {
            return GelbeseiteName;
        }

        protected override string getImage()
        {
            return Foto;
        }

        [SQLite.Ignore()]
        public bool HasPLogo
        {
            get { return (!string.IsNullOrEmpty(PLogo)); }
        }

        [SQLite.Ignore()]
        public string PLetter
        {
            get
            {
                if (HasPLogo || string.IsNullOrEmpty(P))
                {
                    return "";
                }
                else
                {
                    return P.Substring(0, 1);
                }
            }
        }

        [SQLite.Ignore()]
        public bool HasPLetter
        {
            get { return (!HasPLogo && !string.IsNullOrEmpty(PLetter)); }
        }

        [SQLite.Ignore()]
        public string VorschauText { get => _VorschauText; set => SetProperty(ref _VorschauText, value); }

        /// <summary>
        /// Whitespace-only text counts as absent, matching the IsNullOrWhiteSpace check
        /// loadJsonData uses before it sets VorschauText.
        /// </summary>
        public bool HasVorschauText => (!string.IsNullOrWhiteSpace(VorschauText));

        [SQLite.Ignore()]
        public bool HasP { get => !string.IsNullOrWhiteSpace(P); }

        /// <summary>
        /// Only a jsonBonusCouponlist is accepted; any other source returns false with nothing
        /// changed. Ot is fixed to "BONUS_COUPON" on every successful load.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonBonusCouponlist)
            {
                jsonBonusCouponlist item = source as jsonBonusCouponlist;
                this.Ot = "BONUS_COUPON";
                this.Bezeichnung = item.bez;
                this.Datum = item.datum;
                this.GueltigAb = item.gueltigAb;
                this.GueltigBis = item.gueltigBis;
                this.Text = item.text;
                this.Disclaimer = item.disclaimer;
                this.Punkte = item.punkte;
                // A negative anzahl is clamped, so -5 becomes 0; AnzahlProBenutzer is copied
                // without such a check.
                this.Anzahl = item.anzahl < 0 ? 0 : item.anzahl;
                this.AnzahlProBenutzer = item.anzahlprobenutzer;
                this.Rabattcode = item.rabattcode;
                this.CooldownTypId = item.cooldownTypId;
                this.CooldownCount = item.cooldownCount;
                this.Foto = item.foto;
                this.AnzahlEingeloest = item.anzahleingeloest;
                // Cleared first so that a list from an earlier load does not survive when the new
                // source has no gslist entries.
                this.GelbeSeiteList = null;
                this.IsFavorit = item.IsFavorit;
                this.UserPunkte = item.UserPunkte;
                this.Progress = item.Progress;
                this.IsGelbeseiteFavorit = item.IsGelbeseiteFavorit;
                this.GelbeseiteName = item.GelbeseiteName;
                this.GelbeseiteOnr = item.GelbeseiteOnr;
                this.BonusAreaColor = item.BonusAreaColor;
                this.IsCouponAktiv = item.IsCouponAktiv;
                this.Distance = item.Distance;
                this.MapIcon = item.mapicon;
                this.MapIconDesc = item.mapicondesc;
                this.P = item.p;

                // Needs at least one entry: a present but empty gslist leaves GelbeSeiteList null,
                // unlike fotos below.
                if (item.gslist != null && item.gslist.Count > 0)
                {
                    this.GelbeSeiteList = new List<gelbeseiteItem>();

                    foreach (jsonGelbeSeiteListItem jgelbeseite in item.gslist)
                    {
                        var gs = new gelbeseiteItem();
                        gs.loadFromJson(Gnr, jsonIsList, jgelbeseite);
                        GelbeSeiteList.Add(gs);
                    }
                }

                // Preview text and image aspect are only derived for list data; for single-item
                // data they keep their previous values.
                if (jsonIsList)
                {
                    if (!string.IsNullOrWhiteSpace(item.vorschautext))
                    {
                        // Strips anything between < and >, then trims, e.g. "<p>Hallo</p> "
                        // becomes "Hallo". A blank vorschautext leaves VorschauText untouched
                        // rather than clearing it.
                        VorschauText = Regex.Replace(item.vorschautext, @"<[^>]*>", string.Empty).Trim();
                    }
                    if (item.imgw > 0 && item.imgh > 0)
                    {
                        this.ImgW = item.imgw;
                        this.ImgH = item.imgh;
                        // The tolerance is 5% of the larger side. With ImgW 1000 and ImgH 960 it
                        // is 50, and the difference of 40 counts as quadratic. With ImgH 1200 it
                        // is 60 against a difference of 200, so the image is portrait.
                        double tolerance = ((ImgH > ImgW ? ImgH : ImgW) * 0.05); // 5% Toleranz
                        bool isQuadratic = Math.Abs(ImgW - ImgH) < tolerance;
                        this.eImageAspect = isQuadratic ? ImageAspect.quadratic : ImgH > ImgW ? ImageAspect.portrait : ImageAspect.landscape;
                    }
                }

                //Fotogalerie wurde erstmalig für die Homepage benoetigt. Um hier nicht nach Harcoded-Objektarten prüfen zu müssen, wird fotos konsequenterweise im allgemeinen jsonItem gehalten.
                this.Fotos = null;
                // Unlike gslist, a non-null but empty fotos yields an empty list rather than null.
                if (item.fotos != null)
                {
                    this.Fotos = new List<fotogalerieItem>();

                    foreach (jsonFotogalerieListItem jfoto in item.fotos)
                    {
                        var foto = new fotogalerieItem();
                        foto.loadFromJson(Gnr, jsonIsList, jfoto);
                        this.Fotos.Add(foto);
                    }
                }

                //wegen Navigation bei Touch!
                //Wenn es anscheinend mehrere Gelbeseiten zu diesem Eintrag gibt,
                //kommt man nur auf diese Gelbeseite, wenn hier die Location der ersten GS verwendet wird.
                //Der Rest kommt übers "filter" in die Übersichtslist.
                //Achtung: Falls sich diese Location unterscheidet, ist ggf. der Filtermodus vom Wechsel der Kategorie abhängig.
                //Falls das Ergebnis falsch ist, erwaehne die Gelbeseite an erster Stelle von getsgliste_v2.
                if (GelbeSeiteList != null && GelbeSeiteList.Count > 0)
                {
                    // Must run after the gelbeseite list is built above, so the position comes
                    // from this load's first entry. Without entries, Latitude, Longitude and Pot
                    // keep their earlier values.
                    this.Latitude = GelbeSeiteList.FirstOrDefault().Latitude;
                    this.Longitude = GelbeSeiteList.FirstOrDefault().Longitude;
                    this.Pot = "GELBESEITE";
                }

                // MinValue counts as no start date, so SetFormattedDate is not called for it.
                if (this.GueltigAb != DateTime.MinValue)
                {
                    SetFormattedDate(this.GueltigAb.ToLocalTime());
                }

                return true;
            }
            return false;
        }
    }
}
