/*
 * Holds the properties of one file as a container node, so that node visitors can dispatch on it.
 * The properties can be replaced internally, and markup-data visitors get nothing from this node.
 */
using System.Reflection;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

[DefaultMember("Item")]
internal partial class FileContainerNode : FrameworkContainerNode, IChangeableFileContainerNode
{
	#region Public members

	unsafe internal FileContainerNode(IFileProperties fileProperties) : base(0)
	{
		_FileProperties = fileProperties;
	}

	public virtual IFileProperties FileProperties
	{
		get { return _FileProperties; }
		internal set { _FileProperties = value; }
	}

	public override void AcceptNodeVisitor(INodeVisitor visitor)
	{
		visitor.VisitFileContainerNode(this);
	}

	/// <summary>
	/// Markup-data visitors get no call here, unlike the tag pair node, which passes its tag pair
	/// on.
	/// </summary>
	public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
	{
	}

	#endregion
}
