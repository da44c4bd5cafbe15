/*
 * Converts a core paragraph tree into a lite paragraph by walking it as a visitor. Each visit
 * builds the lite counterpart of one node and pushes it on a stack that all visits share.
 * Container visits recurse through VisitChildren, which pops one element per child into the new
 * container and then pushes that container. VisitParagraph has to be the entry point, because it
 * creates both the result and the stack. Feedback containers and structure tags are rejected with
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;
using lite = MideLix.BcmLite;
using core = Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;

namespace Garletor.TranslationResourcesApi.LiteBCM.Converters
{
    public class CoreToLiteParagraphConverter : BcmVisitor
    {
        /// <summary>
        /// Output of the last VisitParagraph call; it is replaced on each call.
        /// </summary>
        lite.Paragraph _result;
        /// <summary>
        /// Holds finished lite nodes until their parent collects them; after each top-level child
        /// it should hold exactly one.
        /// </summary>
        Stack<lite.MarkupData> _currentMarkup;

        /// <summary>
        /// Null until VisitParagraph has run.
        /// </summary>
        public lite.Paragraph Result
        {
            get { return _result; }
        }

        public override void VisitParagraph(core.Paragraph paragraph)
        {
            _result = new lite.Paragraph { Id = paragraph.Id };
            // A new stack for each paragraph, so the same converter can be reused for several
            // paragraphs.
            _currentMarkup = new Stack<lite.MarkupData>();
            foreach (core.MarkupData markupData in paragraph.Children)
            {
                markupData.AcceptVisitor(this);
                // Pop takes the single node the child's visit left behind; a visit that pushed
                // nothing makes Pop throw InvalidOperationException on the empty stack.
                _result.Add(_currentMarkup.Pop());
                // Anything still on the stack means a visit pushed more than one node for a single
                // child.
                if (_currentMarkup.Count > 0)
                {
                    throw new InvalidOperationException("Markup stack not empty after processing paragraph");
                }
            }
        }

        public override void VisitSegment(core.Segment segment)
        {
            // The translation origin is copied field by field into a new lite object, or left null
            // when the core segment has none.
            var lSeg = new lite.Segment(segment.SegmentNumber)
            {
                Id = segment.Id,
                ConfirmationLevel = segment.ConfirmationLevel,
                IsLocked = segment.IsLocked,
                SegmentNumber = segment.SegmentNumber,
                TranslationOrigin = (segment.TranslationOrigin == null) ? null : new lite.TranslationOrigin()
                {
                    CreatedBy = segment.TranslationOrigin.CreatedBy,
                    CreatedOn = segment.TranslationOrigin.CreatedOn,
                    MatchPercent = segment.TranslationOrigin.MatchPercent,
                    ModifiedBy = segment.TranslationOrigin.ModifiedBy,
                    ModifiedOn = segment.TranslationOrigin.ModifiedOn,
                    OriginSystem = segment.TranslationOrigin.OriginSystem,
                    OriginType = segment.TranslationOrigin.OriginType
                }
            };
            // Pushes lSeg only after its children have been converted and added.
            VisitChildren(segment, lSeg);
        }

        public override void VisitLockedContentContainer(core.LockedContentContainer lockedContentContainer)
        {
            var lbcmLiteLockedContentContainer = new lite.LockedContentContainer(lockedContentContainer.Id);
            VisitChildren(lockedContentContainer, lbcmLiteLockedContentContainer);
        }

        public override void VisitRevisionContainer(core.RevisionContainer revisionContainer)
        {
            // The revision type goes to the constructor; the Id is set afterwards.
            var lRevision = new lite.RevisionContainer(revisionContainer.RevisionType) { Id = revisionContainer.Id };
            VisitChildren(revisionContainer, lRevision);
        }

        public override void VisitTagPair(core.TagPair tagPair)
        {
            var lTagPair = new lite.TagPair(tagPair.Id, tagPair.TagPairDefinitionId) { TagNumber = tagPair.TagNumber };
            VisitChildren(tagPair, lTagPair);
        }

        public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
        {
            var lTermContainer = new lite.Annotations.TerminologyAnnotationContainer(terminologyAnnotation.Id, terminologyAnnotation.TerminologyDataId);
            VisitChildren(terminologyAnnotation, lTermContainer);
        }

        public override void VisitCommentContainer(CommentContainer commentContainer)
        {
            var lCommentContainer = new lite.Annotations.CommentContainer(commentContainer.Id, commentContainer.CommentDefinitionId);
            VisitChildren(commentContainer, lCommentContainer);
        }


        public override void VisitPlaceholderTag(core.PlaceholderTag tag)
        {
            var lPlaceholderTag = new lite.PlaceholderTag(tag.Id, tag.PlaceholderTagDefinitionId)
                                              {
                                                  TagNumber = tag.TagNumber
                                              };
            // Leaf node with no children, so it is pushed directly as the finished result of this
            // visit.
            _currentMarkup.Push(lPlaceholderTag);
        }

        public override void VisitText(core.TextMarkup text)
        {
            var lTextMarkup = new lite.TextMarkup(text.Text) { Id = text.Id };
            // Leaf node: the text and Id are copied, and the node is pushed for the caller to pop.
            _currentMarkup.Push(lTextMarkup);
        }

        /// <summary>
        /// Converts the children in order and appends them, then pushes the container. For example,
        /// a tag pair holding text and a placeholder: the text is pushed and popped into it, the
        /// placeholder likewise, and then the tag pair is pushed, so each container visit leaves
        /// exactly one net entry on the stack.
        /// </summary>
        private void VisitChildren(core.MarkupDataContainer container, lite.MarkupDataContainer currentElement)
        {
            foreach (core.MarkupData lMarkupData in container.Children)
            {
                lMarkupData.AcceptVisitor(this);
                currentElement.Add(_currentMarkup.Pop());
            }
            _currentMarkup.Push(currentElement);
        }

        public override void VisitFeedbackContainer(core.FeedbackContainer feedbackContainer)
        {
            // Feedback containers have no lite mapping here; hitting one aborts the whole
            // paragraph conversion.
            throw new NotSupportedException();
        }

        public override void VisitStructure(core.StructureTag structureTag)
        {
            // Structure tags are not converted either and abort the conversion.
            throw new NotSupportedException();
        }
    }
}
