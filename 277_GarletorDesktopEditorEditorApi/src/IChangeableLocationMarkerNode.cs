namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A location marker node that can be moved or removed.
    /// </summary>
    public interface IChangeableLocationMarkerNode : IChangeableNode, ILocationMarkerNode
    {
    }
}
