namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// This class represents a XML node knows as a text node.
	/// </summary>
	public class TextNode : XmlTextNode
	{
		/// <summary>
		/// Both the identifier and the text value are kept by the XmlTextNode base.
		/// </summary>
		public TextNode(INodeIdentifier id, string value) : base(id, value) { }		
	}
}
