/*
 * Matches table entities and passes their entity type, together with TableDispatchConfiguration,
 * to ActiveDispatchRoutesService.Process. TableDispatcherConfiguration registers this route
 * directly on the dispatcher, and it also appears in its own configuration's list.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    internal class TableDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly TableDispatchConfiguration _dispatchConfiguration;

        public TableDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService,
            TableDispatchConfiguration dispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the local name is compared, so this matches both the table start tag and its
            // end tag.
            if (!entity.LocalNameIs("table"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The configuration passed here decides which routes ActiveDispatchRoutesService works
            // with.
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
