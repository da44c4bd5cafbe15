/*
 * Wraps a single tag pair as a container node, so node visitors and markup-data visitors can both
 * reach it. The tag pair is fixed at construction and is read-only after that.
 */
using System;
using System.Reflection;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

[DefaultMember("Item")]
internal partial class TagPairContainerNode : FrameworkContainerNode, IChangeableTagPairContainerNode
{
	#region Public members

	unsafe internal TagPairContainerNode(ITagPair tagPair) : base(0)
	{
		_TagPair = tagPair;
	}

	public virtual ITagPair TagPair
	{
		get { return _TagPair; }
	}

	public override void AcceptNodeVisitor(INodeVisitor visitor)
	{
		visitor.VisitTagPairContainerNode(this);
	}

	/// <summary>
	/// Passes the wrapped tag pair, not this node, to the markup visitor, so the visitor sees the
	/// tag pair's own markup data.
	/// </summary>
	public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
	{
		visitor.VisitTagPair(_TagPair);
		GC.KeepAlive(this);
	}

	#endregion
}
