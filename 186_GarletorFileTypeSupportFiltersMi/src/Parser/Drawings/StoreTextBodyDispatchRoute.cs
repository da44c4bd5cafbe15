/*
 * Switches dispatch to the text body route list at txBody. Each txBody tag, start or end, is
 * handed by type to the active dispatch routes service with StoreTextBodyDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class StoreTextBodyDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly StoreTextBodyDispatchConfiguration _storeTextBodyDispatchConfiguration;

        public StoreTextBodyDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService, StoreTextBodyDispatchConfiguration storeTextBodyDispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _storeTextBodyDispatchConfiguration = storeTextBodyDispatchConfiguration;
        }

        /// <summary>
        /// Matches both start and end txBody tags, whereas StoreTextBodyRoute matches only the
        /// start tag.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("txBody"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Unlike ShapePropertiesDispatchRoute, this route does not mark the entity handled.
            // Only the entity type is passed on.
            _activeDispatchRoutesService.Process(entity.EntityType, _storeTextBodyDispatchConfiguration);
        }
    }
}
