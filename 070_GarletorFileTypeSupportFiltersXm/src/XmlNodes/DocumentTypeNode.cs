namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// The DOCTYPE declaration: the root name, public and system ids and the internal subset.
	/// </summary>
	public class DocumentTypeNode : XmlNode
	{
		public DocumentTypeNode(INodeIdentifier id, string name, string publicId, string systemId, string subset)
			: base(id, XmlNodeType.DocumentType)
		{
			Name = name;
			PublicId = publicId;
			SystemId = systemId;
			Subset = subset ?? string.Empty;
		}

		public string Name { get; }

		public string PublicId { get; }

		public string SystemId { get; }

		public string Subset { get; }
	}
}
