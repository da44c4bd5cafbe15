/*
 * Collects the segments touched by editor edit operations. Each Visit method passes a node to
 * AddAffectedSegment, which walks up to the nearest segment container node and records it in
 * AffectedSegments, keyed by itself so repeats collapse to one entry. After visiting,
 * RemoveInValidSegments can prune entries whose segment id no longer appears among a given list of
 * rows. The dictionary keeps its entries across calls until they are pruned or the property is
 * replaced.
 */
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Common.Files.Editing
{
    public class SegmentChangeDetector : IEditOperationVisitor
    {
        public Dictionary<ISegmentContainerNode, ISegmentContainerNode> AffectedSegments { get; set; } = new Dictionary<ISegmentContainerNode, ISegmentContainerNode>();

        public void RemoveInValidSegments(IList<IRowInfo> validRows)
        {
            // Removals are gathered first and applied afterwards, because removing from a
            // Dictionary while enumerating it throws InvalidOperationException.
            var invalidSegments = new List<ISegmentContainerNode>();
            foreach (var kvp in AffectedSegments)
            {
                var affectedSegmentId = kvp.Key.Segment.Properties.Id.Id;
                var containsAffectedSegment = false;
                foreach (var row in validRows)
                {
                    // Only segment rows have a segment container to compare, so other rows are
                    // skipped.
                    if (!row.IsSegment)
                    {
                        continue;
                    }
                    // Matching is by segment id string, not by node reference, so a different node
                    // object with the same id keeps the entry.
                    if (row.SegmentContainer.Segment.Properties.Id.Id == affectedSegmentId)
                    {
                        containsAffectedSegment = true;
                        break;
                    }
                }

                // An entry is dropped when no row matched; an empty validRows therefore clears
                // every entry.
                if (!containsAffectedSegment)
                {
                    invalidSegments.Add(kvp.Key);
                }
            }

            foreach (var invalidSegment in invalidSegments)
            {
                AffectedSegments.Remove(invalidSegment);
            }
        }

        private void AddAffectedSegment(INode node)
        {
            // find the segment parent that is considered to be "dirty" (and thus affected)

            if (node == null) return; //nothing to do

            // first go up in the hierarchy to find the parent segment (that is modified)
            var segmentNode = node as ISegmentContainerNode;
            // Starts with the node itself and, while no segment container has been found, moves to
            // each parent in turn; if the root is passed without a match, segmentNode stays null
            // and nothing is recorded.
            for (var parent = node.Parent; segmentNode == null && parent != null; segmentNode = parent as ISegmentContainerNode, parent = parent.Parent)
            { }

            if (segmentNode != null)
            {
                // The indexer is used instead of Add, so recording the same segment twice
                // overwrites rather than throws.
                AffectedSegments[segmentNode] = segmentNode; // mark it as affected
            }
        }

        #region IEditOperationVisitor Members

        public void VisitChangeGhostStatusOperation(IChangeGhostStatusOperation operation)
        {
            AddAffectedSegment(operation.Node);
        }

        public void VisitChangeTextOperation(IChangeTextOperation operation)
        {
            AddAffectedSegment(operation.Node);
        }

        public void VisitDeleteNodeOperation(IDeleteNodeOperation operation)
        {
            // For a deletion the operation's parent is used, so the segment that held the deleted
            // content is recorded.
            AddAffectedSegment(operation.Parent);
        }

        public void VisitInsertNodeOperation(IInsertNodeOperation operation)
        {
            AddAffectedSegment(operation.Node);
        }

        #endregion
    }
}
