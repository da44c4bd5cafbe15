/*
 * Parses a chart part that a c:chart element names through its r:id, at most once per relationship
 * target. The target comes from the relationship context, is resolved against the unpacked
 * package's word folder, and is dropped when IsInsideFolder rejects it or the file is missing.
 * Each chart gets a fresh dispatcher set up by ChartDispatcherConfiguration from the container. It
 * is parsed with the nesting states pushed and the relationship file switched to the chart's own,
 * and both are restored in a finally block so the outer document resumes where it was.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML
{
    /// <summary>
    /// Reads the chart part a c:chart element names (by relationship id) once per part: it is
    /// parsed by a dispatcher of its own that puts the chart space routes ahead of the Word routes,
    /// with the chart's relationships (to its embedded workbook) in the "_rels" folder beside it.
    /// </summary>
    internal class ChartFileProcessorService
    {
        private readonly ChartsParserContext _chartsParserContext;
        private readonly SharedContext _sharedContext;
        private readonly RelationshipParserContext _relationshipParserContext;
        private readonly RelationshipFilesProcessorService _relationshipFilesProcessorService;
        private readonly IFileService _fileService;
        private readonly NestingContextsService _nestingContextsService;
        private readonly Container _container;

        public ChartFileProcessorService(ChartsParserContext chartsParserContext, SharedContext sharedContext,
            RelationshipParserContext relationshipParserContext, RelationshipFilesProcessorService relationshipFilesProcessorService,
            IFileService fileService, NestingContextsService nestingContextsService, Container container)
        {
            _chartsParserContext = chartsParserContext;
            _sharedContext = sharedContext;
            _relationshipParserContext = relationshipParserContext;
            _relationshipFilesProcessorService = relationshipFilesProcessorService;
            _fileService = fileService;
            _nestingContextsService = nestingContextsService;
            _container = container;
        }

        public virtual void Process(Entity chartEntity)
        {
            var relationshipId = chartEntity.GetAttributeValue("r:id");
            if (string.IsNullOrEmpty(relationshipId))
            {
                return;
            }

            // GetRelationship may yield null for an unknown id; the null-conditional then gives a
            // null target, which the next check turns into an early return.
            var chartFileRelativePath = _relationshipParserContext.GetRelationship(relationshipId)?.Target;
            // Processed parts are keyed by the relative target text, so two ids with the same
            // target string parse it once.
            if (string.IsNullOrWhiteSpace(chartFileRelativePath) || _chartsParserContext.ProcessedChartFiles.Contains(chartFileRelativePath))
            {
                return;
            }

            // For an unpacked path "C:\pkg" and target "charts/chart1.xml" this gives
            // "C:\pkg\word\charts\chart1.xml"; GetFullPath also folds any ".." segments before the
            // folder check.
            var chartFilePath = Path.GetFullPath(Path.Combine(_sharedContext.ExtractedArchivePath, "word", chartFileRelativePath));
            if (!ThemeFileProcessorService.IsInsideFolder(_sharedContext.ExtractedArchivePath, chartFilePath) || !_fileService.FileExists(chartFilePath))
            {
                return;
            }

            // The target is marked before parsing, so a chart whose parse throws is not tried
            // again on a later reference.
            _chartsParserContext.ProcessedChartFiles.Add(chartFileRelativePath);
            _chartsParserContext.ChartFileRelativePath = chartFileRelativePath;

            // For "charts/chart1.xml" this yields "charts\_rels\chart1.xml.rels"; a target without
            // a folder gives "_rels\chart1.xml.rels", because GetDirectoryName returns an empty
            // string.
            var chartRelationshipFile = Path.Combine(Path.GetDirectoryName(chartFileRelativePath.Replace('/', '\\')) ?? string.Empty,
                "_rels", Path.GetFileName(chartFileRelativePath) + ".rels").Replace('/', '\\');

            var chartDispatcher = new Dispatcher();
            new ChartDispatcherConfiguration(_container).Configure(chartDispatcher);

            var chartParser = new DocumentParser();
            using (var fileStream = _fileService.Open(chartFilePath))
            {
                // Pushed before the parser starts and popped in the finally below, so states
                // opened by the chart's markup do not carry into the surrounding document.
                _nestingContextsService.PushStates();
                chartParser.Initialize(fileStream, chartDispatcher, _relationshipParserContext);
                chartParser.SetRelationshipFileProcessorToCurrentDocument(chartRelationshipFile);
                try
                {
                    chartParser.Parse();
                }
                finally
                {
                    chartParser.ResetRelationshipFileProcessorToPreviousDocument();
                    _nestingContextsService.PopStates();
                }
            }
        }
    }
}
