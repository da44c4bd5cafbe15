/*
 * Tracks which reply the comment part reader is inside. An opening reply tag sets the context's
 * current reply from its id and author id, and the closing tag clears it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Parser = Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
    internal class ModernCommentReplyRoute : IRoute<MarkupReader.Entity>
    {
        private readonly ModernCommentsWriterContext _commentsWriterContext;

        public ModernCommentReplyRoute(ModernCommentsWriterContext commentsWriterContext)
        {
            _commentsWriterContext = commentsWriterContext;
        }

        public bool CanHandle(MarkupReader.Entity entity)
        {
            // Both opening and closing reply tags match, and Handle tells them apart.
            return entity.LocalNameIs("reply");
        }

        public void Handle(MarkupReader.Entity entity)
        {
            if (entity.IsStartTag())
            {
                // Only the author's id is filled in, and name and initials stay unset on this
                // author object.
                _commentsWriterContext.CurrentReply = new Parser.ModernComments.Comment()
                {
                    Id = GetCommentId(entity),
                    Author = new Parser.ModernComments.Author()
                    {
                        Id = GetAuthorId(entity)
                    }
                };
            }
            else if (entity.IsEndTag())
            {
                // Clearing it means CurrentReply reads null once the reply ends. An entity that is
                // neither a start nor an end tag leaves it unchanged.
                _commentsWriterContext.CurrentReply = null;
            }
        }

        private string GetAuthorId(MarkupReader.Entity entity)
        {
            return  entity.GetAttributeValue("authorId");
        }
        private string GetCommentId(MarkupReader.Entity entity)
        {
            return entity.GetAttributeValue("id");
        }
    }
}
