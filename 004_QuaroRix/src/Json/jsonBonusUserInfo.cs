/*
 * Holds one jsonBonusUserInfo reply: a decimal punkte, an int bonusStatusTypId and a success flag,
 * each a plain get/set through the inherited SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonBonusUserInfo : jsonDataItem
    {
        private decimal _punkte;
        [DataMember] public decimal punkte
        {
            get { return _punkte; }
            set { SetProperty(ref _punkte, value); }
        }

        private int _bonusStatusTypId;
        [DataMember] public int bonusStatusTypId
        {
            get { return _bonusStatusTypId; }
            set { SetProperty(ref _bonusStatusTypId, value); }
        }

        /// <summary>
        /// success starts true, so a new object reports success until false is assigned.
        /// </summary>
        private bool _success = true;
        [DataMember] public bool success
        {
            get { return _success; }
            set { SetProperty(ref _success, value); }
        }
    }
}
