using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Extensions;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Comments
{
    public class CommentUtilityService : ICommentUtilityService
    {
        public CommentScope GetCommentScope(IAbstractContainerNode node)
        {
            if (node is IFileContainerNode)
            {
                return CommentScope.File;
            }
            if (node is IParagraphUnitContainerNode)
            {
                return CommentScope.Paragraph;
            }
            var commentNode = node as ICommentContainerNode;
            if (commentNode!=null)
            {
                if (IsSegmentCommentContainer(commentNode))
                {
                    return CommentScope.Segment;
                }
                return CommentScope.Range;
            }
            
            return CommentScope.Unknown;
        }

        public bool IsSegmentCommentContainer(ICommentContainerNode node)
        {
            // Whether node is comment node containing segment?
            ISegmentContainerNode segmentNode = node?.Parent as ISegmentContainerNode;
            if (segmentNode == null)
            {
                return false;
            }
            // A segment-wide comment is the first child after the segment's start node and is
            // followed directly by a start/end node; any other comment inside a segment counts as
            // a range comment.
            if (segmentNode.StartNode.NextSibling == node && node.NextSibling is IStartEndNode)
            {
                //we know nextSibling. means that this not the only comment or commment without neighbour.
                //this means that comment around segment is while comment wrap segment.
                return true;
            }
            return false;
        }

        // version in project API and CLM API differs in .0 at the end.
        // we use it to avoid this differences 
        public string StripVersion(string version)
        {
            // Removes one trailing ".0" only, e.g. "2.1.0" becomes "2.1" and "2.0.0" becomes
            // "2.0".
            if (version.EndsWith(".0"))
            {
                return (version.Substring(0, version.Length - 2));
            }
            return version;
        }

        public bool IsRangeValidForComment(ContentRange range)
        {
            if (!range.IsValid)
            {
                return false;
            }
            if (range.IsEmpty)
            {
                return false;
            }
            range.Normalize();
            // Two different offsets within one text node always make a valid selection, so no
            // segment check is needed.
            if (range.From.Node == range.Upto.Node)
            {
                var fromAsText = range.From.Node as ITextNode;
                if (fromAsText != null && range.From.TextOffset != range.Upto.TextOffset)
                {
                    return true;
                }
            }
            //first node is in segment
            IAbstractNode node = range.From.Node;
            bool isFirstNodeInSegment = false;
            // Walks up the parents; a range that begins outside every segment is rejected.
            while (node != null)
            {
                if (node is ISegmentContainerNode)
                {
                    isFirstNodeInSegment = true;
                    break;
                }
                node = node.Parent;
            }
            if (!isFirstNodeInSegment)
            {
                return false;
            }
            //iterator continue from range.From to range.Upto
            ContentNodeIterator iter = new ContentNodeIterator(range.From.Node);
            // Valid only when there is at least one content node after the start node.
            return iter.Next();
        }

        public ContentRange GetCommentRange(IDocumentComment comment)
        {
            // Throws for comments with no node list; an empty list would still fail below at index
            // 0.
            if(comment.GetNodes() == null)
            {
                throw new ArgumentException("must call this function with range comment spanning over segments");
            }
            
            var nodes = comment.GetNodes();
            IAbstractContainerNode firstNode = nodes[0];
            IAbstractContainerNode lastNode = nodes[nodes.Count-1];
            // The last container's end node is itself part of the range, so Upto moves to the
            // first content node after it; without this the comment end node would fall outside
            // the range.
            IAbstractContentNode lastContentNode = ContentNodeIterator.GetNextContentNode(lastNode.EndNode); // upto in command gets also comment end node, so here we get it
            return new ContentRange(firstNode.StartNode, lastContentNode);
        }

        public ContentRange GetParagraphCommentRange(IParagraphUnitContainerNode paragraphNode)
        {
            if (paragraphNode == null)
            {
                return null;
            }
            ISegmentContainerNode firstSegmentNode = null;
            ISegmentContainerNode lastSegmentNode = null;
            var nodeIter = new NodeIterator(paragraphNode.StartNode);
            while (nodeIter.Next())
            {
                if (nodeIter.CurrentNode == paragraphNode.EndNode)
                {
                    break;
                }
                if (nodeIter.CurrentNode is ISegmentContainerNode)
                {
                    firstSegmentNode = nodeIter.CurrentNode as ISegmentContainerNode;
                    break;
                }
            }
            //get last segment in paragraph
            var revIter = new NodeIterator(paragraphNode.EndNode);
            while (revIter.Previous())
            {
                if (revIter.CurrentNode == paragraphNode.StartNode)
                {
                    break;
                }
                if (revIter.CurrentNode is ISegmentContainerNode)
                {
                    lastSegmentNode = revIter.CurrentNode as ISegmentContainerNode;
                    break;
                }
            }
            // If the forward scan finds no segment, the backward result is used; both null means
            // the paragraph has no segment and the result is null.
            if (firstSegmentNode == null)
            {
                firstSegmentNode = lastSegmentNode;
            }
            if (firstSegmentNode == null)
            {
                return null;
            }
            // When a segment exists, both scans find one, so lastSegmentNode is not null here.
            return new ContentRange(new Position(firstSegmentNode.StartNode), new Position(lastSegmentNode.EndNode));
        }

        /// <summary>
        /// This function gets segment node within range
        /// Only one function is responsible of returning true/false and populating node.
        /// Don't call it directly: call function without node.
        /// </summary>
        public bool IsRangeInSegment(ContentRange range, out ISegmentContainerNode segmentNode)
        {
            // True also when both ends lie outside any segment, since both lookups then give null.
            segmentNode = range.From.Node.ParentFirstOrDefault<ISegmentContainerNode>();
            var toSegment = range.Upto.Node.ParentFirstOrDefault<ISegmentContainerNode>();
            return segmentNode == toSegment;
        }

        public bool IsRangeInSegment(ContentRange range)
        {
            ISegmentContainerNode segmentNode;
            return IsRangeInSegment(range, out segmentNode);
        }

        public string GetScopeText(CommentScope scope)
        {
            switch (scope)
            {
                case CommentScope.File:
                    return StringResources.Comment_Scope_File;
                case CommentScope.Paragraph:
                    return StringResources.Comment_Scope_Paragraph;
                case CommentScope.Segment:
                    return StringResources.Comment_Scope_Segment;
                // Any other scope, Unknown included, is shown as a range.
                default:
                    return StringResources.Comment_Scope_Range;
            }
        }

        public List<ContentRange> MergeNeighborRanges(List<ContentRange> ranges)
        {
            if (ranges.Count <= 1)
            {
                return ranges;
            }

            // Usually after calling this function once result will be the same
            // but there are special cases when we need to call it more then once.
            List<ContentRange> result = MergeNeighborRangesOnePass(ranges);
            // A pass that still shrinks the list may expose new neighbours, so passes repeat until
            // one merges nothing or a single range is left; each pass can only shrink the count,
            // so the loop ends.
            while (result.Count > 1 && result.Count < ranges.Count)
            {
                ranges = result;
                result = MergeNeighborRangesOnePass(ranges);
            }
            return result;
        }

        public IAbstractContentNode GetStartContentNode(IAbstractContainerNode containerNode)
        {
            return ContentNodeIterator.GetNextContentNode(containerNode.StartNode);
        }

        public IAbstractContentNode GetFirstSegmentContentNode(IAbstractContainerNode containerNode)
        {
            IAbstractNode currentNode = containerNode.StartNode;
            // Walks siblings only after the start node, descending into nested containers; the
            // first segment with any content node wins.
            while ((currentNode = currentNode.NextSibling) != null)
            {
                if(currentNode is ISegmentContainerNode)
                {
                    IAbstractContentNode node = GetStartContentNode(currentNode as ISegmentContainerNode);
                    if(node != null)
                    {
                        return node;
                    }
                }
                else if(currentNode is IAbstractContainerNode)
                {
                    IAbstractContentNode node = GetFirstSegmentContentNode((IAbstractContainerNode)currentNode);
                    if(node != null)
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get segment container containing the comment
        /// </summary>
        public ISegmentContainerNode GetSegmentContainingComment(ICommentContainerNode commentNode)
        {
            return commentNode.ParentFirstOrDefault<ISegmentContainerNode>();
        }

        /// <summary>
        /// Checks if the segment containing the comment container is locked.
        /// </summary>
        public bool SegmentContainingCommentContainerIsLocked(ICommentContainerNode commentNode)
        {
            // Null input, or a comment outside any segment, counts as not locked.
            if (commentNode == null)
            {
                return false;
            }
            var segmentNode = GetSegmentContainingComment(commentNode);
            // note that there may be cases where these two are null (e.g. comment added to the beginning of paragraph,
            // before any segments, because comments can not span several paragraphs, while segments can)
            return segmentNode != null && segmentNode.Segment != null && segmentNode.Segment.Properties != null &&
                   segmentNode.Segment.Properties.IsLocked;
        }

        /// <summary>
        /// If there is a comment container located around a segment return it.
        /// Else return null.
        /// </summary>
        public ICommentContainerNode GetSegmentCommentContainerNode(ISegmentContainerNode segmentNode)
        {
            if (segmentNode == null)
            {
                return null;
            }
            ICommentContainerNode commentNode = segmentNode.StartNode.NextSibling as ICommentContainerNode;
            if(commentNode == null)
            {
                return null;
            }
            // Same shape as IsSegmentCommentContainer: the comment must directly follow the
            // segment start node and be followed by a start/end node.
            if(commentNode.NextSibling is IStartEndNode)
            {
                return commentNode;
            }
            return null;
        }

        public IAbstractNode TheOnlyNonStartEndChild(IAbstractContainerNode containerNode)
        {
            var children = GetChildNodes(containerNode);
            // Exactly three children: start node, one child, end node; any other shape gives null.
            if (children.Count == 3 && IsStartEndNode(children,0) && IsStartEndNode(children,2))
            {
                return children[1];
            }
            return null;
        }

        /// <summary>
        /// Get comment container node containing range
        /// </summary>
        /// <returns> If range is wrapped by comment node return comment node, else return null</returns>
        public ICommentContainerNode GetRangeCommentContainer(ContentRange range)
        {
            if (range == null)
            {
                return null;
            }
            IAbstractContentNode from = range.From.Node;
            IAbstractContentNode to = range.Upto.Node;

            if (from.Parent is ICommentContainerNode && to.Parent is ICommentContainerNode && from.Parent == to.Parent)
            {
                if (!(from is IStartEndNode))
                {
                    // A From node that is not a start/end node must be the first child after the
                    // comment start node and sit at offset 0.
                    if (!(from.PreviousSibling is IStartEndNode) || range.From.TextOffset != 0) // the range is not the entire content of the node
                    {
                        return null;
                    }
                }
                if (!(to is IStartEndNode))
                {
                    var toTextNode = to as ITextNode;
                    // A non-tag Upto node must be the last child before the end node, at the end
                    // of its text or at offset 0 for other nodes.
                    if (!(to.NextSibling is IStartEndNode) || 
                        (toTextNode != null && range.Upto.TextOffset != toTextNode.Text.Properties.Text.Length) ||  // the selection is not the entire content of the node
                        (toTextNode == null && range.Upto.TextOffset != 0))
                    {
                        return null;
                    }
                }
                return from.Parent as ICommentContainerNode;
            }
            return null;
        }

        /// <summary>
        /// Get the comment container node below this container node
        /// "Below" means that the comment node is the only child of this container node besides its start and end nodes
        /// </summary>
        public ICommentContainerNode GetCommentContainerNodeDown(IAbstractContainerNode node)
        {
            return TheOnlyNonStartEndChild(node) as ICommentContainerNode;
        }

        public List<IAbstractNode> GetChildNodes(IAbstractContainerNode container)
        {
            var result = new List<IAbstractNode>();
            if (container == null)
            {
                return result;
            }
            var childEnumerator = container.GetEnumerator();
            while (childEnumerator.MoveNext())
            {
                result.Add(childEnumerator.Current);
            }
            return result;
        }

        public string DisplayTree(IAbstractNode node)
        {
            string result = "";
            if (node == null)
            {
                return "";
            }
            if (node is ICommentContainerNode)
            {
                // Shows only the first comment of the marker; a marker without comments is not
                // handled.
                result = $" comment=\"{((ICommentContainerNode) node).CommentMarker.Comments.GetItem(0).Text}\"";
            }
            IAbstractNode treeNode = node;
            // The hash code tells apart nodes of the same type in the dump.
            result += $" field=\"{treeNode.GetHashCode()}\"";
            if (node is IAbstractContainerNode)
            {
                StringBuilder b = new StringBuilder();
                b.AppendFormat("<{0}{1}>", node.GetType().Name, result);
                var childEnumerator = ((IAbstractContainerNode) node).GetEnumerator();
                while (childEnumerator.MoveNext())
                {
                    b.Append(DisplayTree(childEnumerator.Current));
                }
                b.AppendFormat("</{0}>", node.GetType().Name);
                return b.ToString();
            }
            return $"<{node.GetType().Name}/>";
        }

        /// <summary>
        /// This function has one responsiblity, which should not be tested from the outside.
        /// We should use it in service itself.
        /// </summary>
        private List<ContentRange> MergeNeighborRangesOnePass(List<ContentRange> ranges)
        {
            if (ranges.Count <= 1)
            {
                return ranges;
            }
            IAbstractNode[] levelNodes = new IAbstractNode[ranges.Count];
            for (int i = 0; i < ranges.Count; i++)
            {
                levelNodes[i] = GetLevelNode(ranges[i]);
                // existing range was potentially inside segment.
                // split of segment should be return as logical element.
                if (levelNodes[i] is ISegmentContainerNode)
                {
                    // A level node that is a whole segment is replaced by the range's first node,
                    // so a split inside a segment still merges as a text range instead of standing
                    // in for the segment.
                    levelNodes[i] = ranges[i].From.Node;
                }
            }
            List<ContentRange> result = new List<ContentRange> { ranges[0] };
            for (int i = 1; i < ranges.Count; i++)
            {
                //if left range's levelNode is in the same level as right range's levelNode
                IAbstractNode leftNode = levelNodes[i - 1];
                IAbstractNode rightNode = levelNodes[i];
                if (InTheSameLevel(leftNode, rightNode))
                {
                    ContentRange rangeToMerge = result[result.Count - 1];
                    ContentRange mergedRange = new ContentRange();
                    IAbstractContainerNode leftContainer = levelNodes[i - 1] as IAbstractContainerNode;
                    IAbstractContainerNode rightContainer = levelNodes[i] as IAbstractContainerNode;
                    // Only the very first range can still be its original range here; later left
                    // ranges have already been replaced by merged ranges whose From is kept.
                    if (i == 1 && leftContainer != null) //if left range is for the first time rendered as a container
                    {
                        mergedRange.From = new Position(leftContainer.StartNode); //set mergedRange.From to its start node
                    }
                    else //else it means that the previous one is not a container,
                    {
                        mergedRange.From = rangeToMerge.From; //it is a text node range
                    }
                    if (rightContainer != null)
                    {
                        // Upto goes to the first content node after the container's end node, so
                        // the whole container, end node included, is covered.
                        mergedRange.Upto = new Position(ContentNodeIterator.GetNextContentNode(rightContainer.EndNode));
                    }
                    else
                    {
                        mergedRange.Upto = ranges[i].Upto;
                    }
                    result[result.Count - 1] = mergedRange;
                }
                // if left range's levelNode isn't in the same level as right range's levelNode
                else
                {
                    IAbstractContainerNode rightContainer = levelNodes[i] as IAbstractContainerNode;
                    if (rightContainer != null)
                    {
                        result.Add(new ContentRange(rightContainer.StartNode, ContentNodeIterator.GetNextContentNode(rightContainer.EndNode)));
                    }
                    else
                    {
                        result.Add(ranges[i]);
                    }
                }
            }
            return result;
        }

        private IAbstractNode GetLevelNode(ContentRange range)
        {
            // Only a range covering a container's content from its start node to its end node
            // stands for the container; any other range stays at its first node.
            if (InTheSameLevel(range.From.Node, range.Upto.Node) && IsFromTheStartOfContainer(range) && IsUptoTheEndOfContainer(range))
            {
                return GetLowestLevelNode(range.From.Node.Parent);
            }
            return range.From.Node;
        }

        /// <summary>
        /// Loop up to the upper levels until reach a level with multiple children nodes
        /// </summary>
        private IAbstractNode GetLowestLevelNode(IAbstractNode node)
        {
            // Climbs while the node sits alone between a start and an end node, e.g. text wrapped
            // by a tag wrapped by a comment climbs to the outermost single-child wrapper.
            while (IsStartEndNode(node.PreviousSibling) && IsEndNode(node.NextSibling))
            {
                node = node.Parent;
            }
            return node;
        }

        private bool InTheSameLevel(IAbstractNode node1, IAbstractNode node2)
        {
            return node1.Parent == node2.Parent;
        }
        private bool IsFromTheStartOfContainer(ContentRange range)
        {
            if (range.From.TextOffset != 0)
            {
                return false;
            }
            return IsStartFromTheContainer(range.From.Node);
        }

        private bool IsUptoTheEndOfContainer(ContentRange range)
        {
            if (range.Upto.TextOffset != 0)
            {
                return false;
            }
            return IsEndNode(range.Upto.Node);
        }

        private bool IsStartFromTheContainer(IAbstractNode node)
        {
            return IsStartNode(node) || IsStartNode(node.PreviousSibling);
        }

        private bool IsStartNode(IAbstractNode node)
        {
            IStartEndNode startEndNode = node as IStartEndNode;
            return startEndNode != null && startEndNode.IsStart;
        }

        private bool IsEndNode(IAbstractNode node)
        {
            IStartEndNode startEndNode = node as IStartEndNode;
            return startEndNode != null && startEndNode.IsEnd;
        }

        private bool IsStartEndNode(List<IAbstractNode> nodes, int index)
        {
            return IsStartEndNode(nodes[index]);
        }

        private bool IsStartEndNode(IAbstractNode node)
        {
            return node is IStartEndNode;
        }
    }
}
