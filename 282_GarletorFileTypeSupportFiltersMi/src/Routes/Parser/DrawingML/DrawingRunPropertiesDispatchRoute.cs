/*
 * Claims a:rPr entities for run-properties dispatch. A matching entity is marked handled, and its
 * entity type is sent with the run properties dispatch configuration to the active dispatch
 * service. Entities of any other name, including colour elements inside a:rPr, return here
 * unhandled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
	internal class DrawingRunPropertiesDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DrawingRunPropertiesDispatchConfiguration _drawingRunPropertiesDispatchConfiguration;

		public DrawingRunPropertiesDispatchRoute(
			DocxParserProcessingContext context,
			ActiveDispatchRoutesService activeDispatch,
			DrawingRunPropertiesDispatchConfiguration drawingRunPropertiesDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_drawingRunPropertiesDispatchConfiguration = drawingRunPropertiesDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			// The comparison uses the prefixed name exactly as read, so the a: prefix must match.
			if (entity.Name != "a:rPr")
			{
				return;
			}

			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _drawingRunPropertiesDispatchConfiguration);
		}
	}
}
