/*
 * Data-contract item for one Wahl entry that combines text, three nested lists (ergebniss results,
 * sprengeln items and refwahl entries of this same type), a date and a set of integer counters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonWahlListItem : jsonDataItem
    {
        private string _bez = string.Empty;
        [DataMember]
        public string bez
        {
            get => _bez;
            set => SetProperty(ref _bez, value);
        }
        private string _text = string.Empty;
        [DataMember]
        public string text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        /// <summary>
        /// The three lists start as empty lists, not null, so callers can iterate or Add without a
        /// null check unless a setter later assigns null.
        /// </summary>
        private List<jsonWahlErgebnissItem> _ergebniss = new List<jsonWahlErgebnissItem>();
        [DataMember]
        public List<jsonWahlErgebnissItem> ergebniss
        {
            get => _ergebniss;
            set => SetProperty(ref _ergebniss, value);
        }

        private List<jsonSprengelListItem> _sprengeln = new List<jsonSprengelListItem>();
        [DataMember]
        public List<jsonSprengelListItem> sprengeln
        {
            get => _sprengeln;
            set => SetProperty(ref _sprengeln, value);
        }
        /// <summary>
        /// refwahl holds items of this same type, so entries can nest; each nested item again has
        /// its own ergebniss, sprengeln and refwahl lists, which start empty.
        /// </summary>
        private List<jsonWahlListItem> _refwahl = new List<jsonWahlListItem>();
        [DataMember]
        public List<jsonWahlListItem> refwahl
        {
            get => _refwahl;
            set => SetProperty(ref _refwahl, value);
        }
        /// <summary>
        /// datum is a DateTime here and reads DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _datum;
        [DataMember]
        public DateTime datum
        {
            get => _datum;
            set => SetProperty(ref _datum, value);
        }
        /// <summary>
        /// berechtigt, abgegeben, gueltig, ungueltig, wahlkarten and fremdwahlkarten are stored
        /// independently; nothing here keeps gueltig plus ungueltig equal to abgegeben or links any
        /// of the other counts.
        /// </summary>
        private int _berechtigt;
        [DataMember]
        public int berechtigt
        {
            get => _berechtigt;
            set => SetProperty(ref _berechtigt, value);
        }
        private int _abgegeben;
        [DataMember]
        public int abgegeben
        {
            get => _abgegeben;
            set => SetProperty(ref _abgegeben, value);
        }
        private int _gueltig;
        [DataMember]
        public int gueltig
        {
            get => _gueltig;
            set => SetProperty(ref _gueltig, value);
        }
        private int _ungueltig;
        [DataMember]
        public int ungueltig
        {
            get => _ungueltig;
            set => SetProperty(ref _ungueltig, value);
        }
        private int _wahlkarten;
        [DataMember]
        public int wahlkarten
        {
            get => _wahlkarten;
            set => SetProperty(ref _wahlkarten, value);
        }

        private int _fremdwahlkarten;
        [DataMember]
        public int fremdwahlkarten
        {
            get => _fremdwahlkarten;
            set => SetProperty(ref _fremdwahlkarten, value);
        }

        /// <summary>
        /// A flag sent alongside fremdwahlkarten; this type only stores it and does not hide or
        /// zero the count itself.
        /// </summary>
        private bool _showfremdwahlkarten;
        [DataMember]
        public bool showfremdwahlkarten
        {
            get => _showfremdwahlkarten;
            set => SetProperty(ref _showfremdwahlkarten, value);
        }
    }
}
