/*
 * Recognises a from element by local name, whether it is a start or end tag. It marks the element
 * handled on DispatchContext and has ActiveDispatchRoutesService process it with
 * AnchorStartDispatchConfiguration. The routes there read the col and row text that sets the
 * top-left corner in DrawingContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class AnchorStartDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly AnchorStartDispatchConfiguration _anchorStartDispatchConfiguration;

        public AnchorStartDispatchRoute(DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            AnchorStartDispatchConfiguration anchorStartDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _anchorStartDispatchConfiguration = anchorStartDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("from"))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // Handled is set first, then the nested configuration is processed.
            // AnchorStartDispatchConfiguration also lists this route, so the closing from tag
            // comes back through here.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _anchorStartDispatchConfiguration);
        }
    }
}
