/*
 * Double dispatch for markup: a concrete visitor must override all eleven methods, and each markup
 * item routes itself to one of them, so a new markup kind needs a method here and in every
 * visitor.
 */
using MideLix.BcmLite.Annotations;

namespace MideLix.BcmLite.Common
{
    /// <summary>
    /// Visits each kind of markup; <see cref="MarkupData.AcceptVisitor"/> calls the method for the
    /// item's kind.
    /// </summary>
    public abstract class LiteBcmVisitor
    {
        public abstract void VisitParagraph(Paragraph paragraph);

        public abstract void VisitSegment(Segment segment);

        public abstract void VisitText(TextMarkup text);

        public abstract void VisitTagPair(TagPair tagPair);

        public abstract void VisitPlaceholderTag(PlaceholderTag tag);

        public abstract void VisitStructure(StructureTag structureTag);

        public abstract void VisitLockedContentContainer(LockedContentContainer lockedContentContainer);

        /// <summary>
        /// Reached from CommentContainer.AcceptVisitor; the container carries only
        /// CommentDefinitionId, so the comment itself is looked up in the skeleton.
        /// </summary>
        public abstract void VisitCommentContainer(CommentContainer commentContainer);

        public abstract void VisitRevisionContainer(RevisionContainer revisionContainer);

        public abstract void VisitFeedbackContainer(FeedbackContainer feedbackContainer);

        /// <summary>
        /// Reached from TerminologyAnnotationContainer.AcceptVisitor, despite the shorter method
        /// name.
        /// </summary>
        public abstract void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation);
    }
}
