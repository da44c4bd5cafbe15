/*
 * Wraps one segment as a framework container node, with the segment fixed at construction. The
 * segment is the node's markup container and what markup-data visitors receive. Its properties
 * decide whether the node is read-only.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// One segment of a paragraph; its content is the segment's content. A locked segment is read-only.
/// </summary>
internal unsafe class SegmentContainerNode : FrameworkContainerNode, IChangeableSegmentContainerNode
{
    private readonly ISegment _Segment;

    internal SegmentContainerNode(ISegment segment)
        : base(0)
    {
        _Segment = segment;
    }

    public virtual ISegment Segment
    {
        get { return _Segment; }
    }

    public virtual bool IsReadOnly
    {
        // A segment without properties counts as editable; only a set IsLocked flag makes the node
        // read-only.
        get { return _Segment.Properties != null && _Segment.Properties.IsLocked; }
    }

    protected internal override IAbstractMarkupDataContainer MarkupContainer
    {
        get { return _Segment; }
    }

    public override void AcceptNodeVisitor(INodeVisitor visitor)
    {
        visitor.VisitSegmentContainerNode(this);
    }

    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
        visitor.VisitSegment(_Segment);
    }
}
