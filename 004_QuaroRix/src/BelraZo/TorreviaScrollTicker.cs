namespace QuaroRix.BelraZo
{
    /// <summary>
    /// A running text band: once started it scrolls its content sideways step by step and starts
    /// over at the beginning when the end has passed. AllowRight lets it run to the right instead.
    /// </summary>
    public class TorreviaScrollTicker : ScrollView
    {
        public bool AllowRight { get; set; }

        private IDispatcherTimer timer;
        private View scrollContent;
        private double position;

        /// <summary>Starts scrolling for the given content (the label inside the ticker).</summary>
        public void StartScroll(View content)
        {
            StopScroll();
            scrollContent = content;
            position = 0;
            timer = Dispatcher?.CreateTimer();
            if (timer == null)
                return;
            timer.Interval = TimeSpan.FromMilliseconds(30);
            timer.Tick += async (s, e) => await Step();
            timer.Start();
        }

        public void StopScroll()
        {
            timer?.Stop();
            timer = null;
        }

        private async Task Step()
        {
            double contentWidth = scrollContent?.Width ?? 0;
            if (contentWidth <= 0)
                return;
            position += 2 * LayoutDimensions.Instance.reduzeFaktor;
            if (position > contentWidth)
                position = 0;
            double x = AllowRight ? Math.Max(0, contentWidth - Width - position) : position;
            await ScrollToAsync(x, 0, false);
        }
    }
}
