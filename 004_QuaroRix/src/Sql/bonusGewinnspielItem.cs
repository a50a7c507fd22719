/*
 * Represents a bonus raffle loaded from a jsonBonusGewinnspiellist. loadJsonData copies its dates,
 * texts, points, lot counts, registration flag and progress. It also builds a fotogalerieItem list
 * through each photo's loadFromJson with this item's Gnr. Bezeichnung and Foto are returned as
 * title and image, with no subtitle.
 */
using QuaroRix.Json;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;

namespace QuaroRix.Sql
{
    public class bonusGewinnspielItem : itemBase
    {
        private string _Bezeichnung;
        private DateTime _Datum;
        private DateTime _GueltigBis;
        private DateTime _GueltigAb;
        private string _text;
        private string _Disclaimer;
        private decimal _Punkte;
        private int _Anzahllosegesammelt;
        private int _Anzahlnaechstelos;
        private string _Foto;
        private bool _IsFavorit;
        private bool _Angemeldet;
        /// <summary>
        /// Progress is a float here, while the coupon type keeps it as a double.
        /// </summary>
        private float _Progress;
        private List<fotogalerieItem> _Fotos;

        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public DateTime Datum { get => _Datum; set => SetProperty(ref _Datum, value); }
        public DateTime GueltigBis { get => _GueltigBis; set => SetProperty(ref _GueltigBis, value); }
        public DateTime GueltigAb { get => _GueltigAb; set => SetProperty(ref _GueltigAb, value); }
        public string Text { get => _text; set => SetProperty(ref _text, value); }
        public string Disclaimer { get => _Disclaimer; set => SetProperty(ref _Disclaimer, value); }
        public decimal Punkte { get => _Punkte; set => SetProperty(ref _Punkte, value); }
        public int Anzahllosegesammelt { get => _Anzahllosegesammelt; set => SetProperty(ref _Anzahllosegesammelt, value); }
        public int Anzahlnaechstelos { get => _Anzahlnaechstelos; set => SetProperty(ref _Anzahlnaechstelos, value); }
        public string Foto { get => _Foto; set => SetProperty(ref _Foto, value); }
        public bool IsFavorit { get => _IsFavorit; set => SetProperty(ref _IsFavorit, value); }
        /// <summary>
        /// Spacing and SubVisible return the constants 3 and false on every read and have no setter
        /// or backing field.
        /// </summary>
        public double Spacing { get { return 3; } }
        public bool Angemeldet { get => _Angemeldet; set => SetProperty(ref _Angemeldet, value); }
        public float Progress { get => _Progress; set => SetProperty(ref _Progress, value); }
        /// <summary>
        /// Fotos is assigned directly rather than through SetProperty.
        /// </summary>
        public List<fotogalerieItem> Fotos { get => _Fotos; set => _Fotos = value; }

        public bool SubVisible { get { return false; } }


        protected override string getTitle()
        {
            return Bezeichnung;
        }

        /// <summary>
        /// SubTitleFormat is excluded from the SQLite mapping and is not set by loadJsonData.
        /// </summary>
        [SQLite.Ignore()]
        public string SubTitleFormat { get; set; }

        protected override string getSubTitle()
        {
            return null;
        }

        protected override string getImage()
        {
            return Foto;
        }

        /// <summary>
        /// Accepts only a jsonBonusGewinnspiellist and returns false for other sources without
        /// changes. Unlike the coupon loader it sets no Ot, preview text or image aspect, and
        /// jsonIsList matters only as it is passed on to the photo items.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonBonusGewinnspiellist)
            {
                jsonBonusGewinnspiellist item = source as jsonBonusGewinnspiellist;
                this.Bezeichnung = item.bez;
                this.Datum = item.datum;
                this.GueltigAb = item.gueltigAb;
                this.GueltigBis = item.gueltigBis;
                this.Text = item.text;
                this.Disclaimer = item.disclaimer;
                this.Punkte = item.punkte;
                this.Anzahllosegesammelt = item.anzahllosegesammelt;
                // Anzahlnaechstelos is read from anzahlnaechstelosint, not from a field of the
                // same name.
                this.Anzahlnaechstelos = item.anzahlnaechstelosint;
                this.Foto = item.foto;
                this.IsFavorit = item.IsFavorit;
                this.Angemeldet = item.angemeldet;
                this.Progress = item.Progress;

                //Fotogalerie wurde erstmalig für die Homepage benoetigt. Um hier nicht nach Harcoded-Objektarten prüfen zu müssen, wird fotos konsequenterweise im allgemeinen jsonItem gehalten.
                this.Fotos = null;
                // Fotos is reset before this check, so a null fotos leaves it null instead of
                // keeping an earlier list, while an empty fotos yields an empty list.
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

                return true;
            }
            return false;
        }
    }
}
