/*
 * Enters group mode when a grpSp entity arrives, start or end tag alike, since only the local name
 * is checked. It marks the entity as handled in the shared DispatchContext, then has
 * ActiveDispatchRoutesService process that entity's type with GroupDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// Handles the grpSp element.
    /// </summary>
    internal class GroupDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly GroupDispatchConfiguration _groupDispatchConfiguration;

        public GroupDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, 
            GroupDispatchConfiguration groupDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _groupDispatchConfiguration = groupDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("grpSp"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // This call comes before Process, so the handled mark is set before the group
            // configuration is applied.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _groupDispatchConfiguration);
        }
    }
}
