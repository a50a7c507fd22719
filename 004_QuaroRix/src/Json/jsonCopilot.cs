/*
 * Defines data-contract shapes built on jsonCopilot. jsonCopilotExplanationRequest adds a list of
 * CopilotMessage, and JsonCopilotExplanationResponse adds one Answer whose references each carry
 * CustomMetadata. The shared settings are public fields rather than properties, so they bypass
 * SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonCopilot : jsonDataItem
    {
        [DataMember]
        public CopilotOutputLanguage outputLanguage;
        [DataMember]
        public CopilotLanguageLevel languageLevel;
        [DataMember]
        public string sourceId;
        [DataMember]
        public bool markdownResponse;
    }

    [DataContract]
    public class jsonCopilotExplanationRequest : jsonCopilot
    {
        [DataMember]
        public List<CopilotMessage> messages;
    }

    [DataContract]
    public class CopilotMessage
    {
        /// <summary>
        /// FileId and Gnr carry no [DataMember], so only role and content go through the contract,
        /// and these two stay on the client object.
        /// </summary>
        public int FileId;
        public int Gnr;

        [DataMember]
        public CopilotRole role;
        [DataMember]
        public string content;

        public CopilotMessage() { }
        public CopilotMessage(int gnr, int fileId)
        {
            Gnr = gnr;
            FileId = fileId;
        }
    }

    [DataContract]
    public class JsonCopilotExplanationResponse : jsonCopilot
    {
        [DataMember]
        public Answer answer;
    }

    [DataContract]
    public class Answer
    {
        [DataMember]
        public CopilotRole role;
        [DataMember]
        public string content;
        [DataMember]
        public List<Reference> references { get; set; } // Liste der Quellen
    }

    [DataContract]
    public class CustomMetadata
    {
        [DataMember]
        public string title { get; set; }

        [DataMember]
        public int copilotTypId { get; set; }

        [DataMember]
        public bool ispdf { get; set; }


        /// <summary>
        /// Not a data member. It returns title when title is non-empty, and otherwise a text that
        /// Tools looks up by a fixed id.
        /// </summary>
        public string modtitle
        {
            get
            {
                if (!string.IsNullOrEmpty(title))
                    return title;

                return Tools.GetCopilotTextById("304117157");
            }
        }
    }

    [DataContract]
    public class Reference
    {
        [DataMember]
        public string text { get; set; }

        [DataMember]
        public string sourceId { get; set; }

        [DataMember]
        public int pageNumber { get; set; }

        [DataMember]
        public string backlink { get; set; }

        [DataMember]
        public CustomMetadata customMetadata { get; set; }

        /// <summary>
        /// RefIcon is computed on the first read by passing text wrapped in square brackets to
        /// Tools.GetReferenceIcon (text "3" becomes "[3]"), then cached. A null result is retried
        /// on the next read, and a later change of text leaves a cached icon as it is.
        /// [SQLite.Ignore] keeps the property out of the sqlite-net table mapping.
        /// </summary>
        string _refIcon;
        [SQLite.Ignore]
        public string RefIcon
        { 
            get 
            {
                if(_refIcon == null)
                    _refIcon=Tools.GetReferenceIcon($"[{text}]");

                return _refIcon;
            }
        }
    }
}
