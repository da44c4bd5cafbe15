using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    public class ContentRangeTagPairProvider
    {
        private readonly ContentRange _range;

        public ContentRangeTagPairProvider(ContentRange range)
        {
            _range = range;
        }

        /// <summary>
        /// Finds the outermost tag pairs that the range cuts through: left is the pair whose start
        /// lies furthest left outside the range, right is the pair whose end lies furthest right.
        /// Either is null when no pair is cut on that side.
        /// </summary>
        public void GetOutermostOverlappingTagPairs(out ITagPairContainerNode left, out ITagPairContainerNode right)
        {
            // Normalizing first lets First come before Last, which the node iteration below relies
            // on.
            _range.Normalize();

            Position leftMostStartPosition = null;
            Position rightMostEndPosition = null;

            List<IStartEndNode> unclosed = GetUnclosedTagPairStartEndNodes();

            foreach (IStartEndNode node in unclosed)
            {
                IStartEndNode corresponding = GetCorrespondingStartEnd(node);
                // The opposite node of an unclosed node lies outside the range, so its position
                // tells how far the pair reaches beyond the selection.
                Position position = new Position(corresponding);

                if (corresponding.IsStart)
                {
                    // Keep only the earliest start; a pair whose start is not strictly before the
                    // current one is skipped.
                    if (leftMostStartPosition != null && !position.IsBefore(leftMostStartPosition)) continue;

                    leftMostStartPosition = position;
                }
                else
                {
                    // Keep only the latest end, the mirror of the start case.
                    if (rightMostEndPosition != null && !position.IsAfter(rightMostEndPosition)) continue;
                    rightMostEndPosition = position;
                }
            }

            // The node's parent is the tag pair container, so that is what gets returned.
            left = leftMostStartPosition?.Node.Parent as ITagPairContainerNode;
            right = rightMostEndPosition?.Node.Parent as ITagPairContainerNode;
        }

        /// <summary>
        /// Walks the range with a stack. An end node with nothing open is unmatched inside the
        /// range, and start nodes still on the stack at the end are unmatched too. A range with no
        /// tag nodes gives an empty list.
        /// </summary>
        private List<IStartEndNode> GetUnclosedTagPairStartEndNodes()
        {
            List<IStartEndNode> unclosedStartEndNodes = new List<IStartEndNode>();
            Stack<IStartEndNode> openStartNodes = new Stack<IStartEndNode>();
            ContentNodeIterator nodeIterator = new ContentNodeIterator(_range.First.Node, _range.Last.Node);

            while (nodeIterator.Next())
            {
                // we want to make sure to get all unclosed start/end nodes that are inside a PairTagContainerNode

                if (nodeIterator.CurrentNode is IStartEndNode startEndNode && startEndNode.Parent is ITagPairContainerNode)
                {
                    // if our node is a start node, add it to the stack
                    if (startEndNode.IsStart)
                    {
                        openStartNodes.Push(startEndNode);
                    }
                    else
                    {
                        // if we found an end node and no open start nodes, add it to the unclosed list.
                        // If we found an end node and there's an open start node, remove the start node
                        // from the stack as it is closed with the current end node.
                        if (openStartNodes.Count == 0)
                        {
                            unclosedStartEndNodes.Add(startEndNode);
                        }
                        else
                        {
                            // Any open start is popped; the pairing assumes tags nest correctly
                            // inside the range.
                            IStartEndNode popped = openStartNodes.Pop();
                        }
                    }
                }
            }

            // any remaining start nodes on the stack are unclosed
            while (openStartNodes.Count > 0)
            {
                unclosedStartEndNodes.Add(openStartNodes.Pop());
            }

            return unclosedStartEndNodes;
        }

        /// <summary>
        /// Returns null when the parent is not a tag pair container. Callers only pass nodes
        /// already filtered to such parents.
        /// </summary>
        private IStartEndNode GetCorrespondingStartEnd(IStartEndNode unclosed)
        {
            if (!(unclosed.Parent is ITagPairContainerNode parentPair)) return null;

            // return the opposing start/end node
            return unclosed.IsStart ? parentPair.EndNode : parentPair.StartNode;
        }
    }
}
