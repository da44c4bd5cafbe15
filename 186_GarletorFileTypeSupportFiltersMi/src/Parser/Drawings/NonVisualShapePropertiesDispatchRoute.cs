/*
 * A route that claims nvSpPr elements and makes the shape non-visual properties configuration the
 * active route set for that entity type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class NonVisualShapePropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly NonVisualShapePropertiesDispatchConfiguration _dispatchConfiguration;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public NonVisualShapePropertiesDispatchRoute(NonVisualShapePropertiesDispatchConfiguration dispatchConfiguration,
            ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _dispatchConfiguration = dispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        public bool CanHandle(Entity entity)
		{
			// The name alone decides, so both start and end tags of nvSpPr match.
			if (!entity.LocalNameIs("nvSpPr"))
			{
				return false;
			}
			return true;
		}

        public void Handle(Entity entity)
        {
            // Unlike the group and picture routes, this route does not call SetEntityHandled. It
            // only changes the active routes.
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
