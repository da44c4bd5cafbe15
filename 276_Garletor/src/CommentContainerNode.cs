/*
 * Wraps content under a comment marker. The marker is both the markup the node exposes and what a
 * markup visitor is given, while a node visitor is given the container itself.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// Content a comment is attached to.
/// </summary>
internal unsafe class CommentContainerNode : FrameworkContainerNode, IChangeableCommentContainerNode
{
    private readonly ICommentMarker _CommentMarker;

    /// <summary>
    /// Passing 0 as the field address makes the base container create a native field of its own.
    /// </summary>
    internal CommentContainerNode(ICommentMarker commentMarker)
        : base(0)
    {
        _CommentMarker = commentMarker;
    }

    public virtual ICommentMarker CommentMarker
    {
        get { return _CommentMarker; }
    }

    protected internal override IAbstractMarkupDataContainer MarkupContainer
    {
        get { return _CommentMarker; }
    }

    public override void AcceptNodeVisitor(INodeVisitor visitor)
    {
        visitor.VisitCommentContainerNode(this);
    }

    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
        visitor.VisitCommentMarker(_CommentMarker);
    }
}
