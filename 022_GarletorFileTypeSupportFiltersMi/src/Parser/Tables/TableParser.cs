/*
 * Parses one table part file. If the file exists, its content is dispatched through the routes set
 * up by TableDispatcherConfiguration, and progress is then reported for that path.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
    internal class TableParser
    {
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly TableDispatcherConfiguration _dispatcherConfiguration;
        private readonly ProgressTracker _progressTracker;

        public TableParser(IFileService fileService, DispatchingParserService dispatchingParserService,
            TableDispatcherConfiguration dispatcherConfiguration, ProgressTracker progressTracker)
        {
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _dispatcherConfiguration = dispatcherConfiguration;
            _progressTracker = progressTracker;
        }

        public void Parse(string tableFilePath)
        {
            var tableFileInfo = _fileService.GetFileInfo(tableFilePath);
            if (!tableFileInfo.Exists)
            {
                // A missing file returns silently: nothing is parsed and no progress is reported
                // for it.
                return;
            }

            // A factory is passed rather than an open stream, so the file is opened only when, and
            // as often as, DispatchingParserService invokes it.
            var openStream = new System.Func<System.IO.Stream>(() => _fileService.Open(tableFilePath));
                  
            _dispatchingParserService.Process(openStream, _dispatcherConfiguration);

            _progressTracker.ReportProgressForCurrentFile(tableFilePath);
        }
    }
}
