using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// A bookmark the editor sets in the content. It belongs to the editor alone: it wraps no markup, so the document's
/// content does not change when one is added or removed, and it takes no room when laid out.
/// </summary>
internal unsafe class BookmarkNode : AbstractFrameworkNode, IChangeableBookmarkNode
{
    internal BookmarkNode()
        : base((Tree.TreeField*)null)
    {
    }

    public override void AcceptNodeVisitor(INodeVisitor visitor)
    {
        visitor.VisitBookmarkNode(this);
    }

    /// <summary>
    /// A bookmark has no markup for a markup visitor to see.
    /// </summary>
    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
    }
}
