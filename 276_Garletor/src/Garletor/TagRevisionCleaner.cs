/*
 * Walks a node tree depth-first and strips revision properties from tag markup. Placeholder tags
 * lose theirs, and tag pairs lose those of both the start and end tag before their children are
 * visited. Every container kind shown recurses into its children, and leaf nodes other than
 * placeholders are left alone. A walk starts by passing a top container to VisitChildren or by
 * calling AcceptNodeVisitor on a node.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor;

internal class TagRevisionCleaner: INodeVisitor
{
    public void VisitChildren(IAbstractContainerNode container)
    {
        foreach (IAbstractNode abstractNode in container)
        {
            // A child that is not an INode makes the cast throw; a null child is skipped by the
            // null-conditional call.
            var node = (INode)abstractNode;
            node?.AcceptNodeVisitor(this);
        }
    }

    public virtual void VisitStartEndNode(IStartEndNode node) { }
    public virtual void VisitBookmarkNode(IBookmarkNode node) { }
    public virtual void VisitTextNode(ITextNode node) { }

    public virtual void VisitPlaceholderTagNode(IPlaceholderTagNode node)
    {
        node.PlaceholderTag.RevisionProperties = null;
    }

    public virtual void VisitLocationMarkerNode(ILocationMarkerNode node) { }

    public virtual void VisitLockedContentContainerNode(ILockedContentContainerNode node)
    {
        VisitChildren(node);
    }

    public virtual void VisitDocumentContainerNode(IDocumentContainerNode node)
    {
        VisitChildren(node);
    }

    public virtual void VisitFileContainerNode(IFileContainerNode node)
    {
        VisitChildren(node);
    }

    public virtual void VisitParagraphUnitContainerNode(IParagraphUnitContainerNode node)
    {
        VisitChildren(node);
    }

    public virtual void VisitSegmentContainerNode(ISegmentContainerNode node)
    {
        VisitChildren(node);
    }

    public virtual void VisitTagPairContainerNode(ITagPairContainerNode node)
    {
        // Both ends are cleared before recursion, so nested tag pairs are handled on the way down.
        node.TagPair.StartTagRevisionProperties = null;
        node.TagPair.EndTagRevisionProperties = null;
        VisitChildren(node);
    }

    public virtual void VisitMarkerContainerNode(IOtherMarkerContainerNode node)
    {
        VisitChildren(node);
    }

    public virtual void VisitCommentContainerNode(ICommentContainerNode node)
    {
        VisitChildren(node);
    }

    public virtual void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
    {
        VisitChildren(node);
    }
}
