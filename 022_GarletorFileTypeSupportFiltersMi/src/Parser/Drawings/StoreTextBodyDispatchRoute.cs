/*
 * Claims txBody elements. It marks each one as handled in the shared DispatchContext, then passes
 * the entity type and StoreTextBodyDispatchConfiguration to ActiveDispatchRoutesService.Process.
 * TextBodyDispatchRoute matches the same name, so which of the two acts depends on which route set
 * is registered or active.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class StoreTextBodyDispatchRoute : IRoute<Entity>
    {
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly StoreTextBodyDispatchConfiguration _storeTextBodyDispatchConfiguration;

        public StoreTextBodyDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, StoreTextBodyDispatchConfiguration storeTextBodyDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _storeTextBodyDispatchConfiguration = storeTextBodyDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the local name is tested. txBody start and end tags both qualify, with no
            // equation check.
            if (!entity.LocalNameIs("txBody"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The handled mark is set before Process, so it stays set even if Process throws.
            _dispatchContext.SetEntityHandled();

            _activeDispatchRoutesService.Process(entity.EntityType, _storeTextBodyDispatchConfiguration);
        }
    }
}
