namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A text node that can be moved or removed.
    /// </summary>
    public interface IChangeableTextNode : IChangeableNode, ITextNode
    {
    }
}
