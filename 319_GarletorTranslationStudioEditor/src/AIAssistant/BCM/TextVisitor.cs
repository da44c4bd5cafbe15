using System;
using System.Text;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;

namespace Garletor.TranslationStudio.Editor.AIAssistant.BCM
{
    /// <summary>
    /// Collects the plain text of a segment. Words from text runs are joined by spaces, tags
    /// contribute nothing, and only non-deleted revisions are kept.
    /// </summary>
    public class TextVisitor : BcmVisitor, ITextVisitor
    {
        private readonly StringBuilder _result;
        public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
        {
            VisitChildren(lockedContentContainer);
        }

        public override void VisitPlaceholderTag(PlaceholderTag tag)
        {
            //do nothing
        }

        public override void VisitRevisionContainer(RevisionContainer revisionContainer)
        {
            //do not show the deleted content, as if it was accepted
            if (revisionContainer.RevisionType == RevisionType.Automatic
                || revisionContainer.RevisionType == RevisionType.None)
            {
                VisitChildren(revisionContainer);
            }
        }

        public override void VisitSegment(Segment segment)
        {
            _result.Clear();
            VisitChildren(segment);
        }

        public override void VisitTagPair(TagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
        {
            VisitChildren(terminologyAnnotation);
        }

        public override void VisitText(TextMarkup text)
        {
            // Each run gets a trailing space, and Result trims only the very end. A comment is
            // appended with no separator, so it runs straight into the text next to it.
            _result.Append($"{text.Text} ");
        }

        public override void VisitCommentContainer(CommentContainer commentContainer)
        {
            _result.Append($"{commentContainer.Definition.Text}");
            VisitChildren(commentContainer);
        }

        /// <summary>
        /// Hides the base VisitChildren, so calls made through a BcmVisitor reference go to the
        /// base method, not this one.
        /// </summary>
        public new void VisitChildren(MarkupDataContainer container)
        {
            foreach (var markupData in container.Children)
            {
                markupData.AcceptVisitor(this);
            }
        }

        public string Result => _result.ToString().Trim();

        public TextVisitor()
        {
            _result = new StringBuilder();
        }

        //no actual use case for the below visits
        public override void VisitParagraph(Paragraph paragraph)
        {
            throw new NotSupportedException();
        }

        public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
        {
            throw new NotSupportedException();
        }

        public override void VisitStructure(StructureTag structureTag)
        {
            throw new NotSupportedException();
        }
    }
}
