/*
 * Shared base for the cm and reply routes: builds a Comment from the element's id, authorId and
 * created attributes. Content is not set here; the text routes fill it in later through the
 * context's SetCommentContent while the element's children are read.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal abstract class ModernCommentRouteBase : IRoute<Entity>
    {
        private readonly ModernCommentsContext _commentsContext;
        private readonly PowerPointParserContext _pptxParserContext;

        protected ModernCommentRouteBase(ModernCommentsContext commentsContext,
            PowerPointParserContext pptxParserContext)
        {
            _commentsContext = commentsContext;
            _pptxParserContext = pptxParserContext;
        }

        public abstract bool CanHandle(Entity message);
        public abstract void Handle(Entity message);

        protected Comment CreateNewComment(Entity entity)
        {
            return new Comment
            {
                Id = GetCommentId(entity),
                Author = GetAuthor(entity),
                Created = GetCommentCreatedDate(entity)
            };
        }

        private DateTime GetCommentCreatedDate(Entity entity)
        {
            var createdDate = entity.GetAttributeValue("created");
            // Parsed with the invariant culture, so the result does not depend on the machine's
            // regional settings; a value that cannot be parsed throws a FormatException.
            return DateTime.Parse(createdDate, CultureInfo.InvariantCulture);
        }

        private Author GetAuthor(Entity entity)
        {
            var authorId = entity.GetAttributeValue("authorId");
            // When comments are extracted, only the author id is needed for the unit metadata, so
            // the author list is not consulted.
            if (_pptxParserContext.Settings.CommonSettings.ExtractComments)
            {
                return new Author {Id = authorId};
            }

            // Returns null when no parsed author has this id; GetStudioComment copes with that by
            // using a null author name.
            return _commentsContext.GetAuthorById(authorId);
        }

        private string GetCommentId(Entity entity)
        {
            return entity.GetAttributeValue("id");
        }
    }
}
