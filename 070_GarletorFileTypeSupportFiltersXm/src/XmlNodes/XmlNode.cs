namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// A node of an XML document, identified by where it stands in the document.
	/// </summary>
	public abstract class XmlNode
	{
		protected XmlNode(INodeIdentifier id, XmlNodeType type)
		{
			Id = id;
			Type = type;
		}

		public INodeIdentifier Id { get; }

		public XmlNodeType Type { get; }
	}
}
