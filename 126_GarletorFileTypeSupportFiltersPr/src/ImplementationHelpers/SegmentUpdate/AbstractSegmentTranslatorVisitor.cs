/*
 * A visitor that walks BCM markup and turns it into calls to three abstract handlers, for tag
 * pairs, placeholders and text, which subclasses implement to build their output. Comment,
 * locked-content, paragraph and terminology containers pass through to their children. Deleted
 * revisions and deleted feedback are skipped, and structure tags are ignored along with their
 * contents. Tags carrying original embedded content are rendered as their stored text instead of
 * as tags. When ProcessElementsInSegmentOnly is set, content is only handled while IsInsideSegment
 * is true, which VisitSegment sets for the duration of a segment.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.SegmentUpdate
{
    public abstract class AbstractSegmentTranslatorVisitor : BcmVisitor
    {
        private const string EmojiMetadataKey = "GARLETOR:Emoji";

        /// <summary>
        /// When true, text and tags outside segments are not passed to the handlers.
        /// </summary>
        protected bool ProcessElementsInSegmentOnly;
        /// <summary>
        /// Set and cleared by VisitSegment; subclasses can read it.
        /// </summary>
        protected bool IsInsideSegment;

        // Abstract methods
        protected abstract void HandleTagPair(TagPair tagPair) ;
        protected abstract void HandlePlaceholder(PlaceholderTag tag);
        protected abstract void HandleText(string text);


        // Visitor overrides

        public override void VisitStructure(StructureTag structureTag)
        {
        }

        public override void VisitTagPair(TagPair tagPair)
        {
            // Outside a segment the pair's children are still visited, so segments nested inside
            // it are reached.
            if (ProcessElementsInSegmentOnly && !IsInsideSegment)
            {
                VisitChildren(tagPair);
                return;
            }

            // Embedded content is emitted in reading order: start text, then the children, then
            // end text.
            if (SegmentTransformerHelpers.TryHandlingAsRegexEmbeddedContent(
                tagPair, out string startText, out string endText))
            {
                HandleText(startText);
                VisitChildren(tagPair);
                HandleText(endText);
            }
            else
            {
                // HandleTagPair receives the pair alone, so the override must visit its children
                // itself, for example through VisitChildren.
                HandleTagPair(tagPair);
            }
        }

        public override void VisitPlaceholderTag(PlaceholderTag tag)
        {
            if (ProcessElementsInSegmentOnly && !IsInsideSegment)
            {
                return;
            }

            // Precedence: embedded content first, then emoji metadata, then the general
            // placeholder handler.
            if (SegmentTransformerHelpers.TryHandlingAsRegexEmbeddedContent(tag, out string text))
            {
                HandleText(text);
            }
            else if (tag.Metadata.ContainsKey(EmojiMetadataKey))
            {
                HandleEmojiPlaceholder(tag);
            }
            else
            {
                HandlePlaceholder(tag);
            }
        }

        public override void VisitText(TextMarkup text)
        {
            if (ProcessElementsInSegmentOnly && !IsInsideSegment)
            {
                return;
            }

            HandleText(text.Text);
        }

        public override void VisitSegment(Segment segment)
        {
            // Reset to false afterwards, not to its earlier value.
            IsInsideSegment = true;
            VisitChildren(segment);
            IsInsideSegment = false;
        }

        public override void VisitCommentContainer(CommentContainer commentContainer)
        {
            VisitChildren(commentContainer);
        }

        public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
        {
            VisitChildren(lockedContentContainer);
        }

        public override void VisitRevisionContainer(RevisionContainer revisionContainer)
        {
            // Only deletions are skipped; every other revision type is visited.
            if (revisionContainer.RevisionType != RevisionType.Delete)
            {
                VisitChildren(revisionContainer);
            }
        }

        public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
        {
            // Feedback marked as a deletion is skipped; every other feedback type is visited.
            if (feedbackContainer.FeedbackType != FeedbackType.Delete)
            {
                VisitChildren(feedbackContainer);
            }
        }

        public override void VisitParagraph(Paragraph paragraph)
        {
            VisitChildren(paragraph);
        }

        public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
        {
            VisitChildren(terminologyAnnotation);
        }

        // Emojis are rendered using the TextEquivalent of their definition.
        protected virtual void HandleEmojiPlaceholder(PlaceholderTag tag)
        {
            HandleText(tag.Definition.TextEquivalent);
        }

        protected void VisitChildren(MarkupDataContainer container)
        {
            // Each child dispatches back to its matching Visit method through AcceptVisitor.
            foreach (var child in container)
            {
                child.AcceptVisitor(this);
            }
        }
    }
}
