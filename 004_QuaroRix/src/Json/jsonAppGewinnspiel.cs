/*
 * Data contract for one Gewinnspiel: bez, text, vorschautext, a registrationrequired flag, a URL
 * in urlTeilnahmebedingung, and a date. Every setter forwards to the inherited SetProperty.
 */
using System;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    public class jsonAppGewinnspiel : jsonDataItem
    {
        private string _bez = string.Empty;
        private string _text = string.Empty;
        private string _vorschautext = string.Empty;
        private bool _registrationrequired = false;
        private string _urlTeilnahmebedingung = string.Empty;
        /// <summary>
        /// Explicitly set to DateTime.MinValue, which is also the DateTime default. An unset date
        /// therefore reads as DateTime.MinValue, and callers can compare against it to detect that.
        /// </summary>
        private DateTime _datum = DateTime.MinValue;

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
        public string vorschautext
        {
            get { return _vorschautext; }
            set { SetProperty(ref _vorschautext, value); }
        }

        [DataMember]
        public bool registrationrequired
        {
            get { return _registrationrequired; }
            set { SetProperty(ref _registrationrequired, value); }
        }

        [DataMember]
        public string urlTeilnahmebedingung
        {
            get { return _urlTeilnahmebedingung; }
            set { SetProperty(ref _urlTeilnahmebedingung, value); }
        }

        [DataMember]
        public DateTime datum
        {
            get { return _datum; }
            set { SetProperty(ref _datum, value); }
        }
    }
}
