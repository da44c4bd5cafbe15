/*
 * Turns the text of a CDATA node found inside embedded content back into its raw CDATA form, adds
 * it as one text item to the parser's current container, and then tags the current structure with
 * the node's id.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent
{
    public class CdataConsumer : Consumer<EmbeddedContentNodeMessage<CdataNode>>
    {
        private readonly XmlParserContext _xmlParserContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IEntityMarkerConversionService _entityMarkerConversionService;

        public CdataConsumer(XmlParserContext xmlParserContext, IGarletorFrameworkService garletorFrameworkService, IEntityMarkerConversionService entityMarkerConversionService)
        {
            _xmlParserContext = xmlParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _entityMarkerConversionService = entityMarkerConversionService;
        }

        protected override void Consume(EmbeddedContentNodeMessage<CdataNode> message)
        {
            
            // Markers standing in for entity references are turned back into & and ; before the
            // text is wrapped, so the output carries the source characters.
            string output = _entityMarkerConversionService.BackwardEntityMarkersConversion(message.XmlNode.Value);
            
            // The CDATA delimiters are added back, so a value x gives <![CDATA[x]]>.
            var text = _garletorFrameworkService.CreateText("<![CDATA[" + output+ "]]>".ToString());
            _xmlParserContext.AddToCurrentContainer(text);
            _xmlParserContext.SetNodeIdForCurrentStructure(message.XmlNode.Id);
        }
    }
}
