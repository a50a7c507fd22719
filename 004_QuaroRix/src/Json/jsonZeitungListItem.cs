/*
 * Data-contract list item for one Zeitung entry with text, a DateTime date, a bez title and
 * metadata for one attached file; every string starts empty.
 */
using System;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonZeitungListItem : jsonDataItem
    {
        private string _text = string.Empty;
        [DataMember]
        public string text
        {
            get => _text;
            set => SetProperty(ref _text, value);

        }
        /// <summary>
        /// Unlike the string datum fields of several sibling items, datum here is a DateTime and
        /// reads DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _datum;
        [DataMember]
        public DateTime datum
        {
            get => _datum;
            set => SetProperty(ref _datum, value);
        }
        private string _bez = string.Empty;
        [DataMember]
        public string bez
        {
            get => _bez;
            set => SetProperty(ref _bez, value);
        }
        /// <summary>
        /// datei, dateisize, dateibez and dateiextension are all plain strings describing the file;
        /// dateisize has to be parsed before any numeric use.
        /// </summary>
        private string _datei = string.Empty;
        [DataMember]
        public string datei
        {
            get => _datei;
            set => SetProperty(ref _datei, value);
        }

        private string _dateisize = string.Empty;
        [DataMember]
        public string dateisize
        {
            get => _dateisize;
            set => SetProperty(ref _dateisize, value);
        }

        private string _dateibez = string.Empty;
        [DataMember]
        public string dateibez
        {
            get => _dateibez;
            set => SetProperty(ref _dateibez, value);
        }

        private string _dateiextension = string.Empty;
        [DataMember]
        public string dateiextension
        {
            get => _dateiextension;
            set => SetProperty(ref _dateiextension, value);
        }
    }
}
