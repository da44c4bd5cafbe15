using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common.Files.Editing
{
    public class SegmentContainerNodeOperations : ISegmentContainerNodeOperations
    {
        public ISegmentContainerNode GetSegmentContainerNode(IFrameworkDocument document, string segmentNumber)
        {
            // Returns the first segment with this id in depth-first order, whichever file it
            // belongs to.
            return GetSegmentContainerNode(document.RootContainer, s => s.Segment.Properties.Id.Id == segmentNumber);
        }

        public ISegmentContainerNode GetSegmentContainerNode(IFrameworkDocument document, int fileIndex, string segmentNumber)
        {
            // fileIndex counts distinct file ids in document order. File containers sharing an id
            // count once, and null ids together count as one entry.
            var fileIds = document.RootContainer.FindAllNodes(c => c is IFileContainerNode, false)
                .Cast<IFileContainerNode>()
                .Select(node => node.FileProperties?.FileConversionProperties?.FileId.Id)
                .Distinct()
                .ToArray();

            // An index past the end returns null. A negative index is not checked and throws on
            // the array access.
            if (fileIndex >= fileIds.Length)
                return null;

            var fileId = fileIds[fileIndex];

            return GetSegmentContainerNode(document.RootContainer, s => s.Segment.Properties.Id.Id == segmentNumber && GetFileContainerNode(s)?.FileProperties?.FileConversionProperties?.FileId.Id == fileId);
        }

        /// <summary>
        /// Depth-first search where the first match wins. The search does not go into a segment
        /// container's own children.
        /// </summary>
        private static ISegmentContainerNode GetSegmentContainerNode(IAbstractContainerNode root, global::System.Predicate<ISegmentContainerNode> match)
        {
            foreach (var node in root)
            {
                var segmentNode = node as ISegmentContainerNode;
                if (segmentNode != null)
                {
                    if (match(segmentNode))
                    {
                        return segmentNode;
                    }
                }
                else
                {
                    var containerNode = node as IAbstractContainerNode;
                    if (containerNode != null)
                    {
                        var container = GetSegmentContainerNode(containerNode, match);
                        if (container != null)
                        {
                            return container;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the object defining the range in a segment container node - inclusive of start node and exclusive of end node.
        /// </summary>
        /// <param name="segmentNode">The container node to get the range of</param>
        /// <param name="excludeCommentsSegment">True to return a range that excludes the comments segment, false to include the whole container node</param>
        /// <param name="commentContainerNodeIsNotNull">True if comments referenced in segmentNode, False if comments are not referenced in segmentNode</param>
        public ContentRange GetSegmentRange(ISegmentContainerNode segmentNode, bool excludeCommentsSegment = false, bool commentContainerNodeIsNotNull = false)
        {
            ContentNodeIterator start;
            ContentNodeIterator end;

            // Both flags must be true to leave out the comment part of the segment.
            if (excludeCommentsSegment && commentContainerNodeIsNotNull)
            {
                // do not include comment segment
                start = new ContentNodeIterator(segmentNode.StartNode);
                // Starts two nodes after StartNode and ends one node before EndNode. End positions
                // are exclusive, as the summary states.
                start.Next();
                start.Next();
                end = new ContentNodeIterator(segmentNode.EndNode);
                end.Previous();
                return new ContentRange(new Position(start.CurrentNode), new Position(end.CurrentNode));
            }
            // include content node - content node has no comment node
            start = new ContentNodeIterator(segmentNode.StartNode);
            // Starts one node after StartNode. EndNode itself is excluded by the range.
            start.Next();
            return new ContentRange(new Position(start.CurrentNode), new Position(segmentNode.EndNode));
        }

        /// <summary>
        /// Returns the nearest file container at or above node, or null if there is none.
        /// </summary>
        private static IFileContainerNode GetFileContainerNode(INode node)
        {
            while (node != null)
            {
                var fc = node as IFileContainerNode;
                if (fc != null)
                {
                    return fc;
                }
                node = node.Parent;
            }
            return null;
        }
    }
}
