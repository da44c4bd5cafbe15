/*
 * Hands a userShapes element over to the user-shape routes. Once it matches, the entity is marked
 * handled, and ActiveDispatchRoutesService processes the element's type with
 * UserShapesDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes
{
	internal class UserShapesDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly UserShapesDispatchConfiguration _drawingDispatchConfiguration;

		public UserShapesDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, UserShapesDispatchConfiguration drawingDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_drawingDispatchConfiguration = drawingDispatchConfiguration;
		}

		/// <summary>
		/// Matches on local name alone, so both the start and the end of a userShapes element are
		/// accepted. Namespace and tag kind are not checked.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("userShapes"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// The entity is marked handled before the user-shape routes take over.
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _drawingDispatchConfiguration);
		}
	}
}
