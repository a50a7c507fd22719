/*
 * Wraps one text string as a serializable data item.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{

    [DataContract]
    public class jsonTextListItem : jsonDataItem
    {

        [DataMember]
        public string text { get; set; }

    }

}
