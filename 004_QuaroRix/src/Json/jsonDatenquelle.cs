/*
 * Holds one jsonDatenquelle entry: a bez, several provider strings and an int piwikextraid. Each
 * is a plain get/set through the inherited SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonDatenquelle : jsonDataItem
    {
        private string _bez = string.Empty;
        [DataMember] public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        private string _providerlogo = string.Empty;
        [DataMember] public string providerlogo
        {
            get { return _providerlogo; }
            set { SetProperty(ref _providerlogo, value); }
        }

        private string _providername = string.Empty;
        [DataMember] public string providername
        {
            get { return _providername; }
            set { SetProperty(ref _providername, value); }
        }

        /// <summary>
        /// providerurl and providernewentryurl are kept as plain strings, with no parsing or
        /// checking on set or get.
        /// </summary>
        private string _providerurl = string.Empty;
        [DataMember] public string providerurl
        {
            get { return _providerurl; }
            set { SetProperty(ref _providerurl, value); }
        }

        private string _providernewentrytext = string.Empty;
        [DataMember] public string providernewentrytext
        {
            get { return _providernewentrytext; }
            set { SetProperty(ref _providernewentrytext, value); }
        }

        private string _providernewentryurl = string.Empty;
        [DataMember] public string providernewentryurl
        {
            get { return _providernewentryurl; }
            set { SetProperty(ref _providernewentryurl, value); }
        }

        /// <summary>
        /// piwikextraid starts at int.MinValue rather than 0 on construction, while every string
        /// field here starts as string.Empty.
        /// </summary>
        private int _piwikextraid = int.MinValue;
        [DataMember] public int piwikextraid
        {
            get { return _piwikextraid; }
            set { SetProperty(ref _piwikextraid, value); }
        }
    }
}
