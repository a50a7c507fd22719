/*
 * Holds the name, tel and zeiten strings of one entry; each property reads its private field and
 * writes it through the inherited SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A person of the office hours list.
    /// </summary>
    [DataContract]
    public class Personal : jsonDataItem
    {
        private string _name;
        private string _tel;
        private string _zeiten;

        [DataMember] public string name { get => _name; set => SetProperty(ref _name, value); }
        [DataMember] public string tel { get => _tel; set => SetProperty(ref _tel, value); }
        [DataMember] public string zeiten { get => _zeiten; set => SetProperty(ref _zeiten, value); }
    }
}
