/*
 * Pairs a funktion string with two lists, person and foerderung, as data-contract members written
 * through SetProperty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A function (role) and the persons holding it.
    /// </summary>
    [DataContract]
    public class jsonFuehrungsPersonListItem : jsonDataItem
    {
        private string _funktion;
        /// <summary>
        /// Both list fields start as null and stay null unless assigned, so readers must check
        /// before iterating.
        /// </summary>
        private List<jsonPersonListItem> _person;
        private List<jsonFoerderungListItem> _foerderung;

        [DataMember] public string funktion { get => _funktion; set => SetProperty(ref _funktion, value); }
        [DataMember] public List<jsonPersonListItem> person { get => _person; set => SetProperty(ref _person, value); }
        [DataMember] public List<jsonFoerderungListItem> foerderung { get => _foerderung; set => SetProperty(ref _foerderung, value); }
    }
}
