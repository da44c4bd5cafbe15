using System.Text;

using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Common;
using Garletor.Core.Processing.Processors.PerfectMatch.BcmData;
using Garletor.Core.Bcm.BcmModel.Annotations;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
    /// <summary>
    /// Responsible for producing a string from a segment that represents its 
    /// content, while also annotating the content with various information that
    /// could be used during PM comparison.
    /// </summary>
    internal class SegmentStringAnnotator
    {
        /// <summary>
        /// Walks a segment and writes its text and tag markup, adding markers around comment and
        /// revision content.
        /// </summary>
        private sealed class AnnotatorVisitor : BcmVisitor
        {
            #region Properties
            public StringBuilder AnnotatedString { get; }
            #endregion

            #region Constructor
            public AnnotatorVisitor()
            {
                AnnotatedString = new StringBuilder();
            }
            #endregion

            /// <summary>
            /// Adds starting markers for comment containers, handles comment contents
            /// and then adds ending markers for comment containers
            /// </summary>
            /// <param name="commentMarker"></param>
            public void VisitCommentMarker(CommentContainer commentMarker)
            {
                AnnotatedString.Append(CommentPrefix);
                AnnotatedString.Append(SegmentComment);
                AnnotatedString.Append(Separator);
                AnnotatedString.Append(CommentedContentStart);
                VisitChildren(commentMarker);
                AnnotatedString.Append(CommentedContentEnd);
                AnnotatedString.Append(CommentSuffix);
            }

            public void VisitLockedContent(LockedContentContainer lockedContent)
            {
                VisitChildren(lockedContent);
            }

            /// <summary>
            /// Adds the tag definition to AnnotatedString
            /// </summary>
            /// <param name="tag"></param>
            public override void VisitPlaceholderTag(PlaceholderTag tag)
            {
                if (tag.Definition != null)
                {
                    // Appends the definition object, so the output depends on what that type's
                    // ToString returns.
                    AnnotatedString.Append(tag.Definition);
                }
            }

            /// <summary>
            /// Adds starting markers for revision containers (adds type), 
            /// handles revision contents and then adds ending markers for revision containers
            /// </summary>
            /// <param name="revisionMarker"></param>
            public void VisitRevisionMarker(RevisionContainer revisionMarker)
            {
                AnnotatedString.Append(RevisionPrefix);
                AnnotatedString.Append(revisionMarker.RevisionType);
                AnnotatedString.Append(Separator);
                VisitChildren(revisionMarker);
                AnnotatedString.Append(RevisionSuffix);
            }

            public override void VisitSegment(Segment segment)
            {
                // Comment all content of the segment if there are paragraph unit comments in the segment
                if (SegmentStringAnnotator.HasParagraphUnitComments(segment))
                {
                    AnnotatedString.Append(CommentPrefix);
                    AnnotatedString.Append(ParagraphUnitComment);
                    AnnotatedString.Append(Separator);
                    AnnotatedString.Append(CommentedContentStart);
                    VisitChildren(segment);
                    AnnotatedString.Append(CommentedContentEnd);
                    AnnotatedString.Append(CommentSuffix);
                }
                else
                {
                    VisitChildren(segment);
                }
            }

            /// <summary>
            /// Adds start and end tag contents of the tag pair to the AnnotatedString
            /// </summary>
            /// <param name="tagPair"></param>
            public override void VisitTagPair(TagPair tagPair)
            {
                // Null start or end content is skipped so a missing side adds no text.
                if (tagPair.Definition.StartTagContent != null)
                {
                    AnnotatedString.Append(tagPair.Definition.StartTagContent);
                }
                VisitChildren(tagPair);
                if (tagPair.Definition.EndTagContent != null)
                {
                    AnnotatedString.Append(tagPair.Definition.EndTagContent);
                }
            }

            /// <summary>
            /// Adds the content of the text markup to the AnnotatedString, if null we do nothing
            /// </summary>
            /// <param name="text"></param>
            public override void VisitText(TextMarkup text)
            {
                if (text.Text != null)
                {
                    AnnotatedString.Append(text.Text);
                }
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

            public override void VisitStructure(StructureTag structureTag)
            {
            }

            public override void VisitCommentContainer(CommentContainer commentContainer)
            {
                VisitCommentMarker(commentContainer);
            }

            public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
            {
            }

            /// <summary>
            /// Writes revision content with its revision markers when reached by normal visiting.
            /// </summary>
            public override void VisitRevisionContainer(RevisionContainer revisionContainer)
            {
                VisitRevisionMarker(revisionContainer);
            }

            public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
            {
            }

            public override void VisitParagraph(Paragraph paragraph)
            {
            }

            public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
            {
                VisitChildren(terminologyAnnotation);
            }
        }

        #region Constant Strings

        /// <summary>
        /// These markers must stay in step with the literal strings in PmHashCalculator, or the two
        /// outputs will differ.
        /// </summary>
        public const char Separator = ':';
        public const string RevisionPrefix = " StartRevMrkr ";
        public const string RevisionSuffix = " EndRevMrkr ";
        public const string CommentPrefix = " StartComntMrkr ";
        public const string CommentSuffix = " EndComntMrkr ";
        public const string CommentedContentStart = "CntStr";
        public const string CommentedContentEnd = "CntEnd";
        public const string ParagraphUnitComment = "PUC";
        public const string SegmentComment = "SGC";

        #endregion

        #region Public methods
        /// <summary>
        /// Returns the annotated text for one segment; an empty segment gives an empty string.
        /// </summary>
        public static string GetAnnotatedString(Segment segment)
        {
            var annotator = new AnnotatorVisitor();
            segment.AcceptVisitor(annotator);
            return annotator.AnnotatedString.ToString();
        }

        public static bool HasParagraphUnitComments(Segment segment)
        {
            // Always false, so the paragraph unit comment branches in both visitors never run.
            return false;
        }

        #endregion
    }
}
