/*
 * Bundles a job list with two jsonJobTyp lists as DataContract members. The list kept in _jobtyp
 * is exposed and serialized under the key filter, while jobtyps has its own field, so the two
 * lists never share data.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonJobs : jsonDataItem
    {
        private List<jsonJobListItem> _jobs;
        private List<jsonJobTyp> _jobtyp;
        private List<jsonJobTyp> _jobtyps;

        [DataMember]
        public List<jsonJobListItem> jobs { get => _jobs; set => SetProperty(ref _jobs, value); }

        [DataMember]
        public List<jsonJobTyp> filter { get => _jobtyp; set => SetProperty(ref _jobtyp, value); }

        [DataMember]
        public List<jsonJobTyp> jobtyps { get => _jobtyps; set => SetProperty(ref _jobtyps, value); }
    }
}
