using System.Collections;
using System.Xml;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.core.xml
{
	/// <summary>
	/// Finds child elements by their element name.
	/// </summary>
	public class ParserHelper
	{
		/// <summary>
		/// The first child element of that name, or null.
		/// </summary>
		public static XmlElement getNamedChild(XmlElement parent, string name)
		{
			foreach (XmlNode child in parent.ChildNodes)
			{
				if (child.NodeType == XmlNodeType.Element && child.Name == name)
				{
					return (XmlElement)child;
				}
			}
			return null;
		}

		/// <summary>
		/// The child elements of that name, in document order.
		/// </summary>
		public static IList getNamedChildren(XmlElement parent, string name)
		{
			IList children = new ArrayList();
			foreach (XmlNode child in parent.ChildNodes)
			{
				if (child.NodeType == XmlNodeType.Element && child.Name == name)
				{
					children.Add(child);
				}
			}
			return children;
		}
	}
}
