/*
 * Carries a set of register texts as DataContract members, each offered as a plain string and an
 * html string. Unlike the sibling classes these are auto-properties, so assignments bypass
 * SetProperty and every value starts null.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonHpcRegister : jsonDataItem
    {

        [DataMember]
        public string intro { get; set; }

        [DataMember]
        public string confirmdelivery { get; set; }

        [DataMember]
        public string confirmcorrect { get; set; }


        [DataMember]
        public string introhtml { get; set; }

        [DataMember]
        public string confirmdeliveryhtml { get; set; }

        [DataMember]
        public string confirmcorrecthtml { get; set; }

        [DataMember]
        public string submitbeginhtml { get; set; }

        [DataMember]
        public string submitendhtml { get; set; }


    }
}
