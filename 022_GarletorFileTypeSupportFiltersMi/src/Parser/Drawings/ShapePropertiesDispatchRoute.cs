/*
 * Claims spPr elements. It marks each one as handled in the shared DispatchContext, then passes
 * the entity type and ShapePropertiesDispatchConfiguration to ActiveDispatchRoutesService.Process.
 * The configuration's list contains this route again, alongside OffsetRoute and ExtentRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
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

        public bool CanHandle(Entity entity)
        {
            // Only the local name is checked. The start tag and the end tag of spPr both qualify.
            if (!entity.LocalNameIs("spPr"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The handled mark comes first, so it is set even if Process throws.
            _dispatchContext.SetEntityHandled();

            // The entity type is passed rather than the entity itself, so the start or end tag is
            // forwarded to Process.
            _activeDispatchRoutesService.Process(entity.EntityType, _shapePropertiesDispatchConfiguration);
        }
    }
}
