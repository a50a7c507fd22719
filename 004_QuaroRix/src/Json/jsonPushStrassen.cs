/*
 * Bundles a modification timestamp with two lists for a serializer that honours DataContract, and
 * stores each property through SetProperty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// Streets and interests of the waste calendar push.
    /// </summary>
    [DataContract]
    public class jsonPushStrassen : jsonDataItem
    {
        private DateTime _lastModifyDate;
        /// <summary>
        /// Neither list has an initializer, so each one stays null when the data leaves it out.
        /// </summary>
        private List<jsonMuellkalenderStrassen> _strassen;
        private List<jsonInteressenItem> _interessen;

        [DataMember] public DateTime lastModifyDate { get => _lastModifyDate; set => SetProperty(ref _lastModifyDate, value); }
        [DataMember] public List<jsonMuellkalenderStrassen> strassen { get => _strassen; set => SetProperty(ref _strassen, value); }
        [DataMember] public List<jsonInteressenItem> interessen { get => _interessen; set => SetProperty(ref _interessen, value); }
    }
}
