/*
 * A MAUI view that carries a deepLink string and the Destroyed and ReUse flags, and passes three
 * commands on as events: SwitchToCardView, Reset and Dismiss each raise their own event.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace QuaroRix.BelraZo
{
    public class TelteviaRender : View
    {
        public string deepLink = null;
        public bool Destroyed = false;
        public bool ReUse = false;
        public delegate void ResetView();
        public delegate void SwitchCardView();
        public delegate void DismissView();
        public event ResetView OnResetView;
        public event SwitchCardView OnSwitchCardView;
        public event DismissView OnDismiss;

        public void SwitchToCardView()
        {
            // Each raise checks for null first, so calling any of the three methods with no
            // subscriber does nothing instead of throwing.
            if (OnSwitchCardView != null)
            {
                OnSwitchCardView();
            }
        }

        public void Reset()
        {
            if (OnResetView != null)
            {
                OnResetView();
            }
        }

        public void Dismiss()
        {
            if (OnDismiss != null)
            {
                OnDismiss();
            }
        }
    }
}
