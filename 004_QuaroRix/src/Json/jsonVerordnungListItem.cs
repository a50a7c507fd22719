/*
 * Data-contract list item holding a bez title, text, a date string, metadata for one attached file
 * and a nested list of jsonTypoListItem entries; all string fields start empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonVerordnungListItem : jsonDataItem
    {
        private string _bez = string.Empty;
        [DataMember]
        public string bez
        {
            get => _bez;
            set => SetProperty(ref _bez, value);
        }
        private string _text = string.Empty;
        [DataMember]
        public string text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }
        /// <summary>
        /// datum is text rather than DateTime, so this type does no date parsing.
        /// </summary>
        private string _datum = string.Empty;
        [DataMember]
        public string datum
        {
            get => _datum;
            set => SetProperty(ref _datum, value);
        }

        /// <summary>
        /// datei, dateibez, dateisize and dateiextension describe the attached file purely as
        /// strings; dateisize is not numeric, so any size arithmetic has to parse it first.
        /// </summary>
        private string _datei = string.Empty;
        [DataMember]
        public string datei
        {
            get => _datei;
            set => SetProperty(ref _datei, value);
        }
        private string _dateibez = string.Empty;
        [DataMember]
        public string dateibez
        {
            get => _dateibez;
            set => SetProperty(ref _dateibez, value);
        }
        private string _dateisize = string.Empty;
        [DataMember]
        public string dateisize
        {
            get => _dateisize;
            set => SetProperty(ref _dateisize, value);
        }

        private string _dateiextension = string.Empty;
        [DataMember]
        public string dateiextension
        {
            get => _dateiextension;
            set => SetProperty(ref _dateiextension, value);
        }


        /// <summary>
        /// Unlike the strings, typolist has no initializer and is null until assigned, so readers
        /// must check it before iterating.
        /// </summary>
        private List<jsonTypoListItem> _typolist;
        [DataMember]
        public List<jsonTypoListItem> typolist
        {
            get => _typolist;
            set => SetProperty(ref _typolist, value);
        }
    }
}
