using Garletor.FileTypeSupport.Filters.Xml.Core.Parser;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Xml.Core.Writer;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent
{
	/// <summary>
	/// Sends what was gathered for the current structure to an embedded content processor: a
	/// structure paragraph unit first marks the nodes it came from (the writer puts the
	/// processor's translated content there), then the content goes out as sub-content.
	/// </summary>
	public class SubContentPublisherWithStructureParagraph
	{
		private readonly XmlParserContext _xmlParserContext;
		private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
		private readonly SubContentPublisher _subContentPublisher;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly SimpleTextExtractorVisitor _textExtractor = new SimpleTextExtractorVisitor();

		public SubContentPublisherWithStructureParagraph(XmlParserContext xmlParserContext, ParagraphUnitOutputService paragraphUnitOutputService,
			SubContentPublisher subContentPublisher, IGarletorFrameworkService garletorFrameworkService)
		{
			_xmlParserContext = xmlParserContext;
			_paragraphUnitOutputService = paragraphUnitOutputService;
			_subContentPublisher = subContentPublisher;
			_garletorFrameworkService = garletorFrameworkService;
		}

		public void SendContentToProcessor(string embeddedContentProcessorId)
		{
			var firstNodeId = _xmlParserContext.FirstNodeIdInCurrentStructure;
			var container = _xmlParserContext.GetBaseContainer();
			if (firstNodeId != null && container != null)
			{
				var content = _textExtractor.ExtractText(container);
				_paragraphUnitOutputService.OutputStructureParagraphUnit(firstNodeId, _xmlParserContext.LastNodeIdInCurrentStructure);
				_subContentPublisher.PublishEmbeddedSubContent(content, embeddedContentProcessorId);
			}
			_xmlParserContext.PrepareNewContainer(_garletorFrameworkService.CreateContainer());
		}
	}
}
