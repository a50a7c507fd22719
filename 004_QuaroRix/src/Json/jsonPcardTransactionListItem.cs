/*
 * Records one passenger-card transaction as a flat data-contract item whose setters go through
 * SetProperty; fahrgastOnr and userOnr hold plain numbers, not references to loaded objects.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A passenger card transaction.
    /// </summary>
    [DataContract]
    public class jsonPcardTransactionListItem : jsonDataItem
    {
        private string _transaktionsnummer;
        /// <summary>
        /// praemie is a number carried beside the text praemieBez; nothing here ties the two
        /// together, so they can disagree if set separately.
        /// </summary>
        private int _praemie;
        private string _praemieBez;
        private DateTime _started;
        private int _fahrgastOnr;
        private int _userOnr;

        [DataMember] public string transaktionsnummer { get => _transaktionsnummer; set => SetProperty(ref _transaktionsnummer, value); }
        [DataMember] public int praemie { get => _praemie; set => SetProperty(ref _praemie, value); }
        [DataMember] public string praemieBez { get => _praemieBez; set => SetProperty(ref _praemieBez, value); }
        [DataMember] public DateTime started { get => _started; set => SetProperty(ref _started, value); }
        [DataMember] public int fahrgastOnr { get => _fahrgastOnr; set => SetProperty(ref _fahrgastOnr, value); }
        [DataMember] public int userOnr { get => _userOnr; set => SetProperty(ref _userOnr, value); }
    }
}
