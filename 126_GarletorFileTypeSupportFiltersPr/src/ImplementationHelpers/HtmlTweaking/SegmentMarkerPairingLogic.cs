/*
 * Turns start/end marker nodes in an HTML tree into wrapper elements around each segment's
 * content. PairUpMarkersToFormSegments walks the tree in preorder and keeps at most one pending
 * start marker. When an end arrives, MarkAllPartsOfSegmentBetween finds the lowest common ancestor
 * of the pair and lifts both markers until they are its direct children. Depending on the mode,
 * lifting either splits the enclosing tags or wraps partial segment pieces inside them.
 * CreateSegmentInParentBetweenNodes then wraps the siblings between the markers and removes both
 * markers.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.NodeTreePreview;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Xslt;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking
{
    public static class SegmentMarkerPairingLogic
    {
        public delegate HtmlNode SegmentElementCreator(HtmlDocument owner, string segmentId);
        
        /// <summary>
        /// Only two distinct values exist. BreakSegments equals BreakUpExistingTagsAroundMarker
        /// (0), and every later name equals BreakUpMarkerAroundExistingTags (1). Since only
        /// BreakUpExistingTagsAroundMarker is tested, any other name selects the segment-parts
        /// path.
        /// </summary>
        public enum InsersectHandlingMode
        {
            BreakUpExistingTagsAroundMarker,
            BreakSegments = BreakUpExistingTagsAroundMarker,
            BreakUpMarkerAroundExistingTags,
            TrimIntersectedMarkup = BreakUpMarkerAroundExistingTags,
            EndSegmentsAtTagWrapBoundaries = BreakUpMarkerAroundExistingTags,
            SplitPreExisingSegmentMarkers = BreakUpMarkerAroundExistingTags,
            NoHandling = BreakUpMarkerAroundExistingTags,
            Ignore = NoHandling,
            OutputNode = BreakUpMarkerAroundExistingTags
        }

        public static void PairUpMarkersToFormSegments(
            HtmlNode node,
            InsersectHandlingMode mode,
            SegmentElementCreator segmentCreator)
        {
            SegmentMarkerDummyNode potentialSegmentBeginMarker = null;
        	
            HtmlNode current = node;
            while (current != null)
            {
                if (!(current is SegmentMarkerDummyNode markerDummyNode))
                {
                    current = FindNextNodeInPreorderDfs(current, node);
                    continue;
                }

                // A second start while one is pending: the same id is a duplicate, and a different
                // id closes the pending segment first.
                if ((potentialSegmentBeginMarker != null) && (markerDummyNode.Type == SegmentMarkerDummyNode.Types.SegmentStart))
                {
                    if (potentialSegmentBeginMarker.SegmentId == markerDummyNode.SegmentId)
                    {
                        // Duplicate, ignore (remove) it
                        current = FindNextNodeInPreorderDfs(current, node);
                        markerDummyNode.Remove();
                        continue;
                    }
                    
                    // Nested segments; close the current one and start a new one
                    var createdEnd = new SegmentMarkerDummyNode(markerDummyNode.OwnerDocument, potentialSegmentBeginMarker.SegmentId, true);
                    // The synthesized end goes directly before the new start. It is processed
                    // first, and its successor is that start, so the start is visited again on the
                    // next pass with no pending marker.
                    current.ParentNode.ChildNodes.Insert(current.ParentNode.ChildNodes.IndexOf(current), createdEnd);
                    
                    current = markerDummyNode = createdEnd;
                }

                // Conservative DFS is beneficial, since the dummy node will be removed once it's handled
                var nextNode = FindNextNodeInPreorderDfs(current, node);

                if (markerDummyNode.Type == SegmentMarkerDummyNode.Types.SegmentStart)
                {
                    potentialSegmentBeginMarker = markerDummyNode;
                }
                else // is segment end
                {
                    // An end with no pending start is discarded. The end's own id is not compared
                    // with the pending start's.
                    if (potentialSegmentBeginMarker != null)
                    {
                        MarkAllPartsOfSegmentBetween(potentialSegmentBeginMarker, markerDummyNode, node, mode, segmentCreator);
                    }
                    else
                    {
                        markerDummyNode.Remove();
                    }

                    potentialSegmentBeginMarker = null;
                }

                current = nextNode;
            }
        }

        private static void MarkAllPartsOfSegmentBetween(
            SegmentMarkerDummyNode start,
            SegmentMarkerDummyNode end,
            HtmlNode parentWeShouldNotMoveOutOf,
            InsersectHandlingMode mode,
            SegmentElementCreator segmentCreator)

        {
            // Precondition for the climb: both markers lie below parentWeShouldNotMoveOutOf.
            // Otherwise the climb runs past the root.
            var lca = FindLowestCommonAncestor(start, end, parentWeShouldNotMoveOutOf);
            
            if (mode == InsersectHandlingMode.BreakUpExistingTagsAroundMarker)
            {
                LiftNodeToLcaLevelByBreakingUpTagsAround(start, lca);
                LiftNodeToLcaLevelByBreakingUpTagsAround(end, lca);
            }
            else
            {
                LiftStartNodeToLcaLevelByCreatingSegmentParts(start, lca, segmentCreator);
                LiftEndNodeToLcaLevelByCreatingSegmentParts(end, lca, segmentCreator);
            }

            CreateSegmentInParentBetweenNodes(start, end, segmentCreator);
        }

        private static HtmlNode FindLowestCommonAncestor(HtmlNode node1, HtmlNode node2, HtmlNode parentWeShouldNotMoveOutOf)
        {
            // Collects the first node's ancestors up to but not including the boundary. The second
            // node is then climbed, starting with itself, until it hits one of them or the
            // boundary. Example: start inside <b> inside <p>, end directly in <p>; the list is [b,
            // p], and the climb from the end reaches p.
            var node1Ancstors = new List<HtmlNode>();
            
            node1 = node1.ParentNode;
            while (node1 != parentWeShouldNotMoveOutOf)
            {
                node1Ancstors.Add(node1);
                node1 = node1.ParentNode;
            }
            
            while ((node2 != parentWeShouldNotMoveOutOf) && !node1Ancstors.Contains(node2))
            {
                node2 = node2.ParentNode;
            }
            
            return node2;
        }

        private static void CreateSegmentInParentBetweenNodes(SegmentMarkerDummyNode startNode, SegmentMarkerDummyNode endNode, SegmentElementCreator segmentCreator)
        {
            var parent = startNode.ParentNode;
            
            int indexOfStart = parent.ChildNodes.IndexOf(startNode);
            int indexOfEnd = parent.ChildNodes.IndexOf(endNode);
            
            startNode.Remove();
            endNode.Remove();

            // Example: children [a, S, x, y, E, b] give indexes 1 and 4. After both removals the
            // list is [a, x, y, b]. The segment element goes in at 1, and the loop moves 4-1-1 = 2
            // nodes, x and y, into it. Adjacent markers create no element.
            if (indexOfStart + 1 < indexOfEnd)
            {
                var segmentNode = segmentCreator(startNode.OwnerDocument, startNode.SegmentId);
                parent.ChildNodes.Insert(indexOfStart, segmentNode);
                for (int numberMoved = indexOfStart + 1; numberMoved < indexOfEnd; numberMoved++)
                {
                    var nodeToMove = parent.ChildNodes[indexOfStart + 1];
                    nodeToMove.Remove();
                    segmentNode.AppendChild(nodeToMove);
                }
            }
        }

        /// <summary>
        /// Preorder successor that never leaves the boundary: first child, else next sibling, else
        /// the next sibling of the nearest ancestor below the boundary. Returns null when the walk
        /// is finished.
        /// </summary>
        private static HtmlNode FindNextNodeInPreorderDfs(HtmlNode node, HtmlNode parentWeShouldNotMoveOutOf)
        {
            if (node.ChildNodes.Count > 0)
            {
                return node.ChildNodes[0];
            }

            while (node != parentWeShouldNotMoveOutOf)
            {
                var parent = node.ParentNode;
                int index = parent.ChildNodes.IndexOf(node);
                if (parent.ChildNodes.Count > index + 1)
                {
                    return parent.ChildNodes[index + 1];
                }

                node = parent;
            }

            return null;
        }

        private static void LiftNodeToLcaLevelByBreakingUpTagsAround(SegmentMarkerDummyNode marker, HtmlNode lca)
        {
        	// Breaks up tag pairs until our marker is at the same level as the lowest common ancestor
            while (marker.ParentNode != lca)
            {
                var parent = marker.ParentNode;
                var grandParent = parent.ParentNode;
                int indexInParent = parent.ChildNodes.IndexOf(marker);
                int originalSize = parent.ChildNodes.Count;

                marker.Remove();

                // Each pass lifts the marker one level. Example: <b>x M y</b> becomes <b>x</b> M
                // <b>y</b>, with the second <b> an emptied copy of the parent. A marker that is
                // first or last needs no copy.
                if (indexInParent == 0)
                {
                    // We're the first child: Just put us before the parent tag pair
                    grandParent.InsertBefore(marker, parent);
                }
                else
                {
                    // Place us after the tag pair
                    // and clone the parent to place after us too with all the contents after us.
                    grandParent.InsertAfter(marker, parent);
                    if (indexInParent != originalSize - 1)
                    {
                    	// No need to clone empty tag, so only if there's anything after us
                        var cloned = parent.CloneNode(false);
                        cloned.RemoveAllChildren();
                        grandParent.InsertAfter(cloned, marker);
                        // Take everything that is still in parent after us
                        while (parent.ChildNodes.Count > indexInParent)
                        {
                            var nodeToMove = parent.ChildNodes[indexInParent];
                            nodeToMove.Remove();
                            cloned.AppendChild(nodeToMove);
                        }
                    }
                }
            }
        }
        
        private static void LiftStartNodeToLcaLevelByCreatingSegmentParts(SegmentMarkerDummyNode marker, HtmlNode lca, SegmentElementCreator segmentCreator)
        {
            while (marker.ParentNode != lca)
            {
                var parent = marker.ParentNode;
                var grandParent = parent.ParentNode;
                int indexInParent = parent.ChildNodes.IndexOf(marker);
                int indexInGrandParent = grandParent.ChildNodes.IndexOf(parent);

                marker.Remove();
                
                // After the marker's removal, this holds when at least one sibling followed it.
                // Example: <b>x S y z</b> becomes <b>x <seg>y z</seg></b> S, so the in-tag part of
                // the segment is already wrapped.
                if (indexInParent <= parent.ChildNodes.Count - 1)
                {
	                var newSegment = segmentCreator(marker.OwnerDocument, marker.SegmentId);
	                parent.ChildNodes.Insert(indexInParent, newSegment);
	                while (parent.ChildNodes.Count > indexInParent + 1)
	                {
	                    var nodeToMove = parent.ChildNodes[indexInParent + 1];
	                    nodeToMove.Remove();
	                    newSegment.AppendChild(nodeToMove);
	                }
                }
                // Placed right after the old parent so the marker now precedes everything that
                // followed that parent.
                grandParent.ChildNodes.Insert(indexInGrandParent + 1, marker);
            }
        }
        
        private static void LiftEndNodeToLcaLevelByCreatingSegmentParts(SegmentMarkerDummyNode marker, HtmlNode lca, SegmentElementCreator segmentCreator)
        {
            while (marker.ParentNode != lca)
            {
                var parent = marker.ParentNode;
                var grandParent = parent.ParentNode;
                int indexInParent = parent.ChildNodes.IndexOf(marker);
                int indexInGrandParent = grandParent.ChildNodes.IndexOf(parent);

                marker.Remove();

                // Mirror image for the end marker. Example: <b>x y E z</b> becomes E <b><seg>x
                // y</seg> z</b>, with the new element inserted at index 2 and then filled with the
                // two nodes that were in front of it.
                if (indexInParent > 0)
                {
                	var newSegment = segmentCreator(marker.OwnerDocument, marker.SegmentId);
                    parent.ChildNodes.Insert(indexInParent, newSegment);
                    for (int i = 0; i < indexInParent; i++)
                    {
                        var nodeToMove = parent.ChildNodes[0];
                        nodeToMove.Remove();
                        newSegment.AppendChild(nodeToMove);
                    }
                }
                grandParent.ChildNodes.Insert(indexInGrandParent, marker);
            }
        }
    }
}
