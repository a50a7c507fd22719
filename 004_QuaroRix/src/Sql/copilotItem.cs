/*
 * Represents one message in a copilot conversation. It is filled from a CopilotMessage plus the
 * request that produced it, not through the generic JSON loader, and stores the role, content,
 * file id and the request's language settings. Display forms are built lazily from Content.
 * Markdown is converted to HTML once, reference tags are swapped for icon spans, and the result
 * becomes a FormattedString styled by the chat layout and theme. The references JSON string is
 * likewise parsed into objects only on first access.
 */
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Json;
using Microsoft.Maui.Graphics.Converters;
using Newtonsoft.Json;
using SQLite;
using System.Text.RegularExpressions;

namespace QuaroRix.Sql;

public class copilotItem : itemBase
{
    private CopilotRole _Role;
    public CopilotRole Role
    {
        get => _Role;
        set => SetProperty(ref _Role, value);
    }

    /// <summary>
    /// Defaults to the creation moment in UTC; getSubTitle converts it to local time and formats it
    /// as day.month. hour:minute.
    /// </summary>
    private DateTime _Timestamp = DateTime.UtcNow;
    public DateTime Timestamp
    {
        get => _Timestamp;
        set => SetProperty(ref _Timestamp, value);
    }

    private string _Content;
    public string Content
    {
        get => _Content;
        set => SetProperty(ref _Content, value);
    }

    private int _FileId;
    public int FileId
    {
        get => _FileId;
        set => SetProperty(ref _FileId, value);
    }
    private CopilotOutputLanguage _OutputLanguage;
    public CopilotOutputLanguage OutputLanguage
    {
        get => _OutputLanguage;
        set => SetProperty(ref _OutputLanguage, value);
    }
    private CopilotLanguageLevel _LanguageLevel;
    public CopilotLanguageLevel LanguageLevel
    {
        get => _LanguageLevel;
        set => SetProperty(ref _LanguageLevel, value);
    }

    private bool _MarkdownResponse;
    public bool MarkdownResponse
    {
        get => _MarkdownResponse;
        set => SetProperty(ref _MarkdownResponse, value);
    }

    private string _References;
    public string References
    {
        get => _References;
        set => SetProperty(ref _References, value);
    }

    private bool _IsExpanded = false;
    [Ignore]
    public bool IsExpanded
    {
        get => _IsExpanded;
        set => SetProperty(ref _IsExpanded, value);
    }

    /// <summary>
    /// Parsed only once, because the flag is set before parsing. A missing or unparseable string
    /// leaves the list null, and later reads do not retry. Assigning the property changes neither
    /// the flag nor the stored string.
    /// </summary>
    private List<Reference> _ReferencesObj;
    [Ignore]
    public List<Reference>ReferencesObj
    {
        get
        {
            if (!ReferenceObjLoaded)
            {
                ReferenceObjLoaded = true;
                if (!string.IsNullOrEmpty(_References))
                {
                    try
                    {
                        _ReferencesObj = JsonConvert.DeserializeObject<List<Reference>>(_References);                        
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return _ReferencesObj;
        }
        set => _ReferencesObj = value;
    }
    private bool ReferenceObjLoaded = false;


    private static readonly RegexOptions regexOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled;
    /// <summary>
    /// Matches reference tags such as [R1] or [r12], ignoring case.
    /// </summary>
    private static readonly Regex RegexReferences = new Regex(@"\[R\d+\]", regexOptions);
    private string _htmlContent = null;
    [Ignore]
    public string HtmlContent
    {
        // Converted on the first read while Content is non-null, cached in _htmlContent, and
        // stripped of trailing newlines. Null Content gives an empty string and caches nothing.
        get
        {
            if (Content != null)
            {
                if (_htmlContent == null)
                {
                    _htmlContent = Tools.ConvertMarkdownToHtml(Content).TrimEnd('\n');
                }
                return _htmlContent;
            }
            return "";
        }
    }
    private Microsoft.Maui.Controls.FormattedString _FString = null;

    [Ignore]
    public Microsoft.Maui.Controls.FormattedString FString
    {
        // Built once from HtmlContent. Each reference tag is first replaced by a FontAwesome span
        // holding the icon from Tools.GetReferenceIcon. The builder then parses the HTML using the
        // font settings of the copilot span layout.
        get
        {
            if (Content != null)
            {
                if (_FString == null)
                {
                    NormalizeHtmlBuilder builder = new NormalizeHtmlBuilder();

                    builder.Clear();
                    var asFormattedString = HtmlContent;
                    asFormattedString = RegexReferences.Replace(asFormattedString, m => {
                        var icon = Tools.GetReferenceIcon(m.Value);
                        return $"<span style=\"font-family: FontAwesome\">{icon}</span>";
                    });

                    Console.WriteLine(asFormattedString);

                    builder.AddHtml(asFormattedString);
                    var textLayout = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.SpanChatCopilot);
                    // Uses ColorWhite for user messages in dark mode when the primary colour's hex
                    // differs from the one compared here, and White in every other case.
                    _FString = builder.GetFormattedString(textLayout.FontFamily, textLayout.FontSize, textLayout.FontAttributes,
                        ((this.Role == CopilotRole.User) && ThemeColor.Instance.eThemeMode == ThemeColor.ThemeMode.Dark && 
                        ThemeColor.Instance.ColorPrimary.ToHex() != "#E5003D") ? ThemeColor.Instance.ColorWhite : ThemeColor.Instance.White, 
                        textLayout.TextDecorations);
                }
                return _FString;
            }
            return "";
        }
    }
    
    private bool _ShowError;
    public bool ShowError
    {
        get => _ShowError;
        set => SetProperty(ref _ShowError, value);
    }

    protected override string getTitle()
    {
        return Content;
    }

    protected override string getSubTitle()
    {

        return Timestamp.ToLocalTime().ToString("dd.MM. HH:mm");
    }

    protected override string getAddress()
    {
        return null;
    }

    protected override string getImage()
    {
        return null;
    }

    protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
    {
        // Returns false for every source; messages are filled through loadJsonFromCopilotMessage
        // instead.
        return false;
    }

    /// <summary>
    /// Copies identity and text from the message and the language options from the request, and
    /// always returns true. A System-role message sets ShowError; other roles leave it unchanged.
    /// </summary>
    public bool loadJsonFromCopilotMessage(jsonCopilot request, CopilotMessage source)
    {
        Gnr = source.Gnr;
        FileId = source.FileId;
        Role = source.role;
        Content = source.content;
        OutputLanguage = request.outputLanguage;
        LanguageLevel = request.languageLevel;
        MarkdownResponse = request.markdownResponse;
        if (Role == CopilotRole.System)
        {
            ShowError = true;
        }
        return true;
    }
}
