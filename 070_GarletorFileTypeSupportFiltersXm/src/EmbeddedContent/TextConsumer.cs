/*
 * Turns each embedded-content text node message into a framework text item and appends it to the
 * parser context's current container. Consume passes the node's value through the marker service's
 * backward conversion, has the framework service create the text from the result, adds it to the
 * context, and then records the node's id for the context's current structure.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent
{
	/// <summary>
	/// Gathers embedded text as it stands in the file, entity references included, for the
	/// embedded content processor.
	/// </summary>
	public class TextConsumer : Consumer<EmbeddedContentNodeMessage<TextNode>>
	{
		private readonly XmlParserContext _xmlParserContext;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly IEntityMarkerConversionService _entityMarkerConversionService;

		public TextConsumer(XmlParserContext xmlParserContext, IGarletorFrameworkService garletorFrameworkService, IEntityMarkerConversionService entityMarkerConversionService)
		{
			_xmlParserContext = xmlParserContext;
			_garletorFrameworkService = garletorFrameworkService;
			_entityMarkerConversionService = entityMarkerConversionService;
		}

		protected override void Consume(EmbeddedContentNodeMessage<TextNode> message)
		{
			// The value goes through the backward marker conversion before the framework builds
			// the text. The text item therefore holds the converted value, not the raw node value.
			var text = _garletorFrameworkService.CreateText(_entityMarkerConversionService.BackwardEntityMarkersConversion(message.XmlNode.Value));
			_xmlParserContext.AddToCurrentContainer(text);
			// This runs after the text is added. Which structure counts as current is decided by
			// the context.
			_xmlParserContext.SetNodeIdForCurrentStructure(message.XmlNode.Id);
		}
	}
}
