/*
 * Builds document comment objects for file, paragraph, segment or range targets, attaching the
 * optional document and editor through object initializers. Choosing between segment and range is
 * left to CommentUtil.IsSegmentCommentContainer, and a segment comment can be rebuilt as a range
 * comment over the same node.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Comments
{
    internal static class CommentFactory
    {
        public static IDocumentComment CreateFileComment(IFileContainerNode fileNode, int id, bool isSource,
                                                         ITranslatableDocument document = null)
        {
            // File comments take no editor, and Document stays null when the caller omits it.
            return new FileComment(fileNode, id, isSource) { Document = document };
        }

        public static IDocumentComment CreateParagraphComment(IParagraphUnitContainerNode paragraphNode, int id, bool isSource,
                                                              ITranslatableDocument document = null,
                                                              IFrameworkEditControl editor = null)
        {
            return new ParagraphComment(paragraphNode, id, isSource) { Document = document, Editor = editor };
        }

        public static IDocumentComment CreateSegmentOrRangeComment(ICommentContainerNode commentNode, int id, SegmentId segmentId, bool isSource,
                                                                   ITranslatableDocument document = null,
                                                                   IFrameworkEditControl editor = null)
        {
            // Any container that fails the segment check becomes a RangeComment with the same
            // arguments.
            return CommentUtil.IsSegmentCommentContainer(commentNode)
                ? new SegmentComment(commentNode, id, segmentId, isSource) { Document = document, Editor = editor }
                : new RangeComment(commentNode, id, segmentId, isSource) { Document = document, Editor = editor };
        }

        public static IDocumentComment SegmentCommentToRangeComment(IDocumentComment comment)
        {
            // Returns null for anything but a SegmentComment, so callers must check. The node must
            // be an ICommentContainerNode or the cast throws. Id, segment id, side, document and
            // editor are copied over as they are.
            return comment is SegmentComment
                       ? new RangeComment((ICommentContainerNode)comment.Node, comment.Id, comment.SegmentId, comment.IsSource)
                             {Document = comment.Document, Editor = comment.Editor}
                       : (IDocumentComment)null;
        }
    }
}
