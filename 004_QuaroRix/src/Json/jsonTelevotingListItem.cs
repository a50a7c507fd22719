/*
 * Maps one record, including a nested list of value items, onto thirteen DataMember properties
 * backed by private fields and set through SetProperty, for a serializer that honours
 * DataContract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A televoting with its options.
    /// </summary>
    [DataContract]
    public class jsonTelevotingListItem : jsonDataItem
    {
        private string _bez;
        private string _text;
        private int _votingtyp;
        private int _sicherheitsstufe;
        /// <summary>
        /// Three int settings with no range checks in this class; each defaults to 0 when the data
        /// omits it.
        /// </summary>
        private int _gueltigkeitsdauersekunden;
        private bool _showergebnis;
        /// <summary>
        /// _decimalplaces is an int the class leaves unbounded, so a negative value from the data
        /// is stored as it is.
        /// </summary>
        private int _decimalplaces;
        /// <summary>
        /// _datum is a string, not a DateTime, so it is kept exactly as the data spells it and
        /// never parsed here.
        /// </summary>
        private string _datum;
        /// <summary>
        /// _abgelaufen and _canvote are independent fields; nothing here derives one from the other
        /// or from _datum.
        /// </summary>
        private bool _abgelaufen;
        private bool _canvote;
        private string _textalreadyvoted;
        private string _textvotesuccess;
        /// <summary>
        /// _werte has no initializer, so a record without options leaves it null rather than empty.
        /// </summary>
        private List<jsonTelevotingListItemWertItem> _werte;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string text { get => _text; set => SetProperty(ref _text, value); }
        [DataMember] public int votingtyp { get => _votingtyp; set => SetProperty(ref _votingtyp, value); }
        [DataMember] public int sicherheitsstufe { get => _sicherheitsstufe; set => SetProperty(ref _sicherheitsstufe, value); }
        [DataMember] public int gueltigkeitsdauersekunden { get => _gueltigkeitsdauersekunden; set => SetProperty(ref _gueltigkeitsdauersekunden, value); }
        [DataMember] public bool showergebnis { get => _showergebnis; set => SetProperty(ref _showergebnis, value); }
        [DataMember] public int decimalplaces { get => _decimalplaces; set => SetProperty(ref _decimalplaces, value); }
        [DataMember] public string datum { get => _datum; set => SetProperty(ref _datum, value); }
        [DataMember] public bool abgelaufen { get => _abgelaufen; set => SetProperty(ref _abgelaufen, value); }
        [DataMember] public bool canvote { get => _canvote; set => SetProperty(ref _canvote, value); }
        [DataMember] public string textalreadyvoted { get => _textalreadyvoted; set => SetProperty(ref _textalreadyvoted, value); }
        [DataMember] public string textvotesuccess { get => _textvotesuccess; set => SetProperty(ref _textvotesuccess, value); }
        [DataMember] public List<jsonTelevotingListItemWertItem> werte { get => _werte; set => SetProperty(ref _werte, value); }
    }
}
