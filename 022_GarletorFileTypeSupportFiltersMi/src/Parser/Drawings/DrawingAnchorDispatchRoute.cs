/*
 * Handles the anchor elements named in ExcelDrawingConstants.AnchorEntityNames by switching
 * dispatch to the anchor route set. It calls SetEntityHandled on the shared dispatch context, then
 * passes the entity's type and DrawingAnchorDispatchConfiguration to
 * ActiveDispatchRoutesService.Process.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
	internal class DrawingAnchorDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly DrawingAnchorDispatchConfiguration _drawingAnchorDispatchConfiguration;

		public DrawingAnchorDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, DrawingAnchorDispatchConfiguration drawingAnchorDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_drawingAnchorDispatchConfiguration = drawingAnchorDispatchConfiguration;
		}

		/// <summary>
		/// The name test is the same one DrawingAnchorRoute uses, so both routes match every anchor
		/// element, whether start or end tag.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			return ExcelDrawingConstants.AnchorEntityNames.Any(entity.LocalNameIs);
		}

		public void Handle(Entity entity)
		{
			// SetEntityHandled always runs before Process for a matching entity.
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _drawingAnchorDispatchConfiguration);
		}
	}
}
