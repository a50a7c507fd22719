using System;

namespace QuaroRix;

/// <summary>
/// Interface für Labels, ähnlich wie als Maui Controls.Label
/// </summary>
public interface ITextLabel : ILabel
{
    int MaxLines { get; set; }

    /// <summary>
    /// Selectable text cannot carry links; use FormattedText with a Span for links.
    /// </summary>
    bool Selectable { get; set; } // Text ist selektierbar, jedoch kann der Text dann kein Link haben ->Hier use Fomrattedtext + Span

    LineBreakMode LineBreakMode { get; set; }

    TextType TextType { get; set; }

    /// <summary>
    /// Has effect on Android only.
    /// </summary>
    bool EnableFontPadding { get; set; }  // android only

    bool EnableHtmlLinkClick { get; set; } // wenn TextType = Html, damit Links dennoch aufgerufen werden können
}
