/*
 * Turns each author start tag into an Author that holds the element's id and its converted name,
 * and records it in the shared modern comments context. Only Id and Name are read from the
 * element.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentAuthorRoute : IRoute<Entity>
    {
        private readonly ModernCommentsContext _commentsContext;
        private readonly PptxTextConversionService _pptxTextConversionService;

        public ModernCommentAuthorRoute(ModernCommentsContext commentsContext,
            PptxTextConversionService pptxTextConversionService)
        {
            _commentsContext = commentsContext;
            _pptxTextConversionService = pptxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are rejected, so each author element adds exactly one Author instead of
            // two.
            if (!entity.LocalNameIs("author") || entity.IsEndTag())
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            _commentsContext.AddCommentAuthor(CreateAuthor(entity));
        }

        private Author CreateAuthor(Entity entity)
        {
            // UserId, Initials and ProviderId are not read here and stay null.
            return new Author
            {
                Id = entity.GetAttributeValue("id"),
                Name = GetAuthorName(entity)
            };
        }

        private string GetAuthorName(Entity entity)
        {
            string authorName = entity.GetAttributeValue("name");
            // The raw name attribute is passed through ConvertForward, and the converted result,
            // not the raw attribute, is stored as Name.
            return _pptxTextConversionService.ConvertForward(authorName);
        }
    }
}
