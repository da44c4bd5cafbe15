/*
 * Sends every title entity, start or end, to the active dispatch routes with the title dispatch
 * configuration, after marking the entity as handled in the shared DispatchContext.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

    internal class TitleDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly TitleDispatchConfiguration _dispatchConfiguration;

        public TitleDispatchRoute(DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            TitleDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are not filtered out here, so both the opening and the closing title reach
            // Handle, and the entity type is passed on so the service can tell them apart.
            if (!entity.LocalNameIs("title"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
