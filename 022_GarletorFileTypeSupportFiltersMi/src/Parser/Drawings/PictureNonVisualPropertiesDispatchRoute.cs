/*
 * Handles the nvPicPr entity by marking it handled and asking the active routes service to process
 * its entity type with PictureNonVisualPropertiesDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class PictureNonVisualPropertiesDispatchRoute : IRoute<Entity>
    {
        // ReSharper disable NotAccessedField.Local
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        /// <summary>
        /// Supplies the route list handed to the service on each Handle call.
        /// </summary>
        private readonly PictureNonVisualPropertiesDispatchConfiguration _dispatchConfiguration;

        public PictureNonVisualPropertiesDispatchRoute(DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            PictureNonVisualPropertiesDispatchConfiguration dispatchConfiguration
        )
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }
        // ReSharper restore NotAccessedField.Local

        public bool CanHandle(Entity entity)
        {
            // Matches on local name only, so both start and end tags of nvPicPr come here.
            if (!entity.LocalNameIs("nvPicPr")) return false;
            return true;
        }

        public void Handle(Entity entity)
        {
            // Same two steps as PictureDispatchRoute but with the non-visual properties
            // configuration, which also lists this route as its first entry.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
