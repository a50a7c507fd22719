using System.Text.Json.Serialization;

namespace QuaroRix.Data
{
    /// <summary>
    /// The copilot's answer whether it can explain a document: Message "ok" when it can, with the
    /// id its explanation chat asks for (explanation/{FileId}).
    /// </summary>
    public class CopilotExplanationCheck
    {
        [JsonPropertyName("message")]
        public string Message { get; set; }

        [JsonPropertyName("fileId")]
        public string FileId { get; set; }
    }
}
