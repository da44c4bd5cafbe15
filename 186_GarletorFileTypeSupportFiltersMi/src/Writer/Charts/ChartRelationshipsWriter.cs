/*
 * Writes one relationship file per chart path held in ChartsWriterContext, using
 * IllustrationRelationshipWriterService. Unlike ChartsWriter, Execute doesn't check
 * FoundChartParagraphUnits, so it covers every listed path. An empty list writes nothing.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts
{
    internal class ChartRelationshipsWriter : IArchivePartWriter
    {
        private readonly ChartsWriterContext _chartsWriterContext;
        private readonly IllustrationRelationshipWriterService _relationshipWriterService;

        public ChartRelationshipsWriter(ChartsWriterContext chartsWriterContext, IllustrationRelationshipWriterService relationshipWriterService)
        {
            _relationshipWriterService = relationshipWriterService;
            _chartsWriterContext = chartsWriterContext;
        }

        public void Execute()
        {
            foreach (var chartFilePath in GetIllustrationFilesRelativePaths())
            {
                _relationshipWriterService.WriteTargetRelationshipFile(chartFilePath);
            }
        }

        /// <summary>
        /// Returns the context's own list rather than a copy, so whatever paths it holds when
        /// Execute runs are the ones used.
        /// </summary>
        private IEnumerable<string> GetIllustrationFilesRelativePaths()
        {
            return _chartsWriterContext.ChartsFileRelativePaths;
        }
    }
}
