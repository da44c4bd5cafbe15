/*
 * Matches elements named sp or cxnSp. On a match, it marks the entity handled and passes its
 * entity type, with ShapeDispatchConfiguration, to the active routes service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class ShapeDispatchRoute : IRoute<Entity>
    {
        // ReSharper disable NotAccessedField.Local
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly ShapeDispatchConfiguration _shapeDispatchConfiguration;

        public ShapeDispatchRoute(DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService, ShapeDispatchConfiguration shapeDispatchConfiguration
        )
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _shapeDispatchConfiguration = shapeDispatchConfiguration;
        }
        // ReSharper restore NotAccessedField.Local

        public bool CanHandle(Entity entity)
        {
            // Both names share one configuration, so cxnSp entities go through the same routes as
            // sp entities, and start and end tags both match.
            if (!entity.LocalNameIs("sp") && !entity.LocalNameIs("cxnSp")) return false;
            return true;
        }

        public void Handle(Entity entity)
        {
            // The flag is set before the active routes service runs, as in the picture dispatch
            // routes.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _shapeDispatchConfiguration);
        }
    }
}
