/*
 * Matches a cmLst element and passes its entity type, with the injected comment-list route
 * configuration, to the active dispatch routes service, which applies that configuration's routes.
 * The configuration arrives as an interface, so which routes apply depends on what the container
 * supplies.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
    internal class CommentListDispatchRoute : IRoute<Entity>
    {
        private readonly IDispatchRoutesConfiguration _commentListDispatchConfiguration;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public CommentListDispatchRoute(
            IDispatchRoutesConfiguration commentListDispatchConfiguration,
            ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _commentListDispatchConfiguration = commentListDispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the local name is tested, so both the opening and the closing cmLst tags match
            // and both go to Handle.
            if (!entity.LocalNameIs("cmLst"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _activeDispatchRoutesService.Process(entity.EntityType, _commentListDispatchConfiguration);
        }
    }
}
