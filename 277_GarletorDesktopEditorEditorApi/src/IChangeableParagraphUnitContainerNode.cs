namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A paragraph unit container whose children can be changed.
    /// </summary>
    public interface IChangeableParagraphUnitContainerNode : IChangeableContainerNode, IParagraphUnitContainerNode
    {
    }
}
