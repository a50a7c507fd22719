/*
 * Holds one premium of a passenger card as four data-contract properties stored through
 * SetProperty; betrag is a float amount and sofortBuchen a flag that reads as false when absent
 * from the incoming data.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A premium of the passenger card.
    /// </summary>
    [DataContract]
    public class jsonPcardPraemieListItem : jsonDataItem
    {
        private string _bez;
        private string _text;
        private float _betrag;
        private bool _sofortBuchen;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string text { get => _text; set => SetProperty(ref _text, value); }
        [DataMember] public float betrag { get => _betrag; set => SetProperty(ref _betrag, value); }
        [DataMember] public bool sofortBuchen { get => _sofortBuchen; set => SetProperty(ref _sofortBuchen, value); }
    }
}
