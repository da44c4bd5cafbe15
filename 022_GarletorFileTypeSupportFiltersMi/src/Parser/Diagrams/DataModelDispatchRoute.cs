/*
 * Claims every dataModel entity, whether opening or closing, marks it as handled in the shared
 * dispatch context, and passes its entity type with the injected configuration to
 * ActiveDispatchRoutesService, which decides what further processing runs for it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
    internal class DataModelDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly DataModelDispatchConfiguration _dispatchConfiguration;

        public DataModelDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, DataModelDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // There is no tag-kind check here, unlike DataModelNamespaceRoute, so both the start
            // and the end tag of a dataModel element pass and Handle can run for either.
            if (!entity.LocalNameIs(DiagramConstants.DataModelTag))
                return false;
            
            return true;
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set first, before the active-route service receives the entity
            // type.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
