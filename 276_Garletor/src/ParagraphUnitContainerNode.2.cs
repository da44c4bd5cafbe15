/*
 * Paragraph-unit node in the bilingual node tree, holding a paragraph together with its paragraph
 * unit, plus two flags that record whether revisions and TQAs are present. Node visitors are
 * routed to their paragraph-unit handler; markup-data visitors get nothing.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

[DefaultMember("Item")]
internal partial class ParagraphUnitContainerNode : FrameworkContainerNode, IChangeableParagraphUnitContainerNode
{
    internal unsafe ParagraphUnitContainerNode(IParagraph paragraph, IParagraphUnit paragraphUnit)
        : base(0)
    {
        // Both references are stored as given, and neither can be replaced afterwards because
        // their properties have no setter.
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
        // The U1 attributes make each flag marshal as a single byte.
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return _ContainsRevisions;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            _ContainsRevisions = value;
        }
    }

    public virtual bool ContainsTQAs
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return _ContainsTQAs;
        }
        [param: MarshalAs(UnmanagedType.U1)]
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
