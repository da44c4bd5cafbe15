/*
 * Works like the other dispatch routes, keyed on dgm:ptLst. Entities that don't match are ignored
 * and not marked handled. A matching entity is marked handled, and its entity type is handed with
 * the point list configuration to ActiveDispatchRoutesService.Process.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
	internal class DiagramPointListDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DiagramPointListDispatchConfiguration _diagramPointListDispatchConfiguration;

		public DiagramPointListDispatchRoute(
			DocxParserProcessingContext context,
			ActiveDispatchRoutesService activeDispatch,
			DiagramPointListDispatchConfiguration diagramPointListDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_diagramPointListDispatchConfiguration = diagramPointListDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			if (entity.Name != "dgm:ptLst")
			{
				return;
			}

			// Process gets only the entity type, not the entity itself, so start and end tags of
			// dgm:ptLst are told apart by that value alone.
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _diagramPointListDispatchConfiguration);
		}
	}
}
