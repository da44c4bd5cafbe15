/*
 * Parses one diagram data model part. If the file exists, it streams the file through
 * DispatchingParserService with the data model dispatcher configuration, whose routes fill
 * DiagramContext, and then reports progress for that file.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
    internal class DiagramParser
    {
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly DataModelDispatcherConfiguration _dispatcherConfiguration;
        private readonly ProgressTracker _progressTracker;

        public DiagramParser(IFileService fileService, DispatchingParserService dispatchingParserService, DataModelDispatcherConfiguration dispatcherConfiguration, ProgressTracker progressTracker)
        {
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _dispatcherConfiguration = dispatcherConfiguration;
            _progressTracker = progressTracker;
        }

        public void Parse(string diagramDataModelFilePath)
        {
            var diagramFileInfo = _fileService.GetFileInfo(diagramDataModelFilePath);
            // A missing file is skipped quietly, with no parsing and no progress report.
            if (!diagramFileInfo.Exists)
                return;

            // Opening is deferred: the dispatching service gets a factory, and each time it calls
            // the factory, the file service opens a new stream.
            Stream Open() => _fileService.Open(diagramDataModelFilePath);
            _dispatchingParserService.Process(Open, _dispatcherConfiguration);

            _progressTracker.ReportProgressForCurrentFile(diagramDataModelFilePath);
        }
    }
}
