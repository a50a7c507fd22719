/*
 * Converts an HTML chat message into a FormattedString. Each [R…] reference marker is replaced by
 * an icon glyph wrapped in a FontAwesome span, and the resulting HTML is handed to
 * NormalizeHtmlBuilder. The builder receives the font family, size, attributes, colour and
 * decorations of the SpanChatCopilot layout span as the base style. Its FormattedString is what
 * Convert returns.
 */
using QuaroRix.Events;
using System.Globalization;
using System.Text.RegularExpressions;
using QuaroRix.Helpers;
using Microsoft.Maui.Controls;

namespace QuaroRix.Converters
{
    public class TorreviaHtmlToSpanConverter : IValueConverter
    {
        public delegate void Tapped(object sender, EventArgs e);
        public event Tapped Clicked;

        private static readonly RegexOptions regexOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled;
        private static readonly Regex RegexReferences = new(@"\[R\d+\]", regexOptions);

        private static readonly Regex RegexEmail = new(@"\b[a-zA-Z0-9._%-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4}\b", regexOptions);
        private static readonly Regex RegexTel = new(@"(?<![\d\+])((?:\+\d{1,3})(?: \d+?)(?: \d+?)+)(?=$|(?:[ \D])+)", regexOptions);

        bool isAssistant;

        public TorreviaHtmlToSpanConverter(bool isAssistant)
        {
            this.isAssistant = isAssistant;
        }

        /// <summary>
        /// Raises Clicked for subscribers; with none, the null-conditional call does nothing.
        /// </summary>
        private void OnTapped(object sender, EventArgs e)
        {
            Clicked?.Invoke(sender, e);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            FormattedString formattedString = new FormattedString();

            var normalizeHtmlBuilder = new NormalizeHtmlBuilder();

            normalizeHtmlBuilder.Clear();

            // value must be a string; the cast fails for any other non-null type.
            var html = (string) value;

            // Each marker becomes inline HTML, so '[R2]' turns into a span set in FontAwesome that
            // holds the glyph Tools.GetReferenceIcon returns for it.
            html = RegexReferences.Replace(html, m =>
            {
                string reference = Tools.GetReferenceIcon(m.Value);

                return "<span style=\"font-family: FontAwesome\">" + reference + "</span>";

            });

            // Writes the substituted HTML to standard output on every conversion.
            Console.WriteLine(html);

            normalizeHtmlBuilder.AddHtml(html);

            var layoutSpan = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.SpanChatCopilot);

            // The base style comes from a new SpanChatCopilot span created on each call, not from
            // the converter's arguments.
            var formattedString2 = normalizeHtmlBuilder.GetFormattedString(layoutSpan.FontFamily, layoutSpan.FontSize, layoutSpan.FontAttributes, layoutSpan.TextColor, layoutSpan.TextDecorations);

            return formattedString2;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
