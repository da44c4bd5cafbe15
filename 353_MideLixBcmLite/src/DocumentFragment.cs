using MideLix.BcmLite.Skeleton;

namespace MideLix.BcmLite
{
    /// <summary>
    /// One segment pair of a document, as the paragraphs that hold it, with the skeleton their
    /// tags refer to.
    /// </summary>
    public class DocumentFragment
    {
        public string DocumentId { get; set; }

        public int Index { get; set; }

        public string SourceLanguageCode { get; set; }

        public string TargetLanguageCode { get; set; }

        public Paragraph SourceContent { get; set; }

        public Paragraph TargetContent { get; set; }

        public FileSkeleton Skeleton { get; set; }
    }
}
