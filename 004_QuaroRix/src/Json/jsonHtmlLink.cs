/*
 * Wraps a single url string as a DataContract member; it starts empty and is set through
 * SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonHtmlLink : jsonDataItem
    {
        private string _url = string.Empty;

        [DataMember]
        public string url { get => _url; set => SetProperty(ref _url, value); }
    }
}
