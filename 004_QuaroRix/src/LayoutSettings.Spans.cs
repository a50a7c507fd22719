/*
 * Builds TorreviaSpan instances for formatted text. getLayoutSpan looks the layout up in a
 * size-and-font table, can pin the colour to black, and then sets the text.
 */
using System.Collections.Generic;

namespace QuaroRix
{
    /// <summary>The ready-styled spans of the layouts (parts of a formatted text).</summary>
    public static partial class LayoutSettings
    {
        public enum SpanLayout { LabelIntroMainText, LabelProfilName, SpanChatCopilot, SpanChatCopilotDisclaimer, SpanChatCopilotReferences, SpanJalravoStatusFont, SpanJalravoStatusPercent, SpanLabelDetailViewText, SpanLabelDetailViewTextFontawesome }

        /// <summary>
        /// Holds an entry for all nine SpanLayout values. LabelIntroMainText here is 22 and bold,
        /// independent of the 14-point regular label layout of the same name.
        /// </summary>
        static readonly Dictionary<SpanLayout, (double Size, TorreviaSpan.FontStyle Font)> spanLayouts = new()
        {
            [SpanLayout.LabelIntroMainText] = (22, TorreviaSpan.FontStyle.PoppinsBold),
            [SpanLayout.LabelProfilName] = (18, TorreviaSpan.FontStyle.PoppinsBold),
            [SpanLayout.SpanChatCopilot] = (14, TorreviaSpan.FontStyle.PoppinsRegular),
            [SpanLayout.SpanChatCopilotDisclaimer] = (12, TorreviaSpan.FontStyle.PoppinsRegular),
            [SpanLayout.SpanChatCopilotReferences] = (12, TorreviaSpan.FontStyle.PoppinsRegular),
            [SpanLayout.SpanJalravoStatusFont] = (14, TorreviaSpan.FontStyle.PoppinsRegular),
            [SpanLayout.SpanJalravoStatusPercent] = (14, TorreviaSpan.FontStyle.PoppinsBold),
            [SpanLayout.SpanLabelDetailViewText] = (14, TorreviaSpan.FontStyle.PoppinsRegular),
            [SpanLayout.SpanLabelDetailViewTextFontawesome] = (14, TorreviaSpan.FontStyle.FontAwesomeLight),
        };

        public static TorreviaSpan getLayoutSpan(SpanLayout spanLayout, string text = null, bool isDynamicColor = true)
        {
            TorreviaSpan span = new TorreviaSpan();
            // A value outside the enum, such as a cast integer, misses the table and leaves the
            // span with its own default font and size.
            if (spanLayouts.TryGetValue(spanLayout, out var layout))
            {
                span.CustomFont = layout.Font;
                span.TorreviaFontSize = layout.Size;
            }
            if (!isDynamicColor)
            {
                // The binding is removed before the fixed colour is assigned, so no later binding
                // update can replace the black. The colour is read once and won't follow a theme
                // change.
                span.RemoveBinding(Span.TextColorProperty);
                span.TextColor = ThemeColor.Instance.ColorBlack;
            }
            if (text != null)
                span.Text = text;
            return span;
        }
    }
}
