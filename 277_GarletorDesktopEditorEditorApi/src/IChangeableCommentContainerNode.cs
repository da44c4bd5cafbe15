namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A comment container whose children can be changed.
    /// </summary>
    public interface IChangeableCommentContainerNode : IChangeableContainerNode, ICommentContainerNode
    {
    }
}
