/*
 * Matches an element whose local name is replyLst and has the active dispatch service process it
 * with the reply-list configuration, so the reply, nested reply list and text body elements inside
 * it reach their routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentReplyListDispatchRoute: IRoute<Entity>
    {
        /// <summary>
        /// This configuration also lists this route, so a replyLst nested inside another one is
        /// handled by the same set of routes again.
        /// </summary>
        private readonly ModernCommentReplyListDispatchConfiguration _dispatchConfiguration;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public ModernCommentReplyListDispatchRoute(ModernCommentReplyListDispatchConfiguration dispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _dispatchConfiguration = dispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("replyLst");
        }

        public void Handle(Entity entity)
        {
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
