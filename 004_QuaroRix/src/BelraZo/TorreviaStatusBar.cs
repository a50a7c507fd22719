/*
 * Tracks a redeemed bonus ticket's five-minute countdown in one static item that every instance
 * shares, and shows a themed, padded bar. SetStatusBar reads the stored redemption for a
 * connection's Gnr on a background task. It then either deletes that redemption and zeroes the
 * countdown, or copies it into the shared item and starts a once-per-second timer. The timer
 * counts the shared TimeLeft down and rewrites TimeLeftString. It stops when the time runs out or
 * when another call clears the running flag.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Views;
using CommunityToolkit.Maui.Views;
using QuaroRix.Helpers;

namespace QuaroRix.BelraZo
{
    public class TorreviaStatusBar : ViewContainer
    {
        /// <summary>
        /// Static, so every status bar and anything bound to it reads the same countdown; both
        /// SetStatusBar and the timer write to it.
        /// </summary>
        public static bonusTicketEingeloestItem bonusTicketItem = new bonusTicketEingeloestItem();
        /// <summary>
        /// Static guard that keeps at most one tick loop running across all instances; setting it
        /// false makes a running loop end at its next tick.
        /// </summary>
        private static bool TimerRunning = false;

        private StackLayout slStatusBar;
        private TextLabel lblTicketTime;

        public TorreviaStatusBar()
        {
            slStatusBar = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0),
            };

            slStatusBar.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBonusWeltMainColor)));

            Content = slStatusBar;
        }

        public void SetStatusBar(Gem2GoHttpConnection instanceHttpConnection)
        {
            Task.Factory.StartNew(async () =>
            {
                var ticketItem = SqlDatabase.ticketEingeloestGet(instanceHttpConnection.Gnr);
                if (ticketItem is not null)
                {
                    // Elapsed seconds outside 0..300 mean either the window has passed or the
                    // stored redemption time lies in the future. Both cases delete the stored row
                    // and zero the countdown.
                    if (TimeSpan.FromTicks(DateTime.Now.Ticks - ticketItem.RedeemTicks).TotalSeconds > 300 ||
                        TimeSpan.FromTicks(DateTime.Now.Ticks - ticketItem.RedeemTicks).TotalSeconds < 0)
                    {
                        SqlDatabase.ticketEingeloestDel(instanceHttpConnection.Gnr);
                        bonusTicketItem.TimeLeft = 0;
                        TimerRunning = false;
                    }
                    else
                    {
                        // E.g. redeemed 120 seconds ago: 300 - 120 = 180 seconds left.
                        ticketItem.TimeLeft = 300 - (int)TimeSpan.FromTicks(DateTime.Now.Ticks - ticketItem.RedeemTicks).TotalSeconds;

                        bonusTicketItem.TimeLeft = ticketItem.TimeLeft;
                        bonusTicketItem.onr = ticketItem.onr;
                        bonusTicketItem.Gnr = ticketItem.Gnr;
                        bonusTicketItem.onrgnr = ticketItem.onrgnr;
                        bonusTicketItem.KachelFunktion = ticketItem.KachelFunktion;
                        if (!TimerRunning)
                        {
                            StartTimer();
                        }
                    }
                }
                else
                {
                    bonusTicketItem.TimeLeft = 0;
                    TimerRunning = false;
                }
            });
        }

        public void StartTimer()
        {
            if (!TimerRunning)
            {
                TimerRunning = true;
                // Each tick decrements before checking the flag, so a cleared flag still costs one
                // decrement. Starting from 180, the first tick gives 179, shown as "02m 59sec". A
                // value of 0 still shows "00m 00sec", and the tick that reaches -1 stops the loop
                // without updating the text.
                Device.StartTimer(new TimeSpan(0, 0, 0, 1), () =>
                {
                    bonusTicketItem.TimeLeft -= 1;
                    if (!TimerRunning)
                    {
                        return false;
                    }
                    if (bonusTicketItem.TimeLeft < 0)
                    {
                        TimerRunning = false;
                        return false;
                    }
                    TimeSpan t = TimeSpan.FromSeconds(bonusTicketItem.TimeLeft);
                    bonusTicketItem.TimeLeftString = t.ToString(@"mm") + "m " + t.ToString(@"ss") + "sec";
                    return true;
                });
            }
        }
    }
}
