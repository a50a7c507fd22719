/*
 * Data contract for one Amtswege entry: bez, an external link, a provider logo and URL, and
 * typoonr with typobez. Each value is stored in a private field and assigned through the inherited
 * SetProperty.
 */
using System;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonAmtswegeListItem : jsonDataItem
    {
        private string _bez = string.Empty;
        private string _externallink= string.Empty;
        private string _providerlogo = string.Empty;
        private string _providerurl = string.Empty;
        /// <summary>
        /// Starts at Int32.MinValue rather than 0, so an instance built in code whose typoonr was
        /// never assigned can be told apart from one explicitly set to 0.
        /// </summary>
        private int _typoonr = Int32.MinValue;
        private string _typobez = string.Empty;


        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public string externallink
        {
            get { return _externallink; }
            set { SetProperty(ref _externallink, value); }
        }

        [DataMember]
        public string providerlogo
        {
            get { return _providerlogo; }
            set { SetProperty(ref _providerlogo, value); }
        }

        [DataMember]
        public string providerurl
        {
            get { return _providerurl; }
            set { SetProperty(ref _providerurl, value); }
        }
        [DataMember]
        public int typoonr
        {
            get { return _typoonr; }
            set { SetProperty(ref _typoonr, value); }
        }

        [DataMember]
        public string typobez
        {
            get { return _typobez; }
            set { SetProperty(ref _typobez, value); }
        }
    }
}
