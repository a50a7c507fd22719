using System.ComponentModel;
using System.Text.Json.Serialization;

namespace QuaroRix.Json;

    // optimiert für azure openai api prompt
    public enum CopilotRole   
    {
        /// <summary>
        /// Description strings are the role names the chat API expects; keep them lowercase.
        /// </summary>
        [Description("user")]
        User,
        [Description("assistant")]
        Assistant,
        [Description("system")]
        System
    }
