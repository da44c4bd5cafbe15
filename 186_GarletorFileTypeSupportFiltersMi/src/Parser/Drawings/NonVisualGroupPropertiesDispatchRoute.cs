/*
 * A route that claims nvGrpSpPr elements and switches the active dispatch routes to the group
 * non-visual properties configuration. That configuration includes this route and the
 * drawing-properties route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class NonVisualGroupPropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly NonVisualGroupPropertiesDispatchConfiguration _dispatchConfiguration;

        public NonVisualGroupPropertiesDispatchRoute(DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            NonVisualGroupPropertiesDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
		{
			// Only the local name is checked, so both start and end tags match, unlike the offset
			// route, which ignores end tags.
			if (!entity.LocalNameIs("nvGrpSpPr"))
			{
				return false;
			}
			return true;
		}

        public void Handle(Entity entity)
        {
            // The entity is marked handled in the dispatch context before the active routes are
            // replaced for this entity type.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
