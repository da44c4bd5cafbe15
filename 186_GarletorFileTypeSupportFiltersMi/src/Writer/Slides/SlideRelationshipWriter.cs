/*
 * Writes a relationship file for each slide listed in the presentation context, passing the target
 * of each slide relationship to the illustration relationship writer service as the path.
 * SlideRelationships is read when Execute runs, so that collection must be complete before this
 * archive part writer runs.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Slides
{
    internal class SlideRelationshipWriter : IArchivePartWriter
    {
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly IllustrationRelationshipWriterService _relationshipWriterService;

        public SlideRelationshipWriter(PowerPointWriterContext powerPointWriterContext,
            IllustrationRelationshipWriterService relationshipWriterService)
        {
            _powerPointWriterContext = powerPointWriterContext;
            _relationshipWriterService = relationshipWriterService;
        }

        public void Execute()
        {
            foreach (var illustrationFileRelativePath in GetIllustrationFilesRelativePaths())
            {
                _relationshipWriterService.WriteTargetRelationshipFile(illustrationFileRelativePath);
            }
        }

        private IEnumerable<string> GetIllustrationFilesRelativePaths()
        {
            // This is a lazy projection: targets are read during iteration, giving one call per
            // relationship, with duplicates included.
            return _powerPointWriterContext.SlideRelationships.Select(r => r.Target);
        }
    }
}
