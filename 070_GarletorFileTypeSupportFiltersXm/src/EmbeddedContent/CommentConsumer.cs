using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent
{
	/// <summary>
	/// Gathers an embedded comment as it stands in the file for the embedded content processor.
	/// </summary>
	public class CommentConsumer : Consumer<EmbeddedContentNodeMessage<CommentNode>>
	{
		private readonly XmlParserContext _xmlParserContext;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly IEntityMarkerConversionService _entityMarkerConversionService;

		public CommentConsumer(XmlParserContext xmlParserContext, IGarletorFrameworkService garletorFrameworkService, IEntityMarkerConversionService entityMarkerConversionService)
		{
			_xmlParserContext = xmlParserContext;
			_garletorFrameworkService = garletorFrameworkService;
			_entityMarkerConversionService = entityMarkerConversionService;
		}

		protected override void Consume(EmbeddedContentNodeMessage<CommentNode> message)
		{
			var text = _garletorFrameworkService.CreateText(_entityMarkerConversionService.BackwardEntityMarkersConversion(message.XmlNode.ToString()));
			_xmlParserContext.AddToCurrentContainer(text);
			_xmlParserContext.SetNodeIdForCurrentStructure(message.XmlNode.Id);
		}
	}
}
