using System.Collections.Generic;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// The start of an element with its attributes; IsEmpty when it closes itself (&lt;a/&gt;).
	/// </summary>
	public class ElementNode : XmlNode
	{
		public ElementNode(INodeIdentifier id, string prefix, string localName, string namespaceUri, bool isEmpty)
			: base(id, XmlNodeType.Element)
		{
			Prefix = prefix ?? string.Empty;
			LocalName = localName;
			NamespaceUri = namespaceUri ?? string.Empty;
			IsEmpty = isEmpty;
			Attributes = new List<AttributeNode>();
		}

		public string Prefix { get; }

		public string LocalName { get; }

		public string NamespaceUri { get; }

		/// <summary>
		/// The qualified name, as in the document.
		/// </summary>
		public string Name => string.IsNullOrEmpty(Prefix) ? LocalName : Prefix + ":" + LocalName;

		public bool IsEmpty { get; }

		public List<AttributeNode> Attributes { get; }

		/// <summary>
		/// The start tag as XML, with its attributes, closed as the element is.
		/// </summary>
		public override string ToString()
		{
			var builder = new StringBuilder("<").Append(Name);
			foreach (var attribute in Attributes)
			{
				builder.Append(' ').Append(attribute);
			}
			return builder.Append(IsEmpty ? "/>" : ">").ToString();
		}
	}
}
