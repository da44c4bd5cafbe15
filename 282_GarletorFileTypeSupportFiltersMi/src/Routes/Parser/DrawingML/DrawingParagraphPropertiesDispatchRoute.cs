/*
 * Claims the a:pPr element itself for dispatch. A matching entity is marked handled, and its type
 * goes with the paragraph properties dispatch configuration to the active dispatch service.
 * Entities nested inside a:pPr have other names and return here unhandled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
	internal class DrawingParagraphPropertiesDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DrawingParagraphPropertiesDispatchConfiguration _drawingParagraphPropertiesDispatchConfiguration;

		public DrawingParagraphPropertiesDispatchRoute(
			DocxParserProcessingContext context,
			ActiveDispatchRoutesService activeDispatch,
			DrawingParagraphPropertiesDispatchConfiguration dispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_drawingParagraphPropertiesDispatchConfiguration = dispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			// DrawingParagraphPropertiesRoute also accepts entities inside an a:pPr scope, but
			// this check matches the a:pPr name only.
			if (entity.Name != "a:pPr")
			{
				return;
			}

			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _drawingParagraphPropertiesDispatchConfiguration);
		}
	}
}
