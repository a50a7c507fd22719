/*
 * Holds two serializable records of user data: jsonBenutzer, with string fields such as email, tel
 * and login, two decimal point balances and a promoted flag, and jsonBenutzerFids, which pairs a
 * benutzeronr with a typid and a fremdid. Each property keeps a private backing field. Each setter
 * passes that field by ref to SetProperty, inherited from jsonDataItem, so every change goes
 * through that one base method. Members marked DataMember make up the serialized shape. FidTyp has
 * no setter and no mark, and is worked out from typid each time it is read.
 */
using System;

namespace QuaroRix.Json
{
    /// <summary>
    /// The string fields start as String.Empty rather than null, so code that builds a new instance
    /// can read or concatenate them without null checks until something assigns null.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class jsonBenutzer : jsonDataItem
    {
        /// <summary>
        /// anrede is a numeric code, not text, and a new instance holds 0 until it is set.
        /// </summary>
        private int _anrede;
        [System.Runtime.Serialization.DataMember]
        public int anrede
        {
            get { return _anrede; }
            set { SetProperty(ref _anrede, value); }
        }

        private string _email = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string email
        {
            get { return _email; }
            set { SetProperty(ref _email, value); }
        }

        private string _vtitel= String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string vtitel
        {
            get { return _vtitel; }
            set { SetProperty(ref _vtitel, value); }
        }

        private string _htitel = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string htitel
        {
            get { return _htitel; }
            set { SetProperty(ref _htitel, value); }
        }

        private string _vname = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string vname
        {
            get { return _vname; }
            set { SetProperty(ref _vname, value); }
        }

        private string _nname = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string nname
        {
            get { return _nname; }
            set { SetProperty(ref _nname, value); }
        }

        private string _strasse = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string strasse
        {
            get { return _strasse; }
            set { SetProperty(ref _strasse, value); }
        }

        private string _plz = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string plz
        {
            get { return _plz; }
            set { SetProperty(ref _plz, value); }
        }

        private string _ort = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string ort
        {
            get { return _ort; }
            set { SetProperty(ref _ort, value); }
        }

        private string _hnr = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string hnr
        {
            get { return _hnr; }
            set { SetProperty(ref _hnr, value); }
        }

        private string _web = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string web
        {
            get { return _web; }
            set { SetProperty(ref _web, value); }
        }

        private string _fax = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string fax
        {
            get { return _fax; }
            set { SetProperty(ref _fax, value); }
        }

        private string _tel = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string tel
        {
            get { return _tel; }
            set { SetProperty(ref _tel, value); }
        }

        private string _mobil = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string mobil
        {
            get { return _mobil; }
            set { SetProperty(ref _mobil, value); }
        }

        private string _login = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string login
        {
            get { return _login; }
            set { SetProperty(ref _login, value); }
        }

        private string _promotionid = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string promotionid
        {
            get { return _promotionid; }
            set { SetProperty(ref _promotionid, value); }
        }

        /// <summary>
        /// Both point balances are decimal and start at 0, so fractional point values keep exact
        /// decimal precision instead of binary floating-point rounding.
        /// </summary>
        private decimal _werberpunkte = 0;
        [System.Runtime.Serialization.DataMember]
        public decimal werberpunkte
        {
            get { return _werberpunkte; }
            set { SetProperty(ref _werberpunkte, value); }
        }

        private decimal _geworbenpunkte = 0;
        [System.Runtime.Serialization.DataMember]
        public decimal geworbenpunkte
        {
            get { return _geworbenpunkte; }
            set { SetProperty(ref _geworbenpunkte, value); }
        }

        private bool _promoted = false;
        [System.Runtime.Serialization.DataMember]
        public bool promoted
        {
            get { return _promoted; }
            set { SetProperty(ref _promoted, value); }
        }
    }

    /// <summary>
    /// Pairs a benutzeronr with a fremdid string and a numeric typid, and FidTyp exposes typid as a
    /// Helpers.BenutzerFIdTyp value.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class jsonBenutzerFids : jsonDataItem
    {
        private int _benutzeronr;
        [System.Runtime.Serialization.DataMember]
        public int benutzeronr
        {
            get { return _benutzeronr; }
            set { SetProperty(ref _benutzeronr, value); }
        }

        private int _typid;
        [System.Runtime.Serialization.DataMember]
        public int typid
        {
            get { return _typid; }
            set { SetProperty(ref _typid, value); }
        }

        /// <summary>
        /// Computed on every read and not marked DataMember, so it stays out of the data contract
        /// and needs no backing field. To change it, set typid.
        /// </summary>
        public Helpers.BenutzerFIdTyp FidTyp
        {
            get {
                try {
                    // The int is reinterpreted as the enum by an explicit cast, so typid 0 yields
                    // the BenutzerFIdTyp value 0.
                    return (Helpers.BenutzerFIdTyp)typid;
                }
                catch {
                    return Helpers.BenutzerFIdTyp.Telsarix;
                }
            }
        }

        /// <summary>
        /// fremdid defaults to String.Empty, so an entry that was never filled reads as empty text
        /// rather than null.
        /// </summary>
        private string _fremdid = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string fremdid
        {
            get { return _fremdid; }
            set { SetProperty(ref _fremdid, value); }
        }
    }
}
