namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A revision marker container whose children can be changed.
    /// </summary>
    public interface IChangeableRevisionMarkerContainerNode : IChangeableContainerNode, IRevisionMarkerContainerNode
    {
    }
}
