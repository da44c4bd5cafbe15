using Garletor.DesktopEditor.EditorApi;

/// <summary>
/// The segment document's nodes: its root holds nodes over the content container's items directly.
/// </summary>
public partial class SegmentDocument
{
    /// <summary>
    /// Replaces the nodes under the root with nodes over the content, puts the active range at its start and
    /// reports the whole content changed. The previous content is left as it was.
    /// </summary>
    protected void RebuildNodesFromContent()
    {
        DocumentContainerNode root = Root;
        root._ContentMarkup = null;
        root.Clear();
        root._ContentMarkup = _Content;
        if (_Content != null)
        {
            FrameworkNodeFactory.WrapContent(_Content, root);
        }
        IAbstractContentNode first = ContentNodeIterator.GetNextContentNode(root.StartNode);
        _ActiveRange = new ContentRange(new Position(first ?? root.EndNode));
        NotifyContentChanged();
    }

    private unsafe void Dispose_EH()
    {
        Module1.ReleaseClipboardManager(pco_ClipboardManager);
        pco_ClipboardManager = null;
    }
}
