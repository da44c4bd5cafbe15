namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A document container whose children can be changed.
    /// </summary>
    public interface IChangeableDocumentContainerNode : IChangeableContainerNode, IDocumentContainerNode
    {
    }
}
