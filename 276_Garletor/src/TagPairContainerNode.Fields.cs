using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// The tag pair the node wraps; its content is the tag pair's content.
/// </summary>
internal partial class TagPairContainerNode
{
    private ITagPair _TagPair;

    protected internal override IAbstractMarkupDataContainer MarkupContainer
    {
        get { return _TagPair; }
    }
}
