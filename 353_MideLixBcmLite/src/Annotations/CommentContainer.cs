using MideLix.BcmLite.Common;

namespace MideLix.BcmLite.Annotations
{
    /// <summary>
    /// Markup with a comment; the comment is in the file skeleton.
    /// </summary>
    public class CommentContainer : MarkupDataContainer
    {
        public CommentContainer(string id, int commentDefinitionId)
        {
            Id = id;
            CommentDefinitionId = commentDefinitionId;
        }

        /// <summary>
        /// Markup with the comment of the given definition, its id the definition's.
        /// </summary>
        public CommentContainer(int commentDefinitionId) : this(commentDefinitionId.ToString(), commentDefinitionId)
        {
        }

        public int CommentDefinitionId { get; set; }

        public override void AcceptVisitor(LiteBcmVisitor visitor)
        {
            visitor.VisitCommentContainer(this);
        }
    }
}
