/*
 * Claims a pivotTableDefinition element that is not nested inside an ext element and marks it
 * handled in the shared DispatchContext. It then hands the entity type to the active-route service
 * together with the route set from PivotTableDefinitionDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
    internal class PivotTableDefinitionDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly PivotTableDefinitionDispatchConfiguration _dispatchConfiguration;

        public PivotTableDefinitionDispatchRoute(DispatchContext dispatchContext,
            EntityScopeContext entityScopeContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            PivotTableDefinitionDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _entityScopeContext = entityScopeContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        /// <summary>
        /// No IsEndTag check is made here, so both the start tag and the end tag of the element
        /// pass.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("pivotTableDefinition"))
            {
                return false;
            }

            // A pivotTableDefinition found under an ext element is rejected, so extension content
            // with the same local name is not dispatched through this configuration.
            if (_entityScopeContext.HasParents(entity, "ext"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Marking the entity handled happens before processing starts.
            _dispatchContext.SetEntityHandled();

            // Passes this entity's type with the pivot-table-definition configuration, whose
            // cached routes are then used for processing.
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
