using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// The paragraph (the source or target side of the paragraph unit) whose content the node holds, and the flags
/// ParagraphRevisionsCommand sets.
/// </summary>
internal partial class ParagraphUnitContainerNode
{
    private IParagraph _Paragraph;
    private IParagraphUnit _ParagraphUnit;
    private bool _ContainsRevisions;
    private bool _ContainsTQAs;

    protected internal override IAbstractMarkupDataContainer MarkupContainer
    {
        get { return _Paragraph; }
    }
}
