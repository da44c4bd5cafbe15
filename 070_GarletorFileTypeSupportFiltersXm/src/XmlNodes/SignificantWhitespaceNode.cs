namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// Whitespace between markup where xml:space="preserve" applies.
	/// </summary>
	public class SignificantWhitespaceNode : XmlTextNode
	{
		public SignificantWhitespaceNode(INodeIdentifier id, string value) : base(id, XmlNodeType.SignificantWhitespace, value)
		{
		}
	}
}
