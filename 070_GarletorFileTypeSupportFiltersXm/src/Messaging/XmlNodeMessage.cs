/*
 * Immutable wrapper around one node; consumers subscribe to a specific closed type such as
 * XmlNodeMessage<ElementNode>.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Messaging
{
	public class XmlNodeMessage<T> : IMessage where T: XmlNode
	{
		private readonly T _xmlNode;

		public T XmlNode => _xmlNode;

		public XmlNodeMessage(T xmlNode)
		{
			_xmlNode = xmlNode;
		}
	}
}
