namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A node of the editor's document tree: every node knows its parent, siblings and root.
    /// </summary>
    public interface IAbstractNode : ITreeNode<IAbstractNode, IAbstractContainerNode>
    {
    }
}
