/*
 * Renders chat text as a FormattedString in which URLs, e-mail addresses, international phone
 * numbers and [R…] reference markers become tappable or icon spans. ProcessString splits the text
 * into plain and action sections using four regular expressions. CreateSpan styles each section
 * and, for sections with an Action, attaches a tap handler that raises Clicked with an
 * ActionLoadEventArgs for a mail, phone or web action. isAssistant, set at construction, helps
 * choose the text colour.
 */
using QuaroRix.Events;
using System.Globalization;
using System.Text.RegularExpressions;

namespace QuaroRix.Converters
{
    public class TorreviaHtmlLabelConverter : IValueConverter
    {
        public delegate void Tapped(object sender, EventArgs e);
        public event Tapped Clicked;

        private static readonly RegexOptions regexOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled;
        /// <summary>
        /// Accepts top-level domains of 2 to 4 letters. IsValidEmail reuses this pattern to
        /// classify tapped actions.
        /// </summary>
        private static readonly Regex RegexEmail = new(@"\b[a-zA-Z0-9._%-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4}\b", regexOptions);
        private static readonly Regex RegexUrl = new(@"\b(?:https?://|www\.)[^ \f\n\r\t\v\]]+\b", regexOptions);
        private static readonly Regex RegexReferences = new(@"\[R\d+\]", regexOptions);

        /// <summary>
        /// Matches a '+' with 1 to 3 digits, followed by at least two space-separated digit groups
        /// and not preceded by a digit or '+', e.g. '+41 44 123 45'.
        /// </summary>
        private static readonly Regex RegexTel = new(@"(?<![\d\+])((?:\+\d{1,3})(?: \d+?)(?: \d+?)+)(?=$|(?:[ \D])+)", regexOptions);

        bool isAssistant;

        public TorreviaHtmlLabelConverter(bool isAssistant)
        {
            this.isAssistant = isAssistant;
        }

        private void OnTapped(object sender, EventArgs e)
        {
            Clicked?.Invoke(sender, e);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            FormattedString formattedString = new FormattedString();


            // value must be a non-null string, since ProcessString passes it straight to the regex
            // calls.
            foreach (var section in ProcessString((string)value))
            {
                formattedString.Spans.Add(CreateSpan(section));
            }


            return formattedString;
        }

        private Span CreateSpan(StringSection section)
        {
            var layoutSpan = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.SpanChatCopilot);


            // A reference marker is shown as the icon from Tools.GetReferenceIcon in the
            // references span style, instead of as its literal text.
            if (section.Text != null && section.Text.StartsWith("[R") && section.Text.EndsWith("]"))
            {
                layoutSpan = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.SpanChatCopilotReferences);

                layoutSpan.Text = Tools.GetReferenceIcon(section.Text);
            }
            else
            {
                layoutSpan.Text = section.Text;
            }

            // Non-assistant text in dark mode uses ColorWhite unless the primary colour equals the
            // hex value compared here. All other cases use White.
            layoutSpan.SetBinding(Span.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(!isAssistant && 
                ThemeColor.Instance.eThemeMode == ThemeColor.ThemeMode.Dark && 
                ThemeColor.Instance.ColorPrimary.ToHex() != "#E5003D" ? nameof(ThemeColor.ColorWhite) : nameof(ThemeColor.White)));


            if (String.IsNullOrEmpty(section.Action))
            {
                return layoutSpan;
            }



            var tapGesture = new TapGestureRecognizer();

            // Each span captures its own flag, so taps are debounced per span: further taps are
            // ignored until the reset below runs about 500 ms later.
            bool tapped = false;

