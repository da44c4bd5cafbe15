/*
 * Recognises an AlternateContent element by its local name and hands its processing to
 * AlternateContentDispatchConfiguration through ActiveDispatchRoutesService. CanHandle does not
 * check the tag kind, so start and end tags both reach Handle. Each call passes the entity's type
 * along with the configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class AlternateContentDispatchRoute : IRoute<Entity>
    {
        private const string AlternateContentTag = "AlternateContent";
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly AlternateContentDispatchConfiguration _alternateContentDispatchConfiguration;

        public AlternateContentDispatchRoute(DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            AlternateContentDispatchConfiguration alternateContentDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _alternateContentDispatchConfiguration = alternateContentDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs(AlternateContentTag))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // The entity is marked handled on the shared DispatchContext before the nested
            // configuration is processed. Only the entity's EntityType and the configuration are
            // passed on, not the entity itself.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _alternateContentDispatchConfiguration);
        }
    }
}
