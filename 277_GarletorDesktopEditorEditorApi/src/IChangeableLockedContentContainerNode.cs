namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A locked content container whose children can be changed.
    /// </summary>
    public interface IChangeableLockedContentContainerNode : IChangeableContainerNode, ILockedContentContainerNode
    {
    }
}
