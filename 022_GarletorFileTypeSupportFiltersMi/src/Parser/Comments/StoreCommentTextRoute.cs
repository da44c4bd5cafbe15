/*
 * Route for text elements in comments that stores only their start tags in the comments context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    internal class StoreCommentTextRoute: IRoute<Entity>
    {
        private readonly CommentsContext _commentsContext;

        public StoreCommentTextRoute(CommentsContext commentsContext)
        {
            _commentsContext = commentsContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the local name is tested, so both start and end tags of text are accepted.
            if (!entity.LocalNameIs("text"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // End tags pass CanHandle but are ignored here, so each text element is stored once.
            if (entity.IsStartTag())
            {
                _commentsContext.StoreEntity(entity);
            }
        }
    }
}
