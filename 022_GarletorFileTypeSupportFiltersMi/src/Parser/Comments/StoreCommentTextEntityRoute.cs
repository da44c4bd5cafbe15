/*
 * Route that accepts every entity, whatever its name or type, and passes it to the comments
 * context for storage.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    internal class StoreCommentTextEntityRoute : IRoute<Entity>
    {
        private readonly CommentsContext _commentsContext;

        public StoreCommentTextEntityRoute(CommentsContext commentsContext)
        {
            _commentsContext = commentsContext;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            // Start tags, end tags, text and whitespace are all stored alike.
            _commentsContext.StoreEntity(entity);
        }
    }
}
