/*
 * Message marking the end of an embedded-content region, carrying the closing element node that
 * ends it.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent
{
    public class EndOfEmbeddedContent : IMessage
    {
        public EndElementNode EndElementNode { get; private set; }

        public EndOfEmbeddedContent(EndElementNode endElement)
        {
            EndElementNode = endElement;
        }
    }
}
