using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia.Visitors
{
    /// <summary>
    /// This is a workaround due to Studio change that segment marker must be at same position with segment tag.
    /// This change may break SDLXLIFF when versions of MultiIcon and FreeICE SDLXLIFF writers.
    /// This is to adjust segment marker level to be same as target segment tags
    /// </summary>
    internal class SegmentMarkerLevelAdjustor : IMarkupDataVisitor
    {
        /// <summary>
        /// Start marker seen most recently in the current paragraph; an end marker pairs with it,
        /// so nested starts pair only the innermost one.
        /// </summary>
        private SegmentReviewMarker _lastMarker = null;

        // paired to adjust
        private readonly List<KeyValuePair<SegmentReviewMarker, SegmentReviewMarker>> _segmentMarkPairs = new List<KeyValuePair<SegmentReviewMarker, SegmentReviewMarker>>();

        /// <summary>
        /// Collects start/end marker pairs in one pass, then moves tags afterwards so the tree is
        /// not changed while it is being enumerated.
        /// </summary>
        public void ProcessParagraph(IParagraph paragraph)
        {
            // Reset so an end marker can never pair with a start marker left over from an earlier
            // paragraph.
            _lastMarker = null;
            VisitChildren(paragraph);

            // The pair list is never cleared here, so pairs from earlier paragraphs are adjusted
            // again on each call.
            if(_segmentMarkPairs.Count > 0)
            {
                foreach (var markPair in _segmentMarkPairs)
                {
                    Adjust(markPair.Key.PlaceholderTag, markPair.Value.PlaceholderTag);
                }
            }
        }

        /// <summary>
        /// Lifts both marker tags up to their deepest shared container so they sit at the same
        /// nesting level.
        /// </summary>
        private void Adjust(IPlaceholderTag startTag, IPlaceholderTag endTag)
        {
            // Nothing to adjust when both tags already share the same parent
            if (startTag.Parent == endTag.Parent)
            {
                return;
            }

            // the top common ascendat of two tags, are already lined as this level (if they are), and they are adjacent.
            var parent = GetCommonParent(startTag, endTag);

            // Delta 1 places the tag just after the split-off part of its old parent at each
            // level.
            RaiseTagToAscendantLevel(startTag, parent, 1);
            RaiseTagToAscendantLevel(endTag, parent, 1);
        }

        /// <summary>
        /// Moves the tag up one container per call and recurses until its parent is the ascendant.
        /// Each step splits the old parent at the tag's index, so content before and after the tag
        /// stays in order.
        /// </summary>
        private void RaiseTagToAscendantLevel(IPlaceholderTag tag, IAbstractMarkupDataContainer ascendant, int delta)
        {
            if(tag.Parent == ascendant)
            {
                return;
            }

            // parent and index changed because of the reason as below
            var parent = tag.Parent;
            // Read before Split, which changes the tag's parent and index.
            var index = tag.IndexInParent;

            // if tag is the last child of the parent, this will just move whole parent out. Otherwise Split the parent into first new parent and the one including the tag
            var newParent = parent.Split(index);

            // for future insertion
            var grandParent = ((IAbstractMarkupData)parent).Parent;
            // Insertion point is taken after the split, just past the old parent in the
            // grandparent.
            index = ((IAbstractMarkupData)parent).IndexInParent + delta;

            //Remove the tag from parent
            newParent.RemoveAt(0);
            // A parent the split left empty (the tag was its first item) goes too, and the tag takes its place.
            if (parent.Count == 0)
            {
                ((IAbstractMarkupData)parent).RemoveFromParent();
                index--;
            }
            // An empty remainder is not inserted, so no empty container is left behind. The tag is
            // inserted at the same index afterwards and lands in front of the remainder.
            if(newParent.Count > 0)
            {
                grandParent.Insert(index, (IAbstractMarkupData)newParent);
            }
            grandParent.Insert(index, tag);

            // Logs the ascendant after each step, so one line is written per level raised.
            ParagraphDebug.Log(ascendant, "After raised:");

            // Tag now has the grandparent as its parent, so each call goes one level up until the
            // ascendant is reached.
            RaiseTagToAscendantLevel(tag, ascendant, delta);
        }

        /// <summary>
        /// Walks both ancestor chains from the top down and keeps the last container they share.
        /// Returns null if even the top entries differ.
        /// </summary>
        private IAbstractMarkupDataContainer GetCommonParent(IPlaceholderTag startTag, IPlaceholderTag endTag)
        {
            Stack<IAbstractMarkupDataContainer> startTagParents = GetParentList(startTag);
            Stack<IAbstractMarkupDataContainer> endTagParents = GetParentList(endTag);
            IAbstractMarkupDataContainer parent = null;

            // The stacks pop outermost first, so the loop stops at the first level where the
            // chains split.
            while(startTagParents.Count > 0 && endTagParents.Count > 0)
            {
                if(startTagParents.Peek() != (endTagParents.Peek()))
                {
                    break;
                }

                parent = startTagParents.Peek();
                startTagParents.Pop();
                endTagParents.Pop();
            }

            return parent;
        }

        /// <summary>
        /// Builds the ancestor chain with the outermost container on top of the stack. The walk
        /// stops once it reaches a paragraph.
        /// </summary>
        private Stack<IAbstractMarkupDataContainer> GetParentList(IPlaceholderTag tag)
        {
            Stack<IAbstractMarkupDataContainer> parents = new Stack<IAbstractMarkupDataContainer>();
            var current = tag as IAbstractMarkupData;
            while (current != null)
            {
                // The parent is pushed before the paragraph test, so the paragraph itself is the
                // last entry pushed.
                parents.Push(current.Parent);
                current = current.Parent as IAbstractMarkupData;

                if(current is IParagraph)
                {
                    break;
                }
            }

            return parents;
        }

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var item in container)
            {
                item.AcceptVisitor(this);
            }
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            var marker = SegmentReviewMarkerUtil.ExtractSegmentMarker(tag);

            if (marker != null)
            {
                if (marker.IsStart)
                {
                    // A later start marker replaces the earlier one, even if that one was never
                    // closed.
                    _lastMarker = marker;
                }
                else if (_lastMarker != null)
                {
                    // An end marker with no start marker before it in the paragraph is ignored.
                    _segmentMarkPairs.Add(new KeyValuePair<SegmentReviewMarker, SegmentReviewMarker>(_lastMarker, marker));
                }
            }
        }

        public void VisitText(IText text)
        {
        }

        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            VisitChildren(revisionMarker);
        }
    }
}
