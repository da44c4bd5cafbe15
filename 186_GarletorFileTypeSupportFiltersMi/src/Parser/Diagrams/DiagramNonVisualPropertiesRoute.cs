/*
 * Copies a diagram point's alternative text from the title and descr attributes of each opening
 * cNvPr element. Both values are converted through the text conversion service before being
 * stored, and the element's position is recorded on the current point.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using Common.Text;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;

	internal class DiagramNonVisualPropertiesRoute : IRoute<Entity>
	{
		private readonly DiagramParserContext _diagramParserContext;
		private readonly PptxTextConversionService _conversionService;

		public DiagramNonVisualPropertiesRoute(DiagramParserContext diagramParserContext, PptxTextConversionService conversionService)
		{
			_diagramParserContext = diagramParserContext;
			_conversionService = conversionService;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("cNvPr") || entity.IsEndTag())
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			ExtractAlternativeTextAttributes(entity);
		}

		private void ExtractAlternativeTextAttributes(Entity entity)
		{
			string title = entity.GetAttributeByLocalName("title").Value;
			string description = entity.GetAttributeByLocalName("descr").Value;

			// An empty title or description leaves the point's earlier value in place. The
			// position below is set regardless, so it follows the latest cNvPr even when that
			// element carried no text.
			if (!string.IsNullOrEmpty(title))
			{
				_diagramParserContext.DiagramPoint.AlternativeTextTitle = _conversionService.ConvertForward(title);
			}
			if (!string.IsNullOrEmpty(description))
			{
				_diagramParserContext.DiagramPoint.AlternativeTextDescription = _conversionService.ConvertForward(description);
			}

			// A current DiagramPoint is required here; DiagramPointRoute creates one on the
			// opening dgm:pt and clears it on the closing tag.
			_diagramParserContext.DiagramPoint.AlternativeTextPosition = entity.Position;
		}
	}
}
