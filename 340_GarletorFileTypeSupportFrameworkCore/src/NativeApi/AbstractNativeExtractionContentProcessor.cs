/*
 * Passes each extraction-side content event straight to Output, so a derived processor overrides
 * only the events it changes and leaves the rest to base. Processors form a chain when each one's
 * Output is set to the next handler. While Output is null, every event is dropped silently,
 * because each call goes through the null-conditional operator.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// A processor on the extraction side: hands every event on to its output unchanged; derived processors override what they change.
    /// </summary>
    public class AbstractNativeExtractionContentProcessor : AbstractNativeFileTypeComponent, INativeExtractionContentProcessor
    {
        /// <summary>
        /// Output is read at every event, so changing it mid-stream sends only the later events to
        /// the new handler.
        /// </summary>
        public virtual INativeExtractionContentHandler Output { get; set; }

        public virtual void StructureTag(IStructureTagProperties tagInfo) => Output?.StructureTag(tagInfo);

        public virtual void InlineStartTag(IStartTagProperties tagInfo) => Output?.InlineStartTag(tagInfo);

        public virtual void InlineEndTag(IEndTagProperties tagInfo) => Output?.InlineEndTag(tagInfo);

        public virtual void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo) => Output?.InlinePlaceholderTag(tagInfo);

        public virtual void Text(ITextProperties textInfo) => Output?.Text(textInfo);

        public virtual void ChangeContext(IContextProperties contexts) => Output?.ChangeContext(contexts);

        public virtual void CustomInfo(ICustomInfoProperties info) => Output?.CustomInfo(info);

        public virtual void LocationMark(LocationMarkerId markerId) => Output?.LocationMark(markerId);

        /// <summary>
        /// Start and end calls are forwarded independently. Nothing here checks that
        /// LockedContentStart, RevisionStart or CommentStart is matched by its end call.
        /// </summary>
        public virtual void LockedContentStart(ILockedContentProperties lockedContentInfo) => Output?.LockedContentStart(lockedContentInfo);

        public virtual void LockedContentEnd() => Output?.LockedContentEnd();

        public virtual void RevisionStart(IRevisionProperties revisionInfo) => Output?.RevisionStart(revisionInfo);

        public virtual void RevisionEnd() => Output?.RevisionEnd();

        public virtual void CommentStart(ICommentProperties commentInfo) => Output?.CommentStart(commentInfo);

        public virtual void CommentEnd() => Output?.CommentEnd();

        public virtual void ParagraphComments(ICommentProperties commentInfo) => Output?.ParagraphComments(commentInfo);
    }
}
