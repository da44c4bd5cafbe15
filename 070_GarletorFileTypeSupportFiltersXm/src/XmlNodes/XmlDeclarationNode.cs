using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// The XML declaration with its pseudo-attributes (version, encoding, standalone).
	/// </summary>
	public class XmlDeclarationNode : XmlNode
	{
		public XmlDeclarationNode(INodeIdentifier id) : base(id, XmlNodeType.XmlDeclaration)
		{
			Attributes = new List<AttributeNode>();
		}

		public List<AttributeNode> Attributes { get; }

		/// <summary>
		/// The standalone value, or null when the declaration has none.
		/// </summary>
		public bool? Standalone
		{
			get
			{
				var standalone = Attributes.FirstOrDefault(attribute => attribute.LocalName == "standalone");
				return standalone == null ? null : standalone.Value == "yes";
			}
		}
	}
}
