/*
 * Tag-pair node in the bilingual node tree; unlike the document, file and paragraph-unit nodes,
 * its markup-data visit does something, handing its tag pair to the visitor's VisitTagPair.
 */
using System.Reflection;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

[DefaultMember("Item")]
internal partial class TagPairContainerNode : FrameworkContainerNode, IChangeableTagPairContainerNode
{
    internal unsafe TagPairContainerNode(ITagPair tagPair)
        : base(0)
    {
        _TagPair = tagPair;
    }

    public virtual ITagPair TagPair
    {
        get
        {
            return _TagPair;
        }
    }

    public override void AcceptNodeVisitor(INodeVisitor visitor)
    {
        visitor.VisitTagPairContainerNode(this);
    }

    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
        visitor.VisitTagPair(_TagPair);
    }
}
