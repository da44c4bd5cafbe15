namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A tag pair container whose children can be changed.
    /// </summary>
    public interface IChangeableTagPairContainerNode : IChangeableContainerNode, ITagPairContainerNode
    {
    }
}
