/*
 * Declares the stream of events native content moves in: text, structure tags and the three kinds
 * of inline tags, context changes, custom information and location marks. It also declares start
 * and end pairs for locked content, revisions and comments.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Receives native content as a stream of events: text, tags, markers and context changes.
    /// </summary>
    public interface IAbstractNativeContentHandler
    {
        void StructureTag(IStructureTagProperties tagInfo);

        void InlineStartTag(IStartTagProperties tagInfo);

        void InlineEndTag(IEndTagProperties tagInfo);

        void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo);

        void Text(ITextProperties textInfo);

        void ChangeContext(IContextProperties newContexts);

        void CustomInfo(ICustomInfoProperties info);

        void LocationMark(LocationMarkerId markerId);

        void LockedContentStart(ILockedContentProperties lockedContentInfo);

        void LockedContentEnd();

        void RevisionStart(IRevisionProperties revisionInfo);

        void RevisionEnd();

        void CommentStart(ICommentProperties commentInfo);

        void CommentEnd();

        /// <summary>
        /// ParagraphComments, unlike CommentStart, has no matching end call.
        /// </summary>
        void ParagraphComments(ICommentProperties commentInfo);
    }
}
