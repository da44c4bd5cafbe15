/*
 * Wraps the content that a set of comments applies to, so the comments go with those items through
 * moves, splits and copies.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// Marks the content that a set of comments is about.
    /// </summary>
    public class CommentMarker : AbstractMarkupDataContainer, ICommentMarker
    {
        public CommentMarker(ICommentProperties comments)
        {
            Comments = comments;
        }

        public ICommentProperties Comments { get; set; }

        public override void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitCommentMarker(this);

        /// <summary>
        /// Split and Clone start from this copy, so a split-off or cloned marker holds the
        /// comments' Clone result, and null comments stay null.
        /// </summary>
        protected override MarkupDataContainer CreateEmptyCopy() => new CommentMarker((ICommentProperties)Comments?.Clone());

        /// <summary>
        /// Equals calls this only after the items have matched, so two markers are equal when both
        /// their items and their comments are equal.
        /// </summary>
        protected override bool PropertiesEqual(MarkupDataContainer other) => Equals(((CommentMarker)other).Comments, Comments);
    }
}
