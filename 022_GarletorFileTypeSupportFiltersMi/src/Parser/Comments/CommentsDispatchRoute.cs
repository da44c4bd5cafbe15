/*
 * Claims the comments root element. It marks the entity as handled in the dispatch context and
 * passes the element's entity type to ActiveDispatchRoutesService together with the comment-level
 * route configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    internal class CommentsDispatchRoute : IRoute<Entity>
    {

        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly CommentsDispatchConfiguration _commentsDispatchConfiguration;

        public CommentsDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, CommentsDispatchConfiguration commentsDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _commentsDispatchConfiguration = commentsDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Matches on local name only, so any namespace prefix is ignored and both the start
            // and end tags are accepted.
            if (!entity.LocalNameIs("comments"))
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            // The entity is flagged as handled before the comment routes are processed.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _commentsDispatchConfiguration);
        }
    }
}
