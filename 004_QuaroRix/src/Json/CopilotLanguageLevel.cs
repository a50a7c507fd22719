/*
 * Language levels for copilot output; each Description holds the German label for its level.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace QuaroRix.Json;

// optimiert für openai api
public enum CopilotLanguageLevel
{    
    [Description("einfach")]
    Simple,
    [Description("Alltagssprache")]
    Plain,
    [Description("komplex")]
    Detailed
}
