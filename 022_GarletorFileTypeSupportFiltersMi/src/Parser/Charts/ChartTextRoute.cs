/*
 * Turns each chart tx element into one drawing-text paragraph unit. On the start tag it creates a
 * container and gives it to the shared drawing text context, and it also prepares new paragraph
 * formatting. On the end tag it reads the base container back and passes it to
 * ChartParagraphUnitOutputService, but only when the container is not empty.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class ChartTextRoute : IRoute<Entity>
	{
		private readonly DrawingTextContext _drawingTextContext;
		private readonly DrawingFormattingContext _drawingFormattingContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly ChartParagraphUnitOutputService _paragraphUnitOutputService;

		public ChartTextRoute(DrawingTextContext drawingTextContext,
							  DrawingFormattingContext drawingFormattingContext,
							  GarletorFrameworkService garletorFrameworkService,
							  ChartParagraphUnitOutputService paragraphUnitOutputService)
		{
			_drawingTextContext = drawingTextContext;
			_drawingFormattingContext = drawingFormattingContext;
			_garletorFrameworkService = garletorFrameworkService;
			_paragraphUnitOutputService = paragraphUnitOutputService;
		}

		/// <summary>
		/// Matches on local name alone, without looking at the element's parents.
		/// </summary>
		public bool CanHandle(Entity entity) => entity.LocalNameIs("tx");

		public void Handle(Entity entity)
		{
			if (entity.IsStartTag())
			{
				//before the first text handled, we initialize the context
				var container = _garletorFrameworkService.CreateContainer();
				// Both contexts are prepared on every tx start tag, before anything inside that tx
				// is handled. The early return keeps the end-tag branch from running for the same
				// entity.
				_drawingTextContext.PrepareNewDrawingText(container);
				_drawingFormattingContext.PrepareNewParagraphFormatting();

				return;
			}

            if (entity.IsEndTag())
			{
				var container = _drawingTextContext.GetBaseContainer();
				// An empty container produces no paragraph unit. An entity that is neither a start
				// tag nor an end tag falls through both branches and does nothing.
				if (container.Any())
				{
					_paragraphUnitOutputService.OutputDrawingTextParagraphUnit(container);
				}
			}
		}
	}
}
