using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Tables
{
    /// <summary>
    /// This route handles the stuff inside of a table only.
    /// Further dispatchers/processors/whatever depending on what the route handles.
    /// Notice how this is a child route that is only pickedup when inside the parent "process" context.
    /// </summary>
    internal class TableDispatchRoute : IRoute<Entity>
    {
        // services

        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        // handlers

        private readonly TableDispatchConfiguration _tableDispatchConfiguration;

        #region Constructors

        /// <summary>
        /// Child route for table content: it takes a whole "tbl" element and hands its inner markup
        /// to the routes listed in the table dispatch configuration.
        /// </summary>
        public TableDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService, TableDispatchConfiguration tableDispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _tableDispatchConfiguration = tableDispatchConfiguration;
        }

        #endregion

        #region IRoute<IEntity> Members

        public bool CanHandle(Entity entity)
        {
            // Matches by local name only, so the namespace prefix of the table tag plays no part.
            if (!entity.LocalNameIs("tbl")) return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            // The entity type is passed on so the active dispatch routes service can process the
            // table element with the table configuration in force.
            _activeDispatchRoutesService.Process(entity.EntityType, _tableDispatchConfiguration);
        }

        #endregion
    }
}
