/*
 * Claims elements whose local name is "extLst" and marks them handled in the shared
 * DispatchContext. It then has ActiveDispatchRoutesService process the element's type with
 * ExtensionListDispatchConfiguration. Those routes send each ext to ExtensionDispatchRoute and any
 * nested extLst back here.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Extensions
{
    internal class ExtensionListDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly ExtensionListDispatchConfiguration _dispatchConfiguration;

        public ExtensionListDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, ExtensionListDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Matching is by local name alone, with no namespace test.
            if (!entity.LocalNameIs("extLst"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Flagging comes first, so the element counts as handled before the list routes run.
            // ExtensionDispatchRoute takes the same two steps with its own configuration.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
