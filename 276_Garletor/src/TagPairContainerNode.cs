/*
 * Container node around a single tag pair; unlike the other container nodes shown, it also answers
 * markup-data visitors, handing its tag pair to VisitTagPair so that collectors see the pair's
 * tags and content.
 */
using System;
using System.Reflection;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.DesktopEditor.EditorApi;

[DefaultMember("Item")]
internal partial class TagPairContainerNode : FrameworkContainerNode, IChangeableTagPairContainerNode
{
    internal unsafe TagPairContainerNode(ITagPair tagPair) : base(0)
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
        GC.KeepAlive(this);
    }
}
