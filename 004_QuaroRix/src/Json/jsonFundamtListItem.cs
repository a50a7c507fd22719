/*
 * Holds one item's text, category id and date, plus the office's address and contact strings, as
 * data-contract members, each written through SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// One found item with the office that keeps it.
    /// </summary>
    [DataContract]
    public class jsonFundamtListItem : jsonDataItem
    {
        private string _bez;
        private string _text;
        /// <summary>
        /// Starts at int.MinValue so an unassigned typid differs from a real id 0; typid in
        /// jsonFundamtTyp has no such start value.
        /// </summary>
        private int _typid = int.MinValue;
        /// <summary>
        /// DateTime cannot be null, so an unset datum reads default(DateTime), that is
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _datum;
        private string _fundbuero;
        private string _strasse;
        private string _ort;
        private string _tel;
        private string _fax;
        private string _email;
        /// <summary>
        /// The office values are plain strings repeated on each item; no field links to a separate
        /// office object.
        /// </summary>
        private string _oeffnungszeiten;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string text { get => _text; set => SetProperty(ref _text, value); }
        [DataMember] public int typid { get => _typid; set => SetProperty(ref _typid, value); }
        [DataMember] public DateTime datum { get => _datum; set => SetProperty(ref _datum, value); }
        [DataMember] public string fundbuero { get => _fundbuero; set => SetProperty(ref _fundbuero, value); }
        [DataMember] public string strasse { get => _strasse; set => SetProperty(ref _strasse, value); }
        [DataMember] public string ort { get => _ort; set => SetProperty(ref _ort, value); }
        [DataMember] public string tel { get => _tel; set => SetProperty(ref _tel, value); }
        [DataMember] public string fax { get => _fax; set => SetProperty(ref _fax, value); }
        [DataMember] public string email { get => _email; set => SetProperty(ref _email, value); }
        [DataMember] public string oeffnungszeiten { get => _oeffnungszeiten; set => SetProperty(ref _oeffnungszeiten, value); }
    }
}
