using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
    internal partial class ConditionalTagPairRoute
    {
        /// <summary>
        /// Whether the tag pair opens its paragraph: it is the paragraph's first item, or the first item of the
        /// paragraph's first segment (where PreviousParagraphEndedWithInsertedUnconditional and its counterpart look).
        /// </summary>
        private static bool IsFirstInParagraph(ITagPair tagPair)
        {
            if (tagPair.IndexInParent != 0)
            {
                return false;
            }
            return tagPair.Parent is ISegment segment ? segment.IndexInParent == 0 && segment.Parent is IParagraph : tagPair.Parent is IParagraph;
        }

        /// <summary>
        /// Whether the tag pair closes its paragraph: it is the paragraph's last item, or the last item of the
        /// paragraph's last segment.
        /// </summary>
        private static bool IsLastInParagraph(ITagPair tagPair)
        {
            if (tagPair.Parent == null || tagPair.IndexInParent != tagPair.Parent.Count - 1)
            {
                return false;
            }
            return tagPair.Parent is ISegment segment
                ? segment.Parent is IParagraph paragraph && segment.IndexInParent == paragraph.Count - 1
                : tagPair.Parent is IParagraph;
        }
    }
}
