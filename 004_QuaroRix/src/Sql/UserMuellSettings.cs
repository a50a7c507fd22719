using System;
using SQLite;
using QuaroRix;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    /// <summary>Item for storing the users Muellkalender settings</summary>
    public class userMuellSettings
    {
        /// <inheritdoc/>
        [PrimaryKey, AutoIncrement]
        public int DataRecordId { get; set; }

        /// <summary>Store Gnr as Iindex</summary>
        private int _Gnr;
        /// <inheritdoc/>
        [Indexed]
        public int Gnr
        {
            // Plain setters with no change notification, because this class does not derive from
            // itemBase. DataRecordId is filled by SQLite on insert, and Gnr is indexed so lookups
            // per municipality stay fast.
            get { return _Gnr; }
            set { _Gnr = value; }
        }

        /// <summary>Store Record onr</summary>
        private int _Onr;
        /// <inheritdoc/>
        public int Onr
        {
            get { return _Onr; }
            set { _Onr = value; }
        }

        /// <summary>Store additonal Bez (maybe the OnQ addr if given)</summary>
        private string _Bez;
        /// <inheritdoc/>
        public string Bez
        {
            get { return _Bez; }
            set { _Bez = value; }
        }

        /// <summary>Store OnQ address record if given</summary>
        private int _HnrId;
        /// <inheritdoc/>
        public int HnrId
        {
            // HnrId and TypoOnr hold the chosen address and types. The street, house number, Plz
            // and Ort texts are copies for display and are not checked against them.
            get { return _HnrId; }
            set { _HnrId = value; }
        }

        /// <summary>Store typ Onr onr</summary>
        private string _TypoOnr;
        /// <inheritdoc/>
        public string TypoOnr
        {
            get { return _TypoOnr; }
            set { _TypoOnr = value; }
        }

        /// <summary>Store Street name as text based on OnQ data</summary>
        private string _StrassenName;
        /// <inheritdoc/>
        public string StrassenName
        {
            get { return _StrassenName; }
            set { _StrassenName = value; }
        }

        /// <summary>Store house number as text based on OnQ data</summary>
        private string _Hausnummer;
        /// <inheritdoc/>
        public string Hausnummer
        {
            get { return _Hausnummer; }
            set { _Hausnummer = value; }
        }

        /// <summary>Store the Plz as text based on OnQ data</summary>
        private string _Plz;
        /// <inheritdoc/>
        public string Plz
        {
            get { return _Plz; }
            set { _Plz = value; }
        }

        /// <summary>Store the Ort as text based on OnQ data</summary>
        private string _Ort;
        /// <inheritdoc/>
        public string Ort
        {
            get { return _Ort; }
            set { _Ort = value; }
        }

        /// <summary>Store the users calender filter for the choices selected</summary>
        private String _KalenderFilter;
        /// <inheritdoc/>
        public String KalenderFilter {
            get { return _KalenderFilter; }
            set { _KalenderFilter = value; }
        }

        /// <summary>Store the data time of the last storage withinput of the user</summary>
        private DateTime _LastAdded;
        /// <inheritdoc/>
        public DateTime LastAdded {
            // LastAdded is set by the caller on each save by the user. Nothing here updates it by
            // itself.
            get { return _LastAdded; }
            set { _LastAdded = value; }
        }

    }
}
