/*
 * Responds to an sp element by switching dispatch to the shape route list. Each sp tag is handed
 * to the active dispatch routes service together with ShapeDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class ShapeDispatchRoute : IRoute<Entity>
    {
        private readonly ShapeDispatchConfiguration _shapeDispatchConfiguration;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public ShapeDispatchRoute(ShapeDispatchConfiguration shapeDispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _shapeDispatchConfiguration = shapeDispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("sp"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Only the entity type is passed on, not the entity itself. Both the start and end
            // tags of the same sp arrive here.
            _activeDispatchRoutesService.Process(entity.EntityType, _shapeDispatchConfiguration);
        }
    }
}
