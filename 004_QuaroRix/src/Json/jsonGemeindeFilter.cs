using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A municipality a user or list can be filtered by.
    /// </summary>
    [DataContract]
    public class jsonGemeindeFilter : jsonDataItem
    {
        private string _bez;
        private int _gnr;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public int gnr { get => _gnr; set => SetProperty(ref _gnr, value); }
    }
}
