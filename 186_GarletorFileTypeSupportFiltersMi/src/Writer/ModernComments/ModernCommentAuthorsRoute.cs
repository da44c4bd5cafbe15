/*
 * Reads each opening author element of the authors part, records it in the shared comment writer
 * context, and checks whether it belongs to the Studio author. The name goes through the text
 * conversion service before it is compared with the Studio author's name. On a match, the Studio
 * author takes over the element's id, so every comment holding that same Studio author object
 * points at the existing entry. The element is then copied out unchanged and marked handled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Parser = Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
    internal class ModernCommentAuthorsRoute : IRoute<MarkupReader.Entity>
    {
        private readonly ModernCommentsWriterContext _commentsWriterContext;
        private readonly DispatchContext _dispatchContext;
        private readonly PptxTextConversionService _pptxTextConversionService;

        public ModernCommentAuthorsRoute(ModernCommentsWriterContext commentsWriterContext, DispatchContext dispatchContext, PptxTextConversionService pptxTextConversionService)
        {
            _commentsWriterContext = commentsWriterContext;
            _dispatchContext = dispatchContext;
            _pptxTextConversionService = pptxTextConversionService;
        }

        public bool CanHandle(MarkupReader.Entity entity)
        {
            if (!entity.LocalNameIs("author"))
            {
                return false;
            }

            // End tags are left to other routes, and only opening tags create author records.
            if (entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(MarkupReader.Entity entity)
        {
            Parser.ModernComments.Author author = CreateAuthorFromEntity(entity);
            // Every existing author is added, not only the matching one, so the list route's name
            // check can see all of them.
            _commentsWriterContext.AddCommentAuthor(author);
            UpdateCommentAuthorEntity(entity, author);
        }

        private Parser.ModernComments.Author CreateAuthorFromEntity(MarkupReader.Entity entity)
        {
            return new Parser.ModernComments.Author()
            {
                Id = GetAuthorId(entity),
                Name = GetAuthorName(entity),
                Initials = GetAuthorInitials(entity)
            };
        }

        private static string GetAuthorId(MarkupReader.Entity entity)
        {
            return entity.GetAttributeValue("id");
        }

        private string GetAuthorName(MarkupReader.Entity entity)
        {
            return _pptxTextConversionService.ConvertForward(entity.GetAttributeValue("name"));
        }

        private static string GetAuthorInitials(MarkupReader.Entity entity)
        {
            return entity.GetAttributeValue("initials");
        }

        private void UpdateCommentAuthorEntity(MarkupReader.Entity entity, Parser.ModernComments.Author author)
        {
            // Example: with a Studio author named "Ann" and an element whose name is "Ann" and
            // whose id is "{A1}", the Studio author's id becomes "{A1}". For any other name the
            // method returns and leaves the entity to the other routes.
            if (_commentsWriterContext.StudioAuthor.Name != author.Name)
            {
                return;
            }

            _commentsWriterContext.StudioAuthor.Id = author.Id;
            _commentsWriterContext.MarkupWriter.Write(entity.ToString());
            _dispatchContext.SetEntityHandled();
        }
    }
}
