/*
 * Switches dispatch to the shape-properties route list when an spPr element is met, after first
 * marking the entity as handled in the shared dispatch context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class ShapePropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly ShapePropertiesDispatchConfiguration _shapePropertiesDispatchConfiguration;

        public ShapePropertiesDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, ShapePropertiesDispatchConfiguration shapePropertiesDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _shapePropertiesDispatchConfiguration = shapePropertiesDispatchConfiguration;
        }

        /// <summary>
        /// Matches any spPr tag, whether it is a start or an end tag.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("spPr"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set before the route switch, and it is set for every spPr tag,
            // start or end. Unlike the sp and txBody dispatch routes, this route sets the flag at
            // all.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _shapePropertiesDispatchConfiguration);
        }
    }
}
