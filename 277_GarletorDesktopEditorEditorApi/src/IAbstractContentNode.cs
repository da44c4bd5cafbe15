namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A leaf node that holds content a position can point at (text, tags, markers).
    /// </summary>
    public interface IAbstractContentNode : IAbstractNode, ITreeNode<IAbstractNode, IAbstractContainerNode>
    {
    }
}
