/*
 * Hands control to the handout master shape routes when an sp element is reached. It passes the
 * entity's type and HandoutMasterShapeDispatchConfiguration to
 * ActiveDispatchRoutesService.Process.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster
{
    /// <summary>
    /// Dispatch the contents of a handout master shape.
    /// </summary>
    internal class HandoutMasterShapeDispatchRoute : IRoute<Entity>
    {
        private readonly HandoutMasterShapeDispatchConfiguration _dispatchConfiguration;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public HandoutMasterShapeDispatchRoute(HandoutMasterShapeDispatchConfiguration dispatchConfiguration,
            ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _dispatchConfiguration = dispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        public bool CanHandle(Entity entity)
        {
            // Only sp qualifies. HandoutMasterShapeRoute opens and closes cxnSp connector shapes,
            // but they are not dispatched here.
            if (!entity.LocalNameIs("sp")) return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            // No start or end tag check is made, so every sp entity that reaches this route is
            // passed on.
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
