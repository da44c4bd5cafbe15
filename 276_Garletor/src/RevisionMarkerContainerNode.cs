/*
 * Wraps one revision marker as a framework container node, with the marker fixed at construction.
 * The marker is the node's markup container. Node visitors get the node itself, and markup-data
 * visitors get the marker.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// Content of a tracked change (an insertion or deletion) or of review feedback.
/// </summary>
internal unsafe class RevisionMarkerContainerNode : FrameworkContainerNode, IChangeableRevisionMarkerContainerNode
{
    private readonly IRevisionMarker _RevisionMarker;

    internal RevisionMarkerContainerNode(IRevisionMarker revisionMarker)
        : base(0)
    {
        _RevisionMarker = revisionMarker;
    }

    public virtual IRevisionMarker RevisionMarker
    {
        get { return _RevisionMarker; }
    }

    protected internal override IAbstractMarkupDataContainer MarkupContainer
    {
        get { return _RevisionMarker; }
    }

    public override void AcceptNodeVisitor(INodeVisitor visitor)
    {
        visitor.VisitRevisionMarkerContainerNode(this);
    }

    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
        // Markup-data visitors are handed the marker itself, not this node.
        visitor.VisitRevisionMarker(_RevisionMarker);
    }
}
