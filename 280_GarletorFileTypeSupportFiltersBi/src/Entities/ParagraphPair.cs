/*
 * Holds one Word paragraph with its segmented form; both are set only in the constructor, and
 * neither argument is checked for null.
 */
using DocumentFormat.OpenXml.Wordprocessing;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities
{
    public class ParagraphPair
    {
        public Paragraph Paragraph { get; private set; }
        public ISegmentedParagraph SegmentedParagraph { get; private set; }

        public ParagraphPair(Paragraph paragraph, ISegmentedParagraph segmentedParagraph)
        {
            Paragraph = paragraph;
            this.SegmentedParagraph = segmentedParagraph;
        }
    }
}
