/*
 * Matches tableColumn entities and passes their entity type, together with
 * TableColumnDispatchConfiguration, to ActiveDispatchRoutesService.Process. This route appears
 * both in TableColumnsDispatchConfiguration and in its own configuration's list.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    internal class TableColumnDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly TableColumnDispatchConfiguration _dispatchConfiguration;

        public TableColumnDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService,
            TableColumnDispatchConfiguration dispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the local name is checked here. Unlike TableNamespacesRoute, no start or end
            // tag test is made, so any entity with this name qualifies.
            if (!entity.LocalNameIs("tableColumn"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Only the entity type and the configuration go to the service. The entity itself is
            // not passed on.
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
