/*
 * Sends every paragraph unit whose default context has comment file name metadata into the comment
 * writer context, which collects them. Units without that key are left to other routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments
{
    internal class CommentParagraphUnitRoute: IRoute<ParagraphUnitFound>
    {
        private readonly CommentWriterContext _writerContext;

        public CommentParagraphUnitRoute(CommentWriterContext writerContext)
        {
            _writerContext = writerContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            // Only the key's presence is checked; its value is not read here.
            if (!paragraphUnit.DefaultContextContainsMetadata(CommentsConstants.CommentFileNameMetaKey))
            {
                return false;
            }
            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            // The whole paragraph unit is handed over unchanged, and this route keeps no state of
            // its own.
            _writerContext.Add(paragraphUnitFound.ParagraphUnit);
        }
    }
}
