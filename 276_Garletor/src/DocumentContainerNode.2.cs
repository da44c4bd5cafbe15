/*
 * Holds the properties of a whole document as a container node, so that node visitors can dispatch
 * on it. The properties are given at construction and can be replaced internally, and markup-data
 * visitors get nothing from this node.
 */
using System.Reflection;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

[DefaultMember("Item")]
internal partial class DocumentContainerNode : FrameworkContainerNode, IChangeableDocumentContainerNode
{
	#region Public members

	unsafe internal DocumentContainerNode(IDocumentProperties documentProperties) : base(0)
	{
		_DocumentProperties = documentProperties;
	}

	public virtual IDocumentProperties DocumentProperties
	{
		get { return _DocumentProperties; }
		internal set { _DocumentProperties = value; }
	}

	public override void AcceptNodeVisitor(INodeVisitor visitor)
	{
		visitor.VisitDocumentContainerNode(this);
	}

	/// <summary>
	/// Markup-data visitors get no call here, so they never reach this node's children through it.
	/// </summary>
	public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
	{
	}

	#endregion
}
