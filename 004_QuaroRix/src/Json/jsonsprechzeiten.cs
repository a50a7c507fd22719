/*
 * Maps three strings and a list of Personal entries onto DataMember properties backed by fields
 * set through SetProperty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// Office hours with the persons holding them.
    /// </summary>
    [DataContract]
    public class jsonsprechzeiten : jsonDataItem
    {
        private string _zeiten;
        private string _headerzeiten;
        private string _sprechtageheader;
        /// <summary>
        /// _personen starts null and stays null when the data has no such key, so code looping over
        /// personen needs a null check first.
        /// </summary>
        private List<Personal> _personen;

        [DataMember] public string zeiten { get => _zeiten; set => SetProperty(ref _zeiten, value); }
        [DataMember] public string headerzeiten { get => _headerzeiten; set => SetProperty(ref _headerzeiten, value); }
        [DataMember] public string sprechtageheader { get => _sprechtageheader; set => SetProperty(ref _sprechtageheader, value); }
        [DataMember] public List<Personal> personen { get => _personen; set => SetProperty(ref _personen, value); }
    }
}
