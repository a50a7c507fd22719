/*
 * Maps one record of eight DataMember properties, each backed by a private field and set through
 * SetProperty, for a serializer that honours DataContract.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// Minutes of a council meeting.
    /// </summary>
    [DataContract]
    public class jsonSitzungsprotokollListItem : jsonDataItem
    {
        private string _bez;
        private string _text;
        /// <summary>
        /// _datum and _jahr are both DateTime, so a value that stands for only a year still arrives
        /// as a full date and time. Neither has an initializer, so a missing key leaves
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _datum;
        private DateTime _jahr;
        private string _datei;
        private string _dateibez;
        private string _dateisize;
        private string _dateiextension;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string text { get => _text; set => SetProperty(ref _text, value); }
        [DataMember] public DateTime datum { get => _datum; set => SetProperty(ref _datum, value); }
        [DataMember] public DateTime jahr { get => _jahr; set => SetProperty(ref _jahr, value); }
        /// <summary>
        /// The four datei strings are independent of each other, and each can be null.
        /// </summary>
        [DataMember] public string datei { get => _datei; set => SetProperty(ref _datei, value); }
        [DataMember] public string dateibez { get => _dateibez; set => SetProperty(ref _dateibez, value); }
        [DataMember] public string dateisize { get => _dateisize; set => SetProperty(ref _dateisize, value); }
        [DataMember] public string dateiextension { get => _dateiextension; set => SetProperty(ref _dateiextension, value); }
    }
}
