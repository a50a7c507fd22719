/*
 * Defines two sqlite-net table rows that describe push subscription tags for an object. pushTags
 * holds the full set of tag fields and turns them into a query-string style tag through
 * getPushTag. pushTagsExtended holds only the object numbers and an object type. Both classes use
 * an auto-incremented DataRecordId as primary key, index Gnr, and derive an Id of the form
 * Onr-OnrGnr that is not stored. The properties simply wrap their backing fields and do no
 * validation.
 */
using System;
using SQLite;

namespace QuaroRix.Sql
{

    /// <summary>
    /// Row type for a push tag. Each public read/write property except the Ignore-marked lastSynced
    /// becomes a column, and getPushTag writes the values in a fixed key order.
    /// </summary>
    public class pushTags
    {
        private int _Gnr;
        private int _Onr;
        private int _OnrGnr;
        private string _Bez;
        private int _FunktionTypId;
        private Guid _KachelGid;
        private DateTime _ObjektAktionsDatum;
        private int _PushDelay;
        private DateTime _PushDate;
        private string _HnrId;
        private string _TypoOnr;
        private string _StrassenName;
        private string _Hausnummer;

        /// <summary>FunktionTypId values of tags: a waste calendar tag carries the waste calendar function.</summary>
        public static class eFunktionTypId { public const int Muell = (int)QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.muellkalender; }

        /// <summary>
        /// SQLite assigns this value on insert, so a new instance holds 0 until it has been
        /// inserted.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int DataRecordId { get; set; }
        /// <summary>
        /// Gnr is indexed, so queries that filter on it can use the index instead of scanning the
        /// table.
        /// </summary>
        [Indexed]
        public int Gnr
        {
            get
            {
                return _Gnr;
            }
            set
            {
                _Gnr = value;
            }
        }
        public int Onr
        {
            get
            {
                return _Onr;
            }
            set
            {
                _Onr = value;
            }
        }
        public int OnrGnr
        {
            get
            {
                return _OnrGnr;
            }
            set
            {
                _OnrGnr = value;
            }
        }
        public string Bez
        {
            get
            {
                return _Bez;
            }
            set
            {
                _Bez = value;
            }
        }
        public int FunktionTypId
        {
            get
            {
                return _FunktionTypId;
            }
            set
            {
                _FunktionTypId = value;
            }
        }
        /// <summary>
        /// getPushTag writes an unset KachelGid (Guid.Empty) as kachelgid=0 instead of as Guid
        /// text.
        /// </summary>
        public Guid KachelGid
        {
            get
            {
                return _KachelGid;
            }
            set
            {
                _KachelGid = value;
            }
        }
        /// <summary>
        /// DateTime.MinValue means no date here, and getPushTag then writes 0 instead of a
        /// millisecond timestamp.
        /// </summary>
        public DateTime ObjektAktionsDatum
        {
            get
            {
                return _ObjektAktionsDatum;
            }
            set
            {
                _ObjektAktionsDatum = value;
            }
        }
        public int PushDelay
        {
            get
            {
                return _PushDelay;
            }
            set
            {
                _PushDelay = value;
            }
        }
        /// <summary>
        /// When written into the tag, this follows the same MinValue-to-0 rule as
        /// ObjektAktionsDatum.
        /// </summary>
        public DateTime PushDate
        {
            get
            {
                return _PushDate;
            }
            set
            {
                _PushDate = value;
            }
        }
        /// <summary>
        /// Starts at DateTime.MinValue. Because lastSynced is marked Ignore, it is never stored in
        /// the table, so rows loaded from the table come back with MinValue here.
        /// </summary>
        private DateTime _lastSynced = DateTime.MinValue;
        [Ignore]
        public DateTime lastSynced
        {
            get
            {
                return _lastSynced;
            }
            set
            {
                _lastSynced = value;
            }
        }
        public string HnrId
        {
            get
            {
                return _HnrId;
            }
            set
            {
                _HnrId = value;
            }
        }
        public string TypoOnr
        {
            get
            {
                return _TypoOnr;
            }
            set
            {
                _TypoOnr = value;
            }
        }
        public string StrassenName
        {
            get
            {
                return _StrassenName;
            }
            set
            {
                _StrassenName = value;
            }
        }
        public string Hausnummer
        {
            get
            {
                return _Hausnummer;
            }
            set
            {
                _Hausnummer = value;
            }
        }

