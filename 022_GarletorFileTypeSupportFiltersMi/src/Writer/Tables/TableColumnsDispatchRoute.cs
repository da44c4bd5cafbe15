/*
 * Matches tableColumns entities and passes their entity type, together with
 * TableColumnsDispatchConfiguration, to ActiveDispatchRoutesService.Process. This route is listed
 * in TableDispatchConfiguration and in its own configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables

{
    internal class TableColumnsDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly TableColumnsDispatchConfiguration _dispatchConfiguration;

        public TableColumnsDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService,
            TableColumnsDispatchConfiguration dispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // The check uses the local name only. Start and end tags are treated alike here.
            if (!entity.LocalNameIs("tableColumns"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The service receives the entity type rather than the entity.
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
