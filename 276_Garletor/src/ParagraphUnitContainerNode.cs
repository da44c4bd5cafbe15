/*
 * Container node for one paragraph unit. It holds the paragraph and its unit as fixed references,
 * plus two settable flags that mark whether it contains revisions and TQAs. Node visitors go to
 * the paragraph-unit callback, and markup visitors get nothing.
 */
using System.Reflection;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.DesktopEditor.EditorApi;

[DefaultMember("Item")]
internal partial class ParagraphUnitContainerNode : FrameworkContainerNode, IChangeableParagraphUnitContainerNode
{
    internal unsafe ParagraphUnitContainerNode(IParagraph paragraph, IParagraphUnit paragraphUnit) : base(0)
    {
        _Paragraph = paragraph;
        _ParagraphUnit = paragraphUnit;
    }

    public virtual IParagraph Paragraph
    {
        get
        {
            return _Paragraph;
        }
    }

    public virtual IParagraphUnit ParagraphUnit
    {
        get
        {
            return _ParagraphUnit;
        }
    }

    public virtual bool ContainsRevisions
    {
        get
        {
            return _ContainsRevisions;
        }
        // ParagraphRevisionsCommand's Do and Undo write this setter directly, and it keeps no undo
        // record of its own.
        set
        {
            _ContainsRevisions = value;
        }
    }

    public virtual bool ContainsTQAs
    {
        get
        {
            return _ContainsTQAs;
        }
        set
        {
            _ContainsTQAs = value;
        }
    }

    public override void AcceptNodeVisitor(INodeVisitor visitor)
    {
        visitor.VisitParagraphUnitContainerNode(this);
    }

    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
    }
}
