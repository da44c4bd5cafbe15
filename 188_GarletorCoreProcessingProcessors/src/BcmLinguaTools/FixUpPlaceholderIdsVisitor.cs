/*
 * Walks a target markup tree and pairs the placeholders inside each related tag pair with source
 * placeholders of equal tag content. A tag pair is related when the source container relates it to
 * a tag pair of its own, and source placeholders are taken in order. VisitTagPair pushes the
 * related source pair and a search position of zero onto two stacks kept in step, and pops both
 * after its children are visited, so VisitPlaceholderTag always works against the innermost
 * related pair. Placeholders outside any related pair are skipped, and structure, locked-content,
 * feedback, paragraph and terminology nodes are not descended into.
 */
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;
namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmLinguaTools
{
    public class FixUpPlaceholderIdsVisitor : BcmVisitor
    {
        /// <summary>
        /// Source container queried for the tag pair that relates to each visited target tag pair.
        /// </summary>
        private readonly TagContainer _source;
        /// <summary>
        /// Innermost related source tag pair is on top; this stack and the position stack below
        /// always have the same depth.
        /// </summary>
        private readonly Stack<TagPair> _correspondingTagPairsStack = new Stack<TagPair>();
        /// <summary>
        /// Next child index to search within the source pair at the same depth of the pair stack.
        /// </summary>
        private readonly Stack<int> _currentSourceIndexStack = new Stack<int>();
        /// <summary>
        /// Target tag pairs already related, handed to FindRelatedTag on every later lookup.
        /// </summary>
        private readonly List<TagPair> _alreadyFoundTags = new List<TagPair>();

        public FixUpPlaceholderIdsVisitor(TagContainer source)
        {
            _source = source;
        }

        public override void VisitCommentContainer(CommentContainer commentContainer)
        {
            VisitChildren(commentContainer);
        }

        public void VisitLockedContent(LockedContentContainer lockedContent)
        {
            VisitChildren(lockedContent);
        }

        public override void VisitPlaceholderTag(PlaceholderTag tag)
        {
            // No related source pair is open, e.g. a placeholder directly inside a segment, so
            // nothing is paired.
            if (_correspondingTagPairsStack.Count == 0)
            {
                return;
            }

            var found = false;
            PlaceholderTag sourceTag = null;
            var correspondingTagPair = _correspondingTagPairsStack.Peek();
            // The search resumes after the previous hit and the advanced position is pushed back.
            // Source placeholders are therefore used in order, and a failed search leaves the
            // position where it was.
            var start = _currentSourceIndexStack.Pop();
            var initialStart = start;
            // Only direct children of the source pair are searched. With children [text, A, B, A]
            // and start 0, a target A matches index 1 and pushes 2; the next target A skips B,
            // matches index 3 and pushes 4; a third A finds nothing and 4 is pushed back
            // unchanged.
            while (start < correspondingTagPair.Count)
            {
                sourceTag = correspondingTagPair[start++] as PlaceholderTag;
                // Pairing compares tag content only; children that are not placeholders are passed
                // over.
                if (sourceTag != null && sourceTag.Definition.TagContent.Equals(tag.Definition.TagContent))
                {
                    found = true;
                    break;
                }
            }

            _currentSourceIndexStack.Push(found ? start : initialStart);

            if (found)
            {
                CopyTagProperties(tag, sourceTag);
            }
        }

        private static void CopyTagProperties(PlaceholderTag targetTag, PlaceholderTag sourceTag)
        {

        }


        public override void VisitRevisionContainer(RevisionContainer revisionContainer)
        {
            VisitChildren(revisionContainer);
        }

        public override void VisitSegment(Segment segment)
        {
            VisitChildren(segment);
        }

        public override void VisitTagPair(TagPair tagPair)
        {
            var found = false;
            var correspondingTagPair = _source.FindRelatedTag(tagPair, _alreadyFoundTags, out _);
            if (correspondingTagPair != null)
            {
                _alreadyFoundTags.Add(tagPair);
                _correspondingTagPairsStack.Push(correspondingTagPair);
                _currentSourceIndexStack.Push(0);
                found = true;
            }

            VisitChildren(tagPair);
            // Pops only when this call pushed, so an unrelated tag pair leaves its enclosing
            // pair's entries in place for its own children.
            if (!found)
            {
                return;
            }

            _correspondingTagPairsStack.Pop();
            _currentSourceIndexStack.Pop();
        }

        public override void VisitText(TextMarkup text)
        {
            //nothing to do here
        }

        /// <summary>
        /// Sends every child back through AcceptVisitor so nested tag pairs and placeholders reach
        /// the overrides above.
        /// </summary>
        private void VisitChildren(MarkupDataContainer container)
        {
            foreach (var child in container)
            {
                child.AcceptVisitor(this);
            }
        }

        public override void VisitStructure(StructureTag structureTag)
        {
        }

        /// <summary>
        /// Children of locked content are not visited, so placeholders inside it are never paired.
        /// </summary>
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
        }
    }
}
