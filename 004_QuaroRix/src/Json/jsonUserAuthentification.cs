/*
 * Bundles three lists: usertyps and userages, both of jsonAuthentificationTyp, and gemeinden of
 * jsonGemeindeFilter. Each is null until assigned, and every setter goes through the base class's
 * SetProperty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace QuaroRix.Json
{

    [DataContract]
    public class jsonUserAuthentification : jsonDataItem
    {
        private List<jsonAuthentificationTyp> _usertyps;
        private List<jsonAuthentificationTyp> _userages;
        private List<jsonGemeindeFilter> _gemeinden;

        [DataMember]
        public List<jsonAuthentificationTyp> usertyps
        {
            get { return _usertyps; }
            set { SetProperty(ref _usertyps, value); }
        }

        [DataMember]
        public List<jsonAuthentificationTyp> userages
        {
            get { return _userages; }
            set { SetProperty(ref _userages, value); }
        }

        [DataMember]
        public List<jsonGemeindeFilter> gemeinden
        {
            get { return _gemeinden; }
            set { SetProperty(ref _gemeinden, value); }
        }

    }

    /// <summary>
    /// One entry with a bez and a typid. typid defaults to -1, so an entry whose id was never set
    /// can be told apart from one with id 0.
    /// </summary>
    [DataContract]
    public class jsonAuthentificationTyp : jsonDataItem
    {
        private string _bez = string.Empty;
        private int _typid = -1;

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public int typid
        {
            get { return _typid; }
            set { SetProperty(ref _typid, value); }
        }

    }

}
