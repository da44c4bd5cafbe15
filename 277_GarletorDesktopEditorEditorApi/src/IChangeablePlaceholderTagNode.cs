namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A placeholder tag node that can be moved or removed.
    /// </summary>
    public interface IChangeablePlaceholderTagNode : IChangeableNode, IPlaceholderTagNode
    {
    }
}
