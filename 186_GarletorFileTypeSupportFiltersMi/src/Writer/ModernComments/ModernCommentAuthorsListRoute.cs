/*
 * Adds the Studio author to the comment authors list when that list closes, unless an author with
 * the same name was already recorded while the existing author elements were read. It writes the
 * new author element through the shared markup writer and records the author in the shared
 * context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
    internal class ModernCommentAuthorsListRoute : IRoute<MarkupReader.Entity>
    {
        private readonly ModernCommentsWriterContext _commentsWriterContext;

        public ModernCommentAuthorsListRoute(ModernCommentsWriterContext commentsWriterContext)
        {
            _commentsWriterContext = commentsWriterContext;
        }

        /// <summary>
        /// Only the closing authorLst tag matches, so the new author is handled after every
        /// existing author element has gone through ModernCommentAuthorsRoute.
        /// </summary>
        public bool CanHandle(MarkupReader.Entity entity)
        {
            if (!entity.LocalNameIs("authorLst"))
            {
                return false;
            }

            if (!entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(MarkupReader.Entity entity)
        {
            WriteCommentAuthorEntity();
        }

        private void WriteCommentAuthorEntity()
        {
            var studioAuthor = _commentsWriterContext.StudioAuthor;
            // Authors are matched by name, and a match means no second author element is written.
            if (_commentsWriterContext.ExistCommentAuthor(studioAuthor.Name))
            {
                return;
            }

            // The author is recorded first, so a later check for the same name returns early.
            _commentsWriterContext.AddCommentAuthor(studioAuthor);
            // The name fills both the name and userId attributes, and providerId is always "None".
            // The processor has already escaped '&', '<' and '>' in the name and initials; their
            // quotes are escaped here, as the values go into attributes.
            string authorEntity = string.Format("<p188:author id=\"{0}\" name=\"{1}\" initials=\"{2}\" userId=\"{1}\" providerId=\"None\"/>", studioAuthor.Id, studioAuthor.Name.Replace("\"", "&quot;"), studioAuthor.Initials.Replace("\"", "&quot;"));
            _commentsWriterContext.MarkupWriter.Write(authorEntity);
        }
    }
}
