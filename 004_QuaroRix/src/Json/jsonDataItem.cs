/*
 * Abstract base for the json item classes. It holds the shared identity fields, splits combined id
 * and pid strings into their parts, and offers number-parsing helpers to subclasses. Setting id
 * fills onr and onrgnr, and setting pid fills publisheronr and publisheronrgnr. Whichever of a
 * combined value or its parts is assigned last therefore wins. onrAsInt and onrGnrAsInt parse
 * lazily and cache their result.
 */
using QuaroRix.Data;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public abstract class jsonDataItem : BindableBase, IJsonDataBase
    {
        private string _onrgnr = string.Empty;
        private string _onr = string.Empty;
        protected string _foto = string.Empty;
        private string _objekttyp = string.Empty;
        private string _id = string.Empty;
        private string _pid = string.Empty;
        private string _publisheronr = string.Empty;
        private string _publisheronrgnr = string.Empty;
        private string _pot = string.Empty;
        private int _did = int.MinValue;
        private int _onrAsInt = 0;
        private int _onrGnrAsInt = 0;
        private DateTime _edate = DateTime.MinValue;

        [DataMember] public string onr
        {
            get { return _onr; }
            set { SetProperty(ref _onr, value); }
        }

        /// <summary>
        /// Parses onr on the first read and caches the result, with 0 doubling as the
        /// not-yet-parsed marker. An onr of "0", empty or non-numeric is therefore parsed again on
        /// every read. Once a nonzero value is cached, a later change of onr does not update it.
        /// </summary>
        public virtual int onrAsInt
        {
            get
            {
                if (_onrAsInt == 0)
                {
                    int.TryParse(_onr, out _onrAsInt);
                }

                return _onrAsInt;
            }
        }

        [DataMember] public string onrgnr
        {
            get { return _onrgnr; }
            set { SetProperty(ref _onrgnr, value); }
        }

        [DataMember] public string id
        {
            get { return _id; }
            set
            {
                SetProperty(ref _id, value);
                // For example, "123-4" sets onr to "123" and onrgnr to "4", and "123-4-5" drops
                // everything after the second dash. "123" sets only onr and leaves onrgnr
                // unchanged. Null or empty touches neither.
                if (!String.IsNullOrEmpty(value))
                {
                    if (value.Contains('-'))
                    {
                        string[] ids = value.Split('-');
                        onr = ids[0];
                        onrgnr = ids[1];
                    }
                    else
                    {
                        onr = value;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same lazy parse-and-cache rule as onrAsInt, applied to onrgnr.
        /// </summary>
        public virtual int onrGnrAsInt
        {
            get
            {
                if (_onrGnrAsInt == 0)
                {
                    int.TryParse(_onrgnr, out _onrGnrAsInt);
                }

                return _onrGnrAsInt;
            }
        }

        /// <summary>
        /// Subclasses override this to supply OrtFilter; the base version returns null.
        /// </summary>
        protected virtual string getOrtFilter()
        {
            return null;
        }

        public string OrtFilter
        {
            get { return getOrtFilter(); }
        }

        /// <summary>
        /// Returns NaN for null, empty or unparsable text and also for a parsed 0, so a literal
        /// zero looks the same as missing data. NumberStyles.Any together with
        /// Tools.numberFormatProvider decides which signs and separators are accepted.
        /// </summary>
        protected double doubleFromString(string s)
        {
            double d;
            if (!String.IsNullOrEmpty(s) &&
                Double.TryParse(s, System.Globalization.NumberStyles.Any, Tools.numberFormatProvider, out d))
            {
                if (d == 0)
                    return Double.NaN;
                else
                    return d;
            }
            return Double.NaN;
        }

        /// <summary>
        /// Parses as a double first so decimal text is accepted, then truncates toward zero: text
        /// read as 312.8 gives 312, and -2.9 gives -2. Null, empty or unparsable text gives 0.
        /// </summary>
        protected int intFromString(string s)
        {
            double d;
            if (!String.IsNullOrEmpty(s) && Double.TryParse(s, System.Globalization.NumberStyles.Any, Tools.numberFormatProvider, out d))
            {
                return (int)d;
            }
            return 0;
        }

        /// <summary>
        /// The getter turns an empty _foto into null, so a fresh object returns null. _foto is
        /// protected, so subclasses can write it without going through SetProperty.
        /// </summary>
        [DataMember]
        public string foto
        {
            get
            {
                if (!string.IsNullOrEmpty(_foto))
                    return _foto;
                else
                    return null;
            }
            set
            {
                SetProperty(ref _foto, value);
            }
        }

        [DataMember]
        public int objektlink
        {
            get { return _objektlink; }
            set { SetProperty(ref _objektlink, value); }
        }

        [DataMember]
        public string objekttyp
        {
            get { return _objekttyp; }
            set { SetProperty(ref _objekttyp, value); }
        }

        [DataMember]
        public string publisheronr
        {
            get { return _publisheronr; }
            set { SetProperty(ref _publisheronr, value); }
        }

        [DataMember]
        public string publisheronrgnr
        {
            get { return _publisheronrgnr; }
            set { SetProperty(ref _publisheronrgnr, value); }
        }

        [DataMember]
        public string pid
        {
            get { return _pid; }
            set
            {
                SetProperty(ref _pid, value);
                if (!string.IsNullOrEmpty(value))
                {
                    // Only values containing a dash are split; for example, "7-2" gives
                    // publisheronr "7" and publisheronrgnr "2". Without a dash neither part is
                    // touched, whereas id would still set onr.
                    if (value.Split('-').Length >= 2)
                    {
                        string[] ids = value.Split('-');
                        publisheronr = ids[0];
                        publisheronrgnr = ids[1];
                    }
                }
            }
        }

        [DataMember]
        public string pot
        {
            get { return _pot; }
            set { SetProperty(ref _pot, value); }
        }

        [DataMember]
        public int did
        {
            get { return _did; }
            set { SetProperty(ref _did, value); }
        }

        [DataMember]
        public DateTime edate
        {
            get { return _edate; }
            set { SetProperty(ref _edate, value); }
        }

        private int _objektlink = 0;

        /// <summary>
        /// Joins objekttyp, "&amp;onr=" and the objektlink number, so "T" and 42 give
        /// "T&amp;onr=42". Returns null when objektlink is 0 or objekttyp is empty.
        /// </summary>
        public string buildObjektlinkUrl()
        {
            if (_objektlink != 0 && !String.IsNullOrEmpty(_objekttyp))
            {
                return _objekttyp + "&onr=" + _objektlink.ToString();
            }

            return null;
        }
    }
}
