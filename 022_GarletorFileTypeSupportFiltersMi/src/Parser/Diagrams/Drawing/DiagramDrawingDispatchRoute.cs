/*
 * Recognises drawing elements by local name alone, with no namespace check. On a match it marks
 * the entity handled and hands the DiagramDrawingDispatchConfiguration route set to
 * ActiveDispatchRoutesService for that entity type. The route is registered by the top-level
 * drawing dispatcher and also appears in its own route set, so nested drawing elements are matched
 * again.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing
{
	internal class DiagramDrawingDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly DiagramDrawingDispatchConfiguration _dispatchConfiguration;

		public DiagramDrawingDispatchRoute(DispatchContext dispatchContext,
			ActiveDispatchRoutesService activeDispatchRoutesService,
			DiagramDrawingDispatchConfiguration dispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_dispatchConfiguration = dispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// Start and end tags both pass; only the name is tested.
			if (!entity.LocalNameIs("drawing"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// The entity is marked handled in the shared DispatchContext before the route set is
			// handed over.
			_dispatchContext.SetEntityHandled();

			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
