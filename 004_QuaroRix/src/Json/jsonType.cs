/*
 * Describes a type entry with bez, typid, katid and a raw extraData string, and decodes extraData
 * on demand into a typed object. typid defaults to -1. TypExtraDataBase is an empty base so that
 * different kinds of extra data can come back through one property. TypExtaName, holding one Name,
 * is the subtype built here.
 */
using System.Runtime.Serialization;
using System.Text.Json;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonTyp : jsonDataItem
    {
        private string _bez = string.Empty;
        private int _typid = -1;
        private string _katid = string.Empty;
        private string _extraData = string.Empty;
        private TypExtraDataBase _TypExtraData;

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public int typid
        {
            get { return _typid; }
            set { SetProperty(ref _typid, value); }
        }

        [DataMember]
        public string katid
        {
            get { return _katid; }
            set { SetProperty(ref _katid, value); }
        }

        [DataMember]
        public string extraData
        {
            get { return _extraData; }
            set { SetProperty(ref _extraData, value); }
        }

        /// <summary>
        /// Built on first read and then cached. For katid JALRAVO_FRACTION, it parses extraData as
        /// JSON into TypExtaName with case-insensitive property names, or creates an empty
        /// TypExtaName when extraData is empty; any other katid yields null. Once built, it is not
        /// rebuilt when katid or extraData change. Malformed JSON makes System.Text.Json throw from
        /// this getter.
        /// </summary>
        public TypExtraDataBase TypExtraData
        {
            get
            {
                if (_TypExtraData == null)
                {
                    if (katid == "JALRAVO_FRACTION")
                    {
                        if (!string.IsNullOrEmpty(extraData))
                        {
                            _TypExtraData = JsonSerializer.Deserialize<TypExtaName>(extraData, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
                        }
                        else
                        {
                            _TypExtraData = new TypExtaName();
                        }
                    }
                }
                return _TypExtraData;
            }
        }
    }

    public class TypExtraDataBase
    {

    }

    public class TypExtaName : TypExtraDataBase
    {
        public string Name { get; set; }
    }
}
