/*
 * Matches a cmAuthorLst element and passes its entity type, with the injected route configuration,
 * to the active dispatch routes service, which applies that configuration's routes. The
 * configuration arrives as an interface, so the routes used depend on what the container injects.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
    internal class CommentAuthorListDispatchRoute : IRoute<Entity>
    {
        private readonly IDispatchRoutesConfiguration _commentAuthorListDispatchConfiguration;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public CommentAuthorListDispatchRoute(
            IDispatchRoutesConfiguration commentAuthorListDispatchConfiguration,
            ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _commentAuthorListDispatchConfiguration = commentAuthorListDispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        /// <summary>
        /// Virtual, so a subclass can change which entities match.
        /// </summary>
        public virtual bool CanHandle(Entity entity)
        {
            // Only the local name is tested and there is no end-tag check, unlike
            // CommentAuthorRoute, so both the opening and the closing cmAuthorLst tags reach
            // Handle.
            if (!entity.LocalNameIs("cmAuthorLst"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _activeDispatchRoutesService.Process(entity.EntityType, _commentAuthorListDispatchConfiguration);
        }
    }
}
