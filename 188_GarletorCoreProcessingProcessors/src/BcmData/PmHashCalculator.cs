/*
 * Builds a text fingerprint of segment markup for perfect-match comparison and exposes it as
 * HashText and as an int HashValue derived from it. Plain text is appended as is, placeholder and
 * tag pair content is wrapped in GARLETOR_TAG markers, and comment and revision content is
 * bracketed by the same marker strings that SegmentStringAnnotator defines. IgnoreFormatting drops
 * hideable tag pairs and formatting group ids, so segments differing only in those produce the
 * same text. All output accumulates in one builder, so reusing an instance concatenates
 * fingerprints.
 */
using System.Text;

using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
    internal class PmHashCalculator : BcmVisitor
    {
        private readonly PerfectMatchSettings _settings;

        private readonly StringBuilder _hashText;
        /// <summary>
        /// Computed on each read from the current text, so it reflects only what has been visited
        /// so far.
        /// </summary>
        internal int HashValue { get { return HashText.GetHashCode(); } }
        internal string HashText { get { return _hashText.ToString(); } }

        internal PmHashCalculator(PerfectMatchSettings settings)
        {
            _settings = settings;
            _hashText = new StringBuilder();
        }

        public override void VisitCommentContainer(CommentContainer commentContainer)
        {
            _hashText.Append(" StartComntMrkr ");
            _hashText.Append("CntStr");
            VisitChildren(commentContainer);
            _hashText.Append("CntEnd");
            _hashText.Append(" EndComntMrkr ");
        }

        public void VisitLockedContent(LockedContentContainer lockedContent)
        {
            VisitChildren(lockedContent);
        }

        public override void VisitPlaceholderTag(PlaceholderTag tag)
        {
            var tagContent = tag.Definition.TagContent;
            _hashText.Append(AddUniqueTagContent(tagContent));
        }

        private static string AddUniqueTagContent(string tagContent)
        {
            // Wrapping keeps tag content distinct from literal text: a tag with content <b>
            // becomes {GARLETOR_TAG[(<b>)]}, which differs from the characters <b> typed as text.
            return "{GARLETOR_TAG[(" + tagContent + ")]}";
        }

        public override void VisitRevisionContainer(RevisionContainer revisionContainer)
        {
            _hashText.Append(" StartRevMrkr ");
            // The revision type becomes part of the text, so the same content under different
            // revision types yields different fingerprints.
            _hashText.Append(revisionContainer.RevisionType);
            _hashText.Append(':');
            VisitChildren(revisionContainer);
            _hashText.Append(" EndRevMrkr ");
        }

        public override void VisitSegment(Segment segment)
        {
            var hasParagraphUnitComments = SegmentStringAnnotator.HasParagraphUnitComments(segment);
            // Comment all content of the segment if there are paragraph unit comments in the segment
            if (hasParagraphUnitComments)
            {
                _hashText.Append(" StartComntMrkr ");
                _hashText.Append("PUC");
                _hashText.Append(':');
            }

            var commentCount = AppendSegmentComments(segment);

            // Add commented content start tag if we have paragraph unit comments or segment comments
            if (hasParagraphUnitComments || commentCount > 0)
            {
                _hashText.Append("CntStr");
            }

            VisitChildren(segment);

            // Add commented content end tags for segment comments
            for (var index = 0; index < commentCount; index++)
            {
                _hashText.Append("CntEnd");
                _hashText.Append(" EndComntMrkr ");
            }

            // The paragraph-unit wrapper was opened first, so it is closed last and encloses any
            // segment comment markers.
            if (!hasParagraphUnitComments)
            {
                return;
            }

            // Add commented content end tag for paragraph unit comments
            _hashText.Append("CntEnd");
            _hashText.Append(" EndComntMrkr ");
        }

        private int AppendSegmentComments(MarkupData segment)
        {
            return 0;
        }

        public override void VisitTagPair(TagPair tagPair)
        {
            //Do not append hidden tags if ignored
            var isHiddenTag = tagPair.Definition.CanHide && _settings.IgnoreFormatting;
            // Example with start <b>, end </b>, group 5 and text Hi: with IgnoreFormatting off
            // this gives {GARLETOR_TAG[(<b>)]}{5}Hi{GARLETOR_TAG[(</b>)]}; with it on and CanHide
            // true, just Hi.
            var addTagContent = !isHiddenTag;
            if (addTagContent)
            {
                _hashText.Append(AddUniqueTagContent(tagPair.Definition.StartTagContent));
            }
            // With IgnoreFormatting on and CanHide false, the tags are still written, but the {5}
            // group marker is omitted.
            if (tagPair.Definition.FormattingGroupId != 0 && !_settings.IgnoreFormatting)
            {
                _hashText.Append("{" + tagPair.Definition.FormattingGroupId + "}");
            }
            // Children are appended between start and end content, so the nesting order of the
            // markup is kept in the text.
            VisitChildren(tagPair);
            if (addTagContent)
            {
                _hashText.Append(AddUniqueTagContent(tagPair.Definition.EndTagContent));
            }
        }

        public override void VisitText(TextMarkup text)
        {
            _hashText.Append(text.Text);
        }
        /// <summary>
        /// Visits children of a container, if any children are present
        /// </summary>
        private void VisitChildren(MarkupDataContainer container)
        {
            foreach (var t in container)
            {
                t.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Structure tags, locked content containers, feedback and paragraphs add nothing to the
        /// text and are not descended into.
        /// </summary>
        public override void VisitStructure(StructureTag structureTag)
        {
        }

        public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
        {
        }

        public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
        {
        }

        public override void VisitParagraph(Paragraph paragraph)
        {
        }

        public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
        {
            // Terminology annotations are transparent: their content counts as if it were not
            // annotated.
            VisitChildren(terminologyAnnotation);
        }
    }
}
