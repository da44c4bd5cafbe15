/*
 * Switches dispatch into the drawing route set when the drawing root element is met. It calls
 * SetEntityHandled on the dispatch context, then hands the entity type and
 * DrawingDispatchConfiguration to ActiveDispatchRoutesService.Process.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
	internal class DrawingDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly DrawingDispatchConfiguration _drawingDispatchConfiguration;

		public DrawingDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, DrawingDispatchConfiguration drawingDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_drawingDispatchConfiguration = drawingDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// Only the local name is tested, so both the start and end tags of the root reach
			// Handle, and each passes its own entity type to Process.
			return entity.LocalNameIs("wsDr");
		}

		public void Handle(Entity entity)
		{
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _drawingDispatchConfiguration);
		}
	}
}
