/*
 * Wraps one location marker as a node in the tree: node visitors reach it through
 * VisitLocationMarkerNode, while markup visitors are handed the wrapped marker instead of the
 * node.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// A location marker in the content; it takes no room when laid out.
/// </summary>
internal unsafe class LocationMarkerNode : AbstractPlaceholderNode, IChangeableLocationMarkerNode
{
    private readonly ILocationMarker _LocationMarker;

    internal LocationMarkerNode(ILocationMarker marker)
        : base(null)
    {
        _LocationMarker = marker;
    }

    public virtual ILocationMarker LocationMarker
    {
        get { return _LocationMarker; }
    }

    public override void AcceptNodeVisitor(INodeVisitor visitor)
    {
        visitor.VisitLocationMarkerNode(this);
    }

    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
        // The marker passed here is the object given to the constructor, kept in a read-only
        // field.
        visitor.VisitLocationMarker(_LocationMarker);
    }
}
