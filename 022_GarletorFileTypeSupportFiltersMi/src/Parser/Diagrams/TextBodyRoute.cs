/*
 * Turns one diagram t text body into a paragraph unit. On the start tag it creates a fresh
 * framework container and prepares DrawingTextContext and DrawingFormattingContext around it.
 * Between the tags, DrawingTextContext holds that container. On the end tag, the base container is
 * sent to DiagramParagraphUnitOutputService if it holds anything.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class TextBodyRoute : IRoute<Entity>
	{
		private readonly DiagramContext _diagramContext;
		private readonly DrawingTextContext _drawingTextContext;
		private readonly DrawingFormattingContext _drawingFormattingContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly DiagramParagraphUnitOutputService _paragraphUnitOutputService;

		public TextBodyRoute(DiagramContext diagramContext,
			DrawingTextContext drawingTextContext, DrawingFormattingContext drawingFormattingContext,
			GarletorFrameworkService garletorFrameworkService,
			DiagramParagraphUnitOutputService paragraphUnitOutputService)
		{
			_diagramContext = diagramContext;
			_drawingTextContext = drawingTextContext;
			_drawingFormattingContext = drawingFormattingContext;
			_garletorFrameworkService = garletorFrameworkService;
			_paragraphUnitOutputService = paragraphUnitOutputService;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("t"))
			{
				return false;
			}

			if (!_diagramContext.XmlNamespaceMap.IsPrefixForAnyOfNamespaces(entity.NamespacePrefix,
				DiagramConstants.DiagramXmlNamespaces))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// An entity that is neither a start nor an end tag falls through both branches and
			// changes nothing.
			if (entity.IsStartTag())
			{
				var paragraphContainer = _garletorFrameworkService.CreateContainer();
				_drawingTextContext.PrepareNewDrawingText(paragraphContainer);
				// Formatting is reset together with the text, so no paragraph formatting carries
				// over from an earlier body.
				_drawingFormattingContext.PrepareNewParagraphFormatting();
			}
			else if (entity.IsEndTag())
			{
				var paragraphUnitContainer = _drawingTextContext.GetBaseContainer();
				// A body whose container stayed empty produces no paragraph unit.
				if (paragraphUnitContainer.Any())
				{
					_paragraphUnitOutputService.OutputDrawingTextParagraphUnit(paragraphUnitContainer);
				}
			}
		}
	}
}
