/*
 * Holds one DataContract record made of text, contact, link, attachment and email strings, two
 * id-and-label pairs, a date and a list of jsonTypoListItem. Each setter goes through the
 * inherited SetProperty, and nothing in this class validates or derives values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonInseratListItem : jsonDataItem
    {
        private string _bez = string.Empty;
        /// <summary>
        /// datum starts at DateTime.MinValue for instances created in code, so a caller checking
        /// for a set date compares against MinValue.
        /// </summary>
        private DateTime _datum = DateTime.MinValue;
        private string _text = string.Empty;
        private string _kontakt = string.Empty;
        private string _link = string.Empty;
        private string _linkbez = string.Empty;
        private string _datei = string.Empty;
        private string _dateibez = string.Empty;
        private string _dateisize = string.Empty;
        private string _dateiextension = string.Empty;
        /// <summary>
        /// rubriktypid and inserattypid start at -1, and each pairs with its bez label. Id and
        /// label are set independently, so nothing here keeps them in step.
        /// </summary>
        private int _rubriktypid = -1;
        private string _rubriktypbez = string.Empty;
        private int _inserattypid = -1;
        private string _inserattypbez = string.Empty;
        private string _email = string.Empty;
        /// <summary>
        /// typoonrlist has no default and stays null unless assigned or present in the payload, so
        /// enumerate it only after a null check.
        /// </summary>
        private List<jsonTypoListItem> _typoonrlist;

        [DataMember]
        public string bez { get => _bez; set => SetProperty(ref _bez, value); }

        [DataMember]
        public DateTime datum { get => _datum; set => SetProperty(ref _datum, value); }

        [DataMember]
        public string text { get => _text; set => SetProperty(ref _text, value); }

        [DataMember]
        public string kontakt { get => _kontakt; set => SetProperty(ref _kontakt, value); }

        /// <summary>
        /// link and linkbez are separate strings, so an empty linkbez alongside a non-empty link is
        /// accepted and stored as is.
        /// </summary>
        [DataMember]
        public string link { get => _link; set => SetProperty(ref _link, value); }

        [DataMember]
        public string linkbez { get => _linkbez; set => SetProperty(ref _linkbez, value); }

        [DataMember]
        public string datei { get => _datei; set => SetProperty(ref _datei, value); }

        [DataMember]
        public string dateibez { get => _dateibez; set => SetProperty(ref _dateibez, value); }

        [DataMember]
        public string dateisize { get => _dateisize; set => SetProperty(ref _dateisize, value); }

        [DataMember]
        public string dateiextension { get => _dateiextension; set => SetProperty(ref _dateiextension, value); }

        [DataMember]
        public int rubriktypid { get => _rubriktypid; set => SetProperty(ref _rubriktypid, value); }

        [DataMember]
        public string rubriktypbez { get => _rubriktypbez; set => SetProperty(ref _rubriktypbez, value); }

        [DataMember]
        public int inserattypid { get => _inserattypid; set => SetProperty(ref _inserattypid, value); }

        [DataMember]
        public string inserattypbez { get => _inserattypbez; set => SetProperty(ref _inserattypbez, value); }

        [DataMember]
        public string email { get => _email; set => SetProperty(ref _email, value); }

        [DataMember]
        public List<jsonTypoListItem> typoonrlist { get => _typoonrlist; set => SetProperty(ref _typoonrlist, value); }
    }
}
