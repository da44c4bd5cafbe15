using System;
using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

/// <summary>
/// Makes the nodes of a framework document: new nodes over new markup items made with the document's item and
/// properties factories, and (CreateNode) nodes over markup items that already exist, with nodes for their content.
/// </summary>
internal class FrameworkNodeFactory : INodeFactory, IDisposable
{
    private IDocumentItemFactory _ItemFactory;
    private IPropertiesFactory _PropertiesFactory;

    internal FrameworkNodeFactory(IDocumentItemFactory itemFactory, IPropertiesFactory propertiesFactory)
    {
        _ItemFactory = itemFactory;
        _PropertiesFactory = propertiesFactory;
    }

    public virtual IDocumentItemFactory ItemFactory
    {
        get { return _ItemFactory; }
    }

    public virtual IPropertiesFactory PropertiesFactory
    {
        get { return _PropertiesFactory; }
    }

    public virtual IDocumentFragment CreateDocumentFragment()
    {
        return new FrameworkDocumentFragment(new FrameworkNodeFactory(_ItemFactory, _PropertiesFactory));
    }

    public virtual IChangeableBookmarkNode CreateBookmark()
    {
        return new BookmarkNode();
    }

    public virtual IChangeableTextNode CreateText(string text)
    {
        return new FrameworkTextNode(_ItemFactory.CreateText(_PropertiesFactory.CreateTextProperties(text)));
    }

    public virtual IChangeableLocationMarkerNode CreateLocationMarker()
    {
        return new LocationMarkerNode(_ItemFactory.CreateLocationMarker());
    }

    public virtual IChangeableLocationMarkerNode CreateLocationMarker(ILocationMarker marker)
    {
        return new LocationMarkerNode(marker);
    }

    public virtual IChangeableMarkerContainerNode CreateMarkerContainer()
    {
        return new MarkerContainerNode(_ItemFactory.CreateOtherMarker());
    }

    public virtual IChangeablePlaceholderTagNode CreatePlaceholderTag(IPlaceholderTagProperties tagProperties)
    {
        return new PlaceholderTagNode(_ItemFactory.CreatePlaceholderTag(tagProperties));
    }

    public virtual IChangeableTagPairContainerNode CreateTagPair(IStartTagProperties startTagProperties, IEndTagProperties endTagProperties)
    {
        return new TagPairContainerNode(_ItemFactory.CreateTagPair(startTagProperties, endTagProperties));
    }

    public virtual IChangeableLockedContentContainerNode CreateLockedContentContainer(ILockedContentProperties lockedProperties)
    {
        return new LockedContentContainerNode(_ItemFactory.CreateLockedContent(lockedProperties));
    }

    public virtual IChangeableSegmentContainerNode CreateSegment(ISegmentPairProperties segmentProperties)
    {
        return new SegmentContainerNode(_ItemFactory.CreateSegment(segmentProperties));
    }

    /// <summary>
    /// Wraps an existing item, and the items inside it, without copying them.
    /// </summary>
    public virtual IChangeableNode CreateNode(IAbstractMarkupData item)
    {
        return Wrap(item);
    }

    public virtual IChangeableCommentContainerNode CreateComment(ICommentMarker comment)
    {
        return new CommentContainerNode(comment);
    }

    public virtual IChangeableRevisionMarkerContainerNode CreateRevision(IRevisionProperties revisionProperties)
    {
        return new RevisionMarkerContainerNode(_ItemFactory.CreateRevision(revisionProperties));
    }

    /// <summary>
    /// The node for a paragraph unit's source or target paragraph, with nodes for the paragraph's content.
    /// </summary>
    internal ParagraphUnitContainerNode CreateParagraphUnit(IParagraph paragraph, IParagraphUnit paragraphUnit)
    {
        ParagraphUnitContainerNode node = new ParagraphUnitContainerNode(paragraph, paragraphUnit);
        WrapContent(paragraph, node);
        return node;
    }

    /// <summary>
    /// Wraps the items of a markup container into nodes of the container node, leaving the markup as it is.
    /// </summary>
    internal static void WrapContent(IAbstractMarkupDataContainer markup, FrameworkContainerNode node)
    {
        foreach (IAbstractMarkupData item in markup)
        {
            node.AppendWrapped(Wrap(item));
        }
    }

    internal static AbstractFrameworkNode Wrap(IAbstractMarkupData item)
    {
        ExistingItemWrapper wrapper = new ExistingItemWrapper();
        item.AcceptVisitor(wrapper);
        return wrapper.Node;
    }

    public void Dispose()
    {
        // The factories belong to the document; the node factory only lets go of them.
        _ItemFactory = null;
        _PropertiesFactory = null;
    }

    /// <summary>
    /// Makes the node for an existing item and the nodes for its content.
    /// </summary>
    private class ExistingItemWrapper : IMarkupDataVisitor
    {
        public AbstractFrameworkNode Node;

        public void VisitTagPair(ITagPair tagPair)
        {
            Node = WithContent(new TagPairContainerNode(tagPair), tagPair);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            Node = new PlaceholderTagNode(tag);
        }

        public void VisitText(IText text)
        {
            Node = new FrameworkTextNode(text);
        }

        public void VisitSegment(ISegment segment)
        {
            Node = WithContent(new SegmentContainerNode(segment), segment);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
            Node = new LocationMarkerNode(location);
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            Node = WithContent(new CommentContainerNode(commentMarker), commentMarker);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            Node = WithContent(new MarkerContainerNode(marker), marker);
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            Node = WithContent(new LockedContentContainerNode(lockedContent), lockedContent.Content);
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            Node = WithContent(new RevisionMarkerContainerNode(revisionMarker), revisionMarker);
        }

        private static FrameworkContainerNode WithContent(FrameworkContainerNode node, IAbstractMarkupDataContainer markup)
        {
            WrapContent(markup, node);
            return node;
        }
    }
}
