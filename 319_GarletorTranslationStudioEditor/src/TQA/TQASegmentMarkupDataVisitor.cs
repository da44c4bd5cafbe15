/*
 * Rebuilds a segment as a new Segment made of clones of its content, keeping only those revision
 * markers that appear by reference in a caller-supplied list. ProcessSegment resets the shared
 * state and walks the input through the visitor callbacks. Leaf items are cloned into SegmentOut,
 * or into TagPairContainer while inside a tag pair, and VisitTagPair then wraps those children in
 * a fresh pair built by ItemFactory. IgnoreMarkupData, set and cleared by VisitRevisionMarker,
 * suppresses copying of content a revision should not contribute. Comment markers are dropped
 * while their content is kept.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.TQA
{
    public class TQASegmentMarkupDataVisitor : IMarkupDataVisitor
    {
        /// <summary>
        /// Replaced by each ProcessSegment call, so read the result after one call and before the
        /// next.
        /// </summary>
        public ISegment SegmentOut { get; set; }
        /// <summary>
        /// Matched with ReferenceEquals, so it must hold the very marker instances of the segment
        /// being processed; equal copies will not match.
        /// </summary>
        public IList<IAbstractMarkupData> TQAAssociatedList { get; set; }
        public IList<IAbstractMarkupData> TagPairContainer { get; set; }
        /// <summary>
        /// While true, leaf items and tag pairs are not copied and nested revision markers return
        /// without visiting their children.
        /// </summary>
        private bool IgnoreMarkupData { get; set; }
        private bool IsTagPair { get; set; }
        /// <summary>
        /// Used only by VisitTagPair, so it must be assigned before processing any segment that
        /// contains a tag pair.
        /// </summary>
        public IDocumentItemFactory ItemFactory { get; set; }

        /// <summary>
        /// Resets every per-run field first, so one visitor instance can process segments one after
        /// another.
        /// </summary>
        public void ProcessSegment(ISegment segmentIn, List<IAbstractMarkupData> tqaAssociatedList)
        {
            IsTagPair = false;
            TagPairContainer = new List<IAbstractMarkupData>();
            TQAAssociatedList = tqaAssociatedList;
            IgnoreMarkupData = false;
            SegmentOut = new Segment();
            VisitChildren(segmentIn);
        }

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var markupData in container)
            {
                markupData.AcceptVisitor(this);
            }
        }

        #region IMarkupDataVisitor Members

        /// <summary>
        /// The marker itself is not copied, only its children, so comments disappear from the
        /// output while their text stays.
        /// </summary>
        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            if (!IgnoreMarkupData)
            {
                VisitChildren(commentMarker);
            }
        }

        /// <summary>
        /// Same routing as the other leaf visitors: a clone goes into the open tag pair's container
        /// if one is being built, otherwise straight into the output segment.
        /// </summary>
        public void VisitLocationMarker(ILocationMarker location)
        {
            if (!IgnoreMarkupData)
            {
                if (IsTagPair)
                {
                    TagPairContainer.Add((ILocationMarker)location.Clone());
                }
                else
                {
                    SegmentOut.Add((ILocationMarker)location.Clone());
                }
            }
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            if (!IgnoreMarkupData)
            {
                if (IsTagPair)
                {
                    TagPairContainer.Add((ILockedContent)lockedContent.Clone());
                }
                else
                {
                    SegmentOut.Add((ILockedContent)lockedContent.Clone());
                }
            }
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            if (!IgnoreMarkupData)
            {
                if (IsTagPair)
                {
                    TagPairContainer.Add((IOtherMarker)marker.Clone());
                }
                else
                {
                    SegmentOut.Add((IOtherMarker)marker.Clone());
                }
            }
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            if (!IgnoreMarkupData)
            {
                if (IsTagPair)
                {
                    TagPairContainer.Add((IPlaceholderTag)tag.Clone());
                }
                else
                {
                    SegmentOut.Add((IPlaceholderTag)tag.Clone());
                }
            }
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // Computed before the early return but only used after it.
            var revisionIsReferenced = TQAAssociatedList.Any(a => (ReferenceEquals(a, revisionMarker)));
            // Ignoring is already on, so this marker and its whole subtree are skipped.
            if (IgnoreMarkupData) return;
            // A referenced marker is copied as a unit, and the flag is then set so its children
            // are not copied a second time.
            IgnoreMarkupData = !revisionIsReferenced;

            if (!IgnoreMarkupData)
            {
                if (IsTagPair)
                {
                    TagPairContainer.Add((IRevisionMarker)revisionMarker.Clone());
                }
                else
                {
                    SegmentOut.Add((IRevisionMarker)revisionMarker.Clone());
                }

                IgnoreMarkupData = true;
            }


            // Example: an unreferenced Del marker holding "b" sets the flag at 111, then clears it
            // here, so "b" is copied without the marker. An unreferenced Author marker, or any
            // other type, keeps the flag set and its children are dropped.
            switch (revisionMarker.Properties.RevisionType)
            {
                case RevisionType.Del:
                {
                        if (!revisionIsReferenced)
                        {
                            IgnoreMarkupData = false;
                        }
                        break;
                }
                case RevisionType.Ins:
                {
                        if (!revisionIsReferenced)
                        {
                            IgnoreMarkupData = false;
                        }
                        break;
                }
                case RevisionType.Author:
                {
                    break;
                }
                default:
                    break;
            }

            VisitChildren(revisionMarker);

            // Reached only when the flag was clear on entry, so clearing it restores the outer
            // revision's state.
            IgnoreMarkupData = false;
        }

        /// <summary>
        /// Unlike the other visitors this ignores the flag and always recurses.
        /// </summary>
        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            if (!IgnoreMarkupData)
            {
                var wasTagPair = IsTagPair;
                var outerContainer = TagPairContainer;
                try
                {
                    // Children go to TagPairContainer instead of SegmentOut, then move into the
                    // rebuilt pair. Each pair gets its own container, and the outer state is
                    // restored afterwards.
                    IsTagPair = true;
                    TagPairContainer = new List<IAbstractMarkupData>();
                    VisitChildren(tagPair);

                    // Cloned so the rebuilt pair does not share property objects with the source
                    // pair.
                    var start = (IStartTagProperties)tagPair.StartTagProperties.Clone();
                    var end = (IEndTagProperties)tagPair.EndTagProperties.Clone();

                    var tgPair = ItemFactory.CreateTagPair(start, end);
                    // Children were already cloned as they were visited, so they are added as they
                    // are.
                    TagPairContainer.ToList().ForEach(a => tgPair.Add(a));
                    // A nested pair belongs in the enclosing pair's container, which was saved
                    // before this pair replaced it.
                    if (wasTagPair)
                    {
                        outerContainer.Add(tgPair);
                    }
                    else
                    {
                        SegmentOut.Add(tgPair);
                    }
                }
                finally
                {
                    // Runs even when building fails, so later content is never left routed into
                    // this pair's container.
                    IsTagPair = wasTagPair;
                    TagPairContainer = outerContainer;
                }
            }
        }

        public void VisitText(IText text)
        {
            if (!IgnoreMarkupData)
            {
                if (IsTagPair)
                {
                    TagPairContainer.Add((IText)text.Clone());
                }
                else
                {
                    SegmentOut.Add((IText)text.Clone());
                }
            }
        }

        #endregion

    }
}
