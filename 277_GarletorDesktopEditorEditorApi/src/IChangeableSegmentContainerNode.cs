namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A segment container whose children can be changed.
    /// </summary>
    public interface IChangeableSegmentContainerNode : IChangeableContainerNode, ISegmentContainerNode
    {
    }
}
