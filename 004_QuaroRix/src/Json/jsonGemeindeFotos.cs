/*
 * Holds one photo gallery as a data-contract item: bez labels it and fotos carries its
 * jsonFotoInfo entries, each stored through the inherited SetProperty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A photo gallery of the municipality.
    /// </summary>
    [DataContract]
    public class jsonGemeindeFotos : jsonDataItem
    {
        private string _bez;
        private List<jsonFotoInfo> _fotos;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public List<jsonFotoInfo> fotos { get => _fotos; set => SetProperty(ref _fotos, value); }
    }
}
