/*
 * Despite its name, this is a message rather than a consumer: it only wraps an empty element node
 * in an embedded-content message.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
namespace Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent
{
    public  class EmptyElementConsumer : EmbeddedContentNodeMessage<EmptyElementNode>
    {
        public EmptyElementConsumer(EmptyElementNode xmlNode) : base(xmlNode)
        {
        }
    }
}
