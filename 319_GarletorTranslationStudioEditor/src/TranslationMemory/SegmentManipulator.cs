/*
 * Produces a cleaned copy of a segment by walking the cloned markup tree with a visitor. The walk
 * does not change the tree. Nodes marked for removal are collected in two lists and removed
 * afterwards. Unwrapped nodes are taken out with their children moved up into the parent.
 * Deep-deleted nodes are removed with their whole content.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System;
using System.Collections.Generic;
namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
    public class SegmentManipulator : IMarkupDataVisitor
    {
        private readonly SegmentOperationType _operationType;
        private List<IAbstractMarkupData> _nodesToDelete;
        private List<IAbstractMarkupData> _nodesToDeepDelete;

        /// <summary>
        /// The default removes comment markers and accepts tracked changes.
        /// </summary>
        public SegmentManipulator()
            : this(SegmentOperationType.RemoveComment | SegmentOperationType.AcceptTrackChange)
        {
        }

        public SegmentManipulator(SegmentOperationType operationType)
        {
            // Accepting and rejecting track changes together is contradictory, so that combination
            // is refused.
            if ((operationType &
                 (SegmentOperationType.RejectTrackChange |
                  SegmentOperationType.AcceptTrackChange)) ==
                (SegmentOperationType.RejectTrackChange |
                 SegmentOperationType.AcceptTrackChange))
            {
                throw new ArgumentException("Inconsistent argument for operationType");
            }

            _operationType = operationType;
        }

        /// <summary>
        /// Works on the object returned by Clone rather than on source. The lists are recreated on
        /// each call, so every copy starts with no pending deletions.
        /// </summary>
        public ISegment Copy(ISegment source)
        {
            var tagetSegment = (ISegment)(source.Clone());
            _nodesToDelete = new List<IAbstractMarkupData>();
            _nodesToDeepDelete = new List<IAbstractMarkupData>();
            tagetSegment.AcceptVisitor(this);
            // Unwrapping runs before deep deletion. A deep-delete node inside an unwrapped marker
            // has been moved to the new parent by then and is still removed.
            _nodesToDelete.ForEach(node => DeleteNode(node));
            _nodesToDeepDelete.ForEach(node => DeepDeleteNode(node));
            return tagetSegment;
        }

        private void DeepDeleteNode(IAbstractMarkupData node)
        {
            int indexInParent = node.IndexInParent;
            IAbstractMarkupDataContainer parent = node.Parent;
            node.RemoveFromParent();
        }

        /// <summary>
        /// Index and parent are read before removal, which detaches the node. Example: parent [A,
        /// M(x, y), B] with M at index 1 becomes [A, x, y, B].
        /// </summary>
        private void DeleteNode(IAbstractMarkupData node)
        {
            int indexInParent = node.IndexInParent;
            IAbstractMarkupDataContainer parent = node.Parent;
            node.RemoveFromParent();
            var container = node as IAbstractMarkupDataContainer;
            if ((container != null) && (container.Count > 0))
            {
                container.MoveItemsTo(parent, indexInParent, 0, container.Count);
            }
        }

        public void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (IAbstractMarkupData abstractMarkupData in container)
            {
                abstractMarkupData.AcceptVisitor(this);
            }
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            if ((_operationType & SegmentOperationType.RemoveComment) != 0)
            {
                _nodesToDelete.Add(commentMarker);
            }

            // Children are still visited, so markers nested inside a removed comment are handled
            // too.
            VisitChildren(commentMarker);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        /// <summary>
        /// Locked content is not descended into, so comments and revisions inside it stay as they
        /// are.
        /// </summary>
        public void VisitLockedContent(ILockedContent lockedContent)
        {
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // Reject keeps deleted text by unwrapping its marker and drops inserted text entirely.
            // Accept does the opposite. Other revision types are neither removed nor descended
            // into when either mode is set.
            if ((_operationType & SegmentOperationType.RejectTrackChange) != 0)
            {
                switch (revisionMarker.Properties.RevisionType)
                {
                    case RevisionType.Deleted:
                        _nodesToDelete.Add(revisionMarker);
                        VisitChildren(revisionMarker);
                        return;

                    case RevisionType.Inserted:
                        _nodesToDeepDelete.Add(revisionMarker);
                        return;
                }

                return;
            }

            if ((_operationType & SegmentOperationType.AcceptTrackChange) != 0)
            {
                switch (revisionMarker.Properties.RevisionType)
                {
                    case RevisionType.Deleted:
                        _nodesToDeepDelete.Add(revisionMarker);
                        return;

                    case RevisionType.Inserted:
                        _nodesToDelete.Add(revisionMarker);
                        VisitChildren(revisionMarker);
                        return;
                }

                return;
            }

            // With neither track change mode set, the revision is left in place and only its
            // content is processed.
            VisitChildren(revisionMarker);
        }

        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public void VisitText(IText text)
        {
        }
    }
}
