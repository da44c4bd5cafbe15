using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// The document's properties; the node's content is the document's files, or a segment document's content.
/// </summary>
internal partial class DocumentContainerNode
{
    private IDocumentProperties _DocumentProperties;

    /// <summary>
    /// The markup the content nodes wrap when the root holds a segment document's content directly.
    /// </summary>
    internal IAbstractMarkupDataContainer _ContentMarkup;

    protected internal override IAbstractMarkupDataContainer MarkupContainer
    {
        get { return _ContentMarkup; }
    }
}
