/*
 * Enters group-properties mode when a grpSpPr entity arrives, start or end tag alike. It marks the
 * entity as handled in DispatchContext and has ActiveDispatchRoutesService process its type with
 * GroupPropertiesDispatchConfiguration, whose routes read the offset and extent inside the
 * element.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// Handles the grpSpPr element.
    /// </summary>
    internal class GroupPropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly GroupPropertiesDispatchConfiguration _groupPropertiesDispatchConfiguration;

        public GroupPropertiesDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService,
            GroupPropertiesDispatchConfiguration groupPropertiesDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _groupPropertiesDispatchConfiguration = groupPropertiesDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("grpSpPr"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The entity is marked before the configuration switch, in the same order as
            // GroupDispatchRoute.
            _dispatchContext.SetEntityHandled();
            // The configuration includes this route again, so a grpSpPr met while those routes are
            // active is dispatched the same way.
            _activeDispatchRoutesService.Process(entity.EntityType, _groupPropertiesDispatchConfiguration);
        }
    }
}
