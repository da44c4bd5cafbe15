using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// Content inside a marker of a kind the editor does not know (an other marker).
/// </summary>
internal unsafe class MarkerContainerNode : FrameworkContainerNode, IChangeableMarkerContainerNode
{
    private readonly IOtherMarker _Marker;

    internal MarkerContainerNode(IOtherMarker marker)
        : base(0)
    {
        _Marker = marker;
    }

    public virtual IOtherMarker Marker
    {
        get { return _Marker; }
    }

    protected internal override IAbstractMarkupDataContainer MarkupContainer
    {
        get { return _Marker; }
    }

    public override void AcceptNodeVisitor(INodeVisitor visitor)
    {
        visitor.VisitMarkerContainerNode(this);
    }

    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
        visitor.VisitOtherMarker(_Marker);
    }
}
