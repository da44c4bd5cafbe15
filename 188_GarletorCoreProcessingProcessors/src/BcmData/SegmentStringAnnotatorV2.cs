/*
 * Renders a segment as plain text with readable markers for comments, revisions and feedback, and
 * defines those markers and the separator that PmHashCalculatorV2 also writes. GetAnnotatedString
 * creates a fresh private visitor, sends it through the segment and returns the text it collected.
 * Unlike the hash calculator, this visitor writes placeholder and tag content as is, always
 * includes tag pairs and locked content, and fully wraps paragraph-unit comments.
 * HasParagraphUnitComments is the shared test both visitors use before writing paragraph-unit
 * comments.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;
using Garletor.Core.Bcm.BcmModel.Skeleton;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
    internal class SegmentStringAnnotatorV2
    {
        public const char Separator = ':';
        /// <summary>
        /// The spaces around each marker word keep it apart from neighbouring text in the output.
        /// </summary>
        public const string RevisionPrefix = " StartRevMrkr ";
        public const string RevisionSuffix = " EndRevMrkr ";
        public const string FeedbackPrefix = " StartFeedMrkr ";
        public const string FeedbackSuffix = " EndFeedMrkr ";
        public const string CommentPrefix = " StartComntMrkr ";
        public const string CommentSuffix = " EndComntMrkr ";
        public const string CommentedContentStart = "CntStr";
        public const string CommentedContentEnd = "CntEnd";
        public const string ParagraphUnitComment = "PUC";
        public const string SegmentComment = "SGC";


        /// <summary>
        /// Each call builds its own visitor and buffer, so calls share no state.
        /// </summary>
        public static string GetAnnotatedString(Segment segment, FileSkeleton fileSkeleton)
        {
            var visitor = new AnnotatorVisitor(fileSkeleton);
            segment.AcceptVisitor(visitor);

            return visitor.AnnotatedString.ToString();
        }

        /// <summary>
        /// Returns false when the parent unit, its id list or both are missing, because a lifted
        /// comparison with null is false, and also when the list is empty.
        /// </summary>
        public static bool HasParagraphUnitComments(Segment segment)
        {
            return segment.ParentParagraphUnit?.CommentDefinitionIds?.Count > 0;
        }

        /// <summary>
        /// Holds the file skeleton for comment lookups and appends everything to AnnotatedString as
        /// the tree is walked.
        /// </summary>
        private sealed class AnnotatorVisitor : BcmVisitor
        {
            private FileSkeleton FileSkeleton { get; }

            public AnnotatorVisitor(FileSkeleton fileSkeleton)
            {
                AnnotatedString = new StringBuilder();
                FileSkeleton = fileSkeleton;
            }

            public StringBuilder AnnotatedString { get; }

            /// <summary>
            /// Gives the layout " StartComntMrkr SGC::text CntStr…CntEnd EndComntMrkr ". The
            /// doubled separator comes from AppendComment adding its own.
            /// </summary>
            public override void VisitCommentContainer(CommentContainer commentContainer)
            {
                AnnotatedString.Append(CommentPrefix);
                AnnotatedString.Append(SegmentComment);
                AnnotatedString.Append(Separator);
                AppendComment(commentContainer);
                AnnotatedString.Append(CommentedContentStart);
                VisitChildren(commentContainer);
                AnnotatedString.Append(CommentedContentEnd);
                AnnotatedString.Append(CommentSuffix);
            }

            private void AppendComment(CommentContainer comment)
            {
                AnnotatedString.Append(Separator);
                AnnotatedString.Append(comment.Definition.Text);
            }

            /// <summary>
            /// Locked content is walked here, so its text appears in the annotated string.
            /// </summary>
            public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
            {
                VisitChildren(lockedContentContainer);
            }

            /// <summary>
            /// A placeholder without a definition adds nothing. Otherwise its raw content is
            /// written with no delimiters or braces.
            /// </summary>
            public override void VisitPlaceholderTag(PlaceholderTag tag)
            {
                if (tag.Definition != null)
                {
                    AnnotatedString.Append(tag.Definition.TagContent);
                }
            }

            /// <summary>
            /// Same layout as the hash calculator: the prefix, the revision type, the separator,
            /// the children, then the suffix.
            /// </summary>
            public override void VisitRevisionContainer(RevisionContainer revisionContainer)
            {
                AnnotatedString.Append(RevisionPrefix);
                AnnotatedString.Append(revisionContainer.RevisionType);
                AnnotatedString.Append(Separator);
                VisitChildren(revisionContainer);
                AnnotatedString.Append(RevisionSuffix);
            }

            public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
            {
                AnnotatedString.Append(FeedbackPrefix);
                AnnotatedString.Append(feedbackContainer.FeedbackType);
                AnnotatedString.Append(Separator);
                AnnotatedString.Append(feedbackContainer.Comment ?? string.Empty);
                VisitChildren(feedbackContainer);
                AnnotatedString.Append(FeedbackSuffix);
            }

            /// <summary>
            /// With paragraph-unit comments, the whole segment is enclosed: prefix, PUC, comment
            /// texts, then children between CntStr and CntEnd, then the suffix. Without them only
            /// the children are written.
            /// </summary>
            public override void VisitSegment(Segment segment)
            {
                if (HasParagraphUnitComments(segment))
                {
                    AnnotatedString.Append(CommentPrefix);
                    AnnotatedString.Append(ParagraphUnitComment);
                    AnnotatedString.Append(Separator);
                    AppendComments(segment.ParentParagraphUnit.CommentDefinitionIds);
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
            /// A null id list writes nothing. Each id is resolved through the skeleton's comment
            /// definitions and written after a separator.
            /// </summary>
            private void AppendComments(IEnumerable<int> commentIds)
            {
                if (commentIds == null)
                {
                    return;
                }

                foreach (var commentId in commentIds)
                {
                    var commentDefinition = FileSkeleton.CommentDefinitions.GetById(commentId);
                    AnnotatedString.Append(Separator);
                    AnnotatedString.Append(commentDefinition.Text);
                }
            }
			
            /// <summary>
            /// A TagPairDefinitionId of 0 skips the start and end content, but the children are
            /// still written.
            /// </summary>
            public override void VisitTagPair(TagPair tagPair)
            {
                if (tagPair.TagPairDefinitionId != 0)
                {
                    AnnotatedString.Append(tagPair.Definition.StartTagContent);
                }
				
                VisitChildren(tagPair);

                if (tagPair.TagPairDefinitionId != 0)
                {
                    AnnotatedString.Append(tagPair.Definition.EndTagContent);
                }
            }

            /// <summary>
            /// Text is appended only when it is not null.
            /// </summary>
            public override void VisitText(TextMarkup text)
            {
                if (text.Text != null)
                {
                    AnnotatedString.Append(text.Text);
                }
            }

            private void VisitChildren(MarkupDataContainer container)
            {
                foreach (var data in container)
                {
                    data.AcceptVisitor(this);
                }
            }

            #region Ignored BcmData

            /// <summary>
            /// Structures and paragraphs add nothing, and their children are not visited.
            /// </summary>
            public override void VisitStructure(StructureTag structureTag)
            {
            }

            public override void VisitParagraph(Paragraph paragraph)
            {
            }

            /// <summary>
            /// Writes no marker for terminology, only the annotated children.
            /// </summary>
            public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
            {
                VisitChildren(terminologyAnnotation);
            }

            #endregion
        }
    }
}
