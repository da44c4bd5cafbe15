/*
 * Recognises a to element by local name, whether it is a start or end tag, and marks it handled.
 * ActiveDispatchRoutesService then processes the entity type with AnchorEndDispatchConfiguration,
 * whose routes read the column and row text that sets the drawing's bottom-right corner.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class AnchorEndDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly AnchorEndDispatchConfiguration _configuration;
        private readonly DispatchContext _dispatchContext;

        public AnchorEndDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService,
            AnchorEndDispatchConfiguration configuration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _configuration = configuration;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("to"))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // AnchorEndDispatchConfiguration lists this route as well, so the closing to tag is
            // also matched here and processed with the same configuration.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _configuration);
        }
    }
}
