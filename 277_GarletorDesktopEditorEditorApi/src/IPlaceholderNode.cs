namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A content node drawn as one tag-like block (placeholder tags, location markers).
    /// </summary>
    public interface IPlaceholderNode : INode, IAbstractNode, ITreeNode<IAbstractNode, IAbstractContainerNode>, IAbstractContentNode
    {
    }
}
