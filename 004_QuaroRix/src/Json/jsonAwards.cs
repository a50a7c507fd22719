/*
 * Data contracts for awards. jsonAward bundles a list of jsonAwardItem entries with a list of
 * jsonAwardFilter entries. Both item and filter carry bez and an int routesonr, which are the only
 * fields they have in common. All setters forward to the inherited SetProperty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonAward : jsonDataItem
    {
        private List<jsonAwardItem> _awards;
        /// <summary>
        /// Neither list has an initializer, so awards and filter read null on an instance built in
        /// code until they are assigned.
        /// </summary>
        private List<jsonAwardFilter> _awardfilter;

        [DataMember]
        public List<jsonAwardItem> awards
        {
            get { return _awards; }
            set { SetProperty(ref _awards, value); }
        }

        /// <summary>
        /// The serialized key is filter, taken from the property name, even though the backing
        /// field is _awardfilter.
        /// </summary>
        [DataMember]
        public List<jsonAwardFilter> filter
        {
            get { return _awardfilter; }
            set { SetProperty(ref _awardfilter, value); }
        }


    }

    [DataContract]
    public class jsonAwardFilter : jsonDataItem
    {
        private string _bez = string.Empty;
        private int _routesonr;

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public int routesonr
        {
            get { return _routesonr; }
            set { SetProperty(ref _routesonr, value); }
        }


    }

    [DataContract]
    public class jsonAwardItem : jsonDataItem
    {
        private string _bez = string.Empty;
        private string _text = string.Empty;
        private string _info = string.Empty;
        /// <summary>
        /// punkte defaults to 0 when no value is supplied.
        /// </summary>
        private int _punkte;
        private int _routesonr;

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public string text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        [DataMember]
        public string info
        {
            get { return _info; }
            set { SetProperty(ref _info, value); }
        }

        [DataMember]
        public int punkte
        {
            get { return _punkte; }
            set { SetProperty(ref _punkte, value); }
        }

        [DataMember]
        public int routesonr
        {
            get { return _routesonr; }
            set { SetProperty(ref _routesonr, value); }
        }


    }
}
