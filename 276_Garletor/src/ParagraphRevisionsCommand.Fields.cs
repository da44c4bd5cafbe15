/// <summary>
/// The paragraph node the command changes and the flags before and after.
/// </summary>
internal partial class ParagraphRevisionsCommand
{
    private ParagraphUnitContainerNode _ContainerNode;
    private bool _oldContainsRevisions;
    private bool _newContainsRevisions;
    private bool _oldContainsTQAs;
    private bool _newContainsTQAs;
}
