/*
 * Claims a:r run entities. A match is marked handled, and its entity type is passed with the run
 * dispatch configuration to the active dispatch service. Other names return with nothing changed.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
	internal class DrawingRunDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DrawingRunDispatchConfiguration _drawingTextRunDispatchConfiguration;

		public DrawingRunDispatchRoute(
			DocxParserProcessingContext context,
			ActiveDispatchRoutesService activeDispatch,
			DrawingRunDispatchConfiguration drawingTextRunDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_drawingTextRunDispatchConfiguration = drawingTextRunDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			if (entity.Name != "a:r")
			{
				return;
			}

			// DrawingRunRoute also handles the a:r end tag, but this route marks every a:r entity
			// type handled, not only end tags.
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _drawingTextRunDispatchConfiguration);
		}
	}
}
