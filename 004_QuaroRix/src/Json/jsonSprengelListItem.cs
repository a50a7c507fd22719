/*
 * Data-contract item with one bez string that starts empty and is set through the inherited
 * SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonSprengelListItem : jsonDataItem
    {
        private string _bez = string.Empty;
        [DataMember]
        public string bez
        {
            get => _bez;
            set => SetProperty(ref _bez, value);
        }
    }
}
