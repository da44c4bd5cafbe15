/*
 * Switches dispatch into the non-visual properties route set when a cNvPr element is met. It calls
 * SetEntityHandled, then hands the entity type and DrawingNonVisualPropertiesDispatchConfiguration
 * to ActiveDispatchRoutesService.Process.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
	internal class DrawingNonVisualPropertiesDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly DrawingNonVisualPropertiesDispatchConfiguration _drawingNonVisualPropertiesDispatchConfiguration;

		public DrawingNonVisualPropertiesDispatchRoute(DispatchContext dispatchContext,
			ActiveDispatchRoutesService activeDispatchRoutesService, DrawingNonVisualPropertiesDispatchConfiguration drawingNonVisualPropertiesDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_drawingNonVisualPropertiesDispatchConfiguration = drawingNonVisualPropertiesDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// The name test ignores the tag type, so both the start and end tags of cNvPr are
			// passed on.
			return entity.LocalNameIs("cNvPr");
		}

		public void Handle(Entity entity)
		{
			// The configuration handed to Process also lists this route, placed after the
			// compatibility and hyperlink routes.
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _drawingNonVisualPropertiesDispatchConfiguration);
		}
	}
}
