/*
 * Walks a node tree depth first and strips revision data from tags as it goes. Every container
 * kind, including locked content, comments and revision markers, is recursed into through
 * VisitChildren, so tags nested at any depth are reached. Text, bookmark, location marker and
 * start/end nodes are left untouched.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;


namespace Garletor.l
{
  /// <summary>
  /// Visitor that removes revision properties information from placeholder and tag pair nodes.
  /// </summary>
  internal class TagRevisionCleaner : INodeVisitor
  {
    /// <summary>
    /// Public so a caller can start the cleanup from any container; null children are skipped.
    /// </summary>
    public void VisitChildren(IAbstractContainerNode container)
    {
      foreach (INode node in container)
      {
        if (node != null)
        {
          node.AcceptNodeVisitor(this);
        }
      }
    }

    #region INodeVisitor Members

    public virtual void VisitStartEndNode(IStartEndNode node)
    {
    }

    public virtual void VisitBookmarkNode(IBookmarkNode node)
    {
    }

    public virtual void VisitTextNode(ITextNode node)
    {
    }

    public virtual void VisitPlaceholderTagNode(IPlaceholderTagNode node)
    {
      node.PlaceholderTag.RevisionProperties = null;
    }

    public virtual void VisitLocationMarkerNode(ILocationMarkerNode node)
    {
    }

    public virtual void VisitLockedContentContainerNode(ILockedContentContainerNode node)
    {
      this.VisitChildren(node);
    }

    public virtual void VisitDocumentContainerNode(IDocumentContainerNode node)
    {
      this.VisitChildren(node);
    }

    public virtual void VisitFileContainerNode(IFileContainerNode node)
    {
      this.VisitChildren(node);
    }

    public virtual void VisitParagraphUnitContainerNode(IParagraphUnitContainerNode node)
    {
      this.VisitChildren(node);
    }

    public virtual void VisitSegmentContainerNode(ISegmentContainerNode node)
    {
      this.VisitChildren(node);
    }

    public virtual void VisitTagPairContainerNode(ITagPairContainerNode node)
    {
      // Both the start and end tag revision data are cleared before recursing, so tag pairs nested
      // inside this one are cleared too.
      node.TagPair.StartTagRevisionProperties = null;
      node.TagPair.EndTagRevisionProperties = null;
      this.VisitChildren(node);
    }

    public virtual void VisitMarkerContainerNode(IOtherMarkerContainerNode node)
    {
      this.VisitChildren(node);
    }

    public virtual void VisitCommentContainerNode(ICommentContainerNode node)
    {
      this.VisitChildren(node);
    }

    public virtual void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
    {
      // Children of deleted revisions are visited as well, so their tags are cleaned like any
      // other.
      this.VisitChildren(node);
    }
    #endregion
  }
}
