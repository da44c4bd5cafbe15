/*
 * Writes a relationship file in the target archive for each diagram data file path held in the
 * shared DiagramWriterContext. The list itself is passed through unchanged, and
 * IllustrationRelationshipWriterService does the work for each path.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Diagrams
{
    internal class DiagramRelationshipsWriter : IArchivePartWriter
    {
        private readonly DiagramWriterContext _diagramWriterContext;
        private readonly IllustrationRelationshipWriterService _relationshipWriterService;

        public DiagramRelationshipsWriter(DiagramWriterContext diagramWriterContext, IllustrationRelationshipWriterService relationshipWriterService)
        {
            _relationshipWriterService = relationshipWriterService;
            _diagramWriterContext = diagramWriterContext;
        }

        public void Execute()
        {
            // Paths are processed in list order. An empty list writes nothing, and a path listed
            // twice is written twice.
            foreach (var illustrationFileRelativePath in GetIllustrationFilesRelativePaths())
            {
                _relationshipWriterService.WriteTargetRelationshipFile(illustrationFileRelativePath);
            }
        }

        private IEnumerable<string> GetIllustrationFilesRelativePaths()
        {
            return _diagramWriterContext.DataFileRelativePaths;
        }
    }
}
