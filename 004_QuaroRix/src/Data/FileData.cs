/*
 * Describes one file reference: its URL, label, size and extension, the items it belongs to and
 * was sent from, and the function it targets.
 */
using QuaroRix.Sql;
using QuaroRix.Views;

namespace QuaroRix.Data
{
    public class FileData
    {
        public string FileUrl { get; set; }
        public string FileBez { get; set; }
        public string FileSize { get; set; }
        public string FileExtension { get; set; }
        public itemBase Item { get; set; }
        /// <summary>
        /// Stays _undefined until a caller assigns a target function.
        /// </summary>
        public Gem2GoHttpConnection.Gem2GoFunktion TargetFunktion { get; set; } = Gem2GoHttpConnection.Gem2GoFunktion._undefined;
        public string ExplainFileId { get; set; }
        public itemBase SenderItem { get; set; }
    }
}
