/*
 * Declares helper calls that relate comment container nodes, content ranges, paragraphs and
 * segments in the editor's node tree. They return a comment's scope and range, the segment or
 * container that holds a comment, merged ranges, and a text dump of a node.
 */
using Garletor.DesktopEditor.EditorApi;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Provides helper methods for working with document comments.
    /// </summary>
    public interface ICommentUtilityService
    {
        /// <summary>
        /// The result is a CommentScope, whose members are Unknown (0, the default), File,
        /// Paragraph, Segment and Range.
        /// </summary>
        CommentScope GetCommentScope(IAbstractContainerNode node);

        bool IsSegmentCommentContainer(ICommentContainerNode node);

        string StripVersion(string version);

        bool IsRangeValidForComment(ContentRange range);

        ContentRange GetCommentRange(IDocumentComment comment);

        ContentRange GetParagraphCommentRange(IParagraphUnitContainerNode paragraphNode);

        /// <summary>
        /// This overload also returns, through the out parameter, the segment container node it
        /// found; the overload below returns only the yes or no answer.
        /// </summary>
        bool IsRangeInSegment(ContentRange range, out ISegmentContainerNode segmentNode);

        bool IsRangeInSegment(ContentRange range);

        /// <summary>
        /// Maps one of the five CommentScope values, Unknown included, to a display string.
        /// </summary>
        string GetScopeText(CommentScope scope);

        List<ContentRange> MergeNeighborRanges(List<ContentRange> ranges);

        IAbstractContentNode GetStartContentNode(IAbstractContainerNode containerNode);

        IAbstractContentNode GetFirstSegmentContentNode(IAbstractContainerNode containerNode);

        ISegmentContainerNode GetSegmentContainingComment(ICommentContainerNode commentNode);

        bool SegmentContainingCommentContainerIsLocked(ICommentContainerNode commentNode);

        ICommentContainerNode GetSegmentCommentContainerNode(ISegmentContainerNode segmentNode);

        IAbstractNode TheOnlyNonStartEndChild(IAbstractContainerNode containerNode);

        ICommentContainerNode GetRangeCommentContainer(ContentRange range);

        ICommentContainerNode GetCommentContainerNodeDown(IAbstractContainerNode node);

        List<IAbstractNode> GetChildNodes(IAbstractContainerNode container);

        string DisplayTree(IAbstractNode node);
    }
}
