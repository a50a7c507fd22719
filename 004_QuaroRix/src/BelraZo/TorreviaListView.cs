/*
 * A ListView that keeps one cell per item (RetainElement) and hides row separators.
 */
using Microsoft.Maui.Controls;
using System;

namespace QuaroRix.BelraZo
{
    public class TorreviaListView : ListView
    {
        public Boolean CanScroll = true;

        public TorreviaListView()
            : base(ListViewCachingStrategy.RetainElement)
        {
            this.SeparatorColor = Colors.Transparent;
            this.SeparatorVisibility = SeparatorVisibility.None;
        }

        public TorreviaListView(Boolean scrollVisibility)
            : this()
        {
            // Passing false hides both scroll bars; passing true leaves them at the platform
            // default.
            this.VerticalScrollBarVisibility = scrollVisibility ? ScrollBarVisibility.Default : ScrollBarVisibility.Never;
            this.HorizontalScrollBarVisibility = scrollVisibility ? ScrollBarVisibility.Default : ScrollBarVisibility.Never;
        }
    }
}
