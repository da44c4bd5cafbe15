/*
 * Writes the presentation part's relationship file through PresentationRelationshipWriterService.
 * Execute walks a list of relative paths and writes one target relationship file for each path.
 * The list always holds exactly one entry, the presentation path taken from the PowerPoint writer
 * context.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation
{
    internal class PresentationRelationshipWriter : IArchivePartWriter
    {
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly PresentationRelationshipWriterService _presentationRelationshipWriterService;

        public PresentationRelationshipWriter(PowerPointWriterContext powerPointWriterContext, PresentationRelationshipWriterService presentationRelationshipWriterService)
        {
            _powerPointWriterContext = powerPointWriterContext;
            _presentationRelationshipWriterService = presentationRelationshipWriterService;
        }

        public void Execute()
        {
            foreach (string relativePath in GetIllustrationFilesRelativePaths())
            {
                _presentationRelationshipWriterService.WriteTargetRelationshipFile(relativePath);
            }
        }

        private IEnumerable<string> GetIllustrationFilesRelativePaths()
        {
            // A new list is built on each call, so the path is read from the shared context at the
            // moment Execute runs.
            return new List<string> { _powerPointWriterContext.RelativePresentationPath };
        }
    }
}
