using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// A node that stands for one markup item with no content of its own: a placeholder tag or a location marker.
/// </summary>
internal abstract unsafe class AbstractPlaceholderNode : AbstractFrameworkNode, IPlaceholderNode
{
    internal AbstractPlaceholderNode(Tree.TreeField* pco_field)
        : base(pco_field)
    {
    }

    ///IMarkupDataNode interface function: the placeholder tag or location marker the node stands for.
    public virtual IAbstractMarkupData Item
    {
        get
        {
            IPlaceholderTagNode tagNode = this as IPlaceholderTagNode;
            if (tagNode != null)
            {
                return tagNode.PlaceholderTag;
            }
            ILocationMarkerNode markerNode = this as ILocationMarkerNode;
            return markerNode != null ? markerNode.LocationMarker : null;
        }
    }
}
