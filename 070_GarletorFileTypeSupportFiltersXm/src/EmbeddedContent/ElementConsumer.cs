/*
 * Writes an element node found inside embedded content into the parser's current container as
 * plain text, using the node's string form with entity markers restored, and records the node's id
 * for the current structure.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent
{
    public class ElementConsumer : Consumer<EmbeddedContentNodeMessage<ElementNode>>
    {
        private readonly XmlParserContext _xmlParserContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IEntityMarkerConversionService _entityMarkerConversionService;

        public ElementConsumer(XmlParserContext xmlParserContext, IGarletorFrameworkService garletorFrameworkService, IEntityMarkerConversionService entityMarkerConversionService)
        {
            _xmlParserContext = xmlParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _entityMarkerConversionService = entityMarkerConversionService;
        }

        protected override void Consume(EmbeddedContentNodeMessage<ElementNode> message)
        {
            // The whole node, as its ToString renders it, becomes one text item, and markers are
            // turned back into & and ; so the collected content matches the source.
            string temp = _entityMarkerConversionService.BackwardEntityMarkersConversion(message.XmlNode.ToString());
            var text = _garletorFrameworkService.CreateText(temp);
            _xmlParserContext.AddToCurrentContainer(text);
            _xmlParserContext.SetNodeIdForCurrentStructure(message.XmlNode.Id);
        }
    }
}
