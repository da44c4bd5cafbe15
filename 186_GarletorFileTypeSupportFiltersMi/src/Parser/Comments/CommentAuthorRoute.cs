/*
 * Turns each cmAuthor start tag into an Author and adds it to the shared CommentsContext. Only Id
 * and Name are filled. The id attribute is parsed as an integer, and the name attribute goes
 * through the PPTX text conversion service. Initials and the index and colour fields keep their
 * default values.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
    internal class CommentAuthorRoute : IRoute<Entity>
    {
        private readonly CommentsContext _commentsContext;
        private readonly PptxTextConversionService _pptxTextConversionService;

        public CommentAuthorRoute(
            CommentsContext commentsContext,
            PptxTextConversionService pptxTextConversionService)
        {
            _commentsContext = commentsContext;
            _pptxTextConversionService = pptxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are rejected, so an element with a separate closing tag yields one Author
            // rather than two.
            if (!entity.LocalNameIs("cmAuthor")
                || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Each handled tag adds a new Author. Duplicate ids are passed on unchanged, and how
            // they are treated is up to CommentsContext.
            _commentsContext.AddCommentAuthor(CreateAuthor(entity));
        }

        private Author CreateAuthor(Entity entity)
        {
            var author = new Author();
            SetAuthorId(entity, author);
            SetAuthorName(entity, author);

            return author;
        }

        private static void SetAuthorId(Entity entity, Author author)
        {
            var idString = entity.GetAttributeValue("id");
            // Invariant culture with NumberStyles.Integer accepts an optional sign and surrounding
            // whitespace, so "3" gives 3 and " -2 " gives -2. A null string throws
            // ArgumentNullException, non-numeric text throws FormatException, and values beyond
            // the int range throw OverflowException.
            author.Id = int.Parse(idString, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        private void SetAuthorName(Entity entity, Author author)
        {
            var authorName = entity.GetAttributeValue("name");
            // The stored name is the converted text, not the raw attribute value.
            author.Name    = _pptxTextConversionService.ConvertForward(authorName);
        }
    }
}
