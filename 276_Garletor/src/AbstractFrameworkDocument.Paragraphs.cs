using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

/// <summary>
/// Finding paragraphs and segments by id, and quick tags.
/// </summary>
public abstract partial class AbstractFrameworkDocument
{
    public virtual IParagraphUnitContainerNode GetParagraph(ParagraphUnitId id)
    {
        List<IParagraphUnitContainerNode> paragraphs = GetParagraphs(id);
        return paragraphs.Count > 0 ? paragraphs[0] : null;
    }

    /// <summary>
    /// Every paragraph container of the paragraph unit with the id; a paragraph unit split over several files has
    /// one in each.
    /// </summary>
    public virtual List<IParagraphUnitContainerNode> GetParagraphs(ParagraphUnitId id)
    {
        List<IParagraphUnitContainerNode> paragraphs = new List<IParagraphUnitContainerNode>();
        foreach (IAbstractNode node in Root.FindAllNodes(node => node is IParagraphUnitContainerNode, true))
        {
            IParagraphUnitContainerNode paragraph = (IParagraphUnitContainerNode)node;
            if (paragraph.ParagraphUnit.Properties.ParagraphUnitId.Equals(id))
            {
                paragraphs.Add(paragraph);
            }
        }
        return paragraphs;
    }

    public virtual ISegmentContainerNode GetSegment(ParagraphUnitId paragraphId, SegmentId segmentId)
    {
        foreach (IParagraphUnitContainerNode paragraph in GetParagraphs(paragraphId))
        {
            INode segment = paragraph.Find(node => node is ISegmentContainerNode && ((ISegmentContainerNode)node).Segment.Properties.Id.Equals(segmentId), true);
            if (segment != null)
            {
                return (ISegmentContainerNode)segment;
            }
        }
        return null;
    }

    /// <summary>
    /// The tree keeps every tag pair whole inside one container, so a container of this document never cuts
    /// through a tag and nothing has to be split; a container of another document is refused.
    /// </summary>
    public virtual void SplitTagsToContainer(IAbstractContainerNode splitContainer)
    {
        if (splitContainer == null || splitContainer.Root != Root)
        {
            throw new ArgumentException(ResourceManagerAccess.GetString("AbstractFrameworkDocument_InvalidInstanceTypeError"), "splitContainer");
        }
    }

    /// <summary>
    /// Applies a quick tag to the active range. A quick tag that is one tag pair is put around the range's content
    /// (both ends of the range in one container); any other quick tag's content is inserted in place of the range.
    /// Returns the range the tagged or inserted content takes.
    /// </summary>
    public virtual ContentRange ApplyQuickTagToActiveRange(IQuickTag quickTag)
    {
        if (quickTag == null || quickTag.MarkupDataContent == null || quickTag.MarkupDataContent.Count == 0)
        {
            throw new ArgumentException(ResourceManagerAccess.GetString("FrameworkDocument_UnknownQuickTagException"), "quickTag");
        }
        ContentRange result = null;
        Edit(ResourceManagerAccess.GetString("FrameworkDocument_UndoBuffer_InsertQuickTag"), command =>
        {
            ITagPair tagPair = quickTag.MarkupDataContent.Count == 1 ? quickTag.MarkupDataContent[0] as ITagPair : null;
            Position first = _ActiveRange.First;
            Position last = _ActiveRange.Last;
            if (tagPair != null && !first.Equals(last) && SameContainer(first, last))
            {
                FrameworkContainerNodeBase parent;
                int endIndex;
                SplitPoint(command, last, out parent, out endIndex);
                AbstractNode endNode = parent.ChildAt(endIndex);
                int startIndex;
                SplitPoint(command, first, out parent, out startIndex);
                TagPairContainerNode wrapper = (TagPairContainerNode)FrameworkNodeFactory.Wrap((IAbstractMarkupData)tagPair.Clone());
                wrapper.Clear();
                command.Insert(parent, startIndex, wrapper);
                while (wrapper.NextSibling != null && wrapper.NextSibling != endNode && wrapper.NextSibling != parent.EndNode)
                {
                    command.Move((AbstractNode)wrapper.NextSibling, wrapper, wrapper.ContentEndIndex());
                }
                result = new ContentRange(wrapper.StartNode, wrapper.EndNode);
            }
            else
            {
                FrameworkContainerNodeBase parent;
                int index;
                Position at = DeleteRange(command, first, last);
                SplitPoint(command, at, out parent, out index);
                IAbstractContentNode firstInserted = null;
                foreach (IAbstractMarkupData item in quickTag.MarkupDataContent)
                {
                    AbstractNode node = FrameworkNodeFactory.Wrap((IAbstractMarkupData)item.Clone());
                    command.Insert(parent, index++, node);
                    if (firstInserted == null)
                    {
                        firstInserted = node as IAbstractContentNode ?? ((IAbstractContainerNode)node).StartNode;
                    }
                }
                result = new ContentRange(new Position(firstInserted), at);
            }
            _ActiveRange = new ContentRange(result.Upto);
        });
        return result;
    }

    private static bool SameContainer(Position first, Position last)
    {
        FrameworkContainerNodeBase firstParent;
        FrameworkContainerNodeBase lastParent;
        int index;
        InsertionPoint(first, out firstParent, out index);
        InsertionPoint(last, out lastParent, out index);
        return firstParent == lastParent;
    }
}
