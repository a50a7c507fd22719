/*
 * Holds a passenger card built from a jsonPcardListItem. loadJsonData copies the holder data, then
 * builds the nested passenger, premium and transaction lists by running loadFromJson on new child
 * items, each given this card's Gnr. Expiry is read through AblaufdatumLocalDate, which both the
 * subtitle and Abgelaufen use. DateTime.MinValue stands for "no expiry date" throughout.
 */
using QuaroRix.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRix.Sql
{
    /// <summary>
    /// A passenger card (pcard): its holder (a resident, GEMEINDEBUERGER, or a driver, FAHRER),
    /// expiry, the passengers on it, the premiums it can book and its open transactions.
    /// </summary>
    public class pcardItem : itemBase
    {
        public enum PCardUser { DEFAULT = 0, GEMEINDEBUERGER = 1, FAHRER = 2 }

        private PCardUser _eUser;
        private string _Vorname;
        private string _Nachname;
        private int _Geschlecht;
        private DateTime _Geburtsdatum;
        private DateTime _Ablaufdatum;
        private string _Text;
        private string _Foto;
        private List<pcardItem> _Fahrgast;
        private List<praemienItem> _Praemien;
        private List<transaktionen> _Transaktion;

        public PCardUser eUser { get => _eUser; set => SetProperty(ref _eUser, value); }
        public string Vorname { get => _Vorname; set => SetProperty(ref _Vorname, value); }
        public string Nachname { get => _Nachname; set => SetProperty(ref _Nachname, value); }
        /// <summary>521 is female.</summary>
        public int Geschlecht { get => _Geschlecht; set => SetProperty(ref _Geschlecht, value); }
        public DateTime Geburtsdatum { get => _Geburtsdatum; set => SetProperty(ref _Geburtsdatum, value); }
        public DateTime Ablaufdatum { get => _Ablaufdatum; set => SetProperty(ref _Ablaufdatum, value); }
        /// <summary>
        /// MinValue is passed through unchanged, so the no-date marker is not shifted by the time
        /// zone conversion and still compares equal to MinValue.
        /// </summary>
        public DateTime AblaufdatumLocalDate { get => Ablaufdatum == DateTime.MinValue ? DateTime.MinValue : Ablaufdatum.ToLocalTime(); }
        /// <summary>
        /// A card without an expiry date counts as never expired; otherwise it is expired as soon
        /// as the local expiry moment has passed.
        /// </summary>
        public bool Abgelaufen { get => Ablaufdatum != DateTime.MinValue && AblaufdatumLocalDate < DateTime.Now; }
        public string Text { get => _Text; set => SetProperty(ref _Text, value); }
        public string Foto { get => _Foto; set => SetProperty(ref _Foto, value); }
        public List<pcardItem> Fahrgast { get => _Fahrgast; set => SetProperty(ref _Fahrgast, value); }
        public List<praemienItem> Praemien { get => _Praemien; set => SetProperty(ref _Praemien, value); }
        public List<transaktionen> Transaktion { get => _Transaktion; set => SetProperty(ref _Transaktion, value); }

        protected override string getTitle()
        {
            // Missing parts are skipped so no stray space appears: a null first name with last
            // name "Huber" gives "Huber", and both missing gives an empty string.
            return string.Join(" ", new[] { Vorname, Nachname }.Where(w => !string.IsNullOrEmpty(w)));
        }

        protected override string getSubTitle()
        {
            return Ablaufdatum == DateTime.MinValue ? null : AblaufdatumLocalDate.ToString("dd.MM.yyyy");
        }

        protected override string getImage()
        {
            return Foto;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonPcardListItem json)
            {
                // A typid outside the enum, such as 7, falls back to DEFAULT instead of producing
                // an undefined enum value; 2 becomes FAHRER.
                eUser = Enum.IsDefined(typeof(PCardUser), json.typid) ? (PCardUser)json.typid : PCardUser.DEFAULT;
                Vorname = json.vorname;
                Nachname = json.nachname;
                Geschlecht = json.geschlecht;
                Geburtsdatum = json.geburtsdatum;
                Ablaufdatum = json.ablaufdatum;
                Text = json.text;
                Foto = json.foto;
                // A null list in the JSON leaves the property null rather than empty. Each
                // passenger is itself a full pcardItem, loaded as a list entry with this card's
                // Gnr.
                Fahrgast = json.fahrgast?.Select(f => { pcardItem p = new pcardItem(); p.loadFromJson(Gnr, true, f); return p; }).ToList();
                Praemien = json.praemien?.Select(p => { praemienItem item = new praemienItem(); item.loadFromJson(Gnr, true, p); return item; }).ToList();
                Transaktion = json.transaktionen?.Select(t => { transaktionen item = new transaktionen(); item.loadFromJson(Gnr, true, t); return item; }).ToList();
                return true;
            }

            return false;
        }
    }
}
