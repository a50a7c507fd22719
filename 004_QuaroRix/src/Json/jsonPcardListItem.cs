/*
 * Represents one passenger card with its nested lists as a data-contract tree: the card holds
 * premiums, transactions and further passengers. Each setter stores its value through the
 * inherited SetProperty; replacing a list swaps the whole reference, while adding to an existing
 * list goes past the setter.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A passenger card (pcard) with its holder, expiry, passengers, premiums and transactions; typid 1 resident, 2 driver.
    /// </summary>
    [DataContract]
    public class jsonPcardListItem : jsonDataItem
    {
        private int _typid;
        private string _vorname;
        private string _nachname;
        private int _geschlecht;
        /// <summary>
        /// geburtsdatum and ablaufdatum are DateTime values, so when either is absent on read it
        /// stays at DateTime.MinValue rather than null.
        /// </summary>
        private System.DateTime _geburtsdatum;
        private System.DateTime _ablaufdatum;
        private string _text;
        /// <summary>
        /// fahrgast holds items of this same class, so each passenger can carry its own fahrgast,
        /// praemien and transaktionen; code walking the tree should expect nesting and null lists.
        /// </summary>
        private List<jsonPcardListItem> _fahrgast;
        private List<jsonPcardPraemieListItem> _praemien;
        private List<jsonPcardTransactionListItem> _transaktionen;

        [DataMember] public int typid { get => _typid; set => SetProperty(ref _typid, value); }
        [DataMember] public string vorname { get => _vorname; set => SetProperty(ref _vorname, value); }
        [DataMember] public string nachname { get => _nachname; set => SetProperty(ref _nachname, value); }
        [DataMember] public int geschlecht { get => _geschlecht; set => SetProperty(ref _geschlecht, value); }
        [DataMember] public System.DateTime geburtsdatum { get => _geburtsdatum; set => SetProperty(ref _geburtsdatum, value); }
        [DataMember] public System.DateTime ablaufdatum { get => _ablaufdatum; set => SetProperty(ref _ablaufdatum, value); }
        [DataMember] public string text { get => _text; set => SetProperty(ref _text, value); }
        [DataMember] public List<jsonPcardListItem> fahrgast { get => _fahrgast; set => SetProperty(ref _fahrgast, value); }
        [DataMember] public List<jsonPcardPraemieListItem> praemien { get => _praemien; set => SetProperty(ref _praemien, value); }
        [DataMember] public List<jsonPcardTransactionListItem> transaktionen { get => _transaktionen; set => SetProperty(ref _transaktionen, value); }
    }
}