        /// <summary>
        /// Builds the tag by appending every field as &amp;key=value and then dropping the leading
        /// '&amp;' with ToString(1, Length-1). For example, Gnr=5, Onr=12 and OnrGnr=3 give a
        /// string that starts gnr=5&amp;onr=12&amp;onrgnr=3&amp;funktiontypid=. The order of the
        /// appends fixes the key order, and null strings produce an empty value such as hnrid=.
        /// </summary>
        public string getPushTag()
        {
            string tagString;

            System.Text.StringBuilder tagStringBuilder = new System.Text.StringBuilder();
            tagStringBuilder.AppendFormat("&gnr={0}", Gnr);
            tagStringBuilder.AppendFormat("&onr={0}", Onr);
            tagStringBuilder.AppendFormat("&onrgnr={0}", OnrGnr);
            tagStringBuilder.AppendFormat("&funktiontypid={0}", FunktionTypId);
            tagStringBuilder.AppendFormat("&kachelgid={0}", (Guid.Empty == KachelGid ? "0" : KachelGid.ToString()));
            // Counts milliseconds since 1970-01-01 by plain subtraction, without converting
            // DateTimeKind, so the date's own clock is used as is; for example, 1970-01-02 00:00
            // gives 86400000.
            tagStringBuilder.AppendFormat("&objactiondate={0}", (ObjektAktionsDatum != DateTime.MinValue ? (long)ObjektAktionsDatum.Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds : 0L));
            tagStringBuilder.AppendFormat("&pushdelay={0}", (PushDelay));
            tagStringBuilder.AppendFormat("&pushdate={0}", (PushDate != DateTime.MinValue ? (long)PushDate.Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds : 0L));
            tagStringBuilder.AppendFormat("&hnrid={0}", HnrId);
            tagStringBuilder.AppendFormat("&typoonr={0}", TypoOnr);
            tagStringBuilder.AppendFormat("&strasse={0}", StrassenName);
            tagStringBuilder.AppendFormat("&hausnummer={0}", Hausnummer);
            // Bez is percent-encoded with Uri.EscapeDataString, so a space becomes %20 and '&'
            // becomes %26, and a null Bez gives an empty value. Because it is appended last, bez
            // is always the final key.
            tagStringBuilder.AppendFormat("&bez={0}", (Bez != null ? System.Uri.EscapeDataString(Bez)  : ""));
            tagString = tagStringBuilder.ToString(1, tagStringBuilder.Length - 1);

            return tagString;
        }

        /// <summary>
        /// Not stored. Joins Onr and OnrGnr with a dash, so Onr=12 and OnrGnr=3 give 12-3. Two rows
        /// with the same pair therefore share an Id even when their DataRecordId values differ.
        /// </summary>
        [Ignore]
        public string Id
        {
            get
            {
                return this.Onr.ToString() + "-" + this.OnrGnr.ToString();
            }
        }
    }

    /// <summary>
    /// Smaller row type that holds only the object numbers and Objekttyp. It has the same
    /// auto-increment key, Gnr index and Onr-OnrGnr Id as pushTags but no tag serialization.
    /// </summary>
    public class pushTagsExtended
    {
        private int _Gnr;
        private int _Onr;
        private int _OnrGnr;
        private string _Objekttyp;

        [PrimaryKey, AutoIncrement]
        public int DataRecordId { get; set; }
        [Indexed]
        public int Gnr
        {
            get
            {
                return _Gnr;
            }
            set
            {
                _Gnr = value;
            }
        }
        public int Onr
        {
            get
            {
                return _Onr;
            }
            set
            {
                _Onr = value;
            }
        }
        public int OnrGnr
        {
            get
            {
                return _OnrGnr;
            }
            set
            {
                _OnrGnr = value;
            }
        }
        public string Objekttyp
        {
            get
            {
                return _Objekttyp;
            }
            set
            {
                _Objekttyp = value;
            }
        }

        /// <summary>
        /// Not stored; built the same way as pushTags.Id.
        /// </summary>
        [Ignore]
        public string Id
        {
            get
            {
                return this.Onr.ToString() + "-" + this.OnrGnr.ToString();
            }
        }
    }

}
