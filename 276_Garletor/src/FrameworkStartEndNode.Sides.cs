using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// Which side of its container the node marks, read from its place: a container's start node is its first child
/// and its end node its last. A tag pair's sides can be ghosts, which the tag pair records.
/// </summary>
internal partial class FrameworkStartEndNode
{
    public virtual bool IsStart
    {
        get { return Parent != null && Parent.StartNode == this; }
    }

    public virtual bool IsEnd
    {
        get { return Parent != null && Parent.EndNode == this; }
    }

    public virtual bool IsGhost
    {
        get
        {
            ITagPairContainerNode tagPair = Parent as ITagPairContainerNode;
            if (tagPair == null || tagPair.TagPair == null)
            {
                return false;
            }
            return IsStart ? tagPair.TagPair.IsStartTagGhost : tagPair.TagPair.IsEndTagGhost;
        }
        set
        {
            ITagPairContainerNode tagPair = Parent as ITagPairContainerNode;
            if (tagPair == null || tagPair.TagPair == null)
            {
                return;
            }
            if (IsStart)
            {
                tagPair.TagPair.IsStartTagGhost = value;
            }
            else
            {
                tagPair.TagPair.IsEndTagGhost = value;
            }
        }
    }

    /// <summary>
    /// A start or end node carries no markup of its own: its tag pair's markup is visited through the tag pair's
    /// container.
    /// </summary>
    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
    }
}
