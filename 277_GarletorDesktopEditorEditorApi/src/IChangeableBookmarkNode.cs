namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A bookmark node that can be moved or removed.
    /// </summary>
    public interface IChangeableBookmarkNode : IChangeableNode, IBookmarkNode
    {
    }
}
