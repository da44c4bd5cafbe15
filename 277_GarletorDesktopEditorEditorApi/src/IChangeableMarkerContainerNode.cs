namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// An other-marker container whose children can be changed.
    /// </summary>
    public interface IChangeableMarkerContainerNode : IChangeableContainerNode, IOtherMarkerContainerNode
    {
    }
}
