/*
 * Wraps one locked content item as a container node: node visitors get the node itself, markup
 * visitors get the locked content, and the node's children come from the item's Content container.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// Locked content; the node's content is the locked content's own container.
/// </summary>
internal unsafe class LockedContentContainerNode : FrameworkContainerNode, IChangeableLockedContentContainerNode
{
    private readonly ILockedContent _LockedContent;

    internal LockedContentContainerNode(ILockedContent lockedContent)
        : base(0)
    {
        _LockedContent = lockedContent;
    }

    public virtual ILockedContent LockedContent
    {
        get { return _LockedContent; }
    }

    /// <summary>
    /// Item hands out the locked content while MarkupContainer hands out its Content, so code
    /// asking for the node's item and code walking its children see different objects.
    /// </summary>
    public override IAbstractMarkupData Item
    {
        get { return _LockedContent; }
    }

    protected internal override IAbstractMarkupDataContainer MarkupContainer
    {
        get { return _LockedContent.Content; }
    }

    public override void AcceptNodeVisitor(INodeVisitor visitor)
    {
        visitor.VisitLockedContentContainerNode(this);
    }

    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
        visitor.VisitLockedContent(_LockedContent);
    }
}
