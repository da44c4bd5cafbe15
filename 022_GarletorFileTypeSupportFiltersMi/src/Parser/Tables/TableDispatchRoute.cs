/*
 * Claims a table element and hands dispatching of its content to ActiveDispatchRoutesService,
 * along with the table route configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
    internal class TableDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        /// <summary>
        /// The same configuration is passed on every Handle call; its route list is built on first
        /// use and reused after that.
        /// </summary>
        private readonly TableDispatchConfiguration _dispatchConfiguration;

        public TableDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService,
            TableDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the local name is checked, so both start and end table tags are accepted.
            if (!entity.LocalNameIs("table"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The entity is marked handled in the shared DispatchContext before the table routes
            // are activated for its entity type.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
