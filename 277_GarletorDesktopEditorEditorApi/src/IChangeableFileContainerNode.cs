namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A file container whose children can be changed.
    /// </summary>
    public interface IChangeableFileContainerNode : IChangeableContainerNode, IFileContainerNode
    {
    }
}
