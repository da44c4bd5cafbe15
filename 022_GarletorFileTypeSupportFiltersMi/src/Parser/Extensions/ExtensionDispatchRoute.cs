/*
 * Claims any element whose local name is "ext" and marks it handled in the shared DispatchContext.
 * It then has ActiveDispatchRoutesService process that element's type with the routes from
 * ExtensionDispatchConfiguration, so the element is dispatched against the extension route set.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Extensions
{
    internal class ExtensionDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly ExtensionDispatchConfiguration _dispatchConfiguration;

        public ExtensionDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, ExtensionDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the local name is tested, so no namespace or attribute affects the match.
            if (!entity.LocalNameIs("ext"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The element is flagged as handled before the extension routes are applied.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
