/*
 * Collects, into the shared threaded comment writer context, every paragraph unit whose default
 * context carries the threaded comment file-name metadata key. Units without that key are declined
 * and are left for other routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ThreadedComments
{
    internal class ThreadedCommentParagraphUnitRoute : IRoute<ParagraphUnitFound> 
    {
        private readonly ThreadedCommentWriterContext _writerContext;

        public ThreadedCommentParagraphUnitRoute(ThreadedCommentWriterContext writerContext)
        {
            _writerContext = writerContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            // The presence of the metadata key alone decides the match; its value is not checked
            // here.
            if (!paragraphUnit.DefaultContextContainsMetadata(ThreadedCommentsConstants.ThreadedCommentFileNameMetaKey))
            {
                return false;
            }
            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            // Each accepted unit is appended to the context, where the threaded comments writer
            // can pick it up later.
            _writerContext.Add(paragraphUnitFound.ParagraphUnit);
        }
    }
}
