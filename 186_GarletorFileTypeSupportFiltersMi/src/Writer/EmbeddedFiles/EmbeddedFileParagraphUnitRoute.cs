/*
 * Records the relative path of each embedded file met during writing. Structure paragraph units
 * that carry EmbeddedFileRelativePath metadata in their default context have that value appended
 * to the shared EmbeddedFilesWriterContext, where the last recorded path later keys the next
 * stored content stream.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.EmbeddedFiles
{
    internal class EmbeddedFileParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly EmbeddedFilesWriterContext _embeddedFilesWriterContext;

        public EmbeddedFileParagraphUnitRoute(EmbeddedFilesWriterContext embeddedFilesWriterContext)
        {
            _embeddedFilesWriterContext = embeddedFilesWriterContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            // Both conditions must hold: a structure unit without the metadata key is declined,
            // and so is a non-structure unit that has it.
            if (!paragraphUnit.IsStructure || 
                 !paragraphUnit.DefaultContextContainsMetadata("EmbeddedFileRelativePath"))
            {
                return false;
            }
            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            var relativePath = paragraphUnit.GetDefaultContextMetadata("EmbeddedFileRelativePath");
            // The path is appended, not deduplicated, so a path seen twice is listed twice. Order
            // matters because StoreEmbeddedContentStream reads only the last entry.
            _embeddedFilesWriterContext.EmbeddedFileRelativePaths.Add(relativePath);
        }
    }
}
