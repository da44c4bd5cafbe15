/*
 * Writes relationship files for slide-layout parts as one archive-part step. Execute takes the
 * relative paths held in the shared slide-layouts context and calls the illustration relationship
 * writer service once per path, so the paths must be collected before this writer runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideLayouts
{
    internal class SlideLayoutRelationshipWriter : IArchivePartWriter
    {
        private readonly SlideLayoutsWriterContext _slideLayoutsWriterContext;
        private readonly IllustrationRelationshipWriterService _relationshipWriterService;

        public SlideLayoutRelationshipWriter(SlideLayoutsWriterContext slideLayoutsWriterContext, IllustrationRelationshipWriterService relationshipWriterService)
        {
            _slideLayoutsWriterContext = slideLayoutsWriterContext;
            _relationshipWriterService = relationshipWriterService;
        }

        public void Execute()
        {
            // An empty path list writes nothing. Each entry, duplicates included, produces its own
            // call to the service.
            foreach (string illustrationRelativePath in GetIllustrationFilesRelativePaths())
            {
                _relationshipWriterService.WriteTargetRelationshipFile(illustrationRelativePath);
            }
        }

        /// <summary>
        /// Returns the context's live list, not a copy, so any path added before Execute iterates
        /// is included.
        /// </summary>
        private IEnumerable<string> GetIllustrationFilesRelativePaths()
        {
            return _slideLayoutsWriterContext.RelativeSlideLayoutPaths;
        }
    }
}
