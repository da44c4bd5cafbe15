namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A content node with no markup data of its own, marking a place in the document.
    /// </summary>
    public interface IBookmarkNode : INode, IAbstractNode, ITreeNode<IAbstractNode, IAbstractContainerNode>, IAbstractContentNode
    {
    }
}