            tapGesture.Tapped += (s, e) =>
            {
                if (!tapped)
                {
                    tapped = true;

                    if (!String.IsNullOrEmpty(section.Action))
                    {
                        if (IsValidEmail(section.Action))
                        {
                            OnTapped(this, new ActionLoadEventArgs() { TypeOfAction = QuaroRix.Events.ActionType.Mail, ActionValue = new ContactData() { EMail = section.Action } });
                        }
                        else if (IsValidPhoneNumber(section.Action))
                        {
                            OnTapped(this, new ActionLoadEventArgs() { TypeOfAction = QuaroRix.Events.ActionType.Telefon, ActionValue = new ContactData() { Telefon1 = section.Action } });
                        }
                        else if (!section.Action.StartsWith("#"))
                        {
                            OnTapped(this, new ActionLoadEventArgs() { TypeOfAction = QuaroRix.Events.ActionType.Web, ActionValue = section.Action.StartsWith("http") ? section.Action : "http://" + section.Action });
                        }
                    }

                    // Clears the flag on a background task after the delay so that the span
                    // accepts taps again.
                    _ = Task.Factory.StartNew(async () =>
                    {
                        await Task.Delay(500);
                        tapped = false;
                    });
                }

            };


            // Links are underlined and reference icons are not, matching the check used to pick
            // the icon text.
            if (section.Text != null && section.Text.StartsWith("[R") && section.Text.EndsWith("]"))
            {
                layoutSpan.TextDecorations = TextDecorations.None;
            } else
            {
                layoutSpan.TextDecorations = TextDecorations.Underline;
            }

            layoutSpan.GestureRecognizers.Add(tapGesture);


            return layoutSpan;
        }



        public IList<StringSection> ProcessString(string rawText, bool withReferences = true)
        {
            MatchCollection m = null;
            // With withReferences false, [R…] markers are not matched and stay plain text.
            if (withReferences)
            {
                m = RegexReferences.Matches(rawText);
            }
            // OrderBy is stable, so matches that start at the same index keep the order URL,
            // e-mail, phone, reference, and the first of these wins the overlap check.
            var rUrl = RegexUrl.Matches(rawText);
            var rEmail = RegexEmail.Matches(rawText);
            var rTel = RegexTel.Matches(rawText);

            // All match kinds are merged and ordered by start index. Overlapping matches, for
            // example an e-mail address inside a URL, are skipped in the loop below.
            var orderedMatches = m == null ? rUrl.OfType<Match>().Concat(rEmail.OfType<Match>()).Concat(rTel.OfType<Match>()).Where(m => m.Success).OrderBy(x => x.Index) : rUrl.OfType<Match>().Concat(rEmail.OfType<Match>()).Concat(rTel.OfType<Match>()).Concat(m.OfType<Match>()).Where(m => m.Success).OrderBy(x => x.Index);
   

            List<StringSection> collection = new List<StringSection>();

            int last = 0;

            foreach (Match match in orderedMatches)
            {
                // A match that starts before the end of the previous one is skipped.
                if (match.Index < last)
                {
                    continue;
                }
                var length = match.Index - last;
                collection.Add(new StringSection() { Text = rawText.Substring(last, length) });

                last = match.Index + match.Length;

                var section = new StringSection() { Action = match.Value, Text = match.Value };

                // Reference sections get a '#'-prefixed Action, which the tap handler in
                // CreateSpan excludes from web navigation.
                if (match.Value != null && match.Value.StartsWith("[R") && match.Value.EndsWith("]"))
                {
                    section.Action = "#" + match.Value;
                }

                collection.Add(section);
            }

            collection.Add(new StringSection() { Text = rawText.Substring(last) });

            return collection;
        }
        /// <summary>
        /// These reuse the detection patterns, so a tapped section is classified by the same rules
        /// that created it. IsMatch also accepts text that merely contains a match.
        /// </summary>
        private static bool IsValidEmail(string email) => RegexEmail.IsMatch(email);
        private static bool IsValidPhoneNumber(string number) => RegexTel.IsMatch(number);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }


    /// <summary>
    /// One piece of processed text. Text is displayed, and a non-empty Action makes the span
    /// tappable and holds the link, address, number or '#'-prefixed reference.
    /// </summary>
    public class StringSection
    {
        public string? Text { get; set; }
        public string? Action { get; set; }
    }
}
