/*
 * Declares looking up a segment container node in a framework document by segment number,
 * optionally narrowed by file index, and computing a segment's content range.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    public interface ISegmentContainerNodeOperations
    {
        ISegmentContainerNode GetSegmentContainerNode(IFrameworkDocument document, string segmentNumber);

        ISegmentContainerNode GetSegmentContainerNode(IFrameworkDocument document, int fileIndex, string segmentNumber);

        ContentRange GetSegmentRange(ISegmentContainerNode segmentNode, bool excludeSegmentComments = false, bool commentContainerNodeIsNotNull = false);
    }
}
