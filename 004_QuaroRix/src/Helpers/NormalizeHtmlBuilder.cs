/*
 * Parses HTML with HtmlAgilityPack and walks the tree depth first, carrying the style inherited
 * from enclosing elements and appending text to a list of runs. AddText keeps that list compact:
 * it drops redundant spaces, trims spaces before a line break, and merges text into the last run
 * when the style matches. GetFormattedString turns each run into one Span. Runs accumulate across
 * AddHtml calls until Clear empties them.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace QuaroRix.Helpers
{
    /// <summary>
    /// Turns HTML into runs of plain text with their style (bold, italic, underline, font family,
    /// link) and builds a FormattedString from them. Whitespace is collapsed as a browser does;
    /// br and block elements (p, div, h1-h6, li, tr) break lines, and list items get a bullet.
    /// </summary>
    public class NormalizeHtmlBuilder
    {
        /// <summary>
        /// One stretch of text with a single style; Walk also uses it, with Text unset, as the
        /// style passed down to child nodes.
        /// </summary>
        private class Run
        {
            public string Text;
            public bool Bold;
            public bool Italic;
            public bool Underline;
            public string FontFamily;
            public string Link;
        }

        /// <summary>
        /// Any sequence of whitespace, line breaks included, becomes one space, so source line
        /// breaks never reach the output; only br and block elements add breaks.
        /// </summary>
        private static readonly Regex WhiteSpace = new(@"\s+", RegexOptions.Compiled);
        /// <summary>
        /// Captures the value after font-family: up to a semicolon or double quote; for
        /// style="color:red; font-family: 'Arial'" the caller ends up with Arial.
        /// </summary>
        private static readonly Regex FontFamilyStyle = new(@"font-family\s*:\s*([^;""]+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly HashSet<string> BlockElements = new() { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "ul", "ol", "tr", "table", "blockquote" };

        private readonly List<Run> runs = new();

        public void Clear()
        {
            runs.Clear();
        }

        public void AddHtml(string html)
        {
            if (string.IsNullOrEmpty(html))
                return;
            var doc = new HtmlDocument();
            doc.LoadHtml(html);
            // A fresh Run means no style at the top; text from a second call joins the runs
            // already held.
            Walk(doc.DocumentNode, new Run());
        }

        private void Walk(HtmlNode node, Run style)
        {
            foreach (var child in node.ChildNodes)
            {
                // Only text and element nodes produce output; comment nodes match no case and are
                // ignored.
                switch (child.NodeType)
                {
                    case HtmlNodeType.Text:
                        AddText(HtmlEntity.DeEntitize(WhiteSpace.Replace(((HtmlTextNode)child).Text, " ")), style);
                        break;
                    case HtmlNodeType.Element:
                        string name = child.Name.ToLowerInvariant();
                        // br adds a break in the parent's style, and continue skips the rest of
                        // the body, so br never recurses.
                        if (name == "br")
                        {
                            AddText("\n", style);
                            continue;
                        }
                        // These elements are skipped together with everything inside them.
                        if (name == "script" || name == "style" || name == "head")
                            continue;
                        // Each flag is OR-ed with the parent's, so styles only add up going down:
                        // an i inside a b is bold and italic. An h followed by one digit is bold,
                        // an a is underlined even without href, and the link comes from the
                        // nearest enclosing a that has an href.
                        var inner = new Run
                        {
                            Bold = style.Bold || name == "b" || name == "strong" || (name.Length == 2 && name[0] == 'h' && char.IsDigit(name[1])),
                            Italic = style.Italic || name == "i" || name == "em",
                            Underline = style.Underline || name == "u" || name == "a",
                            FontFamily = style.FontFamily,
                            Link = name == "a" ? child.GetAttributeValue("href", null) ?? style.Link : style.Link
                        };
                        // An element's own font-family replaces the inherited one for it and its
                        // descendants.
                        var fontFamily = FontFamilyStyle.Match(child.GetAttributeValue("style", ""));
                        if (fontFamily.Success)
                            inner.FontFamily = fontFamily.Groups[1].Value.Trim().Trim('\'', '"');
                        bool block = BlockElements.Contains(name);
                        // The breaks around a block take the parent's style, not the block's own.
                        if (block)
                            NewLine(style);
                        // The bullet takes the item's style, so it is bold when the li sits inside
                        // a b.
                        if (name == "li")
                            AddText("• ", inner);
                        Walk(child, inner);
                        if (block)
                            NewLine(style);
                        break;
                }
            }
        }

        private string CurrentText()
        {
            var sb = new StringBuilder();
            foreach (var r in runs) sb.Append(r.Text);
            return sb.ToString();
        }

        /// <summary>
        /// Adds a break only after some text and only when none is there already; for
        /// &lt;p&gt;a&lt;/p&gt;&lt;p&gt;b&lt;/p&gt; the text becomes a, break, b, break, with no
        /// blank line, while two br in a row do give one.
        /// </summary>
        private void NewLine(Run style)
        {
            var text = CurrentText();
            if (text.Length > 0 && !text.EndsWith("\n"))
                AddText("\n", style);
        }

        private void AddText(string text, Run style)
        {
            if (text.Length == 0)
                return;
            // A space at the start of a line or after another space is dropped.
            if (text[0] == ' ')
            {
                var current = CurrentText();
                // With whitespace collapsed, text starts with at most one space; for <b>x </b> y
                // the second text loses its space because x already ends with one.
                if (current.Length == 0 || current.EndsWith(" ") || current.EndsWith("\n"))
                    text = text.Substring(1);
            }
            // Before a break, trailing spaces are removed from the last run only.
            if (text == "\n")
            {
                // Trailing spaces of the line before are dropped.
                if (runs.Count > 0)
                    runs[^1].Text = runs[^1].Text.TrimEnd(' ');
            }
            if (text.Length == 0)
                return;
            var last = runs.Count > 0 ? runs[^1] : null;
            // Text in the same style as the last run is appended to it, so a new run starts only
            // where the style changes.
            if (last != null && last.Bold == style.Bold && last.Italic == style.Italic && last.Underline == style.Underline
                && last.FontFamily == style.FontFamily && last.Link == style.Link)
                last.Text += text;
            else
                runs.Add(new Run { Text = text, Bold = style.Bold, Italic = style.Italic, Underline = style.Underline, FontFamily = style.FontFamily, Link = style.Link });
        }

        /// <summary>
        /// One span per run; the arguments are the defaults, and a run's own style adds to them.
        /// Line breaks at the end are dropped. A link span opens its address when tapped.
        /// </summary>
        public FormattedString GetFormattedString(string fontFamily, double fontSize, FontAttributes fontAttributes, Color textColor, TextDecorations textDecorations)
        {
            var formatted = new FormattedString();
            for (int i = 0; i < runs.Count; i++)
            {
                var run = runs[i];
                string text = run.Text;
                // Only the last run is trimmed, so breaks inside earlier runs stay; a run left
                // empty yields no span.
                if (i == runs.Count - 1)
                    text = text.TrimEnd('\n', ' ');
                if (text.Length == 0)
                    continue;
                // Bold, italic and underline are OR-ed onto the defaults, so a run can add a style
                // but never remove one given as an argument; every span gets the same size and
                // colour.
                var span = new Span
                {
                    Text = text,
                    FontFamily = run.FontFamily ?? fontFamily,
                    FontSize = fontSize,
                    FontAttributes = fontAttributes | (run.Bold ? FontAttributes.Bold : FontAttributes.None) | (run.Italic ? FontAttributes.Italic : FontAttributes.None),
                    TextColor = textColor,
                    TextDecorations = textDecorations | (run.Underline ? TextDecorations.Underline : TextDecorations.None)
                };
                if (!string.IsNullOrEmpty(run.Link))
                {
                    var link = run.Link;
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += async (s, e) => await Launcher.Default.OpenAsync(link);
                    span.GestureRecognizers.Add(tap);
                }
                formatted.Spans.Add(span);
            }
            return formatted;
        }
    }
}
