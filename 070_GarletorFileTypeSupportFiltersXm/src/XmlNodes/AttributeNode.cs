namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// An attribute of an element, with its value as the document gives it (entity references are
	/// kept as entity markers).
	/// </summary>
	public class AttributeNode : XmlNode
	{
		public AttributeNode(INodeIdentifier id, string prefix, string localName, string xmlNamespace, string value, ElementNode parent)
			: base(id, XmlNodeType.Attribute)
		{
			Prefix = prefix ?? string.Empty;
			LocalName = localName;
			Namespace = xmlNamespace ?? string.Empty;
			Value = value;
			Parent = parent;
		}

		public string Prefix { get; }

		public string LocalName { get; }

		public string Namespace { get; }

		public string Value { get; }

		public ElementNode Parent { get; }

		/// <summary>
		/// The qualified name, as in the document.
		/// </summary>
		public string Name => string.IsNullOrEmpty(Prefix) ? LocalName : Prefix + ":" + LocalName;

		/// <summary>
		/// name="value", with the characters a double-quoted value can't hold escaped.
		/// </summary>
		public override string ToString()
		{
			return Name + "=\"" + Value.Replace("<", "&lt;").Replace("\"", "&quot;") + "\"";
		}
	}
}
