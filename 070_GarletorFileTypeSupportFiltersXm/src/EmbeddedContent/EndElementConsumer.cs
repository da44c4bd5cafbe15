/*
 * Adds the closing tag of an element inside embedded content to the parser's current container as
 * a text item, and records that node's id for the current structure.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent
{
    public class EndElementConsumer : Consumer<EmbeddedContentNodeMessage<EndElementNode>>
    {
        private readonly XmlParserContext _xmlParserContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        
        public EndElementConsumer(XmlParserContext xmlParserContext, IGarletorFrameworkService garletorFrameworkService)
        {
            _xmlParserContext = xmlParserContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        protected override void Consume(EmbeddedContentNodeMessage<EndElementNode> message)
        {
            // Unlike the element and CDATA consumers, no entity marker conversion is applied here,
            // so the node's string form is used as is.
            var text = _garletorFrameworkService.CreateText(message.XmlNode.ToString());
            _xmlParserContext.AddToCurrentContainer(text);
            _xmlParserContext.SetNodeIdForCurrentStructure(message.XmlNode.Id);
        }
    }
}
