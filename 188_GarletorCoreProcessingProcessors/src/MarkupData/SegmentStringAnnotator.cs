/*
 * Produces a string of a segment's content that also carries the revision types and comment texts
 * that plain text would leave out. GetAnnotatedString creates a new private visitor, runs it over
 * the segment and returns the builder's text. Revisions are written as prefix, type, separator,
 * content and suffix; comments as prefix, a kind tag (PUC or SGC), separator-led comment texts,
 * and CntStr/CntEnd around the commented content. HasParagraphUnitComments is also called by
 * PmHashCalculator, which writes the same delimiters as literals.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MarkupData
{
    internal class SegmentStringAnnotator
    {
        /// <summary>
        /// These values appear as literals in PmHashCalculator; changing one here alone makes the
        /// two outputs use different delimiters.
        /// </summary>
        public const char Separator = ':';
        public const string RevisionPrefix = @" StartRevMrkr ";
        public const string RevisionSuffix = @" EndRevMrkr ";
        public const string CommentPrefix = @" StartComntMrkr ";
        public const string CommentSuffix = @" EndComntMrkr ";
        public const string CommentedContentStart = @"CntStr";
        public const string CommentedContentEnd = @"CntEnd";
        public const string ParagraphUnitComment = @"PUC";
        public const string SegmentComment = @"SGC";

        /// <summary>
        /// Annotates the string content of the specified segment with additional
        /// information about revisions and comments which are not part of the segment's
        /// normal Text.
        /// </summary>
        /// <param name="segment">The segment that shall be annotated.</param>
        /// <returns>An annotated string containing the added content.</returns>
        public static string GetAnnotatedString(ISegment segment)
        {
            // A new visitor per call means no text carries over from one segment to the next.
            var visitor = new AnnotatorVisitor();
            segment.AcceptVisitor(visitor);
            return visitor.AnnotatedString.ToString();
        }

        private sealed class AnnotatorVisitor : IMarkupDataVisitor
        {
            public AnnotatorVisitor()
            {
                AnnotatedString = new StringBuilder();
            }

            public StringBuilder AnnotatedString { get; }

            #region IMarkupDataVisitor Members

            /// <summary>
            /// Same layout as in PmHashCalculator: the SGC header is skipped when Comments is null,
            /// but the content delimiters are always written.
            /// </summary>
            public void VisitCommentMarker(ICommentMarker commentMarker)
            {
                AnnotatedString.Append(CommentPrefix);
                if (commentMarker.Comments != null)
                {
                    AnnotatedString.Append(SegmentComment);
                    AnnotatedString.Append(Separator);
                    AppendComments(commentMarker.Comments.Comments);
                }

                AnnotatedString.Append(CommentedContentStart);
                VisitChildren(commentMarker);
                AnnotatedString.Append(CommentedContentEnd);
                AnnotatedString.Append(CommentSuffix);
            }

            public void VisitLocationMarker(ILocationMarker location)
            {
                // Location markers are not relevant for annotation
            }

            /// <summary>
            /// Only the children are added, so the same text annotates identically whether it is
            /// locked or not.
            /// </summary>
            public void VisitLockedContent(ILockedContent lockedContent)
            {
                // A locked content does not need extra annotation data
                VisitChildren(lockedContent.Content);
            }

            public void VisitOtherMarker(IOtherMarker marker)
            {
                VisitChildren(marker);
            }

            public void VisitPlaceholderTag(IPlaceholderTag tag)
            {
                //placeholder tags should always have properties
                if (tag.TagProperties != null)
                {
                    // Append(object) writes the properties' ToString result, so the output depends
                    // on how that type formats itself.
                    AnnotatedString.Append(tag.TagProperties);
                }
            }

            public void VisitRevisionMarker(IRevisionMarker revisionMarker)
            {
                AnnotatedString.Append(RevisionPrefix);
                AnnotatedString.Append(revisionMarker.Properties.RevisionType);
                AnnotatedString.Append(Separator);
                VisitChildren(revisionMarker);
                AnnotatedString.Append(RevisionSuffix);
            }

            /// <summary>
            /// Only paragraph-unit comments are looked up here; comment markers that enclose the
            /// segment from above are not walked, so their comments appear only if a marker is
            /// reached inside the visited tree.
            /// </summary>
            public void VisitSegment(ISegment segment)
            {
                //We handle any paragraph unit comments by adding a comment marker around its segment.
                var hasParagraphUnitComments = SegmentStringAnnotator.HasParagraphUnitComments(segment);
                if (hasParagraphUnitComments)
                {
                    AnnotatedString.Append(CommentPrefix);
                    AnnotatedString.Append(ParagraphUnitComment);
                    AnnotatedString.Append(Separator);
                    // Comments is known to be non-null here because HasParagraphUnitComments
                    // required a Count above zero.
                    AppendComments(segment.ParentParagraph.Parent.Properties.Comments.Comments);
                    AnnotatedString.Append(CommentedContentStart);
                    VisitChildren(segment);
                    AnnotatedString.Append(CommentedContentEnd);
                    AnnotatedString.Append(CommentSuffix);
                }
                else
                {
                    //If there are no paragraph level comments attached then merely visit the child elements of the current segment as is.
                    VisitChildren(segment);
                }
            }

            /// <summary>
            /// Start and end tag properties are written through ToString around the children, and a
            /// null side is skipped.
            /// </summary>
            public void VisitTagPair(ITagPair tagPair)
            {
                //tag is assumed to never be null
                if (tagPair.StartTagProperties != null)
                {
                    AnnotatedString.Append(tagPair.StartTagProperties);
                }
                VisitChildren(tagPair);
                if (tagPair.EndTagProperties != null)
                {
                    AnnotatedString.Append(tagPair.EndTagProperties);
                }
            }

            /// <summary>
            /// Writes the text properties' ToString result rather than reading the Text property.
            /// </summary>
            public void VisitText(IText text)
            {
                if (text.Properties != null)
                {
                    AnnotatedString.Append(text.Properties);
                }
            }

            #endregion

            private void VisitChildren(IEnumerable<IAbstractMarkupData> container)
            {
                foreach (var abstractMarkupData in container)
                {
                    abstractMarkupData.AcceptVisitor(this);
                }
            }

            /// <summary>
            /// Each comment is preceded by the separator, so a header "PUC:" with one comment "x"
            /// becomes "PUC::x".
            /// </summary>
            private void AppendComments(IEnumerable<IComment> comments)
            {
                if (comments == null)
                    return;
                foreach (var comment in comments)
                {
                    AnnotatedString.Append(Separator);
                    AnnotatedString.Append(comment.Text);
                }
            }
        }

        /// <summary>
        /// Any missing link in the chain makes Count null, and null &gt; 0 is false, so a segment
        /// without a parent paragraph returns false rather than throwing.
        /// </summary>
        public static bool HasParagraphUnitComments(ISegment segment)
        {
            var comments = segment.ParentParagraph?.Parent?.Properties?.Comments;
            return comments?.Count > 0;
        }
    }
}
