/*
 * Declares one abstract visit method per kind of markup item, and an item's AcceptVisitor calls
 * back into the matching method. A subclass therefore picks its handling by the item's runtime
 * type, without type tests. Subclasses that want to descend into a container call VisitChildren
 * from that container's handler.
 */
using Garletor.Core.Bcm.BcmModel.Annotations;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// Visits the kinds of markup data (double dispatch through <see cref="MarkupData.AcceptVisitor"/>).
    /// </summary>
    public abstract class BcmVisitor
    {
        public abstract void VisitParagraph(Paragraph paragraph);

        public abstract void VisitSegment(Segment segment);

        public abstract void VisitText(TextMarkup text);

        public abstract void VisitTagPair(TagPair tagPair);

        public abstract void VisitPlaceholderTag(PlaceholderTag tag);

        public abstract void VisitStructure(StructureTag structureTag);

        public abstract void VisitLockedContentContainer(LockedContentContainer lockedContentContainer);

        public abstract void VisitCommentContainer(CommentContainer commentContainer);

        public abstract void VisitRevisionContainer(RevisionContainer revisionContainer);

        public abstract void VisitFeedbackContainer(FeedbackContainer feedbackContainer);

        public abstract void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation);

        /// <summary>
        /// Visits the children of a container in order.
        /// </summary>
        protected void VisitChildren(MarkupDataContainer container)
        {
            // The loop runs over the live child list, so a visit must not add or remove children
            // of this container while the loop is running, or the enumeration throws.
            foreach (var child in container.Children)
            {
                child.AcceptVisitor(this);
            }
        }
    }
}
