/*
 * Carries a single Token string as a serializable data item.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonToken: jsonDataItem
    {
        [DataMember]
        public string Token { get; set; }
    }
}
