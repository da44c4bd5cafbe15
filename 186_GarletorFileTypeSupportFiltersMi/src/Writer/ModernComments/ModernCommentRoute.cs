/*
 * Records the comment element being read as the context's current comment, built from the cm tag's
 * id and authorId attributes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Parser = Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
    internal class ModernCommentRoute : IRoute<MarkupReader.Entity>
    {
        private readonly ModernCommentsWriterContext _commentsWriterContext;

        public ModernCommentRoute(ModernCommentsWriterContext commentsWriterContext)
        {
            _commentsWriterContext = commentsWriterContext;
        }

        public bool CanHandle(MarkupReader.Entity entity)
        {
            // Only opening cm tags match. Unlike the reply route, this route never clears
            // CurrentComment, so it holds the last comment until the next opening cm tag replaces
            // it.
            return entity.LocalNameIs("cm") && entity.IsStartTag();
        }

        public void Handle(MarkupReader.Entity entity)
        {
            // The author object holds only the id, and name and initials are not read from the
            // tag.
            _commentsWriterContext.CurrentComment = new Parser.ModernComments.Comment()
            {
                Id = GetCommentId(entity),
                Author = new Parser.ModernComments.Author()
                {
                    Id = GetAuthorId(entity)
                }
            };
        }

        private string GetAuthorId(MarkupReader.Entity entity)
        {
            return entity.GetAttributeValue("authorId");
        }
        private string GetCommentId(MarkupReader.Entity entity)
        {
            return entity.GetAttributeValue("id");
        }
    }
}
