/*
 * Data-contract item for one Zusatzseite entry with bez, text and typtext strings, each starting
 * empty and set through the inherited SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonZusatzseiteListItem : jsonDataItem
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
        /// typtext is text, not a numeric type id, so this type does no lookup.
        /// </summary>
        private string _typtext = string.Empty;
        [DataMember]
        public string typtext
        {
            get => _typtext;
            set => SetProperty(ref _typtext, value);
        }
    }
}
