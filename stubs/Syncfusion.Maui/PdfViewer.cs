// Stand-in of Syncfusion.Maui.PdfViewer: reads the document with PdfPig and shows each page's text, its links as tappable lines.
using UglyToad.PdfPig;

namespace Syncfusion.Maui.PdfViewer
{
    [Flags]
    public enum FlattenOptions { None = 0, FormFields = 1, All = 3 }

    public class HyperlinkClickedEventArgs : EventArgs
    {
        public HyperlinkClickedEventArgs(string uri) => Uri = uri;
        public string Uri { get; }
        /// <summary>Set by a handler that opens the link itself.</summary>
        public bool Handled { get; set; }
    }

    public class SfPdfViewer : ContentView
    {
        readonly VerticalStackLayout pages = new VerticalStackLayout { Spacing = 12 };

        public SfPdfViewer()
        {
            base.Content = new ScrollView { Content = pages };
        }

        public event EventHandler<HyperlinkClickedEventArgs> HyperlinkClicked;

        /// <summary>
        /// Stored only: no toolbar is drawn here, while the Syncfusion viewer shows its toolbars
        /// when this is true.
        /// </summary>
        public bool ShowToolbars { get; set; } = true;
        public bool EnableHyperlinkNavigation { get; set; } = true;
        public bool EnableTextSelection { get; set; }


        /// <summary>
        /// flattenOptions is ignored here, while the Syncfusion viewer flattens form fields on load
        /// according to it.
        /// </summary>
        public void LoadDocument(Stream stream, string password = null, FlattenOptions flattenOptions = FlattenOptions.None)
        {
            UnloadDocument();
            using var copy = new MemoryStream();
            stream.CopyTo(copy);
            var options = new ParsingOptions { UseLenientParsing = true };
            if (!string.IsNullOrEmpty(password)) options.Password = password;
            using var document = PdfDocument.Open(copy.ToArray(), options);
            foreach (var page in document.GetPages())
            {
                var pageView = new VerticalStackLayout { Padding = 8, BackgroundColor = Colors.White };
                // A page becomes its words joined by spaces, not a rendered image of the page as
                // in the Syncfusion viewer.
                pageView.Add(new Label { Text = string.Join(" ", page.GetWords().Select(w => w.Text)) });
                foreach (var link in page.GetHyperlinks())
                {
                    var uri = link.Uri;
                    if (string.IsNullOrEmpty(uri)) continue;
                    var label = new Label { Text = string.IsNullOrWhiteSpace(link.Text) ? uri : link.Text, TextDecorations = TextDecorations.Underline };
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += (s, e) => ClickHyperlink(uri);
                    label.GestureRecognizers.Add(tap);
                    pageView.Add(label);
                }
                pages.Add(pageView);
            }
        }

        public void UnloadDocument()
        {
            pages.Children.Clear();
        }

        /// <summary>A tap on a link: handlers may take it; otherwise, with navigation enabled, the link is opened.</summary>
        public void ClickHyperlink(string uri)
        {
            var args = new HyperlinkClickedEventArgs(uri);
            HyperlinkClicked?.Invoke(this, args);
            if (!args.Handled && EnableHyperlinkNavigation && Uri.TryCreate(uri, UriKind.Absolute, out var target))
                _ = Launcher.Default.OpenAsync(target);
        }
    }
}
