namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// Whitespace between markup.
	/// </summary>
	public class WhitespaceNode : XmlTextNode
	{
		public WhitespaceNode(INodeIdentifier id, string value) : base(id, XmlNodeType.Whitespace, value)
		{
		}
	}
}
