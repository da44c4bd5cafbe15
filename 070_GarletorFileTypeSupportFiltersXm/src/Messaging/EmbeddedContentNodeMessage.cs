/*
 * Carries one node of any type T, marking it as lying inside embedded content.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Messaging
{
	public class EmbeddedContentNodeMessage<T> : IMessage
	{
		private readonly T _xmlNode;

		public T XmlNode => _xmlNode;

		public EmbeddedContentNodeMessage(T xmlNode)
		{
			_xmlNode = xmlNode;
		}
	}
}
