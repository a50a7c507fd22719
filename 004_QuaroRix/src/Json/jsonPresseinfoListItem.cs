/*
 * Holds one press release, pairing its texts and date with the name, label, size and extension of
 * an attached file, each stored through SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A press release with its date and attachment.
    /// </summary>
    [DataContract]
    public class jsonPresseinfoListItem : jsonDataItem
    {
        private string _bez;
        private string _text;
        private string _vorschautext;
        /// <summary>
        /// datum is a DateTime without a null state; a release read without a date carries
        /// DateTime.MinValue.
        /// </summary>
        private System.DateTime _datum;
        private string _datei;
        private string _dateibez;
        /// <summary>
        /// dateisize is a string, so the size is kept in whatever form it arrives and cannot be
        /// summed or compared numerically without parsing.
        /// </summary>
        private string _dateisize;
        private string _dateiextension;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string text { get => _text; set => SetProperty(ref _text, value); }
        [DataMember] public string vorschautext { get => _vorschautext; set => SetProperty(ref _vorschautext, value); }
        [DataMember] public System.DateTime datum { get => _datum; set => SetProperty(ref _datum, value); }
        [DataMember] public string datei { get => _datei; set => SetProperty(ref _datei, value); }
        [DataMember] public string dateibez { get => _dateibez; set => SetProperty(ref _dateibez, value); }
        [DataMember] public string dateisize { get => _dateisize; set => SetProperty(ref _dateisize, value); }
        [DataMember] public string dateiextension { get => _dateiextension; set => SetProperty(ref _dateiextension, value); }
    }
}
