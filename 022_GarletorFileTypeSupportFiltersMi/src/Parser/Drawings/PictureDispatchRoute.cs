/*
 * Matches every pic entity and switches dispatch to the picture route set: it marks the entity
 * handled and passes its entity type, with PictureDispatchConfiguration, to the active routes
 * service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class PictureDispatchRoute : IRoute<Entity>
    {
        // ReSharper disable NotAccessedField.Local
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly PictureDispatchConfiguration _dispatchConfiguration;

        public PictureDispatchRoute(DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService, PictureDispatchConfiguration dispatchConfiguration
            )
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }
        // ReSharper restore NotAccessedField.Local

        public bool CanHandle(Entity entity)
        {
            // Start and end tags both match, and PictureRoute, listed in the same configuration,
            // matches the same name.
            if (!entity.LocalNameIs("pic")) return false;
            return true;
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set first, before the active routes service is given the picture
            // configuration.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
