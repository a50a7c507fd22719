/*
 * Groups two lists for one wallet, walletbeleg and walletCoupon. Both start null and stay null
 * until a whole list is assigned, so readers need a null check before iterating.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonBonusWallet : jsonDataItem
    {
        private List<jsonBonusWalletBeleg> _walletbeleg;
        [DataMember] public List<jsonBonusWalletBeleg> walletbeleg
        {
            get { return _walletbeleg; }
            set { SetProperty(ref _walletbeleg, value); }
        }

        private List<jsonBonusWalletCoupon> _walletCoupon;
        [DataMember] public List<jsonBonusWalletCoupon> walletCoupon
        {
            get { return _walletCoupon; }
            set { SetProperty(ref _walletCoupon, value); }
        }
    }
}
